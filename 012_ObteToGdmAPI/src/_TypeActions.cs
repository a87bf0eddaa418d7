/*
 * Declares the interface through which COM callers manage the server's type catalogues and units
 * over a connection. Connection, lifetime and error-state members come first. Then, for most
 * catalogues, it offers single and batch create and update, deletes by id, by id list or by uri
 * list, and lookups by id, by code or for all entries. Every create, update and delete reports its
 * outcome as a bool instead of returning the stored object. Create and update take their argument
 * by ref, so the callee may put a different instance into the caller's variable.
 */
using System;  
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;






namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The fixed Guid gives this interface a stable identity for COM interop. Early-bound COM
	/// clients depend on the order of the members below, so inserting, removing or reordering
	/// members changes the layout they were built against; a changed contract needs a new Guid.
	/// EditorBrowsable(Never) hides the interface from IntelliSense, and CLSCompliant(false)
	/// exempts it from CLS checks.
	/// </summary>
	[Guid("BBC6C347-196E-42E1-A859-AFFC3F920AA3")]
	[CLSCompliant(false)]
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _TypeActions : IServerConnection, IException, IDisposable
	{
		ServerUri ServerUri { get; }
		
		bool Connected { get; }

		string LoginId { get; }
				
		string Version { get; }
		string TimeZone { get; }

		string BuildVersion { get; }
		DateTime BuildDate { get; }

		/// <summary>
		/// Returns a bool rather than a connection object. The error-state members just below,
		/// HasException, ClearException and Exception, sit next to it in the contract.
		/// </summary>
		bool TestConnection();

		bool HasException { get; }
		void ClearException();
		
		ExceptionEventArgs Exception { get; }

		void Reset();

		void Abort();

		void Disconnect();
		void Connect(ServerUri serverUri);
		void Reconnect(ServerUri serverUri);		
		void CancelAsync(object userState);

		/// <summary>
		/// IDisposable already declares Dispose; repeating it here also places it in this
		/// interface's own member list.
		/// </summary>
		void Dispose();

		/// <summary>
		/// The new modifier makes ToString, GetHashCode and Equals members of this interface
		/// itself, not only inherited from System.Object, so callers holding only this interface
		/// can reach them.
		/// </summary>
		new string ToString();
		new int GetHashCode();
		new bool Equals(object obj);

		/// <summary>
		/// With ref, the implementation can assign a different DataType to the caller's variable.
		/// Callers should read the variable again after the call rather than keep an earlier
		/// reference.
		/// </summary>
		bool CreateDataType(ref DataType type);
		bool UpdateDataType(ref DataType type);
		/// <summary>
		/// The single-item delete accepts only an id. The batch forms accept either an
		/// Int32Collection of ids or, in the ForUris variant, a StringCollection of uris.
		/// </summary>
		bool DeleteDataType(int id);

		bool CreateDataTypes(ref DataTypes types);
		bool UpdateDataTypes(ref DataTypes types);
		bool DeleteDataTypes(Int32Collection ids);
		
		bool DeleteDataTypesForUris(StringCollection uris);

		DataType GetDataType(int id);
		DataType GetDataTypeForCode(string code);		
		DataTypes GetAllDataTypes();
				
		bool CreateGroupType(ref GroupType type);
		bool UpdateGroupType(ref GroupType type);
		
		bool CreateGroupTypes(ref GroupTypes types);
		bool UpdateGroupTypes(ref GroupTypes types);
		bool DeleteGroupTypes(Int32Collection ids);
		bool DeleteGroupTypesForUris(StringCollection uris);
		
		bool DeleteGroupType(int id);

		GroupType GetGroupType(int id);
		GroupType GetGroupTypeForCode(string code);		
		GroupTypes GetAllGroupTypes();
		
		bool CreateModelType(ref ModelType type);
		bool UpdateModelType(ref ModelType type);
					
		bool CreateModelTypes(ref ModelTypes types);
		bool UpdateModelTypes(ref ModelTypes types);
		bool DeleteModelTypes(Int32Collection ids);
		bool DeleteModelTypesForUris(StringCollection uris);

		bool DeleteModelType(int id);

		ModelType GetModelType(int id);
		ModelType GetModelTypeForCode(string code);		
		ModelTypes GetAllModelTypes();
		
		bool CreateIdentityType(ref IdentityType type);
		bool UpdateIdentityType(ref IdentityType type);
					
		bool CreateIdentityTypes(ref IdentityTypes types);
		bool UpdateIdentityTypes(ref IdentityTypes types);
		bool DeleteIdentityTypes(Int32Collection ids);
		bool DeleteIdentityTypesForUris(StringCollection uris);
		
		bool DeleteIdentityType(int id);

		IdentityType GetIdentityType(int id);
		IdentityType GetIdentityTypeForCode(string code);		
		IdentityTypes GetAllIdentityTypes();
		
		bool CreateEventType(ref EventType type);
		bool UpdateEventType(ref EventType type);
					
		bool CreateEventTypes(ref EventTypes types);
		bool UpdateEventTypes(ref EventTypes types);
		bool DeleteEventTypes(Int32Collection ids);
		
		bool DeleteEventTypesForUris(StringCollection uris);

		bool DeleteEventType(int id);

		EventType GetEventType(int id);
		EventType GetEventTypeForCode(string code);		
		EventTypes GetAllEventTypes();
		
		/// <summary>
		/// Event status types differ from the other catalogues here: there is no ForUris delete.
		/// GetEventStatusTypes filters by a string event type code rather than returning the whole
		/// catalogue.
		/// </summary>
		bool CreateEventStatusType(ref EventStatusType type);
		bool CreateEventStatusTypes(ref EventStatusTypes types);
		
		bool UpdateEventStatusType(ref EventStatusType type);
		bool UpdateEventStatusTypes(ref EventStatusTypes types);
		
		bool DeleteEventStatusType(int id);
		bool DeleteEventStatusTypes(Int32Collection ids);

		EventStatusType GetEventStatusType(int id);
		EventStatusType GetEventStatusTypeForCode(string code);		
		
		EventStatusTypes GetEventStatusTypes(string eventTypeCode);		
		EventStatusTypes GetAllEventStatusTypes();
				
		/// <summary>
		/// Units have no lookup by id. Reads go by code, by UnitDimension through GetUnits, or
		/// through the separate GetAllUnits and GetSystemUnits lists.
		/// </summary>
		bool CreateUnit(ref Unit unit);
		bool UpdateUnit(ref Unit unit);
		
		bool CreateUnits(ref Units units);
		bool UpdateUnits(ref Units units);
		bool DeleteUnits(Int32Collection ids);
		
		bool DeleteUnitsForUris(StringCollection uris);

		bool DeleteUnit(int id);

		Unit GetUnitForCode(string code);
		Units GetUnits(UnitDimension dimension);
		Units GetAllUnits();
		Units GetSystemUnits();
				
		CalendarTypes GetAllCalendarTypes();
		CalendarType GetCalendarTypeForCode(string code);
		CalendarType GetCalendarType(int id);
		
		bool CreateCalendarTypes(ref CalendarTypes types);
		bool UpdateCalendarTypes(ref CalendarTypes types);
		bool DeleteCalendarTypes(Int32Collection ids);
		bool DeleteCalendarTypesForUris(StringCollection uris);
		
		bool DeleteCalendarType(int id);
		bool UpdateCalendarType(ref CalendarType type);

		bool CreateCalendarType(ref CalendarType type);
		
		LinkTypes GetAllLinkTypes();
		LinkType GetLinkTypeForCode(string code);
		LinkType GetLinkType(int id);
		
		bool CreateLinkTypes(ref LinkTypes types);
		bool UpdateLinkTypes(ref LinkTypes types);
		bool DeleteLinkTypes(Int32Collection ids);
		bool DeleteLinkTypesForUris(StringCollection uris);

		bool DeleteLinkType(int id);
		bool UpdateLinkType(ref LinkType type);

		bool CreateLinkType(ref LinkType type);
		
		ReasonTypes GetAllReasonTypes();
		ReasonType GetReasonTypeForCode(string code);
		ReasonType GetReasonType(int id);
		
		bool CreateReasonTypes(ref ReasonTypes types);
		bool UpdateReasonTypes(ref ReasonTypes types);
		bool DeleteReasonTypes(Int32Collection ids);
		bool DeleteReasonTypesForUris(StringCollection uris);

		bool DeleteReasonType(int id);
		bool UpdateReasonType(ref ReasonType type);

		bool CreateReasonType(ref ReasonType type);
		
		TimeZoneTypes GetAllTimeZoneTypes();
		TimeZoneType GetTimeZoneTypeForCode(string code);
		TimeZoneType GetTimeZoneType(int id);
		
		bool CreateTimeZoneTypes(ref TimeZoneTypes types);
		bool UpdateTimeZoneTypes(ref TimeZoneTypes types);
		bool DeleteTimeZoneTypes(Int32Collection ids);
		bool DeleteTimeZoneTypesForUris(StringCollection uris);

		bool DeleteTimeZoneType(int id);
		bool UpdateTimeZoneType(ref TimeZoneType type);

		bool CreateTimeZoneType(ref TimeZoneType type);

		/// <summary>
		/// This returns a StringCollection of provider names, while the method of the same name on
		/// _ViewActions returns NodeItems. GetCurrencies takes one provider string and returns that
		/// provider's currencies as strings.
		/// </summary>
		StringCollection GetAllCurrencyProviders();
		StringCollection GetCurrencies(string provider);
	}
}
