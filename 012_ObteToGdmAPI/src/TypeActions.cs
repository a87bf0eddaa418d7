/*
 * Exposes currency, time-zone, reason, link, calendar, unit, event status, event, identity, model,
 * group and data type operations to .NET and COM callers by forwarding each one to a
 * TypeActionsService proxy. Every action ends in a method that calls ClearException, makes one
 * service call inside a try block, and on any exception stores it in the inherited Exception
 * property instead of throwing. On failure it returns an empty collection, null or false. Service
 * results arrive as arrays and are wrapped in the matching collection types. Ids and uris are
 * flattened to arrays before they are sent. The proxy is built lazily from ServerUri, or at once
 * for early binding, and Connect, Disconnect, Abort, CancelAsync and SetPassword keep it in step
 * with the base connection state.
 */
using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Fixes the COM class id and makes _TypeActions the default interface; ClassInterfaceType.None
	/// means no class interface is generated, so COM clients reach members only through
	/// _TypeActions.
	/// </summary>
	[Guid("B16BACEF-4A8A-4719-AA90-BE233E7D7039"), ComDefaultInterface(typeof(_TypeActions)), ClassInterface(ClassInterfaceType.None)]
	public class TypeActions : ServiceActions, _TypeActions
	{
		#region Methods

		#region Currency Actions

		/// <summary>
		/// The service's provider array is wrapped in a StringCollection. A failure also yields an
		/// empty collection, so an empty result alone does not tell a failure apart from no
		/// providers; callers must look at Exception.
		/// </summary>
		public StringCollection GetAllCurrencyProviders()
		{
			// Clearing before the try means Exception, read after this call returns, describes
			// this call only and not an earlier one.
			ClearException();

			try
			{
				return new StringCollection(Service.GetAllCurrencyProviders());
			}
			catch (Exception ex)
			{
				// The exception is kept, not rethrown, so a COM client sees the failure as a
				// normal return plus a populated Exception property.
				Exception = new ExceptionEventArgs(ex);
				return new StringCollection();
			}
		}

		/// <summary>
		/// The provider string goes to the service unchanged, with no check for null or empty here;
		/// whatever the service throws for it ends up in Exception.
		/// </summary>
		public StringCollection GetCurrencies(string provider)
		{
			ClearException();

			try
			{
				return new StringCollection(Service.GetCurrencies(provider));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				// Failure still returns a usable, empty collection, so callers that only iterate
				// need no null check.
				return new StringCollection();
			}
		}

		#endregion Currency Actions

		#region TimeZoneTypeType Actions

		/// <summary>
		/// Time-zone types follow the shape repeated for every type kind below: get all, get by id,
		/// get by code, delete single or many by object, id or uri, and create/update single or
		/// many.
		/// </summary>
		public TimeZoneTypes GetAllTimeZoneTypes()
		{
			ClearException();

			try
			{
				// The array from the service becomes a TimeZoneTypes collection; failure gives an
				// empty one.
				return new TimeZoneTypes(Service.GetAllTimeZoneTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new TimeZoneTypes();
			}
		}

		/// <summary>
		/// Looks up a single time-zone type by its numeric id; when the service call throws, the
		/// result is null and the exception is stored.
		/// </summary>
		public TimeZoneType GetTimeZoneType(int id)
		{
			ClearException();

			try
			{
				return Service.GetTimeZoneType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// The explicit member gives the code lookup its own name on _TypeActions, since the public
		/// class has two GetTimeZoneType overloads; it routes to the string overload.
		/// </summary>
		TimeZoneType _TypeActions.GetTimeZoneTypeForCode(string code)
		{
			return GetTimeZoneType(code);
		}

		public TimeZoneType GetTimeZoneType(string code)
		{
			ClearException();

			try
			{
				// Lookup by code maps to the service's separately named ForCode method.
				return Service.GetTimeZoneTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// type.Id is read before any ClearException or try, so a null argument raises
		/// NullReferenceException straight to the caller rather than being captured in Exception.
		/// </summary>
		public bool DeleteTimeZoneType(TimeZoneType type)
		{
			return DeleteTimeZoneType(type.Id);
		}

		public bool DeleteTimeZoneType(int id)
		{
			ClearException();

			try
			{
				// Success is reported only because the call did not throw; the service returns
				// nothing that is checked.
				Service.DeleteTimeZoneType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// GetIds reduces the objects to their ids, then the int overload does the work, so both
		/// paths share one service call.
		/// </summary>
		public bool DeleteTimeZoneTypes(System.Collections.Generic.IEnumerable<TimeZoneType> types)
		{
			return DeleteTimeZoneTypes(types.GetIds());
		}

		/// <summary>
		/// Inside an explicit implementation the unqualified name binds to the class's public
		/// overloads, here the IEnumerable&lt;int&gt; one, so this does not call itself.
		/// </summary>
		bool _TypeActions.DeleteTimeZoneTypes(Int32Collection ids)
		{
			return DeleteTimeZoneTypes(ids);
		}

		public bool DeleteTimeZoneTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// AsArray flattens the ids so all of them go in one request; one exception makes
				// the whole call return false.
				Service.DeleteTimeZoneTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Exposed to COM under a distinct name because the string-sequence overload would
		/// otherwise clash with the id-based one.
		/// </summary>
		bool _TypeActions.DeleteTimeZoneTypesForUris(StringCollection uris)
		{
			return DeleteTimeZoneTypes(uris);
		}

		public bool DeleteTimeZoneTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				// Each string is treated as a uri and sent together in a single array.
				Service.DeleteTimeZoneTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Creation uses the same service update call as editing, so create and update differ only
		/// in name.
		/// </summary>
		public bool CreateTimeZoneTypes(ref TimeZoneTypes types)
		{
			return UpdateTimeZoneTypes(ref types);
		}

		/// <summary>
		/// On success the caller's reference is replaced with a new collection built from what the
		/// service returns; any other reference to the original collection still holds the values
		/// that were sent.
		/// </summary>
		public bool UpdateTimeZoneTypes(ref TimeZoneTypes types)
		{
			ClearException();

			try
			{
				// ToArray snapshots the input before sending. The assignment happens only after
				// the service returns, so on an exception the caller's collection is left as it
				// was.
				types = new TimeZoneTypes(Service.UpdateTimeZoneTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Delegates to UpdateTimeZoneType; there is no separate creation path.
		/// </summary>
		public bool CreateTimeZoneType(ref TimeZoneType type)
		{
			return UpdateTimeZoneType(ref type);
		}

		public bool UpdateTimeZoneType(ref TimeZoneType type)
		{
			ClearException();

			try
			{
				// The ref argument takes the object the service returns, so values the service
				// sets on it become visible to the caller; on failure the original object is kept.
				type = Service.UpdateTimeZoneType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion TimeZoneTypeType Actions

		#region ReasonTypeType Actions

		/// <summary>
		/// Reason types reuse the same pattern as time-zone types; failure gives an empty
		/// ReasonTypes collection.
		/// </summary>
		public ReasonTypes GetAllReasonTypes()
		{
			ClearException();

			try
			{
				return new ReasonTypes(Service.GetAllReasonTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new ReasonTypes();
			}
		}

		/// <summary>
		/// Returns null on failure, with the cause kept in Exception.
		/// </summary>
		public ReasonType GetReasonType(int id)
		{
			ClearException();

			try
			{
				return Service.GetReasonType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM entry point for the code lookup, forwarding to the public string overload.
		/// </summary>
		ReasonType _TypeActions.GetReasonTypeForCode(string code)
		{
			return GetReasonType(code);
		}

		public ReasonType GetReasonType(string code)
		{
			ClearException();

			try
			{
				return Service.GetReasonTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// A null type throws before the error handling starts, as with the other object-based
		/// deletes.
		/// </summary>
		public bool DeleteReasonType(ReasonType type)
		{
			return DeleteReasonType(type.Id);
		}

		public bool DeleteReasonType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteReasonType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Reason type objects are turned into ids and then deleted through one batched call.
		/// </summary>
		public bool DeleteReasonTypes(System.Collections.Generic.IEnumerable<ReasonType> types)
		{
			return DeleteReasonTypes(types.GetIds());
		}

		/// <summary>
		/// Binds to the public IEnumerable&lt;int&gt; overload, not back to itself.
		/// </summary>
		bool _TypeActions.DeleteReasonTypes(Int32Collection ids)
		{
			return DeleteReasonTypes(ids);
		}

		public bool DeleteReasonTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// All ids travel in one array; a thrown exception makes the result false for the
				// whole batch.
				Service.DeleteReasonTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteReasonTypesForUris(StringCollection uris)
		{
			return DeleteReasonTypes(uris);
		}

		/// <summary>
		/// Uri-based deletion sends every string in one array to DeleteReasonTypesForUris.
		/// </summary>
		public bool DeleteReasonTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				Service.DeleteReasonTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateReasonTypes(ref ReasonTypes types)
		{
			return UpdateReasonTypes(ref types);
		}

		/// <summary>
		/// The ref collection is swapped for a new one built from the service's returned array only
		/// after the call succeeds.
		/// </summary>
		public bool UpdateReasonTypes(ref ReasonTypes types)
		{
			ClearException();

			try
			{
				types = new ReasonTypes(Service.UpdateReasonTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateReasonType(ref ReasonType type)
		{
			return UpdateReasonType(ref type);
		}

		/// <summary>
		/// type is overwritten with the service's returned object; an exception leaves it unchanged
		/// and returns false.
		/// </summary>
		public bool UpdateReasonType(ref ReasonType type)
		{
			ClearException();

			try
			{
				type = Service.UpdateReasonType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion ReasonTypeType Actions

		#region LinkTypeType Actions

		/// <summary>
		/// Link types: all of them, wrapped in LinkTypes, or an empty collection with Exception
		/// set.
		/// </summary>
		public LinkTypes GetAllLinkTypes()
		{
			ClearException();

			try
			{
				return new LinkTypes(Service.GetAllLinkTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new LinkTypes();
			}
		}

		/// <summary>
		/// Single link type by id, null on failure.
		/// </summary>
		public LinkType GetLinkType(int id)
		{
			ClearException();

			try
			{
				return Service.GetLinkType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Named COM alias for the code lookup below.
		/// </summary>
		LinkType _TypeActions.GetLinkTypeForCode(string code)
		{
			return GetLinkType(code);
		}

		public LinkType GetLinkType(string code)
		{
			ClearException();

			try
			{
				return Service.GetLinkTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Reads type.Id with no null guard, outside the try.
		/// </summary>
		public bool DeleteLinkType(LinkType type)
		{
			return DeleteLinkType(type.Id);
		}

		public bool DeleteLinkType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteLinkType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Converts to ids, then reuses the batched id delete.
		/// </summary>
		public bool DeleteLinkTypes(System.Collections.Generic.IEnumerable<LinkType> types)
		{
			return DeleteLinkTypes(types.GetIds());
		}

		/// <summary>
		/// Forwards to the public id-sequence overload; the explicit member cannot be reached by
		/// its bare name, so there is no recursion.
		/// </summary>
		bool _TypeActions.DeleteLinkTypes(Int32Collection ids)
		{
			return DeleteLinkTypes(ids);
		}

		public bool DeleteLinkTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// One request for every id; false on any exception.
				Service.DeleteLinkTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteLinkTypesForUris(StringCollection uris)
		{
			return DeleteLinkTypes(uris);
		}

		/// <summary>
		/// Uris sent as a single array to DeleteLinkTypesForUris.
		/// </summary>
		public bool DeleteLinkTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				Service.DeleteLinkTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Same service call as UpdateLinkTypes.
		/// </summary>
		public bool CreateLinkTypes(ref LinkTypes types)
		{
			return UpdateLinkTypes(ref types);
		}

		public bool UpdateLinkTypes(ref LinkTypes types)
		{
			ClearException();

			try
			{
				// The returned array becomes a fresh LinkTypes assigned back through ref.
				types = new LinkTypes(Service.UpdateLinkTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateLinkType(ref LinkType type)
		{
			return UpdateLinkType(ref type);
		}

		public bool UpdateLinkType(ref LinkType type)
		{
			ClearException();

			try
			{
				// Replaces the caller's link type with the service's returned object.
				type = Service.UpdateLinkType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion LinkTypeType Actions

		#region CalendarTypeType Actions

		/// <summary>
		/// Calendar types follow the same get, delete and update layout; a failed GetAll returns an
		/// empty CalendarTypes.
		/// </summary>
		public CalendarTypes GetAllCalendarTypes()
		{
			ClearException();

			try
			{
				return new CalendarTypes(Service.GetAllCalendarTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new CalendarTypes();
			}
		}

		/// <summary>
		/// Null on failure, with the cause in Exception.
		/// </summary>
		public CalendarType GetCalendarType(int id)
		{
			ClearException();

			try
			{
				return Service.GetCalendarType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM name for the code lookup, forwarding to the string overload.
		/// </summary>
		CalendarType _TypeActions.GetCalendarTypeForCode(string code)
		{
			return GetCalendarType(code);
		}

		public CalendarType GetCalendarType(string code)
		{
			ClearException();

			try
			{
				return Service.GetCalendarTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// A null type throws NullReferenceException here instead of setting Exception.
		/// </summary>
		public bool DeleteCalendarType(CalendarType type)
		{
			return DeleteCalendarType(type.Id);
		}

		public bool DeleteCalendarType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteCalendarType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Ids from GetIds are deleted in one batch by the overload below.
		/// </summary>
		public bool DeleteCalendarTypes(System.Collections.Generic.IEnumerable<CalendarType> types)
		{
			return DeleteCalendarTypes(types.GetIds());
		}

		bool _TypeActions.DeleteCalendarTypes(Int32Collection ids)
		{
			return DeleteCalendarTypes(ids);
		}

		public bool DeleteCalendarTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// All ids in one array and one call.
				Service.DeleteCalendarTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteCalendarTypesForUris(StringCollection uris)
		{
			return DeleteCalendarTypes(uris);
		}

		/// <summary>
		/// Uri strings are passed in one array to DeleteCalendarTypesForUris.
		/// </summary>
		public bool DeleteCalendarTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				Service.DeleteCalendarTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateCalendarTypes(ref CalendarTypes types)
		{
			return UpdateCalendarTypes(ref types);
		}

		/// <summary>
		/// On success the ref collection is replaced by a new CalendarTypes from the service's
		/// result; on failure it is kept.
		/// </summary>
		public bool UpdateCalendarTypes(ref CalendarTypes types)
		{
			ClearException();

			try
			{
				types = new CalendarTypes(Service.UpdateCalendarTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateCalendarType(ref CalendarType type)
		{
			return UpdateCalendarType(ref type);
		}

		public bool UpdateCalendarType(ref CalendarType type)
		{
			ClearException();

			try
			{
				// type becomes whatever the service hands back.
				type = Service.UpdateCalendarType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion CalendarTypeType Actions

		#region UnitType Actions

		/// <summary>
		/// Units differ from the other kinds: besides GetAll there are system-unit and
		/// per-dimension queries, and there is no id lookup.
		/// </summary>
		public Units GetAllUnits()
		{
			ClearException();

			try
			{
				return new Units(Service.GetAllUnits());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new Units();
			}
		}

		public Units GetSystemUnits()
		{
			ClearException();

			try
			{
				// GetSystemUnits asks the service for its own separate list; failure still yields
				// an empty Units.
				return new Units(Service.GetSystemUnits());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new Units();
			}
		}

		public Units GetUnits(UnitDimension dimension)
		{
			ClearException();

			try
			{
				// Enum.GetName sends the member's declared name rather than its numeric value; a
				// number that matches no member gives a null name, which is passed to the service
				// as is.
				return new Units(Service.GetUnits(Enum.GetName(typeof(UnitDimension), dimension)));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new Units();
			}
		}

		/// <summary>
		/// COM name for looking up a unit by code.
		/// </summary>
		Unit _TypeActions.GetUnitForCode(string code)
		{
			return GetUnit(code);
		}

		public Unit GetUnit(string code)
		{
			ClearException();

			try
			{
				return Service.GetUnitForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// The parameter is a Unit despite its name; its Id is read unguarded before the error
		/// handling.
		/// </summary>
		public bool DeleteUnit(Unit type)
		{
			return DeleteUnit(type.Id);
		}

		public bool DeleteUnit(int id)
		{
			ClearException();

			try
			{
				Service.DeleteUnit(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool DeleteUnits(System.Collections.Generic.IEnumerable<Unit> units)
		{
			// GetIds on the units, then the batched id delete.
			return DeleteUnits(units.GetIds());
		}

		/// <summary>
		/// Resolves to the public IEnumerable&lt;int&gt; overload.
		/// </summary>
		bool _TypeActions.DeleteUnits(Int32Collection ids)
		{
			return DeleteUnits(ids);
		}

		public bool DeleteUnits(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// One request carries every unit id; false if it throws.
				Service.DeleteUnits(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteUnitsForUris(StringCollection uris)
		{
			return DeleteUnits(uris);
		}

		public bool DeleteUnits(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				// Unit uris are sent together to DeleteUnitsForUris.
				Service.DeleteUnitsForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Create routes to UpdateUnits.
		/// </summary>
		public bool CreateUnits(ref Units units)
		{
			return UpdateUnits(ref units);
		}

		public bool UpdateUnits(ref Units units)
		{
			ClearException();

			try
			{
				// units is reassigned to a new collection from the service's returned array only
				// when the call completes.
				units = new Units(Service.UpdateUnits(units.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateUnit(ref Unit unit)
		{
			return UpdateUnit(ref unit);
		}

		public bool UpdateUnit(ref Unit unit)
		{
			ClearException();

			try
			{
				// unit is replaced by the returned object; an exception leaves it unchanged.
				unit = Service.UpdateUnit(unit);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion UnitType Actions

		#region EventStatusTypeType Actions

		/// <summary>
		/// Event status types: all of them, or an empty collection on failure.
		/// </summary>
		public EventStatusTypes GetAllEventStatusTypes()
		{
			ClearException();

			try
			{
				return new EventStatusTypes(Service.GetAllEventStatusTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new EventStatusTypes();
			}
		}

		/// <summary>
		/// The service returns the status types for the given event type code; the code is passed
		/// unchanged and an empty collection comes back on failure.
		/// </summary>
		public EventStatusTypes GetEventStatusTypes(String eventTypeCode)
		{
			ClearException();

			try
			{
				return new EventStatusTypes(Service.GetEventStatusTypes(eventTypeCode));
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new EventStatusTypes();
			}
		}

		/// <summary>
		/// By id; null on failure.
		/// </summary>
		public EventStatusType GetEventStatusType(int id)
		{
			ClearException();

			try
			{
				return Service.GetEventStatusType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Explicit COM alias for the code lookup.
		/// </summary>
		EventStatusType _TypeActions.GetEventStatusTypeForCode(string code)
		{
			return GetEventStatusType(code);
		}

		public EventStatusType GetEventStatusType(string code)
		{
			ClearException();

			try
			{
				return Service.GetEventStatusTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Object-based batch delete, converted to ids first.
		/// </summary>
		public bool DeleteEventStatusTypes(System.Collections.Generic.IEnumerable<EventStatusType> types)
		{
			return DeleteEventStatusTypes(types.GetIds());
		}

		/// <summary>
		/// Binds to the public int-sequence overload below.
		/// </summary>
		bool _TypeActions.DeleteEventStatusTypes(Int32Collection ids)
		{
			return DeleteEventStatusTypes(ids);
		}

		public bool DeleteEventStatusTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// Single batched service call for all ids.
				Service.DeleteEventStatusTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// A null type throws before ClearException runs.
		/// </summary>
		public bool DeleteEventStatusType(EventStatusType type)
		{
			return DeleteEventStatusType(type.Id);
		}

		public bool DeleteEventStatusType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteEventStatusType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateEventStatusTypes(ref EventStatusTypes types)
		{
			return UpdateEventStatusTypes(ref types);
		}

		/// <summary>
		/// Replaces the ref collection with the service's returned set on success.
		/// </summary>
		public bool UpdateEventStatusTypes(ref EventStatusTypes types)
		{
			ClearException();

			try
			{
				types = new EventStatusTypes(Service.UpdateEventStatusTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateEventStatusType(ref EventStatusType type)
		{
			return UpdateEventStatusType(ref type);
		}

		public bool UpdateEventStatusType(ref EventStatusType type)
		{
			ClearException();

			try
			{
				// The caller's event status type becomes the service's returned object.
				type = Service.UpdateEventStatusType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion EventStatusTypeType Actions

		#region EventTypeType Actions

		/// <summary>
		/// Event types: the full list, wrapped in EventTypes, empty on failure.
		/// </summary>
		public EventTypes GetAllEventTypes()
		{
			ClearException();

			try
			{
				return new EventTypes(Service.GetAllEventTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new EventTypes();
			}
		}

		/// <summary>
		/// Lookup by id, null on failure.
		/// </summary>
		public EventType GetEventType(int id)
		{
			ClearException();

			try
			{
				return Service.GetEventType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Forwards the COM-named code lookup.
		/// </summary>
		EventType _TypeActions.GetEventTypeForCode(string code)
		{
			return GetEventType(code);
		}

		public EventType GetEventType(string code)
		{
			ClearException();

			try
			{
				return Service.GetEventTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// type.Id is read with no null guard, outside the try.
		/// </summary>
		public bool DeleteEventType(EventType type)
		{
			return DeleteEventType(type.Id);
		}

		public bool DeleteEventType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteEventType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Reduced to ids and deleted in one batch.
		/// </summary>
		public bool DeleteEventTypes(System.Collections.Generic.IEnumerable<EventType> types)
		{
			return DeleteEventTypes(types.GetIds());
		}

		/// <summary>
		/// Calls the public id overload, not itself.
		/// </summary>
		bool _TypeActions.DeleteEventTypes(Int32Collection ids)
		{
			return DeleteEventTypes(ids);
		}

		public bool DeleteEventTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// Every id goes in one array.
				Service.DeleteEventTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteEventTypesForUris(StringCollection uris)
		{
			return DeleteEventTypes(uris);
		}

		/// <summary>
		/// Event type uris are sent together to DeleteEventTypesForUris.
		/// </summary>
		public bool DeleteEventTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				Service.DeleteEventTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateEventTypes(ref EventTypes types)
		{
			return UpdateEventTypes(ref types);
		}

		public bool UpdateEventTypes(ref EventTypes types)
		{
			ClearException();

			try
			{
				// A new EventTypes built from the returned array replaces the caller's collection.
				types = new EventTypes(Service.UpdateEventTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateEventType(ref EventType type)
		{
			return UpdateEventType(ref type);
		}

		public bool UpdateEventType(ref EventType type)
		{
			ClearException();

			try
			{
				// type is overwritten with the object the service returns.
				type = Service.UpdateEventType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion EventTypeType Actions

		#region IdentityTypeType Actions

		/// <summary>
		/// Identity types: full list, or an empty IdentityTypes with Exception set.
		/// </summary>
		public IdentityTypes GetAllIdentityTypes()
		{
			ClearException();

			try
			{
				return new IdentityTypes(Service.GetAllIdentityTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new IdentityTypes();
			}
		}

		/// <summary>
		/// By id; null if the service throws.
		/// </summary>
		public IdentityType GetIdentityType(int id)
		{
			ClearException();

			try
			{
				return Service.GetIdentityType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM alias for the code lookup.
		/// </summary>
		IdentityType _TypeActions.GetIdentityTypeForCode(string code)
		{
			return GetIdentityType(code);
		}

		public IdentityType GetIdentityType(string code)
		{
			ClearException();

			try
			{
				return Service.GetIdentityTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Unguarded type.Id read, outside the error handling.
		/// </summary>
		public bool DeleteIdentityType(IdentityType type)
		{
			return DeleteIdentityType(type.Id);
		}

		public bool DeleteIdentityType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteIdentityType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Objects become ids for the batched delete.
		/// </summary>
		public bool DeleteIdentityTypes(System.Collections.Generic.IEnumerable<IdentityType> types)
		{
			return DeleteIdentityTypes(types.GetIds());
		}

		/// <summary>
		/// Forwards to the public IEnumerable&lt;int&gt; overload.
		/// </summary>
		bool _TypeActions.DeleteIdentityTypes(Int32Collection ids)
		{
			return DeleteIdentityTypes(ids);
		}

		public bool DeleteIdentityTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// One request, one success flag for all ids.
				Service.DeleteIdentityTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteIdentityTypesForUris(StringCollection uris)
		{
			return DeleteIdentityTypes(uris);
		}

		public bool DeleteIdentityTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				// Uris go as one array to DeleteIdentityTypesForUris.
				Service.DeleteIdentityTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateIdentityTypes(ref IdentityTypes types)
		{
			return UpdateIdentityTypes(ref types);
		}

		public bool UpdateIdentityTypes(ref IdentityTypes types)
		{
			ClearException();

			try
			{
				// The ref collection is replaced only after the service returns.
				types = new IdentityTypes(Service.UpdateIdentityTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateIdentityType(ref IdentityType type)
		{
			return UpdateIdentityType(ref type);
		}

		public bool UpdateIdentityType(ref IdentityType type)
		{
			ClearException();

			try
			{
				// The returned identity type replaces the caller's object.
				type = Service.UpdateIdentityType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion IdentityTypeType Actions

		#region ModelTypeType Actions

		/// <summary>
		/// Model types: full list, or an empty ModelTypes on failure.
		/// </summary>
		public ModelTypes GetAllModelTypes()
		{
			ClearException();

			try
			{
				return new ModelTypes(Service.GetAllModelTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new ModelTypes();
			}
		}

		/// <summary>
		/// Lookup by id, null on failure.
		/// </summary>
		public ModelType GetModelType(int id)
		{
			ClearException();

			try
			{
				return Service.GetModelType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM name for the code lookup.
		/// </summary>
		ModelType _TypeActions.GetModelTypeForCode(string code)
		{
			return GetModelType(code);
		}

		public ModelType GetModelType(string code)
		{
			ClearException();

			try
			{
				return Service.GetModelTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// A null type throws before any error capture.
		/// </summary>
		public bool DeleteModelType(ModelType type)
		{
			return DeleteModelType(type.Id);
		}

		public bool DeleteModelType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteModelType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Ids are taken from the objects, then deleted in one batch.
		/// </summary>
		public bool DeleteModelTypes(System.Collections.Generic.IEnumerable<ModelType> types)
		{
			return DeleteModelTypes(types.GetIds());
		}

		/// <summary>
		/// Binds to the public id-sequence overload.
		/// </summary>
		bool _TypeActions.DeleteModelTypes(Int32Collection ids)
		{
			return DeleteModelTypes(ids);
		}

		public bool DeleteModelTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// All ids go in one service call.
				Service.DeleteModelTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteModelTypesForUris(StringCollection uris)
		{
			return DeleteModelTypes(uris);
		}

		public bool DeleteModelTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				// Model type uris are sent in one array.
				Service.DeleteModelTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateModelTypes(ref ModelTypes types)
		{
			return UpdateModelTypes(ref types);
		}

		public bool UpdateModelTypes(ref ModelTypes types)
		{
			ClearException();

			try
			{
				// The returned array becomes a new ModelTypes assigned through ref.
				types = new ModelTypes(Service.UpdateModelTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateModelType(ref ModelType type)
		{
			return UpdateModelType(ref type);
		}

		public bool UpdateModelType(ref ModelType type)
		{
			ClearException();

			try
			{
				// type takes the object the service returns.
				type = Service.UpdateModelType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion ModelTypeType Actions

		#region GroupTypeType Actions

		/// <summary>
		/// Group types: full list, or an empty GroupTypes on failure.
		/// </summary>
		public GroupTypes GetAllGroupTypes()
		{
			ClearException();

			try
			{
				return new GroupTypes(Service.GetAllGroupTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new GroupTypes();
			}
		}

		/// <summary>
		/// By id; null if the service throws.
		/// </summary>
		public GroupType GetGroupType(int id)
		{
			ClearException();

			try
			{
				return Service.GetGroupType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM alias forwarding to the string overload.
		/// </summary>
		GroupType _TypeActions.GetGroupTypeForCode(string code)
		{
			return GetGroupType(code);
		}

		public GroupType GetGroupType(string code)
		{
			ClearException();

			try
			{
				return Service.GetGroupTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// Reads type.Id unguarded.
		/// </summary>
		public bool DeleteGroupType(GroupType type)
		{
			return DeleteGroupType(type.Id);
		}

		public bool DeleteGroupType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteGroupType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// Converted to ids for the batched delete.
		/// </summary>
		public bool DeleteGroupTypes(System.Collections.Generic.IEnumerable<GroupType> types)
		{
			return DeleteGroupTypes(types.GetIds());
		}

		/// <summary>
		/// Calls the public int-sequence overload.
		/// </summary>
		bool _TypeActions.DeleteGroupTypes(Int32Collection ids)
		{
			return DeleteGroupTypes(ids);
		}

		public bool DeleteGroupTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// One request carries every id.
				Service.DeleteGroupTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteGroupTypesForUris(StringCollection uris)
		{
			return DeleteGroupTypes(uris);
		}

		public bool DeleteGroupTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				// Group type uris are passed in one array.
				Service.DeleteGroupTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateGroupTypes(ref GroupTypes types)
		{
			return UpdateGroupTypes(ref types);
		}

		public bool UpdateGroupTypes(ref GroupTypes types)
		{
			ClearException();

			try
			{
				// On success the caller's collection is swapped for the service's returned set.
				types = new GroupTypes(Service.UpdateGroupTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateGroupType(ref GroupType type)
		{
			return UpdateGroupType(ref type);
		}

		public bool UpdateGroupType(ref GroupType type)
		{
			ClearException();

			try
			{
				// The returned group type replaces the caller's object.
				type = Service.UpdateGroupType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion GroupTypeType Actions

		#region DataTypeType Actions

		/// <summary>
		/// Data types: full list, or an empty DataTypes with Exception set.
		/// </summary>
		public DataTypes GetAllDataTypes()
		{
			ClearException();

			try
			{
				return new DataTypes(Service.GetAllDataTypes());
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return new DataTypes();
			}
		}

		/// <summary>
		/// Lookup by id, null on failure.
		/// </summary>
		public DataType GetDataType(int id)
		{
			ClearException();

			try
			{
				return Service.GetDataType(id);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// COM name for the code lookup.
		/// </summary>
		DataType _TypeActions.GetDataTypeForCode(string code)
		{
			return GetDataType(code);
		}

		public DataType GetDataType(string code)
		{
			ClearException();

			try
			{
				return Service.GetDataTypeForCode(code);
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return null;
			}
		}

		/// <summary>
		/// The id delete sits before the object overload here; the order of declaration has no
		/// effect on binding.
		/// </summary>
		public bool DeleteDataType(int id)
		{
			ClearException();

			try
			{
				Service.DeleteDataType(id);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		/// <summary>
		/// A null type throws NullReferenceException from the Id read.
		/// </summary>
		public bool DeleteDataType(DataType type)
		{
			return DeleteDataType(type.Id);
		}

		/// <summary>
		/// GetIds, then the batched id delete.
		/// </summary>
		public bool DeleteDataTypes(System.Collections.Generic.IEnumerable<DataType> types)
		{
			return DeleteDataTypes(types.GetIds());
		}

		/// <summary>
		/// Forwards to the public id-sequence overload.
		/// </summary>
		bool _TypeActions.DeleteDataTypes(Int32Collection ids)
		{
			return DeleteDataTypes(ids);
		}

		public bool DeleteDataTypes(System.Collections.Generic.IEnumerable<int> ids)
		{
			ClearException();

			try
			{
				// All ids are sent in one array.
				Service.DeleteDataTypes(ids.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		bool _TypeActions.DeleteDataTypesForUris(StringCollection uris)
		{
			return DeleteDataTypes(uris);
		}

		public bool DeleteDataTypes(System.Collections.Generic.IEnumerable<string> uris)
		{
			ClearException();

			try
			{
				// Data type uris are sent together in one array.
				Service.DeleteDataTypesForUris(uris.AsArray());
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataTypes(ref DataTypes types)
		{
			return UpdateDataTypes(ref types);
		}

		public bool UpdateDataTypes(ref DataTypes types)
		{
			ClearException();

			try
			{
				// The returned array is wrapped in a new DataTypes and assigned back through ref.
				types = new DataTypes(Service.UpdateDataTypes(types.ToArray()));
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		public bool CreateDataType(ref DataType type)
		{
			return UpdateDataType(ref type);
		}

		public bool UpdateDataType(ref DataType type)
		{
			ClearException();

			try
			{
				// type becomes the service's returned object; unchanged on failure.
				type = Service.UpdateDataType(type);
				return true;
			}
			catch (Exception ex)
			{
				Exception = new ExceptionEventArgs(ex);
				return false;
			}
		}

		#endregion DataTypeType Actions

        #endregion Methods

        #region Com Specific
        /// <summary>
        /// new hides the base NewInstance overloads so callers get a TypeActions-typed result; each
        /// overload forwards to the generic base NewInstance&lt;TypeActions&gt; with the same
        /// arguments.
        /// </summary>
        public new TypeActions NewInstance()
		{
			return base.NewInstance<TypeActions>();
		}

		/// <summary>
		/// Same as above, passing a timeout.
		/// </summary>
		public new TypeActions NewInstance(int timeout)
		{
			return base.NewInstance<TypeActions>(timeout);
		}

		/// <summary>
		/// Same as above, passing credentials.
		/// </summary>
		public new TypeActions NewInstance(string username, string password)
		{
			return base.NewInstance<TypeActions>(username, password);
		}

		/// <summary>
		/// Same as above, passing server options.
		/// </summary>
		public new TypeActions NewInstance(ServerOption options)
		{
			return base.NewInstance<TypeActions>(options);
		}

		public override ServiceInfo ServiceInfo
		{
			// Reading ServiceInfo goes through the Service getter, so it builds a proxy if none
			// exists yet.
			get { return Service.ServiceInfo; }
		}

		/// <summary>
		/// Hides object.GetType without overriding it, so a call through a TypeActions reference
		/// returns typeof(TypeActions) even for a subclass, while a call through an object
		/// reference still returns the runtime type.
		/// </summary>
		public Type GetType()
		{
			return typeof (TypeActions);
		}
		#endregion
		#region Protected/Private Members
		/// <summary>
		/// Cached proxy: null until the Service getter or an early-binding Connect builds it, and
		/// reset to null by Disconnect and by non-early Connect.
		/// </summary>
		TypeActionsService _Service;

		public TypeActionsService Service
		{
			get
			{
				// The first read after a reset builds a proxy from the current ServerUri and
				// caches it; later reads return the same instance.
				return _Service ?? (_Service = new TypeActionsService(ServerUri));
			}
		}

		/// <summary>
		/// The proxy is set up before base.Connect runs, so the two steps stay in this order.
		/// </summary>
		public override void Connect(ServerUri uri)
		{
			// Handle Early binding
			if (uri.EarlyBinding)
			{
				// Early binding builds the proxy immediately from the given uri instead of waiting
				// for first use.
				_Service = new TypeActionsService(uri);
			}
			else
			{
				// Released, so the Service getter builds a proxy for the new uri.
				_Service?.Dispose();
				_Service = null;
			}

			// The lazy path reads ServerUri only when Service is next accessed, after this base
			// call has run.
			base.Connect(uri);
		}

		public override void Disconnect()
		{
			// Disposing and nulling means a later Service read builds a fresh proxy rather than
			// reusing a disposed one.
			_Service?.Dispose();
			_Service = null;
			base.Disconnect();
		}


		public override void Abort()
		{
			// The null-conditional call means Abort with no proxy does not create one just to
			// abort it.
			_Service?.Abort();
			base.Abort();
		}

		public override void CancelAsync(object userState)
		{
			// The same userState goes to the proxy, if any, and then to the base.
			_Service?.CancelAsync(userState);
			base.CancelAsync(userState);

		}

		protected override void SetPassword(string password)
		{
			// The password is pushed to an existing proxy, if any, and then handed to the base as
			// well.
			_Service?.SetPassword(password);
			base.SetPassword(password);
		}

		#endregion

		#region Constructors
		/// <summary>
		/// With no argument, the constructor connects to a default local server address on port 80.
		/// </summary>
		public TypeActions()
			: this("http://localhost:80/")
		{ }

		/// <summary>
		/// The string is parsed into a ServerUri.
		/// </summary>
		public TypeActions(string uri)
			: this(new ServerUri(uri))
		{ }

		/// <summary>
		/// Standalone instance with no host.
		/// </summary>
		public TypeActions(ServerUri uri)
			: this(null, uri)
		{ }

		/// <summary>
		/// base(host) runs first, then Connect, a virtual call that reaches this class's override
		/// during construction; _Service is still null then, so the null-conditional Dispose does
		/// nothing.
		/// </summary>
		public TypeActions(ServiceActions host, ServerUri uri)
			: base(host)
		{
			Connect(uri);
		}
		#endregion
	}
}
