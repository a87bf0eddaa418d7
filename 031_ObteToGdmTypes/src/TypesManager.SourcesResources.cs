/*
 * Adds quick-list, source and resource handling to the types manager. List calls made through the
 * interfaces are forwarded to shared helpers, and cached lists are dropped by flag. Sources and
 * resources are created or deleted through the server API. Each create or delete call runs the API
 * call under a wait cursor and raises the matching OnSource or OnResource event on success;
 * otherwise it maps the API's recorded exception to an error dialog. The Show methods check create
 * rights from general to specific, clear the selected access type, resource and source fields, and
 * then open a modal dialog that receives this manager. Cached fields such as _Resources and
 * _Categories are shared with the rest of the partial class and are reset to null here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;
using Ixbetia.WinACL;
using static ObteTo.Gdm.Core.Strings;
using static ObteTo.Gdm.API.ServerExtensions;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager,IGdmAPI,IGdmBaseAPI,ITransformContext,ISecurityContext,IToolsContext,ITypeLists,IQuickLists,IManagedTypeActions,IPopulateLists<QuickType>,IPopulateLists<MetaType>
    {
        #region //QuickList Implementation

        /// <summary>
        /// The explicit IPopulateLists&lt;QuickType&gt; members below only forward to the
        /// EnumQuickList and PopulateQuickList helpers, so callers holding the interface get the
        /// same behaviour as direct callers. The overloads differ only in the target control and
        /// whether a filter is passed.
        /// </summary>
        IEnumerable<KeyValuePair<string, int>> IPopulateLists<QuickType>.EnumList(QuickType type, object filter)
        {
            return EnumQuickList(type, filter);
        }

        /// <summary>
        /// The switch compares the exact value, so only QuickType.Categories returns a findable
        /// list. Every other value, including a combination such as Categories with another flag,
        /// yields null, and callers must handle that.
        /// </summary>
        IFindable<IMetaType> IPopulateLists<QuickType>.GetList(QuickType type)
        {
            switch (type)
            {
                case QuickType.Categories: return Categories;
                default: return null;
            }
        }

        void IPopulateLists<QuickType>.PopulateList(AutoCompleteStringCollection control, QuickType type)
        {
            PopulateQuickList(control, type);
        }

        void IPopulateLists<QuickType>.PopulateList(AutoCompleteStringCollection control, QuickType type, object filter)
        {
            PopulateQuickList(control, type, filter);
        }

        void IPopulateLists<QuickType>.PopulateList(XtremePropertyGrid.PropertyGridItem control, QuickType type, PopulateOption options)
        {
            PopulateQuickList(control, type, options);
        }

        void IPopulateLists<QuickType>.PopulateList(XtremePropertyGrid.PropertyGridItem control, QuickType type, object filter, PopulateOption options)
        {
            PopulateQuickList(control, type, filter, options);
        }

        void IPopulateLists<QuickType>.PopulateList(XtremeReportControl.ReportColumn control, QuickType type, PopulateOption options)
        {
            PopulateQuickList(control, type, options);
        }

        void IPopulateLists<QuickType>.PopulateList(XtremeReportControl.ReportColumn control, QuickType type, object filter, PopulateOption options)
        {
            PopulateQuickList(control, type, filter, options);
        }

        void IPopulateLists<QuickType>.PopulateList(XtremeReportControl.ReportRecordItem control, QuickType type, PopulateOption options)
        {
            PopulateQuickList(control, type, options);
        }

        void IPopulateLists<QuickType>.PopulateList(XtremeReportControl.ReportRecordItem control, QuickType type, object filter, PopulateOption options)
        {
            PopulateQuickList(control, type, filter, options);
        }
        void IPopulateLists<QuickType>.PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, QuickType type, PopulateOption options)
        {
            PopulateQuickList(control, type, options);
        }

        void IPopulateLists<QuickType>.PopulateList(XtremeReportControl.ReportRecordItemEditOptions control, QuickType type, object filter, PopulateOption options)
        {
            PopulateQuickList(control, type, filter, options);
        }
        /// <summary>
        /// The interface entry point simply forwards to ResetQuickLists.
        /// </summary>
        void IQuickLists.Reset(QuickType type)
        {
            ResetQuickLists(type);
        }

        /// <summary>
        /// Treats type as a flag set, and each block below tests its own flags independently, so
        /// one call can clear several caches. For example, Categories | PeriodCodes clears
        /// _Categories, _SelCategory and _PeriodCodes and raises two Reset events. A value with
        /// none of the tested flags does nothing.
        /// </summary>
        public void ResetQuickLists(QuickType type)
        {
            if (type.HasFlag(QuickType.Categories))
            {
                // The selected category is cleared together with the list, so no selection
                // survives into a rebuilt list. The Reset event is raised only after both fields
                // are null.
                _Categories = null;
                _SelCategory = null;

                RaiseOnCategory(this, new ExecutionEventArgs(ExecutionMethod.Reset));
            }

            // Either currency flag clears the same provider cache, so Currencies alone also raises
            // the currency provider Reset event.
            if ((type.HasFlag(QuickType.Currencies)) || (type.HasFlag(QuickType.CurrencyProviders)))
            {
                _CurrencyProviders = null;
                RaiseOnCurrencyProvider(this, new ExecutionEventArgs(ExecutionMethod.Reset));
            }

            if (type.HasFlag(QuickType.PeriodCodes))
            {
                _PeriodCodes = null;
                RaiseOnPeriodCode(this, new ExecutionEventArgs(ExecutionMethod.Reset));
            }

            // Resetting resources also clears the selected source, because sources are addressed
            // under a resource name, as in NodeItem(resource, source).
            if (type.HasFlag(QuickType.Resources))
            {
                _SelResource = null;
                _SelSource = null;
                _Resources = null;
                RaiseOnResource(this, new ExecutionEventArgs(ExecutionMethod.Reset));
            }
            // Masks against three flags at once, so any one of FuelTypes, CImporterType or
            // OutageNameContract causes a single ResetTypes(MetaType.DataTypes) call, not one per
            // flag. Unlike the blocks above, no event is raised here directly.
            if ((type & (QuickType.FuelTypes | QuickType.CImporterType | QuickType.OutageNameContract)) > 0)
                ResetTypes(MetaType.DataTypes);

            // The ForwardContracts and TimeZones caches are cleared without raising any event.
            if (type.HasFlag(QuickType.ForwardContracts))
                _ForwardContracts=null;

            // The blank line does not end the if, and the assignment below is still its body, so
            // _TimeZones is cleared only when the TimeZones flag is set.
            if (type.HasFlag(QuickType.TimeZones))

                _TimeZones = null;
        }

        /// <summary>
        /// Tries the data-content handler first and the template handler second. The first whose
        /// CanHandle accepts source is wrapped and passed to the base implementation, and any other
        /// source goes to the base unchanged. Swapping the two checks changes which handler wins
        /// when both accept the same source.
        /// </summary>
        public override DialogResult ShowRelationships(object source, IWin32Window owner = null, bool modeless = false)
        {
            if (DataContentRelationshipHandler.CanHandle(source))
                return base.ShowRelationships(new DataContentRelationshipHandler(this, source), owner, modeless);

            if (TemplateRelationshipHandler.CanHandle(source))
                return base.ShowRelationships(new TemplateRelationshipHandler(this, source), owner, modeless);

            return base.ShowRelationships(source, owner, modeless);
        }
        #endregion

        #region //SOURCE

        /// <summary>
        /// The shorter ShowAddSource overloads pass null for the access type, resource and source,
        /// and BaseType.None for the type. The int overloads first resolve the id through
        /// AccessTypes.Find.
        /// </summary>
        public DialogResult ShowAddSource(IWin32Window owner = null)
        {
            return ShowAddSource(null, null, owner);
        }

        /// <summary>
        /// If Find yields null for the id, the dialog opens as if no access type were given, and
        /// the per-type rights checks in the full overload are skipped.
        /// </summary>
        public DialogResult ShowAddSource(int accessTypeId, IWin32Window owner = null)
        {
            return ShowAddSource(AccessTypes.Find(accessTypeId), null, owner);
        }

        public DialogResult ShowAddSource(AccessType type, IWin32Window owner = null)
        {
            return ShowAddSource(type, null, owner);
        }

        public DialogResult ShowAddSource(int accessTypeId, string resource, IWin32Window owner = null)
        {
            return ShowAddSource(AccessTypes.Find(accessTypeId), resource, owner);
        }

        public DialogResult ShowAddSource(AccessType type, string resource, IWin32Window owner = null)
        {
            return ShowAddSource(type, resource, null, owner);
        }

        public DialogResult ShowAddSource(AccessType type, string resource, string source, IWin32Window owner = null)
        {
            return ShowAddSource(type, resource, source, BaseType.None, owner);
        }

        /// <summary>
        /// Rights are checked from general to specific: create on access types as a whole, then on
        /// the named access type, then on the access type plus resource. The first failing check
        /// shows AccessDenied, stores Abort in DialogResult and returns it without opening the
        /// dialog.
        /// </summary>
        public DialogResult ShowAddSource(AccessType accessType, string resource, string source, BaseType type, IWin32Window owner = null)
        {
            //Create rights check for DA
            if (!PolicyControl.CanCreate(MetaType.AccessTypes))
            {
                ErrorDialog.Show(GenericError.AccessDenied);
                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }

            //check for source and resource
            if (accessType != null)
            {
                if (!PolicyControl.CanCreate(UriBase.GetUri(MetaType.AccessTypes, new string[] { accessType.Name })))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }

                // When Trim(resource) gives null or empty, the resource-level check is skipped,
                // and only the access-type-level right is required.
                if (!string.IsNullOrEmpty(Trim(resource)))
                {
                    if (!PolicyControl.CanCreate(UriBase.GetUri(MetaType.AccessTypes, new string[] { accessType.Name, resource })))
                    {
                        ErrorDialog.Show(GenericError.AccessDenied);
                        DialogResult = DialogResult.Abort;
                        return DialogResult.Abort;
                    }
                }
            }

            // The selected access type, source and resource are cleared before the dialog opens,
            // so values left over from an earlier dialog cannot be read as this dialog's result.
            WaitCursor.Show();
            _SelAccessType = null;
            _SelSource = null;
            _SelResource = null;

            // Without an owner the currently active form is used. Form.ActiveForm can itself be
            // null when no form of the application is active.
            if (owner == null)
                owner = Form.ActiveForm;

            // The dialog's result is both stored in DialogResult and returned. The using block
            // disposes the form after ShowDialog returns.
            using (var dialog = new frmSource(this, accessType, resource, source, type))
                return DialogResult = dialog.ShowDialog(owner);
        }

        /// <summary>
        /// The setter is protected internal, so only this assembly or derived types can set the
        /// selection. ShowAddSource and ResetQuickLists with the Resources flag clear it.
        /// </summary>
        public NodeItem SelSource { get { return _SelSource; } protected internal set { _SelSource = value; } }

        bool IManagedTypeActions.DeleteSources(int accessTypeId, string resource, IEnumerable<string> sources)
        {
            return DeleteSources(accessTypeId, resource, sources);
        }

        /// <summary>
        /// Deletes several sources of one resource in a single API call. The sequence is turned
        /// into an array once, so the same items are sent and then announced. On success, one
        /// Deleted OnSource event is raised per source, each carrying NodeItem(resource, source)
        /// and the access type id, and true is returned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal bool DeleteSources(int accessTypeId, string resource, IEnumerable<string> sources)
        {
            using (new WaitCursor())
            {
                string[] sourceArray = sources.AsArray();

                if (API.DeleteNormeZas(accessTypeId, resource, sourceArray))
                {
                    foreach (string source in sourceArray)
                        RaiseOnSource(this, new ExecutionEventArgs(new NodeItem(resource, source), accessTypeId, ExecutionMethod.Deleted));

                    return true;
                }
            }

            // Reached only when the API call returned false, and by then the wait cursor has
            // already been disposed. Without a recorded API exception the failure is silent and
            // only false is returned.
            if (!API.HasException)
                return false;

            // HTTP errors and unrecognized errors both show the generic Unknown dialog, and only
            // ACCESS_ERROR maps to AccessDenied. Every path ends in false.
            switch (API.Exception.GetAPIError())
            {
                case APIErrors.HTTP_ERROR:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
                case APIErrors.ACCESS_ERROR:
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, API.Exception);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        bool IManagedTypeActions.DeleteSource(int accessTypeId, string resource, string source)
        {
            return DeleteSource(accessTypeId, resource, source);
        }

        /// <summary>
        /// Single-source variant of DeleteSources, with the same Deleted event on success and the
        /// same error mapping.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal bool DeleteSource(int accessTypeId, string resource, string source)
        {
            using (new WaitCursor())
            {
                if (API.DeleteNormeZa(accessTypeId, resource, source))
                {
                    RaiseOnSource(this, new ExecutionEventArgs(new NodeItem(resource, source), accessTypeId, ExecutionMethod.Deleted));
                    return true;
                }
            }

            if (!API.HasException)
                return false;

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.HTTP_ERROR:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
                case APIErrors.ACCESS_ERROR:
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, API.Exception);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        bool IManagedTypeActions.CreateSource(int accessTypeId, BaseType type, string resource, string source, RangeUri rangeUri)
        {
            return CreateSource(accessTypeId, type, resource, source, rangeUri);
        }

        /// <summary>
        /// The overloads taking resource and source strings, or range text, wrap them into a
        /// NodeItem or a RangeUri. Each overload ends in the ref NodeItem, RangeUri version.
        /// </summary>
        protected internal bool CreateSource(int accessTypeId, BaseType type, string resource, string source, RangeUri rangeUri)
        {
            NodeItem item = new NodeItem(resource, source);

            return CreateSource(accessTypeId, type, ref item, rangeUri);
        }

        bool IManagedTypeActions.CreateSource(int accessTypeId, BaseType type, string resource, string source, string range)
        {
            return CreateSource(accessTypeId, type, resource, source, range);
        }

        protected internal bool CreateSource(int accessTypeId, BaseType type, string resource, string source, string range)
        {
            NodeItem item = new NodeItem(resource, source);

            return CreateSource(accessTypeId, type, ref item, new RangeUri(range));
        }

        bool IManagedTypeActions.CreateSource(int accessTypeId, BaseType type, ref NodeItem item, string range)
        {
            return CreateSource(accessTypeId, type, ref item, range);
        }

        protected internal bool CreateSource(int accessTypeId, BaseType type, ref NodeItem item, string range)
        {
            return CreateSource(accessTypeId, type, ref item, new RangeUri(range));
        }

        bool IManagedTypeActions.CreateSource(int accessTypeId, BaseType type, ref NodeItem item, RangeUri rangeUri)
        {
            return CreateSource(accessTypeId, type, ref item, rangeUri);
        }

        /// <summary>
        /// Builds an empty series of the requested base type and writes it to the server under a
        /// ModelUri made from the item's name and its value as a string. Only Numeric, Boolean,
        /// String and DateTime are handled. Any other BaseType leaves done false, so false is
        /// returned without contacting the server or showing an error.
        /// </summary>
        protected internal bool CreateSource(int accessTypeId, BaseType type, ref NodeItem item, RangeUri rangeUri)
        {
            ModelUri uri = new ModelUri(item.Name, Convert.ToString(item.Value));
            NormeZa data = new NormeZa();
            bool done = false;

            using (new WaitCursor())
            {
                try
                {
                    // Sets the end of the range to its start before any initializer runs, so each
                    // initializer receives a range whose To equals its From.
                    rangeUri.To = rangeUri.From;

                    switch (type)
                    {
                        case BaseType.Numeric:
                        {
                            done = data.InitializeNumericSeries(rangeUri);

                            break;
                        }
                        case BaseType.Boolean:
                        {
                            done = data.InitializeBooleanSeries(rangeUri);

                            break;
                        }
                        case BaseType.String:
                        {
                            done = data.InitializeStringSeries(rangeUri);

                            break;
                        }
                        case BaseType.DateTime:
                        {
                            done = data.InitializeDateSeries(rangeUri);

                            break;
                        }
                    }
                }
                catch { }

                // If setting the range or an initializer throws, the empty catch leaves done
                // false, and the else branch returns false without an error dialog. Only a failing
                // SetNormeZa call reaches the API exception mapping below.
                if (done)
                {
                    if (API.SetNormeZa(uri.GetUri(), data))
                    {
                        // The Created event carries the caller's item and the access type id. The
                        // item travels by ref through the overloads but is not reassigned here.
                        RaiseOnSource(this, new ExecutionEventArgs(item, accessTypeId, ExecutionMethod.Created));
                        return true;
                    }
                }
                else
                    return false;
            }

            if (!API.HasException)
                return false;

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.HTTP_ERROR:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
                case APIErrors.ACCESS_ERROR:
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, API.Exception);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        #region //EVENT

        /// <summary>
        /// Handlers are kept in a list that add creates on first use, then appends to. Adding the
        /// same handler twice makes it run twice. Remove takes out one occurrence and does nothing
        /// if no handler was ever added.
        /// </summary>
        public event ExecutionEventHandler OnSource { add { (e_OnSource ?? (e_OnSource = new List<ExecutionEventHandler>())).Add(value); } remove { e_OnSource?.Remove(value); } }

        /// <summary>
        /// Invokes the handlers in subscription order with the same args object, skipping null
        /// entries. Nothing happens when no handler was ever added.
        /// </summary>
        protected internal void RaiseOnSource(object sender, ExecutionEventArgs e)
        {
            e_OnSource?.ForEach(handler => handler?.Invoke(sender, e));
        }

        #endregion

        #endregion

        #region //RESOURCE

        public DialogResult ShowAddResource(IWin32Window owner = null)
        {
            return ShowAddResource(null, owner);
        }

        public DialogResult ShowAddResource(int accessTypeId, IWin32Window owner = null)
        {
            return ShowAddResource(AccessTypes.Find(accessTypeId), owner);
        }

        /// <summary>
        /// Checks rights like ShowAddSource but stops at the access-type level, because there is no
        /// resource argument to check. A failing check shows AccessDenied, stores Abort and returns
        /// it.
        /// </summary>
        public DialogResult ShowAddResource(AccessType type, IWin32Window owner = null)
        {
            //Create rights check for DA
            if (!PolicyControl.CanCreate(MetaType.AccessTypes))
            {
                ErrorDialog.Show(GenericError.AccessDenied);
                DialogResult = DialogResult.Abort;
                return DialogResult.Abort;
            }

            //check for resource
            if (type != null)
            {
                if (!PolicyControl.CanCreate(UriBase.GetUri(MetaType.AccessTypes, new string[] { type.Name })))
                {
                    ErrorDialog.Show(GenericError.AccessDenied);
                    DialogResult = DialogResult.Abort;
                    return DialogResult.Abort;
                }
            }

            // Only the selected access type and resource are cleared here, and the selected source
            // is left as it was.
            WaitCursor.Show();
            _SelAccessType = null;
            _SelResource = null;

            if (owner == null)
                owner = Form.ActiveForm;

            using (var dialog = new frmResource(this, type))
                return DialogResult = dialog.ShowDialog(owner);
        }

        public NodeItem SelResource { get { return _SelResource; } protected internal set { _SelResource = value; } }

        bool IManagedTypeActions.DeleteResource(int accessTypeId, string resource)
        {
            return DeleteResource(accessTypeId, resource);
        }

        /// <summary>
        /// After the server deletes the resource, the cached list from GetResources is updated: the
        /// matching child is removed and a Deleted event is raised with it. If the resource is not
        /// in the cache, true is still returned but no event is raised.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal bool DeleteResource(int accessTypeId, string resource)
        {
            using (new WaitCursor())
            {
                if (API.DeleteResource(accessTypeId, resource))
                {
                    NodeItems items = GetResources(accessTypeId);
                    NodeItem item = items.FindChild(resource);

                    if (item == null)
                        return true;

                    items.Remove(item);

                    RaiseOnResource(this, new ExecutionEventArgs(item, accessTypeId, ExecutionMethod.Deleted));
                    return true;
                }
            }

            if (!API.HasException)
                return false;

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.HTTP_ERROR:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
                case APIErrors.ACCESS_ERROR:
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, API.Exception);
                        break;
                    }
                // RESOURCE_NOT_EMPTY gets its own DeleteConstraint dialog, with a message loaded
                // by resource id and formatted with the resource name.
                case APIErrors.RESOURCE_NOT_EMPTY:
                    {
                        ErrorDialog.Show(GenericError.DeleteConstraint, ResModule.LoadResString(348, resource), API.Exception);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }

        bool IManagedTypeActions.CreateResource(int accessTypeId, string resource)
        {
            return CreateResource(accessTypeId, resource);
        }

        protected internal bool CreateResource(int accessTypeId, string resource)
        {
            return CreateResource(accessTypeId, new NodeItem(resource));
        }

        bool IManagedTypeActions.CreateResource(int accessTypeId, NodeItem item)
        {
            return CreateResource(accessTypeId, item);
        }

        /// <summary>
        /// On success, the new item gets an Id one higher than the cached count before adding and
        /// is appended to the list. For example, with three cached resources the new one gets Id 4.
        /// The Created event is raised after the item is in the list, so handlers can already find
        /// it there.
        /// </summary>
        protected internal bool CreateResource(int accessTypeId, NodeItem item)
        {
            using (new WaitCursor())
            {
                if (API.CreateResource(accessTypeId, item.Name))
                {
                    NodeItems items = GetResources(accessTypeId);

                    item.Id = items.Count + 1;
                    items.Add(item);

                    RaiseOnResource(this, new ExecutionEventArgs(item, accessTypeId, ExecutionMethod.Created));
                    return true;
                }
            }

            if (!API.HasException)
                return false;

            switch (API.Exception.GetAPIError())
            {
                case APIErrors.HTTP_ERROR:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
                case APIErrors.ACCESS_ERROR:
                    {
                        ErrorDialog.Show(GenericError.AccessDenied, API.Exception);
                        break;
                    }
                default:
                    {
                        ErrorDialog.Show(GenericError.Unknown, API.Exception);
                        break;
                    }
            }

            return false;
        }
        #region //EVENT
        /// <summary>
        /// Same add and remove behaviour as OnSource, backed by the e_OnResource list.
        /// </summary>
        public event ExecutionEventHandler OnResource { add { (e_OnResource ?? (e_OnResource = new List<ExecutionEventHandler>())).Add(value); } remove { e_OnResource?.Remove(value); } }
        #endregion

        #endregion
    }
}
