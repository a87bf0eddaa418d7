/*
 * Wraps a WinForms TreeView, with an optional navigation bar and command-bar context menu, as a
 * folder tree that tracks a selected node, a hit node (the one under the last mouse down) and the
 * top-level root of either. Initialize attaches handlers to the tree's selection, mouse, key,
 * expand and drag events, and Uninitialize detaches them; most members dereference the tree, so
 * Initialize must run first. Each tree event updates that shared node state and then calls the
 * handler list of the matching Ide* event, with AfterSelect handlers skipped while _SuppressEvents
 * is set. When a navigation bar is attached, selections feed a newest-first history list, and
 * typing in the bar searches and highlights matching nodes. A key-to-node cache, per-key comparers
 * for sorting, tooltips and drag-and-drop with hover expansion complete the shared state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using Ixbetia.WinAPI;
using Ixbetia.WinACL;
using XtremeCommandBars;

using VariantType = Microsoft.VisualBasic.VariantType;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// The class implements IComparer&lt;TreeNode&gt; itself so that Sort can pass this as the
    /// default comparer; that comparison then picks between the per-key comparers and the text
    /// comparer.
    /// </summary>
    [CLSCompliant(false)]
    public abstract class IdeFolders : IFolders, IComparer<TreeNode>
    {
        #region Fields (7)

        /// <summary>
        /// Holds the colours and font that HighlightNode applies to find matches. Initialize reads
        /// them from the tree, so it runs again from UpdateSettings after the tree's font changes.
        /// </summary>
        private struct FindResultStyle
        {
            public Color ForeColor;
            public Color BackColor;
            public Font Font;

            public void Initialize(TreeView control)
            {
                BackColor = control.BackColor;
                ForeColor = Color.Green;
                // Each Initialize call builds a new underlined Font from the tree's current font;
                // the previous Font object is simply replaced.
                Font = new Font(control.Font,
                    FontStyle.Underline);
            }
        }

        /// <summary>
        /// Cap on the number of history entries; AddHistory trims anything past index 12 after each
        /// insert.
        /// </summary>
        private const byte MAX_HISTORY = 12;
        /// <summary>
        /// Window message id passed to SendMessageByVal in the drag handlers: DragOver sends it
        /// with the hovered node's handle, while DragDrop and DragLeave send it with zero.
        /// </summary>
        private const int TVM_SELECTITEM = 0x110B;

        /// <summary>
        /// Case-insensitive cache from key text to node, checked first by the string indexer.
        /// RemoveNode and plain tree edits do not touch it, so an entry stays until RemoveKeyNode
        /// or ClearAll removes it.
        /// </summary>
        private readonly Dictionary<string, TreeNode> _KeyNodes =
            new(30, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Per-key comparers used by IComparer&lt;TreeNode&gt;.Compare when both nodes share the
        /// same KeyInfo.Key. Uninitialize clears them.
        /// </summary>
        private readonly Dictionary<string, IComparer<TreeNode>> _Comparers =
            new(10, StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Fallback ordering: node Text compared ordinally, ignoring case, so "alpha" and "Alpha"
        /// compare equal.
        /// </summary>
        private readonly Comparer<TreeNode> _DefComparer =
            Comparer<TreeNode>.Create((x, y) => String.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase));

        private TreeView _TreeView;
        private TreeNavBar _NavBar;
        /// <summary>
        /// Created in Initialize with a 1200 ms interval. DragOver enables it while the cursor is
        /// over a node, so each tick expands the hovered node (or collapses it with Shift).
        /// </summary>
        private Timer ExpandTmr;
        /// <summary>
        /// Mirrors the tree's selection. Folders_AfterSelect and the click handlers write it;
        /// assigning the SelNode property changes the tree instead and relies on AfterSelect to
        /// update this field.
        /// </summary>
        private TreeNode _SelNode;
        private KeyInfo _SelNodeInfo;
        /// <summary>
        /// Node under the last mouse down. Folders_MouseUp sets it back to the selection, and the
        /// HitNode getter falls back to the selection when it is null.
        /// </summary>
        private TreeNode _HitNode;
        private KeyInfo _HitNodeInfo;
        /// <summary>
        /// Top-level ancestor of the last hit or selected node, recomputed by InitializeRootNode on
        /// mouse down, mouse up, click, AfterSelect and drag leave.
        /// </summary>
        private TreeNode _RootNode;
        private KeyInfo _RootNodeInfo;
        private bool _HasFocus = false;
        private CommandBar _ContextMenu;
        /// <summary>
        /// Newest-first list of (node Name, node Text) pairs. It is created only when a navigation
        /// bar is attached, so it is null otherwise.
        /// </summary>
        private List<KeyValuePair<string, string>> _History;
        private FindResultStyle _FindStyle;
        /// <summary>
        /// Position in _History of the entry now shown: 0 is the newest, GoBack increments it and
        /// GoForward decrements it.
        /// </summary>
        private int _HistoryIndex = 0;
        /// <summary>
        /// True while GoBack, GoForward or SelectHistory change the selection, so that the
        /// AfterSelect they cause does not insert a new history entry.
        /// </summary>
        private bool _ByHistory = false;
        private ContextToolTip _ToolTip;
        /// <summary>
        /// Handle of the node whose tooltip was last requested. RequestToolTip skips raising the
        /// event again while the mouse stays over that node; zero means none.
        /// </summary>
        private IntPtr _ToolTipKey = IntPtr.Zero;
        /// <summary>
        /// Set by a node click. The next RequestToolTip then hides the tooltip and forgets
        /// _ToolTipKey, so the same node can request its tooltip again afterwards.
        /// </summary>
        private bool _ResetToolTip = false;
        /// <summary>
        /// While true, RaiseOnAfterSelect returns without calling handlers. SelectNode sets it for
        /// its own assignment, and Sort sets it for the whole sort.
        /// </summary>
        private bool _SuppressEvents = false;
        /// <summary>
        /// Drag threshold rectangle around the last mouse-down point on a node. Moving outside it
        /// with the left button held starts a drag; Rectangle.Empty means no drag is armed.
        /// </summary>
        private Rectangle _DragBox = Rectangle.Empty;
        private bool _Initialized = false;

        /// <summary>
        /// Handler lists behind the public events. Each is created on the first add and called in
        /// the order handlers were added. Adding the same handler twice calls it twice, and
        /// List.Remove takes out only the first copy.
        /// </summary>
        private List<IdeFolderDragNodeEventHandler> e_OnDragDrop;
        private List<IdeFolderDragNodeEventHandler> e_OnDragOver;
        private List<IdeFolderDragNodeEventHandler> e_OnItemDrag;
        private List<IdeEventHandler> e_OnFocused;
        private List<IdeFolderNodeToolTipEventHandler> e_OnToolTip;
        private List<IdeFolderRightClickEventHandler> e_OnRightClick;
        private List<IdeFolderBeforeExpandEventHandler> e_OnBeforeExpand;
        private List<IdeFolderNodeClickEventHandler> e_OnDoubleClick;
        private List<IdeFolderNodeClickEventHandler> e_OnClick;
        private List<IdeFolderAfterSelectEventHandler> e_OnAfterSelect;
        private List<IdeFolderBeforeSelectEventHandler> e_OnBeforeSelect;

        private TreeNode _ServerNode;
        public bool HasServerNode => _ServerNode != null;

        private TreeNode _PluginsNode;
        public bool HasPluginsNode => _PluginsNode != null;

        #endregion Fields

        #region Properties (33)

        public TreeNode ServerNode
        {
            get { return _ServerNode; }
            protected internal set { _ServerNode = value; }
        }

        public TreeNode PluginsNode
        {
            get { return _PluginsNode; }
            protected internal set { _PluginsNode = value; }
        }

        /// <summary>
        /// The KeyRefType and KeyInfo indexers convert the key with ToString and use the string
        /// indexer, so they share its cache and fallback search.
        /// </summary>
        public TreeNode this[KeyRefType key]
        {
            get { return this[key.ToString()]; }
        }

        public TreeNode this[KeyInfo key]
        {
            get { return this[key.ToString()]; }
        }

        public TreeNode this[string key]
        {
            // A cache hit returns the cached node even if it has since left the tree. A miss
            // searches the whole tree, children included, and the result is not added to the
            // cache.
            get { return _KeyNodes.ContainsKey(key) ? _KeyNodes[key] : FindNode(key, true); }
        }

        public void AddKeyNode(KeyRefType key, TreeNode node)
        {
            AddKeyNode(key.ToString(), node);
        }

        public void AddKeyNode(KeyInfo key, TreeNode node)
        {
            AddKeyNode(key.ToString(), node);
        }

        /// <summary>
        /// Adds the key or replaces the node already stored under it, so the most recent
        /// registration for a key wins.
        /// </summary>
        public void AddKeyNode(string key, TreeNode node)
        {
            if (!_KeyNodes.ContainsKey(key))
                _KeyNodes.Add(key, node);
            else
                _KeyNodes[key] = node;
        }

        public void RemoveKeyNode(KeyRefType key)
        {
            RemoveKeyNode(key.ToString());
        }

        public void RemoveKeyNode(KeyInfo key)
        {
            RemoveKeyNode(key.ToString());
        }

        public void RemoveKeyNode(string key)
        {
            _KeyNodes.Remove(key);
        }

        /// <summary>
        /// Clears the key cache and empties and disables the navigation bar first. It then, inside
        /// one BeginUpdate/EndUpdate pair, drops the plugin and server node references, clears the
        /// selection and history, and removes every node. _HitNode and _RootNode are not reset
        /// here.
        /// </summary>
        protected internal void ClearAll()
        {
            _KeyNodes.Clear();
            if (HasNavBar)
            {
                NavBar.Clear();
                NavBar.Enabled = false;
            }

            BeginUpdate();
            PluginsNode = null;
            ServerNode = null;
            SelNode = null;
            ClearHistory();
            Nodes.Clear();
            EndUpdate();
        }

        public TreeNodeCollection Nodes
        {
            get { return _TreeView.Nodes; }
        }

        public bool Focused
        {
            get { return _TreeView.Focused; }
        }

        public bool HasFocus
        {
            get { return _HasFocus; }
            protected internal set { _HasFocus = value; }
        }

        public TreeNode RootNode
        {
            get { return _RootNode; }
        }

        public KeyRefType RootNodeRefType => _RootNodeInfo.RefType;
        public KeyInfo RootNodeInfo => _RootNodeInfo;
        public string RootNodeKey => _RootNodeInfo.Key;
        /// <summary>
        /// When there is no root node or it has no Tag, this returns the type of VariantType.Null,
        /// which is the VariantType enum type itself and not null.
        /// </summary>
        public Type RootNodeType => _RootNode?.Tag?.GetType() ?? VariantType.Null.GetType();

        public KeyRefType HitNodeRefType => _HitNodeInfo.RefType;
        public KeyInfo HitNodeInfo => _HitNodeInfo;
        public string HitNodeKey => _HitNode?.Name ?? string.Empty;
        public Type HitNodeType => _HitNode?.Tag?.GetType() ?? VariantType.Null.GetType();

        /// <summary>
        /// The getter has a side effect: with no hit node it adopts the current selection and its
        /// KeyInfo, so later reads of HitNodeInfo match the selection.
        /// </summary>
        public TreeNode HitNode
        {
            get
            {
                if (_HitNode != null) return _HitNode;
                _HitNode     = SelNode;
                _HitNodeInfo = SelNodeInfo;
                return _HitNode;
            }
        }

        public KeyRefType SelNodeRefType => _SelNodeInfo.RefType;
        public KeyInfo SelNodeInfo => _SelNodeInfo;
        public string SelNodeKey => _SelNode?.Name ?? string.Empty;
        public Type SelNodeType => _SelNode?.Tag?.GetType() ?? VariantType.Null.GetType();

        /// <summary>
        /// The getter returns the cached field, while the setter goes through the tree. If a
        /// BeforeSelect handler cancels, or the tree raises no AfterSelect, _SelNode keeps its old
        /// value.
        /// </summary>
        public TreeNode SelNode
        {
            get { return _SelNode; }
            set { _TreeView.SelectedNode = value; }
        }

        public Image SelImage => GetImage(SelNode?.ImageKey);
        public Image GetImage(string key) => ImageList.Images[key];

        public ImageList ImageList
        {
            get { return _TreeView.ImageList; }
        }

        #endregion Properties

        /// <summary>
        /// Back and Forward index _History without bounds checks. They depend on AddHistory and
        /// ResetHistory having disabled those buttons whenever the move would leave the list.
        /// </summary>
        private void NavBar_ButtonClick(object sender, TreeNavBarButtonEventArgs e)
        {
            switch (e.Button)
            {
                case TreeNavBarButton.Back:
                {
                    GoBack();
                    break;
                }
                case TreeNavBarButton.Forward:
                {
                    GoForward();
                    break;
                }
                case TreeNavBarButton.History:
                {
                    ShowHistory();
                    break;
                }
                case TreeNavBarButton.Clear:
                {
                    _NavBar.Clear();
                    break;
                }
                case TreeNavBarButton.FindPrevious:
                {
                    FindPrevious(GetFindText());
                    break;
                }
                case TreeNavBarButton.FindNext:
                {
                    FindNext(GetFindText());
                    break;
                }
                case TreeNavBarButton.LevelUp:
                {
                    LevelUp();
                    break;
                }
                case TreeNavBarButton.LevelIn:
                {
                    LevelIn();
                    break;
                }
            }
        }

        /// <summary>
        /// Non-empty text sends an Escape keystroke and processes it with Flush before searching;
        /// empty text removes every highlight and disables the find buttons instead.
        /// </summary>
        private void NavBar_TextChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(_NavBar.Text))
            {
                SendKeys.Send("{ESC}");
                SendKeys.Flush();
                FindText(GetFindText());
            }
            else ClearFind();
        }

        /// <summary>
        /// Wraps the bar's text in '*' on both sides unless it already starts or ends with one, so
        /// "abc" becomes "*abc*" and "*abc" also becomes "*abc*". Null or empty text is returned
        /// unchanged.
        /// </summary>
        private string GetFindText()
        {
            string expression = _NavBar.Text;
            if (string.IsNullOrEmpty(expression)) return expression;
            if (!expression.StartsWith("*", StringComparison.Ordinal)) expression = '*' + expression;
            if (!expression.EndsWith("*", StringComparison.Ordinal)) expression += '*';

            return expression;
        }

        /// <summary>
        /// Searches every root subtree, expanding each root that contains a match. The top visible
        /// node is saved first and restored through GetTopNode, so the view stays near where it was
        /// after expanding and collapsing. Pressing Escape stops the walk, and the nav bar buttons
        /// are re-synced at the end.
        /// </summary>
        private void FindText(string expression)
        {
            BeginUpdate();
            TreeNode oNode = TreeView.TopNode;
            foreach (TreeNode node in TreeView.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                if (FindText(node, expression)) node.Expand();
            }

            TreeView.TopNode = GetTopNode(oNode);
            EndUpdate();
            SyncNavBarCmds();
        }

        /// <summary>
        /// Highlights this node if its Text matches, otherwise clears its highlight, then recurses.
        /// Returns true when the node or any descendant matched. A node without children returns
        /// before the partial check, so BeforeExpand handlers are raised only for partial nodes
        /// that already hold at least one child.
        /// </summary>
        private bool FindText(TreeNode node, string expression)
        {
            bool found = false;
            if (!String.IsNullOrEmpty(node.Text) && Strings.Like(node.Text, expression, true))
            {
                HighlightNode(node, true);
                found = true;
            }
            else
            {
                HighlightNode(node, false);
            }

            if (node.Nodes.Count == 0) return found;

            // For a partial node, IdeFolderBeforeExpand handlers are raised without expanding the
            // node, before its children are searched.
            if (node.IsPartialNode()) RaiseOnBeforeExpand(node, false);

            foreach (TreeNode cNode in node.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                if (FindText(cNode, expression))
                {
                    found = true;
                    cNode.Expand();
                }
                else if (!cNode.Equals(SelNode) && cNode.FindNode(SelNodeKey, true) == null)
                {
                    cNode.Collapse();
                }
            }

            return found;
        }

        /// <summary>
        /// Walks backwards in depth-first order from the selection, collapsed branches included,
        /// and selects the first match. There is no wrap-around, and with no selection nothing
        /// happens because GetPreviousNode(null) returns null.
        /// </summary>
        private void FindPrevious(string expression)
        {
            for (var node = GetPreviousNode(SelNode);
                node != null;
                node = GetPreviousNode(node))
            {
                // Text is matched with Strings.Like's case-insensitive flag, as FindText does.
                if (String.IsNullOrEmpty(node.Text) || !Strings.Like(node.Text, expression, true)) continue;
                SelNode = node;
                return;
            }
        }

        /// <summary>
        /// Forward twin of FindPrevious, using GetNextNode. It selects the first matching node
        /// after the selection and stops at the end of the tree without wrapping.
        /// </summary>
        private void FindNext(string expression)
        {
            for (var node = GetNextNode(SelNode);
                node != null;
                node = GetNextNode(node))
            {
                if (String.IsNullOrEmpty(node.Text) || !Strings.Like(node.Text, expression, true)) continue;
                SelNode = node;
                return;
            }
        }

        /// <summary>
        /// Enables FindPrevious and FindNext only if at least one match exists in that direction
        /// from the selection; with empty find text both stay disabled. LevelUp and LevelIn are
        /// enabled from their simulate results.
        /// </summary>
        private void SyncNavBarCmds()
        {
            if (_NavBar == null) return;

            bool prev = false; //Is there a previous match?
            bool next = false; //Is there a next match?

            var expression = GetFindText();
            if (!String.IsNullOrEmpty(expression))
            {
                var node = GetNextNode(SelNode);
                for (;
                    node != null;
                    node = GetNextNode(node))
                {
                    if (String.IsNullOrEmpty(node.Text) || !Strings.Like(node.Text, expression, true)) continue;
                    next = true;
                    break;
                }

                node = GetPreviousNode(SelNode);
                for (;
                    node != null;
                    node = GetPreviousNode(node))
                {
                    if (String.IsNullOrEmpty(node.Text) || !Strings.Like(node.Text, expression, true)) continue;
                    prev = true;
                    break;
                }
            }

            _NavBar.SetEnableState(TreeNavBarButton.FindPrevious, prev);
            _NavBar.SetEnableState(TreeNavBarButton.FindNext, next);
            _NavBar.SetEnableState(TreeNavBarButton.LevelUp, LevelUp(true));
            _NavBar.SetEnableState(TreeNavBarButton.LevelIn, LevelIn(true));
        }

        /// <summary>
        /// Depth-first pre-order successor: the first child, else the next sibling, else the next
        /// sibling of the nearest ancestor that has one. For roots A{A1, A2} and B, A2 has no next
        /// sibling, the climb stops at A, and A.NextNode is B. After the last node the result is
        /// null.
        /// </summary>
        private static TreeNode GetNextNode(TreeNode node)
        {
            if (node == null) return null;
            if (node.Nodes.Count > 0) return node.Nodes[0];
            if (node.NextNode != null) return node.NextNode;

            var parent = node;
            do
            {
                parent = parent.Parent;
            } while (parent != null && parent.NextNode == null);

            return parent?.NextNode;
        }

        /// <summary>
        /// Pre-order predecessor: the parent when the node is a first child, otherwise the deepest
        /// last descendant of the previous sibling. For siblings A{A1, A2{X}} and B, the node
        /// before B is X. A first root returns its null Parent.
        /// </summary>
        private static TreeNode GetPreviousNode(TreeNode node)
        {
            if (node == null) return null;
            if (node.PrevNode == null) return node.Parent;
            if (node.PrevNode.Nodes.Count == 0) return node.PrevNode;
            return GetLastNestedNode(node.PrevNode);
        }

        /// <summary>
        /// Searches for the last node in depth-first order under the given node by following the
        /// last child down to a leaf.
        /// </summary>
        private static TreeNode GetLastNestedNode(TreeNode node)
        {
            TreeNode result = node;
            while (result.Nodes.Count > 0)
            {
                result = result.LastNode;
            }

            return result;
        }

        /// <summary>
        /// Collapses everything below level 1 except the selection path, removes highlighting from
        /// every node, and restores the top node. It uses _NavBar without a null check and is
        /// reached only from NavBar_TextChanged, where the bar exists.
        /// </summary>
        private void ClearFind()
        {
            BeginUpdate();
            TreeNode oNode = TreeView.TopNode;
            CollapseLevels(1);
            foreach (TreeNode node in TreeView.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                HighlightNode(node, false, true);
            }

            TreeView.TopNode = GetTopNode(oNode);
            EndUpdate();
            _NavBar.SetEnableState(TreeNavBarButton.FindPrevious, false);
            _NavBar.SetEnableState(TreeNavBarButton.FindNext, false);
        }

        /// <summary>
        /// Climbs from the node to its nearest expanded ancestor, or to the root when none is
        /// expanded. With C under collapsed B under expanded A, the climb passes B and returns A;
        /// if B were expanded, B is returned. A root node is returned as it is.
        /// </summary>
        private TreeNode GetTopNode(TreeNode node)
        {
            if (node == null) node = TreeView.TopNode;
            if (node == null) return null;

            while (node.Parent != null)
            {
                if (node.Parent.IsExpanded)
                {
                    node = node.Parent;
                    break;
                }

                node = node.Parent;
            }

            return node;
        }

        /// <summary>
        /// TreeNode.Level is zero-based, so CollapseLevels(1) leaves roots and their children as
        /// they are and collapses deeper nodes. The walk visits collapsed branches too, and Escape
        /// stops it.
        /// </summary>
        public void CollapseLevels(int level)
        {
            foreach (TreeNode node in TreeView.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                CollapseLevels(node, level);
            }
        }

        /// <summary>
        /// A node stays open if it is the selection or an ancestor of it, so collapsing never hides
        /// the selected node.
        /// </summary>
        public void CollapseLevels(TreeNode node, int level)
        {
            if (node.Level > level
                && !node.Equals(SelNode)
                && !node.IsParentOf(SelNode))
            {
                node.Collapse();
            }

            foreach (TreeNode cNode in node.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                CollapseLevels(cNode, level);
            }
        }

        public void ExpandLevels(int level)
        {
            foreach (TreeNode node in TreeView.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                ExpandLevels(node, level);
            }
        }

        /// <summary>
        /// Expands every node whose Level is greater than level, visiting all descendants.
        /// ExpandLevels(0) therefore expands every non-root node, and roots are left as they are.
        /// </summary>
        public void ExpandLevels(TreeNode node, int level)
        {
            if (node.Level > level)
            {
                node.Expand();
            }

            foreach (TreeNode cNode in node.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                ExpandLevels(cNode, level);
            }
        }

        /// <summary>
        /// With expand true, a partial node is expanded for real; with false, only the BeforeExpand
        /// handlers run. Children are enumerated after that step, so children the handlers add are
        /// visited. Recursion goes only into children that are themselves partial.
        /// </summary>
        public void ExpandPartials(TreeNode node, bool expand)
        {
            if (node.IsPartialNode()) RaiseOnBeforeExpand(node, expand);
            if (GdmGlobals.IsEscPressed) return;

            foreach (var cNode in node.Nodes.Cast<TreeNode>().Where(tn => tn.IsPartialNode()))
            {
                if (GdmGlobals.IsEscPressed) break;
                ExpandPartials(cNode, expand);
            }
        }

        /// <summary>
        /// state true applies the find style; false resets font and colours to null and Color.Empty
        /// so the node inherits the tree's look. With children true, the same state is applied down
        /// the whole subtree.
        /// </summary>
        private void HighlightNode(TreeNode node, bool state, bool children = false)
        {
            if (state)
            {
                node.BackColor = _FindStyle.BackColor;
                node.ForeColor = _FindStyle.ForeColor;
                node.NodeFont = _FindStyle.Font;
            }
            else
            {
                node.NodeFont = null;
                node.BackColor = Color.Empty;
                node.ForeColor = Color.Empty;
            }

            if (!children || node.Nodes.Count == 0) return;

            foreach (TreeNode cNode in node.Nodes)
            {
                if (GdmGlobals.IsEscPressed) break;
                HighlightNode(cNode, state, true);
            }
        }

        /// <summary>
        /// Inserts the node at the front unless the newest entry already has the same Name,
        /// ignoring case, then trims to MAX_HISTORY and resets the index to 0. History-driven moves
        /// and nodes without a Name are not recorded. The button states are then recomputed: with 3
        /// entries at index 0, Back is enabled and Forward disabled.
        /// </summary>
        private void AddHistory(TreeNode node)
        {
            if (_History != null && !_ByHistory)
            {
                if (!String.IsNullOrEmpty(node?.Name))
                {
                    if (_History.Count.Equals(0)
                        || !_History[0].Key.Equals(node.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        _History.Insert(0, new KeyValuePair<string, string>(node.Name, node.Text));
                    }

                    while (_History.Count > MAX_HISTORY)
                    {
                        _History.RemoveAt(MAX_HISTORY);
                    }

                    _HistoryIndex = 0;
                }
            }

            if (_NavBar == null) return;

            // _History is dereferenced without a check; it is non-null whenever _NavBar is set,
            // because both are assigned together in Initialize.
            _NavBar.SetEnableState(TreeNavBarButton.Back, _History.Count > 1 && _HistoryIndex < _History.Count - 1);
            _NavBar.SetEnableState(TreeNavBarButton.Forward, _HistoryIndex > 0);
            _NavBar.SetEnableState(TreeNavBarButton.History, _History.Count > 1);
        }

        /// <summary>
        /// Keeps only the newest entry (index 0) and disables Back, Forward and History.
        /// ClearHistory empties the list first, so nothing is kept there.
        /// </summary>
        public void ResetHistory()
        {
            _HistoryIndex = 0;
            if (_History != null && _History.Count > 1) _History.RemoveRange(1, _History.Count - 1);

            if (_NavBar == null) return;
            _NavBar.SetEnableState(TreeNavBarButton.Back, false);
            _NavBar.SetEnableState(TreeNavBarButton.Forward, false);
            _NavBar.SetEnableState(TreeNavBarButton.History, false);
        }

        public void ClearHistory()
        {
            // _History is created only in InitializeNavigationBar, so it is null without a nav
            // bar.
            _History?.Clear();
            ResetHistory();
        }

        /// <summary>
        /// Moves to a newer entry. SelectNode(string) selects only when exactly one node has that
        /// Name, so if the node is gone or duplicated the index changes while the selection stays
        /// put.
        /// </summary>
        private void GoForward()
        {
            _ByHistory = true;
            _HistoryIndex--;
            SelectNode(_History[_HistoryIndex].Key);
            _ByHistory = false;
        }

        /// <summary>
        /// Moves to an older entry; _ByHistory stays set while the selection changes so AddHistory
        /// leaves the list alone.
        /// </summary>
        private void GoBack()
        {
            _ByHistory = true;
            _HistoryIndex++;
            SelectNode(_History[_HistoryIndex].Key);
            _ByHistory = false;
        }

        /// <summary>
        /// Ignores the current index and any index outside the list, then selects that entry the
        /// same way GoBack does.
        /// </summary>
        private void SelectHistory(int index)
        {
            if (index.Equals(_HistoryIndex) || index <= -1 || index >= _History.Count) return;
            _ByHistory = true;
            _HistoryIndex = index;
            SelectNode(_History[_HistoryIndex].Key);
            _ByHistory = false;
        }

        /// <summary>
        /// Looks up each history key across the whole tree. A missing node yields a null key with
        /// the stored text; a found one yields the key with the first match's current Text, so
        /// renamed nodes show their new name.
        /// </summary>
        private KeyValuePair<string, string>[] GetHistory()
        {
            return _History.Select(kv => new {kv, tn = _TreeView.Nodes.Find(kv.Key, true)})
                .Select(e => e.tn.Length == 0
                    ? new KeyValuePair<string, string>(null, e.kv.Value)
                    : new KeyValuePair<string, string>(e.kv.Key, e.tn[0].Text)).ToArray();
        }

        /// <summary>
        /// Fills the context menu with one entry per history item, shows it as a popup under the
        /// bar, and acts on the returned command id. Entries whose node no longer exists are
        /// disabled. The current entry is checked, entries before it get icon 1834 and entries
        /// after it get 1833.
        /// </summary>
        private void ShowHistory()
        {
            if (_NavBar == null || _ContextMenu == null) return;
            var history = GetHistory();

            if (history.Length == 0) return;

            _ContextMenu.Clear();

            bool isChecked = true;
            for (int i = 0; i < history.Length; i++)
            {
                var item = history[i];
                // The command id for entry i is -888 + i, so entry 0 has -888 and entry 2 has
                // -886; the code after the popup reverses this mapping.
                CommandBarControl cb = _ContextMenu.AddEx(XTPControlType.xtpControlButton, -888 + i, item.Value);

                if (!String.IsNullOrEmpty(item.Key))
                {
                    if (_HistoryIndex.Equals(i))
                    {
                        cb.Checked = true;
                        isChecked = false;
                    }
                    else
                    {
                        cb.IconId = isChecked ? 1834 : 1833;
                    }
                }
                else
                {
                    cb.Enabled = false;
                }
            }

            _ContextMenu.AddEx(XTPControlType.xtpControlButton, 1717, "Clear History", CommandBarControlOption.BeginGroup);

            // Places the popup at the nav bar's bottom-left corner, converted from its parent's
            // client coordinates to screen coordinates.
            var pt = _NavBar!.Parent.PointToScreen(new Point(_NavBar.Left, _NavBar.Bottom));
            int id = _ContextMenu.ShowPopup(XTPTrackPopupFlags.xtpTrackPopupReturnCmd, pt.X, pt.Y);

            _ContextMenu.Clear();

            // The Clear History command runs ResetHistory, which keeps the newest entry and
            // disables the history buttons.
            if (id == 1717)
            {
                ResetHistory();
                return;
            }

            // Reverses the id mapping: -886 gives |-888 + 886| = 2, which selects entry 2. An id
            // of 0 gives 888, which is never below the history length (at most 12), so it is
            // ignored.
            id = Math.Abs(-888 - id);
            if (id < history.Length) SelectHistory(id);
        }

        /// <summary>
        /// Allocates the history with capacity MAX_HISTORY and takes the find style from the tree;
        /// this needs the tree already assigned.
        /// </summary>
        private void InitializeNavigationBar()
        {
            _History = new List<KeyValuePair<string, string>>(MAX_HISTORY);

            _FindStyle = new FindResultStyle();
            _FindStyle.Initialize(TreeView);
        }

        public void SelectNode(KeyInfo key, bool suppressEvents = false)
        {
            var found = FindNode(key);
            if (found != null) SelectNode(found, suppressEvents);
        }

        /// <summary>
        /// Searches the whole tree by Name and selects only when exactly one node matches; zero or
        /// several matches do nothing.
        /// </summary>
        public void SelectNode(string key, bool suppressEvents = false)
        {
            var nodes = Nodes.Find(key, true);
            if (nodes.Length == 1) SelectNode(nodes[0], suppressEvents);
        }

        /// <summary>
        /// Suppression holds only during the assignment and only for a non-null node. It silences
        /// AfterSelect handlers, while Folders_AfterSelect still updates the internal state and
        /// history. The node is then scrolled into view.
        /// </summary>
        public void SelectNode(TreeNode node, bool suppressEvents = false)
        {
            _SuppressEvents = suppressEvents && node != null;
            _TreeView.SelectedNode = node;
            _SuppressEvents = false;
            node?.EnsureVisible();
        }

        /// <summary>
        /// Searches only under the given parent, descendants included, and selects on exactly one
        /// match with events left on; a null parent does nothing.
        /// </summary>
        public void SelectNode(TreeNode parent, string key)
        {
            var nodes = parent?.Nodes.Find(key, true);
            if (nodes is {Length: 1}) SelectNode(nodes[0], false);
        }

        /// <summary>
        /// Moves the selection to the pre-order successor (the same rule as GetNextNode), expanding
        /// the selection first when it descends into its first child. With simulate the result
        /// tells whether such a node exists. Without simulate the method moves the selection and
        /// returns false.
        /// </summary>
        public bool LevelIn(bool simulate = false)
        {
            if (SelNode == null)
                return false;

            if (simulate)
            {
                if (SelNode.Nodes.Count > 0)
                {
                    return true;
                }

                if (SelNode.NextNode != null)
                {
                    return true;
                }

                var parent = SelNode;
                do
                {
                    parent = parent.Parent;
                } while (parent != null && parent.NextNode == null);

                if (parent?.NextNode != null) return true;
            }
            else
            {
                if (SelNode.Nodes.Count > 0)
                {
                    SelNode.Expand();
                    SelNode = SelNode.Nodes[0];
                }
                else if (SelNode.NextNode != null)
                {
                    SelNode = SelNode.NextNode;
                }
                else
                {
                    var parent = SelNode;
                    do
                    {
                        parent = parent.Parent;
                    } while (parent != null && parent.NextNode == null);

                    if (parent?.NextNode != null) SelNode = parent.NextNode;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves to the parent, or for a root to its previous root sibling. With simulate it
        /// reports whether either exists; without simulate it returns false after moving.
        /// </summary>
        public bool LevelUp(bool simulate = false)
        {
            if (SelNode == null)
                return false;

            if (simulate)
            {
                if (SelNode.Parent != null)
                {
                    return true;
                }

                if (SelNode.PrevNode != null)
                {
                    return true;
                }
            }
            else
            {
                if (SelNode.Parent != null)
                {
                    SelNode = SelNode.Parent;
                }
                else if (SelNode.PrevNode != null)
                {
                    SelNode = SelNode.PrevNode;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds under the current selection; with no selection nothing happens.
        /// </summary>
        public void AddNode(TreeNode child, bool selected = true)
        {
            if (_SelNode != null) AddNode(_SelNode, child, selected);
        }

        /// <summary>
        /// For a partial parent the given child is not added: the parent is expanded, and when
        /// selected, a direct child with the same Name is selected if exactly one exists. Otherwise
        /// the child is appended and optionally selected. A selected add always leaves the parent
        /// expanded.
        /// </summary>
        public void AddNode(TreeNode parent, TreeNode child, bool selected = true)
        {
            if (parent.IsPartialNode())
            {
                parent.Expand();
                if (selected)
                {
                    var found = parent.Nodes.Find(child.Name, false);
                    if (found.Length == 1) SelNode = found[0];
                }
            }
            else
            {
                parent.Nodes.Add(child);
                if (selected) SelNode = child;
            }

            if (selected) parent.Expand();
        }

        /// <summary>
        /// Each RemoveNode overload removes only the first node its FindNode twin returns and does
        /// nothing when none is found; the key cache keeps any entry for the node.
        /// </summary>
        public void RemoveNode(string key, bool children = true)
        {
            FindNode(key, children)?.Remove();
        }

        public void RemoveNode(string key, KeyRefPart parts, bool children = true)
        {
            FindNode(key, parts, children)?.Remove();
        }

        public void RemoveNode(KeyRefType refType, bool children = true)
        {
            FindNode(refType, children)?.Remove();
        }

        public void RemoveNode(KeyInfo ki, bool children = true)
        {
            FindNode(ki, children)?.Remove();
        }

        public void RemoveNode(KeyInfo ki, KeyRefPart parts, bool children = true)
        {
            FindNode(ki, parts, children)?.Remove();
        }

        public void RemoveNode(Func<TreeNode, bool> predicate, bool children = true)
        {
            FindNode(predicate, children)?.Remove();
        }

        /// <summary>
        /// The FindNode and FindNodes overloads search the whole tree through the matching helpers
        /// on Nodes, passing the children flag through unchanged.
        /// </summary>
        public TreeNode FindNode(string key, bool children = true)
        {
            return Nodes.FindNode(key, children);
        }

        public TreeNode FindNode(string key, KeyRefPart parts, bool children = true)
        {
            return Nodes.FindNode(key, parts, children);
        }

        public TreeNode FindNode(KeyRefType refType, bool children = true)
        {
            return Nodes.FindNode(refType, children);
        }

        public TreeNode FindNode(KeyInfo ki, bool children = true)
        {
            return Nodes.FindNode(ki, children);
        }

        public TreeNode FindNode(KeyInfo ki, KeyRefPart parts, bool children = true)
        {
            return Nodes.FindNode(ki, parts, children);
        }

        public TreeNode FindNode(Func<TreeNode, bool> predicate, bool children = true)
        {
            return Nodes.FindNode(predicate, children);
        }

        public TreeNode[] FindNodes(string key, KeyRefPart parts, bool children = true)
        {
            return Nodes.FindNodes(key, parts, children);
        }

        public TreeNode[] FindNodes(string key, bool children = true)
        {
            return Nodes.FindNodes(key, children);
        }

        public TreeNode[] FindNodes(KeyRefType refType, bool children = true)
        {
            return Nodes.FindNodes(refType, children);
        }

        public TreeNode[] FindNodes(KeyInfo ki, bool children = true)
        {
            return Nodes.FindNodes(ki, children);
        }

        public TreeNode[] FindNodes(KeyInfo ki, KeyRefPart parts, bool children = true)
        {
            return Nodes.FindNodes(ki, parts, children);
        }

        public IEnumerable<TreeNode> FindNodes(Func<TreeNode, bool> predicate, bool children = true)
        {
            return Nodes.FindNodes(predicate, children);
        }

        #region CreateNode Overloads (24)

        /// <summary>
        /// Each CreateNode overload forwards unchanged to the same-shaped CreateNode on the tree
        /// view, so all of them need Initialize to have run first.
        /// </summary>
        public TreeNode CreateNode(string key, string text)
        {
            return _TreeView.CreateNode(key, text);
        }

        public TreeNode CreateNode(string key, string text, object tag)
        {
            return _TreeView.CreateNode(key, text, tag);
        }

        public TreeNode CreateNode(string key, string text, TreeNode[] children)
        {
            return _TreeView.CreateNode(key, text, children);
        }

        public TreeNode CreateNode(string key, string text, TreeNode[] children, object tag)
        {
            return _TreeView.CreateNode(key, text, children, tag);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex)
        {
            return _TreeView.CreateNode(key, text, imageIndex);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex, object tag)
        {
            return _TreeView.CreateNode(key, text, imageIndex, tag);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex, TreeNode[] children)
        {
            return _TreeView.CreateNode(key, text, imageIndex, children);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex, TreeNode[] children, object tag)
        {
            return _TreeView.CreateNode(key, text, imageIndex, children, tag);
        }

        public TreeNode CreateNode(string key, string text, string imageKey)
        {
            return _TreeView.CreateNode(key, text, imageKey);
        }

        public TreeNode CreateNode(string key, string text, string imageKey, object tag)
        {
            return _TreeView.CreateNode(key, text, imageKey, tag);
        }

        public TreeNode CreateNode(string key, string text, string imageKey, TreeNode[] children)
        {
            return _TreeView.CreateNode(key, text, imageKey, children);
        }

        public TreeNode CreateNode(string key, string text, string imageKey, TreeNode[] children, object tag)
        {
            return _TreeView.CreateNode(key, text, imageKey, children, tag);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex, int selectedImageIndex)
        {
            return _TreeView.CreateNode(key, text, imageIndex, selectedImageIndex);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex, int selectedImageIndex, object tag)
        {
            return _TreeView.CreateNode(key, text, imageIndex, selectedImageIndex, tag);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex, int selectedImageIndex, TreeNode[] children)
        {
            return _TreeView.CreateNode(key, text, imageIndex, selectedImageIndex, children);
        }

        public TreeNode CreateNode(string key, string text, int imageIndex, int selectedImageIndex, TreeNode[] children,
            object tag)
        {
            return _TreeView.CreateNode(key, text, imageIndex, selectedImageIndex, children, tag);
        }

        public TreeNode CreateNode(string key, string text, string imageKey, string selectedImageKey)
        {
            return _TreeView.CreateNode(key, text, imageKey, selectedImageKey);
        }

        public TreeNode CreateNode(string key, string text, string imageKey, string selectedImageKey, object tag)
        {
            return _TreeView.CreateNode(key, text, imageKey, selectedImageKey, tag);
        }

        public TreeNode CreateNode(string key, string text, string imageKey, string selectedImageKey, TreeNode[] children)
        {
            return _TreeView.CreateNode(key, text, imageKey, selectedImageKey, children);
        }

        public TreeNode CreateNode(string key, string text, string imageKey, string selectedImageKey,
            TreeNode[] children,
            object tag)
        {
            return _TreeView.CreateNode(key, text, imageKey, selectedImageKey, children, tag);
        }

        #endregion CreateNode Overloads

        #region TreeView Events (20)

        #region IdeFolderDragDrop (3 methods)

        /// <summary>
        /// Every public event here follows the same pattern: add creates the list on first use and
        /// appends, remove takes out the first matching entry, and the Raise method calls each
        /// non-null handler in order. An exception thrown by a handler stops the rest.
        /// </summary>
        public event IdeFolderDragNodeEventHandler IdeFolderDragDrop
        {
            add => (e_OnDragDrop ??= new List<IdeFolderDragNodeEventHandler>()).Add(value);
            remove => e_OnDragDrop?.Remove(value);
        }

        protected internal void RaiseOnDragDrop(object sender, IdeFolderDragNodeEventArgs e)
        {
            e_OnDragDrop?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Stops hover expansion, resets the drop mark with a zero handle, and raises
        /// IdeFolderDragDrop only when the drop point, converted from screen to client coordinates,
        /// lies on a node.
        /// </summary>
        private void Folders_DragDrop(object sender, DragEventArgs e)
        {
            Point pt = _TreeView.PointToClient(new Point(e.X, e.Y));

            ExpandTmr.Enabled = false;
            WinDeclarations.SendMessageByVal(_TreeView.Handle,
                TVM_SELECTITEM, 8, 0);

            var node = _TreeView.GetNodeAt(pt);
            if (node != null) RaiseOnDragDrop(this,
                new IdeFolderDragNodeEventArgs(e, node));
        }

        #endregion

        #region IdeFolderDragOver (3 methods)

        public event IdeFolderDragNodeEventHandler IdeFolderDragOver
        {
            add => (e_OnDragOver ??= new List<IdeFolderDragNodeEventHandler>()).Add(value);
            remove => e_OnDragOver?.Remove(value);
        }

        protected internal void RaiseOnDragOver(object sender, IdeFolderDragNodeEventArgs e)
        {
            e_OnDragOver?.ForEach(h => h?.Invoke(sender, e));
        }

        private void Folders_DragOver(object sender, DragEventArgs e)
        {
            Point pt = _TreeView.PointToClient(new Point(e.X, e.Y));
            // Cursor distance from the bottom edge. In the lower half of the view the next node is
            // scrolled into view, in the upper half the previous one. With Height 200 and Y 150,
            // diff is 50 and the tree scrolls down. Nothing scrolls when no node lies under the cursor.
            int diff = _TreeView.Height - pt.Y;
            if (diff < (_TreeView.Height / 2d) && diff > 0)
                _TreeView.GetNodeAt(pt.X, pt.Y)?.NextVisibleNode?.EnsureVisible();
            if (diff > (_TreeView.Height / 2d) && diff < _TreeView.Height)
                _TreeView.GetNodeAt(pt.X, pt.Y)?.PrevVisibleNode?.EnsureVisible();

            var node = _TreeView.GetNodeAt(pt);
            if (node != null)
            {
                // Sends the marking message with the hovered node's handle; DragDrop and DragLeave
                // later send it with zero.
                WinDeclarations.SendMessageByVal(_TreeView.Handle,
                    TVM_SELECTITEM, 8, node.Handle);
                bool allow = true;

                var arg = new IdeFolderDragNodeEventArgs(e, node);
                // A drop is refused when InStr reports the drag node's FullPath at position 1 of
                // the drop node's FullPath, which covers dropping a node onto itself or a node
                // under it. With drag "A\B" and drop "A\B\C", the effect becomes None.
                if (arg.HasDragNode && arg.HasDropNode)
                {
                    if (Strings.InStr(arg.DropNode.FullPath,
                        arg.DragNode.FullPath, false) == 1)
                    {
                        arg.DragEventArgs.Effect = DragDropEffects.None;
                        allow = false;
                    }

                    // A move onto the node's current parent is refused as well, since it would
                    // place the node where it already is; copies onto the parent are still
                    // allowed.
                    if ((arg.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move
                        && Equals(arg.DragNode.Parent, arg.DropNode))
                    {
                        arg.DragEventArgs.Effect = DragDropEffects.None;
                        allow = false;
                    }
                }

                // Handlers are called only for drops still allowed, but the expand timer runs
                // whenever the cursor is over a node, allowed or not.
                if (allow) RaiseOnDragOver(this, arg);
                ExpandTmr.Enabled = true;
                return;
            }

            ExpandTmr.Enabled = false;
        }

        #endregion

        #region IdeFolderItemDrag (3 methods)

        public event IdeFolderDragNodeEventHandler IdeFolderItemDrag
        {
            add => (e_OnItemDrag ??= new List<IdeFolderDragNodeEventHandler>()).Add(value);
            remove => e_OnItemDrag?.Remove(value);
        }

        protected internal void RaiseOnItemDrag(object sender, IdeFolderDragNodeEventArgs e)
        {
            e_OnItemDrag?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Starts a left-button drag as Copy when Ctrl is held, otherwise Move. Handlers may cancel
        /// the drag or supply a data object; when they supply one, the dragged node is stored in it
        /// so the drop side still receives it. Folders_MouseMove also calls this method directly.
        /// </summary>
        private void Folders_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            var arg = new IdeFolderDragNodeEventArgs(e,
                GdmGlobals.IsCtrlPressed ? DragDropEffects.Copy : DragDropEffects.Move);

            RaiseOnItemDrag(this, arg);
            if (arg.Cancel) return;

            if (arg.HasData)
            {
                arg.Data.SetData(e.Item);
                _TreeView.DoDragDrop(arg.Data, arg.AllowedEffect);
            }
            else
            {
                _TreeView.DoDragDrop(e.Item, arg.AllowedEffect);
            }
        }

        #endregion

        #region IdeFolderFocused (3 methods)

        public event IdeEventHandler IdeFolderFocused
        {
            add => (e_OnFocused ??= new List<IdeEventHandler>()).Add(value);
            remove => e_OnFocused?.Remove(value);
        }

        protected internal void RaiseOnFocused(object sender, HandleableEventArgs e)
        {
            e_OnFocused?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// _HasFocus is set here and otherwise changes only through the HasFocus setter; nothing in
        /// this class clears it when the tree loses focus.
        /// </summary>
        private void Folders_Enter(object sender, EventArgs e)
        {
            _HasFocus = true;
            RaiseOnFocused(this, new HandleableEventArgs());
        }

        #endregion

        #region IdeFolderToolTip (3 methods)

        public event IdeFolderNodeToolTipEventHandler IdeFolderToolTip
        {
            add => (e_OnToolTip ??= new List<IdeFolderNodeToolTipEventHandler>()).Add(value);
            remove => e_OnToolTip?.Remove(value);
        }

        protected internal void RaiseOnToolTip(object sender, IdeFolderNodeToolTipEventArgs e)
        {
            e_OnToolTip?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Creates the tooltip on first use and attaches it to the tree's handle. Over a node's
        /// image, label or state image, with no reset pending, the event is raised once per node,
        /// and the tip is shown only if a handler sets Handled. Any other position hides the
        /// tooltip.
        /// </summary>
        private void RequestToolTip(MouseEventArgs e)
        {
            if (_ToolTip == null)
            {
                _ToolTip = new ContextToolTip
                {
                    StripAmpersands = false,
                    InitialDelay = 5000,
                    ReshowDelay = 5000,
                    AutoPopDelay = 5000,
                    MaxWidth = 700,
                    Active = false
                };
                _ToolTip.Initialize(TreeView.Handle);
            }

            var hitTnfo = TreeView.HitTest(e.Location);

            // The bit test keeps the hit only when its location includes the image, label or state
            // image, so indent, plus/minus and empty row space hide the tip.
            if (hitTnfo.Node != null &&
                ((hitTnfo.Location & (TreeViewHitTestLocations.Image | TreeViewHitTestLocations.Label |
                                      TreeViewHitTestLocations.StateImage)) > 0) &&
                !_ResetToolTip)
            {
                if (hitTnfo.Node.Handle.Equals(_ToolTipKey)) return;

                _ToolTipKey = hitTnfo.Node.Handle;
                var args = new IdeFolderNodeToolTipEventArgs(hitTnfo);
                RaiseOnToolTip(this, args);
                if (args.Handled)
                {
                    _ToolTip.Active = true;
                    _ToolTip.ToolTipTitle = args.ToolTipTitle;
                    _ToolTip.ToolTipText = args.ToolTipText;
                }
                else ResetToolTip();
            }
            else ResetToolTip();
        }

        /// <summary>
        /// Clears text and title, deactivates the tooltip and forgets the node, so the next hover
        /// on any node raises IdeFolderToolTip again. It needs _ToolTip created, which
        /// RequestToolTip ensures before calling it.
        /// </summary>
        private void ResetToolTip()
        {
            _ToolTipKey = IntPtr.Zero;
            _ToolTip.ToolTipTitle = null;
            _ToolTip.ToolTipText = null;
            _ToolTip.Active = false;
            _ResetToolTip = false;
        }

        #endregion

        #region IdeFolderRightClick (3 methods)

        public event IdeFolderRightClickEventHandler IdeFolderRightClick
        {
            add => (e_OnRightClick ??= new List<IdeFolderRightClickEventHandler>()).Add(value);
            remove => e_OnRightClick?.Remove(value);
        }

        protected internal void RaiseOnRightClick(object sender, IdeFolderNodeEventArgs e)
        {
            e_OnRightClick?.ForEach(h => h?.Invoke(sender, e));
        }

        #endregion

        #region IdeFolderMouseActions (4 methods)

        /// <summary>
        /// The right-click event receives the node from the mouse down, before the hit node reverts
        /// to the selection. Folders_KeyUp also reaches this handler for the Apps key.
        /// </summary>
        private void Folders_MouseUp(object sender, MouseEventArgs e)
        {
            _DragBox = Rectangle.Empty;
            if (e.Button == MouseButtons.Right) RaiseOnRightClick(this, new IdeFolderNodeEventArgs(e, _HitNode));

            _HitNode = SelNode;
            _HitNodeInfo = SelNodeInfo;
            InitializeRootNode(_SelNode);
        }

        /// <summary>
        /// A drag starts only with the left button held, a drag box armed by a mouse down on a
        /// node, the cursor outside that box and a hit node set. Every other move goes to tooltip
        /// handling, and any pending tooltip reset is cleared afterwards.
        /// </summary>
        private void Folders_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left
                && _DragBox != Rectangle.Empty
                && !_DragBox.Contains(e.X, e.Y)
                && _HitNode != null)
            {
                Folders_ItemDrag(TreeView, new ItemDragEventArgs(MouseButtons.Left, _HitNode));
            }
            else
            {
                RequestToolTip(e);
            }

            _ResetToolTip = false;
        }

        /// <summary>
        /// Arms a drag box centred on the press point and sized by SystemInformation.DragSize: with
        /// a 4×4 drag size and a press at (100, 50), the box spans (98, 48) to (102, 54)... more
        /// exactly, it starts at (98, 48) and is 4 wide and 4 high. Presses on plus/minus or empty
        /// space arm nothing. The hit node and root are updated even when no node was hit.
        /// </summary>
        private void Folders_MouseDown(object sender, MouseEventArgs e)
        {
            var hit = _TreeView.HitTest(e.X, e.Y);
            if (hit.Location != TreeViewHitTestLocations.PlusMinus && hit.Node != null)
            {
                _DragBox = new Rectangle(
                    new Point(e.X - SystemInformation.DragSize.Width / 2,
                        e.Y - SystemInformation.DragSize.Height / 2),
                    SystemInformation.DragSize);
            }
            else
            {
                _DragBox = Rectangle.Empty;
            }

            _HitNode = hit.Node;

            _HitNodeInfo = _HitNode == null ? default : new KeyInfo(_HitNode.Name);
            InitializeRootNode(_HitNode);
        }

        #endregion

        #region IdeFolderBeforeExpand (3 methods)

        public event IdeFolderBeforeExpandEventHandler IdeFolderBeforeExpand
        {
            add => (e_OnBeforeExpand ??= new List<IdeFolderBeforeExpandEventHandler>()).Add(value);
            remove => e_OnBeforeExpand?.Remove(value);
        }

        protected internal void RaiseOnBeforeExpand(object sender, IdeFolderNodeEventArgs e)
        {
            e_OnBeforeExpand?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Unlike Folders_BeforeSelect, nothing from args is copied back into e, so handlers cannot
        /// cancel the tree's expansion through this event.
        /// </summary>
        private void Folders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            var args = new IdeFolderNodeEventArgs(e);
            RaiseOnBeforeExpand(this, args);
        }

        /// <summary>
        /// With expand true the node is really expanded, and the handlers run through the tree's
        /// own BeforeExpand event. With false the handlers are called directly and the node's
        /// expansion state is left unchanged.
        /// </summary>
        public void RaiseOnBeforeExpand(TreeNode node, bool expand = true)
        {
            if (node == null) return;
            if (expand) node.Expand();
            else Folders_BeforeExpand(this,
                new TreeViewCancelEventArgs(node, false, TreeViewAction.Expand));
        }

        #endregion

        #region IdeFolderDoubleClick (3 methods)

        public event IdeFolderNodeClickEventHandler IdeFolderDoubleClick
        {
            add => (e_OnDoubleClick ??= new List<IdeFolderNodeClickEventHandler>()).Add(value);
            remove => e_OnDoubleClick?.Remove(value);
        }

        protected internal void RaiseOnDoubleClick(object sender, IdeFolderNodeEventArgs e)
        {
            e_OnDoubleClick?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Left button only. If a different node is selected, the event is rebuilt for the selected
        /// node, so handlers always see the selection. Selection and hit state are updated, but the
        /// root node is not recomputed here.
        /// </summary>
        private void Folders_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (_TreeView.SelectedNode != null && !ReferenceEquals(e.Node, _TreeView.SelectedNode))
                e = new TreeNodeMouseClickEventArgs(_TreeView.SelectedNode, e.Button, e.Clicks, e.X, e.Y);

            _SelNode = e.Node;
            _SelNodeInfo = new KeyInfo(_SelNode.Name);
            _HitNode = _SelNode;
            _HitNodeInfo = new KeyInfo(_SelNode.Name);

            RaiseOnDoubleClick(this, new IdeFolderNodeEventArgs(e));
        }

        #endregion

        #region IdeFolderClick

        public event IdeFolderNodeClickEventHandler IdeFolderClick
        {
            add => (e_OnClick ??= new List<IdeFolderNodeClickEventHandler>()).Add(value);
            remove => e_OnClick?.Remove(value);
        }

        protected internal void RaiseOnClick(object sender, IdeFolderNodeEventArgs e)
        {
            e_OnClick?.ForEach(h => h?.Invoke(sender, e));
        }

        private void Folders_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Any click, even one filtered out below, marks the tooltip for reset on the next
            // mouse move.
            _ResetToolTip = true;
            // Only left clicks on the label count. Synthetic clicks from RaiseOnNodeClick carry
            // zero clicks and skip the label check.
            if (e.Button != MouseButtons.Left ||
                (e.Clicks > 0 && TreeView.HitTest(e.Location).Location != TreeViewHitTestLocations.Label))
                return;

            // Selection, hit and root state are updated from the clicked node before handlers run,
            // even when the click did not change the tree's selection.
            _SelNode = e.Node;
            _SelNodeInfo = new KeyInfo(_SelNode.Name);
            _HitNode = _SelNode;
            _HitNodeInfo = new KeyInfo(_SelNode.Name);

            InitializeRootNode(_SelNode);
            RaiseOnClick(this, new IdeFolderNodeEventArgs(e));
        }

        /// <summary>
        /// Replays a click on the current selection with zero clicks, so the label hit test is
        /// skipped; with no selection nothing happens.
        /// </summary>
        public void RaiseOnNodeClick()
        {
            if (_SelNode != null)
                Folders_NodeMouseClick(this, new TreeNodeMouseClickEventArgs(_SelNode,
                    MouseButtons.Left, 0, 0, 0));
        }

        public void RaiseOnNodeClick(TreeNode node)
        {
            if (node == null) return;

            // A node that is not yet selected is selected instead, which raises AfterSelect and
            // not Click. This also applies when nothing is selected yet.
            if (node.Equals(_SelNode))
                Folders_NodeMouseClick(this, new TreeNodeMouseClickEventArgs(node,
                    MouseButtons.Left, 0, 0, 0));
            else
                SelNode = node;
        }

        #endregion

        #region IdeFolderAfterSelect

        public event IdeFolderAfterSelectEventHandler IdeFolderAfterSelect
        {
            add => (e_OnAfterSelect ??= new List<IdeFolderAfterSelectEventHandler>()).Add(value);
            remove => e_OnAfterSelect?.Remove(value);
        }

        /// <summary>
        /// The _SuppressEvents check blocks only the public handlers; Folders_AfterSelect has
        /// already updated state, history and nav bar buttons by the time this runs.
        /// </summary>
        protected internal void RaiseOnAfterSelect(object sender, IdeFolderNodeEventArgs e)
        {
            if (_SuppressEvents) return;
            e_OnAfterSelect?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// The order matters: selection and hit state first, then pending window messages, then
        /// root, history and nav bar state, and handlers last, so they see everything already
        /// updated. A null node yields a KeyInfo built from null.
        /// </summary>
        private void Folders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            _HitNode = _SelNode = e.Node;
            _HitNodeInfo = _SelNodeInfo = new KeyInfo(_SelNode?.Name);

            // DoEvents processes queued window messages at this point, so other handlers,
            // including this one, can run before the rest of this method.
            Application.DoEvents();

            InitializeRootNode(_SelNode);
            AddHistory(_SelNode);
            SyncNavBarCmds();

            RaiseOnAfterSelect(this, new IdeFolderNodeEventArgs(e));
        }

        /// <summary>
        /// Climbs Parent links to the top-level node: for a node at Root\A\B the result is Root. A
        /// null node clears both the root node and its KeyInfo.
        /// </summary>
        private void InitializeRootNode(TreeNode node)
        {
            if (node != null)
            {
                _RootNode = node;
                while (_RootNode.Parent != null)
                {
                    _RootNode = _RootNode.Parent;
                }

                _RootNodeInfo = new KeyInfo(_RootNode.Name);
            }
            else
            {
                _RootNode = null;
                _RootNodeInfo = default;
            }
        }

        /// <summary>
        /// Re-runs the full AfterSelect handling for the current selection, provided it still
        /// belongs to this tree. AddHistory skips the duplicate because the newest entry already
        /// has that Name.
        /// </summary>
        public void RaiseOnAfterSelect()
        {
            if (_SelNode == null || !Equals(_TreeView, _SelNode.TreeView)) return;
            Folders_AfterSelect(this, new TreeViewEventArgs(_SelNode));
        }

        /// <summary>
        /// For the current selection the AfterSelect handling is replayed; any other node of this
        /// tree is selected through the tree, which raises AfterSelect itself.
        /// </summary>
        public void RaiseOnAfterSelect(TreeNode node)
        {
            if (node == null || !Equals(_TreeView, node.TreeView)) return;
            if (node.Equals(_SelNode))
                Folders_AfterSelect(this, new TreeViewEventArgs(node));
            else
                SelNode = node;
        }

        #endregion

        #region IdeFolderBeforeSelect (3 methods)

        public event IdeFolderBeforeSelectEventHandler IdeFolderBeforeSelect
        {
            add => (e_OnBeforeSelect ??= new List<IdeFolderBeforeSelectEventHandler>()).Add(value);
            remove => e_OnBeforeSelect?.Remove(value);
        }

        protected internal void RaiseOnBeforeSelect(object sender, IdeFolderNodeEventArgs e)
        {
            e_OnBeforeSelect?.ForEach(h => h?.Invoke(sender, e));
        }

        /// <summary>
        /// Handlers get the pending node together with the currently selected one, and their Cancel
        /// is copied back so they can veto the selection change.
        /// </summary>
        private void Folders_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            var args = new IdeFolderNodeEventArgs(e, _TreeView.SelectedNode);
            RaiseOnBeforeSelect(this, args);
            e.Cancel = args.Cancel;
        }

        #endregion

        #region Other TreeView Events

        /// <summary>
        /// The Apps key is handed to SimulateMenuEvent together with the MouseUp handler, the same
        /// handler that raises IdeFolderRightClick for a right mouse release.
        /// </summary>
        private void Folders_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                _TreeView.SimulateMenuEvent(e, Folders_MouseUp);
            }
        }

        /// <summary>
        /// Runs every 1200 ms while a drag hovers over a node: without Shift it expands a collapsed
        /// node, with Shift it collapses an expanded one, and otherwise it does nothing.
        /// </summary>
        private void ExpandTmr_Tick(object sender, EventArgs e)
        {
            var node = _TreeView.GetNodeAt(_TreeView.PointToClient(Cursor.Position));
            if (node == null) return;

            if (!GdmGlobals.IsShiftPressed && !node.IsExpanded)
            {
                node.Expand();
                return;
            }

            if (GdmGlobals.IsShiftPressed && node.IsExpanded)
            {
                node.Collapse();
            }
        }

        private void Folders_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (e.EscapePressed) e.Action = DragAction.Cancel;
        }

        /// <summary>
        /// Accepts every effect the source allows; Folders_DragOver then narrows it to None for
        /// refused targets.
        /// </summary>
        private void Folders_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.AllowedEffect;
        }

        private void Folders_DragLeave(object sender, EventArgs e)
        {
            ExpandTmr.Enabled = false;
            WinDeclarations.SendMessageByVal(_TreeView.Handle,
                TVM_SELECTITEM, 8, 0);
            InitializeRootNode(_SelNode);
        }

        #endregion

        #endregion

        #region Sort (Comparers) (9 methods)

        /// <summary>
        /// Overloads without a comparer sort with this instance and without children by default; a
        /// null comparer also falls back to this instance.
        /// </summary>
        public void Sort(TreeNodeCollection nodes)
        {
            Sort(nodes, false);
        }

        public void Sort(TreeNodeCollection nodes, bool children)
        {
            Sort(nodes, this, children);
        }

        public void Sort(TreeNodeCollection nodes, IComparer<TreeNode> comparer)
        {
            Sort(nodes, comparer, false);
        }

        /// <summary>
        /// AfterSelect handlers are suppressed for the whole sort, and the finally block turns them
        /// back on even if a comparer throws.
        /// </summary>
        public void Sort(TreeNodeCollection nodes, IComparer<TreeNode> comparer, bool children)
        {
            try
            {
                _SuppressEvents = true;
                nodes.Sort(comparer ?? this, children);
            }
            finally
            {
                _SuppressEvents = false;
            }
        }

        /// <summary>
        /// With no registered comparers, nodes are ordered by Text. Otherwise a registered comparer
        /// is used only when both nodes' KeyInfo.Key are equal (ignoring case) and that key has
        /// one. Two nodes with key K and a comparer for K use it; nodes with keys K and M fall back
        /// to Text order.
        /// </summary>
        int IComparer<TreeNode>.Compare(TreeNode x, TreeNode y)
        {
            if (_Comparers.Count < 1) return _DefComparer.Compare(x, y);
            var kix = new KeyInfo(x.Name);
            var kiy = new KeyInfo(y.Name);

            return String.Compare(kix.Key, kiy.Key, StringComparison.OrdinalIgnoreCase) == 0
                   && _Comparers.ContainsKey(kix.Key)
                ? _Comparers[kix.Key].Compare(x, y)
                : _DefComparer.Compare(x, y);
        }

        /// <summary>
        /// An unknown key returns the Text comparer rather than null, so callers can always compare
        /// with the result.
        /// </summary>
        public IComparer<TreeNode> GetComparer(string key)
        {
            return _Comparers.ContainsKey(key) ? _Comparers[key] : _DefComparer;
        }

        public void AddComparer(KeyRefType type, IComparer<TreeNode> comparer)
        {
            AddComparer(type.ToString(), comparer);
        }

        /// <summary>
        /// A null key or comparer is ignored; an existing comparer for the key is replaced.
        /// </summary>
        public void AddComparer(string key, IComparer<TreeNode> comparer)
        {
            if (key == null || comparer == null) return;
            _Comparers[key] = comparer;
        }

        public void RemoveComparer(KeyRefType type)
        {
            RemoveComparer(type.ToString());
        }

        public void RemoveComparer(string key)
        {
            _Comparers.Remove(key);
        }

        #endregion

        #region Constructors (2)

        protected IdeFolders(TreeView treeView)
            : this(treeView, null, null)
        {
        }

        /// <summary>
        /// Initialize attaches the navigation bar and context menu only when both are given; either
        /// one alone is ignored.
        /// </summary>
        protected IdeFolders(TreeView treeView, TreeNavBar navBar, CommandBar contextMenu)
        {
            Initialize(treeView, navBar, contextMenu);
        }

        /// <summary>
        /// Leaves the instance without a tree; a derived class must call Initialize before using
        /// members that touch the tree.
        /// </summary>
        protected IdeFolders()
        {
            _TreeView = null;
        }

        #endregion

        #region Methods (11)

        public void BeginUpdate()
        {
            _TreeView?.BeginUpdate();
        }

        public void EndUpdate()
        {
            _TreeView?.EndUpdate();
        }

        public void Select()
        {
            _TreeView?.Select();
        }

        protected void Initialize(TreeView treeView)
        {
            Initialize(treeView, null, null);
        }

        /// <summary>
        /// The tree is wired only once, when none is attached yet. The navigation bar and menu are
        /// attached separately, only when both are given and neither is set. So Initialize(tree)
        /// followed by Initialize(tree, bar, menu) skips the tree part and attaches the bar on the
        /// second call.
        /// </summary>
        protected void Initialize(TreeView treeView, TreeNavBar navBar, CommandBar contextMenu)
        {
            if (treeView != null && _TreeView == null)
            {
                _TreeView = treeView;

                // The timer starts disabled; only Folders_DragOver enables it, and drop, leave and
                // hovering off a node disable it.
                ExpandTmr = new Timer {Interval = 1200, Enabled = false};
                ExpandTmr.Tick += ExpandTmr_Tick;

                _TreeView.BeforeSelect += Folders_BeforeSelect;
                _TreeView.AfterSelect += Folders_AfterSelect;
                _TreeView.NodeMouseClick += Folders_NodeMouseClick;
                _TreeView.NodeMouseDoubleClick += Folders_NodeMouseDoubleClick;
                _TreeView.BeforeExpand += Folders_BeforeExpand;
                _TreeView.MouseDown += Folders_MouseDown;
                _TreeView.MouseMove += Folders_MouseMove;
                _TreeView.MouseUp += Folders_MouseUp;
                _TreeView.KeyUp += Folders_KeyUp;

                _TreeView.Enter += Folders_Enter;

                _TreeView.ItemDrag += Folders_ItemDrag;
                _TreeView.DragEnter += Folders_DragEnter;
                _TreeView.DragLeave += Folders_DragLeave;
                _TreeView.DragOver += Folders_DragOver;
                _TreeView.DragDrop += Folders_DragDrop;
                _TreeView.QueryContinueDrag += Folders_QueryContinueDrag;

                _Initialized = true;
            }

            // InitializeNavigationBar reads the tree's font, so this part needs a tree attached by
            // this or an earlier call.
            if (navBar == null || contextMenu == null ||
                _NavBar is not null || _ContextMenu is not null) return;

            _NavBar = navBar;
            _ContextMenu = contextMenu;
            InitializeNavigationBar();
            _NavBar.ButtonClick += NavBar_ButtonClick;
            _NavBar.TextChanged += NavBar_TextChanged;
        }

        /// <summary>
        /// Detaches every handler that Initialize attached and clears the per-key comparers, then
        /// drops the tree, bar and menu so a later Initialize can attach new ones. The key cache,
        /// history list, tooltip and node references are left as they are.
        /// </summary>
        protected void Uninitialize()
        {
            if (ExpandTmr != null)
            {
                ExpandTmr.Tick -= ExpandTmr_Tick;
                ExpandTmr = null;
            }

            if (_NavBar != null)
            {
                _NavBar.TextChanged -= NavBar_TextChanged;
                _NavBar.ButtonClick -= NavBar_ButtonClick;

                _ContextMenu = null;
                _NavBar = null;
            }

            if (_TreeView != null)
            {
                _TreeView.QueryContinueDrag -= Folders_QueryContinueDrag;
                _TreeView.DragDrop -= Folders_DragDrop;
                _TreeView.DragOver -= Folders_DragOver;
                _TreeView.DragLeave -= Folders_DragLeave;
                _TreeView.DragEnter -= Folders_DragEnter;
                _TreeView.ItemDrag -= Folders_ItemDrag;
                _TreeView.Enter -= Folders_Enter;
                _TreeView.KeyUp -= Folders_KeyUp;
                _TreeView.MouseUp -= Folders_MouseUp;
                _TreeView.MouseMove -= Folders_MouseMove;
                _TreeView.MouseDown -= Folders_MouseDown;
                _TreeView.BeforeExpand -= Folders_BeforeExpand;
                _TreeView.NodeMouseDoubleClick -= Folders_NodeMouseDoubleClick;
                _TreeView.NodeMouseClick -= Folders_NodeMouseClick;
                _TreeView.AfterSelect -= Folders_AfterSelect;
                _TreeView.BeforeSelect -= Folders_BeforeSelect;

                _Comparers.Clear();
                _TreeView = null;
            }

            _Initialized = false;
        }

        /// <summary>
        /// Only with a navigation bar: the bar's text font takes the tree's font family and keeps
        /// its own size and style, and the find style is rebuilt from the tree.
        /// </summary>
        protected void UpdateSettings()
        {
            if (_NavBar == null) return;
            _NavBar.TextFont = new Font(TreeView.Font.FontFamily, _NavBar.TextFont.Size, _NavBar.TextFont.Style);
            _FindStyle.Initialize(TreeView);
        }

        #endregion

        #region Properties (7)

        public bool Initialized
        {
            get { return _Initialized; }
        }

        public bool HasContextMenu
        {
            get { return _ContextMenu != null; }
        }

        protected internal CommandBar ContextMenu
        {
            get { return _ContextMenu; }
        }

        public bool HasNavBar
        {
            get { return _NavBar != null; }
        }

        protected internal TreeNavBar NavBar
        {
            get { return _NavBar; }
        }

        protected internal TreeView TreeView
        {
            get { return _TreeView; }
        }

        #endregion
    }
}
