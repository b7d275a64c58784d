/*
 * Turns a cached image into a tappable button. A tap gesture added in the constructor runs the
 * bound Command with CommandParameter, and a null Command makes the tap do nothing. IsEnabled
 * follows the command's CanExecute for the current parameter. It is re-evaluated when the command
 * is set, when it raises CanExecuteChanged, and when the parameter changes.
 */
using FFImageLoading.Forms;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class CachedImageButton : CachedImage
    {
        /// <summary>
        /// Setting Command triggers OnCommandChanged, which subscribes to the new command and sets
        /// IsEnabled at once.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create("Command", typeof(ICommand), typeof(CachedImageButton),
                                                                                          defaultValue: null, defaultBindingMode: BindingMode.OneWay,
                                                                                          propertyChanged: (bo, o, n) => ((CachedImageButton)bo).OnCommandChanged());

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// A change of parameter re-checks CanExecute, because a command's answer can depend on its
        /// argument.
        /// </summary>
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create("CommandParameter", typeof(object), typeof(ImageClickedButton),
                                                                                                    default(object), propertyChanged: (bindable, oldvalue, newvalue) => ((CachedImageButton)bindable).CommandCanExecuteChanged(bindable, EventArgs.Empty));

        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        public CachedImageButton()
            : base()
        {
            SubscribeGesture();
        }

        /// <summary>
        /// The lambda reads Command and CommandParameter at tap time, so values bound after
        /// construction are used.
        /// </summary>
        protected void SubscribeGesture()
        {
            var gesture = new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    Command?.Execute(CommandParameter);
                })
            };

            GestureRecognizers.Add(gesture);
        }


        /// <summary>
        /// A null Command leaves IsEnabled at its last value.
        /// </summary>
        private void OnCommandChanged()
        {
            if (Command != null)
            {
                Command.CanExecuteChanged += CommandCanExecuteChanged;
                CommandCanExecuteChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Example: with a command whose CanExecute(null) is false, the image becomes disabled
        /// until the command reports a change.
        /// </summary>
        private void CommandCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            var cmd = Command;
            if (cmd != null)
            {
                IsEnabled = cmd.CanExecute(CommandParameter);
            }
        }
    }
}
