/*
 * Two-button segmented switch laid out horizontally. A tap on either button styles it as selected
 * (filled with the accent colour, white text), styles the other as unselected, and then runs that
 * side's command with its parameter. Each button's IsEnabled follows its own command's CanExecute,
 * re-evaluated when the command is set, when it raises CanExecuteChanged, or when its parameter
 * changes. Both buttons are built in the constructor, so the text properties and the enabled
 * updates can rely on them existing. The left button starts with the selected look.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class CustomSegmentControl : StackLayout
    {
        /// <summary>
        /// Created in the constructor and never replaced. Every property and handler here works on
        /// these two instances.
        /// </summary>
        private Button ButtonRight;
        private Button ButtonLeft;

        /// <summary>
        /// A plain CLR property, not bindable: it can be set from XAML or code but not data-bound.
        /// It writes through to the button's own Text.
        /// </summary>
        public string TextRight
        {
            get { return ButtonRight.Text; }
            set { if (ButtonRight != null) ButtonRight.Text = value; }
        }

        /// <summary>
        /// A change of parameter re-runs CanExecute for the right button, because the result can
        /// depend on the argument.
        /// </summary>
        public static readonly BindableProperty CommandRightParameterProperty = BindableProperty.Create("CommandRightParameter", typeof(object), typeof(CustomSegmentControl),
                                                                                                        default(object), propertyChanged: (bindable, oldvalue, newvalue) => ((CustomSegmentControl)bindable).CommandRightCanExecuteChanged(bindable, System.EventArgs.Empty));

        /// <summary>
        /// Assigning a command triggers OnCommandRightChanged, which subscribes and updates the
        /// button's enabled state.
        /// </summary>
        public static readonly BindableProperty CommandRightProperty = BindableProperty.Create("CommandRight", typeof(ICommand), typeof(CustomSegmentControl), default(ICommand), BindingMode.OneWay,
                                                                                               propertyChanged: (bo, o, n) => ((CustomSegmentControl)bo).OnCommandRightChanged());

        public ICommand CommandRight
        {
            get { return (ICommand)GetValue(CommandRightProperty); }
            set { SetValue(CommandRightProperty, value); }
        }

        public object CommandRightParameter
        {
            get { return GetValue(CommandRightParameterProperty); }
            set { SetValue(CommandRightParameterProperty, value); }
        }

        /// <summary>
        /// The handler is attached and then called once, so ButtonRight's enabled state matches the
        /// new command immediately rather than at its first CanExecuteChanged. A null command
        /// leaves the button's state unchanged.
        /// </summary>
        private void OnCommandRightChanged()
        {
            if (this.CommandRight != null)
            {
                this.CommandRight.CanExecuteChanged += CommandRightCanExecuteChanged;
                CommandRightCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Example: if CanExecute(CommandRightParameter) returns false, the right button is
        /// disabled and cannot be tapped until the command reports a change.
        /// </summary>
        private void CommandRightCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var cmd = this.CommandRight;
            if (cmd != null)
            {
                ButtonRight.IsEnabled = cmd.CanExecute(CommandRightParameter);
            }
        }

        /// <summary>
        /// Mirrors TextRight for the left button: a non-bindable wrapper over ButtonLeft.Text.
        /// </summary>
        public string TextLeft
        {
            get { return ButtonLeft.Text; }
            set { if (ButtonLeft != null) ButtonLeft.Text = value; }
        }

        /// <summary>
        /// Like the right side, a new left parameter re-evaluates CanExecute for ButtonLeft only.
        /// </summary>
        public static readonly BindableProperty CommandLeftParameterProperty = BindableProperty.Create("CommandLeftParameter", typeof(object), typeof(CustomSegmentControl),
                                                                                                        default(object), propertyChanged: (bindable, oldvalue, newvalue) => ((CustomSegmentControl)bindable).CommandLeftCanExecuteChanged(bindable, System.EventArgs.Empty));

        public static readonly BindableProperty CommandLeftProperty = BindableProperty.Create("CommandLeft", typeof(ICommand), typeof(CustomSegmentControl), default(ICommand), BindingMode.OneWay,
                                                                                               propertyChanged: (bo, o, n) => ((CustomSegmentControl)bo).OnCommandLeftChanged());

        public ICommand CommandLeft
        {
            get { return (ICommand)GetValue(CommandLeftProperty); }
            set { SetValue(CommandLeftProperty, value); }
        }

        public object CommandLeftParameter
        {
            get { return GetValue(CommandLeftParameterProperty); }
            set { SetValue(CommandLeftParameterProperty, value); }
        }

        /// <summary>
        /// Subscribes to the left command and applies CanExecute at once. Each side's enabled state
        /// depends only on its own command.
        /// </summary>
        private void OnCommandLeftChanged()
        {
            if (this.CommandLeft != null)
            {
                this.CommandLeft.CanExecuteChanged += CommandLeftCanExecuteChanged;
                CommandLeftCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        private void CommandLeftCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var cmd = this.CommandLeft;
            if (cmd != null)
            {
                ButtonLeft.IsEnabled = cmd.CanExecute(CommandLeftParameter);
            }
        }

        /// <summary>
        /// The container's background is the accent colour, and a 1-unit padding lets it show as a
        /// thin frame around the buttons. Spacing 0 puts the two buttons edge to edge.
        /// </summary>
        public CustomSegmentControl()
        {
            Orientation = StackOrientation.Horizontal;
            BackgroundColor = Color.FromHex("#ca5117");
            HorizontalOptions = LayoutOptions.FillAndExpand;

            Spacing = 0;
            Padding = new Thickness(1, 1, 1, 1);

            InjetaBotoes();

        }

        /// <summary>
        /// Builds both buttons, hooks their clicks, sizes them, sets the initial left-selected
        /// colours and adds them in left-then-right order.
        /// </summary>
        private void InjetaBotoes()
        {
            ButtonLeft = new Button() { BorderColor = Color.FromHex("#ca5117") };
            ButtonRight = new Button() { BorderColor = Color.FromHex("#ca5117") };

            ButtonLeft.Clicked += ButtonLeft_Clicked;
            ButtonRight.Clicked += ButtonRight_Clicked;

            // Device.OnPlatform runs only the action for the current platform. On iOS the left
            // button gets a height request of 30. On Android its request is assigned its own
            // current value.
            Device.OnPlatform(
            iOS: () => { ButtonLeft.HeightRequest = 30; },
            Android: () => { ButtonLeft.HeightRequest = this.ButtonLeft.HeightRequest; }
            );

            // On Android the right button copies ButtonLeft's height request, so both buttons
            // share the same height request there.
            Device.OnPlatform(
            iOS: () => { ButtonRight.HeightRequest = 30; },
            Android: () => { ButtonRight.HeightRequest = this.ButtonLeft.HeightRequest; }
            );

            // FillAndExpand on both buttons splits the available width between them equally.
            Device.OnPlatform(
                iOS: () => { ButtonLeft.HorizontalOptions = LayoutOptions.FillAndExpand; },
                Android: () => { ButtonLeft.HorizontalOptions = LayoutOptions.FillAndExpand; }
            );
            Device.OnPlatform(
                iOS: () => { ButtonRight.HorizontalOptions = LayoutOptions.FillAndExpand; },
                Android: () => { ButtonRight.HorizontalOptions = LayoutOptions.FillAndExpand; }
            );

            // Initial look: left selected (filled), right unselected (white with accent text).
            ButtonLeft.BackgroundColor = Color.FromHex("#ca5117");
            ButtonLeft.TextColor = Color.White;

            ButtonRight.BackgroundColor = Color.White;
            ButtonRight.TextColor = Color.FromHex("#ca5117");

            Children.Add(ButtonLeft);
            Children.Add(ButtonRight);
        }

        /// <summary>
        /// The colour swap runs before the command, so the selection appears even if the command
        /// takes time.
        /// </summary>
        private void ButtonLeft_Clicked(object sender, System.EventArgs e)
        {
            ButtonLeft.BackgroundColor = Color.FromHex("#ca5117");
            ButtonLeft.TextColor = Color.White;

            ButtonRight.BackgroundColor = Color.White;
            ButtonRight.TextColor = Color.FromHex("#ca5117");

            // CommandLeft must be set before the user taps, since it is called here without a null
            // check or a CanExecute check.
            CommandLeft.Execute(CommandLeftParameter);
        }

        /// <summary>
        /// Mirror of the left handler: the right button takes the selected colours, and the left
        /// one reverts to white with accent text.
        /// </summary>
        private void ButtonRight_Clicked(object sender, System.EventArgs e)
        {
            ButtonRight.BackgroundColor = Color.FromHex("#ca5117");
            ButtonRight.TextColor = Color.White;

            ButtonLeft.BackgroundColor = Color.White;
            ButtonLeft.TextColor = Color.FromHex("#ca5117");

            // Requires CommandRight to be non-null when tapped, as it is invoked directly.
            CommandRight.Execute(CommandRightParameter);
        }
    }
}
