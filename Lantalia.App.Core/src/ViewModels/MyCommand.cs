/*
 * Wraps a parameterless action as an ICommand that can always execute and ignores its command
 * parameter.
 */
using System;
using System.Windows.Input;

namespace Lantalia.App.Core.ViewModels
{
    public class MyCommand : ICommand
    {
        private Action _action;

        public MyCommand(Action action)
        {
            _action = action;
        }

        public void Execute(object o)
        {
            _action();
        }

        public void Execute()
        {
            Execute(null);
        }

        public bool CanExecute(object o)
        {
            return true;
        }

        /// <summary>
        /// Nothing in this class raises it.
        /// </summary>
        public event EventHandler CanExecuteChanged;
    }
}
