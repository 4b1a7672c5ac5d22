/*
 * Generic ICommand that forwards Execute and CanExecute to delegates given at construction; the
 * single-argument constructor makes the command always executable.
 */
using System;
using System.Windows.Input;

namespace Telerik.TestStudio.BaseUI.UI
{
public class CommandHandler : ICommand {
    private readonly Action<object> _action;
	private readonly Func<object, bool> _canExecute;

    public CommandHandler(Action<object> action, Func<object, bool> canExecute)
    {
        _action = action;
		_canExecute = canExecute;
    }
    
    public CommandHandler(Action<object> action) : this(action, (param => true))
	{

    }

    public bool CanExecute(object parameter)
    {
        return _canExecute(parameter);
    }

    /// <summary>
    /// Handlers are attached to CommandManager.RequerySuggested, so WPF re-queries CanExecute on
    /// its own schedule; this class never raises the event itself.
    /// </summary>
    public event EventHandler CanExecuteChanged
    {
        add { CommandManager.RequerySuggested += value; }
        remove { CommandManager.RequerySuggested -= value; }
    }

    public void Execute(object parameter)
    {
        _action(parameter);
    }
}
}
