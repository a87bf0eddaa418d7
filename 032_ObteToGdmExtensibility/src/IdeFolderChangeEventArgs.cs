/*
 * Wraps tree view, drag and tooltip event data from WinForms into argument objects that the folder
 * tree passes to handlers, each of which can be marked handled. IdeFolderNodeEventArgs copies the
 * current node, an optional previous node and the mouse position out of whichever WinForms
 * arguments it is built from, and builds KeyInfo values from the node names. IdeDragNodeEventArgs
 * reads a list of URI strings from the drag data when it is built from a DragEventArgs.
 * IdeFolderDragNodeEventArgs adds the dragged node taken from that data and the node under the
 * drop point. IdeFolderNodeToolTipEventArgs collects tooltip text, and appending any text marks it
 * handled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using VariantType = Microsoft.VisualBasic.VariantType;

namespace ObteTo.Gdm.Extensibility
{
    public class IdeFolderNodeEventArgs : HandleableEventArgs
	{
        #region InstanceFieldsMethods
        private readonly TreeViewAction		_Action;
		private readonly TreeNode			_Node;
		private readonly KeyInfo			_NodeInfo;
		private readonly TreeNode			_PrevNode;
		private readonly KeyInfo			_PrevNodeInfo;

		/// <summary>
		/// Default for arguments not built from a mouse event: no node, no button, and zero clicks
		/// and coordinates. X, Y, Clicks and Delta then read 0 instead of failing on a null
		/// reference.
		/// </summary>
		private readonly TreeNodeMouseClickEventArgs _ClickArgs = new TreeNodeMouseClickEventArgs(null, 0, 0, 0, 0);
        #endregion InstanceFieldsMethods

        #region InstancePropertiesMethods
        public KeyInfo NodeInfo => _NodeInfo;

	    public KeyInfo PrevNodeInfo => _PrevNodeInfo;

	    /// <summary>
	    /// Key is empty rather than null when there is no node.
	    /// </summary>
	    public string Key => _Node?.Name ?? string.Empty;

	    public string PrevKey => _PrevNode?.Name ?? string.Empty;

	    /// <summary>
	    /// With no node or no Tag the result is typeof(VariantType), because GetType on the enum
	    /// value Empty returns its enum type. Handlers can compare against that to detect a missing
	    /// node.
	    /// </summary>
	    public Type NodeType => _Node?.Tag?.GetType() ?? VariantType.Empty.GetType();

	    public Type PrevNodeType => _PrevNode?.Tag?.GetType() ?? VariantType.Empty.GetType();

	    public int Y => _ClickArgs.Y;

	    public int X => _ClickArgs.X;

	    public Point Location => _ClickArgs.Location;

	    public int Delta => _ClickArgs.Delta;

	    public int Clicks => _ClickArgs.Clicks;

	    public MouseButtons Button => _ClickArgs.Button;

	    public TreeViewAction Action => _Action;

	    public TreeNode Node => _Node;

	    public TreeNode PrevNode => _PrevNode;

        /// <summary>
        /// Cancelling only sets Handled, so to the caller a cancel looks the same as a handled
        /// result.
        /// </summary>
        protected override void OnCancel()
        {
            Handled = true;
        }
	    #endregion InstancePropertiesMethods

		#region ConstructorsMethods
		/// <summary>
		/// A null node leaves Node and NodeInfo null; the object is still usable and Key reads
		/// empty.
		/// </summary>
		public IdeFolderNodeEventArgs(TreeNode node)
        {
			if (node == null)
			{
				return;
			}

			_Node = node;
			_NodeInfo = new KeyInfo(_Node.Name);
		}

		/// <summary>
		/// Action is kept even when the event carries no node.
		/// </summary>
		public IdeFolderNodeEventArgs(TreeViewEventArgs e)
        {
			if (e == null)
			{
				return;
			}
			_Action = e.Action;

			if (e.Node == null)
			{
				return;
			}

			_Node = e.Node;
			_NodeInfo = new KeyInfo(_Node.Name);
		}

		public IdeFolderNodeEventArgs(TreeViewCancelEventArgs e) : this(e, null)
		{}

		/// <summary>
		/// prevNode is recorded whenever it is not null, whether or not e.Node was set. A null e
		/// returns at once and leaves everything, Action included, at its default.
		/// </summary>
		public IdeFolderNodeEventArgs(TreeViewCancelEventArgs e, TreeNode prevNode)
        {
			if (e == null)
			{
				return;
			}

            _Action = e.Action;
			if (e.Node != null)
			{
				_Node = e.Node;
		        _NodeInfo = new KeyInfo(_Node.Name);
            }

            if (prevNode == null)
            {
                return;
            }

            _PrevNode = prevNode;
		    _PrevNodeInfo = new KeyInfo(_PrevNode.Name);
		}

		public IdeFolderNodeEventArgs(TreeNodeMouseClickEventArgs e)
        {
			if (e == null)
			{
				return;
			}

			// The incoming click arguments are kept as they are, so position, button and clicks
			// come straight from them.
			_ClickArgs = e;
			if (_ClickArgs.Node == null)
			{
				return;
			}

		    _Node = _ClickArgs.Node;
		    _NodeInfo = new KeyInfo(_Node.Name);
		}

		public IdeFolderNodeEventArgs(MouseEventArgs e, TreeNode node)
		{
			if (e != null)
			{
				// Only button, clicks and position are copied. The new arguments get no node and a
				// wheel delta of 0, so Delta reads 0 for arguments built this way.
				_ClickArgs = new TreeNodeMouseClickEventArgs(null, e.Button, e.Clicks, e.X, e.Y);
			}

			if (node == null)
			{
				return;
			}

		    _Node = node;
		    _NodeInfo = new KeyInfo(_Node.Name);
		}
        #endregion ConstructorsMethods
    }

    /// <summary>
    /// AllowedEffect is writable, so a handler can change the effect a drop may have after the
    /// arguments are built.
    /// </summary>
    public class IdeDragNodeEventArgs : HandleableEventArgs
	{
        #region InstanceFieldsMethods
        private readonly DragEventArgs	_DragEventArgs;
		private DataObject				_Data;
		private DragDropEffects			_AllowedEffect;
        /// <summary>
        /// Stays null unless InitDragData found URI strings in the drag data.
        /// </summary>
        private StringCollection _Uris;
        #endregion InstanceFieldsMethods

        #region InstancePropertiesMethods
        public StringCollection DragUris => _Uris;

	    public bool HasDragUris => _Uris != null && _Uris.Count > 0;

	    public DragDropEffects AllowedEffect
		{
			get
			{
				return _AllowedEffect;
			}
			set
			{
				_AllowedEffect = value;
			}
		}

	    /// <summary>
	    /// Checks the field directly, so asking HasData never creates the empty DataObject that the
	    /// Data getter makes on first read.
	    /// </summary>
	    public bool HasData => _Data != null && _Data.GetFormats().Length > 0;

        public DataObject Data => _Data ?? (_Data = new DataObject());

	    public DragEventArgs DragEventArgs => _DragEventArgs;

	    /// <summary>
	    /// Resets DragUris, then looks for a string sequence first and a single string second. For
	    /// a sequence, all items are kept only if the first one passes UriBase.IsUri; the rest are
	    /// not checked. A single string is split by UriBase.SplitUris. Any exception is logged and
	    /// swallowed, and DragUris stays null because it is assigned only after the collection is
	    /// built.
	    /// </summary>
	    protected internal void InitDragData(IDataObject data)
        {
            _Uris = null;

            if (data == null)
            {
                return;
            }

            try
            {
                if (data.GetDataPresent(typeof (IEnumerable<string>)))
                {
                    var uris = (data.GetData(typeof (IEnumerable<string>)) as IEnumerable<string>).ToArray();
                    if (uris.Length > 0 && UriBase.IsUri(uris.First()))
                    {
                        _Uris = new StringCollection(uris.AsEnumerable());
                    }
                }
                else if (data.GetDataPresent(typeof (string)))
                {
                    _Uris = new StringCollection(UriBase.SplitUris(data.GetData(typeof(string)) as string));
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "IdeDragNodeEventArgs.InitDragData");
            }
        }

        protected override void OnCancel()
        {
            Handled = true;
        }
        #endregion InstancePropertiesMethods

        #region ConstructorsMethods
        /// <summary>
        /// For cases with no DragEventArgs, such as the start of a drag. DragEventArgs stays null
        /// and no URIs are read.
        /// </summary>
        public IdeDragNodeEventArgs(DragDropEffects allowedEffect)
		{
			_AllowedEffect = allowedEffect;
		}

		/// <summary>
		/// A null e leaves AllowedEffect at its default and DragEventArgs null.
		/// </summary>
		public IdeDragNodeEventArgs(DragEventArgs e)
        {
            if (e == null)
            {
                return;
            }

		    _DragEventArgs = e;
		    _AllowedEffect = _DragEventArgs.AllowedEffect;

            InitDragData(_DragEventArgs.Data);
        }
        #endregion ConstructorsMethods
    }

    public class IdeFolderDragNodeEventArgs : IdeDragNodeEventArgs
	{
        #region InstanceFieldsMethods
        private readonly TreeNode	_DragNode;
		private readonly TreeNode	_DropNode;
		private readonly KeyInfo	_DragNodeInfo;
		private readonly KeyInfo	_DropNodeInfo;
        #endregion InstanceFieldsMethods

        #region InstancePropertiesMethods
        public bool HasDropNode => _DropNode != null;

	    public TreeNode DropNode => _DropNode;

	    public bool HasDragNode => _DragNode != null;

	    public TreeNode DragNode => _DragNode;

	    public string DropKey => _DropNode?.Name ?? string.Empty;

	    public KeyInfo DropNodeInfo => _DropNodeInfo;

	    public Type DropNodeType => _DropNode?.Tag?.GetType() ?? VariantType.Empty.GetType();

	    public string DragKey => _DragNode?.Name ?? string.Empty;

	    public KeyInfo DragNodeInfo => _DragNodeInfo;

	    public Type DragNodeType => _DragNode?.Tag?.GetType() ?? VariantType.Empty.GetType();

	    #endregion InstancePropertiesMethods

		#region ConstructorsMethods
		/// <summary>
		/// The dragged item is kept only if it is a TreeNode; any other item type leaves DragNode
		/// and DragNodeInfo null.
		/// </summary>
		public IdeFolderDragNodeEventArgs(ItemDragEventArgs e, DragDropEffects allowedEffect) : base(allowedEffect)
		{
			_DragNode = e.Item as TreeNode;
			if (_DragNode != null)
			{
				_DragNodeInfo = new KeyInfo(_DragNode.Name);
			}
		}

		public IdeFolderDragNodeEventArgs(DragEventArgs e, TreeNode dropNode) : base(e)
		{
            // The dragged node is found by type in the drag data, so it is present only when the
            // drag source stored a TreeNode in the data object.
            _DragNode = e.Data.GetData(typeof(TreeNode)) as TreeNode;
			if (_DragNode != null)
			{
				_DragNodeInfo = new KeyInfo(_DragNode.Name);
			}

			// dropNode may be null, for example when the pointer is over no node; HasDropNode
			// reports that case.
			_DropNode = dropNode;
			if (_DropNode != null)
			{
				_DropNodeInfo = new KeyInfo(_DropNode.Name);
			}
		}
        #endregion ConstructorsMethods
    }

    public class IdeFolderNodeToolTipEventArgs : HandleableEventArgs
	{
        #region InstanceFieldsMethods
        private readonly TreeNode				_Node;
		private readonly KeyInfo				_NodeInfo;
		private readonly TreeViewHitTestLocations _Location;
		private string							_ToolTipTitle;
		/// <summary>
		/// Starts with room for 1024 characters and grows as needed. Whether any text has been
		/// written decides Handled.
		/// </summary>
		private readonly System.Text.StringBuilder	_ToolTipText = new System.Text.StringBuilder(1024);
        #endregion InstanceFieldsMethods

        #region InstanceMethods
        /// <summary>
        /// Once the text is non-empty, Handled turns true and stays true; only Clear sets it back
        /// to false.
        /// </summary>
        public void Append(string value)
		{
			_ToolTipText.Append(value);
			if (!Handled)
			{
				Handled = _ToolTipText.Length > 0;
			}
		}
		/// <summary>
		/// AppendLine always adds a line break, so even an empty value makes the text non-empty and
		/// marks the arguments handled.
		/// </summary>
		public void AppendLine(string value)
		{
			_ToolTipText.AppendLine(value);
			if (!Handled)
			{
				Handled = _ToolTipText.Length > 0;
			}
		}
		public void AppendLine(string name, string value)
		{
			AppendLine(name, value, true);
		}
		/// <summary>
		/// With skip true, a value that is empty or blank after Strings.Trim is left out. For
		/// example, AppendLine("Size", " ") writes nothing, while passing skip as false writes
		/// "Size:  " followed by a line break.
		/// </summary>
		public void AppendLine(string name, string value, bool skip)
		{
			if (!string.IsNullOrEmpty(Strings.Trim(value)) || !skip)
			{
				AppendLine(name + ": " + value);
			}
		}
		public void Clear()
		{
			_ToolTipText.Clear();
			Handled = false;
		}
        #endregion InstanceMethods

        #region InstancePropertiesMethods
        public string ToolTipTitle
		{
			get
			{
				return _ToolTipTitle;
			}
			set
			{
				_ToolTipTitle = value;
			}
		}

		public string ToolTipText
		{
			get
			{
				return _ToolTipText.ToString();
			}
			// Setting replaces the text but does not reset Handled. Setting an empty string after
			// text was added therefore keeps Handled true; use Clear to reset both.
			set
			{
				_ToolTipText.Clear();
				Append(value);
			}
		}

	    public TreeViewHitTestLocations  Location => _Location;

	    public KeyInfo NodeInfo => _NodeInfo;

	    public string Key => _Node?.Name ?? string.Empty;

	    public Type NodeType => _Node?.Tag?.GetType() ?? VariantType.Empty.GetType();

	    public TreeNode Node => _Node;

	    protected override void OnCancel()
        {
            Handled = true;
        }
        #endregion InstancePropertiesMethods

        #region ConstructorsMethods
        /// <summary>
        /// Takes the node and hit location from a tree view hit test.
        /// </summary>
        public IdeFolderNodeToolTipEventArgs(TreeViewHitTestInfo info) : this(info.Node, info.Location)
		{}

		public IdeFolderNodeToolTipEventArgs(TreeNode node, TreeViewHitTestLocations location)
        {
			_Location = location;
			_Node = node;
			if (_Node != null)
			{
				_NodeInfo = new KeyInfo(_Node.Name);
			}
		}
        #endregion ConstructorsMethods
    }
}
