/*
 * A horizontal stack layout that works as a tappable back button, with a 24x24 image and a small
 * white label side by side. A tap recognizer added in the constructor runs the bindable Command
 * with CommandParameter. When either property changes, IsEnabled is recomputed from the command's
 * CanExecute, and the control also listens to the command's CanExecuteChanged so later changes
 * update it.
 */
using SELLEZO.Framework.Mobile.Resources;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.Framework.Mobile.UI.CustomControls
{
    public class SELLEZOBackButtonCustom : StackLayout
    {
        /// <summary>
        /// Setting Command calls OnCommandChanged, which subscribes to the new command's
        /// CanExecuteChanged and refreshes IsEnabled straight away.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command",
            typeof(ICommand), typeof(SELLEZOBackButtonCustom), null, BindingMode.OneWay, propertyChanged: (bo, o, n) => ((SELLEZOBackButtonCustom)bo).OnCommandChanged());

        /// <summary>
        /// A new parameter re-evaluates CanExecute, because whether the command can run may depend
        /// on the argument that is passed.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter",
            typeof(object), typeof(SELLEZOBackButtonCustom), null, BindingMode.OneWay, propertyChanged: (bindable, oldvalue, newvalue) => ((SELLEZOBackButtonCustom)bindable).CommandCanExecuteChanged(bindable, EventArgs.Empty));

        /// <summary>
        /// Holds the recognizer installed by SubscribeGesture.
        /// </summary>
        IGestureRecognizer _tapGesture;

        Image imgButton;

        Label lblButton;
        
        public string LabelButton { get; set; }

        public SELLEZOBackButtonCustom(string backImageSource = null, string backLabelTitle = null)
        {

            // The image sits in its own inner stack, so that stack's padding moves the image
            // without moving the label.
            StackLayout stackImage = new StackLayout()
            {
               Padding = new Thickness(-2, -5, 0, 0),
               Children =
               {
                  //Imagem e Voltar
                  (imgButton = new Image
                        {
                            HeightRequest = 24,
                            WidthRequest = 24,
                            Source = backImageSource
                        }),
                }
            };

            lblButton = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small,typeof(Label)),
                    TextColor = Color.White,
                    Text = backLabelTitle
                };


            lblButton.Text = backLabelTitle;
            // Horizontal orientation puts the children in one row, in the order they are added:
            // image first, then label.
            Orientation = StackOrientation.Horizontal;
            Children.Add(stackImage);
            Children.Add(lblButton);
            // Called last and virtual, so a subclass can replace tap handling; the override runs
            // during this base constructor, before any subclass constructor body.
            SubscribeGesture();
        }

        protected virtual void SubscribeGesture()
        {
            // The inner command reads the bindable Command at tap time, so a Command bound after
            // construction is the one executed; with no Command set, a tap does nothing.
            _tapGesture = new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    if (Command != null)
                        Command.Execute(CommandParameter);
                })
            };
            GestureRecognizers.Add(_tapGesture);
        }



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

        /// <summary>
        /// Only a non-null command is subscribed and evaluated; setting Command to null leaves
        /// IsEnabled at its last value.
        /// </summary>
        void OnCommandChanged()
        {
            if (Command != null)
            {
                Command.CanExecuteChanged += CommandCanExecuteChanged;
                CommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }            

        /// <summary>
        /// Serves both as the CanExecuteChanged handler and as a direct call; Command is read into
        /// a local once so the null check and the call use the same instance.
        /// </summary>
        void CommandCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var command = Command;
            if (command != null)
                IsEnabled = command.CanExecute(CommandParameter);
        }
    }
}
