/*
 * Extension methods for a flow-graph control, an image-manager icon collection and WinForms tree
 * views. The tree-view helpers are layered so that selecting or removing a node goes through
 * FindNode, and FindNode takes the first match from FindNodes, with key matching done by
 * KeyInfo.Compare. Check-box helpers mix the managed Checked property with raw tree-view messages,
 * because the managed API only models two check states. Tree view and collection overloads forward
 * to the TreeNodeCollection or IEnumerable overload, so matching behaviour lives in one place per
 * key kind.
 */
using AxQuaroNix;
using ObteTo.Gdm.Core;
using Ixbetia;
using Ixbetia.WinAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using TreeView = System.Windows.Forms.TreeView;
using QuaroNix;
using XtremeSuiteControls;

namespace ObteTo.Gdm
{
	#region Type Extensions

	public static partial class GdmExtensions
	{
		#region AxFlowGraph

		public static FlowGraphConnection AddConnection(this FlowGraphConnections control, FlowGraphConnectionPoint input, FlowGraphConnectionPoint output)
		{
			// The connection is created empty by the collection and only then linked, so the
			// returned object is already part of the collection when its points are set.
			var conection = control.AddConnection();

			conection.InputPoint = input;
			conection.OutputPoint = output;

			return conection;
		}

		public static FlowGraphNode FindNode(this FlowGraphNodes control, string caption)
		{
			// Matching is ordinal and case-insensitive; the first node in collection order wins,
			// and null is returned when nothing matches.
			return control.Cast<FlowGraphNode>().FirstOrDefault(node => string.Compare(node.Caption, caption, StringComparison.OrdinalIgnoreCase) == 0);
		}

		public static FlowGraphNode FindNode(this FlowGraphNodes control, string caption, int imageIndex)
		{
			return control.Cast<FlowGraphNode>().FirstOrDefault(node => string.Compare(node.Caption, caption, StringComparison.OrdinalIgnoreCase) == 0 && node.ImageIndex == imageIndex);
		}

		public static FlowGraphNode FindNode(this FlowGraphNodes control, int id, int imageIndex)
		{
			return control.Cast<FlowGraphNode>().FirstOrDefault(node => node.Id == id && node.ImageIndex == imageIndex);
		}

		public static void ClearAll(this AxFlowGraph control)
		{
			// Pages are cleared before they are removed, so their connections, nodes and groups
			// are emptied first and the undo history is reset.
			Clear(control);
			control.Pages.RemoveAll();
		}

		public static void Clear(this AxFlowGraph control)
		{
			foreach (FlowGraphPage fgp in control.Pages)
				Clear(fgp);

			// The view is reset after every page is cleared, so the undo history cannot hold steps
			// that refer to removed items.
			ResetView(control);
		}

		public static void ResetView(this AxFlowGraph control)
		{
			control.UndoManager.Clear();

			// Layout is skipped when there is no active page or it has no nodes, so an empty graph
			// is never repositioned or arranged.
			if (control.ActivePage == null || control.ActivePage.Nodes.Count < 1)
				return;

			control.Reposition();
			control.Arrange();
		}

		public static void Clear(this FlowGraphPage control)
		{
			try
			{
				// Connections go first, then nodes, then groups; if one removal throws, the later
				// collections are left as they were and the exception is only logged.
				control.Connections.RemoveAll();
				control.Nodes.RemoveAll();
				control.Groups.RemoveAll();
			}
			catch (Exception ex)
			{
				Logger.Add(ex, "GdmExtensions_Clear(FlowGraphPage)");
			}
		}

		#endregion //AxFlowGraph

		#region IImageManagerIcons

		public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id)
		{
			AddIcon(icons, picture, id, ImageSize.Automatic, XTPImageState.xtpImageNormal);
		}

		public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, ImageSize size)
		{
			AddIcon(icons, picture, id, size, XTPImageState.xtpImageNormal);
		}

		public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, ImageSize size, XTPImageState state)
		{
			if (picture == null)
				return;

			// Automatic registers the same icon twice under one id, once at the 16x16 size and
			// once at the 32x32 size, so the manager has both sizes to choose from.
			if (size == ImageSize.Automatic)
			{
				AddIcon(icons, picture, id, GetSize(ImageSize.Image16x16), state);
				AddIcon(icons, picture, id, GetSize(ImageSize.Image32x32), state);
			}
			else
				AddIcon(icons, picture, id, GetSize(size), state);
		}

		public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, Size size)
		{
			AddIcon(icons, picture, id, size, XTPImageState.xtpImageNormal);
		}

		public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, Size size, XTPImageState state)
		{
			// The picture is passed through ToIcon at the requested size before it is registered,
			// and a null picture stays null and is ignored further down.
			AddIcon(icons, picture != null ? ToIcon(picture, size, true) : null, id, state);
		}

		public static void AddIcon(this IImageManagerIcons icons, Icon picture, int id, XTPImageState state)
		{
			if (picture != null)
				icons.AddIcon(picture.Handle.ToInt32(), id, state);
		}

		public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id)
		{
			AddBitmap(icons, picture, id, XTPImageState.xtpImageNormal, true);
		}

		public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id, XTPImageState state)
		{
			AddBitmap(icons, picture, id, state, true);
		}

		public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, int id, XTPImageState state, bool alpha)
		{
			// GetHbitmap creates a new GDI bitmap from the managed Bitmap on every call, and that
			// handle is what the manager receives.
			if (picture != null)
				icons.AddBitmap(picture.GetHbitmap().ToInt32(), id, state, alpha);
		}

		public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids)
		{
			AddBitmap(icons, picture, ids, XTPImageState.xtpImageNormal, true);
		}

		public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XTPImageState state)
		{
			AddBitmap(icons, picture, ids, state, true);
		}

		public static void AddBitmap(this IImageManagerIcons icons, Bitmap picture, IEnumerable<int> ids, XTPImageState state, bool alpha)
		{
			// One bitmap is registered for several ids in a single call to the manager.
			if (picture != null)
				icons.AddBitmap(picture.GetHbitmap().ToInt32(), ids, state, alpha);
		}

		#endregion //IImageManagerIcons

		#region TreeView

		public static void SelectNode(this TreeView control, string key)
		{
			SelectNode(control, FindNode(control, key));
		}

		public static void SelectNode(this TreeView control, string key, KeyRefPart parts)
		{
			SelectNode(control, FindNode(control, key, parts));
		}

		public static void SelectNode(this TreeView control, KeyRefType refType)
		{
			SelectNode(control, FindNode(control, refType));
		}

		public static void SelectNode(this TreeView control, KeyInfo ki)
		{
			SelectNode(control, FindNode(control, ki));
		}

		public static void SelectNode(this TreeView control, KeyInfo ki, KeyRefPart parts)
		{
			SelectNode(control, FindNode(control, ki, parts));
		}

		public static void SelectNode(this TreeView control, TreeNode node)
		{
			// A null node or a node that belongs to a different tree view is ignored, so a failed
			// lookup leaves the current selection unchanged.
			if (node == null || !control.Equals(node.TreeView))
				return;

			control.SelectedNode = node;
			// EnsureVisible expands collapsed ancestors and scrolls, so the newly selected node is
			// on screen.
			node.EnsureVisible();
		}

		public static bool IsPartialNode(this TreeNode node)
		{
			// A partial node has exactly one child with empty text, the placeholder that
			// AddPartialNode creates so a node shows an expand button before its real children are
			// loaded.
			return node.GetNodeCount(false) == 1 && string.IsNullOrEmpty(node.FirstNode.Text);
		}

		public static void AddPartialNode(this TreeNode parent, bool expand = false)
		{
			// Any existing children are discarded, so the placeholder is always the only child.
			parent.Nodes.Clear();
			parent.Nodes.Add(string.Empty);

			if (expand)
				parent.Expand();
		}

		public static void ForceExpand(this TreeNode parent)
		{
			// The placeholder gives Expand a child to open, and it is removed again right after,
			// which also removes any children that were there before.
			AddPartialNode(parent);
			parent.Expand();
			parent.Nodes.Clear();
		}

		public static bool IsTreeNodeClicked(this TreeView control)
		{
			var ptPos = control.PointToClient(Cursor.Position);
			var hitTest = control.HitTest(ptPos.X, ptPos.Y);
			// Only a hit on the label counts; clicks on the icon, indent, plus/minus button or
			// empty space return false.
			return hitTest.Location == TreeViewHitTestLocations.Label;
		}

		public static void RemoveNode(this TreeView control, string key, bool children = true)
		{
			RemoveNode(control.Nodes, key, children);
		}

		public static void RemoveNode(this TreeNode parent, string key, bool children = true)
		{
			RemoveNode(parent.Nodes, key, children);
		}

		public static void RemoveNode(this TreeNodeCollection nodes, string key, bool children = true)
		{
			// Only the first match is removed; when no node matches, nothing happens.
			FindNode(nodes, key, children)?.Remove();
		}

		public static void RemoveNode(this TreeView control, string key, KeyRefPart parts, bool children = true)
		{
			RemoveNode(control.Nodes, key, parts, children);
		}

		public static void RemoveNode(this TreeNode parent, string key, KeyRefPart parts, bool children = true)
		{
			RemoveNode(parent.Nodes, key, parts, children);
		}

		public static void RemoveNode(this TreeNodeCollection nodes, string key, KeyRefPart parts, bool children = true)
		{
			FindNode(nodes, key, parts, children)?.Remove();
		}

		public static void RemoveNode(this TreeView control, KeyRefType refType, bool children = true)
		{
			RemoveNode(control.Nodes, refType, children);
		}

		public static void RemoveNode(this TreeNode parent, KeyRefType refType, bool children = true)
		{
			RemoveNode(parent.Nodes, refType, children);
		}

		public static void RemoveNode(this TreeNodeCollection nodes, KeyRefType refType, bool children = true)
		{
			FindNode(nodes, refType, children)?.Remove();
		}

		public static void RemoveNode(this TreeView control, KeyInfo ki, bool children = true)
		{
			RemoveNode(control.Nodes, ki, children);
		}

		public static void RemoveNode(this TreeNode parent, KeyInfo ki, bool children = true)
		{
			RemoveNode(parent.Nodes, ki, children);
		}

		public static void RemoveNode(this TreeNodeCollection nodes, KeyInfo ki, bool children = true)
		{
			FindNode(nodes, ki, children)?.Remove();
		}

		public static void RemoveNode(this TreeView control, KeyInfo ki, KeyRefPart parts, bool children = true)
		{
			RemoveNode(control.Nodes, ki, parts, children);
		}

		public static void RemoveNode(this TreeNode parent, KeyInfo ki, KeyRefPart parts, bool children = true)
		{
			RemoveNode(parent.Nodes, ki, parts, children);
		}

		public static void RemoveNode(this TreeNodeCollection nodes, KeyInfo ki, KeyRefPart parts, bool children = true)
		{
			FindNode(nodes, ki, parts, children)?.Remove();
		}

		public static void SimulateMenuEvent(this TreeView control, KeyEventArgs e, Action<object, MouseEventArgs> action)
		{
			// Only the key value 0x5D with a selected node continues; any other key leaves the
			// cursor and the tree untouched.
			if (e.KeyValue != 0x5D || control.SelectedNode == null)
				return;

			var rect = control.SelectedNode.Bounds;
			var pt = rect.Location;
			pt = control.PointToScreen(pt);
			// The real mouse cursor is moved to 18 pixels left of the node's bounds and down to
			// its bottom row, e.g. bounds with Top 40 and Bottom 56 move it down by 15 pixels.
			pt.X -= 18;
			pt.Y += rect.Bottom - rect.Top - 1;
			Cursor.Position = pt;

			// The point is converted back to client coordinates so the handler gets the same kind
			// of position as a real right click, with one click and no wheel delta.
			pt = control.PointToClient(Cursor.Position);
			action(control, new MouseEventArgs(MouseButtons.Right, 1, pt.X, pt.Y, 0));
		}

		public static TreeViewHitTestInfo HitTest(this TreeView control)
		{
			var pt = control.PointToClient(Cursor.Position);
			// The hit test uses the current cursor position, so it describes the cursor location
			// and not necessarily the last click.
			return control.HitTest(pt.X, pt.Y);
		}

		public static void BeginUpdate(this IEnumerable<TreeView> controls)
		{
			// BeginUpdate is called on every control in the sequence; each one needs a matching
			// EndUpdate call for it to repaint.
			controls.ForEach(ctl => ctl.BeginUpdate());
		}

		public static void EndUpdate(this IEnumerable<TreeView> controls)
		{
			controls.ForEach(ctl => ctl.EndUpdate());
		}

		#endregion //TreeView

		#region TreeView CheckBoxes

		#region Get/Set Checked

		public static TreeNode[] GetCheckedNodes(this TreeView control)
		{
			return GetCheckedNodes(control.Nodes);
		}

		public static TreeNode[] GetCheckedNodes(this TreeNode node)
		{
			return GetCheckedNodes(node.Nodes);
		}

		public static TreeNode[] GetCheckedNodes(this TreeNodeCollection nodes)
		{
			var cks = new List<TreeNode>(50);
			// The walk is depth-first and pre-order, so a checked parent comes before its checked
			// descendants in the result, and nodes at every depth are included.
			void AddCheckedNodes(IEnumerable lst)
			{
				foreach (TreeNode tn in lst)
				{
					if (tn.Checked)
						cks.Add(tn);

					if (tn.Nodes.Count > 0)
						AddCheckedNodes(tn.Nodes);
				}
			};

			AddCheckedNodes(nodes);

			return cks.ToArray();
		}

		public static int GetCheckedNodesCount(this TreeView control, bool children = true)
		{
			return GetCheckedNodesCount(control.Nodes, children);
		}

		public static int GetCheckedNodesCount(this TreeNode node, bool children = true)
		{
			// The count is taken over the node's parent's children, i.e. the node and its
			// siblings; only a root node has its own children counted instead.
			if (node.Parent != null)
				node = node.Parent;

			return GetCheckedNodesCount(node.Nodes, children);
		}

		public static int GetCheckedNodesCount(this TreeNodeCollection nodes, bool children = true)
		{
			int selCount = 0;

			// With children set, descendants at every depth are counted; without it, only the
			// direct members of the collection are counted.
			if (children)
			{
				foreach (TreeNode tn in nodes)
				{
					if (tn.Checked)
						selCount++;

					if (tn.Nodes.Count > 0)
						GetCheckedNodesCount(tn, ref selCount);
				}
			}
			else
				selCount += nodes.Cast<TreeNode>().Count(tn => tn.Checked);

			return selCount;
		}

		/// <summary>
		/// The count is carried by ref through the recursion, so every level adds to one running
		/// total.
		/// </summary>
		private static void GetCheckedNodesCount(TreeNode node, ref int selCount)
		{
			foreach (TreeNode tn in node.Nodes)
			{
				if (tn.Checked)
					selCount++;

				if (tn.Nodes.Count > 0)
					GetCheckedNodesCount(tn, ref selCount);
			}
		}

		private static int GetAdjacentCheckedNodesCount(TreeNode node)
		{
			int count = 0;
			// Only the direct children of the given node are counted, walked from FirstNode
			// through NextNode; grandchildren are not looked at.
			node = node.FirstNode;

			while (node != null)
			{
				if (node.Checked)
					count++;

				node = node.NextNode;
			}

			return count;
		}

		public static void SetNodesCheckedState(this TreeNode node, bool state, DirectionMethod direction = DirectionMethod.Down)
		{
			SetNodesCheckedState(node, state ? CheckState.Checked : CheckState.Unchecked, direction);
		}

		public static void SetNodesCheckedState(this TreeNode node, CheckState state, DirectionMethod direction = DirectionMethod.Down)
		{
			// The helper sets the node itself and then each child, recursing into every child that
			// has children, so the whole subtree ends in the same state.
			void SetChildNodesState(TreeNode pn)
			{
				SetCheckedState(pn, state);
				foreach (TreeNode nd in pn.Nodes)
				{
					SetCheckedState(nd, state);

					if (nd.Nodes.Count > 0)
						SetChildNodesState(nd);
				}
			};

			switch (direction)
			{
				case DirectionMethod.Up:
					// Up starts at the parent; the node itself is not changed in this direction.
					node = node.Parent;
					while (node != null)
					{
						// When unchecking, the walk stops at the first ancestor that still has a
						// checked direct child, so that ancestor and everything above it stay
						// checked; checking or setting indeterminate reaches the root.
						if (state == CheckState.Unchecked && GetAdjacentCheckedNodesCount(node) > 0)
							break;

						SetCheckedState(node, state);
						node = node.Parent;
					}
					break;

				case DirectionMethod.Down:
					SetChildNodesState(node);
					break;

				case DirectionMethod.UpDown:
					// Ancestors are updated first, while the node still has its old state, and
					// then the node and its subtree are set.
					SetNodesCheckedState(node, state, DirectionMethod.Up);
					SetChildNodesState(node);
					break;
			}
		}

		public static CheckState GetCheckedState(this TreeNode node)
		{
			var tvi = new TVITEM
			{
				mask = (uint)TreeViewNodeSettings.TVIF_HANDLE | (uint)TreeViewNodeSettings.TVIF_STATE,
				hItem = node.Handle,
				stateMask = (uint)TreeViewNodeSettings.TVIS_STATEIMAGEMASK,
			};
			WinDeclarations.SendMessage(node.TreeView.Handle, (uint)TreeViewMessages.TVM_GETITEM, 0, ref tvi);
			// The state image index sits in bits 12 to 15 of the item state; subtracting one maps
			// index 1, 2, 3 to Unchecked, Checked, Indeterminate, e.g. 0x2000 gives 2 - 1 = 1,
			// Checked, while an item with no state image gives (CheckState)-1.
			return (CheckState)((tvi.state >> 12) - 1);
		}

		public static void SetCheckedState(this TreeNode node, CheckState state)
		{
			// Indeterminate has no equivalent in the boolean Checked property, so it is written as
			// state image index 3, i.e. 3 << 12, straight to the native item; it needs a third
			// state image, from EnableTriStateCheckBoxes or SetStateImageList, to be shown.
			if (state == CheckState.Indeterminate)
			{
				var tvi = new TVITEM
				{
					mask = (uint)TreeViewNodeSettings.TVIF_HANDLE | (uint)TreeViewNodeSettings.TVIF_STATE,
					hItem = node.Handle,
					stateMask = (uint)TreeViewNodeSettings.TVIS_STATEIMAGEMASK,
					state = ((int)state + 1) << 12
				};
				WinDeclarations.SendMessage(node.TreeView.Handle, (uint)TreeViewMessages.TVM_SETITEM, 0, ref tvi);
			}
			else
				node.Checked = state == CheckState.Checked;
		}

		public static void EnableTriStateCheckBoxes(this TreeView control, bool state)
		{
			// The first argument is the mask and the second the value, so only the partial check
			// box style is switched and other extended styles keep their setting.
			WinDeclarations.SendMessage(control.Handle, (uint)TreeViewMessages.TVM_SETEXTENDEDSTYLE,
				(IntPtr)(int)TreeViewStylesExtended.TVS_EX_PARTIALCHECKBOXES, (IntPtr)(state ? (int)TreeViewStylesExtended.TVS_EX_PARTIALCHECKBOXES : 0));
		}

		public static void SetStateImageList(this TreeView control, ImageList imageList)
		{
			// A null list sends a zero handle, which removes the current list instead of leaving
			// it in place.
			WinDeclarations.SendMessage(control.Handle, (uint)TreeViewMessages.TVM_SETIMAGELIST, 2, imageList != null ? imageList.Handle : IntPtr.Zero);
		}

		#endregion //Get/Set Checked

		#endregion //TreeView CheckBoxes

		#region TreeNode

		public static string GetFullKeyPath(this TreeNode node)
		{
			return GetFullKeyPath(node, '\\');
		}

		public static string GetFullKeyPath(this TreeNode node, char separator)
		{
			var path = new StringBuilder(1024);
			while (node != null)
			{
				// Each step puts the separator and the node's Name in front while walking up to
				// the root, e.g. root A with child B gives \A\B, and the leading separator is
				// removed below to leave A\B; a null node gives an empty string.
				path.Insert(0, separator + node.Name);
				node = node.Parent;
			}

			if (path.Length > 0)
				path.Remove(0, 1);

			return path.ToString();
		}

		public static string GetFullPath(this TreeNode node)
		{
			return GetFullPath(node, '\\');
		}

		public static string GetFullPath(this TreeNode node, char separator)
		{
			var path = new StringBuilder(1024);
			while (node != null)
			{
				// Same construction as GetFullKeyPath but from Text, with any separator character
				// and without relying on the tree view's PathSeparator.
				path.Insert(0, separator + node.Text);
				node = node.Parent;
			}

			if (path.Length > 0)
				path.Remove(0, 1);

			return path.ToString();
		}

		public static bool IsChildOf(this TreeNode node, TreeNode parent)
		{
			// True for any descendant at any depth, not just a direct child; a null parent returns
			// false.
			return parent != null && IsParentOf(parent, node);
		}

		public static bool IsParentOf(this TreeNode node, TreeNode child)
		{
			if (child == null || child.Parent == null)
				return false;

			var parent = child.Parent;
			// The walk starts at the child's parent, so a node is never treated as its own parent.
			while (parent != null)
			{
				if (parent.Equals(node))
					return true;

				parent = parent.Parent;
			}

			return false;
		}

		public static TreeNode GetRootNode(this TreeNode node)
		{
			TreeNode parent = node;
			// A null node returns null; otherwise the topmost ancestor is returned, or the node
			// itself when it has no parent.
			while (parent != null && parent.Parent != null)
				parent = parent.Parent;

			return parent;
		}

		public static TreeNode FindParent(this TreeNode node, KeyInfo ki, KeyRefPart parts)
		{
			// None and All fall back to comparing against the full key from GetKey, the same as
			// the overload without parts.
			if (parts == KeyRefPart.None || parts == KeyRefPart.All)
				return FindParent(node, ki.GetKey());

			return FindParent(node, tn => KeyInfo.Compare(new KeyInfo(tn.Name), ki, parts));
		}

		public static TreeNode FindParent(this TreeNode node, KeyInfo ki)
		{
			return FindParent(node, ki.GetKey());
		}

		public static TreeNode FindParent(this TreeNode node, string key)
		{
			return FindParent(node, tn => KeyInfo.Compare(tn.Name, key));
		}

		public static TreeNode FindParent(this TreeNode node, KeyRefType refType)
		{
			return FindParent(node, tn => KeyInfo.Compare(tn.Name, refType));
		}

		public static TreeNode FindParent(this TreeNode node, Func<TreeNode, bool> predicate)
		{
			// Only ancestors are tested, nearest first; the starting node is never matched, and
			// null is returned when no ancestor matches.
			for (var tn = node.Parent; tn != null; tn = tn.Parent)
				if (predicate(tn))
					return tn;

			return null;
		}

		#region FindNode/FindNodes

		#region TreeNodeCollection

		public static TreeNode FindNode(this TreeView control, string key, bool children = true)
		{
			return FindNode(control.Nodes, key, children);
		}

		public static TreeNode FindNode(this TreeNode parent, string key, bool children = true)
		{
			return FindNode(parent.Nodes, key, children);
		}

		public static TreeNode FindNode(this TreeNodeCollection nodes, string key, bool children = true)
		{
			return FindNode(nodes.Cast<TreeNode>(), key, children);
		}

		public static TreeNode FindNode(this IEnumerable<TreeNode> nodes, string key, bool children = true)
		{
			// The first node that FindNodes yields wins, and null comes back when nothing matches.
			return FindNodes(nodes, tn => KeyInfo.Compare(tn.Name, key), children).FirstOrDefault();
		}

		public static TreeNode FindNode(this TreeView control, string key, KeyRefPart parts, bool children = true)
		{
			return FindNode(control.Nodes, key, parts, children);
		}

		public static TreeNode FindNode(this TreeNode parent, string key, KeyRefPart parts, bool children = true)
		{
			return FindNode(parent.Nodes, key, parts, children);
		}

		public static TreeNode FindNode(this TreeNodeCollection nodes, string key, KeyRefPart parts, bool children = true)
		{
			return FindNode(nodes.Cast<TreeNode>(), key, parts, children);
		}

		public static TreeNode FindNode(this IEnumerable<TreeNode> nodes, string key, KeyRefPart parts, bool children = true)
		{
			return FindNodes(nodes, tn => KeyInfo.Compare(tn.Name, key, parts), children).FirstOrDefault();
		}

		public static TreeNode FindNode(this TreeView control, KeyRefType refType, bool children = true)
		{
			return FindNode(control.Nodes, refType, children);
		}

		public static TreeNode FindNode(this TreeNode parent, KeyRefType refType, bool children = true)
		{
			return FindNode(parent.Nodes, refType, children);
		}

		public static TreeNode FindNode(this TreeNodeCollection nodes, KeyRefType refType, bool children = true)
		{
			return FindNode(nodes.Cast<TreeNode>(), refType, children);
		}

		public static TreeNode FindNode(this IEnumerable<TreeNode> nodes, KeyRefType refType, bool children = true)
		{
			return FindNodes(nodes, tn => KeyInfo.Compare(tn.Name, refType), children).FirstOrDefault();
		}

		public static TreeNode FindNode(this TreeView control, KeyInfo ki, bool children = true)
		{
			return FindNode(control.Nodes, ki, children);
		}

		public static TreeNode FindNode(this TreeNode parent, KeyInfo ki, bool children = true)
		{
			return FindNode(parent.Nodes, ki, children);
		}

		public static TreeNode FindNode(this TreeNodeCollection nodes, KeyInfo ki, bool children = true)
		{
			return FindNode(nodes.Cast<TreeNode>(), ki, children);
		}

		public static TreeNode FindNode(this IEnumerable<TreeNode> nodes, KeyInfo ki, bool children = true)
		{
			// KeyInfo lookups go through the KeyInfo overloads of FindNodes rather than a
			// predicate built here.
			return FindNodes(nodes, ki, children).FirstOrDefault();
		}

		public static TreeNode FindNode(this TreeView control, KeyInfo ki, KeyRefPart parts, bool children = true)
		{
			return FindNode(control.Nodes, ki, parts, children);
		}

		public static TreeNode FindNode(this TreeNode parent, KeyInfo ki, KeyRefPart parts, bool children = true)
		{
			return FindNode(parent.Nodes, ki, parts, children);
		}

		public static TreeNode FindNode(this TreeNodeCollection nodes, KeyInfo ki, KeyRefPart parts, bool children = true)
		{
			return FindNode(nodes.Cast<TreeNode>(), ki, parts, children);
		}

		public static TreeNode FindNode(this IEnumerable<TreeNode> nodes, KeyInfo ki, KeyRefPart parts, bool children = true)
		{
			return FindNodes(nodes, ki, parts, children).FirstOrDefault();
		}

		public static TreeNode FindNode(this TreeView control, Func<TreeNode, bool> predicate, bool children = true)
		{
			return FindNode(control.Nodes, predicate, children);
		}

		public static TreeNode FindNode(this TreeNode parent, Func<TreeNode, bool> predicate, bool children = true)
		{
			return FindNode(parent.Nodes, predicate, children);
		}

		public static TreeNode FindNode(this TreeNodeCollection nodes, Func<TreeNode, bool> predicate, bool children = true)
		{
			return FindNode(nodes.Cast<TreeNode>(), predicate, children);
		}

		public static TreeNode FindNode(this IEnumerable<TreeNode> nodes, Func<TreeNode, bool> predicate, bool children = true)
		{
			return FindNodes(nodes, predicate, children).FirstOrDefault();
		}

		public static TreeNode[] FindNodes(this TreeView control, string key, bool children = true)
		{
			return FindNodes(control.Nodes, key, children);
		}

		public static TreeNode[] FindNodes(this TreeNode parent, string key, bool children = true)
		{
			return FindNodes(parent.Nodes, key, children);
		}

		public static TreeNode[] FindNodes(this TreeNodeCollection nodes, string key, bool children = true)
		{
			// This uses TreeNodeCollection.Find, which compares Name to the key without regard to
			// case and throws on a null or empty key, while FindNode with a string key matches
			// through KeyInfo.Compare, so the two can disagree.
			return nodes.Find(key, children);
		}

		public static TreeNode[] FindNodes(this TreeView control, string key, KeyRefPart parts, bool children = true)
		{
			return FindNodes(control.Nodes, key, parts, children);
		}

		public static TreeNode[] FindNodes(this TreeNode parent, string key, KeyRefPart parts, bool children = true)
		{
			return FindNodes(parent.Nodes, key, parts, children);
		}

		public static TreeNode[] FindNodes(this TreeNodeCollection nodes, string key, KeyRefPart parts, bool children = true)
		{
			// The predicate overload of FindNodes does the search, and ToArray fixes the result so
			// later changes to the tree do not alter it.
			return FindNodes(nodes, tn => KeyInfo.Compare(tn.Name, key, parts), children).ToArray();
		}

		public static TreeNode[] FindNodes(this TreeView control, KeyRefType refType, bool children = true)
		{
			return FindNodes(control.Nodes, refType, children);
		}

		public static TreeNode[] FindNodes(this TreeNode parent, KeyRefType refType, bool children = true)
		{
			return FindNodes(parent.Nodes, refType, children);
		}

		#endregion //TreeNodeCollection

		#endregion //FindNode/FindNodes

		#endregion //TreeNode
	}

	#endregion //Type Extensions
}
