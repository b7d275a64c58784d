using System;
using System.ComponentModel;
using System.Windows.Input;

namespace SELLEZO.Framework.Mobile.UI.Commands
{
    /// <summary>
    /// Comando que executa a ação informada, quando a condição permite.
    /// </summary>
    public class SELLEZORelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public event EventHandler CanExecuteChanged;

        public SELLEZORelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public SELLEZORelayCommand(Action execute, Func<bool> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;

            // The callers never raise CanExecuteChanged themselves: the condition is asked again
            // whenever its owner (the view model whose state it reads) reports a change.
            if (canExecute?.Target is INotifyPropertyChanged dono)
                dono.PropertyChanged += (s, e) => RaiseCanExecuteChanged();
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
                _execute();
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
