/*
 * Part of the GcbManager class that opens report windows and drives curve-folder dialogs and
 * storage. Curve folders are split into a private and a shared collection. Both are loaded
 * together by one API call the first time either is read, and are looked up by id or code with the
 * private one searched first. The Show* methods clear the SelCurveFolder and SelCurveFolderKind
 * selection, open a modal form owned by the given window or the active form, and keep the outcome
 * in DialogResult; move and copy run the folder picker first and then read that selection. The
 * create, update and delete methods call GcbAPI, mirror a success in the cached collections and
 * raise a folder notification; on failure they show an error chosen by the API error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.UI;
using ObteTo.Gcb.API;
using Ixbetia.WinACL;


namespace ObteTo.Gcb.Extensibility
{
    public partial class GcbManager : Ixbetia.WinACL.Dialogs, 
        IPopulateLists<QuickType>, IPopulateLists<MetaType>,
        IAppExt, IStoreBase, IGcbAPI, IManagedActions,
        IApp, IGdmBaseAPI, IDisposable
    {

#region " Data Members "

        #region " Curve Groups "

        private CurveGroups _CurveGroups;
        /// <summary>
        /// Cached folder trees that InitializeCurveFolders fills together. A null value means not
        /// yet loaded, and the LocalCurveFolders and SharedCurveFolders getters use that to trigger
        /// loading.
        /// </summary>
        private CurveFolders _LocalCurveFolders;
        private CurveFolders _SharedCurveFolders;
        private CurveGroup _SelCurveGroup;
        /// <summary>
        /// Result of the last folder dialog. It is cleared before each dialog opens, and the move
        /// and copy flows read it after the picker returns OK.
        /// </summary>
        private CurveFolder _SelCurveFolder;
        private CurveFolderKind _SelCurveFolderKind;

        /// <summary>
        /// Handler lists for folder and group notifications. Folder changes made through this class
        /// are announced with RaiseOnCurveFolder only after the API call succeeds.
        /// </summary>
        private List<ExecutionEventHandler> e_OnCurveFolder = new List<ExecutionEventHandler>();
        private List<ExecutionEventHandler> e_OnCurveGroup = new List<ExecutionEventHandler>();

        #endregion

        #region " Curve Definition & Shape Definition "

        private CurveDefinitionInfos _CurveDefinitions;
        private CurveDefinitionInfo _SelCurveDefinition;
        private CurveDefinitionInfos _SelCurveDefinitions;
        private ShapeDefinitions _ShapeDefinitions;
        private ShapeDefinition _SelShapeDefinition;
        private ShapeDefinitions _SelShapeDefinitions;
        private CurveUri _SelConversionUri;

        private List<ExecutionEventHandler> e_OnValidationConfiguration = new List<ExecutionEventHandler>();
        private List<ExecutionEventHandler> e_OnShapeDefinition = new List<ExecutionEventHandler>();
        private List<ExecutionEventHandler> e_OnCurveDefinition = new List<ExecutionEventHandler>();

        #endregion

        #region " Currency Provider "

        private NodeItems _CurrencyProviders;

        #endregion

        #region " Product"

        private SimpleProperties _CompanyProperties;
        private ProductInfo _SelProduct;
        private ProductInfos _SelProducts;
        private ProductSearchCriteria _SelCriteria;

        private List<ExecutionEventHandler> e_OnProduct = new List<ExecutionEventHandler>();
        private List<ExecutionEventHandler> e_OnProductFilters = new List<ExecutionEventHandler>();
        private List<ExecutionEventHandler> e_OnCurrencyProvider = new List<ExecutionEventHandler>();

        #endregion

        #region " Scratchpad Rule Package "

        private RulePackageInfos _RulePackages;
        private RulePackages _ValidationRulePackages;
        private RulePackageInfo _SelRulePackage;
        private Rule _SelRule;
        private Rules _SelRules;
        private RuleFunction _SelFunction;
        private RuleFunctions _SelFunctions;
        private RuleImport _SelImport;
        private RuleImports _SelImports;
        private ScriptInfos _Scripts;
        private ScriptInfo _SelScript;
        private TestCase _SelTestCase;

        private List<ExecutionEventHandler> e_OnRulePackage = new List<ExecutionEventHandler>();
        private List<ExecutionEventHandler> e_OnScript = new List<ExecutionEventHandler>();

        #endregion

        #region " Services "

        private ServiceInfos _Services;
        private ServiceInfos _SelServices;
        private ServiceItems _SelServiceItems;

        #endregion

        #region " Finaliser Profiles "

        private FinaliserProfiles _FinaliserProfiles;
        private FinaliserProfile _SelFinaliserProfile;

        private List<ExecutionEventHandler> e_OnFinaliserProfile = new List<ExecutionEventHandler>();

        #endregion

        #region " Calendar Types "

        private CalendarTypes _CalendarTypes;
        private CalendarType _SelCalendarType;
        private ICalendarInfo _SelCalType;

        private List<ExecutionEventHandler> e_OnCalendarType = new List<ExecutionEventHandler>();

        #endregion

        #region " Units"

        private Units _Units;
        private Unit _SelUnit;

        private List<ExecutionEventHandler> e_OnUnitType = new List<ExecutionEventHandler>();

        #endregion

#endregion

        #region "IDEAppExt"

        private IdeAppExt _IdeApp;

        #endregion

        private static BaseType[] _DefaultPropertyTypes;
        private readonly EditorsManager _Editors;
        private PropertyItems _SelProperties;


        #region " Reports "

        public DialogResult ShowHolidayCalendarReport(CalendarType type, RangeUri range, IWin32Window owner = null, bool modeless = false)
        {
            // Passes the calendar type and range to the report data as given, where the other
            // reports hand over Clone() results of their ranges.
            return Transforms.ShowReport(new ReportTask(new HolidayCalendarReportHandler.ReportData(type, range), new HolidayCalendarReportHandler()), owner, modeless);
        }

        public DialogResult ShowCalendarReport(RangeUri quoting, IWin32Window owner = null, bool modeless = false)
        {
            return this.ShowCalendarReport(quoting, null, owner, modeless);
        }

        public DialogResult ShowCalendarReport(RangeUri quoting, RangeUri rollover,
                                               IWin32Window owner = null, bool modeless = false)
        {
            // quoting is cloned without a null check, so it must not be null, while a null
            // rollover is passed on as null. The handler is given this manager.
            return Transforms.ShowReport(new ReportTask(new CalendarReportHandler.ReportData((RangeUri)quoting.Clone(), (RangeUri)((rollover != null) ? rollover.Clone() : null)), new CalendarReportHandler(this)), owner, modeless);
        }

        public DialogResult ShowRolloverExpiryReport(string rollover, RangeUri range, IWin32Window owner = null,
                                                     bool modeless = false)
        {
            // Resolves the name through CalendarTypes.Find and passes whatever that returns to the
            // overload taking a CalendarType.
            return this.ShowRolloverExpiryReport(CalendarTypes.Find(rollover), range, owner, modeless);
        }

        public DialogResult ShowRolloverExpiryReport(CalendarType type, RangeUri range,
                                                     IWin32Window owner = null, bool modeless = false)
        {
            // A null range stays null; otherwise the report gets the result of Clone() rather than
            // the caller's instance.
            return Transforms.ShowReport(new ReportTask(new RolloverExpiryReportHandler.ReportData(type, (RangeUri)((range != null) ? range.Clone() : null)), new RolloverExpiryReportHandler(this)), owner, modeless);
        }

        #endregion

        public DialogResult ShowSelectCurveFolder(CurveFolderKind kind, SelectOption options = SelectOption.None,
                                                  IWin32Window owner = null)
        {
            WaitCursor.Show();

            // Clearing the selection first means a cancelled picker leaves SelCurveFolder null and
            // SelCurveFolderKind None, which is the state callers find after a non-OK result.
            SelCurveFolder = null;
            SelCurveFolderKind = CurveFolderKind.None;

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }

            using (var form = new frmCurveFolderPkr(this, kind, options))
            {
                // The result is both stored in the DialogResult property and returned, and the
                // using block disposes the form after it closes.
                return (DialogResult = form.ShowDialog(owner));
            }
        }

        public DialogResult ShowAddCurveFolder(IWin32Window owner = null)
        {
           // With no kind given, the new folder is private, has no parent and has no initial
           // curves.
           return ShowAddCurveFolder(null, null, CurveFolderKind.Private, owner);
        }

        public DialogResult ShowAddCurveFolder(CurveFolderKind kind, IWin32Window owner = null)
        {
            return ShowAddCurveFolder(null, null, kind, owner);
        }

        public DialogResult ShowAddCurveFolder(IEnumerable<string> curves, CurveFolderKind kind, IWin32Window owner = null)
        {
            return ShowAddCurveFolder(null, curves, kind, owner);
        }

        public DialogResult ShowAddCurveFolder(CurveFolder parent, IEnumerable<string> curves, CurveFolderKind kind,
            IWin32Window owner = null)
        {
            DialogResult = DialogResult.Cancel;

            // An undefined enum value, such as a cast integer, ends the call with Cancel before
            // any wait cursor or form is shown.
            if (!Enum.IsDefined(typeof(CurveFolderKind), kind))
                return DialogResult;

            WaitCursor.Show();

            SelCurveFolder = null;
            SelCurveFolderKind = CurveFolderKind.None;

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }

            // Passes null for the existing folder, where the edit path passes the folder being
            // edited and the copy path passes a prepared clone.
            using (var form = new frmCurveFolder(this, parent, null, kind, curves))
            {
                return (DialogResult = form.ShowDialog((owner)));
            }
        }

        public DialogResult ShowEditCurveFolder(CurveFolder group, IWin32Window owner = null)
        {
            // A folder whose Parent is null or empty gets a null parent. Otherwise its parent is
            // looked up by code in the collection of the folder's own kind. group must not be
            // null, since its members are read directly.
            return this.ShowEditCurveFolder(string.IsNullOrEmpty(group.Parent) ? null : GetCurveFolders(group.Kind).FindChild(group.Parent), group, group.Kind, owner);
        }

        private DialogResult ShowEditCurveFolder(CurveFolder parent, CurveFolder folder, CurveFolderKind kind, IWin32Window owner = null)
        {
            DialogResult = DialogResult.Cancel;

            // Only defined kinds other than Private get past this check, so editing a private
            // folder through this path returns Cancel without opening a form.
            if (!Enum.IsDefined(typeof(CurveFolderKind), kind)
                || kind == CurveFolderKind.Private)
            {
                return DialogResult;
            }

            WaitCursor.Show();

            SelCurveFolder = null;
            SelCurveFolderKind = CurveFolderKind.None;

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }

            using (var form = new frmCurveFolder(this, parent, folder, kind))
            {
                return (DialogResult = form.ShowDialog((owner)));
            }
        }

        public DialogResult ShowMoveCurveFolder(CurveFolder source, IWin32Window owner = null)
        {
            // Defaults the picker to private folders with no extra select options.
            return this.ShowMoveCurveFolder(source, CurveFolderKind.Private, SelectOption.None, owner);
        }

        public DialogResult ShowMoveCurveFolder(CurveFolder source, SelectOption options, IWin32Window owner = null)
        {
            return this.ShowMoveCurveFolder(source, CurveFolderKind.Private, options, owner);
        }

        public DialogResult ShowMoveCurveFolder(CurveFolder source, CurveFolderKind kind, SelectOption options,
                                                IWin32Window owner = null)
        {
            var sourcekind = source.Kind;
            var allowmove = false;

            DialogResult = DialogResult.Cancel;

            // Only private or shared folders can be moved; a source of any other kind returns
            // Cancel before the picker opens.
            if (sourcekind != CurveFolderKind.Private && sourcekind != CurveFolderKind.Shared)
            {
                return DialogResult;
            }

            // Title and Description are set before the picker opens, and the resource string is
            // formatted with the source name.
            Title = "Move Folder";
            Description = ResModule.LoadResString(166, source.Name);

            // If the picker does not return OK, its result, already held in DialogResult, is
            // returned and nothing moves.
            if (ShowSelectCurveFolder(kind, options, owner) != DialogResult.OK)
            {
                return DialogResult;
            }

            var destination = SelCurveFolder;
            var destkind = SelCurveFolderKind;

            // A move between kinds skips the path checks, because source and destination sit in
            // different collections.
            if (sourcekind != destkind)
            {
                allowmove = true;
            }
            else if ((destination != null))
            {
                var parentpath = GetCurveFolders(sourcekind).GetFullPath(source);
                var destpath = GetCurveFolders(destkind).GetFullPath(destination);

                // Both paths get a trailing backslash so that a sibling with a longer name does
                // not match, and a result of 1 is taken as destpath starting with parentpath. With
                // source Rates and destination Rates\Euro, Rates\Euro\ starts with Rates\, so the
                // move is refused. With destination RatesOld, RatesOld\ does not start with
                // Rates\, so the move is allowed.
                if (Strings.InStr(destpath + "\\", parentpath + "\\", true) == 1)
                {
                    // Equal paths mean the folder was picked as its own destination, and a longer
                    // path means one of its descendants was picked. Both cases set Abort and leave
                    // allowmove false.
                    if (destpath == parentpath)
                    {
                        TaskDialog.Show(ResModule.LoadResString(167, source.Name),
                                      TaskDialogIcon.Error, TaskDialogButton.OK);
                        DialogResult = DialogResult.Abort;
                    }
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(168, source.Name),
                                        TaskDialogIcon.Error, TaskDialogButton.OK);
                        DialogResult = DialogResult.Abort;
                    }
                }
                else
                {
                    allowmove = true;
                }
            }
            else if ((string.IsNullOrEmpty(source.Parent)))
            {
                // With the same kind, a null destination means the root of that tree. A folder
                // with no Parent is already there, so the move is refused with Abort.
                TaskDialog.Show(ResModule.LoadResString(167, source.Name),
                                TaskDialogIcon.Error, TaskDialogButton.OK);
                DialogResult = DialogResult.Abort;
            }
            else
            {
                allowmove = true;
            }

            if (allowmove == false)
                return DialogResult;

            // The selection is cleared before moving, so a failed move returns Abort with no
            // folder selected.
            SelCurveFolder = null;
            SelCurveFolderKind = CurveFolderKind.None;

            // MoveCurveFolder takes source by ref. The folder it leaves there becomes the new
            // selection along with its Kind, which can now be the destination kind.
            if (!MoveCurveFolder(ref source, destination, destkind))
            {
                return DialogResult = DialogResult.Abort;
            }

            SelCurveFolder = source;
            SelCurveFolderKind = source.Kind;

            return DialogResult = DialogResult.OK;
        }

        public DialogResult ShowCopyCurveFolder(CurveFolder source, IWin32Window owner = null)
        {
           return this.ShowCopyCurveFolder(source, CurveFolderKind.Private, SelectOption.None, owner);
        }

        public DialogResult ShowCopyCurveFolder(CurveFolder source, SelectOption options,
            IWin32Window owner = null)
        {
            return this.ShowCopyCurveFolder(source, CurveFolderKind.Private, options, owner);
        }

        public DialogResult ShowCopyCurveFolder(CurveFolder source, CurveFolderKind kind, SelectOption options,
                                                IWin32Window owner = null)
        {
            var sourcekind = source.Kind;

            DialogResult = DialogResult.Cancel;

            // As with moving, only private or shared sources may be copied; other kinds return
            // Cancel.
            if (sourcekind != CurveFolderKind.Private && sourcekind != CurveFolderKind.Shared)
            {
                return DialogResult;
            }

            Title = "Copy Folder";
            Description = ResModule.LoadResString(163, source.Name);

            if (ShowSelectCurveFolder(kind, options, owner) != DialogResult.OK)
            {
                return DialogResult;
            }

            var destination = SelCurveFolder;
            var destkind = SelCurveFolderKind;

            if (sourcekind != destkind)
            {
                // A copy between kinds goes straight to the copy form without path checks.
                return this.ShowCopyCurveFolder(source, destination, destkind, owner);
            }

            if (destination != null)
            {
                var parentpath = GetCurveFolders(sourcekind).GetFullPath(source);
                var destpath = GetCurveFolders(destkind).GetFullPath(destination);

                // A folder cannot be copied into itself or into any of its descendants, using the
                // same backslash-terminated prefix test as the move. With source Rates,
                // destination Rates\Euro is refused. Both refusals show an error and return Abort.
                if (Strings.InStr(destpath + "\\", parentpath + "\\", true) == 1)
                {
                    if (destpath == parentpath)
                    {
                        TaskDialog.Show(ResModule.LoadResString(164, source.Name),
                            TaskDialogIcon.Error, TaskDialogButton.OK);
                        DialogResult = DialogResult.Abort;
                    }
                    else
                    {
                        TaskDialog.Show(ResModule.LoadResString(165, source.Name),
                            TaskDialogIcon.Error, TaskDialogButton.OK);
                        DialogResult = DialogResult.Abort;
                    }

                    return DialogResult;
                }

                return this.ShowCopyCurveFolder(source, destination, destkind, owner);
            }

            // With the same kind, a null destination means the root. Unlike a move, copying a
            // top-level folder to the root is not refused.
            return this.ShowCopyCurveFolder(source, destination, destkind, owner);
        }


        public DialogResult ShowCopyCurveFolder(CurveFolder source, CurveFolder destination, CurveFolderKind kind,
                                                IWin32Window owner = null)
        {
            DialogResult = DialogResult.Cancel;

            // Accepts None as well as Private and Shared; any other kind returns Cancel before the
            // form opens.
            if (kind != CurveFolderKind.Private && kind != CurveFolderKind.Shared &&
                kind != CurveFolderKind.None)
            {
                return DialogResult;
            }

            WaitCursor.Show();

            SelCurveFolder = null;
            SelCurveFolderKind = CurveFolderKind.None;

            // Replaces the local reference with the Clone() result and clears Code and Name on it.
            // The form then receives the source's other settings without its code or name.
            source = source.Clone();
            source.Code = null;
            source.Name = null;

            if (owner == null)
            {
                owner = Form.ActiveForm;
            }

            // destination is passed in the position where the add and edit paths pass the parent
            // folder.
            using (var form = new frmCurveFolder(this, destination, source, kind))
            {
                return (DialogResult = form.ShowDialog((owner)));
            }
        }

        public string GetCurveFolderFullPath(CurveFolderKind kind, CurveFolder folder = null)
        {

            // Any kind other than Private, None included, is labelled Shared Folders. For Shared
            // with a folder whose full path is Rates\Euro, the result is Shared
            // Folders\Rates\Euro.
            var folderpath = (kind == CurveFolderKind.Private) ? "My Folders" : "Shared Folders";

            if (folder != null)
            {
                folderpath = folderpath + "\\" + GetCurveFolders(kind).GetFullPath(folder);
            }

            return folderpath;
        }


        public CurveFolderKind GetCurveFolderKind(int id)
        {
            // The private tree is searched first, so an id present in both trees reports Private.
            // None means neither tree has it.
            if (LocalCurveFolders.FindChild(id) != null)
            {
                return CurveFolderKind.Private;
            }

            if (SharedCurveFolders.FindChild(id) != null)
            {
                return CurveFolderKind.Shared;
            }

            return CurveFolderKind.None;
        }

        public CurveFolder GetCurveFolder(int id)
        {
            // Same search order as GetCurveFolderKind: a private match wins, and null means
            // neither tree has the id.
            return LocalCurveFolders.FindChild(id) ?? SharedCurveFolders.FindChild(id);
        }

        public CurveFolder GetCurveFolder(string code)
        {
            return LocalCurveFolders.FindChild(code) ?? SharedCurveFolders.FindChild(code);
        }

        public CurveFolders GetCurveFolders(CurveFolderKind kind)
        {
            // Every kind but Private, None included, maps to the shared collection.
            return kind == CurveFolderKind.Private ? LocalCurveFolders : SharedCurveFolders;
        }

        public CurveFolders SharedCurveFolders
        {
            get
            {
                // Reading either property loads both collections. The first read costs one API
                // call, and later reads return the cached objects.
                if ((_SharedCurveFolders == null))
                {
                    InitializeCurveFolders();
                }

                return _SharedCurveFolders;
            }
            protected set
            {
                _SharedCurveFolders = value;
            }
        }

        public CurveFolders LocalCurveFolders
        {
            get
            {
                if ((_LocalCurveFolders == null))
                {
                    InitializeCurveFolders();
                }

                return _LocalCurveFolders;
            }
            protected set
            {
                _LocalCurveFolders = value;
            }
        }

        public CurveFolder SelCurveFolder
        {
            get
            {
                return _SelCurveFolder;
            }
            protected internal set
            {
                _SelCurveFolder = value;
            }
        }

        public CurveFolderKind SelCurveFolderKind
        {
            get
            {
                return _SelCurveFolderKind;
            }
            protected internal set
            {
                _SelCurveFolderKind = value;
            }
        }

        private void InitializeCurveFolders()
        {
            using (new WaitCursor())
            {
                // All folders come back in one call and are split on IsPrivate, and each
                // collection is sorted after it is built.
                var folders = this.GcbAPI.GetAllCurveFolders();

                _SharedCurveFolders = new CurveFolders(folders.Where(p => p.IsPrivate == false));
                _SharedCurveFolders.Sort();

                _LocalCurveFolders = new CurveFolders(folders.Where(p => p.IsPrivate == true));
                _LocalCurveFolders.Sort();
            }
        }

        bool IManagedActions.DeleteCurveFolder(CurveFolder folder)
        {

            // The explicit interface members only forward to the protected internal methods, so
            // both routes share the same cache updates, notifications and error dialogs.
            return this.DeleteCurveFolder(folder);

        }

        protected internal bool DeleteCurveFolder(CurveFolder folder)
        {

            using (new WaitCursor())
            {
                if (GcbAPI.DeleteCurveFolder(folder.Uri, string.Empty))
                {
                    // Remove the folder from its parent's collection
                    if (string.IsNullOrEmpty(folder.Parent))
                    {
                        // Removal is by Code. A top-level folder is removed from the root
                        // collection of its kind.
                        GetCurveFolders(folder.Kind).Remove(folder.Code);
                    }
                    else
                    {
                        var parent = GetCurveFolders(folder.Kind).FindChild(folder.Parent) as CurveFolder;

                        // If the parent is not in the cache, nothing is removed locally, but the
                        // Deleted notification is still raised and true returned.
                        if (parent != null)
                            parent.ChildFolders.Remove(folder.Code);
                    }

                    RaiseOnCurveFolder(this, new ExecutionEventArgs(folder, ExecutionMethod.Deleted));
                    return true;
                }
            }

            // Reached when the API call returns false. Only ACCESS_ERROR gets a specific message.
            // A false result with no recorded exception returns false without any dialog.
            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception.GetAPIError())
                {
                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.DeleteDenied, GcbAPI.Exception, default(TaskDialogIcon));
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception, default(TaskDialogIcon));
                        break;
                }
            }

            return false;

        }

        bool IManagedActions.UpdateCurveFolder(ref CurveFolder folder)
        {

            return this.UpdateCurveFolder(ref folder);

        }

        protected internal bool UpdateCurveFolder(ref CurveFolder folder)
        {

            using (new WaitCursor())
            {
                // The API receives folder by ref, and whatever it leaves there is the instance
                // whose Kind and Code drive the cache lookup.
                if (GcbAPI.UpdateCurveFolder(ref folder))
                {
                    var current = GetCurveFolders(folder.Kind).FindChild(folder.Code);

                    // A folder not found in the cached tree of its kind still counts as success,
                    // but no Updated notification is raised.
                    if (current == null)
                        return true;

                    // The cached instance is updated in place rather than replaced, so anything
                    // holding it sees the new values. The notification carries that cached
                    // instance, not the argument.
                    current.CopyFrom(folder);

                    RaiseOnCurveFolder(this, new ExecutionEventArgs(current, ExecutionMethod.Updated));

                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception.GetAPIError())
                {
                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.UpdateDenied, GcbAPI.Exception, default(TaskDialogIcon));
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception, default(TaskDialogIcon));
                        break;
                }
            }

            return false;

        }

        bool IManagedActions.CreateCurveFolder(ref CurveFolder folder)
        {

            return this.CreateCurveFolder(ref folder);

        }

        protected internal bool CreateCurveFolder(ref CurveFolder folder)
        {

            using (new WaitCursor())
            {
                // Creation is saved through GcbAPI.UpdateCurveFolder, and the folder left in the
                // ref parameter is the one added to the cache.
                if (GcbAPI.UpdateCurveFolder(ref folder))
                {
                    if (string.IsNullOrEmpty(folder.Parent))
                    {
                        // A top-level folder goes into the root collection for its kind: Private
                        // goes to the local tree, and any other kind goes to the shared tree.
                        if (folder.Kind == CurveFolderKind.Private)
                        {
                            LocalCurveFolders.Add(folder);
                        }
                        else
                        {
                            SharedCurveFolders.Add(folder);
                        }
                    }
                    else
                    {
                        var parent = GetCurveFolders(folder.Kind).FindChild(folder.Parent) as CurveFolder;

                        // With a parent code missing from the cache, the folder is not added
                        // locally, yet Created is still raised and true returned.
                        if (parent != null)
                            parent.ChildFolders.Add(folder);
                    }

                    RaiseOnCurveFolder(this, new ExecutionEventArgs(folder, ExecutionMethod.Created));
                    return true;
                }
            }

            if (GcbAPI.HasException)
            {
                switch (GcbAPI.Exception.GetAPIError())
                {
                    case APIErrors.ACCESS_ERROR:
                        ErrorDialog.Show(GenericError.CreateDenied, GcbAPI.Exception, default(TaskDialogIcon));
                        break;
                    default:
                        ErrorDialog.Show(GenericError.Unknown, GcbAPI.Exception, default(TaskDialogIcon));
                        break;
                }
            }

            return false;

        }
    }
}
