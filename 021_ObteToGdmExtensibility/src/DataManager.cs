using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Types;
using DialogResult = System.Windows.Forms.DialogResult;
using Version = ObteTo.Gdm.API.Version;

namespace ObteTo.Gdm.Data
{
    /// <summary>
    /// Client-side data actions of the IDE: each one writes through the server API and, when the
    /// server accepts it, tells the listeners of the data manager.
    /// </summary>
    public interface IManagedDataActions
    {
        bool UpdateVersion(ref Version version);

        bool SetNormeZa(string uri, ref NormeZa normeZa);

        bool DeleteCurve(ModelInfo model, CurveInfo curve);

        bool DeleteCurves(ModelInfo model, IEnumerable<int> ids);

        bool DeleteCurveDate(CurveInfo curve, CurveDate curveDate);

        bool DeleteCurveDates(CurveInfo curve, IEnumerable<int> ids);

        bool DeleteCurveVersions(CurveDate curveDate, IEnumerable<int> ids);

        bool DeleteTenor(CurveInfo curve, TenorInfo tenor);

        bool DeleteTenors(CurveInfo curve, IEnumerable<int> ids);

        bool DeleteTenorVersions(TenorInfo tenor, IEnumerable<int> ids);

        bool DeleteMatrix(ModelInfo model, MatrixInfo matrix);

        bool DeleteMatrices(ModelInfo model, IEnumerable<int> ids);

        bool DeleteMatrixDate(MatrixInfo matrix, MatrixDate matrixDate);

        bool DeleteMatrixDates(MatrixInfo matrix, IEnumerable<int> ids);

        bool DeleteMatrixVersions(MatrixDate matrixDate, IEnumerable<int> ids);

        bool DeleteMatrixTenor(MatrixInfo matrix, MatrixTenorInfo tenor);

        bool DeleteMatrixTenors(MatrixInfo matrix, IEnumerable<int> ids);

        bool DeleteMatrixTenorVersions(MatrixTenorInfo tenor, IEnumerable<int> ids);

        bool DeleteOption(ModelInfo model, OptionInfo option);

        bool DeleteOptions(ModelInfo model, IEnumerable<int> ids);

        bool DeleteOptionDate(OptionInfo option, OptionDate optionDate);

        bool DeleteOptionDates(OptionInfo option, IEnumerable<int> ids);

        bool DeleteOptionVersions(OptionDate optionDate, IEnumerable<int> ids);

        bool DeleteOptionTenor(OptionInfo option, OptionTenorInfo tenor);

        bool DeleteOptionTenors(OptionInfo option, IEnumerable<int> ids);

        bool DeleteOptionTenorVersions(OptionTenorInfo tenor, IEnumerable<int> ids);

        bool DeleteStructure(ModelInfo model, StructureInfo structure);

        bool DeleteStructures(ModelInfo model, IEnumerable<int> ids);

        bool DeleteStructureDate(StructureInfo structure, StructureDate structureDate);

        bool DeleteStructureDates(StructureInfo structure, IEnumerable<int> ids);

        bool DeleteStructureVersions(StructureDate structureDate, IEnumerable<int> ids);

        bool DeleteProfile(ModelInfo model, ProfileInfo profile);

        bool DeleteProfiles(ModelInfo model, IEnumerable<int> ids);

        bool DeleteVersion(ProfileInfo profile, VersionInfo version);

        bool DeleteVersions(ProfileInfo profile, IEnumerable<int> ids);

        bool DeleteEvents(IEnumerable<int> ids, Events events, OriginKind kind);

        bool DeleteIdentities(IEnumerable<int> ids, Identities identities, OriginKind kind);

        bool DeleteModelLinks(IEnumerable<int> ids, ModelLinks links);

        bool DeleteFormula(FormulaInfo formula);

        bool DeleteGroup(GroupInfo group);

        bool UpdateFormula(ref Formula formula);

        bool UpdateTransform(ref Transform transform);

        bool UpdateModelProperties(int modelId, ref ModelPropertyValues values);

        bool UpdateModelPropertyTable(int modelId, ref ModelPropertyTable table);

        bool CreateDataContentFile(ref DataContentFile contentFile);

        bool UpdateDataContentFile(ref DataContentFile contentFile);

        bool CreateDataSubscription(ref DataSubscription subscription);

        bool UpdateDataSubscription(ref DataSubscription subscription);

        bool CreateDataOutputFile(ref DataOutputFile outputFile);

        bool UpdateDataOutputFile(ref DataOutputFile outputFile);

        bool DeleteModel(Models models, ModelInfo model);

        bool MoveGroup(GroupInfo group, GroupInfo toGroup, GroupKind toKind);

        ModelPropertyValues GetModelProperties(int modelId);

        ModelPropertyTable GetModelPropertyTable(int modelId, string propertyName);
    }

    /// <summary>
    /// The IDE's one manager of data, types and dialogs (IdeAppExt sets Data, Types and Dialogs to
    /// the same instance). On top of the types manager it keeps the private, shared and global
    /// group trees of the user and the pickers of groups, versions and new models. Written from
    /// its callers in 021.
    /// </summary>
    public class DataManager : TypesManager, IManagedDataActions
    {
        #region Fields

        private Groups _LocalGroups;
        private Groups _SharedGroups;
        private Groups _GlobalGroups;
        private Group _SelGroup;
        private GroupKind _SelGroupKind;
        private Event _SelEvent;
        private Identity _SelIdentity;
        private Curve _SelCurve;
        private Matrix _SelMatrix;
        private MatrixTenor _SelMatrixTenor;
        private Option _SelOption;
        private Structure _SelStructure;
        private Tenor _SelTenor;
        private ModelLinks _SelModelLinks;
        private GroupModelKind _SelGroupModelKind;
        private Model _SelModel;
        private Profile _SelProfile;
        private Version _SelVersion;

        #endregion

        #region Constructors

        public DataManager(ServerUri uri) : this(new GdmActions(uri))
        {
        }

        public DataManager(GdmActions actions) : base(actions)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The types manager this data manager is (callers reach type lists through Data.Types).
        /// </summary>
        public TypesManager Types => this;

        /// <summary>
        /// The private groups of the current login, read from the server on first use after a reset.
        /// </summary>
        public Groups LocalGroups => _LocalGroups ?? (_LocalGroups = API.GetAllGroups(GroupKind.Private) ?? new Groups());

        public Groups SharedGroups => _SharedGroups ?? (_SharedGroups = API.GetAllGroups(GroupKind.Shared) ?? new Groups());

        public Groups GlobalGroups => _GlobalGroups ?? (_GlobalGroups = API.GetAllGroups(GroupKind.Global) ?? new Groups());

        /// <summary>
        /// The group picked in the last ShowSelectGroup that ended with OK.
        /// </summary>
        public Group SelGroup => _SelGroup;

        /// <summary>
        /// The kind (the tree: private, shared or global) of the group picked in the last
        /// ShowSelectGroup, or made by the last ShowAddGroup.
        /// </summary>
        public GroupKind SelGroupKind => _SelGroupKind;

        /// <summary>
        /// The event, identity and curve made by the last ShowAddEvent, ShowAddIdentity and
        /// ShowAddCurve that ended with OK (null otherwise).
        /// </summary>
        public Event SelEvent => _SelEvent;

        public Identity SelIdentity => _SelIdentity;

        public Curve SelCurve => _SelCurve;

        /// <summary>
        /// The item made or changed by the last Show{Add,Edit,Copy,Move} of its kind that ended
        /// with OK (null otherwise).
        /// </summary>
        public Matrix SelMatrix => _SelMatrix;

        public MatrixTenor SelMatrixTenor => _SelMatrixTenor;

        public Option SelOption => _SelOption;

        public Structure SelStructure => _SelStructure;

        public Tenor SelTenor => _SelTenor;

        /// <summary>The links made by the last ShowModelLinks that ended with OK.</summary>
        public ModelLinks SelModelLinks => _SelModelLinks;

        /// <summary>
        /// How models go into the group picked by the last ShowSelectGroup with
        /// SelectOption.AllowAdd (as models or as constituents); None otherwise.
        /// </summary>
        public GroupModelKind SelGroupModelKind => _SelGroupModelKind;

        /// <summary>Raised when a group is made, moved or deleted through this manager.</summary>
        public event ExecutionEventHandler OnGroup;

        /// <summary>
        /// Raised when an item of the kind is made, changed, copied, moved or deleted through this
        /// manager, with the item and Created, Updated or Deleted (a move: the copy made and the
        /// original deleted; a delete by ids: each id as an item of the kind holding it).
        /// </summary>
        public event ExecutionEventHandler OnModel, OnProfile, OnVersion;

        public event ExecutionEventHandler OnCurve, OnCurveDate, OnCurveVersion, OnTenor, OnTenorVersion;

        public event ExecutionEventHandler OnOption, OnOptionDate, OnOptionVersion, OnOptionTenor, OnOptionTenorVersion;

        public event ExecutionEventHandler OnMatrix, OnMatrixDate, OnMatrixVersion, OnMatrixTenor, OnMatrixTenorVersion;

        public event ExecutionEventHandler OnStructure, OnStructureDate, OnStructureVersion;

        /// <summary>
        /// The model, profile and version picked in the last ShowSelectVersion (or created by the
        /// last ShowNewModelWizard).
        /// </summary>
        public Model SelModel => _SelModel;

        public Profile SelProfile => _SelProfile;

        public Version SelVersion => _SelVersion;

        #endregion

        #region Groups

        /// <summary>
        /// Drops the cached group trees of the kinds given, so the next read fetches them again.
        /// </summary>
        public void ResetGroups(GroupKind kind = GroupKind.All)
        {
            if (kind.HasFlag(GroupKind.Private))
                _LocalGroups = null;
            if (kind.HasFlag(GroupKind.Shared))
                _SharedGroups = null;
            if (kind.HasFlag(GroupKind.Global))
                _GlobalGroups = null;
        }

        /// <summary>
        /// Lets the user pick one group (at any level) of the kinds given, by its path. With
        /// SelectOption.WriteRequired only groups the user may write are offered.
        /// </summary>
        public DialogResult ShowSelectGroup(GroupKind kind, SelectOption options = SelectOption.None, IWin32Window owner = null)
        {
            _SelGroup = null;
            _SelGroupKind = GroupKind.None;
            if ((kind & GroupKind.All) == GroupKind.None)
                kind = GroupKind.All;

            var items = new List<ItemData>();
            foreach (var (flag, groups) in new[] { (GroupKind.Private, (Func<Groups>)(() => LocalGroups)), (GroupKind.Shared, () => SharedGroups), (GroupKind.Global, () => GlobalGroups) })
            {
                if (!kind.HasFlag(flag))
                    continue;
                var list = groups();
                foreach (var root in list)
                {
                    list.EnumHierarchy(root, group =>
                    {
                        if (!options.HasFlag(SelectOption.WriteRequired) || PolicyControl.GetPermission(group.Uri).HasFlag(Permission.Write))
                            items.Add(new ItemData(list.GetFullPath(group), group, flag));
                    }, true);
                }
            }

            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            combo.Items.AddRange(items.ToArray());
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;

            _SelGroupModelKind = GroupModelKind.None;
            var controls = new List<Control> { combo };
            var modelKind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            if (options.HasFlag(SelectOption.AllowAdd))
            {
                modelKind.Items.AddRange(new object[] { new ItemData("Add as models", GroupModelKind.GroupModels), new ItemData("Add as constituents", GroupModelKind.Constituents) });
                modelKind.SelectedIndex = 0;
                controls.Add(modelKind);
            }

            var result = ShowInput(controls.ToArray(), "Select Group", "Pick a group:", null, owner);
            if (result == DialogResult.OK)
            {
                if (modelKind.SelectedItem is ItemData kindItem)
                    _SelGroupModelKind = (GroupModelKind)kindItem.Data;
                _SelGroup = (combo.SelectedItem as ItemData)?.Data as Group;
                if (_SelGroup == null)
                    result = DialogResult = DialogResult.Cancel;
                else
                    _SelGroupKind = (GroupKind)((ItemData)combo.SelectedItem).Tag;
            }
            return result;
        }

        /// <summary>
        /// Lets the user name a new top-level group in the private or the global tree (shared
        /// groups come from views and are not made here); on OK SelGroup and SelGroupKind are it.
        /// </summary>
        public DialogResult ShowAddGroup(IWin32Window owner = null)
        {
            return AddGroup(GroupKind.None, null, null, null, owner);
        }

        /// <summary>A new group at the top of the tree of the kind given.</summary>
        public DialogResult ShowAddGroup(GroupKind kind, IWin32Window owner = null)
        {
            return AddGroup(kind, null, null, null, owner);
        }

        /// <summary>A new group under the group given (in its tree).</summary>
        public DialogResult ShowAddGroup(Group parent, IWin32Window owner = null)
        {
            return AddGroup(GroupKind.None, parent, null, null, owner);
        }

        /// <summary>A new dynamic group: its models are those the search criteria find.</summary>
        public DialogResult ShowAddGroup(SearchCriteria criteria, IWin32Window owner = null)
        {
            return AddGroup(GroupKind.None, null, criteria, null, owner);
        }

        public DialogResult ShowAddGroup(GroupKind kind, SearchCriteria criteria, IWin32Window owner = null)
        {
            return AddGroup(kind, null, criteria, null, owner);
        }

        public DialogResult ShowAddGroup(Group parent, SearchCriteria criteria, IWin32Window owner = null)
        {
            return AddGroup(GroupKind.None, parent, criteria, null, owner);
        }

        /// <summary>A new group holding the models given.</summary>
        public DialogResult ShowAddGroup(IEnumerable<int> modelIds, IWin32Window owner = null)
        {
            return AddGroup(GroupKind.None, null, null, modelIds, owner);
        }

        /// <summary>
        /// Asks the group's name (and its tree, private or global, when neither kind nor parent
        /// says it) and makes it: under parent when given, dynamic on criteria when given, holding
        /// modelIds when given. On OK SelGroup and SelGroupKind are it.
        /// </summary>
        private DialogResult AddGroup(GroupKind kind, Group parent, SearchCriteria criteria, IEnumerable<int> modelIds, IWin32Window owner)
        {
            _SelGroup = null;
            _SelGroupKind = GroupKind.None;
            if (parent != null)
                kind = GetGroupKind(parent);
            var controls = new List<Control>();
            var kindBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            if (kind != GroupKind.Private && kind != GroupKind.Global && kind != GroupKind.Shared)
            {
                kindBox.Items.AddRange(new object[] { new ItemData("Private", GroupKind.Private), new ItemData("Global", GroupKind.Global) });
                kindBox.SelectedIndex = 0;
                controls.Add(kindBox);
            }

            return ShowAddNamed("New Group", "Give the group a name:", owner, text =>
            {
                var groupKind = (kindBox.SelectedItem is ItemData item) ? (GroupKind)item.Data : kind;
                var root = groupKind == GroupKind.Global ? "Global" : PolicyControl.LoginId;
                var info = new GroupInfo(text, 0, text, parent?.Id ?? 0);
                bool created = (criteria != null)
                    ? API.CreateDynamicGroup(root, ref info, criteria)
                    : (modelIds != null && modelIds.Any())
                        ? API.CreateGroup(root, ref info, modelIds, GroupModelKind.GroupModels)
                        : API.CreateGroup(root, ref info);
                if (!created)
                    return false;
                ResetGroups(groupKind);
                _SelGroup = GetGroup(info.Id) ?? API.GetGroup(info.Id);
                _SelGroupKind = groupKind;
                OnGroup?.Invoke(this, new ExecutionEventArgs(_SelGroup, ExecutionMethod.Created));
                return true;
            }, controls.ToArray());
        }

        /// <summary>Lets the user rename the group; on OK SelGroup is it.</summary>
        public DialogResult ShowEditGroup(Group group, IWin32Window owner = null)
        {
            return ShowNamed("Edit Group", "Give the group a name:", group.Name, owner, text =>
            {
                GroupInfo info = group;
                info.Name = text;
                if (!API.UpdateGroup(ref info))
                    return false;
                _SelGroup = group;
                OnGroup?.Invoke(this, new ExecutionEventArgs(group, ExecutionMethod.Updated));
                return true;
            });
        }

        /// <summary>Copies the group (with its children) under toGroup, or to the top of the tree of toKind.</summary>
        public DialogResult ShowCopyGroup(GroupInfo group, GroupInfo toGroup, GroupKind toKind, IWin32Window owner = null)
        {
            _SelGroup = null;
            return ShowNamed("Copy Group", "Give the copy a name:", group.Name, owner, text =>
            {
                var copy = new GroupInfo(text, group.TypeId, text);
                bool done = (toGroup != null)
                    ? API.CopyGroup(group.Id, toGroup.Id, ref copy, CopyOption.Children)
                    : API.CopyGroup(group.Id, toKind == GroupKind.Global ? "Global" : PolicyControl.LoginId, ref copy, CopyOption.Children);
                if (!done)
                    return false;
                ResetGroups();
                _SelGroup = GetGroup(copy.Id) ?? API.GetGroup(copy.Id);
                _SelGroupKind = GetGroupKind(_SelGroup);
                OnGroup?.Invoke(this, new ExecutionEventArgs(_SelGroup, ExecutionMethod.Created));
                return true;
            });
        }

        /// <summary>Copies the group beside itself (under its parent, or at the top of its tree).</summary>
        public DialogResult ShowCopyGroup(Group group, IWin32Window owner = null)
        {
            var kind = GetGroupKind(group);
            return ShowCopyGroup(group, group.ParentId == 0 ? null : GetGroup(group.ParentId), kind, owner);
        }

        /// <summary>Lets the user pick where the group goes (any group, or the top of a tree) and moves it there.</summary>
        public DialogResult ShowMoveGroup(Group group, IWin32Window owner = null)
        {
            var result = ShowSelectGroup(GroupKind.All, SelectOption.None, owner);
            if (result != DialogResult.OK)
                return result;
            var target = _SelGroup;
            if (!MoveGroup(group, target, _SelGroupKind))
                return DialogResult.Cancel;
            _SelGroup = GetGroup(group.Id) ?? group;
            return result;
        }

        /// <summary>True when the group of the id given is a dynamic group.</summary>
        public bool IsDynamicGroup(int groupId)
        {
            return GetGroup(groupId)?.IsDynamic ?? false;
        }

        /// <summary>
        /// The shared group that holds the group of the id given among its children (a shared
        /// group at the top of its own tree still hangs under one); null if none does.
        /// </summary>
        public Group FindSharedGroupParent(int groupId)
        {
            Group parent = null;
            foreach (var root in SharedGroups)
                SharedGroups.EnumHierarchy(root, group =>
                {
                    if (parent == null && group.Id != groupId && group.ChildGroups != null && group.ChildGroups.FindChild(groupId) != null)
                        parent = group;
                }, true);
            return parent;
        }

        /// <summary>
        /// The path of the group in the tree of the kind given, as ShowSelectGroup lists it.
        /// </summary>
        public string GetGroupFullPath(GroupKind kind, Group group)
        {
            return (group == null) ? null : GetGroups(kind)?.GetFullPath(group);
        }

        /// <summary>
        /// The group of the id given, at any level of the private, shared or global tree (null if none).
        /// </summary>
        public Group GetGroup(int groupId)
        {
            foreach (var kind in new[] { GroupKind.Private, GroupKind.Shared, GroupKind.Global })
            {
                var group = GetGroups(kind).FindChild(groupId);
                if (group != null)
                    return group;
            }
            return null;
        }

        /// <summary>
        /// Which of the three trees holds the group (None if none does).
        /// </summary>
        public GroupKind GetGroupKind(GroupInfo group)
        {
            if (group != null)
                foreach (var kind in new[] { GroupKind.Private, GroupKind.Shared, GroupKind.Global })
                    if (GetGroups(kind).FindChild(group.Id) != null)
                        return kind;
            return GroupKind.None;
        }

        private Groups GetGroups(GroupKind kind)
        {
            switch (kind)
            {
                case GroupKind.Private: return LocalGroups;
                case GroupKind.Shared: return SharedGroups;
                case GroupKind.Global: return GlobalGroups;
                default: return null;
            }
        }

        #endregion

        #region Models and versions

        /// <summary>
        /// Lets the user pick one version of the models given (listed as model / profile /
        /// version). The picked model, profile and version are set before the callback (if one is
        /// set) hears DialogAction.SelItem; a callback that cancels keeps the picker open.
        /// </summary>
        public DialogResult ShowSelectVersion(Models models, SelectOption options = SelectOption.None, IWin32Window owner = null)
        {
            var callback = AcquireCallback();
            var items = new List<ItemData>();
            foreach (var model in models ?? new Models())
                items.AddRange(GetVersionItems(model));
            return PickVersion(items, "Select Version", callback, DialogAction.SelItem, owner);
        }

        /// <summary>
        /// Creates a new model from a template the user picks and names, then lets the user pick
        /// one of its versions; the callback (if one is set) hears DialogAction.TaskSelected with
        /// the profile and version, and may cancel to pick again.
        /// </summary>
        public DialogResult ShowNewModelWizard(OriginKind origin = OriginKind.None, IWin32Window owner = null)
        {
            var callback = AcquireCallback();
            _SelModel = null;

            var template = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            template.Items.AddRange(Templates.Select(p => new ItemData(p.Name, p.Id)).ToArray());
            if (template.Items.Count > 0)
                template.SelectedIndex = 0;
            var name = new TextBox { Width = 360 };

            for (;;)
            {
                var result = ShowInput(new Control[] { template, name }, "New Model", "Pick the template and give the model a name:", null, owner);
                if (result != DialogResult.OK)
                    return result;
                if (template.SelectedItem is ItemData item && name.Text.Trim().Length > 0)
                {
                    var model = new Model { Name = name.Text.Trim(), Code = name.Text.Trim(), TemplateId = (int)item.Data };
                    if (API.CreateModel(ref model))
                    {
                        _SelModel = API.GetModel(model.Id) ?? model;
                        OnModel?.Invoke(this, new ExecutionEventArgs(_SelModel, ExecutionMethod.Created));
                        return PickVersion(GetVersionItems(_SelModel).ToList(), "New Model", callback, DialogAction.TaskSelected, owner);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a model from a template the user picks and names (the first step of
        /// ShowNewModelWizard, without the version pick); on OK SelModel is it.
        /// </summary>
        public DialogResult ShowAddModel(IWin32Window owner = null)
        {
            _SelModel = null;
            var template = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            template.Items.AddRange(Templates.Select(p => new ItemData(p.Name, p.Id)).ToArray());
            if (template.Items.Count > 0)
                template.SelectedIndex = 0;
            var name = new TextBox { Width = 360 };

            for (;;)
            {
                var result = ShowInput(new Control[] { template, name }, "New Model", "Pick the template and give the model a name:", null, owner);
                if (result != DialogResult.OK)
                    return result;
                if (template.SelectedItem is ItemData item && name.Text.Trim().Length > 0)
                {
                    var model = new Model { Name = name.Text.Trim(), Code = name.Text.Trim(), TemplateId = (int)item.Data };
                    if (API.CreateModel(ref model))
                    {
                        _SelModel = API.GetModel(model.Id) ?? model;
                        OnModel?.Invoke(this, new ExecutionEventArgs(_SelModel, ExecutionMethod.Created));
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a profile the user names to the model (and to its profiles, which the models tree
        /// reads); on OK SelProfile is it.
        /// </summary>
        public DialogResult ShowAddProfile(Model model, IWin32Window owner = null)
        {
            _SelProfile = null;
            return ShowAddNamed("New Profile", "Give the profile a name:", owner, text =>
            {
                var profile = new Profile { Name = text };
                if (!API.CreateProfile(model.Uri, ref profile))
                    return false;
                _SelProfile = profile;
                model.Profiles.Add(profile);
                OnProfile?.Invoke(this, new ExecutionEventArgs(profile, ExecutionMethod.Created));
                return true;
            });
        }

        /// <summary>
        /// Adds a version the user names to the profile; on OK SelVersion is it.
        /// </summary>
        public DialogResult ShowAddVersion(Profile profile, IWin32Window owner = null)
        {
            _SelVersion = null;
            return ShowAddNamed("New Version", "Give the version a name:", owner, text =>
            {
                var version = new Version { Name = text };
                if (!API.CreateVersion(profile.Uri, ref version))
                    return false;
                _SelVersion = version;
                OnVersion?.Invoke(this, new ExecutionEventArgs(version, ExecutionMethod.Created));
                return true;
            });
        }

        /// <summary>
        /// Adds a curve the user names to the model (and to its curves, which the models tree
        /// reads); on OK SelCurve is it.
        /// </summary>
        public DialogResult ShowAddCurve(Model model, IWin32Window owner = null)
        {
            _SelCurve = null;
            return ShowAddNamed("New Curve", "Give the curve a name:", owner, text =>
            {
                var curve = new Curve { Name = text };
                if (!API.CreateCurve(model.Uri, ref curve))
                    return false;
                _SelCurve = curve;
                model.Curves.Add(curve);
                OnCurve?.Invoke(this, new ExecutionEventArgs(curve, ExecutionMethod.Created));
                return true;
            });
        }

        /// <summary>
        /// Adds an event (a status the user picks and a message) to the object refId of the kind
        /// origin; on OK SelEvent is it.
        /// </summary>
        public DialogResult ShowAddEvent(int refId, OriginKind origin, IWin32Window owner = null)
        {
            _SelEvent = null;
            var status = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            status.Items.AddRange(EventStatusTypes.Select(p => new ItemData(p.Name, p)).ToArray());
            if (status.Items.Count > 0)
                status.SelectedIndex = 0;
            return ShowAddNamed("New Event", "Pick the status and give the event's message:", owner, text =>
            {
                var @event = new Event { Message = text, StartTime = DateTime.Now, EndTime = DateTime.Now };
                if ((status.SelectedItem as ItemData)?.Data is EventStatusType type)
                    @event.StatusType = type;
                if (!API.CreateEvent(refId, ref @event, origin))
                    return false;
                _SelEvent = @event;
                return true;
            }, status);
        }

        /// <summary>
        /// Adds an identity (a type the user picks and a code) to the object refId of the kind
        /// origin; on OK SelIdentity is it.
        /// </summary>
        public DialogResult ShowAddIdentity(int refId, OriginKind origin, IWin32Window owner = null)
        {
            _SelIdentity = null;
            var type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            type.Items.AddRange(IdentityTypes.Select(p => new ItemData(p.Name, p.Id)).ToArray());
            if (type.Items.Count > 0)
                type.SelectedIndex = 0;
            return ShowAddNamed("New Identity", "Pick the identity type and give the code:", owner, text =>
            {
                if (!(type.SelectedItem is ItemData item))
                    return false;
                var identity = new Identity { Code = text, TypeId = (int)item.Data };
                if (!API.CreateIdentity(refId, ref identity, origin))
                    return false;
                _SelIdentity = identity;
                return true;
            }, type);
        }

        /// <summary>
        /// Asks for a text (after the controls given) until create takes it or the user cancels.
        /// </summary>
        private DialogResult ShowAddNamed(string title, string instruction, IWin32Window owner, Func<string, bool> create, params Control[] controls)
        {
            return ShowNamed(title, instruction, string.Empty, owner, create, controls);
        }

        /// <summary>
        /// Asks for a text (starting as text, after the controls given) until done takes it or the user cancels.
        /// </summary>
        private DialogResult ShowNamed(string title, string instruction, string text, IWin32Window owner, Func<string, bool> done, params Control[] controls)
        {
            var create = done;
            var name = new TextBox { Width = 360, Text = text ?? string.Empty };
            for (;;)
            {
                var result = ShowInput(controls.Concat(new Control[] { name }).ToArray(), title, instruction, null, owner);
                if (result != DialogResult.OK)
                    return result;
                if (name.Text.Trim().Length > 0 && create(name.Text.Trim()))
                    return result;
            }
        }

        /// <summary>
        /// Shows the properties of the models at the uris given, read-only.
        /// </summary>
        public DialogResult ShowModelProperties(IEnumerable<string> uris, IWin32Window owner = null)
        {
            var properties = new PropertyItems();
            foreach (var uri in uris ?? Enumerable.Empty<string>())
            {
                var model = API.GetModel(uri);
                if (model?.Properties != null)
                    properties.AddRange(model.Properties.Select(p => new PropertyItem(p.Name, p.Type, p.Value)));
            }
            return ShowEditProperties(properties, owner);
        }

        /// <summary>
        /// Shows the corrections (the values and their statuses) of the data given, one row a point.
        /// </summary>
        public DialogResult ShowCorrections(NormeZas normeZas, IWin32Window owner = null)
        {
            var list = new ListBox { Width = 480, Height = 320, HorizontalScrollbar = true };
            foreach (var data in normeZas ?? new NormeZas())
                list.Items.Add(data?.ToString() ?? string.Empty);
            return ShowInput(new Control[] { list }, "Corrections", "The values of the selected data:", null, owner);
        }

        public DialogResult ShowCopyCurve(ModelInfo model, Curve curve, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyCurveTo(curve, toModel, false, owner);
        }

        public DialogResult ShowMoveCurve(ModelInfo model, Curve curve, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyCurveTo(curve, toModel, true, owner);
        }

        /// <summary>Copies the curve (named by the user) into toModel; a move then deletes the original.</summary>
        private DialogResult CopyCurveTo(Curve curve, ModelInfo toModel, bool move, IWin32Window owner)
        {
            _SelCurve = null;
            return ShowNamed(move ? "Move Curve" : "Copy Curve", "Give the curve a name in the target model:", curve.Name, owner, text =>
            {
                var copy = new Curve { Name = text };
                if (!API.CopyCurve(curve, toModel, ref copy, CopyOption.Children))
                    return false;
                if (move && API.DeleteCurve(curve))
                    OnCurve?.Invoke(this, new ExecutionEventArgs(curve, ExecutionMethod.Deleted));
                _SelCurve = copy;
                OnCurve?.Invoke(this, new ExecutionEventArgs(copy, ExecutionMethod.Created));
                return true;
            });
        }

        public DialogResult ShowCopyMatrix(ModelInfo model, Matrix matrix, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyMatrixTo(matrix, toModel, false, owner);
        }

        public DialogResult ShowMoveMatrix(ModelInfo model, Matrix matrix, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyMatrixTo(matrix, toModel, true, owner);
        }

        /// <summary>Copies the matrix (named by the user) into toModel; a move then deletes the original.</summary>
        private DialogResult CopyMatrixTo(Matrix matrix, ModelInfo toModel, bool move, IWin32Window owner)
        {
            _SelMatrix = null;
            return ShowNamed(move ? "Move Matrix" : "Copy Matrix", "Give the matrix a name in the target model:", matrix.Name, owner, text =>
            {
                var copy = new Matrix { Name = text };
                if (!API.CopyMatrix(matrix, toModel, ref copy, CopyOption.Children))
                    return false;
                if (move && API.DeleteMatrix(matrix))
                    OnMatrix?.Invoke(this, new ExecutionEventArgs(matrix, ExecutionMethod.Deleted));
                _SelMatrix = copy;
                OnMatrix?.Invoke(this, new ExecutionEventArgs(copy, ExecutionMethod.Created));
                return true;
            });
        }

        public DialogResult ShowCopyOption(ModelInfo model, Option option, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyOptionTo(option, toModel, false, owner);
        }

        public DialogResult ShowMoveOption(ModelInfo model, Option option, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyOptionTo(option, toModel, true, owner);
        }

        /// <summary>Copies the option (named by the user) into toModel; a move then deletes the original.</summary>
        private DialogResult CopyOptionTo(Option option, ModelInfo toModel, bool move, IWin32Window owner)
        {
            _SelOption = null;
            return ShowNamed(move ? "Move Option" : "Copy Option", "Give the option a name in the target model:", option.Name, owner, text =>
            {
                var copy = new Option { Name = text };
                if (!API.CopyOption(option, toModel, ref copy, CopyOption.Children))
                    return false;
                if (move && API.DeleteOption(option))
                    OnOption?.Invoke(this, new ExecutionEventArgs(option, ExecutionMethod.Deleted));
                _SelOption = copy;
                OnOption?.Invoke(this, new ExecutionEventArgs(copy, ExecutionMethod.Created));
                return true;
            });
        }

        public DialogResult ShowCopyProfile(ModelInfo model, Profile profile, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyProfileTo(profile, toModel, false, owner);
        }

        public DialogResult ShowMoveProfile(ModelInfo model, Profile profile, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyProfileTo(profile, toModel, true, owner);
        }

        /// <summary>Copies the profile (named by the user) into toModel; a move then deletes the original.</summary>
        private DialogResult CopyProfileTo(Profile profile, ModelInfo toModel, bool move, IWin32Window owner)
        {
            _SelProfile = null;
            return ShowNamed(move ? "Move Profile" : "Copy Profile", "Give the profile a name in the target model:", profile.Name, owner, text =>
            {
                var copy = new Profile { Name = text };
                if (!API.CopyProfile(profile, toModel, ref copy, CopyOption.Children))
                    return false;
                if (move && API.DeleteProfile(profile))
                    OnProfile?.Invoke(this, new ExecutionEventArgs(profile, ExecutionMethod.Deleted));
                _SelProfile = copy;
                OnProfile?.Invoke(this, new ExecutionEventArgs(copy, ExecutionMethod.Created));
                return true;
            });
        }

        public DialogResult ShowCopyStructure(ModelInfo model, Structure structure, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyStructureTo(structure, toModel, false, owner);
        }

        public DialogResult ShowMoveStructure(ModelInfo model, Structure structure, ModelInfo toModel, IWin32Window owner = null)
        {
            return CopyStructureTo(structure, toModel, true, owner);
        }

        /// <summary>Copies the structure (named by the user) into toModel; a move then deletes the original.</summary>
        private DialogResult CopyStructureTo(Structure structure, ModelInfo toModel, bool move, IWin32Window owner)
        {
            _SelStructure = null;
            return ShowNamed(move ? "Move Structure" : "Copy Structure", "Give the structure a name in the target model:", structure.Name, owner, text =>
            {
                var copy = new Structure { Name = text };
                if (!API.CopyStructure(structure, toModel, ref copy, CopyOption.Children))
                    return false;
                if (move && API.DeleteStructure(structure))
                    OnStructure?.Invoke(this, new ExecutionEventArgs(structure, ExecutionMethod.Deleted));
                _SelStructure = copy;
                OnStructure?.Invoke(this, new ExecutionEventArgs(copy, ExecutionMethod.Created));
                return true;
            });
        }

        /// <summary>Copies the version (named by the user) into toProfile.</summary>
        public DialogResult ShowCopyVersion(ModelInfo model, ProfileInfo profile, Version version, Profile toProfile, IWin32Window owner = null)
        {
            _SelVersion = null;
            return ShowNamed("Copy Version", "Give the version a name in the target profile:", version.Name, owner, text =>
            {
                var copy = new Version { Name = text };
                if (!API.CopyVersion(version, toProfile, ref copy, CopyOption.Children))
                    return false;
                _SelVersion = copy;
                OnVersion?.Invoke(this, new ExecutionEventArgs(copy, ExecutionMethod.Created));
                return true;
            });
        }

        public DialogResult ShowEditCurve(ModelInfo model, Curve item, IWin32Window owner = null)
        {
            return ShowNamed("Edit Curve", "Give it a name:", item.Name, owner, text =>
            {
                item.Name = text;
                if (!API.UpdateCurve(ref item))
                    return false;
                _SelCurve = item;
                OnCurve?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Updated));
                return true;
            });
        }

        public DialogResult ShowEditMatrix(ModelInfo model, Matrix item, IWin32Window owner = null)
        {
            return ShowNamed("Edit Matrix", "Give it a name:", item.Name, owner, text =>
            {
                item.Name = text;
                if (!API.UpdateMatrix(ref item))
                    return false;
                _SelMatrix = item;
                OnMatrix?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Updated));
                return true;
            });
        }

        public DialogResult ShowEditOption(ModelInfo model, Option item, IWin32Window owner = null)
        {
            return ShowNamed("Edit Option", "Give it a name:", item.Name, owner, text =>
            {
                item.Name = text;
                if (!API.UpdateOption(ref item))
                    return false;
                _SelOption = item;
                OnOption?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Updated));
                return true;
            });
        }

        public DialogResult ShowEditProfile(ModelInfo model, Profile item, IWin32Window owner = null)
        {
            return ShowNamed("Edit Profile", "Give it a name:", item.Name, owner, text =>
            {
                item.Name = text;
                if (!API.UpdateProfile(ref item))
                    return false;
                _SelProfile = item;
                OnProfile?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Updated));
                return true;
            });
        }

        public DialogResult ShowEditStructure(ModelInfo model, Structure item, IWin32Window owner = null)
        {
            return ShowNamed("Edit Structure", "Give it a name:", item.Name, owner, text =>
            {
                item.Name = text;
                if (!API.UpdateStructure(ref item))
                    return false;
                _SelStructure = item;
                OnStructure?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Updated));
                return true;
            });
        }

        public DialogResult ShowEditTenor(CurveInfo curve, Tenor item, IWin32Window owner = null)
        {
            return ShowNamed("Edit Tenor", "Give it a name:", item.Name, owner, text =>
            {
                item.Name = text;
                if (!API.UpdateTenor(ref item))
                    return false;
                _SelTenor = item;
                OnTenor?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Updated));
                return true;
            });
        }

        public DialogResult ShowEditMatrixTenor(MatrixInfo matrix, MatrixTenor item, IWin32Window owner = null)
        {
            return ShowNamed("Edit MatrixTenor", "Give it a name:", item.Name, owner, text =>
            {
                item.Name = text;
                if (!API.UpdateMatrixTenor(ref item))
                    return false;
                _SelMatrixTenor = item;
                OnMatrixTenor?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Updated));
                return true;
            });
        }

        public DialogResult ShowEditVersion(ModelInfo model, ProfileInfo profile, Version version, IWin32Window owner = null)
        {
            return ShowNamed("Edit Version", "Give it a name:", version.Name, owner, text =>
            {
                version.Name = text;
                if (!API.UpdateVersion(ref version))
                    return false;
                _SelVersion = version;
                OnVersion?.Invoke(this, new ExecutionEventArgs(version, ExecutionMethod.Updated));
                return true;
            });
        }

        /// <summary>Lets the user rename the model at the uri; on OK SelModel is it.</summary>
        public DialogResult ShowEditModel(Models models, string uri, IWin32Window owner = null)
        {
            var model = API.GetModel(uri);
            if (model == null)
                return DialogResult.Cancel;
            return ShowNamed("Edit Model", "Give it a name:", model.Name, owner, text =>
            {
                model.Name = text;
                if (!API.UpdateModel(ref model))
                    return false;
                _SelModel = model;
                OnModel?.Invoke(this, new ExecutionEventArgs(model, ExecutionMethod.Updated));
                return true;
            });
        }

        /// <summary>Copies the model (named by the user) with its data; on OK SelModel is the copy.</summary>
        public DialogResult ShowCloneModel(ModelInfo model, IWin32Window owner = null)
        {
            _SelModel = null;
            return ShowNamed("Clone Model", "Give the copy a name:", model.Name, owner, text =>
            {
                var copy = new Model { Name = text, Code = text };
                if (!API.CopyModel(model, ref copy, CopyOption.Children))
                    return false;
                _SelModel = copy;
                OnModel?.Invoke(this, new ExecutionEventArgs(copy, ExecutionMethod.Created));
                return true;
            });
        }

        /// <summary>Adds a matrix the user names to the model; on OK SelMatrix is it.</summary>
        public DialogResult ShowAddMatrix(ModelInfo model, IWin32Window owner = null)
        {
            _SelMatrix = null;
            return ShowAddNamed("New Matrix", "Give the matrix a name:", owner, text =>
            {
                var matrix = new Matrix { Name = text };
                if (!API.CreateMatrix(model.Uri, ref matrix))
                    return false;
                _SelMatrix = matrix;
                OnMatrix?.Invoke(this, new ExecutionEventArgs(matrix, ExecutionMethod.Created));
                return true;
            });
        }

        public DialogResult ShowAddVersion(ModelInfo model, Profile profile, IWin32Window owner = null)
        {
            return ShowAddVersion(profile, owner);
        }

        public DialogResult ShowAddEvent(string uri, int refId, Events events, OriginKind origin, IWin32Window owner = null)
        {
            return ShowAddEvent(refId, origin, owner);
        }

        public DialogResult ShowAddIdentity(string uri, int refId, Identities identities, OriginKind origin, IWin32Window owner = null)
        {
            return ShowAddIdentity(refId, origin, owner);
        }

        /// <summary>Lets the user change the event's message; on OK SelEvent is it.</summary>
        public DialogResult ShowEditEvent(string uri, int refId, Events events, Event @event, OriginKind origin, IWin32Window owner = null)
        {
            return ShowNamed("Edit Event", "Give the event's message:", @event.Message, owner, text =>
            {
                @event.Message = text;
                if (!API.UpdateEvent(refId, ref @event, origin))
                    return false;
                _SelEvent = @event;
                return true;
            });
        }

        /// <summary>Lets the user change the identity's code; on OK SelIdentity is it.</summary>
        public DialogResult ShowEditIdentity(string uri, int refId, Identities identities, Identity identity, OriginKind origin, IWin32Window owner = null)
        {
            return ShowNamed("Edit Identity", "Give the identity's code:", identity.Code, owner, text =>
            {
                identity.Code = text;
                if (!API.UpdateIdentity(refId, ref identity, origin))
                    return false;
                _SelIdentity = identity;
                return true;
            });
        }

        /// <summary>
        /// Creates a model of a template the user picks into the group (as models or as
        /// constituents, as kind says); on OK SelModel is it.
        /// </summary>
        public DialogResult ShowAddModel(int groupId, GroupModelKind kind, IWin32Window owner = null)
        {
            _SelModel = null;
            var template = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            template.Items.AddRange(Templates.Select(p => new ItemData(p.Name, p.Id)).ToArray());
            if (template.Items.Count > 0)
                template.SelectedIndex = 0;
            return ShowAddNamed("New Model", "Pick the template and give the model a name:", owner, text =>
            {
                if (!(template.SelectedItem is ItemData item))
                    return false;
                var model = new Model { Name = text, Code = text, TemplateId = (int)item.Data };
                if (!API.CreateModel(groupId, ref model, kind))
                    return false;
                _SelModel = API.GetModel(model.Id) ?? model;
                OnModel?.Invoke(this, new ExecutionEventArgs(_SelModel, ExecutionMethod.Created));
                return true;
            }, template);
        }

        /// <summary>ShowAddModel into the group, then the pick of one of the new model's versions.</summary>
        public DialogResult ShowNewModelWizard(int groupId, GroupModelKind kind, IWin32Window owner = null)
        {
            var callback = AcquireCallback();
            var result = ShowAddModel(groupId, kind, owner);
            return (result == DialogResult.OK) ? PickVersion(GetVersionItems(_SelModel).ToList(), "New Model", callback, DialogAction.TaskSelected, owner) : result;
        }

        /// <summary>
        /// Creates a model like the one given (its template and other settings) under a name the
        /// user gives; on OK SelModel is it.
        /// </summary>
        public DialogResult ShowAddModel(Model template, IWin32Window owner = null)
        {
            _SelModel = null;
            return ShowAddNamed("New Model", "Give the model a name:", owner, text =>
            {
                var model = template.Clone();
                model.Id = 0;
                model.Name = text;
                model.Code = text;
                if (!API.CreateModel(ref model))
                    return false;
                _SelModel = API.GetModel(model.Id) ?? model;
                OnModel?.Invoke(this, new ExecutionEventArgs(_SelModel, ExecutionMethod.Created));
                return true;
            });
        }

        /// <summary>ShowAddModel(template), then the pick of one of the new model's versions.</summary>
        public DialogResult ShowNewModelWizard(Model template, IWin32Window owner = null)
        {
            var callback = AcquireCallback();
            var result = ShowAddModel(template, owner);
            return (result == DialogResult.OK) ? PickVersion(GetVersionItems(_SelModel).ToList(), "New Model", callback, DialogAction.TaskSelected, owner) : result;
        }

        public DialogResult ShowModelProperties(ModelInfo model, IWin32Window owner = null)
        {
            return ShowModelProperties(new[] { model.Uri }, owner);
        }

        /// <summary>Shows the corrections of the profile's versions.</summary>
        public DialogResult ShowCorrections(Profile profile, IWin32Window owner = null)
        {
            return ShowCorrections(profile?.Versions ?? new Versions(), owner);
        }

        /// <summary>Shows the corrections (values and statuses) of the versions given.</summary>
        public DialogResult ShowCorrections(Versions versions, IWin32Window owner = null)
        {
            return ShowCorrections(API.GetNormeZas(versions.Select(p => p.Uri)), owner);
        }

        public DialogResult ShowCurveProperties(Curve item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowCurveDateProperties(CurveDate item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowEventProperties(Event item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowGroupProperties(GroupInfo item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowIdentityProperties(Identity item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowMatrixProperties(Matrix item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowMatrixDateProperties(MatrixDate item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowOptionProperties(Option item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowOptionDateProperties(OptionDate item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowProfileProperties(Profile item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowStructureProperties(Structure item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowStructureDateProperties(StructureDate item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowTenorProperties(object item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        public DialogResult ShowVersionProperties(object item, IWin32Window owner = null)
        {
            return ShowItemProperties(item, owner);
        }

        /// <summary>
        /// Shows the item's readable plain properties (text, numbers, dates, flags), read-only.
        /// </summary>
        private DialogResult ShowItemProperties(object item, IWin32Window owner)
        {
            if (item == null)
                return DialogResult.Cancel;
            var properties = new PropertyItems();
            properties.AddRange(PlainProperties(item));
            return ShowEditProperties(properties, true, owner);
        }

        private static IEnumerable<PropertyItem> PlainProperties(object item)
        {
            foreach (var property in item.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime) || type == typeof(decimal))
                    yield return new PropertyItem(property.Name, BaseType.String, Convert.ToString(property.GetValue(item)));
            }
        }

        /// <summary>
        /// Links the two models by a link type the user picks (with a description); on OK
        /// SelModelLinks holds the new link.
        /// </summary>
        public DialogResult ShowModelLinks(ModelInfo fromModel, ModelInfo toModel, IWin32Window owner = null)
        {
            _SelModelLinks = null;
            var type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            type.Items.AddRange(LinkTypes.Select(p => new ItemData(p.Name, p.Id)).ToArray());
            if (type.Items.Count > 0)
                type.SelectedIndex = 0;
            return ShowAddNamed("Link Models", $"Link {fromModel.Name} to {toModel.Name}: pick the link type and describe the link:", owner, text =>
            {
                if (!(type.SelectedItem is ItemData item))
                    return false;
                var link = new ModelLink { FromModelId = fromModel.Id, ToModelId = toModel.Id, TypeId = (int)item.Data, Description = text };
                if (!API.CreateModelLink(ref link))
                    return false;
                _SelModelLinks = new ModelLinks { link };
                return true;
            }, type);
        }

        /// <summary>
        /// Lets the user give the formula's parameter values (one property row each); on OK the
        /// values go back into the parameters.
        /// </summary>
        public DialogResult ShowEditFormulaParameters(FormulaParameters parameters, bool readOnly, IWin32Window owner = null)
        {
            var items = new PropertyItems(parameters.Select(p => new PropertyItem(p.Name, BaseType.String, p.Value)));
            var result = ShowEditProperties(items, readOnly, owner);
            if (result == DialogResult.OK && !readOnly && SelProperties != null)
                foreach (var parameter in parameters)
                {
                    var edited = SelProperties.FirstOrDefault(p => string.Equals(p.Name, parameter.Name, StringComparison.OrdinalIgnoreCase));
                    if (edited != null)
                        parameter.Value = Convert.ToString(edited.Value);
                }
            return result;
        }

        public DialogResult ShowCloneModel(string uri, IWin32Window owner = null)
        {
            var model = API.GetModel(uri);
            return (model == null) ? DialogResult.Cancel : ShowCloneModel(model, owner);
        }

        public DialogResult ShowEditModel(string uri, IWin32Window owner = null)
        {
            return ShowEditModel(null, uri, owner);
        }

        public DialogResult ShowEditModel(Models models, ModelInfo model, IWin32Window owner = null)
        {
            return ShowEditModel(models, model.Uri, owner);
        }

        /// <summary>Copies the curve into a model the user picks among the models given.</summary>
        public DialogResult ShowCopyCurve(Models models, ModelInfo model, Curve curve, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyCurveTo(curve, toModel, false, owner);
        }

        /// <summary>Moves the curve into a model the user picks among the models given.</summary>
        public DialogResult ShowMoveCurve(Models models, ModelInfo model, Curve curve, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyCurveTo(curve, toModel, true, owner);
        }
        /// <summary>Copies the matrix into a model the user picks among the models given.</summary>
        public DialogResult ShowCopyMatrix(Models models, ModelInfo model, Matrix matrix, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyMatrixTo(matrix, toModel, false, owner);
        }

        /// <summary>Moves the matrix into a model the user picks among the models given.</summary>
        public DialogResult ShowMoveMatrix(Models models, ModelInfo model, Matrix matrix, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyMatrixTo(matrix, toModel, true, owner);
        }
        /// <summary>Copies the option into a model the user picks among the models given.</summary>
        public DialogResult ShowCopyOption(Models models, ModelInfo model, Option option, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyOptionTo(option, toModel, false, owner);
        }

        /// <summary>Moves the option into a model the user picks among the models given.</summary>
        public DialogResult ShowMoveOption(Models models, ModelInfo model, Option option, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyOptionTo(option, toModel, true, owner);
        }
        /// <summary>Copies the profile into a model the user picks among the models given.</summary>
        public DialogResult ShowCopyProfile(Models models, ModelInfo model, Profile profile, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyProfileTo(profile, toModel, false, owner);
        }

        /// <summary>Moves the profile into a model the user picks among the models given.</summary>
        public DialogResult ShowMoveProfile(Models models, ModelInfo model, Profile profile, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyProfileTo(profile, toModel, true, owner);
        }
        /// <summary>Shows the plain properties of the profiles at the uris given, read-only.</summary>
        public DialogResult ShowProfileProperties(IEnumerable<string> uris, IWin32Window owner = null)
        {
            var properties = new PropertyItems();
            foreach (var uri in uris ?? Enumerable.Empty<string>())
            {
                var profile = API.GetProfile(uri);
                if (profile != null)
                    properties.AddRange(PlainProperties(profile));
            }
            return ShowEditProperties(properties, true, owner);
        }

        /// <summary>The command ids the IDE's property grid sends with a document (open, print, save as).</summary>
        public const int DocumentOpen = 71202, DocumentPrint = 71203, DocumentSaveAs = 71204;

        /// <summary>
        /// Opens (a temporary copy started with its program), prints (the print verb) or saves
        /// (where the user picks) the document; its content is read from the server when missing.
        /// </summary>
        public DialogResult ShowDocument(DocumentInfo document, int cmdId, IWin32Window owner = null)
        {
            if (document == null)
                return DialogResult.Cancel;
            if (!document.HasContent)
                document = API.GetDocument(document) ?? document;
            if (!document.HasContent)
                return DialogResult.Cancel;

            if (cmdId == DocumentSaveAs)
            {
                using (var dlg = new SaveFileDialog { FileName = document.Filename })
                {
                    if (dlg.ShowDialog(owner) != DialogResult.OK)
                        return DialogResult.Cancel;
                    return document.WriteTo(dlg.FileName) ? DialogResult.OK : DialogResult.Abort;
                }
            }

            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetFileName(document.Filename ?? "document"));
            if (!document.WriteTo(file))
                return DialogResult.Abort;
            var start = new System.Diagnostics.ProcessStartInfo(file) { UseShellExecute = true };
            if (cmdId == DocumentPrint)
                start.Verb = "print";
            System.Diagnostics.Process.Start(start);
            return DialogResult.OK;
        }

        /// <summary>
        /// Lets the user change the branch's name, description and effective date (shown
        /// read-only when readOnly, which gives Cancel); OK when changed.
        /// </summary>
        public DialogResult ShowEditFormulaBranch(Formula formula, FormulaBranch branch, bool readOnly, IWin32Window owner = null)
        {
            var description = new TextBox { Width = 360, Text = branch.Description ?? string.Empty, ReadOnly = readOnly };
            var effective = new DateTimePicker { Width = 360, Value = branch.EffectiveDate > DateTimePicker.MinimumDateTime ? branch.EffectiveDate : DateTime.Today, Enabled = !readOnly };
            var name = new TextBox { Width = 360, Text = branch.Name ?? string.Empty, ReadOnly = readOnly };
            var result = ShowInput(new Control[] { name, description, effective }, "Formula Branch", $"The branch of {formula?.Name}:", null, owner);
            if (result != DialogResult.OK || readOnly)
                return readOnly ? DialogResult.Cancel : result;
            if (name.Text == branch.Name && description.Text == (branch.Description ?? string.Empty) && effective.Value == branch.EffectiveDate)
                return DialogResult.Cancel;
            branch.Name = name.Text.Trim();
            branch.Description = description.Text;
            branch.EffectiveDate = effective.Value;
            return result;
        }

        /// <summary>Copies the structure into a model the user picks among the models given.</summary>
        public DialogResult ShowCopyStructure(Models models, ModelInfo model, Structure structure, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyStructureTo(structure, toModel, false, owner);
        }

        /// <summary>Moves the structure into a model the user picks among the models given.</summary>
        public DialogResult ShowMoveStructure(Models models, ModelInfo model, Structure structure, IWin32Window owner = null)
        {
            return PickModel(models, model, owner, out var toModel) ?? CopyStructureTo(structure, toModel, true, owner);
        }

        /// <summary>Copies the version into a profile the user picks among the models' profiles.</summary>
        public DialogResult ShowCopyVersion(Models models, ProfileInfo profile, Version version, IWin32Window owner = null)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 420 };
            foreach (var model in models ?? new Models())
                foreach (var item in model.Profiles ?? new Profiles())
                    combo.Items.Add(new ItemData($"{model.Name} / {item.Name}", item));
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
            var result = ShowInput(new Control[] { combo }, "Copy Version", "Pick the profile to copy the version into:", null, owner);
            if (result != DialogResult.OK || !((combo.SelectedItem as ItemData)?.Data is Profile toProfile))
                return DialogResult.Cancel;
            return ShowCopyVersion(null, profile, version, toProfile, owner);
        }

        /// <summary>
        /// Asks for the model to use among the models given (other than the model given); null
        /// when one is picked, else the dialog's result.
        /// </summary>
        private DialogResult? PickModel(Models models, ModelInfo model, IWin32Window owner, out ModelInfo picked)
        {
            picked = null;
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            combo.Items.AddRange((models ?? new Models()).Where(p => p.Id != model?.Id).Select(p => new ItemData(p.Name, p)).ToArray());
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;
            var result = ShowInput(new Control[] { combo }, "Select Model", "Pick the target model:", null, owner);
            if (result != DialogResult.OK)
                return result;
            picked = (combo.SelectedItem as ItemData)?.Data as ModelInfo;
            return (picked == null) ? DialogResult.Cancel : (DialogResult?)null;
        }

        /// <summary>Links the model to each of the models given, by one link type the user picks.</summary>
        public DialogResult ShowModelLinks(ModelInfo fromModel, IEnumerable<ModelInfo> toModels, IWin32Window owner = null)
        {
            _SelModelLinks = null;
            var type = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            type.Items.AddRange(LinkTypes.Select(p => new ItemData(p.Name, p.Id)).ToArray());
            if (type.Items.Count > 0)
                type.SelectedIndex = 0;
            return ShowAddNamed("Link Models", $"Link {fromModel.Name} to the selected models: pick the link type and describe the links:", owner, text =>
            {
                if (!(type.SelectedItem is ItemData item))
                    return false;
                var links = new ModelLinks();
                foreach (var toModel in toModels.Where(p => p.Id != fromModel.Id))
                {
                    var link = new ModelLink { FromModelId = fromModel.Id, ToModelId = toModel.Id, TypeId = (int)item.Data, Description = text };
                    if (!API.CreateModelLink(ref link))
                        return false;
                    links.Add(link);
                }
                _SelModelLinks = links;
                return true;
            }, type);
        }

        /// <summary>Creates a formula the user names; on OK SelFormula is it.</summary>
        public DialogResult ShowNewFormulaWizard(IWin32Window owner = null)
        {
            return ShowAddNamed("New Formula", "Give the formula a name:", owner, text =>
            {
                var formula = new Formula { Name = text };
                if (!API.CreateFormula(ref formula))
                    return false;
                SelFormula = formula;
                return true;
            });
        }

        private IEnumerable<ItemData> GetVersionItems(Model model)
        {
            if (model?.Profiles == null)
                yield break;
            foreach (var profile in model.Profiles)
                foreach (var version in profile.Versions ?? new Versions())
                    yield return new ItemData($"{model.Name} / {profile.Name} / {version.Name}", Tuple.Create(model, profile, version));
        }

        private DialogResult PickVersion(List<ItemData> items, string title, DialogActionEventHandler callback, DialogAction action, IWin32Window owner)
        {
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 420 };
            combo.Items.AddRange(items.ToArray());
            if (combo.Items.Count > 0)
                combo.SelectedIndex = 0;

            for (;;)
            {
                var result = ShowInput(new Control[] { combo }, title, "Pick a version:", null, owner);
                if (result != DialogResult.OK)
                    return result;
                if (!((combo.SelectedItem as ItemData)?.Data is Tuple<Model, Profile, Version> sel))
                    continue;

                _SelModel = sel.Item1;
                _SelProfile = sel.Item2;
                _SelVersion = sel.Item3;
                if (callback != null)
                {
                    var e = (action == DialogAction.TaskSelected) ? new DialogActionEventArgs(action, sel.Item2, sel.Item3) : new DialogActionEventArgs(action);
                    callback(this, e);
                    if (e.Cancel)
                        continue;
                }
                return result;
            }
        }

        #endregion

        #region Batch updates and property versioning

        /// <summary>
        /// Opens the batch-update screen with no models: the user picks a template and its models.
        /// </summary>
        public DialogResult ShowBatchUpdates(IWin32Window owner = null, bool modeless = false)
        {
            return ShowBatchUpdates(null, owner, modeless);
        }

        /// <summary>
        /// Opens the batch-update screen for the models given: the values entered for their
        /// template's properties are sent for all checked models at once (the server's bulk
        /// model update). Modeless, the screen is shown and None returned.
        /// </summary>
        public DialogResult ShowBatchUpdates(ModelInfos models, IWin32Window owner = null, bool modeless = false)
        {
            var frm = new frmBatchUpdates(this, API, models);
            if (modeless)
            {
                if (owner != null)
                    frm.Show(owner);
                else
                    frm.Show();
                return DialogResult = DialogResult.None;
            }
            owner ??= Form.ActiveForm;
            using (frm)
                return DialogResult = frm.ShowDialog(owner);
        }

        /// <summary>
        /// For a versioning property of the template (its parents and views included), asks when
        /// the edited value takes effect and why it changed, and sets both on the value; the
        /// value's save then sends them. Other properties show nothing and give None.
        /// </summary>
        public DialogResult ShowPropertyVersioning(int templateId, ModelPropertyValue value, IWin32Window owner = null)
        {
            DialogResult = DialogResult.None;
            if (value == null || Templates.FindChild(templateId) == null)
                return DialogResult;
            var property = Templates.GetVersioningProperties(templateId).FirstOrDefault(p => string.Equals(p.Name, value.Name, StringComparison.OrdinalIgnoreCase));
            if (property == null)
                return DialogResult;
            owner ??= Form.ActiveForm;
            using (var frm = new frmPropertyVersioning(property, value))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion

        #region IManagedDataActions

        public bool UpdateVersion(ref Version version)
        {
            return API.UpdateVersion(ref version);
        }

        public bool SetNormeZa(string uri, ref NormeZa normeZa)
        {
            return API.SetNormeZa(uri, normeZa);
        }

        public bool DeleteCurve(ModelInfo model, CurveInfo curve)
        {
            return Told(API.DeleteCurve(curve), OnCurve, curve);
        }

        public bool DeleteCurves(ModelInfo model, IEnumerable<int> ids)
        {
            return Told(API.DeleteCurves(ids), OnCurve, ids.Select(id => new Curve { Id = id }).ToArray());
        }

        public bool DeleteCurveDate(CurveInfo curve, CurveDate curveDate)
        {
            return Told(API.DeleteCurveDate(curveDate), OnCurveDate, curveDate);
        }

        public bool DeleteCurveDates(CurveInfo curve, IEnumerable<int> ids)
        {
            return Told(API.DeleteCurveDates(ids), OnCurveDate, ids.Select(id => new CurveDate { Id = id }).ToArray());
        }

        public bool DeleteCurveVersions(CurveDate curveDate, IEnumerable<int> ids)
        {
            return Told(API.DeleteCurveVersions(ids), OnCurveVersion, ids.Select(id => new CurveVersion { Id = id }).ToArray());
        }

        public bool DeleteTenor(CurveInfo curve, TenorInfo tenor)
        {
            return Told(API.DeleteTenor(tenor), OnTenor, tenor);
        }

        public bool DeleteTenors(CurveInfo curve, IEnumerable<int> ids)
        {
            return Told(API.DeleteTenors(ids), OnTenor, ids.Select(id => new Tenor { Id = id }).ToArray());
        }

        public bool DeleteTenorVersions(TenorInfo tenor, IEnumerable<int> ids)
        {
            return Told(API.DeleteTenorVersions(ids), OnTenorVersion, ids.Select(id => new TenorVersion { Id = id }).ToArray());
        }

        public bool DeleteMatrix(ModelInfo model, MatrixInfo matrix)
        {
            return Told(API.DeleteMatrix(matrix), OnMatrix, matrix);
        }

        public bool DeleteMatrices(ModelInfo model, IEnumerable<int> ids)
        {
            return Told(API.DeleteMatrices(ids), OnMatrix, ids.Select(id => new Matrix { Id = id }).ToArray());
        }

        public bool DeleteMatrixDate(MatrixInfo matrix, MatrixDate matrixDate)
        {
            return Told(API.DeleteMatrixDate(matrixDate), OnMatrixDate, matrixDate);
        }

        public bool DeleteMatrixDates(MatrixInfo matrix, IEnumerable<int> ids)
        {
            return Told(API.DeleteMatrixDates(ids), OnMatrixDate, ids.Select(id => new MatrixDate { Id = id }).ToArray());
        }

        public bool DeleteMatrixVersions(MatrixDate matrixDate, IEnumerable<int> ids)
        {
            return Told(API.DeleteMatrixVersions(ids), OnMatrixVersion, ids.Select(id => new MatrixVersion { Id = id }).ToArray());
        }

        public bool DeleteMatrixTenor(MatrixInfo matrix, MatrixTenorInfo tenor)
        {
            return Told(API.DeleteMatrixTenor(tenor), OnMatrixTenor, tenor);
        }

        public bool DeleteMatrixTenors(MatrixInfo matrix, IEnumerable<int> ids)
        {
            return Told(API.DeleteMatrixTenors(ids), OnMatrixTenor, ids.Select(id => new MatrixTenor { Id = id }).ToArray());
        }

        public bool DeleteMatrixTenorVersions(MatrixTenorInfo tenor, IEnumerable<int> ids)
        {
            return Told(API.DeleteMatrixTenorVersions(ids), OnMatrixTenorVersion, ids.Select(id => new MatrixTenorVersion { Id = id }).ToArray());
        }

        public bool DeleteOption(ModelInfo model, OptionInfo option)
        {
            return Told(API.DeleteOption(option), OnOption, option);
        }

        public bool DeleteOptions(ModelInfo model, IEnumerable<int> ids)
        {
            return Told(API.DeleteOptions(ids), OnOption, ids.Select(id => new Option { Id = id }).ToArray());
        }

        public bool DeleteOptionDate(OptionInfo option, OptionDate optionDate)
        {
            return Told(API.DeleteOptionDate(optionDate), OnOptionDate, optionDate);
        }

        public bool DeleteOptionDates(OptionInfo option, IEnumerable<int> ids)
        {
            return Told(API.DeleteOptionDates(ids), OnOptionDate, ids.Select(id => new OptionDate { Id = id }).ToArray());
        }

        public bool DeleteOptionVersions(OptionDate optionDate, IEnumerable<int> ids)
        {
            return Told(API.DeleteOptionVersions(ids), OnOptionVersion, ids.Select(id => new OptionVersion { Id = id }).ToArray());
        }

        public bool DeleteOptionTenor(OptionInfo option, OptionTenorInfo tenor)
        {
            return Told(API.DeleteOptionTenor(tenor), OnOptionTenor, tenor);
        }

        public bool DeleteOptionTenors(OptionInfo option, IEnumerable<int> ids)
        {
            return Told(API.DeleteOptionTenors(ids), OnOptionTenor, ids.Select(id => new OptionTenor { Id = id }).ToArray());
        }

        public bool DeleteOptionTenorVersions(OptionTenorInfo tenor, IEnumerable<int> ids)
        {
            return Told(API.DeleteOptionTenorVersions(ids), OnOptionTenorVersion, ids.Select(id => new OptionTenorVersion { Id = id }).ToArray());
        }

        public bool DeleteStructure(ModelInfo model, StructureInfo structure)
        {
            return Told(API.DeleteStructure(structure), OnStructure, structure);
        }

        public bool DeleteStructures(ModelInfo model, IEnumerable<int> ids)
        {
            return Told(API.DeleteStructures(ids), OnStructure, ids.Select(id => new Structure { Id = id }).ToArray());
        }

        public bool DeleteStructureDate(StructureInfo structure, StructureDate structureDate)
        {
            return Told(API.DeleteStructureDate(structureDate), OnStructureDate, structureDate);
        }

        public bool DeleteStructureDates(StructureInfo structure, IEnumerable<int> ids)
        {
            return Told(API.DeleteStructureDates(ids), OnStructureDate, ids.Select(id => new StructureDate { Id = id }).ToArray());
        }

        public bool DeleteStructureVersions(StructureDate structureDate, IEnumerable<int> ids)
        {
            return Told(API.DeleteStructureVersions(ids), OnStructureVersion, ids.Select(id => new StructureVersion { Id = id }).ToArray());
        }

        public bool DeleteProfile(ModelInfo model, ProfileInfo profile)
        {
            return Told(API.DeleteProfile(profile), OnProfile, profile);
        }

        public bool DeleteProfiles(ModelInfo model, IEnumerable<int> ids)
        {
            return Told(API.DeleteProfiles(ids), OnProfile, ids.Select(id => new Profile { Id = id }).ToArray());
        }

        public bool DeleteVersion(ProfileInfo profile, VersionInfo version)
        {
            return Told(API.DeleteVersion(version), OnVersion, version);
        }

        public bool DeleteVersions(ProfileInfo profile, IEnumerable<int> ids)
        {
            return Told(API.DeleteVersions(ids), OnVersion, ids.Select(id => new Version { Id = id }).ToArray());
        }

        public bool DeleteEvents(IEnumerable<int> ids, Events events, OriginKind kind)
        {
            return API.DeleteEvents(ids, kind);
        }

        public bool DeleteIdentities(IEnumerable<int> ids, Identities identities, OriginKind kind)
        {
            return API.DeleteIdentities(ids, kind);
        }

        public bool DeleteModelLinks(IEnumerable<int> ids, ModelLinks links)
        {
            return API.DeleteModelLinks(ids);
        }

        public bool DeleteFormula(FormulaInfo formula)
        {
            return API.DeleteFormula(formula.Uri);
        }

        public bool DeleteGroup(GroupInfo group)
        {
            if (!API.DeleteGroup(group))
                return false;
            ResetGroups();
            OnGroup?.Invoke(this, new ExecutionEventArgs(group, ExecutionMethod.Deleted));
            return true;
        }

        public bool UpdateFormula(ref Formula formula)
        {
            return API.UpdateFormula(ref formula);
        }

        public bool UpdateTransform(ref Transform transform)
        {
            return API.UpdateTransform(ref transform);
        }

        public bool UpdateModelProperties(int modelId, ref ModelPropertyValues values)
        {
            return API.UpdateModelProperties(modelId, ref values);
        }

        public bool UpdateModelPropertyTable(int modelId, ref ModelPropertyTable table)
        {
            return API.UpdateModelPropertyTable(modelId, ref table);
        }

        /// <summary>Through the types manager's action, which keeps its type list in step.</summary>
        bool IManagedDataActions.CreateDataContentFile(ref DataContentFile contentFile)
        {
            return ((IManagedTypeActions)this).CreateDataContentFile(ref contentFile);
        }

        /// <summary>Through the types manager's action, which keeps its type list in step.</summary>
        bool IManagedDataActions.UpdateDataContentFile(ref DataContentFile contentFile)
        {
            return ((IManagedTypeActions)this).UpdateDataContentFile(ref contentFile);
        }

        /// <summary>Through the types manager's action, which keeps its type list in step.</summary>
        bool IManagedDataActions.CreateDataSubscription(ref DataSubscription subscription)
        {
            return ((IManagedTypeActions)this).CreateDataSubscription(ref subscription);
        }

        /// <summary>Through the types manager's action, which keeps its type list in step.</summary>
        bool IManagedDataActions.UpdateDataSubscription(ref DataSubscription subscription)
        {
            return ((IManagedTypeActions)this).UpdateDataSubscription(ref subscription);
        }

        /// <summary>Through the types manager's action, which keeps its type list in step.</summary>
        bool IManagedDataActions.CreateDataOutputFile(ref DataOutputFile outputFile)
        {
            return ((IManagedTypeActions)this).CreateDataOutputFile(ref outputFile);
        }

        /// <summary>Through the types manager's action, which keeps its type list in step.</summary>
        bool IManagedDataActions.UpdateDataOutputFile(ref DataOutputFile outputFile)
        {
            return ((IManagedTypeActions)this).UpdateDataOutputFile(ref outputFile);
        }

        /// <summary>
        /// Deletes the model on the server and, when it goes, from the models given (the workspace's).
        /// </summary>
        public bool DeleteModel(Models models, ModelInfo model)
        {
            if (!API.DeleteModel(model))
                return false;
            var listed = models?.FirstOrDefault(p => p.Id == model.Id);
            if (listed != null)
                models.Remove(listed);
            OnModel?.Invoke(this, new ExecutionEventArgs(model, ExecutionMethod.Deleted));
            return true;
        }

        /// <summary>
        /// Moves the group under toGroup, or to the top of the tree of toKind when there is no
        /// toGroup (private: the login's tree; global: "Global"); the group trees are read again.
        /// </summary>
        public bool MoveGroup(GroupInfo group, GroupInfo toGroup, GroupKind toKind)
        {
            bool moved = (toGroup != null)
                ? API.MoveGroup(group.Id, toGroup.Id)
                : API.MoveGroup(group.Id, toKind == GroupKind.Global ? "Global" : PolicyControl.LoginId);
            if (moved)
            {
                ResetGroups();
                OnGroup?.Invoke(this, new ExecutionEventArgs(group, ExecutionMethod.Updated));
            }
            return moved;
        }

        /// <summary>
        /// When the server deleted them, tells the listeners that each of the items was deleted;
        /// gives done.
        /// </summary>
        private bool Told(bool done, ExecutionEventHandler handler, params object[] items)
        {
            if (done)
                foreach (var item in items)
                    handler?.Invoke(this, new ExecutionEventArgs(item, ExecutionMethod.Deleted));
            return done;
        }

        public ModelPropertyValues GetModelProperties(int modelId)
        {
            return API.GetModelProperties(modelId);
        }

        public ModelPropertyTable GetModelPropertyTable(int modelId, string propertyName)
        {
            return API.GetModelPropertyTable(modelId, propertyName);
        }

        #endregion
    }
}
