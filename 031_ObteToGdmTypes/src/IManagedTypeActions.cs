/*
 * Declares the write operations for the managed types: suppliers, content, contacts, content sets
 * and files, licenses, packages, subscriptions, output files, resources and sources, templates,
 * and the many lookup types such as units and transforms. Every member returns a bool. Create and
 * update methods take the entity by ref, so an implementation may hand a different instance back
 * to the caller, while deletes take it by value. Many groups repeat their three operations in
 * overloads that pass a second object, such as a supplier or content, alongside the entity.
 */
using System;
using System.Collections.Generic;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Types
{
	public interface IManagedTypeActions
	{
		/// <summary>
		/// The only member for DataSupplierInfo; it has no create or delete counterpart in this
		/// interface.
		/// </summary>
		bool UpdateDataSupplierInfo(ref DataSupplierInfo supplier);

		bool CreateDataSupplier(ref DataSupplier supplier);
		bool UpdateDataSupplier(ref DataSupplier supplier);
		bool DeleteDataSupplier(DataSupplier supplier);

		bool CreateDataContent(ref DataContent content);
		bool UpdateDataContent(ref DataContent content);
		bool DeleteDataContent(DataContent content);

		/// <summary>
		/// Same three operations as the group above, with the supplier passed in beside the
		/// content.
		/// </summary>
		bool CreateDataContent(DataSupplier supplier, ref DataContent content);
		bool UpdateDataContent(DataSupplier supplier, ref DataContent content);
		bool DeleteDataContent(DataSupplier supplier, DataContent content);

		bool CreateDataContact(ref DataContact contact);
		bool UpdateDataContact(ref DataContact contact);
		bool DeleteDataContact(DataContact contact);

		bool CreateDataContact(DataSupplier supplier, ref DataContact contact);
		bool UpdateDataContact(DataSupplier supplier, ref DataContact contact);
		bool DeleteDataContact(DataSupplier supplier, DataContact contact);

		bool CreateDataContentSet(ref DataContentSet contentSet);
		bool UpdateDataContentSet(ref DataContentSet contentSet);
		bool DeleteDataContentSet(DataContentSet contentSet);

		/// <summary>
		/// Same as the plain content set operations, with the content passed in beside the set.
		/// </summary>
		bool CreateDataContentSet(DataContent content, ref DataContentSet contentSet);
		bool UpdateDataContentSet(DataContent content, ref DataContentSet contentSet);
		bool DeleteDataContentSet(DataContent content, DataContentSet contentSet);

		bool CreateDataContentFile(ref DataContentFile contentFile);
		bool UpdateDataContentFile(ref DataContentFile contentFile);
		bool DeleteDataContentFile(DataContentFile contentFile);

		bool CreateDataContentFile(DataContent content, ref DataContentFile contentFile);
		bool UpdateDataContentFile(DataContent content, ref DataContentFile contentFile);
		bool DeleteDataContentFile(DataContent content, DataContentFile contentFile);


		bool CreateDataLicense(ref DataLicense license);
		bool UpdateDataLicense(ref DataLicense license);
		bool DeleteDataLicense(DataLicense license);

		bool CreateDataLicense(DataContent content, ref DataLicense license);
		bool UpdateDataLicense(DataContent content, ref DataLicense license);
		bool DeleteDataLicense(DataContent content, DataLicense license);



		bool CreateDataPackage(ref DataPackage package);
		bool UpdateDataPackage(ref DataPackage package);
		bool DeleteDataPackage(DataPackage package);

		/// <summary>
		/// DatasetPackage has three forms: alone, with a DataPackage, or with a DataContentSet
		/// passed in beside it.
		/// </summary>
		bool CreateDatasetPackage(ref DatasetPackage datasetPackage);
		bool UpdateDatasetPackage(ref DatasetPackage datasetPackage);
		bool DeleteDatasetPackage(DatasetPackage datasetPackage);

		bool CreateDatasetPackage(DataPackage package, ref DatasetPackage datasetPackage);
		bool UpdateDatasetPackage(DataPackage package, ref DatasetPackage datasetPackage);
		bool DeleteDatasetPackage(DataPackage package, DatasetPackage datasetPackage);

		bool CreateDatasetPackage(DataContentSet contentSet, ref DatasetPackage datasetPackage);
		bool UpdateDatasetPackage(DataContentSet contentSet, ref DatasetPackage datasetPackage);
		bool DeleteDatasetPackage(DataContentSet contentSet, DatasetPackage datasetPackage);

		bool CreateDataSubscription(ref DataSubscription subscription);
		bool UpdateDataSubscription(ref DataSubscription subscription);
		bool DeleteDataSubscription(DataSubscription subscription);
		/// <summary>
		/// Takes relation URIs as plain strings rather than an entity, and has no ref argument.
		/// </summary>
		bool MapDataContentRelations(IEnumerable<String> relationUris);

		bool CreateDataOutputFile(ref DataOutputFile outputFile);
		bool UpdateDataOutputFile(ref DataOutputFile outputFile);
		/// <summary>
		/// Deletion accepts either DataOutputFileInfo or DataOutputFile, while create and update
		/// accept only DataOutputFile.
		/// </summary>
		bool DeleteDataOutputFile(DataOutputFileInfo outputFile);
		bool DeleteDataOutputFile(DataOutputFile outputFile);

		/// <summary>
		/// Resources are keyed by an int access type id plus either a string or a NodeItem;
		/// deletion accepts only the string form.
		/// </summary>
		bool CreateResource(int accessTypeId, string resource);
		bool CreateResource(int accessTypeId, NodeItem item);
		bool DeleteResource(int accessTypeId, string resource);

		/// <summary>
		/// The four CreateSource overloads pair a resource, given as strings or as a NodeItem, with
		/// a range given as a RangeUri or a string; the NodeItem forms pass it by ref.
		/// </summary>
		bool CreateSource(int accessTypeId, BaseType type, string resource, string source, RangeUri rangeUri);
		bool CreateSource(int accessTypeId, BaseType type, string resource, string source, string range);
		bool CreateSource(int accessTypeId, BaseType type, ref NodeItem item, string range);
		bool CreateSource(int accessTypeId, BaseType type, ref NodeItem item, RangeUri rangeUri);
		bool DeleteSource(int accessTypeId, string resource, string source);
		/// <summary>
		/// Batch form of DeleteSource, removing many source strings under one resource and access
		/// type id.
		/// </summary>
		bool DeleteSources(int accessTypeId, string resource, IEnumerable<String> sources);

		/// <summary>
		/// Template views and templates have no bulk delete by ids, unlike the type groups that
		/// follow.
		/// </summary>
		bool CreateTemplateView(ref TemplateView view);
		bool UpdateTemplateView(ref TemplateView view);
		bool DeleteTemplateView(TemplateView view);

		bool CreateTemplate(ref Template template);
		bool UpdateTemplate(ref Template template);
		bool DeleteTemplate(Template template);

		bool CreateDataType(ref DataType type);
		bool UpdateDataType(ref DataType type);
		bool DeleteDataType(DataType type);
		/// <summary>
		/// Bulk delete by integer ids; every type group from here through transforms has one.
		/// </summary>
		bool DeleteDataTypes(IEnumerable<int> ids);

		bool CreateGroupType(ref GroupType type);
		bool UpdateGroupType(ref GroupType type);
		bool DeleteGroupType(GroupType type);
		bool DeleteGroupTypes(IEnumerable<int> ids);

		bool CreateModelType(ref ModelType type);
		bool UpdateModelType(ref ModelType type);
		bool DeleteModelType(ModelType type);
		bool DeleteModelTypes(IEnumerable<int> ids);

		bool CreateIdentityType(ref IdentityType type);
		bool UpdateIdentityType(ref IdentityType type);
		bool DeleteIdentityType(IdentityType type);
		bool DeleteIdentityTypes(IEnumerable<int> ids);

		bool CreateEventType(ref EventType type);
		bool UpdateEventType(ref EventType type);
		bool DeleteEventType(EventType type);
		bool DeleteEventTypes(IEnumerable<int> ids);

		bool CreateEventStatusType(ref EventStatusType type);
		/// <summary>
		/// The only batch create in the interface; it takes EventStatusTypes by ref.
		/// </summary>
		bool CreateEventStatusTypes(ref EventStatusTypes types);
		bool UpdateEventStatusType(ref EventStatusType type);
		bool DeleteEventStatusType(EventStatusType type);
		bool DeleteEventStatusTypes(IEnumerable<int> ids);

		bool CreateCalendarType(ref CalendarType type);
		bool UpdateCalendarType(ref CalendarType type);
		bool DeleteCalendarType(CalendarType type);
		bool DeleteCalendarTypes(IEnumerable<int> ids);

		bool CreateTimeZoneType(ref TimeZoneType type);
		bool UpdateTimeZoneType(ref TimeZoneType type);
		bool DeleteTimeZoneType(TimeZoneType type);
		bool DeleteTimeZoneTypes(IEnumerable<int> ids);

		bool CreateLinkType(ref LinkType type);
		bool UpdateLinkType(ref LinkType type);
		bool DeleteLinkType(LinkType type);
		bool DeleteLinkTypes(IEnumerable<int> ids);

		bool CreateReasonType(ref ReasonType type);
		bool UpdateReasonType(ref ReasonType type);
		bool DeleteReasonType(ReasonType type);
		bool DeleteReasonTypes(IEnumerable<int> ids);

		bool CreateUnit(ref Unit type);
		bool UpdateUnit(ref Unit type);
		bool DeleteUnit(Unit type);
		bool DeleteUnits(IEnumerable<int> ids);

		/// <summary>
		/// Transforms can be created, updated and deleted through either TransformInfo or
		/// Transform.
		/// </summary>
		bool CreateTransform(ref TransformInfo type);
		bool CreateTransform(ref Transform type);
		bool UpdateTransform(ref TransformInfo type);
		bool UpdateTransform(ref Transform type);
		bool DeleteTransform(Transform type);
		bool DeleteTransform(TransformInfo type);
		bool DeleteTransforms(IEnumerable<int> ids);
	}
}
