/*
 * Draws a set of relationship nodes into a flow-graph control hosted on a form, and passes form
 * and command-bar events on to overridable hooks. The host first calls InitializeControls to
 * supply the form, command bars and graph, and OnLoad then draws the constructor's nodes through
 * ShowRelationships. ShowRelationships adds one graph node per relationship node through
 * AddRelationship, which creates connection points through AddConnectionPoint. It then joins those
 * points with connections, matching them by id or by name. UninitializeControls removes the graph
 * images, disposes the temporary image folder and releases the control references.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;

using AxFlowGraph = AxQuaroNix.AxFlowGraph;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Each explicit IRelationshipHandler member forwards to a protected virtual hook, so
    /// subclasses override the hooks and not the interface. Only OnLoad and OnSelectionChange do
    /// anything by default.
    /// </summary>
    [CLSCompliant(false)]
    public class RelationshipHandler : IRelationshipHandler
    {
        /// <summary>
        /// The form, command bars and graph are set by InitializeControls and set back to null by
        /// UninitializeControls.
        /// </summary>
        private Form _Form;
        private AxXtremeCommandBars.AxCommandBars _CmdBars;
        private AxFlowGraph _FlowGraph;
        /// <summary>
        /// Created on first use by AddImages and disposed in UninitializeControls.
        /// </summary>
        private TemporaryImageFolder _TempFolder;
        /// <summary>
        /// Set only by the public constructor. When the protected constructor is used it stays null
        /// and OnLoad draws nothing.
        /// </summary>
        private readonly RelationshipNodes _Nodes;

        /// <summary>
        /// Clears the graph first, so each call replaces the whole drawing rather than adding to
        /// it.
        /// </summary>
        protected void ShowRelationships(RelationshipNodes nodes)
        {
            using (new WaitCursor())
            {
                FlowGraph.Clear();

                // Takes one of three branches: with target links it draws nodes and connections;
                // with only per-node links it rewrites them and calls itself; otherwise it draws
                // unconnected nodes.
                if (nodes.GetTargetLinks().Any())
                {
                    // Passing the links to AddRelationship lets each connection point be created
                    // as an input, an output or both, depending on which end of a link it serves.
                    RelationshipLinks links = new RelationshipLinks(nodes.GetTargetLinks());

                    // Every node is added before any connection so the lookups in the next loop
                    // can find both ends.
                    foreach (RelationshipNode node in nodes)
                    {
                        AddRelationship(node, links);
                    }

                    foreach (RelationshipLink link in links)
                    {
                        // An id of 0 means no id. The lookup uses the id first and falls back to
                        // the name when the id is 0 or finds nothing.
                        QuaroNix.FlowGraphNode sourceNode = (link.Id != 0) ? ActivePage.Nodes.FindNode(link.Id) : null;
                        if (sourceNode == null)
                        {
                            sourceNode = !string.IsNullOrEmpty(link.Name) ? ActivePage.Nodes.FindNode(link.Name) : null;
                        }
                        QuaroNix.FlowGraphNode targetNode = (link.TargetNodeId != 0) ? ActivePage.Nodes.FindNode(link.TargetNodeId) : null;
                        if (targetNode == null)
                        {
                            targetNode = !string.IsNullOrEmpty(link.TargetNodeName) ? ActivePage.Nodes.FindNode(link.TargetNodeName) : null;
                        }
                        if ((sourceNode != null) && (targetNode != null))
                        {
                            // The source point is searched by the item id as a decimal string,
                            // then by item name, then as the node's first output point. The first
                            // two keys follow the naming rule used in AddConnectionPoint.
                            QuaroNix.FlowGraphConnectionPoint sourcePoint = ((link.ItemId != 0) ? sourceNode.ConnectionPoints.FindConnectionPointByName(link.ItemId.ToString(), QuaroNix.FlowGraphConnectionPointType.flowConnectionOutput) : null);
                            if (sourcePoint == null)
                            {
                                sourcePoint = !string.IsNullOrEmpty(link.ItemName) ? sourceNode.ConnectionPoints.FindConnectionPointByName(link.ItemName, QuaroNix.FlowGraphConnectionPointType.flowConnectionOutput) : null;
                                if (sourcePoint == null)
                                {
                                    sourcePoint = sourceNode.ConnectionPoints.Cast<QuaroNix.FlowGraphConnectionPoint>().FirstOrDefault(xp => xp.Type == QuaroNix.FlowGraphConnectionPointType.flowConnectionOutput);
                                }
                            }

                            // The target point is searched the same way, but among input points.
                            QuaroNix.FlowGraphConnectionPoint targetPoint = ((link.TargetItemId != 0) ? targetNode.ConnectionPoints.FindConnectionPointByName(link.TargetItemId.ToString(), QuaroNix.FlowGraphConnectionPointType.flowConnectionInput) : null);
                            if (targetPoint == null)
                            {
                                targetPoint = !string.IsNullOrEmpty(link.TargetItemName) ? targetNode.ConnectionPoints.FindConnectionPointByName(link.TargetItemName, QuaroNix.FlowGraphConnectionPointType.flowConnectionInput) : null;
                                if (targetPoint == null)
                                {
                                    targetPoint = targetNode.ConnectionPoints.Cast<QuaroNix.FlowGraphConnectionPoint>().FirstOrDefault(xp => xp.Type == QuaroNix.FlowGraphConnectionPointType.flowConnectionInput);
                                }
                            }
                            // A link whose node or point cannot be found on either end is skipped
                            // without a connection.
                            if ((sourcePoint != null) && (targetPoint != null))
                            {
                                var conn = ActivePage.Connections.AddConnection();
                                conn.OutputPoint = sourcePoint;
                                conn.InputPoint = targetPoint;
                                // The link description becomes the tooltip of both the connection
                                // and its source point.
                                conn.Tooltip = sourcePoint.Tooltip = link.Description;
                                if (!link.Color.IsEmpty)
                                {
                                    // ColorTranslator.ToWin32 packs red, green and blue into the
                                    // low three bytes, so the value converts to an unsigned
                                    // integer.
                                    conn.Color = Convert.ToUInt32(ColorTranslator.ToWin32(link.Color));
                                }
                            }
                        }
                    }
                }
                else if (nodes.Any(node => node.HasLinks))
                {
                    // The rewrite works on the result of Clone instead of on the nodes that were
                    // passed in.
                    nodes = nodes.Clone();
                    foreach (RelationshipNode node in nodes)
                    {
                        foreach (RelationshipLink link in node.Links)
                        {
                            RelationshipItem item;
                            // Each link becomes an item of its own node. For a link with Id 7 and
                            // Name "A", an item (7, "A") is added. The link then gets ItemId 7,
                            // ItemName "A", TargetNodeId 7 and TargetNodeName "A", and its Id and
                            // Name are cleared.
                            node.Items.Add(item = new RelationshipItem(link.Id, link.Name));
                            link.ItemId = item.Id;
                            link.ItemName = item.Name;
                            link.TargetNodeId = item.Id;
                            link.TargetNodeName = item.Name;
                            link.Id = 0;
                            link.Name = null;
                        }
                    }
                    // Returns at once because the nested call has already cleared the graph, drawn
                    // the nodes and reset the view.
                    ShowRelationships(nodes);
                    return;
                }
                else
                {
                    foreach (RelationshipNode node in nodes)
                    {
                        AddRelationship(node);
                    }
                }

                // Resets the view after all nodes and connections are in place.
                FlowGraph.ResetView();
            }
        }

        protected QuaroNix.FlowGraphNode AddRelationship(RelationshipNode node)
        {
            return AddRelationship(node, null);
        }

        /// <summary>
        /// Places every node at (10, 10). When links is null, every connection point is created
        /// with type 0.
        /// </summary>
        protected QuaroNix.FlowGraphNode AddRelationship(RelationshipNode node, RelationshipLinks links)
        {
            var sourceNode = ActivePage.Nodes.AddNode();
            sourceNode.Id = node.Id;
            sourceNode.LocationX = 10;
            sourceNode.LocationY = 10;
            sourceNode.Caption = node.Name;
            sourceNode.Tooltip = node.Description;
            sourceNode.ImageIndex = node.ImageIndex;
            // A node whose Text is not blank after trimming gets its own connection point. Its id
            // is computed from the node id and the text.
            if (Strings.Trim(node.Text).Length > 0)
            {
                // The flags come from links that touch this node without naming an item. These are
                // the points the "first input/output point" fallbacks in ShowRelationships are
                // able to find.
                QuaroNix.FlowGraphConnectionPointType linkType = 0;
                if (links != null)
                {
                    if (links.Any(link => link.IsTargetNode(node) && !link.HasTargetItem))
                    {
                        linkType |= QuaroNix.FlowGraphConnectionPointType.flowConnectionInput;
                    }

                    if (links.Any(link => link.IsNode(node) && !link.HasItem))
                    {
                        linkType |= QuaroNix.FlowGraphConnectionPointType.flowConnectionOutput;
                    }
                }

                AddConnectionPoint(sourceNode, new RelationshipItem()
                {
                    Id = CoreGlobals.ComputeId(node.Id, node.Text),
                    Name = node.Text
                }, linkType);
            }

            if (!node.Color.IsEmpty)
            {
                sourceNode.Color = Convert.ToUInt32(ColorTranslator.ToWin32(node.Color));
            }
            else
            {
                // A count of 1 means this is the first node added since ShowRelationships cleared
                // the graph, so it gets the context colour. Every later node gets the default
                // colour.
                sourceNode.Color = Convert.ToUInt32(ActivePage.Nodes.Count == 1 ? ColorTranslator.ToWin32(RelationshipNode.ContextColor) : ColorTranslator.ToWin32(RelationshipNode.DefaultColor));
            }

            // Items are de-duplicated on their id and name joined as text; for example, id 5 with
            // name "x" gives the key "5x".
            foreach (var item in node.Items.Distinct(item => item.Id + item.Name, true))
            {
                QuaroNix.FlowGraphConnectionPointType type = 0;
                if (links != null)
                {
                    // An item is an input if some link ends at this node on this item. It is an
                    // output if some link starts here from this item, and it can be both.
                    if (links.Any(link => link.IsTargetNode(node) && link.IsTargetItem(item)))
                    {
                        type |= QuaroNix.FlowGraphConnectionPointType.flowConnectionInput;
                    }

                    if (links.Any(link => link.IsNode(node) && link.IsItem(item)))
                    {
                        type |= QuaroNix.FlowGraphConnectionPointType.flowConnectionOutput;
                    }
                }

                AddConnectionPoint(sourceNode, item, type);
            }

            return sourceNode;
        }

        /// <summary>
        /// Returns the first point found under the item's key. When the type produces both an input
        /// and an output point, both receive the item's caption, tooltip, image and colour.
        /// </summary>
        protected QuaroNix.FlowGraphConnectionPoint AddConnectionPoint(QuaroNix.FlowGraphNode node, RelationshipItem item, QuaroNix.FlowGraphConnectionPointType type)
        {
            void SetPointInfo(QuaroNix.FlowGraphConnectionPoint xp)
            {
                xp.Id = item.Id;
                xp.Caption = item.Name;
                xp.Tooltip = item.Description;
                // Locks the point against being moved by the user.
                xp.Locked = true;
                xp.ImageIndex = item.ImageIndex;
                if (!item.Color.IsEmpty)
                {
                    xp.Color = Convert.ToUInt32(ColorTranslator.ToWin32(item.Color));
                }
            }

            // A nonzero id is used as its decimal string, otherwise the name is used.
            // ShowRelationships relies on this rule in its point lookups.
            var key = item.Id != 0 ? item.Id.ToString() : item.Name;
            node.AddNamedConnectionPoints(key, (int)type);
            var point = node.ConnectionPoints.FindConnectionPointByName(key);
            SetPointInfo(point);
            // The point found already has the requested type, so no second point needs to be
            // filled in.
            if (point.Type == type)
            {
                return point;
            }
            else if (point.Type == QuaroNix.FlowGraphConnectionPointType.flowConnectionInput)
            {
                SetPointInfo(node.ConnectionPoints.FindConnectionPointByName(key, QuaroNix.FlowGraphConnectionPointType.flowConnectionOutput));
            }
            else if (point.Type == QuaroNix.FlowGraphConnectionPointType.flowConnectionOutput)
            {
                SetPointInfo(node.ConnectionPoints.FindConnectionPointByName(key, QuaroNix.FlowGraphConnectionPointType.flowConnectionInput));
            }
            return point;
        }

        protected QuaroNix.FlowGraphConnection AddConnection(QuaroNix.FlowGraphConnectionPoint input, QuaroNix.FlowGraphConnectionPoint output)
        {
            return GdmExtensions.AddConnection(ActivePage.Connections, input, output);
        }

        protected AxFlowGraph FlowGraph => _FlowGraph;

        /// <summary>
        /// Virtual so a subclass can redirect every drawing and lookup in this class to another
        /// page.
        /// </summary>
        protected internal virtual QuaroNix.FlowGraphPage ActivePage => _FlowGraph.ActivePage;

        void IRelationshipHandler.InitializeFlowGraph()
        {
            this.InitializeFlowGraph();
        }

        protected internal virtual void InitializeFlowGraph()
        {
        }

        void IRelationshipHandler.OnDoubleClick(EventArgs e)
        {
            this.OnDoubleClick(e);
        }

        protected virtual void OnDoubleClick(EventArgs e)
        {
        }

        void IRelationshipHandler.OnSelectionChange(EventArgs e)
        {
            this.OnSelectionChange(e);
        }

        protected virtual void OnSelectionChange(EventArgs e)
        {
            // Acts only when exactly one element is selected and that element is a connection.
            if ((ActivePage.Selection.Count != 1) || (ActivePage.Selection[0].IsType<QuaroNix.FlowGraphConnection>() == false)) { return; }

            QuaroNix.FlowGraphConnection selected = ActivePage.Selection[0].AsType<QuaroNix.FlowGraphConnection>();
            // Each other connection is added to the selection when its non-empty caption equals
            // the selected one's caption, using an ordinal comparison.
            foreach (QuaroNix.FlowGraphConnection conn in ActivePage.Connections.Cast<QuaroNix.FlowGraphConnection>().Where(tc => !tc.Equals(selected)))
            {
                if (!string.IsNullOrEmpty(conn.Caption) && !string.IsNullOrEmpty(selected.Caption) && string.CompareOrdinal(conn.Caption, selected.Caption) == 0)
                {
                    ActivePage.Selection.AddSelection(conn.AsType<QuaroNix.FlowGraphElement>());
                }
                else
                {
                    // With no caption match, the captions of the connection endpoints are compared
                    // instead. The input point's caption is preferred and the output point's is
                    // used when the input is missing. Two connections into a point captioned "Key"
                    // are therefore selected together.
                    string selectedOutput = selected.InputPoint?.Caption ?? selected.OutputPoint?.Caption;
                    string connOuput = conn.InputPoint?.Caption ?? conn.OutputPoint?.Caption;
                    if ((selectedOutput != null) && (connOuput != null) && (string.CompareOrdinal(selectedOutput, connOuput) == 0))
                    {
                        ActivePage.Selection.AddSelection(conn.AsType<QuaroNix.FlowGraphElement>());
                    }
                }
            }
        }

        protected void AddImages(params string[] keys)
        {
            if (_TempFolder == null)
            {
                _TempFolder = new TemporaryImageFolder();
            }

            // Each key is turned into a small image file in the temporary folder, and each file is
            // loaded as a new image in the graph's image list.
            _TempFolder.CreateImages(keys, fp => _FlowGraph.Images.AddImage().LoadFromFile(fp), ImageSize.Small);
        }

        protected AxXtremeCommandBars.AxCommandBars CmdBars => _CmdBars;

        void IRelationshipHandler.InitializeActions()
        {
            this.InitializeActions();
        }

        protected virtual void InitializeActions()
        {
        }

        void IRelationshipHandler.InitializeRibbonBar(XtremeCommandBars.RibbonBar ribbon, XtremeCommandBars.RibbonTab tab)
        {
            this.InitializeRibbonBar(ribbon, tab);
        }

        protected virtual void InitializeRibbonBar(XtremeCommandBars.RibbonBar ribbon, XtremeCommandBars.RibbonTab tab)
        {
        }

        void IRelationshipHandler.InitializeToolBar(XtremeCommandBars.CommandBar toolbar)
        {
            this.InitializeToolBar(toolbar);
        }

        protected virtual void InitializeToolBar(XtremeCommandBars.CommandBar toolbar)
        {
        }

        void IRelationshipHandler.OnCmdExecute(AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
            this.OnCmdExecute(e);
        }

        protected virtual void OnCmdExecute(AxXtremeCommandBars._DCommandBarsEvents_ExecuteEvent e)
        {
        }

        void IRelationshipHandler.OnCmdUpdate(AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
            this.OnCmdUpdate(e);
        }

        protected virtual void OnCmdUpdate(AxXtremeCommandBars._DCommandBarsEvents_UpdateEvent e)
        {
        }

        protected Form Form => _Form;

        /// <summary>
        /// Text and Icon read and write the host form directly, so they throw
        /// NullReferenceException before InitializeControls or after UninitializeControls.
        /// </summary>
        protected string Text
        {
            get => _Form.Text;
            set => _Form.Text = value;
        }

        protected Icon Icon
        {
            get => _Form.Icon;
            set => _Form.Icon = value;
        }

        void IRelationshipHandler.OnLoad()
        {
            OnLoad();
        }

        /// <summary>
        /// Relies on InitializeControls having run first, because ShowRelationships draws into the
        /// graph supplied there.
        /// </summary>
        protected virtual void OnLoad()
        {
            if (_Nodes != null)
            {
                ShowRelationships(_Nodes);
            }
        }

        void IRelationshipHandler.OnShow()
        {
            OnShow();
        }

        protected virtual void OnShow()
        {
        }

        /// <summary>
        /// Only stores the references; nothing is drawn until OnLoad.
        /// </summary>
        void IRelationshipHandler.InitializeControls(Form form, AxXtremeCommandBars.AxCommandBars cmdBars, AxQuaroNix.AxFlowGraph flowGraph)
        {
            _Form = form;
            _CmdBars = cmdBars;
            _FlowGraph = flowGraph;
        }

        void IRelationshipHandler.OnInitialize()
        {
            OnInitialize();
        }

        protected virtual void OnInitialize()
        {
        }

        void IRelationshipHandler.OnUninitialize()
        {
            OnUninitialize();
        }

        protected virtual void OnUninitialize()
        {
        }

        /// <summary>
        /// The null-conditional calls let this method run even when the controls were never set. A
        /// second call finds the graph and folder already null and touches neither.
        /// </summary>
        void IRelationshipHandler.UninitializeControls()
        {
            // Images are removed while the graph reference is still held, and only then is the
            // reference released.
            _FlowGraph?.Images.RemoveAll();
            _FlowGraph = null;

            _TempFolder?.Dispose();
            _TempFolder = null;

            _CmdBars = null;
            _Form = null;
        }

        protected RelationshipHandler()
        {
        }

        public RelationshipHandler(RelationshipNodes nodes)
        {
            _Nodes = nodes;
        }
    }
}
