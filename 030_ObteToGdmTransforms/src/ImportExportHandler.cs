using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Xml;

namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// This class provides the facility to export and import different
    /// files formats.
    /// </summary>
    public abstract class ImportExportHandler : TransformHandler
    {
        /// <summary>
        /// The list of supported file formats.
        /// </summary>
        private static readonly Dictionary<Type, ImportExportHandler> _Handlers = new Dictionary<Type, ImportExportHandler>(50);

        /// <summary>
        /// Gets the transform format.
        /// </summary>
        public abstract TransformFormat Format { get; }

        /// <summary>
        /// Gets the options controlling import/export behaviour.
        /// </summary>
        public virtual ImportExportOption Options => ImportExportOption.Browsable;

        /// <summary>
        /// Gets the name of the format category.
        /// </summary>
        public virtual String Category => ImportExportFormatHandler.GetHandler(Format)?.Name ?? "Others";
        /// <summary>
        /// Gets the type name.
        /// </summary>
        public virtual String Name => Type.Name;

        /// <summary>
        /// Returns a uri to support resources of this type.
        /// </summary>
        public virtual String Uri => UriBase.GetUri(Name.ToLower(), "*");

        /// <summary>
        /// Gets the formal name.
        /// </summary>
        public virtual String DisplayName => Name.AsBrokenWords() + "s";

        /// <summary>
        /// Default name for a key property.
        /// </summary>
        public virtual String KeyName => "code";

        /// <summary>
        /// Default name to use for imported files structured as lists of items.
        /// </summary>
        public virtual String ItemName => Type.Name.ToFirstLower();

        /// <summary>
        /// Default name to use for imported files structured as item lists.
        /// </summary>
        public virtual String ListName => ItemName + "s";

        /// <summary>
        /// Returns the default icon to use for file items.
        /// </summary>
        public virtual Int32 ItemIcon => 1730;

        /// <summary>
        /// Gets the icon to use for lists.
        /// </summary>
        public virtual Int32 ListIcon => 702;

        /// <summary>
        /// Indicates whether this instance can import or export multiple resources.
        /// </summary>
        public virtual Boolean HasItems() => true;

        /// <summary>
        /// Enumerates the items associated with this handler.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<ItemInfo> GetItems()
        {
            return new ItemInfo[0];
        }

        /// <summary>
        /// Enumerates the available resources.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerable<ItemInfo> GetItems(IEnumerable<String> uris)
        {
            // Only uris matching this handler's pattern are kept. Each one becomes an item with an
            // empty name and the item icon.
            return GetUris(uris).Select(sv => new ItemInfo(String.Empty, sv, ItemIcon));
        }

        /// <summary>
        /// Indicates whether is one of the uris supported.
        /// </summary>
        /// <param name="uris">Uris to check.</param>
        /// <returns></returns>
        public virtual Boolean ContainsUris(String[] uris)
        {
            // Exact case-insensitive membership test, whereas HasUris matches by pattern.
            return uris.Contains(Uri, true);
        }
        public virtual Boolean HasUris(IEnumerable<String> uris)
        {
            return uris.ContainsLike(u => u, Uri, true);
        }
        /// <summary>
        /// Gets the full uri of the items in the source.
        /// </summary>
        /// <param name="uris">The uris containing the items.</param>
        /// <returns></returns>
        public virtual IEnumerable<String> GetUris(IEnumerable<String> uris)
        {
            return UriBase.GetUris(uris, uri => Strings.Like(uri, Uri));
        }

        /// <summary>
        /// Returns a uri to get or set a resource of this type.
        /// </summary>
        /// <param name="fragments">A list of keys to identify a resource.</param>
        /// <returns></returns>
        public virtual String GetUri(params String[] fragments)
        {
            return UriBase.GetUri(UriBase.GetPrefix(Uri), fragments);
        }

        /// <summary>
        /// The list of supported uris.
        /// </summary>
        internal IEnumerable<String> GetUris()
        {
            // Interactive handlers expose one uri per item. The others expose only their own uri.
            return Options.HasFlag(ImportExportOption.Interactive) ?
                GetItems().Select(item => item.Uri) :
                new String[] { Uri };
        }
        public override String ToString()
        {
            return $"type: {Type}\r\nname: {Name}\r\nuri: {Uri}\r\nlist-name: {ListName}\r\nitem-name: {ItemName}";
        }

        /// <summary>
        /// Exports a part of the object to the provided xml node.
        /// </summary>
        /// <param name="node">Contains the part to be exported.</param>
        /// <param name="uris">Uris specifying the parts to export.</param>
        public virtual void Export(XmlNode node, IEnumerable<String> uris) { }

        /// <summary>
        /// Imports the file content in the xml node provided.
        /// </summary>
        /// <param name="node">Receives the content of the file.</param>
        /// <param name="uris">
        /// The uris listing the parts to import.
        /// This is used for resource-group imports only.</param>
        public virtual void Import(XmlNode node, IEnumerable<String> uris) { }

        /// <summary>
        /// Indicates whether an xml node contains items.
        /// </summary>
        /// <param name="node">The node to inspect.</param>
        /// <returns>True if the node contains some item, otherwise False.</returns>
        public virtual Boolean HasItems(XmlNode node) => node?.SelectSingleNode($"//{ItemName}") != null;

        /// <summary>
        /// Returns the items in an xml node.
        /// </summary>
        /// <param name="node">The node to expand.</param>
        /// <returns>The list of results.</returns>
        public virtual IEnumerable<XmlNode> GetItems(XmlNode node)
        {
            // Returns null, not an empty sequence, for a null node, so GetUris(null) throws on
            // Select.
            if (node != null)
                return node.SelectNodes($"//{ItemName}").Cast<XmlNode>();
            return null;
        }

        /// <summary>
        /// Returns an item contained in an xml node.
        /// </summary>
        /// <param name="node">The node to query.</param>
        /// <param name="uri">The uri of the item to get.</param>
        /// <returns>
        /// The xml element if found or null.</returns>
        public virtual XmlNode GetItem(XmlNode node, String uri) => node?.SelectSingleNode(GetXPath(uri));

        /// <summary>
        /// Indicates whether the source contains an item.
        /// </summary>
        /// <param name="source">Contains the item.</param>
        /// <param name="item">The item to locate.</param>
        /// <returns>True if the item is contained, False otherwise.</returns>
        public virtual Boolean ContainsItem(XmlNode source, XmlNode item)
        {
            return source?.SelectSingleNode(GetXPath(item)) != null;
        }


        /// <summary>
        /// Returns the uris of each item in the source.
        /// </summary>
        public virtual IEnumerable<String> GetUris(XmlNode node)
        {
            return GetItems(node).Select(GetUri);
        }

        /// <summary>
        /// Returns the uri of the specified item.
        /// </summary>
        /// <param name="item">The item holding the key values.</param>
        /// <returns>The uri of the item or an empty string.</returns>
        public virtual String GetUri(XmlNode item)
        {
            if (item == null || String.IsNullOrEmpty(KeyName)) return String.Empty;
            // The separator must be at index 2 or later to count as composite. GetXPath tests "<
            // 1" instead, so a ';' at index 1 is composite there but single-key here.
            if (KeyName.IndexOf(";", StringComparison.Ordinal) > 1)
            {
                var parts = KeyName.Split(';');
                // Each key attribute becomes one uri fragment, in KeyName order. A missing
                // attribute yields an empty fragment, which keeps the later fragments in their
                // positions.
                return GetUri(parts.Select(part => item.GetAttributeValue(part, String.Empty)).ToArray());
            }
            var uri = item.GetAttributeValue(KeyName, String.Empty);
            // A key that already holds a full uri is returned unchanged. Otherwise it is wrapped
            // under this handler's uri prefix.
            return UriBase.IsUri(uri) ? uri : GetUri(uri);
        }

        /// <summary>
        /// Returns an xpath query to the specified item.
        /// </summary>
        /// <param name="uri">The uri to evaluate.</param>
        /// <returns>The xpath query to perform.</returns>
        protected virtual String GetXPath(String uri)
        {
            if (String.IsNullOrEmpty(uri) || String.IsNullOrEmpty(KeyName)) return String.Empty;
            // A KeyName without ';' (or with ';' at index 0) is treated as a single key. A uri
            // value is reduced to its first fragment unless KeyIsUri is set, so the attribute is
            // compared with the stored key form. The query starts with "//", so it matches items
            // at any depth.
            if (KeyName.IndexOf(";", StringComparison.Ordinal) < 1) return "//" + ItemName + "[@" + KeyName + "='" + ((UriBase.IsUri(uri) ? (Options.HasFlag(ImportExportOption.KeyIsUri) ? uri : UriBase.GetFragment(uri, 0)) : uri) + "']");
            // Composite key: each name in KeyName pairs by position with a uri fragment. For
            // "code;lang" and fragments ["a","b"], the predicate is @code='a' and @lang='b'.
            var keynames = KeyName.Split(';');
            var fragments = UriBase.GetFragments(uri);
            var i = 0;
            var predicate = String.Empty;
            while (i < keynames.Length)
            {
                if (!String.IsNullOrEmpty(predicate))
                    predicate += " and ";
                // A key with no matching fragment is compared with an empty string rather than
                // skipped, so the item must carry an empty attribute to match.
                predicate += $"@{keynames[i]}='{(i < fragments.Length ? fragments[i] : String.Empty)}'";
                i++;
            }
            // Unlike the single-key branch, this path has no "//" prefix, so it only matches
            // ItemName children of the node queried.
            return $"{ItemName}[{predicate}]";
        }

        /// <summary>
        /// Returns an xpath query to the specified item.
        /// </summary>
        /// <param name="item">The item to evaluate.</param>
        /// <returns>The xpath query to perform.</returns>
        protected virtual String GetXPath(XmlNode item)
        {
            if (item == null || String.IsNullOrEmpty(KeyName))
                return String.Empty;
            // The query is relative, so only direct ItemName children of the source are tested. A
            // missing key attribute gives an empty comparison value.
            if (KeyName.IndexOf(";", StringComparison.Ordinal) < 1)
                return $"{ItemName}[@{KeyName}='{item.GetAttributeValue(KeyName, null)}']";
            var xpath = String.Empty;
            foreach (var keyname in KeyName.Split(';'))
            {
                if (!String.IsNullOrEmpty(xpath))
                    xpath += " and ";
                xpath += $"@{keyname}='{item.GetAttributeValue(keyname, null)}'";
            }
            return ItemName + "[" + xpath + "]";
        }

        /// <summary>
        /// Performs an export operation.
        /// </summary>
        /// <param name="token">The json data structure where the transform definitions will be added to.</param>
        /// <param name="uris">The list of transform uris.</param>
        public virtual void Export(IDynamicMetaObjectProvider token, IEnumerable<String> uris)
        { }

        /// <summary>
        /// Performs an import operation.
        /// </summary>
        /// <param name="token">The json data structure holding the transform definitions.</param>
        /// <param name="uris">The list of transform uris.</param>
        public virtual void Import(IDynamicMetaObjectProvider token, IEnumerable<String> uris)
        { }

        /// <summary>
        /// Indicates whether the token contains items.
        /// </summary>
        /// <param name="token">The json data structure holding the transform definitions.</param>
        /// <returns>True if the token contains some item, otherwise False.</returns>
        public virtual Boolean HasItems(IDynamicMetaObjectProvider token)
        {
            // Uses a recursive JSONPath descent, so items at any depth count.
            return ((dynamic)token)?.SelectToken($"$..{ItemName}") != null;
        }

        /// <summary>
        /// Returns the dynamic object items provided.
        /// </summary>
        /// <param name="token">The dynamic object to expand.</param>
        /// <returns>The list or results.</returns>
        public virtual IEnumerable<IDynamicMetaObjectProvider> GetItems(IDynamicMetaObjectProvider token)
        {
            return ((dynamic)token)?.SelectTokens($"$..{ItemName}");
        }

        /// <summary>
        /// Returns an item contained in a dynamic object.
        /// </summary>
        /// <param name="token">The object to query.</param>
        /// <param name="uri">The uri of the item to get.</param>
        /// <returns>
        /// The item if found or null.</returns>
        public virtual IDynamicMetaObjectProvider GetItem(IDynamicMetaObjectProvider token, String uri)
        {
            return ((dynamic)token)?.SelectToken(GetJPath(uri));
        }

        /// <summary>
        /// Indicates whether the source contains an item.
        /// </summary>
        /// <param name="source">Contains the item.</param>
        /// <param name="item">The item to locate.</param>
        /// <returns>True if the item is contained, False otherwise.</returns>
        public virtual Boolean ContainsItem(IDynamicMetaObjectProvider source, IDynamicMetaObjectProvider item)
        {
            return ((dynamic)source)?.SelectToken(GetJPath(item)) != null;
        }

        /// <summary>
        /// Returns the uris of each item in the source.
        /// </summary>
        public virtual IEnumerable<String> GetUris(IDynamicMetaObjectProvider token)
        {
            return GetItems(token).Select(GetUri);
        }

        /// <summary>
        /// Returns the uri of the specified item.
        /// </summary>
        /// <param name="item">The item holding the key values.</param>
        /// <returns>The uri of the item or an empty string.</returns>
        public virtual String GetUri(IDynamicMetaObjectProvider item)
        {
            if (item == null || String.IsNullOrEmpty(KeyName)) return String.Empty;
            if (KeyName.IndexOf(";", StringComparison.Ordinal) > 1)
            {
                var parts = KeyName.Split(';');
                // Indexing a dynamic token by name gives null for an absent key, and the ?? turns
                // that into an empty fragment.
                return GetUri(parts.Select(part => (string)((dynamic)item)[part] ?? String.Empty).ToArray());
            }
            String uri = ((dynamic)item)[KeyName] ?? String.Empty;
            return UriBase.IsUri(uri) ? uri : GetUri(uri);
        }

        /// <summary>
        /// Returns a json path query to the specified item.
        /// </summary>
        /// <param name="uri">The uri to evaluate.</param>
        /// <returns>The json path query to perform.</returns>
        protected virtual String GetJPath(String uri)
        {
            if (String.IsNullOrEmpty(uri) || String.IsNullOrEmpty(KeyName)) return String.Empty;
            // JSON single-key form: "$.." searches descendants, with the same first-fragment
            // reduction as GetXPath unless KeyIsUri is set.
            if (KeyName.IndexOf(";", StringComparison.Ordinal) < 1) return $"$..{ItemName}[?(@.{KeyName}=='{((UriBase.IsUri(uri) ? (Options.HasFlag(ImportExportOption.KeyIsUri) ? uri : UriBase.GetFragment(uri, 0)) : uri) + "')]")}";
            var keynames = KeyName.Split(';');
            var fragments = UriBase.GetFragments(uri);
            var i = 0;
            var predicate = String.Empty;
            while (i < keynames.Length)
            {
                if (!String.IsNullOrEmpty(predicate))
                    predicate += " && ";
                // A missing fragment is compared as '' in the same way as in the XML composite
                // path. The result starts with "$." so it only looks at the top-level ItemName
                // property.
                predicate += $"@.{keynames[i]}=='{(i < fragments.Length ? fragments[i] : String.Empty)}'";
                i++;
            }
            return $"$.{ItemName}[?({predicate})]";
        }

        /// <summary>
        /// Returns a json path query to the specified item.
        /// </summary>
        /// <param name="item">The item to evaluate.</param>
        /// <returns>The json path query to perform.</returns>
        protected virtual String GetJPath(IDynamicMetaObjectProvider item)
        {
            if (item == null || String.IsNullOrEmpty(KeyName))
                return String.Empty;
            if (KeyName.IndexOf(";", StringComparison.Ordinal) < 1)
                return $"$.{ItemName}[?(@.{KeyName}=='{((dynamic)item)[KeyName]}')]";
            string predicate = String.Empty;
            foreach (var keyname in KeyName.Split(';'))
            {
                if (!String.IsNullOrEmpty(predicate))
                    predicate += " && ";
                predicate += $"@.{keyname}=='{((dynamic)item)[keyname]}'" ;
            }
            return "$." + ItemName + "[?(" + predicate + ")]";
        }

        /// <summary>
        /// Indicates whether a specified type is supported.
        /// </summary>
        /// <param name="type">The type to inspect.</param>
        /// <returns>True if supported, otherwise False.</returns>
        public static Boolean IsSupported(Type type)
        {
            ImportExportHandler handler = GetHandler(type);
            return handler != null && !handler.Options.HasFlag(ImportExportOption.Unsupported);
        }

        /// <summary>
        /// Indicates whether a handler is registered for a specified type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>True if it is registered otherwise False.</returns>
        public static Boolean HasHandler(Type type)
        {
            return GetHandler(type) != null;
        }

        /// <summary>
        /// Returns the handler that can perform the specified type of operation.
        /// </summary>
        /// <param name="type">The requested type of operation.</param>
        public static ImportExportHandler GetHandler(Type type)
        {
            // An exact type match takes priority. Otherwise the first registered handler whose
            // CanHandle accepts the type is used, following dictionary enumeration order rather
            // than Index.
            return !_Handlers.ContainsKey(type) ? _Handlers.Where(p => p.Value.CanHandle(type)).Select(kv => kv.Value).FirstOrDefault() : _Handlers[type];
        }
        /// <summary>
        /// Indicates whether a specified type is supported.
        /// </summary>
        /// <param name="type">The type to inspect.</param>
        /// <returns>True if supported, otherwise False.</returns>
        public static Boolean IsSupported(String type)
        {
            ImportExportHandler handler = GetHandler(type);
            return handler != null && !handler.Options.HasFlag(ImportExportOption.Unsupported);
        }

        /// <summary>
        /// Indicates whether a handler is registered for a specified type.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <returns>True if it is registered otherwise False.</returns>
        public static Boolean HasHandler(String type)
        {
            return GetHandler(type) != null;
        }

        /// <summary>
        /// Returns the handler that can perform the specified type of operation.
        /// </summary>
        /// <param name="type">The requested type of operation.</param>
        public static ImportExportHandler GetHandler(String type)
        {
            // A string matches either through CanHandle or, for uri strings, through a
            // case-insensitive equality with the handler's uri. The first match in dictionary
            // enumeration order wins.
            return _Handlers.Where(p => p.Value.CanHandle(type) || (UriBase.IsUri(type) && String.Compare(p.Value.Uri, type, StringComparison.OrdinalIgnoreCase) == 0)).Select(p => p.Value).FirstOrDefault();
        }

        /// <summary>
        /// Indicates whether an import export handler can be used for the provided format.
        /// </summary>
        /// <param name="format">The file format to inspect.</param>
        /// <returns>True if can used, otherwise False.</returns>
        public static Boolean HasHandler(TransformFormat format)
        {
            return GetHandlers().Any(handler => handler.Format == format);
        }

        /// <summary>
        /// Returns the handlers for the specified parameter.
        /// </summary>
        public static IEnumerable<ImportExportHandler> GetHandlers(TransformFormat format)
        {
            return GetHandlers().Where(handler=>handler.Format == format);
        }

        /// <summary>
        /// Enumerates the available import export handlers.
        /// </summary>
        public static IEnumerable<ImportExportHandler> GetHandlers()
        {
            // Handlers flagged Unsupported stay registered but are hidden from this list. The list
            // is ordered by registration Index.
            return _Handlers.Values.Where(handler => !handler.Options.HasFlag(ImportExportOption.Unsupported)).OrderBy(p => p.Index);
        }

        /// <summary>
        /// Adds an import export handler.
        /// </summary>
        /// <param name="handler">The handler to add.</param>
        public static void AddHandler(ImportExportHandler handler)
        {
            // Handlers with no format or with a format outside the TransformFormat enum are
            // silently ignored.
            if (handler == null || handler.Format == TransformFormat.None || !Enum.IsDefined(typeof(TransformFormat), handler.Format)) return;
            var type = handler.GetType();
            // Registering again for the same handler type keeps the original Index, so the display
            // order stays stable. A new type gets Count+1, for example 4 when three handlers are
            // registered.
            handler.Index = _Handlers.ContainsKey(type) ? _Handlers[type].Index : _Handlers.Count+1;
            // Removing first lets the new instance replace the old one without Add throwing on a
            // duplicate key.
            _Handlers.Remove(type);
            _Handlers.Add(type, handler);
        }

        /// <summary>
        /// Removes a handler.
        /// </summary>
        /// <param name="type">The handler type to remove.</param>
        public static void RemoveHandler(Type type)
        {
            _Handlers.Remove(type);
        }

        /// <summary>
        /// Refreshes the handlers.
        /// </summary>
        public static void UpdateHandlers()
        {
            _Handlers.Values.ForEach(p => p.Update());
        }

        /// <summary>
        /// Resets the handlers.
        /// </summary>
        public static void ResetHandlers()
        {
            _Handlers.Values.ForEach(p => p.Reset());
        }

        /// <summary>
        /// Merges the contents to the provided node.
        /// </summary>
        /// <param name="source">Receives the contents.</param>
        /// <param name="node">Contains the contents to merge.</param>
        public virtual void Merge(XmlNode source, XmlNode node)
        {
            if (source == null || node == null) return;
            // When a ListName is set, only the first list element found anywhere in the node is
            // merged.
            node = String.IsNullOrEmpty(ListName) ? node : node.SelectSingleNode($"//{ListName}");
            if (node == null || !node.HasChildNodes) return;
            // The target list is found or created under the source's root, so repeated merges
            // reuse one list.
            var export = String.IsNullOrEmpty(ListName) ? source.GetRootNode() : source.GetRootNode().AddNodeIfNotFound(ListName, true);
            // Only direct ItemName children are copied. An item already present by key is skipped,
            // which stops duplicates both within and across merges.
            foreach (XmlNode n in node.Cast<XmlNode>().Where(xn => String.CompareOrdinal(xn.Name, ItemName) == 0 && !ContainsItem(export, xn)))
                export.AppendChild(n.CloneNode(true));
        }

        /// <summary>
        /// Merges content that failed to merge.
        /// </summary>
        /// <param name="node">Contains content not merged.</param>
        /// <param name="failed">Receives the contents not merged.</param>
        public virtual void MergeFailed(XmlNode node, XmlNode failed)
        {
            if (failed == null || node == null) return;
            if (!String.IsNullOrEmpty(ListName))
            {
                // Returns when the node has no children.
                if (!node.HasChildNodes) return;
                var export = failed.AddNodeIfNotFound(ListName, true);
                foreach (XmlNode n in node.Cast<XmlNode>().Where(xn => String.CompareOrdinal(xn.Name, ItemName) == 0 && !ContainsItem(export, xn)))
                    export.AppendChild(n.CloneNode(true));
            }
            else
                failed.AppendChild(node.CloneNode(true));
        }

        /// <summary>
        /// Merges the contents to the provided token.
        /// </summary>
        /// <param name="source">Receives the contents.</param>
        /// <param name="token">Contains the contents to merge.</param>
        public virtual void Merge(IDynamicMetaObjectProvider source, IDynamicMetaObjectProvider token)
        {
            if (source == null || token == null) return;

            // When a ListName is set, the first token with that name anywhere in the tree is used
            // as the list.
            token = (IDynamicMetaObjectProvider)(String.IsNullOrEmpty(ListName) ? token : ((dynamic)token).SelectToken($"$..{ListName}"));
            if (token == null || !((dynamic)token).HasValues) return;

            dynamic export = String.IsNullOrEmpty(ListName) ? source : (object)BaseGlobals.GetOrAddJsonArray(source, ListName);
            foreach (dynamic item in ((IEnumerable<dynamic>)(dynamic)token).Where(jt => !ContainsItem(export, jt)))
                export.Add(item.ToString());
        }

        /// <summary>
        /// Merges content that failed to merge.
        /// </summary>
        /// <param name="token">Contains content not merged.</param>
        /// <param name="failed">Receives the contents not merged.</param>
        public virtual void MergeFailed(IDynamicMetaObjectProvider token, IDynamicMetaObjectProvider failed)
        {
            if (failed == null || token == null) return;
            if (!String.IsNullOrEmpty(ListName))
            {
                if (!((dynamic)token).HasValues) return;
                dynamic export = BaseGlobals.GetOrAddJsonArray(failed, ListName);
                foreach (dynamic item in ((IEnumerable<dynamic>)(dynamic)token).Where(jt => !ContainsItem(export, jt)))
                    export.Add(item.ToString());
            }
            else
                ((dynamic)failed).Add(token.ToString());
        }

        /// <summary>
        /// Copies the provided content to a new xml parent node.
        /// </summary>
        /// <param name="node">Contains the content.</param>
        /// <param name="uris">The transform definitions to copy otherwise
        /// the full content can be copied.</param>
        /// <returns>An xml element container for the contents.</returns>
        public virtual XmlNode CopyItems(XmlNode node, IEnumerable<String> uris)
        {
            // The container is a new element of the node's document, named by ListName or by the
            // format's tag name. It is not attached to the document.
            var export = !String.IsNullOrEmpty(ListName) ? (node?.GetDocument().CreateElement(ListName)) : node?.GetDocument().CreateElement(GetTagName(Format));
            if (export == null) return null;
            // When the list includes this handler's own uri, every item is copied. Otherwise only
            // items found by each uri are copied, in the order of the list and with duplicates
            // kept.
            string[] lst = uris.AsArray();
            if (lst.Contains(Uri, true))
            {
                foreach (var item in GetItems(node))
                    export.AppendChild(item.CloneNode(true));
            }
            else
            {
                foreach (var xn in lst.Select(sv => GetItem(node, sv)).Where(xn => xn != null))
                    export.AppendChild(xn.CloneNode(true));
            }
            return export;
        }

        /// <summary>
        /// Copies the contents of the provided node to an xml node.
        /// </summary>
        /// <param name="source">The node to receive the contents.</param>
        /// <param name="node">Contains the contents to transfer.</param>
        /// <param name="uris">A list of content ids to transfer.</param>
        public virtual void Consolidate(XmlNode source, XmlNode node, IEnumerable<String> uris)
        {
            String[] lst = uris.AsArray();
            // An empty uri list means there is nothing to transfer. The method returns before the
            // target list is created.
            if (lst.Length == 0) return;
            // The target list is created before the null checks below, so it may be added even
            // when the node has no list to copy from.
            var export = String.IsNullOrEmpty(ListName) ? source : source.AddNodeIfNotFound(ListName, true);
            node = String.IsNullOrEmpty(ListName) ? node : node?.SelectSingleNode($"//{ListName}");
            if (node == null || source == null) return;
            // Naming this handler's own uri selects every item. Otherwise an item is copied only
            // when its computed uri is in the list.
            if (ContainsUris(lst))
            {
                foreach (XmlNode n in node.Cast<XmlNode>().Where(xn => String.CompareOrdinal(xn.Name, ItemName) == 0 && !ContainsItem(export, xn)))
                    export.AppendChild(n.CloneNode(true));
            }
            else
                foreach (XmlNode n in node.Cast<XmlNode>().Where(xn => String.CompareOrdinal(xn.Name, ItemName) == 0 && lst.Contains(GetUri(xn), true) && !ContainsItem(export, xn)))
                    export.AppendChild(n.CloneNode(true));
        }


        /// <summary>
        /// Copies the provided content to a json array.
        /// </summary>
        /// <param name="token">Contains the content.</param>
        /// <param name="uris">The transform definitions to copy otherwise
        /// the full content can be copied.</param>
        /// <returns>A json array container for the contents.</returns>
        public virtual IDynamicMetaObjectProvider CopyItems(IDynamicMetaObjectProvider token, IEnumerable<String> uris)
        {
            // The array is found or created inside the token itself, so, unlike the XML CopyItems,
            // the token is changed as a side effect.
            dynamic export = String.IsNullOrEmpty(ListName) ? (object)BaseGlobals.GetOrAddJsonArray(token, GetTagName(Format)) : (object)BaseGlobals.GetOrAddJsonArray(token, ListName);
            if (export == null) return null;
            string[] lst = uris.AsArray();
            if (lst.Contains(Uri, true))
                foreach (dynamic item in GetItems(token)) export.Add(item.ToString());
            else
                foreach (dynamic jt in lst.Select(sv => GetItem(token, sv)).Where(jn => jn != null))
                    export.Add(jt.ToString());
            return export;
        }

        /// <summary>
        /// Copies the contents of the provided token to a source token.
        /// </summary>
        /// <param name="source">The token to receive the contents.</param>
        /// <param name="token">Contains the contents to transfer.</param>
        /// <param name="uris">A list of content ids to transfer.</param>
        public virtual void Consolidate(IDynamicMetaObjectProvider source, IDynamicMetaObjectProvider token, IEnumerable<String> uris)
        {
            String[] lst = uris.AsArray();
            if (lst.Length == 0) return;
            // As in the XML Consolidate, the target array is created before the null checks.
            dynamic export = String.IsNullOrEmpty(ListName) ? source : (object)BaseGlobals.GetOrAddJsonArray(source, ListName);
            token = (IDynamicMetaObjectProvider)(String.IsNullOrEmpty(ListName) ? token : ((dynamic)token)?.SelectToken($"$..{ListName}"));
            if (token == null || source == null) return;
            if (ContainsUris(lst))
                foreach (dynamic item in ((IEnumerable<dynamic>)(dynamic)token).Where(tn => !ContainsItem(export, tn)))
                    export.Add(item.ToString());
            else
                foreach (dynamic item in ((IEnumerable<dynamic>)(dynamic)token).Where(tn => lst.Contains((string)GetUri(tn), true) && !ContainsItem(export, tn)))
                    export.Add(item.ToString());
        }
    }
}
