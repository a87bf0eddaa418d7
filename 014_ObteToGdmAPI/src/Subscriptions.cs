using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{

	/// <summary>
	/// Collection of subscriptions kept in event address order; not exposed to COM.
	/// </summary>
	[ComVisible(false)]
	public class Subscriptions : Entities<Subscriptions, Subscription>
	{
		#region Methods
		protected override int Compare(Subscription x, Subscription y)
		{
			// Ordering is by the built event address, ignoring case, so it follows module, then
			// entity, then action as they appear in the address.
			return string.Compare(x.EventUri, y.EventUri, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Finds the first matching subscription.
		/// </summary>
		/// <param name="id">The subscription identifier.</param>
		public Subscription Find(int id) { return Find(id, FindByMethod.Id); }

		/// <summary>
		/// Finds the first matching subscription.
		/// </summary>
		/// <param name="uri">The subscription uri.</param>
		public Subscription Find(string uri) { return Find(uri, FindByMethod.Uri); }

		/// <summary>
		/// Finds the first matching subscription that meets the search criteria.
		/// </summary>
		/// <param name="expression">The finding criteria.</param>
		/// <param name="findBy">Defines how the method should process the finding expression.</param>
		/// <param name="excludeId">The subscription identifier that needs to be excluded.</param>
		/// <param name="ignoreCase">When true, ignores case when matching on the uri.</param>
		/// <returns>Returns the first matching subscription if it is available; otherwise null.</returns>
		public override Subscription Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			Subscription retVal;

			// Every findBy value other than Identifier, including Name, matches on the event
			// address; excludeId is never used here.
			if (findBy == FindByMethod.Id)
				retVal = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
			else
				retVal = this.FirstOrDefault(p => string.Compare(p.EventUri, Convert.ToString(expression), ignoreCase) == 0);
			return retVal;
		}

		/// <summary>
		/// Finds the subscription with the given identifier.
		/// </summary>
		/// <param name="cache">The subscription collection.</param>
		/// <param name="id">The subscription identifier.</param>
		public static ReadOnlySubscription Find(IEnumerable<ReadOnlySubscription> cache, int id) { return cache.FirstOrDefault(p => p.Id == id); }

		/// <summary>
		/// Adds to the cache only subscriptions not already in it and not repeated in the same
		/// call, and returns just those added; null means nothing was added, which callers can
		/// treat as no change.
		/// </summary>
		public static List<ReadOnlySubscription> Subscribe(List<ReadOnlySubscription> cache, Subscription[] subscriptions)
		{
			if ((subscriptions == null) || (subscriptions.Length == 0))
				return null;

			var accepted = new List<ReadOnlySubscription>();

			foreach (Subscription subscription in subscriptions)
			{
				// Identity is module, entity and action ignoring case, so "Sales/Order/Add" and
				// "sales/order/ADD" count as one subscription.
				bool add = cache.All(sn => !sn.IsIdentical(subscription));
				// Without this check two identical entries in the same input array would both be
				// added, because the cache is not updated until the loop ends.
				if (add && (accepted.Count > 0) && accepted.Any(sn => sn.IsIdentical(subscription)))
					add = false;
				if (add)
					accepted.Add(new ReadOnlySubscription(subscription));
			}
			if (accepted.Count == 0)
				return null;

			// The cache changes only once, after filtering, so a call that accepts nothing leaves
			// it untouched.
			cache.AddRange(accepted);
			return accepted;
		}

		/// <summary>
		/// Removes the first cache entry identical to each given subscription and returns the
		/// removed entries; null means none matched.
		/// </summary>
		public static List<ReadOnlySubscription> Unsubscribe(List<ReadOnlySubscription> cache, Subscription[] subscriptions)
		{
			if ((subscriptions == null) || (subscriptions.Length == 0) || (cache.Count == 0))
				return null;

			var accepted = new List<ReadOnlySubscription>();

			foreach (var subscription in subscriptions)
			{
				for (int i = 0; i < cache.Count; i++)
				{
					ReadOnlySubscription item = cache[i];

					if (item.IsIdentical(subscription))
					{
						accepted.Add(item);
						// Breaking right after removal keeps the loop index valid; one input
						// removes at most one cache entry, so a duplicate input can remove a
						// second identical cached entry.
						cache.Remove(item);
						break;
					}
				}
			}
			if (accepted.Count <= 0)
				return null;

			return accepted;
		}

		/// <summary>
		/// Returns a copy of the cache before clearing it, so callers still see what was
		/// unsubscribed.
		/// </summary>
		public static List<ReadOnlySubscription> UnsubscribeAll(List<ReadOnlySubscription> cache)
		{
			if ((cache == null) || (cache.Count == 0))
				return null;

			var retVal = new List<ReadOnlySubscription>(cache);
			cache.Clear();
			return retVal;
		}

		public static bool IsSubscribed(List<ReadOnlySubscription> cache, string uri) { return IsSubscribed(cache, (HashSet<ISubscriber>)null, uri); }

		public static bool IsSubscribed(List<ReadOnlySubscription> cache, HashSet<ISubscriber> subscribers, string uri)
		{
			// Addresses that are not notification event addresses never count as subscribed, even
			// though the Subscription constructor would accept them as a bare module.
			return UriBase.IsNotificationEventUri(uri) && IsSubscribed(cache, subscribers, new Subscription(uri));
		}

		public static bool IsSubscribed(List<Subscription> cache, string uri) { return IsSubscribed(cache, new Subscription(uri)); }

		public static bool IsSubscribed(List<Subscription> cache, Subscription subscription) { return cache.Any(rs => rs.IsIdentical(subscription)); }

		public static bool IsSubscribed(List<ReadOnlySubscription> cache, Subscription subscription)
		{
			return cache.Any(rs => rs.IsIdentical(subscription));
		}

		public static bool IsSubscribed(List<ReadOnlySubscription> cache, HashSet<ISubscriber> subscribers, Subscription subscription)
		{
			if (subscription == null)
				return false;
			// A null cache still allows a match through the subscribers; both null gives false.
			if (cache == null)
				return (subscribers == null ? false : subscribers.Any(sb => sb.IsSubscribed(subscription)));

			return cache.Any(rs => rs.IsIdentical(subscription)) || (subscribers == null ? false : subscribers.Any(sb => sb.IsSubscribed(subscription)));
		}

		public static bool IsSubscribed(List<ReadOnlySubscription> cache, ReadOnlySubscription subscription)
		{
			return IsSubscribed(cache, (HashSet<ISubscriber>)null, subscription);
		}

		public static bool IsSubscribed(List<ReadOnlySubscription> cache, HashSet<ISubscriber> subscribers, ReadOnlySubscription subscription)
		{
			if (subscription == null)
				return false;

			if (cache == null)
				return (subscribers == null ? false : subscribers.Any(sb => sb.IsSubscribed(subscription)));

			// Unlike the Subscription overloads, this uses IsSubscribed on each cached entry, not
			// exact identity, so matching follows ReadOnlySubscription's own rule.
			return cache.Any(rs => rs.IsSubscribed(subscription)) || (subscribers == null ? false : subscribers.Any(sb => sb.IsSubscribed(subscription)));
		}

		/// <summary>
		/// Determines whether list of subscriptions contains the given <paramref name="notification"/>.
		/// </summary>
		/// <param name="cache">The subscription list.</param>
		/// <param name="notification">The notification to search.</param>
		/// <returns>returns true if the given notification is contained in the list of subscriptions; otherwise returns false.</returns>
		public static bool IsSubscribed(List<ReadOnlySubscription> cache, ReadOnlyNotification notification)
		{
			return IsSubscribed(cache, (HashSet<ISubscriber>)null, notification);
		}

		/// <summary>
		/// Determines whether list of subscriptions contains the given <paramref name="notification"/>.
		/// </summary>
		/// <param name="cache">The subscription list.</param>
		/// <param name="subscribers">The list of subscribers.</param>
		/// <param name="notification">The notification to search.</param>
		/// <returns>returns true if the given notification is contained in the list of subscriptions; otherwise returns false.</returns>
		public static bool IsSubscribed(List<ReadOnlySubscription> cache, HashSet<ISubscriber> subscribers, ReadOnlyNotification notification)
		{
			if (notification == null)
				return false;

			if (cache == null)
				return (subscribers == null ? false : subscribers.Any(sb => sb.IsSubscribed(notification)));

			return cache.Any(rs => rs.IsSubscribed(notification)) || (subscribers == null ? false : subscribers.Any(sb => sb.IsSubscribed(notification)));
		}

		public static ReadOnlySubscription[] GetSubscriptions(List<ReadOnlySubscription> cache, HashSet<ISubscriber> subscribers)
		{
			// With no subscribers the cache is returned as is, so a null cache here throws, while
			// the branch below accepts a null cache.
			if (subscribers == null)
				return cache.ToArray();

			var subscriptions = new List<ReadOnlySubscription>();

			if (cache != null)
				subscriptions.AddRange(cache);
			// Entries from subscribers are appended after the cache without removing duplicates.
			foreach (ISubscriber subscriber in subscribers) subscriptions.AddRange(subscriber.GetSubscriptions());
			return subscriptions.ToArray();
		}

		/// <summary>
		/// True as soon as the cache has any entry; the subscribers are checked only when the cache
		/// is null or empty.
		/// </summary>
		public static bool HasSubscribed(List<ReadOnlySubscription> cache, HashSet<ISubscriber> subscribers)
		{
			if (cache != null)
			{
				if (cache.Count > 0)
					return true;
			}
			return (subscribers == null ? false : subscribers.Any(sb => sb.HasSubscribed));
		}

		public static Subscription[] GetSubscriptions(string[] uris)
		{
			if ((uris == null) || (uris.Length == 0))
				return new Subscription[] { };

			// The set drops repeated addresses ignoring case, so {"a", "A"} gives one
			// subscription; addresses that are not notification events are skipped before being
			// added to the set.
			var hash = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			return uris.Where(uri => UriBase.IsNotificationEventUri(uri) && hash.Add(uri)).Select(sv => new Subscription(sv)).ToArray();
		}

		/// <summary>
		/// Removes the specified subscription.
		/// </summary>
		/// <param name="id">The subscription identifier.</param>
		public void Remove(int id) { Remove(Find(id)); }

		/// <summary>
		/// Removes the specified subscription.
		/// </summary>
		/// <param name="uri">The subscription uri.</param>
		public void Remove(string uri) { Remove(Find(uri)); }

		/// <summary>
		/// Determines whether the subscription is in the collection.
		/// </summary>
		/// <param name="id">The subscription identifier.</param>
		public bool Contains(int id) { return (Find(id) != null); }

		/// <summary>
		/// Determines whether the subscription is in the collection.
		/// </summary>
		/// <param name="uri">The subscription uri.</param>
		public bool Contains(string uri) { return (Find(uri) != null); }
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="Subscriptions"/> class that is empty and has the default initial capacity.
		/// </summary>
		public Subscriptions() : base(10) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscriptions"/> class that is empty and has the specified initial capacity.
		/// </summary>
		public Subscriptions(int capacity) : base(capacity) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="Subscriptions"/> class that contains elements copied from the specified enumerable collection and has
		/// sufficient capacity to accommodate the number of elements copied.
		/// </summary>
		public Subscriptions(IEnumerable<Subscription> subscriptions) : base(subscriptions) { }
		#endregion
	}
}
