/*
 * Wraps the server calls that delete, update and create data types, keeping the local DataTypes
 * cache in step with the server and raising OnDataType after each success. When a call fails, an
 * error dialog is built from the exception the API holds. Access types are loaded from the server
 * on first read, sorted, cached and announced through OnAccessType. The PopulateTypeList overloads
 * fill combo boxes, list boxes, autocomplete collections, property grid items and report controls
 * from EnumTypeList, and drop the Create option when policy forbids creating that meta type.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;

using xrc = XtremeReportControl;
using ppg = XtremePropertyGrid;
using ODUP = XtremeDockingPane.enumODUP;

using ServerAPI = ObteTo.Gdm.API;
using NodeExtension = Ixbetia.WinACL.ItemData;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists, IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        #region Property - DataType

        /// <summary>
        /// Returns true only when the server deletes the type; the cache entry is then removed by
        /// Id and the Deleted event carries the passed instance. On failure it returns false and
        /// shows a dialog only if the API recorded an exception.
        /// </summary>
        protected internal bool DeleteDataType(DataType type)
        {
            // The using scope covers the server call and the success branch, so the wait cursor is
            // gone before any error dialog appears.
            using (_ = new WaitCursor())
                if (API.DeleteDataType(type.Id))
                {
                    //update cache
                    DataTypes.Remove(type.Id);

                    //raise event
                    RaiseOnDataType(this, new ExecutionEventArgs(type, ExecutionMethod.Deleted));

                    return true;
                }

            //handle gdm exceptions
            if (API.HasException)
            {
                var code = API.Exception.GetAPIError();
                // The switch holds only a default case, so every error code ends in the generic
                // unknown-error dialog; a code that needs its own handling goes in as a case above
                // default.
                switch (code)
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.UpdateDataType(ref DataType type) => UpdateDataType(ref type);

        /// <summary>
        /// The server call takes the type by ref, so the caller's variable can hold a different
        /// instance afterwards. The server values are copied into the cached object, so references
        /// already holding it see the change, and the Updated event carries that cached object
        /// rather than the passed one.
        /// </summary>
        protected internal bool UpdateDataType(ref DataType type)
        {
            using (_ = new WaitCursor())
                if (API.UpdateDataType(ref type))
                {
                    //update cache
                    var cached = DataTypes.Find(type.Id);
                    // A type missing from the cache still counts as success, but no Updated event
                    // is raised for it.
                    if (cached == null)
                        return true;

                    cached.CopyFrom(type);

                    //raise event
                    RaiseOnDataType(this, new ExecutionEventArgs(cached, ExecutionMethod.Updated));

                    return true;
                }

            //handle gdm exceptions
            if (API.HasException)
            {
                var code = API.Exception.GetAPIError();
                switch (code)
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        bool IManagedTypeActions.CreateDataType(ref DataType type) => CreateDataType(ref type);

        /// <summary>
        /// The cache and the Created event both get the instance as it stands after the by-ref
        /// server call, so the Id it is cached under is the one the server left on it.
        /// </summary>
        protected internal bool CreateDataType(ref DataType type)
        {
            using (_ = new WaitCursor())
                if (API.CreateDataType(ref type))
                {
                    //update cache
                    DataTypes.Add(type);

                    //raise event
                    RaiseOnDataType(this, new ExecutionEventArgs(type, ExecutionMethod.Created));

                    return true;
                }

            //handle gdm exceptions
            if (API.HasException)
            {
                var code = API.Exception.GetAPIError();
                switch (code)
                {
                    default:
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                }
            }

            return false;
        }

        #endregion

        #region Method - OnDataType

        /// <summary>
        /// Handlers are stored in a list that is created on the first add. Adding the same handler
        /// twice makes it run twice, and remove takes out only one occurrence.
        /// </summary>
        public event ExecutionEventHandler OnDataType
        {
            add { (e_OnDataType ?? (e_OnDataType = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnDataType?.Remove(value); }
        }
        /// <summary>
        /// Handlers run in the order they were added, and null entries are skipped.
        /// </summary>
        protected internal void RaiseOnDataType(object sender, ExecutionEventArgs e) => e_OnDataType?.ForEach(h => h?.Invoke(sender, e));
        #endregion

        #region Property - AccessTypeCache

        /// <summary>
        /// The interface setter forwards to the protected internal setter, so code holding only
        /// ITypeLists can replace or clear the cache.
        /// </summary>
        AccessTypes ITypeLists.AccessTypes
        {
            get { return AccessTypes; }
            set { AccessTypes = value; }
        }

        public AccessTypes AccessTypes
        {
            // Only the first read, or a read after the cache was set to null, goes to the server,
            // sorts the list and raises the Select event. Later reads return the cached list
            // silently.
            get
            {
                //handle cache
                if (_AccessTypes != null)
                    return _AccessTypes;

                //fetch results
                using (_ = new WaitCursor())
                {
                    _AccessTypes = API.GetAllAccessTypes();
                    // Sorting happens only here, so a list assigned through the setter keeps the
                    // order it arrived in.
                    _AccessTypes.Sort();
                }

                //raise event
                RaiseOnAccessType(this, new ExecutionEventArgs(ExecutionMethod.Select));

                return _AccessTypes;
            }
            protected internal set { _AccessTypes = value; }
        }

        #endregion

        #region Property - SelectedAccessType

        /// <summary>
        /// Holds whatever access type was last assigned; nothing in this code sets it.
        /// </summary>
        public AccessType SelAccessType
        {
            get { return _SelAccessType; }
            protected internal set { _SelAccessType = value; }
        }
        #endregion

        #region Property - SelectedBaseType

        public BaseType SelBaseType
        {
            get { return _SelBaseType; }
            protected internal set { _SelBaseType = value; }
        }
        #endregion

        #region Method - OnAccessType

        public event ExecutionEventHandler OnAccessType
        {
            add { (e_OnAccessType ?? (e_OnAccessType = new List<ExecutionEventHandler>())).Add(value); }
            remove { e_OnAccessType?.Remove(value); }
        }
        protected internal void RaiseOnAccessType(object sender, ExecutionEventArgs e) => e_OnAccessType?.ForEach(h => h?.Invoke(sender, e));
        #endregion

        #region Method - Populate<Type>List

        public void PopulateTypeList(ComboBox control, MetaType type, PopulateOption options = PopulateOption.None) => PopulateTypeList(control, type, null, options);
        /// <summary>
        /// options is a local copy, so clearing Create affects only this call. For example, Create
        /// plus another flag becomes just that other flag when CanCreate returns false.
        /// </summary>
        public void PopulateTypeList(ComboBox control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
        {
            if (!PolicyControl.CanCreate(type))
                options &= ~PopulateOption.Create;

            // Each key and value pair from EnumTypeList becomes a NodeExtension built from the key
            // and the value.
            control.Populate(EnumTypeList(type, filter), p => new NodeExtension(p.Key, p.Value), options);
        }

        public void PopulateTypeList(ListBox control, MetaType type, PopulateOption options = PopulateOption.None) => PopulateTypeList(control, type, null, options);
        public void PopulateTypeList(ListBox control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
        {
            if (!PolicyControl.CanCreate(type))
                options &= ~PopulateOption.Create;

            control.Populate(EnumTypeList(type, filter), p => new NodeExtension(p.Key, p.Value), options);
        }

        public void PopulateTypeList(AutoCompleteStringCollection control, MetaType type) => PopulateTypeList(control, type, null);
        public void PopulateTypeList(AutoCompleteStringCollection control, MetaType type, object filter)
        {
            // Only the keys reach the autocomplete collection. There are no options here, so no
            // policy check is made.
            control.Populate(EnumTypeList(type, filter), p => p.Key);
        }

        [CLSCompliant(false)]
        public void PopulateTypeList(ppg.PropertyGridItem control, MetaType type, PopulateOption options = PopulateOption.None) => PopulateTypeList(control, type, null, options);
        [CLSCompliant(false)]
        public void PopulateTypeList(ppg.PropertyGridItem control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
        {
            if (!PolicyControl.CanCreate(type))
                options &= ~PopulateOption.Create;

            control.Populate(EnumTypeList(type, filter), options);
        }

        [CLSCompliant(false)]
        public void PopulateTypeList(xrc.ReportColumn control, MetaType type, PopulateOption options = PopulateOption.None) => PopulateTypeList(control, type, null, options);
        [CLSCompliant(false)]
        public void PopulateTypeList(xrc.ReportColumn control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
        {
            // A column fills its edit options through the ReportRecordItemEditOptions overload,
            // which runs the policy check itself.
            PopulateTypeList(control.EditOptions, type, filter, options);
        }

        [CLSCompliant(false)]
        public void PopulateTypeList(xrc.ReportRecordItem control, MetaType type, PopulateOption options = PopulateOption.None) => PopulateTypeList(control, type, null, options);
        [CLSCompliant(false)]
        public void PopulateTypeList(xrc.ReportRecordItem control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
        {
            if (!PolicyControl.CanCreate(type))
                options &= ~PopulateOption.Create;

            // The options, with Create possibly cleared, are passed through to the record item's
            // own Populate.
            control.Populate(EnumTypeList(type, filter), options);
        }

        [CLSCompliant(false)]
        public void PopulateTypeList(xrc.ReportRecordItemEditOptions control, MetaType type, PopulateOption options = PopulateOption.None) => PopulateTypeList(control, type, null, options);
        [CLSCompliant(false)]
        public void PopulateTypeList(xrc.ReportRecordItemEditOptions control, MetaType type, object filter, PopulateOption options = PopulateOption.None)
        {
            if (!PolicyControl.CanCreate(type))
                options &= ~PopulateOption.Create;

            // Same policy rule as the other overloads; the edit options receive the enumerated
            // pairs directly, with no NodeExtension wrapping.
            control.Populate(EnumTypeList(type, filter), options);
        }
        #endregion
    }
}
