using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    /// <summary>
    /// Two-button horizontal switch. Tapping a button fills it orange with white text, turns the
    /// other white with orange text, and then runs that side's command.
    /// </summary>
    public class CustomSegmentControl : StackLayout
    {
        #region Componentes

        Button ButtonRight;
        Button ButtonLeft;

        #endregion

        #region Button Right

        /// <summary>
        /// Propriedade que define o texto do botão direito do segmento
        /// </summary>
        public string TextRight
        {
            get
            {
                // ButtonRight is created in the constructor, so this getter relies on the
                // constructor having run.
                return this.ButtonRight.Text;
            }
            set
            {
                if (this.ButtonRight != null)
                {
                    this.ButtonRight.Text = value;
                }
            }
        }

        /// <summary>
        /// A propriedade Bind com o comando do botão direito do segmento
        /// </summary>
        public static readonly BindableProperty CommandRightParameterProperty = BindableProperty.Create(
            propertyName: "CommandRightParameter",
            returnType: typeof(object),
            declaringType: typeof(CustomSegmentControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: (bindable, oldvalue, newvalue) => ((CustomSegmentControl)bindable).CommandLeftCanExecuteChanged(bindable, EventArgs.Empty)
        );

        /// <summary>
        /// A propriedade Bind com o comando do botão direito do segmento
        /// </summary>
        public static readonly BindableProperty CommandRightProperty = BindableProperty.Create(
            propertyName: "CommandRight",
            returnType: typeof(ICommand),
            declaringType: typeof(CustomSegmentControl),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: (bo, o, n) => ((CustomSegmentControl)bo).OnCommandRightChanged()
        );

        /// <summary>
        /// Gets or sets the command bound to button
        /// </summary>
        /// <value>The command.</value>
        public ICommand CommandRight
        {
            get { return (ICommand)GetValue(CommandRightProperty); }
            set { SetValue(CommandRightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        /// <value>The command parameter.</value>
        public object CommandRightParameter
        {
            get { return GetValue(CommandRightParameterProperty); }
            set { SetValue(CommandRightParameterProperty, value); }
        }

        /// <summary>
        /// Raises the command right changed event.
        /// </summary>
        void OnCommandRightChanged()
        {
            if (CommandRight != null)
            {
                // The handler is added each time a non-null command is assigned. The following
                // call evaluates CanExecute once straight away for the new command.
                CommandRight.CanExecuteChanged += CommandRightCanExecuteChanged;
                CommandRightCanExecuteChanged(this, new EventArgs());
            }
        }

        void CommandRightCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // The command is read into a local so that the null check and the CanExecute call use
            // the same instance.
            var command = CommandRight;
            if (command != null)
            {
                this.ButtonRight.IsEnabled = command.CanExecute(CommandRightParameter);
            }
        }

        #endregion

        #region Button Left

        /// <summary>
        /// Propriedade que define o texto do botão esquerdo do segmento
        /// </summary>
        public string TextLeft
        {
            get
            {
                return this.ButtonLeft.Text;
            }
            set
            {
                if (this.ButtonLeft != null)
                {
                    this.ButtonLeft.Text = value;
                }
            }
        }

        /// <summary>
        /// A propriedade Bind com o comando do botão esquerdo do Segmento
        /// </summary>
        public static readonly BindableProperty CommandLeftParameterProperty = BindableProperty.Create(
            propertyName: "CommandLeftParameter",
            returnType: typeof(object),
            declaringType: typeof(CustomSegmentControl),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: (bindable, oldvalue, newvalue) => ((CustomSegmentControl)bindable).CommandLeftCanExecuteChanged(bindable, EventArgs.Empty)
        );

        /// <summary>
        /// A propriedade Bind com o comando do botão esquerdo do segmento
        /// </summary>
        public static readonly BindableProperty CommandLeftProperty = BindableProperty.Create(
            propertyName: "CommandLeft",
            returnType: typeof(ICommand),
            declaringType: typeof(CustomSegmentControl),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: (bo, o, n) => ((CustomSegmentControl)bo).OnCommandLeftChanged()
        );

        /// <summary>
        /// Gets or sets the command bound to button
        /// </summary>
        /// <value>The command.</value>
        public ICommand CommandLeft
        {
            get { return (ICommand)GetValue(CommandLeftProperty); }
            set { SetValue(CommandLeftProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command parameter.
        /// </summary>
        /// <value>The command parameter.</value>
        public object CommandLeftParameter
        {
            get { return GetValue(CommandLeftParameterProperty); }
            set { SetValue(CommandLeftParameterProperty, value); }
        }

        /// <summary>
        /// Raises the command left changed event.
        /// </summary>
        void OnCommandLeftChanged()
        {
            if (CommandLeft != null)
            {
                CommandLeft.CanExecuteChanged += CommandLeftCanExecuteChanged;
                CommandLeftCanExecuteChanged(this, new EventArgs());
            }
        }

        void CommandLeftCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var command = CommandLeft;
            if (command != null)
            {
                this.ButtonLeft.IsEnabled = command.CanExecute(CommandLeftParameter);
            }
        }

        #endregion

        /// <summary>
        /// The control starts hidden, so the page must set IsVisible to show it. Spacing 0 with
        /// 1-unit padding lets the orange background show as a thin border around both buttons.
        /// </summary>
        public CustomSegmentControl()
        {
            /* Layout */
            this.IsVisible = false;
            this.Orientation = StackOrientation.Horizontal;
            this.BackgroundColor = Color.FromHex("#ca5117");
            this.HorizontalOptions = LayoutOptions.CenterAndExpand;
            this.Spacing = 0;
            this.Padding = new Thickness(1, 1, 1, 1);

            // The buttons are created here, before any XAML property setter runs, so TextLeft and
            // TextRight find them.
            InjetaBotoes();
        }

        private void InjetaBotoes()
        {
            /* Componentes */
            this.ButtonLeft = new Button
            {
                /* Layout */
                BorderColor = Color.FromHex("#ca5117")
            };
            this.ButtonRight = new Button
            {
                /* Layout */
                BorderColor = Color.FromHex("#ca5117")
            };

            this.ButtonLeft.Clicked += ButtonLeft_Clicked;
            this.ButtonRight.Clicked += ButtonRight_Clicked;


            // Heights are 30 on iOS and 40 on Android. Other platforms keep the Button default.
            Device.OnPlatform(
                iOS: () => this.ButtonLeft.HeightRequest = 30,
                Android: () => this.ButtonLeft.HeightRequest = 40);
            Device.OnPlatform(
                iOS: () => this.ButtonRight.HeightRequest = 30,
                Android: () => this.ButtonRight.HeightRequest = 40);

            // Widths are 140 on iOS and 180 on Android. Each button takes half of the switch.
            Device.OnPlatform(
                iOS: () => this.ButtonLeft.WidthRequest = 140,
                Android: () => this.ButtonLeft.WidthRequest = 180);
            Device.OnPlatform(
                iOS: () => this.ButtonRight.WidthRequest = 140,
                Android: () => this.ButtonRight.WidthRequest = 180);

            // The left button starts selected. These colours must match the ones
            // ButtonLeft_Clicked sets.
            this.ButtonLeft.BackgroundColor = Color.FromHex("#ca5117");
            this.ButtonLeft.TextColor = Color.White;
            this.ButtonRight.BackgroundColor = Color.White;
            this.ButtonRight.TextColor = Color.FromHex("#ca5117");

            /* Add's */
            this.Children.Add(this.ButtonLeft);
            this.Children.Add(this.ButtonRight);
        }

        /// <summary>
        /// The colours are swapped before the command runs. CommandLeft must be set before the
        /// first tap, because Execute is called on it without a null check.
        /// </summary>
        private void ButtonLeft_Clicked(object sender, EventArgs e)
        {
            this.ButtonLeft.BackgroundColor = Color.FromHex("#ca5117");
            this.ButtonLeft.TextColor = Color.White;

            this.ButtonRight.BackgroundColor = Color.White;
            this.ButtonRight.TextColor = Color.FromHex("#ca5117");

            CommandLeft.Execute(CommandLeftParameter);
        }

        /// <summary>
        /// This mirrors ButtonLeft_Clicked. CommandRight must be set before the first tap, and the
        /// command receives CommandRightParameter.
        /// </summary>
        private void ButtonRight_Clicked(object sender, EventArgs e)
        {
            this.ButtonRight.BackgroundColor = Color.FromHex("#ca5117");
            this.ButtonRight.TextColor = Color.White;

            this.ButtonLeft.BackgroundColor = Color.White;
            this.ButtonLeft.TextColor = Color.FromHex("#ca5117");

            CommandRight.Execute(CommandRightParameter);
        }
    }
}
