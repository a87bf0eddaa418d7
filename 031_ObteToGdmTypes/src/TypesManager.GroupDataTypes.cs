/*
 * Keeps local lists of model, group and data types in step with the server API and opens the modal
 * forms that edit them. Each create, update or delete calls the API first; only on success does it
 * change the cached list and raise the matching event, and on failure it shows an error dialog if
 * the API recorded an exception. The group and data type lists are fetched on first read, sorted,
 * and announced with a Cataloged event. The edit dialogs check policy, clear the current selection
 * and pass this manager to the form. Accessor and base type details are cached per data type id
 * and dropped when the data type list is replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        #region ManagedTypeActions
        /// <summary>
        /// Returns true once the API accepts the whole batch, even if some ids were never in the
        /// local list. For example, with ids {3, 7} and only 3 cached, one Deleted event fires for
        /// 3 and the result is still true.
        /// </summary>
        protected internal bool DeleteModelTypes(IEnumerable<Int32> ids)
        {
            using (new WaitCursor())
            {
                // The converted ids are used both for the API call and the local loop, so the
                // server and the cache handle the same ids.
                var tmp = ids.AsArray();
                if (API.DeleteModelTypes(tmp))
                {
                    foreach (var _value in tmp)
                    {
                        // The removed instance is looked up before removal so the Deleted event
                        // can carry it.
                        ModelType y = ModelTypes.Find(_value);
                        if (y != null)
                        {
                            ModelTypes.Remove(_value);
                            RaiseOnModelType(this, new ExecutionEventArgs(y, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            // This runs after the WaitCursor scope has been disposed. A false result with no
            // recorded exception returns without any dialog.
            if (API.HasException)
            {
                ErrorDialog.Show(GenericError.Unknown, API.Exception);
            }
            return false;
        }
        /// <summary>
        /// The interface member forwards to the protected internal method, so callers outside the
        /// assembly reach it only through IManagedTypeActions.
        /// </summary>
        bool IManagedTypeActions.DeleteModelType(ModelType type) => DeleteModelType(type);
        protected internal bool DeleteModelType(ModelType type)
        {
            using (new WaitCursor())
            {
                if (API.DeleteModelType(type.Id))
                {
                    // Removal and the event follow the API success only, so a failed delete leaves
                    // the local list untouched.
                    ModelTypes.Remove(type.Id);
                    RaiseOnModelType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (API.HasException)
            {
                // The switch has only a default branch, so every API error code ends in the
                // generic Unknown dialog.
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }
        bool IManagedTypeActions.UpdateModelType(ref ModelType type) => UpdateModelType(ref type);
        protected internal bool UpdateModelType(ref ModelType type)
        {
            using (new WaitCursor())
            {
                // The type is passed by ref, so after this call it holds whatever instance the API
                // call left in it.
                if (API.UpdateModelType(ref type))
                {
                    var t = ModelTypes.Find(type.Id);
                    // A type missing from the local list still counts as success, but no Updated
                    // event fires for it.
                    if (t == null) return true;
                    // Values are copied into the cached instance rather than replacing it, so
                    // references held elsewhere see the change. The event carries that cached
                    // instance, not the argument.
                    t.CopyFrom(type);
                    RaiseOnModelType(this, new ExecutionEventArgs(t, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }
        bool IManagedTypeActions.CreateModelType(ref ModelType type) => CreateModelType(ref type);
        protected internal  bool CreateModelType(ref ModelType type)
        {
            using (new WaitCursor())
            {
                if (API.CreateModelType(ref type))
                {
                    // The instance added and raised is the one the API left in the ref parameter.
                    ModelTypes.Add(type);
                    RaiseOnModelType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// Handlers are stored in a list created on the first subscription. Adding the same handler
        /// twice makes it run twice, and removing it takes out one occurrence.
        /// </summary>
        public event ExecutionEventHandler OnModelType
        {
            add
            {
                (e_OnModelType ?? (e_OnModelType = new List<ExecutionEventHandler>())).Add(value);
            }
            remove
            {
                e_OnModelType?.Remove(value);
            }
        }
        protected internal void RaiseOnModelType(object sender, ExecutionEventArgs e)
        {
            // Handlers run in subscription order. Null entries are skipped, and nothing happens if
            // nobody has subscribed.
            e_OnModelType?.ForEach(h => h?.Invoke(sender, e));
        }
        #endregion

        #region GroupType
        public DialogResult ShowAddGroupType(IWin32Window owner = null)
        {
            // A null type sends the call down the create path of ShowEditGroupType.
            return ShowEditGroupType(null, owner);
        }
        public DialogResult ShowEditGroupType(GroupType type, IWin32Window owner = null)
        {
            // A null type means create and needs create rights. An existing type needs read rights
            // on the group type kind and then on its own Uri. On any denial the dialog result is
            // Abort and no form opens.
            if (type == null && !PolicyControl.CanCreate(MetaType.GroupTypes))
            { ErrorDialog.Show(GenericError.CreateDenied); return DialogResult = DialogResult.Abort; }
            if (type != null)
            {
                if (!PolicyControl.CanRead(MetaType.GroupTypes))
                { ErrorDialog.Show(GenericError.ReadDenied); return DialogResult = DialogResult.Abort; }
                else if (!PolicyControl.CanRead(type.Uri))
                { ErrorDialog.Show(GenericError.ReadDenied, type.Uri); return DialogResult = DialogResult.Abort; }
            }

            WaitCursor.Show();
            // The selection is cleared before the form opens, so after the dialog SelGroupType
            // holds only what the form set.
            _SelGroupType = null;
            if (owner == null)
                owner = Form.ActiveForm;
            // The form is disposed when ShowDialog returns. Its result is stored in DialogResult
            // and also returned.
            using (var f = new frmGroupType(this, type))
                return DialogResult = f.ShowDialog(owner);
        }
        /// <summary>
        /// Writes through the interface use the protected internal setter, which replaces the cache
        /// without raising any event.
        /// </summary>
        ObteTo.Gdm.API.GroupTypes ITypeLists.GroupTypes { get => GroupTypes; set => GroupTypes = value; }
        public ObteTo.Gdm.API.GroupTypes GroupTypes
        {
            get
            {
                // The cached list is returned without an API call. Setting it to null makes the
                // next read fetch and sort again.
                if (_GroupTypes != null)
                    return _GroupTypes;
                using (new WaitCursor())
                {
                    _GroupTypes = API.GetAllGroupTypes();
                    _GroupTypes.Sort();
                }
                // Cataloged is raised after the wait cursor scope ends and only on a fresh fetch,
                // never on a cache hit.
                RaiseOnGroupType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _GroupTypes;
            }
            protected internal set
            {
                _GroupTypes = value;
            }
        }


        public GroupType SelGroupType
        {
            get => _SelGroupType;
            protected internal set => _SelGroupType = value;
        }
        bool IManagedTypeActions.DeleteGroupTypes(IEnumerable<int> ids) => DeleteGroupTypes(ids);
        protected internal bool DeleteGroupTypes(IEnumerable<Int32> ids)
        {
            using (new WaitCursor())
            {
                var tmp = ids.AsArray();
                if (API.DeleteGroupTypes(tmp))
                {
                    foreach (var _value in tmp)
                    {
                        // If the list has not been read yet, this first access fetches it here,
                        // after the API deletion, and raises Cataloged before any Deleted event.
                        var y = GroupTypes.Find(_value);
                        if (y != null)
                        {
                            GroupTypes.Remove(_value);
                            RaiseOnGroupType(this, new ExecutionEventArgs(y, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            if (API.HasException)
            {
                ErrorDialog.Show(GenericError.Unknown, API.Exception);
            }
            return false;
        }
        bool IManagedTypeActions.DeleteGroupType(GroupType type) => DeleteGroupType(type);
        protected internal bool DeleteGroupType(GroupType type)
        {
            using (new WaitCursor())
            {
                if (API.DeleteGroupType(type.Id))
                {
                    // Any Deleted event for a type not in the local list still fires, because the
                    // removal result is not checked.
                    GroupTypes.Remove(type.Id);
                    RaiseOnGroupType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }
        bool IManagedTypeActions.UpdateGroupType(ref GroupType type) => UpdateGroupType(ref type);
        protected internal  bool UpdateGroupType(ref GroupType type)
        {
            using (new WaitCursor())
            {
                if (API.UpdateGroupType(ref type))
                {
                    var t = GroupTypes.Find(type.Id);
                    // As with model types, an uncached group type returns true with no event.
                    if (t == null) return true;
                    // Copying into the cached instance keeps the list entry and other references
                    // current, and the event reports that instance.
                    t.CopyFrom(type);
                    RaiseOnGroupType(this, new ExecutionEventArgs(t, ExecutionMethod.Updated));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }
        bool IManagedTypeActions.CreateGroupType(ref GroupType type) => CreateGroupType(ref type);
        protected internal  bool CreateGroupType(ref GroupType type)
        {
            using (new WaitCursor())
            {
                if (API.CreateGroupType(ref type))
                {
                    // Reading GroupTypes here may first fetch the list. The new type is added to
                    // whatever list the getter returns.
                    GroupTypes.Add(type);
                    RaiseOnGroupType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));
                    return true;
                }
            }
            if (API.HasException)
            {
                switch (API.Exception.GetAPIError())
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }
            return false;
        }
        /// <summary>
        /// This uses the same lazily created handler list as OnModelType, kept in its own field.
        /// </summary>
        public event ExecutionEventHandler OnGroupType
        {
            add
            {
                (e_OnGroupType ?? (e_OnGroupType = new List<ExecutionEventHandler>())).Add(value);
            }
            remove
            {
                e_OnGroupType?.Remove(value);
            }
        }
        protected internal void RaiseOnGroupType(object sender, ExecutionEventArgs e)
        {
            e_OnGroupType?.ForEach(h => h?.Invoke(sender, e));
        }
        #endregion

        #region DataType
        /// <summary>
        /// With no arguments, this opens the create form through ShowEditDataType with a null type,
        /// so the create-rights check applies.
        /// </summary>
        public DialogResult ShowAddDataType(IWin32Window owner = null)
        {
            return ShowEditDataType(null, owner);
        }

        /// <summary>
        /// This overload and the next pass a base type or attribute set to the form instead of a
        /// DataType, with no policy check of their own before the form opens.
        /// </summary>
        public DialogResult ShowAddDataType(BaseType type, IWin32Window owner = null)
        {
            WaitCursor.Show();
            _SelDataType = null;
            if (owner == null)
                owner = Form.ActiveForm;
            using (var f = new frmDataType(this, type))
                return DialogResult = f.ShowDialog(owner);
        }

        public DialogResult ShowAddDataType(BaseTypeAttribute attributes, IWin32Window owner = null)
        {
            WaitCursor.Show();
            _SelDataType = null;
            if (owner == null)
                owner = Form.ActiveForm;
            using (var f = new frmDataType(this, attributes))
                return DialogResult = f.ShowDialog(owner);
        }


        public DialogResult ShowEditDataType(DataType type, IWin32Window owner = null)
        {
            // Only a null type (create) is checked here. An existing type goes straight to the
            // form.
            if (type == null && !PolicyControl.CanCreate(MetaType.DataTypes))
            { ErrorDialog.Show(GenericError.CreateDenied); return DialogResult = DialogResult.Abort; }

            WaitCursor.Show();
            _SelDataType = null;
            if (owner == null)
                owner = Form.ActiveForm;
            using (var f = new frmDataType(this, type))
                return DialogResult = f.ShowDialog(owner);
        }

        /// <summary>
        /// For an id not in DataTypes, this returns the default value of BaseType.
        /// </summary>
        public BaseType GetBaseType(Int32 dataTypeId)
        {
            return GetAccessorInfo(dataTypeId).Value;
        }

        public AccessorType GetAccessorType(Int32 dataTypeId)
        {
            return GetAccessorInfo(dataTypeId).Key;
        }

        /// <summary>
        /// Hits come from a per-id dictionary. A miss searches DataTypes, which may fetch that
        /// list, and caches the pair. For example, the first call for id 12 scans the list and
        /// stores (AccessorType, BaseType) under 12, and the second call returns it from the
        /// dictionary. Unknown ids return a default pair and are not cached, so each such call
        /// scans again.
        /// </summary>
        public KeyValuePair<AccessorType, BaseType> GetAccessorInfo(Int32 dataTypeId)
        {
            // The dictionary is created on demand because the DataTypes setter resets it to null.
            if (_AccessorInfos == null)
            {
                _AccessorInfos = new Dictionary<int, KeyValuePair<AccessorType, BaseType>>();
            }
            if (_AccessorInfos.TryGetValue(dataTypeId, out var info))
            {
                return info;
            }

            // FirstOrDefault takes the first match by id. The TryGetValue miss above means the Add
            // below cannot hit an existing key.
            var t = DataTypes.FirstOrDefault(p => p.Id == dataTypeId);
            if (t != null)
            {
                _AccessorInfos.Add(t.Id, info = new KeyValuePair<AccessorType, BaseType>(t.AccessorType, t.BaseType));
            }

            return info;
        }
        DataTypes ITypeLists.DataTypes
        {
            get => DataTypes;
            set => DataTypes = value;
        }
        public DataTypes DataTypes
        {
            get
            {
                // This mirrors the GroupTypes getter: fetch, sort, then raise Cataloged only on a
                // fresh load.
                if (_DataTypes != null)
                    return _DataTypes;
                using (new WaitCursor())
                {
                    _DataTypes = API.GetAllDataTypes();
                    _DataTypes.Sort();
                }
                RaiseOnDataType(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
                return _DataTypes;
            }
            protected internal set
            {
                _DataTypes = value;
                // Clearing the accessor cache makes later GetAccessorInfo calls read from the new
                // list instead of returning pairs built from the old one.
                _AccessorInfos = null;
            }
        }
        public DataType SelDataType
        {
            get => _SelDataType;
            protected internal set => _SelDataType = value;
        }
        bool IManagedTypeActions.DeleteDataTypes(IEnumerable<int> ids) => DeleteDataTypes(ids);
        /// <summary>
        /// This follows the same batch flow as DeleteModelTypes: the API result decides success,
        /// and only cached ids raise Deleted.
        /// </summary>
        protected internal bool DeleteDataTypes(IEnumerable<Int32> ids)
        {
            using (new WaitCursor())
            {
                var tmp = ids.AsArray();
                if (API.DeleteDataTypes(tmp))
                {
                    foreach (var _value in tmp)
                    {
                        // As with group types, the first read of DataTypes may fetch the list
                        // here, after the deletion.
                        var y = DataTypes.Find(_value);
                        if (y != null)
                        {
                            DataTypes.Remove(_value);
                            RaiseOnDataType(this, new ExecutionEventArgs(y, ExecutionMethod.Deleted));
                        }
                    }
                    return true;
                }
            }
            if (API.HasException)
            { 
                ErrorDialog.Show(GenericError.Unknown, API.Exception);
            }
            return false;
        }
        /// <summary>
        /// The interface member forwards to DeleteDataType.
        /// </summary>
        bool IManagedTypeActions.DeleteDataType(DataType type) => DeleteDataType(type);
        #endregion

    }
}
