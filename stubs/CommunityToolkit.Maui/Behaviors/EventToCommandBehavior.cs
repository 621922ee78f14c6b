// Stands in for CommunityToolkit.Maui: EventToCommandBehavior runs a command when the host raises the named event.
using System.Reflection;
using System.Windows.Input;

namespace CommunityToolkit.Maui.Behaviors
{
    /// <summary>Hooks EventName on the host; runs Command with CommandParameter, or the event args when none is set. Binds to the host's BindingContext.</summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior), propertyChanged: OnEventNameChanged);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        static readonly MethodInfo OnEventRaisedMethod = typeof(EventToCommandBehavior).GetMethod(nameof(OnEventRaised), BindingFlags.Instance | BindingFlags.NonPublic);

        VisualElement host;
        EventInfo hookedEvent;
        Delegate handler;

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            host = bindable;
            if (BindingContext == null)
                SetBinding(BindingContextProperty, new Binding(nameof(BindingContext), source: bindable));
            Hook();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            Unhook();
            RemoveBinding(BindingContextProperty);
            host = null;
            base.OnDetachingFrom(bindable);
        }

        static void OnEventNameChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (EventToCommandBehavior)bindable;
            behavior.Unhook();
            behavior.Hook();
        }

        void Hook()
        {
            if (host == null || string.IsNullOrEmpty(EventName))
                return;
            hookedEvent = host.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: no event '{EventName}' on {host.GetType().Name}.");
            handler = OnEventRaisedMethod.CreateDelegate(hookedEvent.EventHandlerType, this);
            hookedEvent.AddEventHandler(host, handler);
        }

        void Unhook()
        {
            if (hookedEvent != null && host != null)
                hookedEvent.RemoveEventHandler(host, handler);
            hookedEvent = null;
            handler = null;
        }

        void OnEventRaised(object sender, EventArgs eventArgs)
        {
            // This stub has no EventArgsConverter; the real behavior passes the event args through
            // that converter, when one is set, before running the command.
            object parameter = CommandParameter ?? eventArgs;
            if (Command?.CanExecute(parameter) == true)
                Command.Execute(parameter);
        }
    }
}
