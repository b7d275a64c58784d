/*
 * Tappable image-plus-label control: a horizontal StackLayout holding a 24 by 24 icon inside a
 * padded inner stack, followed by a small coloured label. A TapGestureRecognizer added at
 * construction runs the bindable Command with CommandParameter when the control is tapped.
 * IsEnabled mirrors Command.CanExecute(CommandParameter). It is recomputed when Command is set,
 * when CommandParameter is set, and whenever the command raises CanExecuteChanged, and the tap
 * handler honours that flag.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Componentes
{
    public class ImageClickedButton : StackLayout
    {
        private IGestureRecognizer _tapGesture;
        private Image imgButton;
        private Label lblButton;

        /// <summary>
        /// Setting Command calls OnCommandChanged, which hooks the new command's CanExecuteChanged
        /// and recomputes IsEnabled at once.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(ImageClickedButton), null, propertyChanged: (bindable, oldvalue, newvalue) => ((ImageClickedButton)bindable).OnCommandChanged());
        /// <summary>
        /// A new parameter can change what CanExecute returns, so IsEnabled is recomputed with it.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(ImageClickedButton), null, propertyChanged: (bindable, oldvalue, newvalue) => ((ImageClickedButton)bindable).CommandCanExecuteChanged(bindable, System.EventArgs.Empty));

        public string LabelButton { get; set; }

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public ImageClickedButton()
        {
            // Thickness is left, top, right, bottom, so the icon is nudged 2 units left and 5 up
            // within its stack.
            var imgStackLayout = new StackLayout { Padding = new Thickness(-2, -5, 0, 0) };
            imgButton = new Image()
            {
                HeightRequest = 24,
                WidthRequest = 24
            };
            imgButton.Source = "IconPlus.png";
            imgStackLayout.Children.Add(imgButton);

            lblButton = new Label()
            {
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.FromRgb(0, 94, 102)
            };
            lblButton.Text = "Ver mais";

            Orientation = StackOrientation.Horizontal;
            Children.Add(imgStackLayout);
            Children.Add(lblButton);
            SubscribeGesture();
        }

        protected virtual void SubscribeGesture()
        {
            _tapGesture = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    // Taps while IsEnabled is false, or with no Command bound, do nothing.
                    if (IsEnabled)
                        Command?.Execute(CommandParameter);
                })
            };

            GestureRecognizers.Add(_tapGesture);
        }

        private void OnCommandChanged()
        {
            if (Command != null)
            {
                Command.CanExecuteChanged += CommandCanExecuteChanged;
                CommandCanExecuteChanged(this, System.EventArgs.Empty);
            }
        }

        private void CommandCanExecuteChanged(object sender, System.EventArgs eventArgs)
        {
            var cmd = Command;
            // With a null Command, IsEnabled keeps whatever value it already had.
            if (cmd != null)
                IsEnabled = cmd.CanExecute(CommandParameter);
        }


    }
}
