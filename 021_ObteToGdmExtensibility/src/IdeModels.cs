using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Provides advanced functionality for IDE extensions.
    /// </summary>
    public partial class IdeModels : Models, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IPersistence
    {
        #region Private Fields

        private IdeComExt _IdeCom;
        private IdeAppExt _IdeApp;
        private string _SelUri;
        private Model _SelModel;
        private bool _Initialized;
        private bool _IsBusy;
        private bool _Abort;
        private int _MaxOnDates;
        private CancellationTokenSource _CancellationSource;
        private List<Exception> _Exceptions;

        #endregion Private Fields

        #region Private Constants

        private const int KI_NONE = 0;
        private const int KI_LOADED = 1;

        #endregion Private Constants

        #region Private Properties

        private List<OnSkippedUrisEventHandler> e_OnSkippedUris;
        private List<ExceptionEventHandler> e_OnException;

        #endregion Private Properties

        #region Private Fields

        private Matrix _SelMatrix;
        private MatrixDate _SelMatrixDate;
        private MatrixTenor _SelMatrixTenor;
        private MatrixVersion _SelMatrixVersion;
        private MatrixTenorVersion _SelMatrixTenorVersion;

        #endregion Private Fields

        #region Private Fields

        private Option _SelOption;
        private OptionDate _SelOptionDate;
        private OptionTenor _SelOptionTenor;
        private OptionVersion _SelOptionVersion;
        private OptionTenorVersion _SelOptionTenorVersion;

        #endregion Private Fields

        #region Private Fields

        private Curve _SelCurve;
        private Tenor _SelTenor;
        private CurveDate _SelCurveDate;
        private CurveVersion _SelCurveVersion;
        private TenorVersion _SelTenorVersion;
        private Profile _SelProfile;
        private Gdm.API.Version _SelVersion;

        #endregion Private Fields

        #region Private Fields

        private Structure _SelStructure;
        private StructureDate _SelStructureDate;
        private StructureVersion _SelStructureVersion;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets the selected tree-view <see cref="Uri"/> string.
        /// </summary>
        public string SelUri { get { return _SelUri; } }

        /// <summary>
        /// Gets the selected model tree-view <see cref="Uri"/> string.
        /// </summary>
        /// <value>The selected model URI string.</value>
        public string SelModelUri { get { return SelModel?.Uri ?? string.Empty; } }

        /// <summary>
        /// Gets the selected tree-view object.
        /// </summary>
        /// <value>The selected model.</value>
        public Model SelModel { get { return _SelModel; } }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Select the model on <see cref="Folders" />.
        /// </summary>
        /// <param name="id">The model identifier.</param>
        public void SelectModel(int id)
        {
            SelectModel(Find(id));
        }

        /// <summary>
        /// Selects the model on <see cref="Folders" />.
        /// </summary>
        /// <param name="model">The model model.</param>
        public void SelectModel(Model model)
        {
            // A null model, for example an id Find did not match, leaves the selection unchanged.
            if (model != null)
            {
                Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Model, model.Id));
            }
        }

        #endregion Public Methods

        #region Add Methods built from existing properties

        /// <summary>
        /// Adds a model to the current resource by its identifier value.
        /// </summary>
        /// <param name="id">The model identifier.</param>
        public Model Add(int id)
        {
            var result = Add(new int[] { id });
            // Returns null unless exactly one model came back, so an unknown id yields null rather
            // than throwing.
            return result.Count == 1 ? result[0] : null;
        }

        /// <summary>
        /// Adds the model to thre current resource by its unique Uri value.
        /// </summary>
        /// <param name="modelUri">The model URI string.</param>
        public Model Add(string modelUri)
        {
            var result = Add(new string[] { modelUri });
            // Same rule as the id overload: null unless exactly one model was loaded.
            return result.Count == 1 ? result[0] : null;
        }
        /// <summary>
        /// Adds the specified Model to the Models list.
        /// Method returns true if model was successfully added or false if model was already in list.
        /// </summary>
        /// <param name="model">Model object</param>
        /// <returns>True if model was added to the collection, otherwise false.</returns>
        public bool Add(Model model)
        {
            // A model whose id is already in the list is not added again and the call returns
            // false.
            if (!Contains(model.Id))
                return AddRange(new Models(new Model[] { model }));

            return false;
        }

        /// <summary>
        /// Adds a new Model to the list using the ModelUri
        /// </summary>
        /// <param name="modelUri">Model URI</param>
        public Model Add(ModelUri modelUri)
        {
            // A new ModelUri is built from the category and code so the URI string is regenerated
            // from those two parts only.
            return Add(new ModelUri(modelUri.Category, modelUri.Code).GetUri());
        }

        /// <summary>
        /// Adds the range of models to be used in the ide tree-view.
        /// </summary>
        /// <param name="ids">The model identifiers.</param>
        public Models Add(IEnumerable<int> ids)
        {
            // Each id is turned into its model URI, so loading always goes through the URI
            // overload.
            return Add(ids.Select(id => new ModelUri(id).GetUri()));
        }

        /// <summary>
        /// Adds the range of models to be used in the ide tree-view.
        /// </summary>
        /// <param name="uris">The model uris.</param>
        public Models Add(IEnumerable<string> uris)
        {
            var models = LoadModels(new StringCollection(uris), false);

            // An empty load returns early so nothing is added to the list or the workspace.
            if (models.Count == 0)
                return models;

            // The loaded models are added through AddRange so models already in the list are skipped.
            AddRange(models);

            return models;
        }

        /// <summary>
        /// Adds the range of models to be used in the ide.
        /// </summary>
        /// <param name="models">The model list</param>
        public bool AddRange(IEnumerable<Model> models)
        {
            var newModels = new Models();
            // Models already in the list by id are skipped, so duplicates in the input or against
            // the list never produce a second tree node.
            foreach (var mdl in models.Where(mdl => !Contains(mdl.Id)))
            {
                base.Add(mdl);
                newModels.Add(mdl);
            }

            // Returns false and leaves the tree untouched when every model was already present.
            if (newModels.Count < 1)
                return false;

            AddToWorkspace(newModels);

            return true;
        }

        /// <summary>
        /// Adds the model properties.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="model">The model.</param>
        private void AddProperties(TreeNode parent, Model model)
        {
            // Models without a template, or whose template cannot be found, get no Properties
            // node.
            if (!model.HasTemplate)
                return;

            var template = Data.Templates.FindChild(model.TemplateId);
            if (template == null)
                return;

            var node = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateProperties, model.TemplateId), "Properties", "1217", "1217");
            // Only template properties that have children get a child node.
            foreach (var prop in Data.Templates.GetDistinctProperties(template).Where(tp => tp.HasChildren))
                node.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateProperty, prop.Id, prop.Name), prop.DisplayName, "1218", "1218");
        }

        #endregion Add Methods built from existing properties

        #region Remove Methods

        /// <summary>
        /// Removes a model from the current resource by its identifier value.
        /// </summary>
        /// <param name="id">The model identifier.</param>
        public void Remove(int id)
        {
            Remove(Find(id));
        }

        /// <summary>
        /// Removes a model from the current resource by its code value.
        /// </summary>
        /// <param name="code">The model code.</param>
        public void Remove(string code)
        {
            Remove(Find(code));
        }

        /// <summary>
        /// Removes the specified Model from the Models list.
        /// </summary>
        /// <param name="model">model which should be removed</param>
        public void Remove(Model model)
        {
            // A null model, such as an id or code that Find did not match, is ignored.
            if (model != null) RemoveFromWorkspace(new Models(new Model[] { model }));
        }

        /// <summary>
        /// Removes the range of models to be used in the ide tree-view.
        /// </summary>
        /// <param name="ids">The model identifiers.</param>
        public void Remove(IEnumerable<int> ids)
        {
            foreach (var id in ids)
                Remove(id);
        }

        /// <summary>
        /// Removes a model from the current resource by its <see cref="ModelUri"/> object.
        /// </summary>
        /// <param name="modelUri">The model URI.</param>
        public void Remove(ModelUri modelUri)
        {
            Remove(Find(modelUri.Uri, FindByMethod.Uri));
        }

        /// <summary>
        /// Removes a Model at the specified index of the Model list.
        /// </summary>
        /// <param name="index">Index of the model to remove</param>
        public new void RemoveAt(int index)
        {
            // Goes through Remove so the tree node is dropped together with the list entry; an
            // index out of range throws from the indexer.
            Remove(this[index]);
        }

        /// <summary>
        /// Removes the specified model from the list and the tree-view.
        /// </summary>
        /// <param name="model">The model.</param>
        private void RemoveFromWorkspace(Model model)
        {
            if (model == null)
                return;

            GdmExtensions.RemoveNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Model, model.Id), true);
            base.Remove(model.Id);
        }

        /// <summary>
        /// Removes the specified models from the list and the tree-view.
        /// </summary>
        /// <param name="models">The models.</param>
        private void RemoveFromWorkspace(IEnumerable<Model> models)
        {
            foreach (var model in models)
            {
                GdmExtensions.RemoveNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Model, model.Id), true);
                base.Remove(model.Id);
            }
        }

        /// <summary>
        /// Removes a single model from the workspace models list.
        /// </summary>
        /// <param name="id">Integer identifier of model to be removed</param>
        public void RemoveModel(int id)
        {
            RemoveModels(new int[] { id });
        }

        /// <summary>
        /// Removes the workspace models list.
        /// </summary>
        /// <param name="ids">The model identifier.</param>
        public void RemoveModels(IEnumerable<int> ids)
        {
            // The ids are materialised once so a lazy sequence is not enumerated twice.
            var _ids = ids.AsArray();
            if (_ids.Length == 0)
                return;

            foreach (var id in _ids)
            {
                GdmExtensions.RemoveNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Model, id), true);
                base.Remove(id);
            }
        }

        /// <summary>
        /// Removes all the models from the current resource.
        /// </summary>
        public new void Clear()
        {
            // Without a tree or a models node nothing is cleared, not even the underlying list.
            if (Folders == null || ModelsNode == null)
                return;

            // The tree is cleared one child at a time from the front because removing a node
            // shifts the indexes of the rest.
            var loaded = ModelsNode.Nodes.Count > 0;
            if (loaded)
            {
                var models = ModelsNode;
                while (models.Nodes.Count > 0)
                    models.Nodes[0].Remove();
            }

            base.Clear();

            // The selection event is raised only if nodes were removed and the selection was the
            // models node or inside it, so views do not keep showing deleted models.
            if (loaded)
                if (Folders.SelNodeRefType == KeyRefType.Models || ModelsNode.IsParentOf(Folders.SelNode))
                    Folders.RaiseOnAfterSelect();
        }

        #endregion Remove Methods

        #region Refresh Methods

        /// <summary>
        /// Reloads the selected model information.
        /// </summary>
        private void RefreshModel()
        {
            var model = ReloadModel(SelModelUri);
            if (model == null)
                return;

            // Updates are batched between BeginUpdate and EndUpdate so the tree repaints once; the
            // selection event is raised afterwards so views show the reloaded data.
            Folders.BeginUpdate();
            RefreshModel(model);
            Folders.EndUpdate();
            Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Reloads the selected model list information.
        /// </summary>
        private void RefreshModels()
        {
            var ids = new StringCollection(this.GetUris());

            var models = ReloadModels(ids);
            // Nothing is redrawn or re-selected when the reload returns no models.
            if (models.Count == 0)
                return;

            Folders.BeginUpdate();
            foreach (var model in models)
                RefreshModel(model);
            Folders.EndUpdate();
            Folders.RaiseOnAfterSelect();
        }

        /// <summary>
        /// Refreshes the model.
        /// </summary>
        /// <param name="model">The model.</param>
        private void RefreshModel(Model model)
        {
            if (model == null)
                return;

            var modelKey = KeyInfo.GetKey(KeyRefType.Model, model.Id);
            var node = ModelsNode.FindNode(modelKey, false);
            if (node == null)
                return;

            // The node shows the URI instead of the name only when the ShowUris option is set; the
            // same rule is applied when a model is created.
            node.Text = _Options.HasFlag(IdeModelOption.ShowUris) ? model.Uri : model.Name;
            // Models the user may modify get an editable icon; all others get a read-only icon,
            // for both normal and selected states.
            if (model.HasPermission(Permission.Write))
            {
                node.ImageKey = "1204";
                node.SelectedImageKey = "1204";
            }
            else
            {
                node.ImageKey = "1222";
                node.SelectedImageKey = "1222";
            }

            // The distinct template properties are read once and shared by every child refresh
            // below.
            var uris = Types.Templates.GetDistinctProperties(model.TemplateId);
            RefreshProfiles(node, model, uris);
            RefreshCurves(node, model, uris);
            RefreshMatrices(node, model, uris);
            RefreshOptions(node, model, uris);
            RefreshStructures(node, model, uris);

            // Template properties are refreshed last so their node is placed after the profile,
            // curve, matrix, option and structure nodes.
            RefreshProperties(model, node);
        }

        private void RefreshProperties(Model model, TreeNode parent)
        {
            if (!model.HasTemplate)
            {
                var propsNode = parent.FindNode(KeyRefType.TemplateProperties, false);
                propsNode?.Remove();
            }
            else
            {
                var template = Data.Templates.FindChild(model.TemplateId);
                if (template == null)
                    return;

                // create/verify the template information to store the property definitions.
                var key = KeyInfo.GetKey(KeyRefType.TemplateProperties, template.Id);
                // An existing Properties node is reused so only changed property entries are
                // touched; a new one is added only when none exists yet.
                var propsNode = parent.FindNode(key, false) ?? parent.Nodes.Add(key, "Properties", "1217", "1217");
                var uris = Data.Templates.GetDistinctProperties(template);

                foreach (var uri in uris)
                {
                    key = KeyInfo.GetKey(KeyRefType.TemplateProperty, uri.Id, uri.Name);
                    var node = propsNode.FindNode(key, false);
                    if (node == null)
                    {
                        if (uri.HasChildren)
                            propsNode.Nodes.Add(key, uri.DisplayName, "1218", "1218");
                    }
                    else
                        node.Text = uri.DisplayName;
                }

                // remove any extraneous nodes that no longer match the collection.
                foreach (TreeNode node in propsNode.FindNodes(KeyRefType.TemplateProperty, false))
                {
                    var tp = uris.Find(KeyInfo.GetId(node.Name));
                    // A property node survives only while its property still exists and still has
                    // children, matching the filter used when nodes are first added.
                    if (tp == null || !tp.HasChildren)
                        node.Remove();
                }
            }
        }

        /// <summary>
        /// Sets the model version status.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="version">The version.</param>
        /// <param name="default">if set to <c>true</c> [default].</param>
        private static TreeNode SetVersionStatus(TreeNode node, IVersionInfo version, bool @default = false)
        {
            // Error and warning together take precedence over error alone, and both take
            // precedence over the origin-based icons below; runtime and template versions get
            // their own icons in each case.
            if (version.Status.HasFlag(VersionStatus.Approved) && version.Status.HasFlag(VersionStatus.Locked))
                node.ImageKey =
                    version.State == VersionState.Failed ? "1278" :
                    version.State == VersionState.Valid ? "1276" :
                        "1269";
            else if (version.Status.HasFlag(VersionStatus.Approved))
                node.ImageKey =
                    version.State == VersionState.Failed ? "1277" :
                    version.State == VersionState.Valid ? "1275" :
                        "1268";
            else
            {
                // Runtime and template versions return early with a fixed icon, so origin, default
                // and final-copy flags never change their image.
                switch (version.State)
                {
                    case VersionState.Failed:
                        node.ImageKey = "1273";
                        return node;

                    case VersionState.Valid:
                        node.ImageKey = "1272";
                        return node;
                }

                string norm = "1208", def = "1233";
                switch (version.Origin)
                {
                    case OriginKind.CurveVersion:
                        norm = "1245"; def = "1246";
                        break;
                    case OriginKind.TenorVersion:
                        norm = "1248"; def = "1249";
                        break;
                    case OriginKind.MatrixVersion:
                        norm = "1257"; def = "1258";
                        break;
                    case OriginKind.MatrixTenorVersion:
                        norm = "1301"; def = "1302";
                        break;
                    case OriginKind.OptionVersion:
                        norm = "1286"; def = "1287";
                        break;
                    case OriginKind.OptionTenorVersion:
                        norm = "1292"; def = "1293";
                        break;
                    case OriginKind.StructureVersion:
                        norm = "1311"; def = "1312";
                        break;
                }

                // The default flag wins over the final-copy flag; a final copy that is also the
                // default shows the default icon for its origin.
                node.ImageKey = @default ? def : version.IsFinalCopy ? "1270" : norm;
            }

            // Only reached by the error branches and the origin branch; the early returns for
            // runtime and template set ImageKey but leave SelectedImageKey unchanged.
            node.SelectedImageKey = node.ImageKey;
            return node;
        }

        /// <summary>
        /// Sets the profile status.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="profile">The profile.</param>
        /// <param name="default">if set to <c>true</c> [default].</param>
        private static TreeNode SetProfileStatus(TreeNode node, IProfileInfo profile, bool @default = false)
        {
            // Origins not listed keep the plain profile icons; the default flag picks the second
            // icon of each pair.
            string norm = "1206", def = "1232";
            switch (profile.Origin)
            {
                case OriginKind.Curve:
                    norm = "1235"; def = "1236";
                    break;
                case OriginKind.Option:
                    norm = "1280"; def = "1281";
                    break;
                case OriginKind.Matrix:
                    norm = "1251"; def = "1252";
                    break;
                case OriginKind.Structure:
                    norm = "1305"; def = "1306";
                    break;
            }

            node.ImageKey = @default ? def : norm;
            node.SelectedImageKey = node.ImageKey;
            return node;
        }

        #endregion Refresh Methods

        #region Data ExecutionEventHandler Methods

        private void Data_OnModel(object sender, ExecutionEventArgs e)
        {
            var item = e.Item as Model;
            if (item == null)
                return;

            try
            {
                TreeNode node;
                switch (e.Method)
                {
                    // The model is removed from the list and tree first; the deep search
                    // afterwards clears any node with the same key still left anywhere under the
                    // models node.
                    case ExecutionMethod.Deleted:
                        RemoveModel(item.Id);
                        node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Model, item.Id), true);
                        node?.Remove();
                        break;

                    case ExecutionMethod.Created:
                        node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Model, item.Id), true);
                        if (node != null)
                        {
                            node.Text = _Options.HasFlag(IdeModelOption.ShowUris) ? item.Uri : item.Name;

                            foreach (TreeNode tn in node.FindNodes(KeyRefType.Profile, false))
                            {
                                // Unknown ids fall back to an empty object so the icon is still
                                // set; its name will not match the default profile unless that is
                                // empty too.
                                var profile = FindProfile(KeyInfo.GetId(tn.Name)) ?? new Profile();
                                // The default profile is matched by name ignoring case, so "Base"
                                // and "BASE" both mark the node as default.
                                SetProfileStatus(tn, profile, string.Compare(profile.Name, item.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                            foreach (TreeNode tn in node.FindNodes(KeyRefType.Curve, false))
                            {
                                var curve = FindCurve(KeyInfo.GetId(tn.Name)) ?? new Curve();
                                SetProfileStatus(tn, curve, string.Compare(curve.Name, item.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                            foreach (TreeNode tn in node.FindNodes(KeyRefType.Option, false))
                            {
                                var option = FindOption(KeyInfo.GetId(tn.Name)) ?? new Option();
                                SetProfileStatus(tn, option, string.Compare(option.Name, item.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                            foreach (TreeNode tn in node.FindNodes(KeyRefType.Matrix, false))
                            {
                                var matrix = FindMatrix(KeyInfo.GetId(tn.Name)) ?? new Matrix();
                                SetProfileStatus(tn, matrix, string.Compare(matrix.Name, item.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                            foreach (TreeNode tn in node.FindNodes(KeyRefType.Structure, false))
                            {
                                var structure = FindStructure(KeyInfo.GetId(tn.Name)) ?? new Structure();
                                SetProfileStatus(tn, structure, string.Compare(structure.Name, item.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                            }

                            var propsNode = node.FindNode(KeyRefType.TemplateProperties, false);
                            // A model that has a template but no Properties node yet gets a full
                            // refresh, which also rebuilds profiles, curves, matrices, options and
                            // structures.
                            if (propsNode == null && item.HasTemplate)
                                RefreshModel(item);
                            else if (item.HasTemplate)
                            {
                                // verify that the template attribute properties are still correct; remove node otherwise
                                if (propsNode != null && KeyInfo.GetId(propsNode.Name) != item.TemplateId)
                                {
                                    propsNode.Remove();
                                    propsNode = null;
                                }

                                if (propsNode == null)
                                {
                                    var template = Data.Templates.FindChild(item.TemplateId);
                                    if (template != null)
                                    {
                                        var parent = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateProperties, item.TemplateId), "Properties", "1217", "1217");
                                        foreach (var prop in Data.Templates.GetDistinctProperties(template).Where(tp => tp.HasChildren))
                                            parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateProperty, prop.Id, prop.Name), prop.DisplayName, "1218", "1218");
                                    }
                                }
                            }
                            else if (propsNode != null) propsNode.Remove();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Add(ex, "IdeModels.Data_OnModel");
            }
        }

        #endregion Data ExecutionEventHandler Methods
    }
}
