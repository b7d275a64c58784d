/*
 * Vertical StackLayout used as a tappable button. Its content is an image, a label or both, each
 * added on demand when Source or Text is set. A tap executes the bound Command with
 * CommandParameter. IsEnabled follows the command's CanExecute and is recomputed when the command
 * is assigned, when the command raises CanExecuteChanged, and when CommandParameter changes.
 */
using SELLEZO.SGAProfessor.Application.CustomControls.Enumerators;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class StackGenericButton : StackLayout
    {
        /// <summary>
        /// Assigning a non-null command subscribes to its CanExecuteChanged and immediately syncs
        /// IsEnabled.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(StackGenericButton), null, propertyChanged: (bo, o, n) => ((StackGenericButton)bo).OnCommandChanged());
        /// <summary>
        /// A new parameter may change what CanExecute returns, so IsEnabled is recomputed with it.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(StackGenericButton), null, propertyChanged: (bindable, oldvalue, newvalue) => ((StackGenericButton)bindable).CommandCanExecuteChanged(bindable, EventArgs.Empty));
        public static readonly BindableProperty StackTypeProperty = BindableProperty.Create("StackType", typeof(StackGenericType), typeof(StackGenericButton), StackGenericType.Label, BindingMode.TwoWay);
        /// <summary>
        /// Children appear in the order these properties are first set; for example, setting Source
        /// before Text puts the image above the label.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(StackGenericButton), null, propertyChanged: (bo, oldValue, newValue) => (bo as StackGenericButton).SetLabelDefinitions(newValue as string));
        public static readonly BindableProperty SourceProperty = BindableProperty.Create("Source", typeof(string), typeof(StackGenericButton), null, propertyChanged: (bo, oldValue, newValue) => (bo as StackGenericButton).SetImageDefinitions(newValue as string));

        private Image _internalImage;
        private Label _internalLabel;

        public StackGenericButton()
        {
            // Configure creates the hidden label and image that the Text and Source callbacks
            // later fill and attach.
            this.Configure();
            this.RegisterEvents();
        }

        private void RegisterEvents()
        {
            this.GestureRecognizers.Add(
                 new TapGestureRecognizer()
                 {
                     Command = new Xamarin.Forms.Command(delegate () { this.Command?.Execute(this.CommandParameter); })
                 });
        }

        private void Configure()
        {
            this.Orientation = StackOrientation.Vertical;
            this.Spacing = 0;
            this.Padding = new Thickness(right: 1, left: 1, top: 1, bottom: 1);
            this._internalLabel = new Label { IsVisible = false, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.CenterAndExpand, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, FontSize = 20, TextColor = Color.White };
            // Source is still null during construction, so the image stays empty until
            // SetImageDefinitions assigns one.
            this._internalImage = new Image { IsVisible = false, Source = this.Source, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public StackGenericType StackType
        {
            get { return (StackGenericType)GetValue(StackTypeProperty); }
            set { SetValue(StackTypeProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        private void SetImageDefinitions(string source)
        {
            // Becomes visible even for a null source; the Contains check keeps repeated changes
            // from adding the image twice.
            this._internalImage.IsVisible = true;
            this._internalImage.Source = source;
            if (!this.Children.Contains(this._internalImage))
                this.Children.Add(this._internalImage);
        }

        private void SetLabelDefinitions(string text)
        {
            // Same pattern as the image: visible after any change, including null text, and added
            // to Children only once.
            this._internalLabel.IsVisible = true;
            this._internalLabel.Text = text;
            if (!this.Children.Contains(this._internalLabel))
                this.Children.Add(this._internalLabel);
        }

        void OnCommandChanged()
        {
            if (Command != null)
            {
                // Later CanExecuteChanged raises from this command update IsEnabled; the immediate
                // call syncs it now.
                Command.CanExecuteChanged += CommandCanExecuteChanged;
                CommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        void CommandCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var cmd = Command;
            // With no command set, IsEnabled keeps its current value.
            if (cmd != null) IsEnabled = cmd.CanExecute(CommandParameter);
        }
    }
}
