/*
 * Connects a StoreBase file store to the import/export framework by copying each stored file's
 * text, compressed, into an XML node or a dynamic JSON token, and by reading such entries back
 * into the store. Each file name becomes an item whose URI comes from GetUri. A requested URI
 * equal to the handler's own Uri means every file. Any other URI is cut down to the fragment at
 * the handler's depth, and that fragment is taken as the file name. Every operation first checks
 * HasAccess on the store.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ixbetia.WinAGL;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Dynamic;

namespace ObteTo.Gdm.Transforms
{
  public abstract class ImportExportStoreHandler : ImportExportHandler
  {
    /// <summary>
    /// Set once by the constructor. All operations below read this field directly, so overriding
    /// Store does not change which store they use.
    /// </summary>
    private readonly StoreBase _Store;

    protected ImportExportStoreHandler(StoreBase store)
    {
      _Store = store;
    }

    protected virtual StoreBase Store { get { return _Store; } }

    public override TransformFormat Format
    {
      get { return TransformFormat.None; }
    }

    public override ImportExportOption Options
    {
      get { return base.Options|ImportExportOption.Custom; }
    }

    /// <summary>
    /// Names the JSON property that holds the compressed text. The XML form puts the text in the
    /// node's inner text instead.
    /// </summary>
    public virtual string ValueName
    {
      get { return "value"; }
    }

    public override bool HasItems()
    {
      return _Store.HasAccess && _Store.HasFiles;
    }
    public override IEnumerable<ItemInfo> GetItems()
    {
      return !_Store.HasAccess ? new ItemInfo[0] : _Store.GetFileNames().Select(fn => new ItemInfo(fn, GetUri(fn), ItemIcon));
    }

    public override void Export(XmlNode node, IEnumerable<string> uris)
    {
      if (!_Store.HasAccess || node == null) return;

      var lst = uris.AsArray();

      // An empty request exports nothing, whereas Import treats an empty request as all entries.
      if (lst.Length == 0) return;
      
      var rn = node.GetOrAddNode(ListName);

      if (lst.Contains(Uri))
      {
        var fileNames = _Store.GetFileNames()
          .Where(fn => _Store.FileExists(fn));

        foreach (var fn in fileNames)
          rn.AddNode(ItemName, _Store.ReadText(fn).Compress(), true).AddAttribute(KeyName, fn);
      }
      else
      {
        // For example, if Uri has three fragments, uriLevel is 2. The fragment at index 2 of each
        // requested URI is then used as the file name, and names with no existing file are
        // dropped.
        var uriLevel = Uri.GetFragments().Length-1;
        var filenames = lst.Select(sv => sv.GetFragment(uriLevel)).Where(sv => _Store.FileExists(sv));
        foreach (var fn in filenames)
          rn.AddNode(ItemName, _Store.ReadText(fn).Compress(), true).AddAttribute(KeyName, fn);
      }
    }
    public override void Import(XmlNode node, IEnumerable<string> uris)
    {
      if (!_Store.HasAccess || node == null) return;

      var lst = uris.AsArray();
      // The "//" prefix matches item elements anywhere in the document, not only under ListName.
      // Keys that fail IsStoreName are skipped.
      var xp = node.SelectNodes("//"+ItemName).Cast<XmlNode>()
        .Where(xn => IsStoreName(xn.GetAttributeValue(KeyName, null)));
      if (lst.Length == 0 || lst.Contains(Uri))
        foreach (var xn in xp)
          _Store.WriteText(xn.GetAttributeValue(KeyName, null), xn.InnerText.Decompress());
      else
        foreach (var xn in xp.Where(xn => lst.Contains(GetUri(xn.GetAttributeValue(KeyName, null)), true)))
          _Store.WriteText(xn.GetAttributeValue(KeyName, null), xn.InnerText.Decompress());
    }
    protected override string GetXPath(string uri)
    {
      // Reduces the URI to the same file-name fragment that Export uses before the base class
      // builds the XPath.
      return base.GetXPath(uri.GetFragment(Uri.GetFragments().Length-1));
    }

    private static bool IsStoreName(string name)
    {
      // Rejects empty names, names with invalid path characters and rooted paths.
      if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidPathChars()) >= 0 || Path.IsPathRooted(name))
        return false;
      // Also rejects any segment that is "..", so written names stay relative and cannot step to a
      // parent directory.
      return !name.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Any(s => s.Trim() == "..");
    }

    public override void Export(IDynamicMetaObjectProvider token, IEnumerable<string> uris)
    {
      if (!_Store.HasAccess || token == null) return;

      var lst = uris.AsArray();

      if (lst.Length == 0) return;
      
      dynamic jn = BaseGlobals.GetOrAddJsonArray(token, ListName);

      if (lst.Contains(Uri))
      {
        var fileNames = _Store.GetFileNames()
          .Where(fn => _Store.FileExists(fn));

        foreach (var fn in fileNames)
          jn.Add(BaseGlobals.NewJsonObject(new[] {
            new KeyValuePair<string, object>(KeyName, fn), 
            new KeyValuePair<string, object>(ValueName, _Store.ReadText(fn).Compress())
          }));
      }
      else
      {
        var uriLevel = Uri.GetFragments().Length-1;
        var filenames = lst.Select(sv => sv.GetFragment(uriLevel)).Where(sv => _Store.FileExists(sv));

        foreach (var fn in filenames)
          jn.Add(BaseGlobals.NewJsonObject(new[] {
            new KeyValuePair<string, object>(KeyName, fn), 
            new KeyValuePair<string, object>(ValueName, _Store.ReadText(fn).Compress())
          }));
      }
    }
    public override void Import(IDynamicMetaObjectProvider token, IEnumerable<string> uris)
    {
      if (!_Store.HasAccess || token == null) return;

      var lst = uris.AsArray();
      // The recursive-descent path looks for ListName at any depth in the token, then keeps only
      // entries whose key passes IsStoreName.
      IEnumerable<dynamic> xp = ((dynamic)token).SelectToken("$.."+ListName);
      xp = xp.Where(xn => IsStoreName((string)xn[KeyName]));
      if (lst.Length == 0 || lst.Contains(Uri))
        foreach (dynamic xn in xp)
          _Store.WriteText(xn[KeyName], WinGlobals.Decompress(xn[ValueName]));
      else
        foreach (dynamic xn in xp.Where(xn => lst.Contains(GetUri((string)xn[KeyName]), true)))
          _Store.WriteText(xn[KeyName], WinGlobals.Decompress(xn[ValueName]));
    }
  }
}
