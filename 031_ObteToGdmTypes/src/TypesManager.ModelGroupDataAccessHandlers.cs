/*
 * Nested TypesManager handlers turn collections of model, group, data and access types into
 * reports, and list those types for import and export. Each report handler reads the task's data
 * as a typed sequence, chooses an output by task.Format, sets task.Result and returns
 * task.HasResult. HTML and PDF are produced from the XML form combined with a UTF-8 template
 * loaded from ResModule, while the masked formats go through ConvertToExcel with a fixed column
 * list. The import/export handlers keep the owning manager and expose its current type lists as
 * items. The data type report adds the access types its data types refer to into its XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        #region Report and import/export handlers

        private partial class ModelTypeReportHandler : ReportHandler
        {
            public ModelTypeReportHandler()
            {
            }

            /// <summary>
            /// HTML and PDF first serialize the sequence to XML and then apply a template chosen by
            /// resource key. The result is task.HasResult, so an empty conversion reports false. A
            /// format that matches no branch returns false and leaves task.Result unset.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                var modelTypes = task.GetDataAsEnumerable<ModelType>();
                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml<ModelType>(modelTypes).OuterXml, ResModule.LoadResData("MODELTYPES_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml<ModelType>(modelTypes).OuterXml, ResModule.LoadResData("MODELTYPES_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                // The mask 60 is binary 111100, so this branch takes any format whose value has
                // bit 4, 8, 16 or 32 set: a value of 8 gives 8 & 60 = 8 and lands here, while a
                // value of 2 gives 0 and falls through. The Xml test below is reached only when
                // none of these bits is set.
                if (((int)task.Format & 60) > 0)
                {
                    // Only these three properties are handed to ConvertToExcel as columns.
                    task.Result = ConvertToExcel<ModelType>(modelTypes, new string[] { "Code", "Name", "DefaultProfile" });
                    return task.HasResult;
                }
                if (task.Format != ReportFormat.Xml)
                    return false;
                task.Result = ConvertToXml<ModelType>(modelTypes).OuterXml;
                return task.HasResult;
            }
        }

        /// <summary>
        /// Format, Type and both icon ids are fixed values; only GetItems reads live data from the
        /// manager.
        /// </summary>
        private class ModelTypeImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;

            public ModelTypeImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            public override TransformFormat Format
            {
                get { return TransformFormat.GDMXGD21; }
            }

            public override Type Type
            {
                get { return typeof(ModelType); }
            }

            public override int ListIcon
            {
                get { return 1107; }
            }

            public override int ItemIcon
            {
                get { return 1108; }
            }

            public override IEnumerable<TransformHandler.ItemInfo> GetItems()
            {
                // Select is deferred, so the manager's ModelTypes list is read when the caller
                // enumerates, not when GetItems returns. Each item pairs a type's Name and Uri
                // with ItemIcon.
                return _Manager.ModelTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
            }
        }

        private class GroupTypeReportHandler : ReportHandler
        {
            public GroupTypeReportHandler()
            {
            }

            public override Type Type
            {
                get { return typeof(GroupType); }
            }

            /// <summary>
            /// Besides whatever the base check accepts, any type assignable to
            /// IEnumerable&lt;GroupType&gt;, such as GroupType[] or List&lt;GroupType&gt;, is
            /// handled, so a whole list can be reported at once.
            /// </summary>
            public override bool CanHandle(Type type)
            {
                return base.CanHandle(type) || typeof(IEnumerable<GroupType>).IsAssignableFrom(type);
            }

            protected override string RootElementName
            {
                get { return "GroupTypes"; }
            }

            /// <summary>
            /// Follows the same format order as the model type report: HTML, PDF, the masked
            /// formats, then Xml. Only Code and Name become Excel columns.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                var groupTypes = task.GetDataAsEnumerable<GroupType>();
                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml<GroupType>(groupTypes).OuterXml, ResModule.LoadResData("GROUPTYPES_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml<GroupType>(groupTypes).OuterXml, ResModule.LoadResData("GROUPTYPES_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                if (((int)task.Format & 60) > 0)
                {
                    task.Result = ConvertToExcel<GroupType>(groupTypes, new string[] { "Code", "Name" });
                    return task.HasResult;
                }
                if (task.Format != ReportFormat.Xml)
                    return false;
                task.Result = ConvertToXml<GroupType>(groupTypes).OuterXml;
                return task.HasResult;
            }
        }

        /// <summary>
        /// Same shape as the model type handler, but it lists the manager's GroupTypes under its
        /// own icon ids.
        /// </summary>
        private class GroupTypeImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;

            public GroupTypeImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            public override TransformFormat Format
            {
                get { return TransformFormat.GDMXGD21; }
            }

            public override Type Type
            {
                get { return typeof(GroupType); }
            }

            public override int ListIcon
            {
                get { return 1105; }
            }

            public override int ItemIcon
            {
                get { return 1106; }
            }

            public override IEnumerable<TransformHandler.ItemInfo> GetItems()
            {
                // Enumerated lazily, like the model type list, so later changes to GroupTypes show
                // up on the next enumeration.
                return _Manager.GroupTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
            }
        }

        private class DataTypeReportHandler : ReportHandler
        {
            /// <summary>
            /// Used only by ConvertToXml, to reach the owning manager's AccessTypes list.
            /// </summary>
            private readonly TypesManager _Manager;

            public DataTypeReportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            public override Type Type
            {
                get { return typeof(DataType); }
            }

            /// <summary>
            /// Accepts sequences of DataType as well as whatever the base check allows.
            /// </summary>
            public override bool CanHandle(Type type)
            {
                return base.CanHandle(type) || typeof(IEnumerable<DataType>).IsAssignableFrom(type);
            }

            protected override string RootElementName
            {
                get { return "DataTypes"; }
            }

            public override bool Transform(ReportTask task)
            {
                var dataTypes = task.GetDataAsEnumerable<DataType>();
                if (task.Format == ReportFormat.Html)
                {
                    // Calls the non-generic ConvertToXml below, so HTML, PDF and XML output
                    // include the AccessTypes section, while the Excel branch works from the data
                    // types alone.
                    task.Result = ConvertToHtml(ConvertToXml(dataTypes).OuterXml, ResModule.LoadResData("DATATYPES_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml(dataTypes).OuterXml, ResModule.LoadResData("DATATYPES_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                if (((int)task.Format & 60) > 0)
                {
                    // BaseType and AccessorType are added to Code and Name as Excel columns.
                    task.Result = ConvertToExcel<DataType>(dataTypes, new string[] { "Code", "Name", "BaseType", "AccessorType" });
                    return task.HasResult;
                }
                if (task.Format != ReportFormat.Xml)
                    return false;
                task.Result = ConvertToXml(dataTypes).OuterXml;
                return task.HasResult;
            }

            // Adds the access types used by the data types to the report
            protected XmlNode ConvertToXml(IEnumerable<DataType> list)
            {
                // The sequence is materialized once because it is walked twice, first by the base
                // conversion and then by the loop below.
                DataType[] dataTypes = list.AsArray();
                XmlNode xml = base.ConvertToXml<DataType>(dataTypes);
                var accessTypes = _Manager.AccessTypes;
                // With no access types known, the XML comes back exactly as the base built it and
                // has no AccessTypes node.
                if (accessTypes == null || accessTypes.Count == 0)
                    return xml;

                XmlNode accessTypesNode = xml.AddNodeAtRoot("AccessTypes");
                string elementName = "AccessType";
                // Deduplicates by Id: three data types that share access type 5 add a single
                // AccessType element.
                var addedIds = new HashSet<int>();
                foreach (DataType dataType in dataTypes)
                {
                    AccessType accessType = accessTypes.Find(dataType.AccessTypeId);
                    // Add runs only when Find returned something, so a data type whose
                    // AccessTypeId matches nothing adds no element and does not affect the set.
                    if (accessType != null && addedIds.Add(accessType.Id))
                        ExportToXml(accessTypesNode.AddNode(elementName, null, false), accessType);
                }
                return xml;
            }
        }

        /// <summary>
        /// Exposes the manager's DataTypes for import and export under its own icon ids.
        /// </summary>
        private class DataTypeImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;

            public DataTypeImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            public override TransformFormat Format
            {
                get { return TransformFormat.GDMXGD21; }
            }

            public override Type Type
            {
                get { return typeof(DataType); }
            }

            public override int ListIcon
            {
                get { return 1103; }
            }

            public override int ItemIcon
            {
                get { return 1104; }
            }

            public override IEnumerable<TransformHandler.ItemInfo> GetItems()
            {
                // Deferred like the other GetItems, so DataTypes is read only when the items are
                // enumerated.
                return _Manager.DataTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
            }
        }

        private class AccessTypeReportHandler : ReportHandler
        {
            public AccessTypeReportHandler()
            {
            }

            public override Type Type
            {
                get { return typeof(AccessType); }
            }

            /// <summary>
            /// Accepts sequences of AccessType as well as whatever the base check allows.
            /// </summary>
            public override bool CanHandle(Type type)
            {
                return base.CanHandle(type) || typeof(IEnumerable<AccessType>).IsAssignableFrom(type);
            }

            protected override string RootElementName
            {
                get { return "AccessTypes"; }
            }

            /// <summary>
            /// Unlike the other report handlers, this one tests Xml before the mask, so an Xml
            /// request always produces XML whatever bits its value carries.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                var accessTypes = task.GetDataAsEnumerable<AccessType>();
                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml<AccessType>(accessTypes).OuterXml, ResModule.LoadResData("ACCESSTYPES_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml<AccessType>(accessTypes).OuterXml, ResModule.LoadResData("ACCESSTYPES_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml<AccessType>(accessTypes).OuterXml;
                    return task.HasResult;
                }
                if (((int)task.Format & 60) > 0)
                {
                    // Exports Id and Description and leaves out Code, unlike the other Excel
                    // column lists.
                    task.Result = ConvertToExcel<AccessType>(accessTypes, new string[] { "Id", "Name", "Accessor", "Description" });
                    return task.HasResult;
                }
                // Reached only for formats that are not HTML, PDF or Xml and have none of the
                // masked bits set; task.Result stays unset.
                return false;
            }
        }

        #endregion // Report and import/export handlers
    }
}
