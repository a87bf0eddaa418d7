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

            var result = ShowInput(new Control[] { combo }, "Select Group", "Pick a group:", null, owner);
            if (result == DialogResult.OK)
            {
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
            _SelGroup = null;
            _SelGroupKind = GroupKind.None;
            var kind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 360 };
            kind.Items.AddRange(new object[] { new ItemData("Private", GroupKind.Private), new ItemData("Global", GroupKind.Global) });
            kind.SelectedIndex = 0;
            var name = new TextBox { Width = 360 };

            for (;;)
            {
                var result = ShowInput(new Control[] { kind, name }, "New Group", "Pick the kind and give the group a name:", null, owner);
                if (result != DialogResult.OK)
                    return result;
                if (name.Text.Trim().Length == 0)
                    continue;
                var groupKind = (GroupKind)((ItemData)kind.SelectedItem).Data;
                var info = new GroupInfo(name.Text.Trim(), 0, name.Text.Trim());
                if (API.CreateGroup(groupKind == GroupKind.Global ? "Global" : PolicyControl.LoginId, ref info))
                {
                    ResetGroups(groupKind);
                    _SelGroup = GetGroup(info.Id) ?? API.GetGroup(info.Id);
                    _SelGroupKind = groupKind;
                    return result;
                }
            }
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
        public GroupKind GetGroupKind(Group group)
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
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a profile the user names to the model; on OK SelProfile is it.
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
                return true;
            });
        }

        /// <summary>
        /// Adds a curve the user names to the model; on OK SelCurve is it.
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
            var name = new TextBox { Width = 360 };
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

        #region IManagedDataActions

        public bool UpdateVersion(ref Version version)
        {
            return API.UpdateVersion(ref version);
        }

        public bool SetNormeZa(string uri, ref NormeZa normeZa)
        {
            return API.SetNormeZa(uri, normeZa);
        }

        #endregion
    }
}
