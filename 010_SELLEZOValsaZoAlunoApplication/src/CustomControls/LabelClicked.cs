/*
 * A tappable horizontal stack made of an empty inner stack and a label whose text comes from the
 * bindable TextLabel. A tap briefly tints both stacks grey, runs the bound command when CanExecute
 * allows, and clears the tint after about 120 ms. Setting Command subscribes to its
 * CanExecuteChanged and sets IsEnabled from CanExecute. Changing CommandParameter re-evaluates
 * IsEnabled. TextColor is a plain property and reaches the label only when the binding context
 * changes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class LabelClicked : StackLayout
    {
        public static readonly BindableProperty CommandProperty =
          BindableProperty.Create("Command",
                                  typeof(ICommand),
                                  typeof(LabelClicked),
                                  defaultValue: null, BindingMode.OneWay,
                                  propertyChanged: (bo, o, n) => ((LabelClicked)bo).OnCommandChanged());

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create("CommandParameter",
                            typeof(object),
                            typeof(LabelClicked),
                            defaultValue: null, BindingMode.OneWay,
                            propertyChanged: (bindable, oldvalue, newvalue) => ((LabelClicked)bindable).CommandCanExecuteChanged(bindable, EventArgs.Empty));

        public static readonly BindableProperty TextLabelProperty =
            BindableProperty.Create("TextLabel",
                                    typeof(string),
                                    typeof(LabelClicked),
                                    defaultValue: null, BindingMode.OneWay,
                                    propertyChanged: OnTextPropertyChanged);


        private static void OnTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Null, empty or whitespace values are ignored and the previous text stays. The label
            // exists from the constructor on, so the callback can reach it.
            if (bindable is LabelClicked control && !string.IsNullOrWhiteSpace((string)newValue))
                control._labelText.Text = newValue.ToString();
        }



        IGestureRecognizer _tapGesture;
        Label _labelText;
        public Color BackGroundColor { get; set; }
        public Color TextColor { get; set; }
        public double FontSize { get; set; }

        private StackLayout _baseStack;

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

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // TextColor is not bindable, so a later change to it shows only after the next binding
            // context change.
            this._labelText.TextColor = TextColor;
        }

        public LabelClicked()
        {
            // This empty inner stack exists to take the grey tap tint along with the outer stack.
            _baseStack = new StackLayout { BackgroundColor = Color.Transparent, VerticalOptions = LayoutOptions.CenterAndExpand };

            Orientation = StackOrientation.Horizontal;

            _labelText = new Label();

            Children.Add(_baseStack);
            Children.Add(_labelText);

            SubscribeGesture();
        }

        protected virtual void SubscribeGesture()
        {
            _tapGesture = new TapGestureRecognizer
            {
                Command = new Command(() => {
                    // The tint is set, then the command runs, then after 120 ms both backgrounds
                    // return to Transparent rather than to any earlier colour. The tint also shows
                    // when the command refuses to execute.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        BackgroundColor = Color.FromHex("e2e2e2");
                        _baseStack.BackgroundColor = Color.FromHex("e2e2e2");
                        if (Command != null && Command.CanExecute(CommandParameter))
                            Command.Execute(CommandParameter);
                        await Task.Delay(120);
                        BackgroundColor = Color.Transparent;
                        _baseStack.BackgroundColor = Color.Transparent;
                    });

                })
            };

            GestureRecognizers.Add(_tapGesture);
        }

        private void OnCommandChanged()
        {
            if (Command != null)
            {
                // CanExecute is evaluated right away so IsEnabled reflects the new command at
                // once.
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
