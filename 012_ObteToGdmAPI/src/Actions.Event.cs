/*
 * Gives .NET and COM callers a way to search, read, delete, create and update events attached to
 * models, profiles, curves, versions or groups through a remote event service. Overloads taking an
 * info object or an event reduce it to an integer id and an OriginKind, and the kind is passed to
 * the service as its int value. Create and update calls end in the same two methods, which send
 * the events and replace the caller's ref argument with what the service returns. Every service
 * call clears Exception first and, on failure, stores the exception and returns false or an empty
 * Events instead of throwing. The service object is built right away on an early-binding Connect,
 * or otherwise on first use of Service, and is disposed on Disconnect.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("A21F1AB0-4984-47cd-9AD7-A75CCB6F47C1")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_EventActions))]
    public class EventActions : ServiceActions, _EventActions
    {
        #region Services

        /// <summary>
        /// Service object shared by every call. It is null until Connect builds it or Service
        /// creates it, and is set back to null on a late-binding Connect and on Disconnect.
        /// </summary>
        private EventActionsService _Service = null;

        #endregion

        #region IEventActions

        /// <summary>
        /// Passes page and pageSize to the service unchanged; returns an empty Events with
        /// Exception set if the call fails.
        /// </summary>
        public Events SearchEvents(EventSearchCriteria criteria, int page, int pageSize)
        {
            ClearException();

            try
            {
                // The service result is wrapped in a new Events collection, so callers get the
                // library's collection type rather than a raw array.
                return new Events(Service.SearchEvents(criteria, page, pageSize));
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return new Events();
            }
        }

        /// <summary>
        /// Gets the events associated with the origin with the given id and of given kind.
        /// </summary>
        public Events GetEvents(int refId, OriginKind kind)
        {
            ClearException();

            try
            {
                // OriginKind is sent as its integer value, so the service sees the enum's numeric
                // values, not its names.
                return new Events(Service.GetEvents(refId, (int)kind));
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return new Events();
            }
        }

        /// <summary>
        /// Gets the events that is associated to the origins with the given ids and kind.
        /// </summary>
        Events _EventActions.GetEventsForRefIds(Int32Collection refIds, OriginKind kind)
        {
            // COM callers pass an Int32Collection, which is routed into the IEnumerable<int>
            // overload so both share its error handling.
            return GetEvents(refIds, kind);
        }

        /// <summary>
        /// Gets the events that is associated to the origins with the given ids and kind.
        /// </summary>
        public Events GetEvents(IEnumerable<int> refIds, OriginKind kind)
        {
            ClearException();

            try
            {
                return new Events(Service.GetEventsForRefIds(refIds.AsArray(), (int)kind));
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return new Events();
            }
        }

        public bool DeleteEvents(IEnumerable<Event> events, OriginKind kind)
        {
            // Only the ids of the given events are sent; the rest of each event's data plays no
            // part in the deletion.
            return DeleteEvents(events.GetIds(), kind);
        }

        /// <summary>
        /// Deletes the events.
        /// </summary>
        bool _EventActions.DeleteEvents(Int32Collection ids, OriginKind kind)
        {
            return DeleteEvents(ids, kind);
        }

        /// <summary>
        /// Deletes the events.
        /// </summary>
        public bool DeleteEvents(IEnumerable<int> ids, OriginKind kind)
        {
            ClearException();

            try
            {
                // Returns true only when the service call completes without throwing; no other
                // result comes back from the service here.
                Service.DeleteEvents(ids.AsArray(), (int)kind);
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }

        /// <summary>
        /// Deletes the event.
        /// </summary>
        public bool DeleteEvent(Event @event, OriginKind kind)
        {
            // A null event throws NullReferenceException to the caller at this point, before the
            // overload it calls can clear or set Exception.
            return DeleteEvent(@event.Id, kind);
        }

        /// <summary>
        /// Deletes the event.
        /// </summary>
        public bool DeleteEvent(int id, OriginKind kind)
        {
            ClearException();

            try
            {
                Service.DeleteEvent(id, (int)kind);
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }

        public bool CreateEvents(ModelInfo model, ref Events events)
        {
            // Creation goes through UpdateEvents, since the same service call serves both. The
            // info object only supplies its Id, paired with the matching OriginKind.
            return UpdateEvents(model.Id, ref events, OriginKind.Model);
        }

        public bool CreateEvents(ProfileInfo profile, ref Events events)
        {
            return UpdateEvents(profile.Id, ref events, OriginKind.Profile);
        }

        public bool CreateEvents(CurveInfo curve, ref Events events)
        {
            return UpdateEvents(curve.Id, ref events, OriginKind.Curve);
        }

        public bool CreateEvents(VersionInfo version, ref Events events)
        {
            return UpdateEvents(version.Id, ref events, OriginKind.Version);
        }

        public bool CreateEvents(GroupInfo group, ref Events events)
        {
            return UpdateEvents(group.Id, ref events, OriginKind.Group);
        }

        public bool CreateEvents(int refId, ref Events events, OriginKind kind)
        {
            return UpdateEvents(refId, ref events, kind);
        }



        public bool UpdateEvents(ModelInfo model, ref Events events)
        {
            return UpdateEvents(model.Id, ref events, OriginKind.Model);
        }

        public bool UpdateEvents(ProfileInfo profile, ref Events events)
        {
            return UpdateEvents(profile.Id, ref events, OriginKind.Profile);
        }

        public bool UpdateEvents(CurveInfo curve, ref Events events)
        {
            return UpdateEvents(curve.Id, ref events, OriginKind.Curve);
        }

        public bool UpdateEvents(VersionInfo version, ref Events events)
        {
            return UpdateEvents(version.Id, ref events, OriginKind.Version);
        }

        public bool UpdateEvents(GroupInfo group, ref Events events)
        {
            return UpdateEvents(group.Id, ref events, OriginKind.Group);
        }

        /// <summary>
        /// Batch write used by every CreateEvents and UpdateEvents overload. On success the
        /// caller's events variable points to a new collection built from the service reply; on
        /// failure it keeps the collection that was passed in.
        /// </summary>
        public bool UpdateEvents(int refId, ref Events events, OriginKind kind)
        {
            ClearException();

            try
            {
                // events.ToArray() is evaluated before the assignment, so the request carries the
                // caller's collection. The reply replaces it only if the service call returns.
                events = new Events(Service.UpdateEvents(refId, events.ToArray(), (int)kind));
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }

        public bool CreateEvent(ModelInfo model, ref Event @event)
        {
            return UpdateEvent(model.Id, ref @event, OriginKind.Model);
        }

        public bool CreateEvent(ProfileInfo profile, ref Event @event)
        {
            return UpdateEvent(profile.Id, ref @event, OriginKind.Profile);
        }

        public bool CreateEvent(CurveInfo curve, ref Event @event)
        {
            return UpdateEvent(curve.Id, ref @event, OriginKind.Curve);
        }

        public bool CreateEvent(VersionInfo version, ref Event @event)
        {
            return UpdateEvent(version.Id, ref @event, OriginKind.Version);
        }

        public bool CreateEvent(GroupInfo group, ref Event @event)
        {
            return UpdateEvent(group.Id, ref @event, OriginKind.Group);
        }

        public bool CreateEvent(int refId, ref Event @event, OriginKind kind)
        {
            return UpdateEvent(refId, ref @event, kind);
        }

        /// <summary>
        /// The only batch overload with no origin id: it passes 0 as the reference id.
        /// </summary>
        public bool UpdateEvents(ref Events events, OriginKind kind)
        {
            return UpdateEvents(0, ref events, kind);
        }

        public bool UpdateEvent(ModelInfo model, ref Event @event)
        {
            return UpdateEvent(model.Id, ref @event, OriginKind.Model);
        }

        public bool UpdateEvent(ProfileInfo profile, ref Event @event)
        {
            return UpdateEvent(profile.Id, ref @event, OriginKind.Profile);
        }

        public bool UpdateEvent(CurveInfo curve, ref Event @event)
        {
            return UpdateEvent(curve.Id, ref @event, OriginKind.Curve);
        }

        public bool UpdateEvent(VersionInfo version, ref Event @event)
        {
            return UpdateEvent(version.Id, ref @event, OriginKind.Version);
        }

        public bool UpdateEvent(GroupInfo group, ref Event @event)
        {
            return UpdateEvent(group.Id, ref @event, OriginKind.Group);
        }

        /// <summary>
        /// Single-event counterpart of the batch write. The ref event is replaced by the event the
        /// service returns on success, and is left as passed on failure.
        /// </summary>
        public bool UpdateEvent(int refId, ref Event @event, OriginKind kind)
        {
            ClearException();

            try
            {
                @event = Service.UpdateEvent(refId, @event, (int)kind);
                return true;
            }
            catch (Exception x)
            {
                Exception = new Base.ExceptionEventArgs(x);
                return false;
            }
        }

        #endregion

        #region Overrides

        public EventActions NewInstance()
        {
            return base.NewInstance<EventActions>();
        }

        public EventActions NewInstance(int timeout)
        {
            return base.NewInstance<EventActions>(timeout);
        }

        public EventActions NewInstance(string username, string password)
        {
            return base.NewInstance<EventActions>(username, password);
        }

        public EventActions NewInstance(ServerOption options)
        {
            return base.NewInstance<EventActions>(options);
        }

        /// <summary>
        /// Reading ServiceInfo goes through Service, so it creates the service if none exists yet.
        /// </summary>
        public override ServiceInfo ServiceInfo => Service.ServiceInfo;

        /// <summary>
        /// Hides object.GetType. Calls made through an object or base-class reference still get the
        /// runtime type from the framework.
        /// </summary>
        public new Type GetType()
        {
            return typeof(EventActions);
        }

        /// <summary>
        /// Gets the service.
        /// </summary>
        /// <value>The service.</value>
        public EventActionsService Service => _Service ?? (_Service = new EventActionsService(ServerUri));

        public override void Connect(ServerUri uri)
        {
            /// early binding is required

            /// for 32-bit com interops
            /// premptive execution to avoid com dispatcher to 
            /// bind the service and print old schema
            
            if (uri.EarlyBinding)
            {
                // Early binding builds the service before base.Connect runs, so it is ready as
                // soon as Connect returns. Late binding drops any existing service, so the next
                // Service access builds one from ServerUri.
                _Service = new EventActionsService(uri);
            }
            else
            {
                _Service?.Dispose();
                _Service = null;
            }

            base.Connect(uri);

        
        }

        /// <summary>
        /// Disconnect from web service.
        /// </summary>
        public override void Disconnect()
        {
            _Service?.Dispose();
            _Service = null;
            base.Disconnect();
        }

        public override void Abort()
        {
            // Aborts only a service that already exists; using the field avoids building one just
            // to abort it.
            _Service?.Abort();
            base.Abort();
        }

        public override void CancelAsync(object userState)
        {
            _Service?.CancelAsync(userState);
            base.CancelAsync(userState);
        }

        protected override void SetPassword(string password)
        {
            // The password is passed to an existing service as well as to the base class, so a
            // live service and the base hold the same password.
            _Service?.SetPassword(password);
            base.SetPassword(password);
        }


        #endregion

        #region Ctor

        /// <summary>
        /// Defaults to localhost port 80. Each constructor chains to the host overload, which
        /// passes a null host unless one is given and then calls Connect.
        /// </summary>
        public EventActions() : this("http://localhost:80/")
        {
        }

        public EventActions(string uri) : this(new ServerUri(uri))
        {
        }

        public EventActions(ServerUri uri) : this(null, uri)
        {
        }

        public EventActions(ServiceActions host, ServerUri uri) : base(host)
        {
            Connect(uri); //'EarlyBinding & LateBinding
        }

        #endregion
    }
}
