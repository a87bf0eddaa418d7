/*
 * Report and import/export handlers for several type catalogs held by TypesManager, each nested
 * inside it as a private class. A report handler's Transform reads the task data as a typed
 * sequence and serializes it to XML. It then either returns that XML, renders it through an
 * embedded HTML or PDF template resource, or writes chosen properties to an Excel workbook,
 * storing the output on the task. Import/export handlers keep a reference to the owning manager so
 * they can list its current items and, for some types, change their options based on the connected
 * server's version. The event status report overrides the XML and Excel steps so that each
 * status's event type is included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Types {
	public partial class TypesManager {
		#region TimeZoneTypeImportExportHandler ...

		private partial class TimeZoneTypeReportHandler : ReportHandler {
			/// <summary>
			/// Formats are tested in a fixed order: Html, Pdf, Excel, Xml. Html, Pdf and Xml need
			/// an exact match, while Excel is a flag test, so any format sharing a bit with Excel
			/// takes the Excel branch unless it already equalled Html or Pdf. Each branch stores
			/// its output on the task and returns HasResult. An unmatched format leaves Result
			/// unassigned and returns false.
			/// </summary>
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<TimeZoneType>();
				if (task.Format == ReportFormat.Html) {
					// The template is read from an embedded resource as UTF-8 text and applied to
					// the serialized XML string, so the rendered page depends on the XML shape
					// that ConvertToXml produces.
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("TIMEZONETYPES_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					// PDF output goes through the same XML string, only with the PDF template
					// resource.
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("TIMEZONETYPES_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// Only these five named properties become columns, in this order.
					task.Result = ConvertToExcel(items, "Code", "DstCode", "Name", "JavaId", "WindowsId");
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					// Plain XML output is the same serialized string that the HTML and PDF
					// branches feed to their templates.
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
		}

		private class TimeZoneTypeImportExportHandler : ImportExportHandler {
			/// <summary>
			/// The owning manager, read both for the server version in Options and for the time
			/// zone list in GetItems.
			/// </summary>
			private readonly TypesManager _Manager;
			public TimeZoneTypeImportExportHandler(TypesManager manager) {
				_Manager = manager;
			}
			public override TransformFormat Format {
				get {
					return TransformFormat.GDMXGD21;
				}
			}
			public override Type Type {
				get {
					return typeof(TimeZoneType);
				}
			}
			public override int ListIcon {
				get {
					return 1170;
				}
			}
			public override int ItemIcon {
				get {
					return 1171;
				}
			}

			public override ImportExportOption Options {
				get {
					// The merge-siblings flag is set only when the server URI carries a version
					// and IsLessThan reports it below 4.4.3. Otherwise the flag is removed,
					// including when no version is known. For example, a 4.4.2 server gets the
					// flag and a 4.4.3 server does not.
					return (_Manager.ServerUri.HasVersion && _Manager.VersionInfo.IsLessThan("4.4.3")) ? base.Options | ImportExportOption.DoNotApproveMergeSiblings : base.Options & ~ImportExportOption.DoNotApproveMergeSiblings;
				}
			}
			public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
				// Select is deferred, so the time zone types are walked only when the caller
				// enumerates the result. Each entry passes the type's Name and Uri together with
				// the shared ItemIcon.
				return _Manager.TimeZoneTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
			}
		}
		#endregion
		#region UnitImportExportHandler ...
		private class UnitReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(Unit);
				}
			}
			public override bool CanHandle(Type type) {
				// Besides what the base accepts, any sequence of Unit also qualifies, such as a
				// List<Unit> or a Unit[], since both are assignable to IEnumerable<Unit>.
				return base.CanHandle(type) || typeof(IEnumerable<Unit>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "Units";
				}
			}
			/// <summary>
			/// Uses the same dispatch order as the time zone report. A format matching none of the
			/// four branches returns false without setting a result.
			/// </summary>
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<Unit>();
				if (task.Format == ReportFormat.Html) {
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("UNITS_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("UNITS_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// Unit sheets add the conversion values IsMetric, Factor, TimeFactor and
					// Dimension next to Code and Name.
					task.Result = ConvertToExcel(items, "Code", "Name", "IsMetric", "Factor", "TimeFactor", "Dimension");
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
		}

		private class UnitImportExportHandler : ImportExportHandler {
			/// <summary>
			/// The owning manager, used only as the source of the unit list.
			/// </summary>
			private readonly TypesManager _Manager;

			public UnitImportExportHandler(TypesManager manager) {
				_Manager = manager;
			}

			public override TransformFormat Format {
				get {
					return TransformFormat.GDMXGD21;
				}
			}
			public override Type Type {
				get {
					return typeof(Unit);
				}
			}
			public override int ListIcon {
				get {
					return 1115;
				}
			}
			public override int ItemIcon {
				get {
					return 1116;
				}
			}
			public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
				// Lists SystemUnits from the manager, so the export offers whatever that
				// collection holds when the result is enumerated.
				return _Manager.SystemUnits.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
			}
		}
		#endregion
		#region ReasonTypeImportExportHandler ...
		private class ReasonTypeReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(ReasonType);
				}
			}
			public override bool CanHandle(Type type) {
				// Accepts any IEnumerable<ReasonType> in addition to what the base accepts, such
				// as a list of reason types.
				return base.CanHandle(type) || typeof(IEnumerable<ReasonType>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "ReasonTypes";
				}
			}
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<ReasonType>();
				if (task.Format == ReportFormat.Html) {
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("REASONTYPES_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("REASONTYPES_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// Reason types are exported with Category and Reason rather than a Name
					// column.
					task.Result = ConvertToExcel(items, "Code", "Category", "Reason");
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
		}

		private class ReasonTypeImportExportHandler : ImportExportHandler {
			private readonly TypesManager _Manager;
			public ReasonTypeImportExportHandler(TypesManager manager) {
				_Manager = manager;
			}
			public override TransformFormat Format {
				get {
					return TransformFormat.GDMXGD21;
				}
			}
			public override Type Type {
				get {
					return typeof(ReasonType);
				}
			}
			public override int ListIcon {
				get {
					return 1167;
				}
			}
			public override int ItemIcon {
				get {
					return 1168;
				}
			}
			public override ImportExportOption Options {
				get {
					// Uses the same version gate as the time zone handler, but with a 4.4.2
					// threshold. A 4.4.1 server gets DoNotApproveMergeSiblings and a 4.4.2 server
					// does not.
					return (_Manager.ServerUri.HasVersion && _Manager.VersionInfo.IsLessThan("4.4.2")) ? base.Options | ImportExportOption.DoNotApproveMergeSiblings : base.Options & ~ImportExportOption.DoNotApproveMergeSiblings;
				}
			}
			public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
				// Reason types are captioned by their Reason text, not by the Name property that
				// the other handlers pass.
				return _Manager.ReasonTypes.Select(type => new TransformHandler.ItemInfo(type.Reason, type.Uri, ItemIcon));
			}
		}
		#endregion
		#region LinkTypeImportExportHandler ...
		private class LinkTypeReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(LinkType);
				}
			}
			public override bool CanHandle(Type type) {
				// Accepts any sequence of LinkType as well, so a whole list can be reported at
				// once.
				return base.CanHandle(type) || typeof(IEnumerable<LinkType>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "LinkTypes";
				}
			}
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<LinkType>();
				if (task.Format == ReportFormat.Html) {
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("LINKTYPES_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("LINKTYPES_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// The Description column is included for link types.
					task.Result = ConvertToExcel(items, "Code", "Name", "Description");
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
		}

		private class LinkTypeImportExportHandler : ImportExportHandler {
			private readonly TypesManager _Manager;
			public LinkTypeImportExportHandler(TypesManager manager) {
				_Manager = manager;
			}
			public override TransformFormat Format {
				get {
					return TransformFormat.GDMXGD21;
				}
			}
			public override Type Type {
				get {
					return typeof(LinkType);
				}
			}
			public override int ListIcon {
				get {
					return 1157;
				}
			}
			public override int ItemIcon {
				get {
					return 1158;
				}
			}
			public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
				// Builds entries from the manager's LinkTypes with Name, Uri and the item icon.
				return _Manager.LinkTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
			}
		}
		#endregion
		#region CalendarTypeImportExportHandler ...
		private class CalendarTypeReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(CalendarType);
				}
			}
			public override bool CanHandle(Type type) {
				return base.CanHandle(type) || typeof(IEnumerable<CalendarType>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "CalendarTypes";
				}
			}
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<CalendarType>();
				if (task.Format == ReportFormat.Html) {
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("CALENDARTYPES_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("CALENDARTYPES_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// BaseType is exported between Code and Name.
					task.Result = ConvertToExcel(items, "Code", "BaseType", "Name", "Description");
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
		}

		private class CalendarTypeImportExportHandler : ImportExportHandler {
			private readonly TypesManager _Manager;
			public CalendarTypeImportExportHandler(TypesManager manager) {
				_Manager = manager;
			}
			public override TransformFormat Format {
				get {
					return TransformFormat.GDMXGD21;
				}
			}
			public override Type Type {
				get {
					return typeof(CalendarType);
				}
			}
			public override int ListIcon {
				get {
					return 1133;
				}
			}
			public override int ItemIcon {
				get {
					return 1134;
				}
			}
			public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
				// Builds entries from the manager's CalendarTypes in the same way as the other
				// handlers.
				return _Manager.CalendarTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
			}
		}
		#endregion
		#region EventStatusTypeImportExportHandler ...
		private class EventStatusTypeReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(EventStatusType);
				}
			}
			public override bool CanHandle(Type type) {
				return base.CanHandle(type) || typeof(IEnumerable<EventStatusType>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "EventStatusTypes";
				}
			}
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<EventStatusType>();
				if (task.Format == ReportFormat.Html) {
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("EVENTSTATUSTYPES_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("EVENTSTATUSTYPES_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// No property names are passed because this handler's ConvertToExcel override
					// does not read them and writes fixed columns instead.
					task.Result = ConvertToExcel(items);
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
			/// <summary>
			/// Builds two sibling sections under one root: the statuses, and a deduplicated list of
			/// the event types they reference, linked by the EventTypeId attribute. Cast throws
			/// InvalidCastException when an item is not an EventStatusType, so the sequence must
			/// hold only such items.
			/// </summary>
			protected override XmlNode ConvertToXml<T>(IEnumerable<T> list) {
				var root = CreateRootNode();
				// RootElementName is overridden to a non-null value here, so the typeof(T).Name
				// fallback applies only if that override changes to return null.
				var parentNode = root.AddNodeAtRoot(RootElementName ?? typeof(T).Name);
				var typeParentNode = root.AddNodeAtRoot("EventTypes");
				var elementName = ElementName ?? typeof(T).Name;
				// Ids of event types already written to the EventTypes section.
				var typeIds = new HashSet<int>();
				foreach (EventStatusType current in list.Cast<EventStatusType>()) {
					// Each status gets its own element, filled by ExportToXml. The returned node
					// is kept so the type link can be added to it afterwards.
					var node = ExportToXml(parentNode.AddNode(elementName, null, false), current);
					// HashSet.Add returns false for an id already seen, so each event type is
					// written once however many statuses share it. The EventTypeId attribute is
					// added to every status that has a type: with three statuses of type 7, all
					// three carry EventTypeId="7".
					if (current.Type != null) {
						if (typeIds.Add(current.Type.Id)) {
							ExportToXml(typeParentNode.AddNode("EventType", null, false), current.Type);
						}
						node.AddAttribute("EventTypeId", current.Type.Id.ToString());
					}
				}
				return root;
			}
			/// <summary>
			/// Writes a fixed three-column sheet named Sheet1 and does not consult propertyNames.
			/// The EventType column holds the linked type's Name, or null when a status has no
			/// type.
			/// </summary>
			protected override ExcelFileInfo ConvertToExcel<T>(IEnumerable<T> list, params string[] propertyNames) {
				var fileInfo = new ExcelFileInfo();
				var sheetInfo = fileInfo.Add("Sheet1");
				var headerNames = new[] { "Code", "Name", "EventType" };
				sheetInfo.SetHeaderValues(headerNames);
				// Row indices start at 1, below the header values set just above. Two statuses,
				// for example, fill rows 1 and 2.
				int rowIndex = 1;
				foreach (EventStatusType row in list.Cast<EventStatusType>()) {
					sheetInfo.SetValue(rowIndex, 0, row.Code);
					sheetInfo.SetValue(rowIndex, 1, row.Name);
					sheetInfo.SetValue(rowIndex, 2, row.Type != null ? row.Type.Name : null);
					++rowIndex;
				}
				// Auto-fits as many columns as there are headers, which is three here.
				sheetInfo.AutoFitColumns(headerNames.Length);
				return fileInfo;
			}
		}
		#endregion
		#region EventTypeImportExportHandler ...
		private class EventTypeReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(EventType);
				}
			}
			public override bool CanHandle(Type type) {
				// Accepts any IEnumerable<EventType> in addition to what the base accepts.
				return base.CanHandle(type) || typeof(IEnumerable<EventType>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "EventTypes";
				}
			}
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<EventType>();
				if (task.Format == ReportFormat.Html) {
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("EVENTTYPES_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("EVENTTYPES_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// Event types export only Code and Name.
					task.Result = ConvertToExcel(items, "Code", "Name");
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
		}

		private class EventTypeImportExportHandler : ImportExportHandler {
			private readonly TypesManager _Manager;
			public EventTypeImportExportHandler(TypesManager manager) {
				_Manager = manager;
			}
			public override TransformFormat Format {
				get {
					return TransformFormat.GDMXGD21;
				}
			}
			public override Type Type {
				get {
					return typeof(EventType);
				}
			}
			public override int ListIcon {
				get {
					return 1111;
				}
			}
			public override int ItemIcon {
				get {
					return 1112;
				}
			}
			public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
				// Builds entries from the manager's EventTypes with Name, Uri and the item icon.
				return _Manager.EventTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
			}
		}
		#endregion
		#region IdentityTypeImportExportHandler ...
		private class IdentityTypeReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(IdentityType);
				}
			}
			public override bool CanHandle(Type type) {
				// Accepts any IEnumerable<IdentityType> in addition to what the base accepts.
				return base.CanHandle(type) || typeof(IEnumerable<IdentityType>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "IdentityTypes";
				}
			}
			public override bool Transform(ReportTask task) {
				var items = task.GetDataAsEnumerable<IdentityType>();
				if (task.Format == ReportFormat.Html) {
					task.Result = ConvertToHtml(ConvertToXml(items).OuterXml, ResModule.LoadResData("IDENTITYTYPES_HTML", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Pdf) {
					task.Result = ConvertToPdf(ConvertToXml(items).OuterXml, ResModule.LoadResData("IDENTITYTYPES_PDF", System.Text.UTF8Encoding.UTF8));
					return task.HasResult;
				}
				if ((task.Format & ReportFormat.Excel) != 0) {
					// Identity types export only Code and Name.
					task.Result = ConvertToExcel(items, "Code", "Name");
					return task.HasResult;
				}
				if (task.Format == ReportFormat.Xml) {
					task.Result = ConvertToXml(items).OuterXml;
					return task.HasResult;
				}
				return false;
			}
		}

		private class IdentityTypeImportExportHandler : ImportExportHandler {
			private readonly TypesManager _Manager;
			public IdentityTypeImportExportHandler(TypesManager manager) {
				_Manager = manager;
			}
			public override TransformFormat Format {
				get {
					return TransformFormat.GDMXGD21;
				}
			}
			public override Type Type {
				get {
					return typeof(IdentityType);
				}
			}
			public override int ListIcon {
				get {
					return 1109;
				}
			}
			public override int ItemIcon {
				get {
					return 1110;
				}
			}
			public override IEnumerable<TransformHandler.ItemInfo> GetItems() {
				// Builds entries from the manager's IdentityTypes with Name, Uri and the item
				// icon.
				return _Manager.IdentityTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
			}
		}
		
		#endregion

		private partial class ModelTypeReportHandler : ReportHandler {
			public override Type Type {
				get {
					return typeof(ModelType);
				}
			}
			/// <summary>
			/// Accepts any sequence of ModelType in addition to what the base accepts, such as a
			/// ModelType[].
			/// </summary>
			public override bool CanHandle(Type type) {
				return base.CanHandle(type) || typeof(IEnumerable<ModelType>).IsAssignableFrom(type);
			}
			protected override string RootElementName {
				get {
					return "ModelTypes";
				}
			}
		}
	}
}
