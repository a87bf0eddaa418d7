/*
 * Keeps the manager's cached curve definitions in step with the service and turns their
 * forward-curve and forward-contract inputs into dependency views. Deletions go through GcbAPI,
 * then drop the matching cached entries and notify OnCurveDefinition subscribers, while
 * SyncCurveInputs rebuilds cached inputs from input keys. BuildCurveHierarchy is the shared core:
 * it merges a definition into a clone of the cache, expands each definition's inputs recursively
 * into an XML tree, and marks a curve that reappears among its own ancestors as cyclic. The
 * hierarchy dialog, the relationships dialog and the circular-dependency check each build that
 * tree first and then read it, and SyncCurveHierarchy copies such a tree under a TreeNode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ObteTo.Gdm.API;
using ObteTo.Gcb.API;
using Ixbetia.WinACL;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm;

namespace ObteTo.Gcb.Extensibility
{
  public partial class GcbManager : Ixbetia.WinACL.Dialogs, IAppExt, IGcbAPI, IPopulateLists<QuickType>, IPopulateLists<MetaType>
  {
    #region Curve Definitions

    /// <summary>
    /// Deletes the given definitions on the service. Only if that call succeeds does it remove each
    /// one still found in the local cache and raise a Deleted event for it; uris not in the cache
    /// are skipped without an event. Returns false, after an error dialog when the API holds an
    /// exception, if the call fails.
    /// </summary>
    protected internal bool DeleteCurveDefinitions(IEnumerable<string> uris)
    {
      using (new WaitCursor())
      {
        // Materialised once so the same uris go to the service and to the cache loop.
        var __uris = uris.AsArray();

        if (GcbAPI.DeleteCurveDefinitions(__uris, string.Empty))
        {
          foreach (var __uri in __uris)
          {
            var __def = CurveDefinitions.Find(__uri, FindByMethod.Uri, int.MinValue);

            if (__def != null)
            {
              CurveDefinitions.Remove(__def);

              RaiseOnCurveDefinition(this, new ExecutionEventArgs(__def, ExecutionMethod.Deleted));
            }
          }

          return true;
        }
      }

      // Reached only when the delete call failed. The wait cursor is already disposed, so the
      // dialog shows with the normal cursor. Every error code falls to the default branch.
      if (GcbAPI.HasException)
      {
        switch (GcbAPI.Exception.GetAPIError())
        {
          default:
            ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception);
            break;
        }
      }

      return false;
    }

    /// <summary>
    /// Rebuilds the Inputs list of every cached definition from a set of input keys. Each key is
    /// mapped to its curve uri with UriBase.GetUri, and keys whose uri matches no cached definition
    /// are dropped. Parameters on the key fill the CurveInput; a key without Source gets "curves".
    /// </summary>
    private void SyncCurveInputs(IEnumerable<string> inputs)
    {
      Logger.StartTimer("GcbManager.SyncCurveInputs");

      using (new WaitCursor())
      {
        var __items = new Dictionary<string, CurveDefinitionInfo>(StringComparer.OrdinalIgnoreCase);

        CurveDefinitions.ForEach(__info =>
        {
          // Cleared first so definitions with no matching key end with no inputs rather than stale
          // ones.
          __info.Inputs.Clear();

          // Indexer assignment, so a uri repeated in the cache (compared case-insensitively) keeps
          // its last entry.
          __items[__info.Uri] = __info;
        });

        foreach (var __key in inputs)
        {
          var __uri = UriBase.GetUri(__key);

          if (__items.ContainsKey(__uri))
          {
            var __source = __key.GetParameter("Source");

            if (string.IsNullOrEmpty(__source))
              __source = "curves";

            __items[__uri].Inputs.Add(new CurveInput
            {
              Source = __source,
              Role = __key.GetParameter("Role"),
              Product = __key.GetParameter("Input"),
              Profile = __key.GetParameter("Profile"),
              OnDateOffset = __key.GetParameterAsInteger("Offset"),
            });
          }
        }
      }

      Logger.StopTimer("GcbManager.SyncCurveInputs");
    }

    #endregion

    #region Events

    /// <summary>
    /// Handlers are held in a list created on the first add. Adding the same handler twice makes it
    /// run twice, and removing takes out one occurrence.
    /// </summary>
    public event ExecutionEventHandler OnCurveDefinition
    {
      add { (e_OnCurveDefinition ?? (e_OnCurveDefinition = new List<ExecutionEventHandler>())).Add(value); }
      remove { if (e_OnCurveDefinition != null) e_OnCurveDefinition.Remove(value); }
    }

    /// <summary>
    /// Calls each registered handler in the order added, skipping null entries; with no handler
    /// ever added it does nothing.
    /// </summary>
    protected internal void RaiseOnCurveDefinition(object sender, ExecutionEventArgs e)
    {
      if (e_OnCurveDefinition != null)
      {
        e_OnCurveDefinition.ForEach(h =>
        {
          if (h != null)
            h.Invoke(sender, e);
        });
      }
    }

    #endregion

    #region Curve Dependencies Hierachy

    /// <summary>
    /// Passes a null definition, so the tree holds only the cached definitions; the cast selects
    /// the CurveDefinition overload.
    /// </summary>
    public DialogResult ShowCurveHierarchy(ProductInfo context, IWin32Window owner = null, bool modeless = false)
      => ShowCurveHierarchy((CurveDefinition)null, context, owner, modeless);

    public DialogResult ShowCurveHierarchy(CurveDefinitionInfo context, IWin32Window owner = null, bool modeless = false)
      => ShowCurveHierarchy(context.Uri, owner, modeless);

    /// <summary>
    /// Defines this hierarchy for dependencies by product
    /// </summary>
    public DialogResult ShowCurveHierarchy(CurveDefinitionInfo context, ProductInfo product, IWin32Window owner = null, bool modeless = false)
      => ShowCurveHierarchy(context.Uri, product, owner, modeless);

    public DialogResult ShowCurveHierarchy(string uri, IWin32Window owner = null, bool modeless = false)
      => ShowCurveHierarchy(uri, null, owner, modeless);

    /// <summary>
    /// Defines this hierarchy for dependencies by product
    /// </summary>
    public DialogResult ShowCurveHierarchy(string uri, ProductInfo product, IWin32Window owner = null, bool modeless = false)
    {
      // Shows the wait cursor while the latest version of the definition is fetched from the
      // service.
      WaitCursor.Show();

      return ShowCurveHierarchy(GcbAPI.GetLatestCurveDefinition(uri), product, owner, modeless);
    }

    /// <summary>
    /// Show Curve dependencies hierarchy
    /// </summary>
    public DialogResult ShowCurveHierarchy(CurveDefinition context, IWin32Window owner = null, bool modeless = false)
      => ShowCurveHierarchy(context, null, owner, modeless);

    /// <summary>
    /// Builds the hierarchy tree and opens frmCurveHierarchy on it. A modal dialog is owned by the
    /// active form when no owner is given and is disposed when it closes. A modeless one is shown
    /// without an owner, appears in the taskbar and is left open. The result is DialogResult.None
    /// whatever the user did.
    /// </summary>
    public DialogResult ShowCurveHierarchy(CurveDefinition context, ProductInfo product, IWin32Window owner = null, bool modeless = false)
    {
      using (new WaitCursor())
      {
        var __xml = BuildCurveHierarchy(CurveDefinitions, context, out Dictionary<string, CurveDefinitionInfo> _infos);

        if (owner == null)
          owner = (modeless ? null : Form.ActiveForm);

        if (modeless)
        {
          var __dialog = new frmCurveHierarchy(this, _infos, __xml, context, product);
          __dialog.SetShowOptions(FormShowOption.Modeless | FormShowOption.ShowInTaskbar);
          __dialog.Show();
        }
        else
        {
          using (var __dialog = new frmCurveHierarchy(this, _infos, __xml, context, product))
          {
            __dialog.SetShowOptions(FormShowOption.None | FormShowOption.ShowInTaskbar);
            __dialog.ShowDialog(owner);
          }
        }
      }

      return DialogResult.None;
    }

    /// <summary>
    /// Mirrors the XML hierarchy under a TreeNode, recursing one level per curve element. At level
    /// 0 only curves with child elements become nodes, so definitions without inputs are left out
    /// of the top level. Each node is keyed by KeyInfo.GetKey for its definition, and a definition
    /// appearing twice under the same parent is added once.
    /// </summary>
    internal static void SyncCurveHierarchy(Dictionary<string, CurveDefinitionInfo> infos, XmlNode parent, TreeNode node, int level, string fullPathSelectedNode)
    {
      var __keys = new HashSet<string>();

      node.Nodes.Clear();

      // Attributes are not XML child nodes, so HasChildNodes is false for a curve element with no
      // curve or product elements below it.
      foreach (var __child in (parent.SelectNodes("curve").Cast<XmlNode>()).Where(xp => level > 0 || xp.HasChildNodes))
      {
        // Elements whose uri attribute is not a key of infos produce no tree node.
        if (infos.TryGetValue(__child.GetAttributeValue("uri", (string)null), out CurveDefinitionInfo _curveInfo))
        {
          var __key = KeyInfo.GetKey(KeyRefType.CurveDefinition, _curveInfo.Uri);

          if (__keys.Add(__key))
          {
            var __node = node.Nodes.Add(__key, _curveInfo.Name, "702", "702");

            __node.Text = _curveInfo.Name;

            // Restores the selection when a rebuilt node's full path equals the previously
            // selected path.
            if (!string.IsNullOrEmpty(fullPathSelectedNode) && fullPathSelectedNode == __node.FullPath)
              node.TreeView.SelectedNode = __node;

            SyncCurveHierarchy(infos, __child, __node, level + 1, fullPathSelectedNode);
          }
        }
      }

      // Removes any child whose name is not among the keys added in this pass. i is decremented so
      // the index stays on the node that shifted into the removed slot.
      if (node.Nodes.Count != __keys.Count)
      {
        for (var i = 0; i < node.Nodes.Count; i++)
        {
          var __childNode = node.Nodes[i];

          if (!__keys.Contains(__childNode.Name))
          {
            i--;

            __childNode.Remove();
          }
        }
      }
    }

    /// <summary>
    /// Works on a clone so that merging the context never changes the caller's collection. The
    /// context overwrites the cached entry with the same uri via CopyFrom, or is added when new.
    /// Each definition gets a top-level curve element expanded through its inputs. Then the
    /// top-level elements for curves used as another curve's input are removed unless that curve is
    /// also part of a cycle. Example: A feeds on B and B on C, so inputUris holds B and C and only
    /// A stays at the top.
    /// </summary>
    internal static XmlNode BuildCurveHierarchy(CurveDefinitionInfos infos, CurveDefinitionInfo context, out Dictionary<string, CurveDefinitionInfo> list)
    {
      Logger.StartTimer("GcbManager.BuildCurveHierarchy");

      infos = infos.Clone();

      if (context != null)
      {
        var __curInfo = infos.Find(context.Uri, FindByMethod.Uri, int.MinValue);

        if (__curInfo != null)
          __curInfo.CopyFrom(context);
        else
          infos.Add(context);
      }

      var __list = new Dictionary<string, CurveDefinitionInfo>(StringComparer.OrdinalIgnoreCase);

      infos.ForEach(info =>
      {
        __list[info.Uri] = info;
      });

      list = __list;

      var __doc = new XmlDocument();

      __doc.LoadXml(@"<curves/>");

      // Collects every curve uri reached as an input, plus the cyclic-marked form of any uri that
      // closes a cycle.
      var __inputUris = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

      foreach (var __info in infos)
      {
        var __node = __doc.DocumentElement.AddNode("curve");

        __node.SetAttributeValue("uri", __info.Uri);

        BuildCurveDescendants(__list, __node, __info, __inputUris);
      }

      // Remove nodes without cyclic references

      for (var i = 0; i < __doc.DocumentElement.ChildNodes.Count; i++)
      {
        var __childNode = __doc.DocumentElement.ChildNodes[i];

        // With A feeding on B and B on A, both the plain and the cyclic forms of A and B end up in
        // the set, so both top-level elements are kept.
        if (__inputUris.Contains(__childNode.GetAttributeValue("uri", (string)null)) &&
            !__inputUris.Contains(__childNode.GetAttributeValue("uri", (string)null).SetParameter("cyclic", "true")))
        {
          __doc.DocumentElement.RemoveChild(__childNode);

          // Steps back so the element moved into the removed index is not skipped.
          i--;
        }
      }

      Logger.StopTimer("GcbManager.BuildCurveHierarchy");

      return __doc.DocumentElement;
    }

    /// <summary>
    /// Appends one curve element per ForwardCurve input whose uri is a known definition, carrying
    /// role and profile, then one leaf product element per ForwardContract input. Curve inputs with
    /// unknown uris are skipped.
    /// </summary>
    private static void BuildCurveDescendants(IReadOnlyDictionary<string, CurveDefinitionInfo> infos, XmlNode parent, CurveDefinitionInfo context, HashSet<string> inputUris)
    {
      foreach (var __curInput in (context.Inputs.Where(ci => ci.Type == CurveInputType.ForwardCurve)))
      {
        if (infos.TryGetValue(__curInput.Uri, out CurveDefinitionInfo curveInfo))
        {
          inputUris.Add(curveInfo.Uri);

          var __child = parent.AddNode("curve");

          __child.SetAttributeValue("uri", curveInfo.Uri);
          __child.SetAttributeValue("role", __curInput.Role);
          __child.SetAttributeValue("profile", __curInput.Profile);

          // The ancestor axis from the parent covers the curve elements above this input. If the
          // input's uri is already among them, the child stays a leaf with a cyclic uri and
          // attribute instead of being expanded, which ends the recursion.
          if (parent.SelectSingleNode($"ancestor::curve[@uri ='{curveInfo.Uri}']") != null)
          {
            var __cyclic = curveInfo.Uri.SetParameter("cyclic", "true");

            inputUris.Add(__cyclic);

            __child.SetAttributeValue("uri", __cyclic);
            __child.SetAttributeValue("cyclic", true);
          }
          else
          {
            BuildCurveDescendants(infos, __child, curveInfo, inputUris);
          }
        }
      }

      foreach (var __prdInput in (context.Inputs.Where(ci => ci.Type == CurveInputType.ForwardContract)))
      {
        var __child = parent.AddNode("product");

        __child.SetAttributeValue("role", __prdInput.Role);
        __child.SetAttributeValue("source", __prdInput.Source);
        __child.SetAttributeValue("code", __prdInput.Product);
        __child.SetAttributeValue("profile", __prdInput.Profile);
      }
    }

    /// <summary>
    /// For each place the context appears in the tree, runs RecurciveInputs on the top-level curve
    /// element above it. The first non-null uri string is shown in the circular dependency error
    /// and the method returns false. Returns true otherwise, including when the context appears
    /// nowhere in the tree.
    /// </summary>
    internal bool CheckCyclicInputs(CurveDefinition context)
    {
      var __xml = BuildCurveHierarchy(CurveDefinitions, context, out Dictionary<string, CurveDefinitionInfo> _infos);
      var __uris = (string)null;

      foreach (var __node in __xml.SelectNodes($"descendant::curve[@uri ='{context.Uri}']").Cast<XmlNode>())
      {
        var __child = __node;

        // Climbs to the top-level curve element, the one directly under the curves root.
        while (__child.ParentNode != null && __child.ParentNode.Name.Equals("curve"))
          __child = __child.ParentNode;

        __uris = RecurciveInputs(__child);

        if (__uris != null)
          break;
      }

      if (__uris != null)
      {
        TaskDialog.Show("Circular Dependency Error", ResModule.LoadResString(733, __uris), TaskDialogIcon.Error);

        return false;
      }

      return true;
    }

    public DialogResult ShowCurveRelationships(CurveDefinitionInfo context, IWin32Window owner = null, bool modeless = false)
      => ShowCurveRelationships(context.Uri, owner, modeless);

    public DialogResult ShowCurveRelationships(string uri, IWin32Window owner = null, bool modeless = false)
    {
      WaitCursor.Show();

      return ShowCurveRelationships(GcbAPI.GetLatestCurveDefinition(uri), owner, modeless);
    }

    /// <summary>
    /// Builds the hierarchy, then a relationship graph around the context. The context node gets
    /// the context colour, BuildAncestors adds the curves that consume it, and BuildDescendants
    /// adds the curves it consumes, once for each place the context appears in the tree. Sets the
    /// shared dialog title before showing and returns DialogResult.None.
    /// </summary>
    public DialogResult ShowCurveRelationships(CurveDefinition context, IWin32Window owner = null, bool modeless = false)
    {
      using (new WaitCursor())
      {
        var __xml = BuildCurveHierarchy(CurveDefinitions, context, out Dictionary<string, CurveDefinitionInfo> _infos);
        var __rels = new RelationshipNodes();

        var __context = CreateRelationship(context);
        __context.Color = RelationshipNode.ContextColor;
        
        __rels.Add(__context);

        var __nodes = __xml.SelectNodes($"descendant::curve[@uri ='{context.Uri}']");

        BuildAncestors(_infos, __rels, context, __nodes);

        __nodes.Cast<XmlNode>().ForEach(xn =>
        {
          BuildDescendants(_infos, __rels, __context, xn);
        });

        Dialogs.Title = $"Relationships - {context.Name}";

        Dialogs.ShowRelationships(__rels, owner, modeless);
      }

      return DialogResult.None;
    }

    /// <summary>
    /// Product inputs become items on the node, each with role, source and profile text. The build
    /// type line shows the rule package when the build type is Rule and the enum name otherwise.
    /// The description is extended only when its trimmed text is non-empty.
    /// </summary>
    private static RelationshipNode CreateRelationship(CurveDefinitionInfo info)
    {
      var __rln = new RelationshipNode(info.Name, info.Uri);

      foreach (var __input in info.Inputs.Where(input => input.Type == CurveInputType.ForwardContract))
        __rln.Items.Add(new RelationshipItem(__input.Product, $"Role: {__input.Role}\r\nSource: {__input.Source}\r\nProfile: {__input.Profile}\r\n"));

      if (Strings.Trim(info.Description).Length > 0)
        __rln.Description += $"\r\n{info.Description}";

      __rln.Text = $"Type: {info.Category}\r\nBuild type: {(info.BuildType == DefinitionType.Rule ? info.RulePackage : info.BuildType.ToString())}\r\nRun type: {info.RunType}";
      __rln.Color = RelationshipNode.DefaultColor;

      return __rln;
    }

    /// <summary>
    /// For each occurrence of the context, walks up through the enclosing curve elements, each of
    /// which consumes the curve below it. Nodes are matched by name, and new ones get the special
    /// colour. Each node gets one link to the name of the curve below, described by that lower
    /// element's role and profile when a role is set.
    /// </summary>
    private static void BuildAncestors(IReadOnlyDictionary<string, CurveDefinitionInfo> infos, RelationshipNodes relationships, CurveDefinitionInfo context, XmlNodeList nodes)
    {
      foreach (var __node in nodes.Cast<XmlNode>())
      {
        var __child = __node.ParentNode;
        var __last = context.Name;
        var __lastNode = __node;

        while (__child != null && __child.Name.Equals("curve"))
        {
          if (infos.TryGetValue(UriBase.GetUri(__child.GetAttributeValue("uri", (string)null)), out CurveDefinitionInfo __context))
          {
            var __rln = relationships.Find(__context.Name);

            if (__rln == null)
            {
              __rln = CreateRelationship(__context);
              __rln.Color = RelationshipNode.SpecialColor;
              relationships.Add(__rln);
            }

            if (!__rln.Links.Contains(__last))
            {
              __rln.Links.Add(new RelationshipLink(__last)
              {
                Description = (!string.IsNullOrEmpty(__lastNode.GetAttributeValue("role", (string)null)) ?
                  $"Role: { __lastNode.GetAttributeValue("role", (string)null) }\r\nProfile: { __lastNode.GetAttributeValue("profile", (string)null) }" : null)
              });
            }

            // The current consumer becomes the link target for the next curve element up.
            __last = __context.Name;
            __lastNode = __child;
            __child = __child.ParentNode;
          }
        }
      }
    }

    /// <summary>
    /// For each curve child, adds a node and a link from parent, recursing only into non-cyclic
    /// ones. Product elements are not read here because CreateRelationship already lists them as
    /// items.
    /// </summary>
    private static void BuildDescendants(IReadOnlyDictionary<string, CurveDefinitionInfo> infos, RelationshipNodes relationships, RelationshipNode parent, XmlNode node)
    {
      foreach (var __curInput in (node.SelectNodes("curve").Cast<XmlNode>()))
      {
        if (infos.TryGetValue(UriBase.GetUri(__curInput.GetAttributeValue("uri", (string)null)), out CurveDefinitionInfo curveInfo))
        {
          // A cyclic element names a curve already higher in the chain. Its existing node is
          // coloured as an error, and its text gains one "Cyclic Error:" heading and one line per
          // distinct cycle, such as A...B...A when B feeds on A. No recursion follows.
          if (__curInput.GetAttributeValueAsBoolean("cyclic", false))
          {
            var __rln = relationships.Find(curveInfo.Name);

            __rln.Color = RelationshipNode.ErrorColor;

            if (__rln.Text.IndexOf("Cyclic Error:", StringComparison.OrdinalIgnoreCase) == -1)
              __rln.Text += "\r\n\r\nCyclic Error:";

            var __text = $"{__rln.Name}...{parent.Name}...{__rln.Name}";

            if (__rln.Text.IndexOf(__text, StringComparison.OrdinalIgnoreCase) == -1)
              __rln.Text += $"\r\n{__text}";

            // Links are deduplicated by curve name, so repeated inputs between the same pair give
            // one link.
            if (!parent.Links.Contains(curveInfo.Name))
            {
              parent.Links.Add(new RelationshipLink(curveInfo.Name)
              {
                Description = $"Role: {__curInput.GetAttributeValue("role", (string)null)}\r\nProfile: {__curInput.GetAttributeValue("profile", (string)null)}"
              });
            }
          }
          else
          {
            var __rln = relationships.Find(curveInfo.Name);

            if (__rln == null)
            {
              relationships.Add(__rln = CreateRelationship(curveInfo));
            }

            if (!parent.Links.Contains(curveInfo.Name))
            {
              parent.Links.Add(new RelationshipLink(curveInfo.Name)
              {
                Description = $"Role: {__curInput.GetAttributeValue("role", (string)null)}\r\nProfile: {__curInput.GetAttributeValue("profile", (string)null)}"
              });
            }

            BuildDescendants(infos, relationships, __rln, __curInput);
          }
        }
      }
    }

    #endregion
  }
}
