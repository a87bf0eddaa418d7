/*
 * Nested handlers of TypesManager plug data qualities, notification alerts, notification events,
 * notifications, templates, views and data contents into the import/export, report and
 * relationship-graph frameworks. The import/export handlers turn the manager's collections into
 * ItemInfo entries. The notification-event handler matches XML items by their module, entity and
 * action attributes rather than by a key. The report handlers turn the task's data into HTML, PDF,
 * Excel or XML according to the task format, and the notification report also offers a Dismiss
 * command that calls the API. The relationship handlers build a RelationshipNodes set starting
 * from the source object and hand it to ShowRelationships, with OnLoad clearing the graph first
 * and resetting the view afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using DialogResult = System.Windows.Forms.DialogResult;
using TaskDialog = Ixbetia.WinACL.TaskDialog;
using TaskDialogIcon = Ixbetia.WinACL.TaskDialogIcon;
using TaskDialogButton = Ixbetia.WinACL.TaskDialogButton;
using XtremeCommandBars;
// Ignore Spelling: Gdm

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        #region Custom Handlers
        private partial class DataQualityImportExportHandler : ImportExportHandler
        {
            #region Exporter Members

            /// <summary>
            /// Results are cached in _DataQualities: the first call fetches and sorts the list, and
            /// later calls reuse it until Reset clears the cache.
            /// </summary>
            public override IEnumerable<ItemInfo> GetItems()
            {
                // A cache hit skips the server round trip and the wait cursor.
                if (_DataQualities != null)
                {
                    return _DataQualities.Select(type => new ItemInfo(type.Name, type.Uri, ItemIcon));
                }
                // The using block disposes the WaitCursor when the fetch ends, including when a
                // call throws.
                using (new WaitCursor())
                {
                    // A server at version 4.4.0 or later returns every data quality info in one
                    // call. An older one, for example 4.3.9, takes the else branch and lists only
                    // the automatic data qualities.
                    if (_Manager.VersionInfo.IsGreaterThanEqualTo("4.4.0"))
                    {
                        _DataQualities = _Manager.API.GetAllDataQualityInfos();
                    }
                    else
                    {
                        _DataQualities = new DataQualityInfos();
                        // Each automatic data quality is cast to DataQualityInfo, so both branches
                        // fill the same collection type.
                        foreach (var automatic in _Manager.API.GetAllAutomaticDataQualities())
                        {
                            _DataQualities.Add((DataQualityInfo)automatic);
                        }
                    }
                    // Sorting after either branch gives the list the same order whichever call
                    // filled it, as defined by DataQualityInfo's comparison.
                    _DataQualities.Sort();
                }
                return _DataQualities.Select(type => new ItemInfo(type.Name, type.Uri, ItemIcon));
            }
            /// <summary>
            /// Dropping the cache makes the next GetItems call fetch again. The base reset runs
            /// after that.
            /// </summary>
            protected override void Reset()
            {
                _DataQualities = null;
                base.Reset();
            }

            #endregion
            #region Constructors

            /// <summary>
            /// Only the manager is stored here. Nothing is fetched until GetItems is called.
            /// </summary>
            public DataQualityImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            #endregion
        }
        /// <summary>
        /// Exports alert groups as NotificationAlert items in the GDMXGD21 format.
        /// </summary>
        private class NotificationAlertImportExportHandler : ImportExportHandler
        {
            #region Members

            private readonly TypesManager _Manager;

            #endregion
            #region Properties

            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(NotificationAlert); } }
            public override Int32 ListIcon { get { return CmdIds.AlertGroups; } }
            public override Int32 ItemIcon { get { return CmdIds.AlertGroup; } }
            /// <summary>
            /// Names the "name" attribute as the key of this type's items.
            /// </summary>
            public override String KeyName { get { return "name"; } }

            #endregion
            #region Exporter Members

            public override IEnumerable<ItemInfo> GetItems()
            {
                // There is no cache here, so the manager's AlertGroups are read on every call. The
                // icon is CmdIds.AlertGroup, the same value ItemIcon returns.
                return _Manager.AlertGroups.Select(type => new ItemInfo(type.Name, type.Uri, CmdIds.AlertGroup));
            }

            #endregion
            #region Constructors

            public NotificationAlertImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            #endregion
        }
        private class NotificationEventReportHandler : ReportHandler
        {
            #region Properties

            public override Type Type { get { return typeof(NotificationEvent); } }

            #endregion
            #region Methods

            /// <summary>
            /// Besides the types the base accepts, any type assignable to
            /// IEnumerable&lt;NotificationEvent&gt; is accepted, for example
            /// List&lt;NotificationEvent&gt;.
            /// </summary>
            public override Boolean CanHandle(Type type) { return base.CanHandle(type) || typeof(IEnumerable<NotificationEvent>).IsAssignableFrom(type); }

            #endregion
            #region Reporter Members

            protected override String RootElementName { get { return "NotificationEvents"; } }

            /// <summary>
            /// Dispatches on task.Format. HTML and PDF render the XML form through embedded UTF-8
            /// templates, Excel writes named columns, and XML returns the raw markup. Any other
            /// format returns false and leaves Result unset. Returning HasResult makes a conversion
            /// that produced nothing count as a failure.
            /// </summary>
            public override Boolean Transform(ReportTask task)
            {
                var events = task.GetDataAsEnumerable<NotificationEvent>();
                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml(events).OuterXml, ResModule.LoadResData("NOTIFICATIONEVENTS_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml(events).OuterXml, ResModule.LoadResData("NOTIFICATIONEVENTS_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format.IsExcel())
                {
                    // The Excel sheet gets three columns, taken from the Code, Name and Severity
                    // members.
                    task.Result = ConvertToExcel(events, "Code", "Name", "Severity");
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml(events).OuterXml;
                    return task.HasResult;
                }
                return false;
            }

            #endregion
        }
        /// <summary>
        /// Unlike the alert handler it gives no KeyName. Items are identified by the module, entity
        /// and action triple carried in a NotificationUri.
        /// </summary>
        private class NotificationEventImportExportHandler : ImportExportHandler
        {
            #region Members

            private readonly TypesManager _Manager;

            #endregion
            #region Properties

            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(NotificationEvent); } }
            public override Int32 ListIcon { get { return CmdIds.NotificationEvents; } }
            public override Int32 ItemIcon { get { return CmdIds.NotificationEvent; } }

            #endregion
            #region Exporter Members

            public override XmlNode GetItem(XmlNode node, String uri)
            {
                var code = new NotificationUri(uri);
                return node?.SelectSingleNode(String.Concat("//", ItemName, "[@module='", code.Module, "' and @entity='", code.Entity, "' and @action='", code.Action, "']"));
            }
            /// <summary>
            /// The item's uri is rebuilt with GetUri and parsed again. The path has no leading
            /// "//", so only direct children of source named ItemName can match.
            /// </summary>
            public override Boolean ContainsItem(XmlNode source, XmlNode item)
            {
                var code = new NotificationUri(GetUri(item));
                return source.SelectSingleNode(ItemName + "[@module='" + code.Module + "' and @entity='" + code.Entity + "' and @action='" + code.Action + "']") != null;
            }
            /// <summary>
            /// Builds the uri from the three attributes. An attribute that is absent is passed on
            /// as null.
            /// </summary>
            public override String GetUri(XmlNode node)
            {
                return base.GetUri(node.GetAttributeValue("module", null), node.GetAttributeValue("entity", null), node.GetAttributeValue("action", null));
            }
            public override IEnumerable<ItemInfo> GetItems()
            {
                // Reads the manager's NotificationEvents on every call, with no caching.
                return _Manager.NotificationEvents.Select(type => new ItemInfo(type.Name, type.Uri, ItemIcon));
            }

            #endregion
            #region Constructors

            public NotificationEventImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            #endregion
        }
        /// <summary>
        /// Adds a Dismiss command to the report UI, on top of the report conversions, so that the
        /// shown notifications can be dismissed on the server.
        /// </summary>
        private class NotificationReportHandler : ReportHandlerUI
        {
            // The ribbon group of the report's commands (no shared category id for it stands).
            private const int NotificationsGroupId = 1;

            #region Members

            private readonly TypesManager _Manager;

            #endregion
            #region Properties

            public override Type Type { get { return typeof(Notification); } }

            #endregion
            #region Methods

            /// <summary>
            /// Accepts a single Notification through the base, or any collection of notifications.
            /// </summary>
            public override Boolean CanHandle(Type type) { return base.CanHandle(type) || typeof(IEnumerable<Notification>).IsAssignableFrom(type); }

            #endregion
            #region Reporter Members

            protected override String RootElementName { get { return "Notifications"; } }

            public override Boolean Transform(ReportTask task)
            {
                var notifications = task.GetDataAsEnumerable<Notification>();
                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml(notifications).OuterXml, ResModule.LoadResData("NOTIFICATIONS_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml(notifications).OuterXml, ResModule.LoadResData("NOTIFICATIONS_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                if (task.Format.IsExcel())
                {
                    // The Excel sheet gets ten columns, in the order listed: from Time through
                    // Username.
                    task.Result = ConvertToExcel(notifications, "Time", "Name", "Action", "Module", "Entity", "Uri", "StatusText", "IPAddress", "ClientName", "Username");
                    return task.HasResult;
                }
                if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml(notifications).OuterXml;
                    return task.HasResult;
                }
                return false;
            }
            /// <summary>
            /// Every XML conversion in this handler uses ExporterOption.All. That includes the HTML
            /// and PDF paths, since they go through ConvertToXml.
            /// </summary>
            protected override XmlNode ConvertToXml<T>(IEnumerable<T> list)
            {
                return base.ConvertToXml(list, ExporterOption.All);
            }
            protected override void InitializeActions(CommandBarActions control)
            {
                // The caption comes from the "Report" menu resource for CmdIds.Dismiss. The three
                // flags are passed to Add unchanged.
                control.Add(CmdIds.Dismiss, "Dismiss", String.Empty, ResModule.LoadResMenuString("Report", CmdIds.Dismiss), true, false, true);
            }
            protected override void InitializeRibbonBar(RibbonTab control)
            {
                // The ribbon gets a "Notifications" group whose Dismiss button is 70 wide.
                control.AddGroup("Notifications", NotificationsGroupId).AddEx(XTPControlType.xtpControlButton, CmdIds.Dismiss).Width = 70;
            }
            protected override void InitializeToolBar(CommandBar control)
            {
                control.AddEx(XTPControlType.xtpControlButton, CmdIds.Dismiss,
                    CommandBarControlOption.xtpFlagLeftPopup);
            }
            /// <summary>
            /// Only the Dismiss id is acted on. Other controls fall through to nothing here.
            /// </summary>
            protected override void CmdExecute(CommandBarControl control)
            {
                if (control.Id == CmdIds.Dismiss)
                {
                    DismissNotifications();
                }
            }
            /// <summary>
            /// Dismiss is enabled for a single Notification, or for a non-empty collection. Because
            /// &amp;&amp; binds tighter than ||, a single notification always enables it, and an
            /// empty List&lt;Notification&gt; disables it. Other controls keep their current
            /// Enabled state.
            /// </summary>
            protected override void CmdUpdate(CommandBarControl control)
            {
                control.Enabled = control.Id == CmdIds.Dismiss
                    ? Task.Data is Notification || Task.Data is IEnumerable<Notification> && (Task.Data as IEnumerable<Notification>).Any()
                    : control.Enabled;
            }

            /// <summary>
            /// Gathers the task's notifications, asks the API to dismiss their ids, and closes the
            /// report on success. On failure an error dialog appears only if the API recorded an
            /// exception.
            /// </summary>
            private void DismissNotifications()
            {
                WaitCursor.Show();
                // A single notification is wrapped in a one-element array, so both cases reach the
                // API as a Notifications collection.
                var ids = (Task.Data is Notification) ? new Notifications(new Notification[] { Task.Data as Notification })
                    : (Task.Data is IEnumerable<Notification>) ? new Notifications(Task.Data as IEnumerable<Notification>)
                    : default;
                if (_Manager.API.DismissNotifications(ids.GetIds(), null))
                {
                    CloseReport();
                }
                else
                {
                    // A failure without a recorded exception shows nothing, and the report stays
                    // open.
                    if (_Manager.API.HasException)
                    {
                        TaskDialog.Show("Dismiss Notifications", ResModule.LoadResString(414), _Manager.API.Exception,
                            TaskDialogIcon.Error, TaskDialogButton.Cancel);
                    }
                }
            }

            #endregion
            #region Constructors

            public NotificationReportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            #endregion
        }
        /// <summary>
        /// Draws the inheritance graph of a template or template view: one node per template or
        /// view, one item per property, and links where the same property appears on related nodes.
        /// </summary>
        [System.CLSCompliant(false)]
        protected class TemplateRelationshipHandler : RelationshipHandler
        {
            #region Members

            private readonly TypesManager _MngRef;
            private readonly Object _Source;

            /// <summary>
            /// These image indices follow the order of the keys passed to AddImages in
            /// InitializeFlowGraph, so the two must change together.
            /// </summary>
            private const Int32 FCI_VIEW = 0;
            private const Int32 FCI_TEMPLATE = 1;

            #endregion
            #region Methods

            /// <summary>
            /// Puts the view in context colour, then adds a node for each template that
            /// ToTemplateInfos relates to the view's id. A view item gets a "Direct Descendant"
            /// link to a template node when that template has a property with the same id. For
            /// example, a view property Size links to every listed template that also has Size.
            /// </summary>
            protected void ShowRelationships(TemplateView view)
            {
                // A view without properties adds no nodes, so the graph that OnLoad cleared stays
                // empty.
                if (!view.HasProperties) return;

                var nodes = new RelationshipNodes();

                var child = AddProperties(view, view.Properties);
                child.Color = RelationshipNode.ContextColor;
                nodes.Add(child);

                foreach (var templateInfo in _MngRef.Templates.ToTemplateInfos(view.Id))
                {
                    var template = _MngRef.Templates.FindChild(templateInfo.Id);
                    var parent = AddProperties(template, _MngRef.Templates.GetDistinctProperties(template));
                    nodes.Add(parent);
                    foreach (var childItem in child.Items)
                    {
                        if (parent.Items.Find(childItem.Id) != null)
                        {
                            child.Links.Add(new RelationshipLink(childItem.Id, parent.Id, childItem.Id)
                            {
                                Description = "Direct Descendant"
                            });
                        }
                    }
                }

                ShowRelationships(nodes);
            }
            /// <summary>
            /// Walks up the ParentId chain from the template to the root, adding one node per
            /// level, with the starting template in context colour. Each level attaches its views
            /// and links its items to the node one level below. For a chain C under B under A, the
            /// nodes are C, B and A, with links from B to C and from A to B. The loop ends when
            /// FindChild finds no parent.
            /// </summary>
            protected void ShowRelationships(Template template)
            {
                var nodes = new RelationshipNodes();

                // child holds the node from the previous, lower level. It is null on the first
                // pass, so the starting template gets no ancestor links.
                RelationshipNode child = null;
                var parent = template;
                while (parent != null)
                {
                    var node = AddProperties(parent, _MngRef.Templates.GetDistinctProperties(parent));
                    // Color current node.
                    if (nodes.Count == 0)
                        node.Color = RelationshipNode.ContextColor;
                    nodes.Add(node);

                    // Add nodes for associated views.
                    if (parent.HasViews)
                    {
                        foreach (var view in parent.Views.Where(p => p.HasProperties))
                        {
                            // Views are looked up by the same code-derived id that AddProperties
                            // assigns. A view shared by several levels therefore stays one node
                            // and collects links from each level.
                            var viewNode = nodes.Find(((TemplateInfo)view).Code.ComputeId());
                            if (viewNode == null)
                            {
                                viewNode = AddProperties(view, view.Properties);
                                nodes.Add(viewNode);
                            }
                            foreach (var item in node.Items)
                            {
                                if (viewNode.Items.Find(item.Id) != null)
                                {
                                    viewNode.Links.Add(new RelationshipLink(item.Id, node.Id, item.Id)
                                    {
                                        Description = "Direct Descendant"
                                    });
                                }
                            }
                        }
                    }

                    // Add Indirect nodes.
                    if (child != null)
                    {
                        foreach (var item in node.Items)
                        {
                            if (child.Items.Find(item.Id) != null)
                            {
                                var link = new RelationshipLink(item.Id, child.Id, item.Id);
                                node.Links.Add(link);
                                // If the level's own Properties has no property whose name maps to
                                // this id, the property reached the level only through
                                // GetDistinctProperties, and the link is marked indirect in light
                                // orange. An empty Properties list makes All return true, so every
                                // link from that level is indirect.
                                if (parent.Properties.All(tp => tp.Name.ComputeId() != item.Id))
                                {
                                    link.Color = ControlPaint.LightLight(Color.Orange);
                                    link.Description = "Indirect Descendant";
                                }
                                else
                                {
                                    link.Description = "Direct Descendant";
                                }
                            }
                        }
                    }
                    // This level becomes the lower node for the next ancestor.
                    child = node;
                    parent = _MngRef.Templates.FindChild(parent.ParentId);
                }
                ShowRelationships(nodes);
            }
            /// <summary>
            /// Builds one graph node for a template or view. Its id comes from the code, and its
            /// text gives the code, the model type and counts. Each property becomes an item whose
            /// id is computed from the property name, so the same property name on different nodes
            /// yields the same id, which is what the link matching relies on.
            /// </summary>
            private RelationshipNode AddProperties(TemplateInfo info, TemplateProperties properties)
            {
                // When the description is empty or equal to the name ignoring case, the resource
                // without a description argument is used, so the name is not shown twice.
                RelationshipNode node = new RelationshipNode
                {
                    Id = info.Code.ComputeId(),
                    Name = info.Name,
                    Text = "Code: " + info.Code + "\r\nType: " + _MngRef.ModelTypes.GetDisplayName(info.ModelTypeId, ""),
                    Description = string.IsNullOrEmpty(info.Description) || string.Compare(info.Name, info.Description, StringComparison.OrdinalIgnoreCase) == 0
                        ? ResModule.LoadResString(278, info is TemplateView ? "View" : "Template", info.DisplayName, info.Uri)
                        : ResModule.LoadResString(277, info is TemplateView ? "View" : "Template", info.DisplayName, info.Uri, info.Description),
                    Color = info is TemplateView ? RelationshipNode.SpecialColor : RelationshipNode.DefaultColor,
                    ImageIndex = info is TemplateView ? FCI_VIEW : FCI_TEMPLATE
                };

                if (info is TemplateView)
                {
                    node.Text += $"\r\nProperties: {properties.Count}";
                }
                else
                {
                    // Any info that is not a view is cast to Template here, so callers pass only
                    // Template or TemplateView.
                    node.Text += $"\r\nViews: {((Template)info).Views.Count}, Children: {((Template)info).ChildTemplates.Count}, Properties: {properties.Count}";
                }

                foreach (var property in properties)
                {
                    // An unknown DataTypeId falls back to a fresh DataType, so the item
                    // description can still be built.
                    var dataType = _MngRef.DataTypes.Find(property.DataTypeId) ?? new DataType();
                    node.Items.Add(new RelationshipItem
                    {
                        Id = property.Name.ComputeId(),
                        Name = property.DisplayName,
                        Description = string.IsNullOrEmpty(property.Description) || string.Compare(dataType.Name, property.Description, StringComparison.OrdinalIgnoreCase) == 0
                            ? ResModule.LoadResString(275, property.Name, dataType.Name, dataType.BaseType.ToString())
                            : ResModule.LoadResString(276, property.Name, dataType.Name, dataType.BaseType.ToString(), property.Description)
                    });
                }

                return node;
            }

            #endregion
            #region RelationshipHandler Members

            /// <summary>
            /// Looks the source up again by id in the manager's current collections and builds the
            /// graph from that instance, with the name and uri in the title. A source of any other
            /// type leaves the graph empty. ResetView runs after the nodes are shown.
            /// </summary>
            protected override void OnLoad()
            {
                using (new WaitCursor())
                {
                    FlowGraph.Clear();
                    if (_Source is Template)
                    {
                        var template = _MngRef.Templates.FindChild(((Template)_Source).Id);
                        Text = "Template Relationships - " + template.Name + " (" + template.Uri + ")";
                        ShowRelationships(template);
                    }
                    else if (_Source is TemplateView)
                    {
                        var view = _MngRef.TemplateViews.Find(((TemplateView)_Source).Id);
                        Text = "View Relationships - " + view.Name + " (" + view.Uri + ")";
                        ShowRelationships(view);
                    }
                    FlowGraph.ResetView();
                }
            }
            /// <summary>
            /// Registers two images in order. Their positions are what FCI_VIEW and FCI_TEMPLATE
            /// refer to.
            /// </summary>
            protected override void InitializeFlowGraph() { AddImages("1228", "1202"); }

            #endregion
            #region Constructors

            public TemplateRelationshipHandler(TypesManager manager, Object source)
            {
                _MngRef = manager;
                _Source = source;
            }

            #endregion
            #region Statics

            /// <summary>
            /// Mirrors the two types OnLoad branches on, so it can be checked before a handler is
            /// constructed.
            /// </summary>
            internal static Boolean CanHandle(Object source) { return source is Template || source is TemplateView; }

            #endregion
        }
        [System.CLSCompliant(false)]
        protected partial class DataContentRelationshipHandler : RelationshipHandler
        {
            #region Members

            private readonly TypesManager _MngRef;
            private readonly Object _Source;
            private DataOutputFiles _OutputFiles;

            /// <summary>
            /// Image indices for the eight kinds of data object this handler accepts.
            /// </summary>
            private const Int32 FCI_DATASUPPLIER = 0;
            private const Int32 FCI_DATAPACKAGE = 1;
            private const Int32 FCI_DATASET = 2;
            private const Int32 FCI_DATACONTENT = 3;
            private const Int32 FCI_DATASETPACKAGE = 4;
            private const Int32 FCI_DATAINPUTFILE = 5;
            private const Int32 FCI_DATAOUTPUTFILE = 6;
            private const Int32 FCI_DATASUBSCRIPTION = 7;

            #endregion
            #region Methods

            /// <summary>
            /// Adds the supplier as the context node, then adds its contents under it.
            /// </summary>
            private void ShowRelationships(DataSupplier supplier)
            {
                var nodes = new RelationshipNodes();
                AddDataContents(nodes, AddDataSupplier(nodes, supplier), supplier.Contents);
                ShowRelationships(nodes);
            }
            /// <summary>
            /// Node ids come from the supplier's Uri. If a node with that id already exists, it is
            /// returned instead of adding a duplicate. Color reads nodes.Count before the Add, so
            /// only a supplier added as the first node gets the context colour. A supplier added
            /// after a content node gets the fixed orange-tinted colour.
            /// </summary>
            private RelationshipNode AddDataSupplier(RelationshipNodes nodes, DataSupplier supplier)
            {
                var code = ((DataSupplierInfo)supplier).Uri.ComputeId();
                var node = nodes.Find(code);
                if (node != null) return node;
                nodes.Add(node = new RelationshipNode
                {
                    Id = code,
                    Name = ((DataSupplierInfo)supplier).Name,
                    Text = $"Code: {((DataSupplierInfo)supplier).Code}\r\nContents: {supplier.Contents.Count}",
                    Description = ((DataSupplierInfo)supplier).Uri + "\r\n" + ((DataSupplierInfo)supplier).Details,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(255, 252, 187, 103),
                    ImageIndex = FCI_DATASUPPLIER
                });
                return node;
            }
            /// <summary>
            /// Adds the content's supplier, if the manager knows it, with an item and a link
            /// pointing at the content's node. An unknown supplier is skipped, and an existing item
            /// for the content stops duplicate links when this is called again.
            /// </summary>
            private void AddDataSupplier(RelationshipNodes nodes, DataContent content, RelationshipNode context)
            {
                var supplier = _MngRef.DataSuppliers.Find(((DataContentInfo)content).SupplierId);
                if (supplier == null) return;
                var parent = AddDataSupplier(nodes, supplier);
                if (parent.Items.Find(context.Id) != null) return;
                parent.Items.Add(new RelationshipItem(context.Id, context.Name));
                parent.Links.Add(new RelationshipLink { ItemId = context.Id, TargetNodeId = context.Id });
            }
            /// <summary>
            /// The content node is added first so it takes the context colour. Datasets, input
            /// files and the supplier are attached to it afterwards.
            /// </summary>
            private void ShowRelationships(DataContent content)
            {
                var nodes = new RelationshipNodes();
                var context = AddDataContent(nodes, content);
                AddDatasets(nodes, context, content.Sets);
                AddDataInputFiles(nodes, context, content.Files);
                AddDataSupplier(nodes, content, context);
                ShowRelationships(nodes);
            }
            /// <summary>
            /// Follows the same find-or-add pattern by Uri-derived id as AddDataSupplier, with its
            /// own colour for content nodes that are not the context.
            /// </summary>
            private RelationshipNode AddDataContent(RelationshipNodes nodes, DataContent content)
            {
                var code = ((DataContentInfo)content).Uri.ComputeId();
                var node = nodes.Find(code);
                if (node != null) return node;
                nodes.Add(node = new RelationshipNode
                {
                    Id = code,
                    Name = ((DataContentInfo)content).Name,
                    Text = $"Code: {((DataContentInfo)content).Code}\r\nDatasets: {content.Sets.Count}\r\nInput files: {content.Files.Count}",
                    Description = ((DataContentInfo)content).Uri + "\r\n" + ((DataContentInfo)content).Details,
                    Color = nodes.Count == 0 ? RelationshipNode.ContextColor : Color.FromArgb(255, 122, 208, 231),
                    ImageIndex = FCI_DATACONTENT
                });
                return node;
            }

            #endregion
            #region Statics

            /// <summary>
            /// Lists the eight data object types this handler accepts, matching its image index
            /// constants.
            /// </summary>
            internal static Boolean CanHandle(Object source)
            {
                return source is DataPackage || source is DataSupplier || source is DataContent || source is DataContentSet
                    || source is DataContentFile || source is DatasetPackage || source is DataOutputFile || source is DataSubscription;
            }

            #endregion
        }

        #endregion
    }
}
