// Stand-in for MvvmCross.Binding.ValueConverters.MvxCommandParameterValueConverter (MvvmCross 5): turns
// a bound command into one that runs with the converter parameter.
using System;
using System.Globalization;
using System.Windows.Input;
using MvvmCross.Platform.Converters;

namespace MvvmCross.Binding.ValueConverters
{
    public class MvxCommandParameterValueConverter : MvxValueConverter<ICommand, ICommand>
    {
        protected override ICommand Convert(ICommand value, Type targetType, object parameter, CultureInfo culture)
            => value == null ? null : new MvxWrappingCommand(value, parameter);
    }

    public class MvxWrappingCommand : ICommand
    {
        private readonly ICommand _wrapped;
        private readonly object _parameter;

        public MvxWrappingCommand(ICommand wrapped, object parameter)
        {
            _wrapped = wrapped;
            _parameter = parameter;
        }

        public event EventHandler CanExecuteChanged
        {
            add => _wrapped.CanExecuteChanged += value;
            remove => _wrapped.CanExecuteChanged -= value;
        }

        public bool CanExecute(object parameter) => _wrapped.CanExecute(_parameter);

        public void Execute(object parameter) => _wrapped.Execute(_parameter);
    }
}
