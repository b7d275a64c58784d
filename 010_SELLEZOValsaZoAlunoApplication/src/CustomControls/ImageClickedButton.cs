/*
 * A tappable horizontal stack with a plus icon and the fixed label "Mais Notícias" that runs a
 * bound ICommand with CommandParameter when tapped. Setting Command subscribes to its
 * CanExecuteChanged and immediately sets IsEnabled from CanExecute. Changing CommandParameter
 * re-evaluates IsEnabled in the same way. With no Command set, tapping does nothing and IsEnabled
 * is left untouched.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class ImageClickedButton : StackLayout
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create("Command",
                                    typeof(ICommand),
                                    typeof(ImageClickedButton),
                                    defaultValue: null, BindingMode.OneWay,
                                    propertyChanged: (bo, o, n) => ((ImageClickedButton)bo).OnCommandChanged());

        /// <summary>
        /// A new parameter recomputes IsEnabled against the current command, since CanExecute may
        /// depend on the parameter.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create("CommandParameter",
                            typeof(object),
                            typeof(ImageClickedButton),
                            defaultValue: null, BindingMode.OneWay,
                            propertyChanged: (bindable, oldvalue, newvalue) => ((ImageClickedButton)bindable).CommandCanExecuteChanged(bindable, EventArgs.Empty));

        
        IGestureRecognizer _tapGesture;
        Image imgButton;
        Label lblButton;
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
            // Thickness is left, top, right, bottom, so the icon is pulled 2 units left and 5
            // units up inside its stack.
            StackLayout conteudoEventoStack = new StackLayout { Padding = new Thickness(-2, -5, 0, 0) };

            imgButton = new Image { HeightRequest = 24, WidthRequest = 24 };
            imgButton.Source = "IconPlus.png";
            conteudoEventoStack.Children.Add(imgButton);

            lblButton = new Label() { FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), TextColor = Color.FromRgb(0, 94, 102) };

            lblButton.Text = "Mais Notícias";
            Orientation = StackOrientation.Horizontal;
            Children.Add(conteudoEventoStack);
            Children.Add(lblButton);

            SubscribeGesture();
        }

        protected virtual void SubscribeGesture()
        {
            _tapGesture = new TapGestureRecognizer { Command = new Command(() => 
            {
                    // CanExecute is checked again at tap time, so a command that refuses the
                    // current parameter is not executed.
                    if (Command != null && Command.CanExecute(CommandParameter))
                        Command.Execute(CommandParameter);
            })};

            GestureRecognizers.Add(_tapGesture);
        }

        private void OnCommandChanged()
        {
            if (Command != null)
            {
                // Right after subscribing, CanExecute is called once so IsEnabled matches the new
                // command before it raises any event.
                Command.CanExecuteChanged += CommandCanExecuteChanged;
                CommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        private void CommandCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            ICommand command = Command;
            if (command != null)
            {
                IsEnabled = command.CanExecute(CommandParameter);
            }
        }
    }
}
