// Stands in for Prism (Prism.Events): an event aggregator whose events pass a payload to their subscribers;
// the navigation service publishes a NavigationRequestEvent after each navigation.
using Prism.Navigation;

namespace Prism.Events;

public interface IEventAggregator
{
    TEvent GetEvent<TEvent>() where TEvent : new();
}

internal sealed class EventAggregator : IEventAggregator
{
    readonly Dictionary<Type, object> _events = new();

    public TEvent GetEvent<TEvent>() where TEvent : new()
    {
        lock (_events)
        {
            if (!_events.TryGetValue(typeof(TEvent), out var found))
                _events[typeof(TEvent)] = found = new TEvent();
            return (TEvent)found;
        }
    }
}

public class PubSubEvent<TPayload>
{
    readonly List<Action<TPayload>> _subscribers = new();

    public void Subscribe(Action<TPayload> action)
    {
        lock (_subscribers)
            _subscribers.Add(action);
    }

    public void Publish(TPayload payload)
    {
        Action<TPayload>[] subscribers;
        lock (_subscribers)
            subscribers = _subscribers.ToArray();
        foreach (var subscriber in subscribers)
            subscriber(payload);
    }
}

public sealed class NavigationRequestEvent : PubSubEvent<NavigationRequestContext>
{
}

/// <summary>A navigation that has run: what was asked for and how it ended.</summary>
public sealed record NavigationRequestContext(string Uri, INavigationResult Result);
