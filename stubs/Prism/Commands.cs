// Stands in for Prism (Prism.Commands): ICommand over delegates, re-evaluated when an observed property changes.
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using Prism.Mvvm;

namespace Prism.Commands;

public abstract class DelegateCommandBase : ICommand
{
    public event EventHandler CanExecuteChanged;

    public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

    public abstract bool CanExecute(object parameter);

    public abstract void Execute(object parameter);

    /// <summary>Raises CanExecuteChanged whenever the property named by the expression changes on its owner.</summary>
    protected void Observe<TProperty>(Expression<Func<TProperty>> propertyExpression)
    {
        if (propertyExpression.Body is not MemberExpression member)
            throw new ArgumentException("The expression must name a property, as in () => Property.");
        // The owner is read once and only its last property is watched, whereas Prism follows each
        // step of a chain such as () => A.B, including a replaced A.
        var owner = member.Expression is ConstantExpression constant ? constant.Value
            : Expression.Lambda(member.Expression).Compile().DynamicInvoke();
        var name = member.Member.Name;
        PropertyChangedEventHandler handler = (_, e) =>
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                RaiseCanExecuteChanged();
        };
        // Through BindableBase's own event: many view models declare a PropertyChanged of their own beside it.
        if (owner is BindableBase bindable)
            bindable.PropertyChanged += handler;
        else if (owner is INotifyPropertyChanged notifying)
            notifying.PropertyChanged += handler;
    }
}

public class DelegateCommand : DelegateCommandBase
{
    readonly Action _execute;
    readonly Func<bool> _canExecute;

    public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod = null)
    {
        _execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        _canExecute = canExecuteMethod ?? (() => true);
    }

    public override bool CanExecute(object parameter) => _canExecute();

    public override void Execute(object parameter) => _execute();

    public DelegateCommand ObservesProperty<TProperty>(Expression<Func<TProperty>> propertyExpression)
    {
        Observe(propertyExpression);
        return this;
    }
}

public class DelegateCommand<T> : DelegateCommandBase
{
    readonly Action<T> _execute;
    readonly Func<T, bool> _canExecute;

    public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod = null)
    {
        _execute = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
        _canExecute = canExecuteMethod ?? (_ => true);
    }

    public override bool CanExecute(object parameter) => _canExecute((T)parameter);

    public override void Execute(object parameter) => _execute((T)parameter);

    public DelegateCommand<T> ObservesProperty<TProperty>(Expression<Func<TProperty>> propertyExpression)
    {
        Observe(propertyExpression);
        return this;
    }
}
