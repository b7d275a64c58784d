/*
 * An Image that acts as a button. A tap recognizer runs the bound Command with CommandParameter
 * only when CanExecute allows it, and IsEnabled mirrors that same CanExecute result. The result is
 * re-evaluated when Command is assigned, when CommandParameter changes, and whenever the command
 * raises CanExecuteChanged.
 */
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class ImageTapButton : Image
    {
        public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(System.Windows.Input.ICommand),
            declaringType: typeof(ImageTapButton),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bo, o, n) => ((ImageTapButton)bo).OnCommandChanged());

        public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(
            propertyName: "CommandParameter",
            returnType: typeof(object),
            declaringType: typeof(ImageTapButton),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (bindable, oldvalue, newvalue) => ((ImageTapButton)bindable).CommandCanExecuteChanged(bindable, EventArgs.Empty));

        private IGestureRecognizer _tapGesture;

        public System.Windows.Input.ICommand Command
        {
            get { return (System.Windows.Input.ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public ImageTapButton()
        {
            SubscribeGesture();
        }

        protected virtual void SubscribeGesture()
        {
            _tapGesture = new TapGestureRecognizer
            {
                Command = new Command(() => { if (Command?.CanExecute(CommandParameter) == true) Command.Execute(CommandParameter); })
            };
            GestureRecognizers.Add(_tapGesture);
        }

        /// <summary>
        /// Hooks the new command's CanExecuteChanged and sets IsEnabled right away, so the enabled
        /// state is correct before the command first raises the event.
        /// </summary>
        private void OnCommandChanged()
        {
            if (Command != null)
            {
                Command.CanExecuteChanged += CommandCanExecuteChanged;
                CommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }

        private void CommandCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // With no command, IsEnabled is left as it was.
            var cmd = Command;
            if (cmd != null)
            {
                IsEnabled = cmd.CanExecute(CommandParameter);
            }
        }
    }
}
