/*
 * A StackLayout that builds one child view per item of ItemsSource. ViewFor creates each view from
 * a DataTemplateSelector if one is set. Otherwise it uses the TemplateSelector template for the
 * item's runtime type, falling back to ItemTemplate. Each view gets the item as BindingContext and
 * a tap recognizer that sends the item to ItemClickCommand. Tying Children to the source is
 * delegated to a CollectionChangedHandle, which is given ViewFor and a callback that raises
 * ItemCreated.
 */
using SELLEZO.SGAProfessor.Application.CustomControls.Exceptions;
using SELLEZO.SGAProfessor.Application.CustomControls.Extensions;
using SELLEZO.SGAProfessor.Application.CustomControls.Handlers;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using DataTemplateSelector = SELLEZO.SGAProfessor.Application.CustomControls.Extensions.DataTemplateSelector;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class RepeaterView<T> : StackLayout where T : class
    {
        public static readonly BindableProperty ItemTemplateProperty =
        BindableProperty.Create(
            propertyName: "ItemTemplate",
            returnType: typeof(DataTemplate),
            declaringType: typeof(RepeaterView<T>),
            defaultValue: default(DataTemplate),
            defaultBindingMode: BindingMode.OneWay);

        /// <summary>
        /// The default is an empty sequence rather than null.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(
            propertyName: "ItemsSource",
            returnType: typeof(IEnumerable<T>),
            declaringType: typeof(RepeaterView<T>),
            defaultValue: Enumerable.Empty<T>(),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var control = bindable as RepeaterView<T>;
                    if (control == null)
                    {
                        throw new Exception($"Invalid bindable object passed to ReapterView::ItemsChanged expected a ReapterView<T> received a {bindable.GetType().Name}");
                    }
                    // The previous handle is disposed before a new one is built over the same
                    // Children, so the control holds only one handle at a time.
                    if (control._collectionChangedHandle != null)
                    {
                        control._collectionChangedHandle.Dispose();
                    }
                    // The third argument of the callback is ignored. Only the view and model reach
                    // NotifyItemAdded.
                    control._collectionChangedHandle = new CollectionChangedHandle<View, T>(
                        control.Children,
                        (IEnumerable<T>)newValue,
                        p => control.ViewFor(p),
                        (v, m, i) => control.NotifyItemAdded(v, m));
                });

        public static BindableProperty ItemClickCommandProperty =
        BindableProperty.Create(
            propertyName: "ItemClickCommand",
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(RepeaterView<T>),
            defaultValue: default(System.Windows.Input.ICommand),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty TemplateSelectorProperty =
        BindableProperty.Create(
            propertyName: "TemplateSelector",
            returnType: typeof(TemplateSelector),
            declaringType: typeof(RepeaterView<T>),
            defaultValue: default(TemplateSelector),
            defaultBindingMode: BindingMode.OneWay);

        public static readonly BindableProperty ItemTemplateSelectorProperty =
        BindableProperty.Create(
            propertyName: "ItemTemplateSelector",
            returnType: typeof(DataTemplateSelector),
            declaringType: typeof(RepeaterView<T>),
            defaultValue: null,
            propertyChanged: (bindable, oldvalue, newvalue) =>
            {
                ((RepeaterView<T>)bindable).OnDataTemplateSelectorChanged((DataTemplateSelector)oldvalue, (DataTemplateSelector)newvalue);
            },
            defaultBindingMode: BindingMode.OneWay);

        private DataTemplateSelector currentItemSelector = null;
        private IDisposable _collectionChangedHandle;

        public DataTemplateSelector ItemTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(ItemTemplateSelectorProperty); }
            set { SetValue(ItemTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Rejects a non-null selector when ItemTemplate is already set, but clearing the selector
        /// to null is always allowed. The accepted selector is cached in currentItemSelector for
        /// ViewFor.
        /// </summary>
        protected virtual void OnDataTemplateSelectorChanged(DataTemplateSelector oldValue, DataTemplateSelector newValue)
        {
            if (this.ItemTemplate != null && newValue != null)
                throw new ArgumentException("Cannot set both ItemTemplate and ItemTemplateSelector", "ItemTemplateSelector");
            currentItemSelector = newValue;
        }

        public event RepeaterViewItemAddedEventHandler ItemCreated;

        public delegate void RepeaterViewItemAddedEventHandler(object sender, RepeaterViewItemAddedEventArgs args);

        public RepeaterView()
        {
            // Items are stacked with no gap between them.
            this.Spacing = 0;
        }

        public IEnumerable<T> ItemsSource
        {
            get { return (IEnumerable<T>)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public TemplateSelector TemplateSelector
        {
            get { return (TemplateSelector)GetValue(TemplateSelectorProperty); }
            set { SetValue(TemplateSelectorProperty, value); }
        }

        public System.Windows.Input.ICommand ItemClickCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(ItemClickCommandProperty); }
            set { SetValue(ItemClickCommandProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        protected virtual void NotifyItemAdded(View view, T model)
        {
            if (ItemCreated != null)
            {
                ItemCreated(this, new RepeaterViewItemAddedEventArgs(view, model));
            }
        }

        /// <summary>
        /// A TemplateSelector match for the type wins. If there is no selector, or it returns null,
        /// ItemTemplate is used.
        /// </summary>
        protected virtual DataTemplate GetTemplateFor(Type type)
        {
            DataTemplate toUse = null;
            if (this.TemplateSelector != null)
            {
                toUse = this.TemplateSelector.TemplateFor(type);
            }
            return toUse ?? ItemTemplate;
        }

        protected virtual View ViewFor(T item)
        {
            View view = null;
            // The selector path is tried first. A null result there falls through to the template
            // lookup below.
            if (currentItemSelector != null)
            {
                view = this.ViewFor(item, currentItemSelector);
            }
            if (view == null)
            {
                var content = GetTemplateFor(item.GetType()).CreateContent();
                // A template may produce a View directly, or a ViewCell whose View is unwrapped.
                // Anything else throws InvalidVisualObjectException naming the content type.
                if (!(content is View) && !(content is ViewCell))
                {
                    throw new InvalidVisualObjectException(content.GetType(), "ViewFor");
                }
                view = content is View ? content as View : ((ViewCell)content).View;
            }
            view.BindingContext = item;
            // ItemClickCommand is read when the view is built, so changing the command later does
            // not affect views already created. The item itself is passed as the parameter.
            view.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = this.ItemClickCommand,
                CommandParameter = item
            });
            return view;
        }
    }

    /// <summary>
    /// Payload of ItemCreated: the view that was built and the model it was built for.
    /// </summary>
    public class RepeaterViewItemAddedEventArgs : EventArgs
    {
        public RepeaterViewItemAddedEventArgs(View view, Object model)
        {
            View = view;
            Model = model;
        }

        public View View { get; set; }

        public Object Model { get; set; }
    }
}
