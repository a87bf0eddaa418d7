/*
 * Extension methods that help WinForms tree views and a storage layer. Tree lookups walk the nodes
 * depth first and match each node's Name, which CreateNode fills from its key argument, or test
 * them with a caller's predicate. Sort reorders a collection in place, case-insensitively by Text
 * unless given a comparer, and keeps the tree's selection. InsertIndexOf uses that same default
 * comparison. The store methods turn images, icons and StoreData records into streams or
 * serialized files and back, logging any failure and returning null or false instead of throwing.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using XtremeCommandBars;
using XtremeDockingPane;
using XtremePropertyGrid;
using XtremeReportControl;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using IComparer = System.Collections.IComparer;

namespace ObteTo.Gdm
{
//--------------------------------------------------------------------------------
public static partial class GdmExtensions {

	private static String _PrevKeyText = String.Empty;

	//--------------------------------------------------------------------------------
	#region TreeNodeCollection extension
	//--------------------------------------------------------------------------------
	public static TreeNode[] FindNodes(this TreeNodeCollection nodes, KeyRefType refType, bool children = true)
	{
		// The predicate gets each node's Name and the reference type, so it matches on Name and
		// never on the displayed Text.
		return nodes.FindNodes(tn => KeyInfo.Compare(tn.Name, refType), children).ToArray();
	}

	public static TreeNode[] FindNodes(this TreeView control, KeyInfo ki, bool children = true)
	{
		return control.Nodes.FindNodes(ki, children);
	}

	public static TreeNode[] FindNodes(this TreeView control, KeyInfo ki, KeyRefPart parts, bool children = true)
	{
		return control.Nodes.FindNodes(ki, parts, children);
	}

	public static TreeNode[] FindNodes(this TreeNode parent, KeyInfo ki, bool children = true)
	{
		return parent.Nodes.FindNodes(ki, children);
	}

	public static TreeNode[] FindNodes(this TreeNode parent, KeyInfo ki, KeyRefPart parts, bool children = true)
	{
		return parent.Nodes.FindNodes(ki, parts, children);
	}

	/// <summary>
	/// Copies the matches into an array, so the result does not change if the tree is edited later.
	/// </summary>
	public static TreeNode[] FindNodes(this TreeNodeCollection nodes, KeyInfo ki, bool children = true)
	{
		return nodes.Cast<TreeNode>().FindNodes(ki, children).ToArray();
	}

	public static TreeNode[] FindNodes(this TreeNodeCollection nodes, KeyInfo ki, KeyRefPart parts, bool children = true)
	{
		return nodes.Cast<TreeNode>().FindNodes(ki, parts, children).ToArray();
	}

	public static IEnumerable<TreeNode> FindNodes(this TreeView control, Func<TreeNode, bool> predicate, bool children = true)
	{
		return control.Nodes.FindNodes(predicate, children);
	}

	public static IEnumerable<TreeNode> FindNodes(this TreeNode parent, Func<TreeNode, bool> predicate, bool children = true)
	{
		return parent.Nodes.FindNodes(predicate, children);
	}

	public static IEnumerable<TreeNode> FindNodes(this TreeNodeCollection nodes, Func<TreeNode, bool> predicate, bool children = true)
	{
		return nodes.Cast<TreeNode>().FindNodes(predicate, children);
	}

	public static IEnumerable<TreeNode> FindNodes(this IEnumerable<TreeNode> nodes, KeyInfo ki, bool children = true)
	{
		// Compares the node's Name with the whole key string from ki, so every part of the key
		// must match.
		return nodes.FindNodes(tn => KeyInfo.Compare(tn.Name, ki.GetKey()), children);
	}

	public static IEnumerable<TreeNode> FindNodes(this IEnumerable<TreeNode> nodes, KeyInfo ki, KeyRefPart parts, bool children = true)
	{
		// Parses each node's Name back into a KeyInfo so that only the parts chosen in parts are
		// compared.
		return nodes.FindNodes(tn => KeyInfo.Compare(new KeyInfo(tn.Name), ki, parts), children);
	}

	/// <summary>
	/// Depth-first pre-order walk: a node is yielded before its own descendants, and then the walk
	/// moves to its next sibling. Results are produced lazily, so the predicate runs only as the
	/// caller enumerates.
	/// </summary>
	public static IEnumerable<TreeNode> FindNodes(this IEnumerable<TreeNode> nodes, Func<TreeNode, bool> predicate, bool children = true)
	{
		foreach (TreeNode node in nodes)
		{
			if (predicate(node))
			{
				yield return node;
			}
			// With children false only the given level is tested. With true, the recursive call
			// relies on its default and also descends.
			if (children)
			{
				foreach (TreeNode child in node.Nodes.Cast<TreeNode>().FindNodes(predicate))
				{
					yield return child;
				}
			}
		}
	}

	public static void Sort(this TreeNodeCollection nodes)
	{
		nodes.Sort(false);
	}

	public static void Sort(this TreeNodeCollection nodes, bool children)
	{
		nodes.Sort(null, children);
	}

	public static void Sort(this TreeNodeCollection nodes, IComparer<TreeNode> comparer)
	{
		nodes.Sort(comparer, false);
	}

	/// <summary>
	/// Sorts one level in place, and also every level below it when children is true. An empty
	/// collection returns at once, before nodes[0] is read to find the tree view.
	/// </summary>
	public static void Sort(this TreeNodeCollection nodes, IComparer<TreeNode> comparer, bool children)
	{
		if (nodes.Count == 0)
		{
			return;
		}

		if (comparer == null)
		{
			// Default order is ordinal and case-insensitive on Text, so "b", "A", "c" become "A",
			// "b", "c".
			comparer = Comparer<TreeNode>.Create(
				(x, y) => String.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase)
				);
		}

		// Declared first and assigned afterwards so that the lambda can call itself for each
		// node's child collection.
		Action<TreeNodeCollection> SortNodes = null;

		SortNodes = (list) =>
		{
			if (list.Count == 0)
			{
				return;
			}

			var sorted = list.Cast<TreeNode>().ToArray();
			// Array.Sort is not stable, so nodes whose Text compares equal may change their
			// relative order.
			Array.Sort(sorted, comparer);

			// Reference comparison against the current order: if the level is already sorted it is
			// not cleared and rebuilt, so its nodes are not removed and re-added.
			if (!sorted.SequenceEqual(list.Cast<TreeNode>()))
			{
				list.Clear();
				list.AddRange(sorted);
			}

			if (!children)
			{
				return;
			}

			// Recursion runs after this level is rebuilt, over the re-added nodes, each of which
			// keeps its own Nodes collection.
			foreach (TreeNode node in list)
			{
				SortNodes(node.Nodes);
			}
		};

		var tv = nodes[0].TreeView;
		// Clearing and re-adding nodes can change the selection, so the selected node is saved
		// here and set again once sorting is done.
		var selectedNode = tv.SelectedNode;

		// BeginUpdate and EndUpdate hold back repainting while nodes are removed and re-added.
		// EnsureVisible then scrolls the restored selection into view.
		tv.BeginUpdate();
		SortNodes(nodes);
		tv.SelectedNode = selectedNode;
		tv.EndUpdate();
		selectedNode?.EnsureVisible();
	}

	public static Int32 InsertIndexOf(this TreeNodeCollection nodes, String text)
	{
		return nodes.InsertIndexOf(text, null);
	}

	public static Int32 InsertIndexOf(this TreeNodeCollection nodes, String text, IComparer<TreeNode> comparer)
	{
		// Wraps the text in a temporary node, so the default comparer sees just its Text.
		return nodes.InsertIndexOf(new TreeNode(text), comparer);
	}

	public static Int32 InsertIndexOf(this TreeNodeCollection nodes, TreeNode node)
	{
		return nodes.InsertIndexOf(node, null);
	}

	public static Int32 InsertIndexOf(this TreeNodeCollection nodes, TreeNode node, IComparer<TreeNode> comparer)
	{
		// Takes a snapshot of the nodes as an array. When comparer is null it supplies the same
		// case-insensitive Text comparison that Sort uses by default.
		return nodes.Cast<TreeNode>().
			ToArray().
			InsertIndexOf(node, comparer ??
				Comparer<TreeNode>.Create((x, y) => String.Compare(x.Text, y.Text, StringComparison.OrdinalIgnoreCase))
			);
	}
	#endregion

	//--------------------------------------------------------------------------------
	#region TreeView extension
	//--------------------------------------------------------------------------------
	public static TreeNode CreateNode(this TreeView control, String key, String text)
	{
		// The key becomes Name, the value that the KeyInfo-based FindNodes overloads match. The
		// control argument is not read by any CreateNode overload.
		return new TreeNode(text) {
			Name = key,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, Object tag)
	{
		return new TreeNode(text) {
			Name = key,
			Tag = tag,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, TreeNode[] children)
	{
		return new TreeNode(text, children) {
			Name = key,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, TreeNode[] children, Object tag)
	{
		return new TreeNode(text, children) {
			Name = key,
			Tag = tag,
		};
	}
	
	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex)
	{
		// A single image index is used both for the normal image and for the selected image.
		return new TreeNode(text, imageIndex, imageIndex) {
			Name = key,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex, Object tag)
	{
		return new TreeNode(text, imageIndex, imageIndex) {
			Name = key,
			Tag = tag,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex, TreeNode[] children)
	{
		return new TreeNode(text, imageIndex, imageIndex, children) {
			Name = key,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex, TreeNode[] children, Object tag)
	{
		return new TreeNode(text, imageIndex, imageIndex, children) {
			Name = key,
			Tag = tag,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey)
	{
		// A single image key is used for both ImageKey and SelectedImageKey, so the icon does not
		// change when the node is selected.
		return new TreeNode(text) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = imageKey,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey, Object tag)
	{
		return new TreeNode(text) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = imageKey,
			Tag = tag,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey, TreeNode[] children)
	{
		return new TreeNode(text, children) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = imageKey,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey, TreeNode[] children, Object tag)
	{
		return new TreeNode(text, children) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = imageKey,
			Tag = tag,
		};
	}

	/// <summary>
	/// These overloads take separate images for the normal and the selected state.
	/// </summary>
	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex, Int32 selectedImageIndex)
	{
		return new TreeNode(text, imageIndex, selectedImageIndex) {
			Name = key,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex, Int32 selectedImageIndex, Object tag)
	{
		return new TreeNode(text, imageIndex, selectedImageIndex) {
			Name = key,
			Tag = tag,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex, Int32 selectedImageIndex, TreeNode[] children)
	{
		return new TreeNode(text, imageIndex, selectedImageIndex, children) {
			Name = key,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, Int32 imageIndex, Int32 selectedImageIndex, TreeNode[] children, Object tag)
	{
		return new TreeNode(text, imageIndex, selectedImageIndex, children) {
			Name = key,
			Tag = tag,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey, String selectedImageKey)
	{
		return new TreeNode(text) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = selectedImageKey,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey, String selectedImageKey, Object tag)
	{
		return new TreeNode(text) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = selectedImageKey,
			Tag = tag,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey, String selectedImageKey, TreeNode[] children)
	{
		return new TreeNode(text, children) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = selectedImageKey,
		};
	}

	public static TreeNode CreateNode(this TreeView control, String key, String text, String imageKey, String selectedImageKey, TreeNode[] children, Object tag)
	{
		return new TreeNode(text, children) {
			Name = key,
			ImageKey = imageKey,
			SelectedImageKey = selectedImageKey,
			Tag = tag,
		};
	}
	#endregion

	//--------------------------------------------------------------------------------
	#region Store extension
	//--------------------------------------------------------------------------------
	public static Bitmap ReadBitmap(this StoreBase store, String path)
	{
		// Null both when reading fails and when the stored image is not a Bitmap, such as a
		// metafile.
		return store.ReadImage(path) as Bitmap;
	}

	public static bool WriteBitmap(this StoreBase store, String path, Bitmap data)
	{
		return store.WriteImage(path, data);
	}

	public static Image ReadImage(this StoreBase store, String path)
	{
		try
		{
			// The stream is left open because GDI+ reads from it for the image's whole lifetime.
			MemoryStream stream = store.ReadStream(path);
			return Image.FromStream(stream);
		}
		catch (Exception ex)
		{
			Logger.Add(ex, "GdmExtensions.ReadImage(StoreBase)");
		}
		return null;
	}

	public static bool WriteImage(this StoreBase store, String path, Image data)
	{
		try
		{
			using (MemoryStream stream = new MemoryStream())
			{
				// RawFormat keeps the format the image was loaded in, so the bytes are written
				// back in their original encoding.
				data.Save(stream, data.RawFormat);
				return store.WriteStream(path, stream);
			}
		}
		catch (Exception ex)
		{
			Logger.Add(ex, "GdmExtensions.WriteImage(StoreBase)");
		}
		return false;
	}

	public static Icon ReadIcon(this StoreBase store, String path)
	{
		try
		{
			// Unlike ReadImage, this stream is disposed as soon as the Icon has been constructed.
			using (MemoryStream stream = store.ReadStream(path))
			{
				return new Icon(stream);
			}
		}
		catch (Exception ex)
		{
			Logger.Add(ex, "GdmExtensions.ReadIcon(StoreBase)");
		}
		return null;
	}

	public static bool WriteIcon(this StoreBase store, String path, Icon data)
	{
		try
		{
			using (MemoryStream stream = new MemoryStream())
			{
				data.Save(stream);
				return store.WriteStream(path, stream);
			}
		}
		catch (Exception ex)
		{
			Logger.Add(ex, "GdmExtensions.WriteIcon(StoreBase)");
		}
		return false;
	}

	public static StoreData ReadData(this StoreBase store, String path)
	{
		// Reads without decompression. Use the overload with compressed set to true for data
		// written compressed.
		return store.ReadData<StoreData>(path, false);
	}
	
	public static StoreData ReadData(this StoreBase store, String path, Boolean compressed)
	{
		return store.ReadData<StoreData>(path, compressed);
	}

	public static bool WriteData(this StoreBase store, String path, StoreData data)
	{
		// Delegates to the generic WriteData with compression off. The four-argument overload
		// calls WriteSerialized directly.
		return store.WriteData<StoreData>(path, data, false);
	}
	
	public static bool WriteData(this StoreBase store, String path, StoreData data, Boolean compressed)
	{
		return store.WriteSerialized(path, data, typeof(StoreData), compressed);
	}

	public static IEnumerable<StoreData> GetStoreInfos(this StoreBase store)
	{
		// The "*" pattern takes every file name the store returns.
		return store.GetStoreInfos("*");
	}

	public static IEnumerable<StoreData> GetStoreInfos(this StoreBase store, String pattern)
	{
		// Each full record is read and then replaced by a new StoreData built from only its Name
		// and Description.
		return store.GetStoreDatas(pattern).Select(p => new StoreData(p.Name, p.Description));
	}

	public static IEnumerable<StoreData> GetStoreDatas(this StoreBase store)
	{
		return store.GetStoreDatas("*");
	}

	public static IEnumerable<StoreData> GetStoreDatas(this StoreBase store, String pattern)
	{
		// Every file name matching the pattern is deserialized. OfType drops results that are null
		// or not StoreData, so unreadable files are skipped without an error.
		return store.GetFileNames(pattern).Select(fn => store.ReadSerialized(fn, typeof(StoreData))).OfType<StoreData>();
	}
	#endregion

	//--------------------------------------------------------------------------------
}
}
