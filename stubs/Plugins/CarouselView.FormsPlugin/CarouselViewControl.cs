// Stand-in for the CarouselView.FormsPlugin package (not served here): a view that shows one item of
// ItemsSource at a time, the one at Position, built from ItemTemplate with the item as its binding
// context. Moving to another position (setting Position, as a swipe does) shows that item and raises
// PositionSelected.
using System;
using System.Collections;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    public class CarouselViewControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl), null,
                                    propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).OnItemsSourceChanged(oldValue as IEnumerable, newValue as IEnumerable));

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(CarouselViewControl), null,
                                    propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).MostrarItemAtual());

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay,
                                    propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).OnPositionChanged((int)newValue));

        public event EventHandler<PositionSelectedEventArgs> PositionSelected;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public int Position
        {
            get { return (int)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        private void OnItemsSourceChanged(IEnumerable antigo, IEnumerable novo)
        {
            if (antigo is INotifyCollectionChanged antigaColecao)
                antigaColecao.CollectionChanged -= ItemsSource_CollectionChanged;
            if (novo is INotifyCollectionChanged novaColecao)
                novaColecao.CollectionChanged += ItemsSource_CollectionChanged;

            MostrarItemAtual();
        }

        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MostrarItemAtual();
        }

        private void OnPositionChanged(int posicao)
        {
            MostrarItemAtual();
            PositionSelected?.Invoke(this, new PositionSelectedEventArgs { NewValue = posicao });
        }

        /// <summary>
        /// Content becomes the view of the item at Position, or nothing when there is no such item
        /// or no template.
        /// </summary>
        private void MostrarItemAtual()
        {
            object item = null;
            var achou = false;
            if (ItemsSource != null && Position >= 0)
            {
                var indice = 0;
                foreach (var atual in ItemsSource)
                {
                    if (indice++ == Position)
                    {
                        item = atual;
                        achou = true;
                        break;
                    }
                }
            }

            var template = ItemTemplate is DataTemplateSelector seletor && achou ? seletor.SelectTemplate(item, this) : ItemTemplate;
            if (!achou || template == null)
            {
                Content = null;
                return;
            }

            // Only this one view exists at a time, rebuilt whenever ItemsSource, ItemTemplate or
            // Position changes, so Position moves only when it is set in code or through a
            // binding; the plugin's platform renderers instead lay out the items as pages the user
            // can swipe between, and nothing here responds to a swipe.
            var criado = template.CreateContent();
            var view = criado as View ?? (criado as ViewCell)?.View;
            if (view != null)
                view.BindingContext = item;
            Content = view;
        }
    }
}
