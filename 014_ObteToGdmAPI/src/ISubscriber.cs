/*
 * Subscription contract: checks, adds and removes subscriptions by URI, by Subscription object, or
 * in arrays of either, and lists current ones as ReadOnlySubscription items. IsSubscribed also
 * accepts read-only subscriptions and notifications. Each add or remove call returns a bool.
 */
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public interface ISubscriber {
        bool IsSubscribed(string uri);
        bool IsSubscribed(Subscription subscription);
        bool IsSubscribed(ReadOnlySubscription subscription);
        bool IsSubscribed(ReadOnlyNotification notification);
        ReadOnlySubscription[] GetSubscriptions();

        bool HasSubscribed { get; }
        bool Subscribe(string uri);
        bool Subscribe(string[] uris);
        bool Subscribe(Subscription subscription);
        bool Subscribe(Subscription[] subscriptions);
        bool Unsubscribe(string uri);
        bool Unsubscribe(string[] uris);
        bool Unsubscribe(Subscription subscription);
        bool Unsubscribe(Subscription[] subscriptions);
        bool UnsubscribeAll();
    }
}
