/*
 * Registers calendar types, curve rules, curve definitions and models with the import, export and
 * report machinery as nested types of GcbManager. Formats GDMXGD26, GDMXGD27 and GDMXGD34 each
 * pair an item handler with a format handler. The item handler describes the serialized items: CLR
 * type, key attribute, element name, options and icons. The format handler supplies the name,
 * description and icon shown for the format, and reports that it cannot export. The format
 * handlers derive from GcbRTExportFormatHandler, which keeps the manager passed to its constructor
 * and builds CurveActions from it. Calendar types also get a report handler that renders them as
 * HTML, PDF, Excel or XML.
 */
namespace ObteTo.Gcb.Extensibility;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;
using static ObteTo.Gdm.Resources.GlobalResources;
using ProgressDialog = Ixbetia.WinACL.ProgressDialog;
using TaskDialog = Ixbetia.WinACL.TaskDialog;
using TaskDialogButton = Ixbetia.WinACL.TaskDialogButton;
using TaskDialogIcon = Ixbetia.WinACL.TaskDialogIcon;

public partial class GcbManager : Ixbetia.WinACL.Dialogs, IPopulateLists<QuickType>, IPopulateLists<MetaType>, IStoreBase, IAppExt, IApp, IGcbAPI, IGdmBaseAPI, IManagedActions, IDisposable
{
    #region Embedded type(s)

    private partial class CalendarTypeReportHandler : ReportHandler
    {
        /// <summary>
        /// Picks the output by task.Format. HTML and PDF both start from the OuterXml of
        /// ConvertToXml and apply a UTF-8 template resource. Excel is tested with a bitwise AND, so
        /// any value sharing an Excel bit takes that branch. A format matching no branch returns
        /// false without setting a result; otherwise the method returns task.HasResult, so a
        /// converter that produced nothing still reports failure.
        /// </summary>
        public override bool Transform(ReportTask task)
        {
            var types = task.GetDataAsEnumerable<CalendarType>();
            if (task.Format == ReportFormat.Html)
            {
                task.Result = ConvertToHtml(ConvertToXml(types).OuterXml, ResModule.LoadResData("CALENDARTYPES_HTML", Encoding.UTF8));
            }
            else if (task.Format == ReportFormat.Pdf)
            {
                task.Result = ConvertToPdf(ConvertToXml(types).OuterXml, ResModule.LoadResData("CALENDARTYPES_PDF", Encoding.UTF8));
            }
            else if ((task.Format & ReportFormat.Excel) != 0)
            {
                // Excel columns are written in the order listed: Code, BaseType, Name,
                // Description.
                task.Result = ConvertToExcel(types, "Code", "BaseType", "Name", "Description");
            }
            else if (task.Format == ReportFormat.Xml)
            {
                task.Result = ConvertToXml(types).OuterXml;
            }
            else
            {
                return false;
            }

            return task.HasResult;
        }
    }

    /// <summary>
    /// Item handler for calendar types in format GDMXGD21. It holds the manager so that listed
    /// items come from the manager's CalendarTypes collection.
    /// </summary>
    private class CalendarTypeImportExportHandler : ImportExportHandler
    {
        #region Fields

        private readonly GcbManager _Manager;

        #endregion Fields

        #region Constructors

        public CalendarTypeImportExportHandler(GcbManager manager)
        {
            _Manager = manager;
        }

        #endregion Constructors

        #region Properties

        public override TransformFormat Format => TransformFormat.GDMXGD21;

        public override Type Type => typeof(CalendarType);

        public override int ListIcon => 1133;

        public override int ItemIcon => 1134;

        #endregion Properties

        #region Methods

        public override IEnumerable<TransformHandler.ItemInfo> GetItems()
        {
            // Yields one ItemInfo per calendar type, with its Name as the label, its Uri as the
            // identifier and the handler's ItemIcon. Select is deferred, so CalendarTypes is read
            // when the result is enumerated, not when GetItems returns.
            return _Manager.CalendarTypes.Select(type => new TransformHandler.ItemInfo(type.Name, type.Uri, ItemIcon));
        }

        #endregion Methods
    }

    /// <summary>
    /// Format-side entry for curve rules (GDMXGD27), the counterpart of GdmRuleImportExportHandler.
    /// It reports no options and CanExport false.
    /// </summary>
    private class GdmRuleImportExportFormatHandler : GcbRTExportFormatHandler
    {
        #region Constructors

        public GdmRuleImportExportFormatHandler(GcbManager manager) : base(manager)
        {
        }

        #endregion Constructors

        #region Properties

        public override TransformFormat Format => TransformFormat.GDMXGD27;

        public override ImportExportOption Options => ImportExportOption.None;

        public override string Name => "Curve Rules (GDM)";

        public override string Description => ResModule.LoadResString(169);

        public override Icon Icon => LoadGlbResIcon(1264);

        public override int IconId => 1264;
        
        public override bool CanExport => false;
        
        #endregion Properties
    }

    private class GdmRuleImportExportHandler : ImportExportHandler
    {
        #region Properties

        public override TransformFormat Format => TransformFormat.GDMXGD27;

        public override Type Type => typeof (RulePackage);

        /// <summary>
        /// Adds SupportsUriQuery to the base options instead of replacing them, so any flags set by
        /// ImportExportHandler stay in force.
        /// </summary>
        public override ImportExportOption Options => base.Options | ImportExportOption.SupportsUriQuery;

        public override string DisplayName => "Curve Rules (GDM)";

        public override string Uri => "rule://*";

        public override int ListIcon => 1264;

        public override int ItemIcon => 1265;

        /// <summary>
        /// Rule items are matched by their "name" attribute inside "ruleDefinition" elements,
        /// whereas curve definitions and models are keyed by "uri".
        /// </summary>
        public override string KeyName => "name";
        
        public override string ItemName => "ruleDefinition";
        
        public override string ListName => string.Empty;

        #endregion Properties
    }

    /// <summary>
    /// Format-side entry for curve definitions (GDMXGD26). Its IconId 112002 equals the ListIcon of
    /// GdmCurveImportExportHandler.
    /// </summary>
    private class GdmCurveImportExportFormatHandler : GcbRTExportFormatHandler
    {
        public GdmCurveImportExportFormatHandler(GcbManager manager) : base(manager)
        {
        }

        #region Properties

        public override TransformFormat Format => TransformFormat.GDMXGD26;

        public override ImportExportOption Options => ImportExportOption.None;

        public override string Name => "Curve Definitions (GDM)";

        public override string Description => ResModule.LoadResString(155);
        
        public override Icon Icon => ResModule.LoadResIcon("Curves");

        public override int IconId => 112002;

        public override bool CanExport => false;

        #endregion Properties
    }

    private class GdmCurveImportExportHandler : ImportExportHandler
    {
        #region Properties

        public override TransformFormat Format => TransformFormat.GDMXGD26;

        public override Type Type => typeof (CurveDefinition);

        /// <summary>
        /// Curve definitions also allow SupportsReplace, which the rule handler does not add.
        /// </summary>
        public override ImportExportOption Options => base.Options | ImportExportOption.SupportsReplace | ImportExportOption.SupportsUriQuery;

        public override int ListIcon => 112002;

        public override int ItemIcon => 112003;

        public override string DisplayName => "Curve Definitions (GDM)";

        public override string KeyName => "uri";

        public override string ListName => string.Empty;

        #endregion Properties
    }

    private class GdmModelsImportExportFormatHandler : GcbRTExportFormatHandler
    {
        public GdmModelsImportExportFormatHandler(GcbManager manager) : base(manager)
        {
        }

        #region Properties

        public override TransformFormat Format => TransformFormat.GDMXGD34;

        public override string Name => "Models";

        public override string Description => ResModule.LoadResString(156);

        public override Icon Icon => LoadGlbResIcon(1203);

        public override int IconId => 1203;

        public override bool CanExport => false;

        #endregion Properties

        /// <summary>
        /// Builds entries directly from the given URIs without loading anything. The label is the
        /// URI's "Name" parameter, the URI itself is the identifier, and icon 1204 matches the
        /// model handler's ItemIcon.
        /// </summary>
        public override IEnumerable<TransformHandler.ItemInfo> GetItems(IEnumerable<string> uris)
        {
            return uris.Select(sv => new TransformHandler.ItemInfo(UriBase.GetParameter(sv, "Name"), sv, 1204));
        }
    }

    private class GdmModelImportExportHandler : ImportExportHandler
    {
        #region Properties

        public override TransformFormat Format => TransformFormat.GDMXGD34;

        /// <summary>
        /// Unlike the rule and curve handlers, this sets its flags outright rather than combining
        /// them with base.Options. It also adds RequiresFileHandle.
        /// </summary>
        public override ImportExportOption Options => ImportExportOption.SupportsReplace | ImportExportOption.SupportsUriQuery | ImportExportOption.RequiresFileHandle;

        /// <summary>
        /// void is given as the CLR type, so no concrete class is named for model items.
        /// </summary>
        public override Type Type => typeof(void);

        public override string DisplayName => "Models";

        public override string Uri => "model://*";

        public override int ItemIcon => 1204;

        public override int ListIcon => 1203;

        public override string KeyName => "uri";

        public override string ItemName => "model";

        public override string ListName => string.Empty;

        #endregion Properties

        public override IEnumerable<string> GetUris(XmlNode node)
        {
            // Finds the item nodes under node with the inherited GetItems and maps each one
            // through GetUri, giving one URI per "model" element.
            return GetItems(node).Select(GetUri);
        }
    }

    /// <summary>
    /// Shared base for the GCB format handlers. It stores the manager for subclasses through the
    /// Manager property and supplies their import/export actions.
    /// </summary>
    internal abstract class GcbRTExportFormatHandler : ImportExportFormatHandler
    {
        protected GcbRTExportFormatHandler(GcbManager manager)
        {
            _Manager = manager;
        }

        private readonly GcbManager _Manager;

        protected GcbManager Manager => _Manager;

        public override IImportExportActions NewImportExportActions(ServerUri uri)
        {
            // Outside GDM this returns null, so callers must handle getting no actions. Inside GDM
            // it creates CurveActions through the manager's GcbAPI, bound to that API's own
            // ServerUri.
            return AppInfo.IsGdm ? _Manager.GcbAPI.NewInstance<CurveActions>(_Manager.GcbAPI.ServerUri) : null;
        }
    }
    
    #endregion Embedded type(s)
}
