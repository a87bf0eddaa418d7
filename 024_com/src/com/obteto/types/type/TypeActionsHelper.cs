using System;
using java.util;
namespace com.obteto.types.type{
	/*
 * This class provides helper methods for obtaining types
 */
public class TypeActionsHelper{

	/*
	 * Constructor
	 */
	public TypeActionsHelper(){
	}

	public com.obteto.types.type.EventStatusType createOrUpdateEventStatusType(com.obteto.types.type.EventStatusType eventType){
		return null;
	}

	/// <summary>
	/// The plural forms mirror the single forms over arrays; the result is null, not an empty
	/// array.
	/// </summary>
	public com.obteto.types.type.EventStatusType[] createOrUpdateEventStatusTypes(com.obteto.types.type.EventStatusType[] eventTypes){
		return null;
	}

	public com.obteto.types.type.EventType createOrUpdateEventType(com.obteto.types.type.EventType eventType){
		return null;
	}

	public com.obteto.types.type.EventType[] createOrUpdateEventTypes(com.obteto.types.type.EventType[] eventTypes){
		return null;
	}

	public com.obteto.types.type.IdentityType createOrUpdateIdentityType(com.obteto.types.type.IdentityType identityType){
		return null;
	}

	public com.obteto.types.type.IdentityType[] createOrUpdateIdentityTypes(com.obteto.types.type.IdentityType[] identityTypes){
		return null;
	}

	public com.obteto.types.type.DataType createOrUpdateDataType(com.obteto.types.type.DataType dataType){
		return null;
	}

	public com.obteto.types.type.DataType[] createOrUpdateDataTypes(com.obteto.types.type.DataType[] dataTypes){
		return null;
	}

	public com.obteto.types.type.GroupType createOrUpdateGroupType(com.obteto.types.type.GroupType groupType){
		return null;
	}

	public com.obteto.types.type.GroupType[] createOrUpdateGroupTypes(com.obteto.types.type.GroupType[] groupTypes){
		return null;
	}
	/**
     * Creates or updates a calendar type
     * @param calendarType the calendar type
     * @return the updated calendar type
     */
	public com.obteto.types.type.CalendarType createOrUpdateCalendarType(com.obteto.types.type.CalendarType calendarType){
		return null;
	}
	/**
     * Creates or updates an array of calendar types
     * @param calendarTypes the calendar types
     * @return the updated calendar types
     */
	public com.obteto.types.type.CalendarType[] createOrUpdateCalendarTypes(com.obteto.types.type.CalendarType[] calendarTypes){
		return null;
	}

	public com.obteto.types.type.NotificationType createOrUpdateNotificationType(com.obteto.types.type.NotificationType notificationType){
		return null;
	}

	public com.obteto.types.type.NotificationType[] createOrUpdateNotificationTypes(com.obteto.types.type.NotificationType[] notificationTypes){
		return null;
	}

	/// <summary>
	/// create and save are kept separate from createOrUpdate for notification types; all return
	/// null.
	/// </summary>
	public com.obteto.types.type.NotificationType createNotificationType(com.obteto.types.type.NotificationType notificationType){
		return null;
	}

	public com.obteto.types.type.NotificationType saveNotificationType(com.obteto.types.type.NotificationType notificationType){
		return null;
	}

	public com.obteto.types.type.LinkType createOrUpdateLinkType(com.obteto.types.type.LinkType linkType){
		return null;
	}

	public com.obteto.types.type.ReasonType createOrUpdateReasonType(com.obteto.types.type.ReasonType reasonType){
		return null;
	}

	public com.obteto.types.type.Unit createOrUpdateUnit(com.obteto.types.type.Unit unit){
		return null;
	}

	/// <summary>
	/// The parameter is named unit but holds many units.
	/// </summary>
	public com.obteto.types.type.Unit[] createOrUpdateUnits(com.obteto.types.type.Unit[] unit){
		return null;
	}

	public com.obteto.types.type.ModelType createOrUpdateModelType(com.obteto.types.type.ModelType modelType){
		return null;
	}

	public com.obteto.types.type.ModelType[] createOrUpdateModelTypes(com.obteto.types.type.ModelType[] modelTypes){
		return null;
	}

	/**
	 * Adds a calendar type
	 * @param calendarType the calendar ty type to add
	 * @throws DataError in case of any errors
	 */
	public void addCalendar(com.obteto.types.type.CalendarType calendarType){
	}
	/**
	 * Adds a calendar type
	 * @param calendarType the calendar ty type to add
	 * @param triggerRefresh trigger refresh the calendar on quartz scheduler
	 * @throws DataError in case of any errors
	 */
	public void addCalendar(com.obteto.types.type.CalendarType calendarType, bool triggerRefresh){
	}
	/**
	 * Adds custom calendars part of Type package
	 * @throws DataError in case of any errors
	 */
	public void addCustomCalendars(){
	}
	/**
	 * Refresh rollover calendar on the quartz scheculder
	 * @param calendarType custom calendar type
	 * @throws DataError in case of any errors
	 */
	public void refreshRolloverCalendars(com.obteto.types.type.CalendarType calendarType){
	}
	/**
	 * Adds default calendars
	 * @throws DataError in case of any errors
	 */
	public void addCalendars(){
	}

	/// <summary>
	/// URI lookups return null here for any URI.
	/// </summary>
	public com.obteto.types.type.DataType getDataTypeForURI(java.lang.String uri){
		return null;
	}

    /// <summary>
    /// Filters data types by model type ids; the ids are boxed and may be null.
    /// </summary>
    public com.obteto.types.type.DataType[] getDataTypes(java.lang.Integer[] modelTypeIds){
		return null;
	}

	public com.obteto.types.type.Unit getUnitForURI(java.lang.String uri){
		return null;
	}

	public com.obteto.types.type.LinkType getLinkTypeForURI(java.lang.String uri){
		return null;
	}

	public com.obteto.types.type.ReasonType getReasonTypeForURI(java.lang.String uri){
		return null;
	}

	/// <summary>
	/// Bulk deletes take arrays and do nothing here.
	/// </summary>
	public void deleteUnits(com.obteto.types.type.Unit[] units){
	}

	public void deleteCalendarTypes(com.obteto.types.type.CalendarType[] calendarTypes){
	}

	public void deleteLinkTypes(com.obteto.types.type.LinkType[] linkTypes){
	}
}
}
