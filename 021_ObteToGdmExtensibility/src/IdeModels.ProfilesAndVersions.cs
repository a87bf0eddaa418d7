/*
 * Keeps the models tree under ModelsNode in step with the data layer and exposes the current
 * profile, version and structure selection. The Data_On* handlers react to Created, Updated and
 * Deleted events by finding nodes through keys built with KeyInfo.GetKey and adding, renaming or
 * removing them. After any change that can move the default, each handler recomputes the default
 * mark of every sibling through SetProfileStatus or SetVersionStatus. AddProfiles and AddVersions
 * build branches from scratch, while RefreshProfiles and RefreshVersions reconcile an existing
 * branch against the model's collections.
 */
namespace ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using Version = ObteTo.Gdm.API.Version;

    public partial class IdeModels : Models, IAppExt, IApp, IGdmAPI, IGdmBaseAPI, IPersistence
    {
        /// <summary>
        /// Handles tenor events. Any item that is not a Tenor is ignored, and any exception raised
        /// while editing the tree is discarded, so the event source never sees it.
        /// </summary>
        private void Data_OnTenor(object sender, ExecutionEventArgs e)
        {
            if (!(e.Item is Tenor tenor)) return;
            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        {
                            // The new tenor goes under the Tenors child of its curve. If either
                            // the curve node or that child is missing, the null-conditional chain
                            // adds nothing.
                            ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Curve, tenor!.CurveId), true)?.FindNode(KeyInfo.GetKey(KeyRefType.StaticTenors), false)?.Nodes.Add(KeyInfo.GetKey(KeyRefType.Tenor, tenor.Id), tenor.Name, "1242", "1242");
                            break;
                        }
                    case ExecutionMethod.Updated:
                        {
                            TreeNode? tnTenor = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Tenor, tenor!.Id), true);
                            if (tnTenor == null) break;

                            tnTenor.Text = tenor.Name;
                            // Version default marks are only recomputed when tenor versions are
                            // shown, because otherwise the tenor has no version children to
                            // update.
                            if (_Options.HasFlag(IdeModelOption.ShowTenorVersions))
                            {
                                foreach (TreeNode tnVersion in tnTenor.FindNodes(KeyRefType.TenorVersion, false))
                                {
                                    // When a version node's id no longer resolves, a freshly
                                    // constructed TenorVersion is passed instead, so the loop
                                    // never dereferences null.
                                    TenorVersion version = FindTenorVersion(KeyInfo.GetId(tnVersion.Name)) ?? new TenorVersion();
                                    // The default match ignores case, so a version named "v2" is
                                    // marked default when the tenor's DefaultVersion is "V2".
                                    SetVersionStatus(tnVersion, version, String.Compare(version!.Name, tenor!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                            }
                            break;
                        }
                    case ExecutionMethod.Deleted:
                        {
                            ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Tenor, tenor!.Id), true)?.Remove();
                            break;
                        }
                    default: break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles curve-date events, which appear as OnDate nodes labelled with the date in
        /// GlobalSettings.ShortDateFormat. Non-CurveDate items are ignored and exceptions are
        /// swallowed.
        /// </summary>
        private void Data_OnCurveDate(object sender, ExecutionEventArgs e)
        {
            if (!(e.Item is CurveDate curveDate)) return;
            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        {
                            // Unlike tenors, date nodes are added directly under the curve node
                            // rather than under an intermediate group child.
                            ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Curve, curveDate.CurveId), true)?.Nodes.Add(KeyInfo.GetKey(KeyRefType.OnDate, curveDate!.Id), curveDate!.OnDate.ToString(GlobalSettings.ShortDateFormat), "1239", "1239");
                            break;
                        }
                    case ExecutionMethod.Updated:
                        {
                            TreeNode? tnCurveDate = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OnDate, curveDate!.Id), true);
                            if (tnCurveDate == null) break;
                            // The label is rebuilt from OnDate on every update, so a changed date
                            // format setting also shows up here.
                            tnCurveDate.Text = curveDate!.OnDate.ToString(GlobalSettings.ShortDateFormat);

                            if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
                            {
                                foreach (TreeNode tnVersion in tnCurveDate.FindNodes(KeyRefType.CurveVersion, false))
                                {
                                    CurveVersion version = FindCurveVersion(KeyInfo.GetId(tnVersion.Name)) ?? new CurveVersion();
                                    SetVersionStatus(tnVersion, version, String.Compare(version!.Name, curveDate!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                            }
                            break;
                        }
                    case ExecutionMethod.Deleted:
                        {
                            // Deletion removes the date node and then walks upward through at most
                            // two ancestors, removing each one that is an OnDateGroup left with no
                            // children.
                            TreeNode? tnCurveDate = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OnDate, curveDate!.Id), true);
                            if (tnCurveDate == null) break;

                            // The parent is captured before Remove, because a WinForms TreeNode's
                            // Parent becomes null once the node is detached.
                            TreeNode? tnCurve = tnCurveDate.Parent;
                            tnCurveDate.Remove();

                            if (tnCurve == null) break;
                            // Stops when the parent is not an OnDateGroup or still holds other
                            // dates. Example: removing the last date in group G removes G, but if
                            // G still had another date it is kept.
                            if ((KeyInfo.GetRefType(tnCurve!.Name) != KeyRefType.OnDateGroup) || (tnCurve.Nodes.Count > 0))
                                break;

                            TreeNode? tnModel = tnCurve.Parent;
                            tnCurve.Remove();

                            if (tnModel == null) break;
                            // The second ancestor is tested against OnDateGroup as well, so a
                            // plain model or curve node above the groups is never removed here.
                            if ((KeyInfo.GetRefType(tnModel!.Name) != KeyRefType.OnDateGroup) || (tnModel.Nodes.Count > 0))
                                break;

                            tnModel.Remove();
                            break;
                        }
                    default: break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles curve events. Curves are shown like profiles, with default marks taken from the
        /// owning model's DefaultProfile.
        /// </summary>
        private void Data_OnCurve(object sender, ExecutionEventArgs e)
        {
            if (!(e.Item is Curve curve)) return;
            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        {
                            Model model = Find(curve!.ModelId);
                            // The template's distinct properties supply the display name, which
                            // combines the curve name with its data type.
                            TemplateProperties properties = Types.Templates.GetDistinctProperties(model!.TemplateId);

                            TreeNode? tnModel = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Model, curve!.ModelId), true);
                            if (tnModel != null)
                            {
                                TreeNode? firstGroup = tnModel.FindNode(KeyRefType.ModelGroup, false);
                                // Existing curve siblings are re-marked before the new node is
                                // added, so the default mark follows the model's current
                                // DefaultProfile.
                                foreach (TreeNode tnCurve in tnModel.FindNodes(KeyRefType.Curve, false))
                                {
                                    Curve curve_ = FindCurve(KeyInfo.GetId(tnCurve.Name)) ?? new Curve();
                                    SetProfileStatus(tnCurve, curve_, String.Compare(curve_!.Name, model!.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                                }

                                // The new curve node is placed before the first ModelGroup child
                                // when one exists, so curves stay above groups; Insert pushes that
                                // group one place down. From here tnModel refers to the new curve
                                // node, not the model.
                                tnModel = firstGroup == null ? tnModel.Nodes.Add(KeyInfo.GetKey(KeyRefType.Curve, curve!.Id), properties.GetDisplayName(curve!.Name, curve!.DataTypeId, false), "1235", "1235") :
                                    tnModel.Nodes.Insert(firstGroup.Index, KeyInfo.GetKey(KeyRefType.Curve, curve!.Id), properties.GetDisplayName(curve!.Name, curve!.DataTypeId, false), "1235", "1235");

                                // Every new curve gets a Tenors child.
                                // Data_OnTenor looks for this child when adding a tenor, so
                                // without it new tenors would not appear.
                                tnModel.Nodes.Add(KeyInfo.GetKey(KeyRefType.StaticTenors), "Tenors", "1241", "1241");
                                // The new node is marked default when its name matches the model's
                                // DefaultProfile, ignoring case.
                                SetProfileStatus(tnModel, curve, String.Compare(curve!.Name, model!.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

                                // The whole model branch is then refreshed through RefreshModel.
                                RefreshModel(model);
                            }
                            break;
                        }
                    case ExecutionMethod.Updated:
                        {
                            Model model = Find(curve!.ModelId);
                            TemplateProperties properties = Types.Templates.GetDistinctProperties(model!.TemplateId);

                            if (ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Curve, curve!.Id), true) is TreeNode tnCurve)
                            {
                                // Only the label changes on update; default marks of sibling
                                // curves are not recomputed in this branch.
                                tnCurve!.Text = properties.GetDisplayName(curve!.Name, curve!.DataTypeId, false);
                            }
                            break;
                        }
                    case ExecutionMethod.Deleted:
                        {
                            ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Curve, curve!.Id), true)?.Remove();
                            break;
                        }
                    default: break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns String.Empty rather than null when no version is selected, so callers can
        /// compare the URI without a null check.
        /// </summary>
        public string SelVersionUri
        {
            get { return ((_SelVersion == null) ? String.Empty : _SelVersion!.Uri); }
        }

        /// <summary>
        /// Returns null at runtime when nothing is selected; the ! only silences the nullable
        /// warning, so callers should check SelVersionUri first.
        /// </summary>
        public Version SelVersion
        {
            get { return _SelVersion!; }
        }

        public string SelProfileUri
        {
            get { return ((_SelProfile == null) ? String.Empty : _SelProfile!.Uri); }
        }

        public Profile SelProfile
        {
            get { return _SelProfile!; }
        }

        /// <summary>
        /// Resolves the id with FindProfile; an id that resolves to nothing is ignored by the
        /// overload below.
        /// </summary>
        public void SelectProfile(int id)
        {
            SelectProfile(FindProfile(id));
        }

        public void SelectProfile(Profile profile)
        {
            if (profile != null)
            {
                // Selection goes through Folders.SelectNode with the profile key, so the profile
                // node must already be in the tree for anything to be selected.
                Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Profile, profile.Id));
            }
        }

        /// <summary>
        /// Builds profile nodes and their version children from scratch, in the order of
        /// model.Profiles; it does not check for nodes that already exist.
        /// </summary>
        private void AddProfiles(TreeNode parent, Model model, TemplateProperties properties)
        {
            foreach (Profile profile in model.Profiles)
            {
                TreeNode tnProfile;
                // Profile nodes built here get no image keys, unlike those added by
                // Data_OnProfile.
                tnProfile = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Profile, profile.Id), properties.GetDisplayName(profile.Name, profile.DataTypeId, false));
                SetProfileStatus(tnProfile, profile, String.Compare(profile.Name, model!.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

                AddVersions(tnProfile, profile);
            }
        }

        /// <summary>
        /// Adds one node per version in list order and marks the one whose name matches the
        /// profile's DefaultVersion, ignoring case.
        /// </summary>
        private void AddVersions(TreeNode parent, Profile profile)
        {
            foreach (Version version in profile.Versions)
            {
                TreeNode tnVersion = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Version, version.Id), version!.Name);
                SetVersionStatus(tnVersion, version, String.Compare(version!.Name, profile!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
            }
        }

        public void RemoveVersion(int id)
        {
            RemoveVersions(new int[] { id });
        }

        public void RemoveVersions(IEnumerable<int> ids)
        {
            // The ids are materialised once so the sequence is not enumerated twice; an empty
            // input returns at once.
            int[] arrIds = ids.AsArray();
            if (arrIds.Length == 0) return;

            foreach (int id in arrIds)
            {
                // Each version is removed by its key, searched from ModelsNode.
                ModelsNode.RemoveNode(KeyInfo.GetKey(KeyRefType.Version, id), true);
            }
        }

        public void RemoveProfile(int id)
        {
            RemoveProfiles(new int[] { id });
        }

        /// <summary>
        /// Same pattern as RemoveVersions, but using profile keys, so removing a profile node also
        /// takes its version children with it.
        /// </summary>
        public void RemoveProfiles(IEnumerable<int> ids)
        {
            int[] arrIds = ids.AsArray();
            if (arrIds.Length == 0) return;

            foreach (int id in arrIds)
            {
                ModelsNode.RemoveNode(KeyInfo.GetKey(KeyRefType.Profile, id), true);
            }
        }

        /// <summary>
        /// Reconciles an existing branch with model.Profiles: missing profiles are added, existing
        /// ones renamed and re-marked, and profile nodes whose ids are no longer in the model are
        /// removed.
        /// </summary>
        private void RefreshProfiles(TreeNode parent, Model model, TemplateProperties properties)
        {
            foreach (Profile profile in model.Profiles)
            {
                string sKey = KeyInfo.GetKey(KeyRefType.Profile, profile.Id);
                TreeNode? tnProfile = parent.FindNode(sKey, false);
                // Profiles not yet in the tree are appended at the end, so their order can differ
                // from model.Profiles after several refreshes.
                if (tnProfile == null)
                {
                    tnProfile = parent.Nodes.Add(sKey, properties.GetDisplayName(profile.Name, profile.DataTypeId, false));
                }
                else
                {
                    tnProfile!.Text = properties.GetDisplayName(profile.Name, profile.DataTypeId, false);
                }
                SetProfileStatus(tnProfile, profile, String.Compare(profile.Name, model!.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                // Versions are reconciled for every profile, whether it was just added or already
                // present.
                RefreshVersions(tnProfile, profile);
            }

            // Stale nodes are removed after the add pass, so nodes added above are never
            // candidates, since their ids all come from model.Profiles.
            foreach (TreeNode tnDelete in parent.FindNodes(KeyRefType.Profile, false).Where(tn => (model.Profiles.Contains(KeyInfo.GetId(tn.Name)) == false)))
            {
                tnDelete.Remove();
            }
        }

        /// <summary>
        /// Reconciles a profile's version nodes with profile.Versions, then removes version nodes
        /// whose ids are gone.
        /// </summary>
        private void RefreshVersions(TreeNode parent, Profile profile)
        {
            for (int i = 0; i < profile.Versions.Count; i++)
            {
                Version version = profile.Versions[i];
                string sKey = KeyInfo.GetKey(KeyRefType.Version, version.Id);
                TreeNode? tnVersion = parent.FindNode(sKey, false);
                if (tnVersion == null)
                {
                    // Missing versions are inserted at their list index. Example: with versions
                    // [A, B, C] and only A and C in the tree, B is inserted at index 1, between
                    // them.
                    tnVersion = parent.Nodes.Insert(i, sKey, version!.Name);
                }
                else
                {
                    // An existing node is renamed in place but not moved, so a reordered list
                    // leaves existing nodes where they were.
                    tnVersion!.Text = version!.Name;
                }
                SetVersionStatus(tnVersion, version, String.Compare(version!.Name, profile!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
            }

            foreach (TreeNode tnDelete in parent.FindNodes(KeyRefType.Version, false).Where(tn => (profile.Versions.Contains(KeyInfo.GetId(tn.Name)) == false)))
            {
                tnDelete.Remove();
            }
        }

        /// <summary>
        /// Handles version events; any exception while editing the tree is swallowed.
        /// </summary>
        private void Data_OnVersion(object sender, ExecutionEventArgs e)
        {
            if (!(e.Item is Version version)) return;
            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        {
                            TreeNode? tnProfile = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Profile, version!.ProfileId), true);
                            Profile profile = FindProfile(version!.ProfileId);

                            // Both the profile node and the profile must be found, since the
                            // default mark needs the profile's DefaultVersion.
                            if ((tnProfile != null) && (profile != null))
                            {
                                // Sibling versions are re-marked before the new node is added,
                                // because creating a version can come with a change to the
                                // profile's DefaultVersion.
                                foreach (TreeNode tnVersion in tnProfile.FindNodes(KeyRefType.Version, false))
                                {
                                    Version version_ = FindVersion(KeyInfo.GetId(tnVersion.Name)) ?? new Version();
                                    SetVersionStatus(tnVersion, version_, String.Compare(version_!.Name, profile!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                                // The new version is appended at the end of the profile's children
                                // and marked in the same call.
                                SetVersionStatus(tnProfile.Nodes.Add(KeyInfo.GetKey(KeyRefType.Version, version.Id), version!.Name), version, String.Compare(version!.Name, profile!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                            }
                            break;
                        }
                    case ExecutionMethod.Updated:
                        {
                            TreeNode? tnVersion = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Version, version!.Id), true);
                            Profile profile = FindProfile(version!.ProfileId)!;

                            if ((tnVersion != null) && (profile != null))
                            {
                                // After a rename, every sibling is re-marked, because the new name
                                // may now match, or stop matching, DefaultVersion.
                                tnVersion!.Text = version!.Name;

                                // A version node found by key always sits under a profile node, so
                                // Parent is taken as non-null here.
                                foreach (TreeNode tnNode in tnVersion.Parent!.FindNodes(KeyRefType.Version, false))
                                {
                                    Version version_ = FindVersion(KeyInfo.GetId(tnNode.Name)) ?? new Version();
                                    SetVersionStatus(tnNode, version_, String.Compare(version_!.Name, profile!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                            }
                            break;
                        }
                    case ExecutionMethod.Deleted:
                        {
                            ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Version, version!.Id), true)?.Remove();
                            break;
                        }
                    default: break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Handles profile events the same way Data_OnCurve handles curves, including insertion
        /// before the first ModelGroup child and the RefreshModel call.
        /// </summary>
        private void Data_OnProfile(object sender, ExecutionEventArgs e)
        {
            if (!(e.Item is Profile profile)) return;
            try
            {
                switch (e.Method)
                {
                    case ExecutionMethod.Created:
                        {
                            Model model = Find(profile!.ModelId);
                            TemplateProperties properties = Types.Templates.GetDistinctProperties(model!.TemplateId);

                            if (ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Model, profile!.ModelId), true) is TreeNode tnModel)
                            {
                                // Looked up before the new node is added, so firstGroup.Index is
                                // the position the new profile takes.
                                TreeNode? firstGroup = tnModel.FindNode(KeyRefType.ModelGroup, false);

                                foreach (TreeNode tnProfile in tnModel.FindNodes(KeyRefType.Profile, false))
                                {
                                    Profile profile_ = FindProfile(KeyInfo.GetId(tnProfile.Name)) ?? new Profile();
                                    SetProfileStatus(tnProfile, profile_, String.Compare(profile_!.Name, model!.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                                // As in Data_OnCurve, tnModel is reassigned to the new profile
                                // node, so the status call below marks the profile and not the
                                // model.
                                tnModel = firstGroup == null ? tnModel.Nodes.Add(KeyInfo.GetKey(KeyRefType.Profile, profile.Id), properties.GetDisplayName(profile.Name, profile.DataTypeId, false), "1206", "1206") :
                                    tnModel.Nodes.Insert(firstGroup.Index, KeyInfo.GetKey(KeyRefType.Profile, profile.Id), properties.GetDisplayName(profile.Name, profile.DataTypeId, false), "1206", "1206");

                                SetProfileStatus(tnModel, profile, String.Compare(profile.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

                                RefreshModel(model);
                            }
                            break;
                        }
                    case ExecutionMethod.Updated:
                        {
                            Model model = Find(profile!.ModelId);
                            TemplateProperties properties = Types.Templates.GetDistinctProperties(model!.TemplateId);

                            if (ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Profile, profile!.Id), true) is TreeNode tnProfile)
                            {
                                // The rename uses the template's display name, then all version
                                // children are re-marked against the profile's possibly changed
                                // DefaultVersion.
                                tnProfile.Text = properties.GetDisplayName(profile.Name, profile.DataTypeId, false);

                                foreach (TreeNode tnVersion in tnProfile.FindNodes(KeyRefType.Version, false))
                                {
                                    Version version = FindVersion(KeyInfo.GetId(tnVersion.Name)) ?? new Version();
                                    SetVersionStatus(tnVersion, version, String.Compare(version!.Name, profile!.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                            }

                            break;
                        }
                    case ExecutionMethod.Deleted:
                        {
                            ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Profile, profile!.Id), true)?.Remove();
                            break;
                        }
                    default: break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Structure selections follow the same pattern as profiles and versions: the URI getters
        /// return String.Empty when nothing is selected, and the object getters return null.
        /// </summary>
        public string SelStructureVersionUri
        {
            get { return ((_SelStructureVersion == null) ? String.Empty : _SelStructureVersion!.Uri); }
        }

        public StructureVersion SelStructureVersion
        {
            get { return _SelStructureVersion!; }
        }

        public string SelStructureDateUri
        {
            get { return ((_SelStructureDate == null) ? String.Empty : _SelStructureDate!.Uri); }
        }

        public StructureDate SelStructureDate
        {
            get { return _SelStructureDate!; }
        }

        public string SelStructureUri
        {
            get { return ((_SelStructure == null) ? String.Empty : _SelStructure!.Uri); }
        }

        public Structure SelStructure
        {
            get { return _SelStructure!; }
        }

        /// <summary>
        /// Unresolved ids are ignored, as in SelectProfile.
        /// </summary>
        public void SelectStructure(int id)
        {
            SelectStructure(FindStructure(id));
        }

        public void SelectStructure(Structure structure)
        {
            if (structure != null)
            {
                Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Structure, structure.Id));
            }
        }

        /// <summary>
        /// Selects by the StructureDate key, so the date node must already be in the tree.
        /// </summary>
        public void SelectStructureDate(int id)
        {
            SelectStructureDate(FindStructureDate(id));
        }

        public void SelectStructureDate(StructureDate structureDate)
        {
            if (structureDate != null)
            {
                Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.StructureDate, structureDate.Id));
            }
        }

        /// <summary>
        /// Builds structure nodes and their dates from scratch, in the order of model.Structures.
        /// </summary>
        private void AddStructures(TreeNode parent, Model model, TemplateProperties properties)
        {
            foreach (Structure structure in model.Structures)
            {
                TreeNode tnStructure;

                tnStructure = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Structure, structure.Id), properties.GetDisplayName(structure.Name, structure.DataTypeId, false), "1305", "1305");
                // Structures reuse SetProfileStatus and are marked default when their name matches
                // the model's DefaultProfile, ignoring case.
                SetProfileStatus(tnStructure, structure, String.Compare(structure.Name, model!.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

                // Each structure's dates are then added as its child nodes.
                AddStructureDates(tnStructure, structure);
            }
        }
    }
