// Stands in for Prism (Prism.Behaviors.EventToCommandBehavior): runs a command when an event of the element fires.
using System.Reflection;
using System.Windows.Input;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Behaviors")]

namespace Prism.Behaviors;

public class EventToCommandBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty =
        BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandProperty =
        BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

    VisualElement _element;
    EventInfo _event;
    Delegate _handler;

    public string EventName
    {
        get => (string)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    /// <summary>Passed to the command; when unset the event's arguments are passed.</summary>
    public object CommandParameter
    {
        get => GetValue(CommandParameterProperty);
        set => SetValue(CommandParameterProperty, value);
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        _element = bindable;
        // The bindings have no source of their own: they follow the element's binding context.
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnElementBindingContextChanged;
        _event = bindable.GetType().GetRuntimeEvent(EventName)
            ?? throw new ArgumentException($"{bindable.GetType().Name} has no event named '{EventName}'.");
        _handler = Delegate.CreateDelegate(_event.EventHandlerType, this,
            typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic));
        _event.AddEventHandler(bindable, _handler);
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        _event?.RemoveEventHandler(bindable, _handler);
        bindable.BindingContextChanged -= OnElementBindingContextChanged;
        BindingContext = null;
        _element = null;
        base.OnDetachingFrom(bindable);
    }

    void OnElementBindingContextChanged(object sender, EventArgs e) => BindingContext = _element?.BindingContext;

    void OnEvent(object sender, object eventArgs)
    {
        // Unlike Prism, this stub has no EventArgsConverter or EventArgsParameterPath, so without
        // a parameter the event's arguments are passed unchanged.
        var parameter = CommandParameter ?? eventArgs;
        if (Command?.CanExecute(parameter) == true)
            Command.Execute(parameter);
    }
}
