using System;
using System.Collections.Generic;
using System.Linq;

namespace Fendavo.Mobile.Helper
{
    /// <summary>
    /// Sends named messages between parts of the app (MAUI 10 no longer makes its own public).
    /// Subscribers are held weakly, so a collected subscriber stops receiving.
    /// </summary>
    public static class MessagingCenter
    {
        private sealed record Subscription(WeakReference Subscriber, string Message, Type SenderType, Type ArgsType, Delegate Callback);

        private static readonly List<Subscription> subscriptions = new List<Subscription>();

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback)
        {
            lock (subscriptions)
                subscriptions.Add(new Subscription(new WeakReference(subscriber), message, typeof(TSender), typeof(TArgs), callback));
        }

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args)
        {
            List<Subscription> targets;
            lock (subscriptions)
            {
                subscriptions.RemoveAll(s => !s.Subscriber.IsAlive);
                targets = subscriptions.Where(s => s.Message == message && s.SenderType == typeof(TSender) && s.ArgsType == typeof(TArgs)).ToList();
            }
            foreach (var target in targets)
                ((Action<TSender, TArgs>)target.Callback)(sender, args);
        }
    }
}
