/*
 * Edits one Script in an IDE child window, with a details panel for type, category and description
 * and a code editor bound to the script's content. The Load handler builds the docked layout,
 * registers the IDE commands and then calls ShowDetails, which uses TryAcquireLock to decide
 * whether the script is editable. Saving runs CommitDetails, then CompileScript, then a permission
 * check and a reason prompt before the API update, and RefreshView copies the stored result back.
 * The _Changed and _Acquired flags together gate the Save command, the Changed property and the
 * prompt on close. The form is also its own IVersioning source, so the version dialog calls back
 * into members keyed by the script's Uri.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary>
    /// The version dialog opened by ShowVersions receives this form as its IVersioning source and
    /// calls the explicit interface members below.
    /// </summary>
    internal class frmScriptDesigner : IdeFormExt, IVersioning
    {
        #region Fields

        /// <summary>
        /// The editor's TextChanged handler writes into this instance directly. RefreshScript
        /// replaces the reference, while RefreshView copies into the existing instance.
        /// </summary>
        private Script _Script;
        /// <summary>
        /// Set by any edit to the code, type, category or description, and cleared again by
        /// ShowDetails and RefreshView.
        /// </summary>
        private bool _Changed;
        /// <summary>
        /// True for a new script (Id &lt;= 0) or when the policy allows update. It gates Save,
        /// Refresh, Variables, the detail inputs, Changed and the versioning options.
        /// </summary>
        private bool _Acquired;
        /// <summary>
        /// Reset to null by every TryAcquireLock call and read only when that method builds the
        /// caption bar's info text.
        /// </summary>
        private string _Acquirer;
        /// <summary>
        /// Created in the Load handler, so CompileScript and FormClosing depend on Load having run
        /// first.
        /// </summary>
        private ErrorListContext _ErrLstInfo;
        /// <summary>
        /// Filled when the version dialog opens or refreshes, and read by the dialog through
        /// IVersioning.Versions.
        /// </summary>
        private List<IVersioningInfo> _Versions;
        private IContainer components;
        private CaptionBar cbScripts;
        private Panel pnlDetails;
        private ComboBox cmbCategory;
        private Label label3;
        private TextBox txtDescription;
        private Label label2;
        private ComboBox cmbType;
        private Label label1;
        private CodeEditorExt codeEditor1;
        private Panel pnlBase;
        internal AxXtremeDockingPane.AxDockingPane DkPane1;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Only stores the script here; no controls are filled until the Load handler calls
        /// ShowDetails.
        /// </summary>
        public frmScriptDesigner(Script script)
        {
            InitializeComponent();
            _Script = script;
        }

        #endregion Constructor

        #region Script Operations

        /// <summary>
        /// Each step can stop the save, and the order matters: details are committed to _Script
        /// before compiling, so the compile and the clone both see them. A false result tells
        /// FormClosing to keep the window open.
        /// </summary>
        private bool SaveScript()
        {
            if (!CommitDetails())
            {
                return false;
            }

            if (!CompileScript(false))
            {
                return false;
            }

            if (!PolicyControl.CanUpdate(_Script.Uri))
            {
                ErrorDialog.Show(GenericError.AccessDenied, _Script.Uri);
                return false;
            }

            // Taken after validation, so the copy carries the committed details and the current
            // editor content.
            var scriptCopy = _Script.Clone();

            ReasonDialogResult res = Dialogs.ShowReasonDialog(
                    new ReasonDialogInfo(ResModule.LoadResString(259, Text),
                                            ResModule.LoadResString(151),
                                            TaskDialogButton.Continue | TaskDialogButton.Cancel), owner: this);

            if (res.Button != TaskDialogButton.Continue)
                return false;

            scriptCopy.Version.ModifiedReason = res.Reason;
            // A checked verify box sends the version as Production, and an unchecked one sends it
            // as Development.
            scriptCopy.Version.VersionState = res.VerifyChecked ? DeployState.Production : DeployState.Development;

            using (new WaitCursor())
            {
                // The copy is passed by ref, so the call may replace scriptCopy with the instance
                // the server stored.
                if (!ManagedAPI.UpdateScript(ref scriptCopy))
                {
                    return true;
                }

                //no id so it was newly created...bad hack to update id
                if (_Script.Id < 1)
                {
                    // This runs before RefreshView, so _Script still has its old Id. The title
                    // takes the saved name and the lock state is worked out again.
                    Text = scriptCopy.Name;
                    TryAcquireLock();
                }

                // Copies the saved copy into _Script, reloads the editor and clears _Changed.
                RefreshView(scriptCopy);
            }
            return true;
        }

        /// <summary>
        /// With silent true (Build), errors open the error list pane and the result stays true.
        /// With silent false (Save), the user picks Yes or No, and only Yes lets the save go on.
        /// For example, a compile error followed by No returns false and SaveScript stops. An API
        /// exception always returns false.
        /// </summary>
        private bool CompileScript(bool silent)
        {
            using (new WaitCursor())
            {
                // Clears earlier errors so the list shows only this run.
                _ErrLstInfo.Clear();
                string error = GcbAPI.CompileScript(_Script);
                bool status = true;
                if (GcbAPI.HasException)
                {
                    TaskDialog.Show("Script Designer", ResModule.LoadResString(266), GcbAPI.Exception);
                    return false;
                }
                else if (!string.IsNullOrWhiteSpace(error))
                {
                    // An unsaved script with an empty name is listed under "New Script".
                    _ErrLstInfo.Source = !string.IsNullOrEmpty(_Script.Name) ? _Script.Name : "New Script";
                    _ErrLstInfo.Add(error, ErrorKind.Error);
                    if (silent)
                        Panes.ShowErrorListPane();
                    else
                        status = TaskDialog.Show(ResModule.LoadResString(267), TaskDialogIcon.Error, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes;
                }

                return status;
            }
        }

        #endregion Script Operations

        #region IDE Overrides

        /// <summary>
        /// Routes the IDE commands this form registered in Load. Variables is marked handled with
        /// no action. Commands a case does not match stay unhandled for other windows.
        /// </summary>
        private void frmDesigner_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            switch (e.CmdId)
            {
                case BuildableDefinedCommands.Save:
                    SaveScript();
                    e.Handled = true;
                    break;

                case BuildableDefinedCommands.Build:
                    CompileScript(true);
                    e.Handled = true;
                    break;

                case BuildableDefinedCommands.Variables:
                    e.Handled = true;
                    break;

                case BuildableDefinedCommands.RefreshView:
                    // Handled only while this tab is active, so a refresh sent to an inactive
                    // designer passes on.
                    if (IsActiveTab())
                    {
                        RefreshScript();
                        e.Handled = true;
                    }
                    break;

                case 751:
                case 752:
                case 753:
                case 754:
                case 755:
                case 760:
                case 953:
                    // Goes to the editor when it has focus, otherwise to the global edit handler,
                    // so the same command also works in the detail inputs.
                    if (codeEditor1.Focused || codeEditor1.ContainsFocus)
                        codeEditor1.ExecCommand(e);
                    else
                        GdmGlobals.ProcessEditCmd(e.CmdId);
                    e.Handled = true;
                    break;

                case 505:
                case 506:
                case 1522:
                case 1523:
                case 1527:
                case 1528:
                case 1529:
                case 1530:
                case 1531:
                case 1533:
                case 1535:
                case 2110:
                case 2111:
                case 2125:
                case 2126:
                case 2127:
                case 2128:
                case 2129:
                case 2133:
                case 2134:
                case 2135:
                case 2136:
                    // These commands always go to the editor, whatever has focus.
                    codeEditor1.ExecCommand(e);
                    e.Handled = true;
                    break;

                case BuildableDefinedCommands.VersionManager:
                    ShowVersions();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Sets the enabled state for each registered command. Save needs both an editable script
        /// and an unsaved change.
        /// </summary>
        private void frmDesigner_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            switch (e.CmdId)
            {
                case BuildableDefinedCommands.Save:
                    e.Enabled = _Acquired && _Changed;
                    e.Handled = true;
                    break;

                case BuildableDefinedCommands.Refresh:
                    e.Enabled = _Acquired;
                    e.Handled = true;
                    break;

                case BuildableDefinedCommands.Variables:
                    e.Enabled = _Acquired;
                    e.Handled = true;
                    break;

                case 1538:
                    // Registered in Load but always shown as disabled.
                    e.Enabled = false;
                    e.Handled = true;
                    break;

                case 751:
                case 752:
                case 753:
                case 754:
                case 755:
                case 760:
                case BuildableDefinedCommands.RefreshView:
                case BuildableDefinedCommands.Build:
                    e.Enabled = true;
                    e.Handled = true;
                    break;

                case 505:
                case 506:
                case 1522:
                case 1523:
                case 1527:
                case 1528:
                case 1529:
                case 1530:
                case 1531:
                case 1533:
                case 1535:
                case 2110:
                case 2111:
                case 2125:
                case 2126:
                case 2127:
                case 2128:
                case 2129:
                case 2133:
                case 2134:
                case 2135:
                case 2136:
                    // The editor decides the state only while it holds focus; otherwise the
                    // command is greyed out.
                    if (codeEditor1.ContainsFocus)
                        codeEditor1.UpdateCommand(e);
                    else
                        e.Enabled = false;
                    e.Handled = true;
                    break;
            }
        }

        #endregion IDE Overrides

        #region Interface Implemenations

        #region Details

        /// <summary>
        /// The lists are filled before the stored values are assigned, so the category text and the
        /// type selection can match items. Setting the control texts fires the change handlers,
        /// which set _Changed, so the flag is cleared at the end.
        /// </summary>
        private void ShowDetails()
        {
            #region show
            Text = _Script.Name;

            // The category choices come from the Category values of the scripts in
            // Manager.Scripts.
            Dialogs.PopulateList(cmbCategory, Manager.Scripts.QuickList(p => { return p.Category; }, true));
            cmbType.PopulateEnum<ScriptType>(null);

            // This reads _Acquired before the TryAcquireLock call below updates it.
            cbScripts.Image = GlobalResources.LoadGlbResImage(_Acquired ? BuildableGlobalImages.Script_Unlocked : BuildableGlobalImages.Script_Locked, ImageSize.X16);
            cbScripts.Text = _Script.Name;

            TryAcquireLock();

            cmbCategory.Text = _Script.Category;
            cmbType.SelectByData((int)_Script.Type);
            txtDescription.Text = _Script.Description;

            codeEditor1.Text = _Script.Content;

            // Read-only scripts keep the type, category and description inputs disabled.
            if (_Acquired)
            {
                cmbType.Enabled = true;
                cmbCategory.Enabled = true;
                txtDescription.Enabled = true;
            }
            else
            {
                cmbType.Enabled = false;
                cmbCategory.Enabled = false;
                txtDescription.Enabled = false;
            }

            // Clears the changes marked by the programmatic assignments above, so a freshly loaded
            // script does not count as modified.
            _Changed = false;
            #endregion
        }

        /// <summary>
        /// Copies the detail inputs into _Script. A category that is empty after trimming (for
        /// example "   ") shows a warning, moves focus to the category box and returns false.
        /// </summary>
        private bool CommitDetails()
        {
            #region commit
            _Script.Type = (ScriptType)cmbType.GetSelData<int>(0);
            _Script.Category = cmbCategory.Text.Trim();
            _Script.Description = Strings.Trim(txtDescription.Text);

            if (!string.IsNullOrEmpty(_Script.Category))
                return true;

            TaskDialog.Show(ResModule.LoadResString(258), TaskDialogIcon.Warning, TaskDialogButton.OK);

            cmbCategory.Focus();
            return false;
            #endregion
        }

        /// <summary>
        /// Works only on a read-only view. It fetches the latest script by name and leaves
        /// everything as it is if none comes back. Otherwise it swaps _Script and runs ShowDetails,
        /// which works out the lock again.
        /// </summary>
        private void RefreshScript()
        {
            ///Dont refresh if editing
            if (_Acquired)
                return;

            using (new WaitCursor())
            {
                Script package = ManagedAPI.GetLatestScript(_Script.Name);
                if (package == null)
                    return;
                _Script = package;

                ShowDetails();
            }
        }

        #endregion Details

        #region Lock Handler

        /// <summary>
        /// A new script (Id &lt;= 0) is always editable, and an existing one only when the policy
        /// allows update. For example, Id 5 without update rights gives _Acquired false and the
        /// text "Read-Only (Update is denied)"; Id 0 gives true and no info text.
        /// </summary>
        private void TryAcquireLock()
        {
            _Acquired = _Script.Id <= 0;
            _Acquirer = null;

            if (_Script.Id > 0 && PolicyControl.CanUpdate(_Script.Uri))
            {
                _Acquired = true;
            }

            if (_Script.Id > 0)
            {
                if (_Acquired && PolicyControl.CanUpdate(_Script.Uri))
                    cbScripts.InfoText = !_Acquired ? ("Read-Only (Editing by " + _Acquirer + ")") : null;
                else
                    cbScripts.InfoText = "Read-Only (Update is denied)";
            }
            else
                cbScripts.InfoText = null;
        }

        #endregion Lock Handler

        #region Variable Versioning

        /// <summary>
        /// Fetches the latest stored script by Uri; ShowVersions uses it when the open version is
        /// no longer in the list.
        /// </summary>
        private void RefreshView()
        {
            RefreshView(ManagedAPI.GetLatestScript(_Script.Uri));
        }

        /// <summary>
        /// Returns without changes on null. Only the code editor is reloaded; the detail inputs
        /// keep their current values. Setting the editor text fires TextChanged, so _Changed is
        /// cleared afterwards.
        /// </summary>
        private void RefreshView(Script package)
        {
            if (package == null)
            {
                return;
            }

            _Script.CopyFrom(package);
            codeEditor1.Text = _Script.Content;

            _Changed = false;
        }

        #endregion Package Versioning

        #region IVersioning Members

        /// <summary>
        /// Loads the version list and shows the dialog with this form as both owner and source. On
        /// OK it scans the remaining versions. If the open Id is gone, it reloads the latest
        /// script; otherwise it syncs the highest deploy state found.
        /// </summary>
        private void ShowVersions()
        {
            _Versions = new List<IVersioningInfo>(GcbAPI.GetAllScriptVersionInfos(_Script.Uri));
            if (Dialogs.ShowVersioning(this, this) != DialogResult.OK)
            {
                return;
            }

            // The state only rises through the > comparison. For example, Development and
            // Production versions give Production, and an empty list leaves Development with no
            // ids, which leads to RefreshView.
            DeployState state = DeployState.Development;
            Int32Collection ids = new Int32Collection();
            foreach (var ver in _Versions)
            {
                if (ver.State > state)
                {
                    state = ver.State;
                }
                ids.Add(ver.Id);
            }

            if (!ids.Contains(_Script.Id))
            {
                RefreshView();
            }
            else
            {
                ManagedAPI.SyncDeployState(_Script, state);
            }
            _Versions = null;
        }

        /// <summary>
        /// Fetches both versions by Id and uses an empty Script for a missing one, so the diff
        /// still opens. Each side is shown as indented read-only JSON labelled with version,
        /// modifier and date. The source version goes to Targets and the destination to Sources.
        /// Returns true only when the diff editor closes with OK.
        /// </summary>
        bool IVersioning.Compare(IVersioningInfo source, IVersioningInfo destination, IWin32Window owner)
        {
            Script lftScr = GcbAPI.GetScriptVersion(_Script.Uri, source.Id);
            Script rgtScr = GcbAPI.GetScriptVersion(_Script.Uri, destination.Id);

            if (lftScr == null)
                lftScr = new Script();

            if (rgtScr == null)
                rgtScr = new Script();

            DiffCriteria criteria = new DiffCriteria();
            criteria.Language = SyntaxLanguageLexier.JSON;
            criteria.Targets.Add(new DiffCriteria.DiffSet(string.Format("Version {0} (Modified: {1}, {2})",
                lftScr.Version.Version,
                lftScr.Version.ModifiedBy,
                lftScr.Version.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)), BaseGlobals.FormatJson(lftScr.ToJson(), JsonFormat.Indented)) { ReadOnly = true });

            criteria.Sources.Add(new DiffCriteria.DiffSet(string.Format("Version {0} (Modified: {1}, {2})",
                rgtScr.Version.Version,
                rgtScr.Version.ModifiedBy,
                rgtScr.Version.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat)), BaseGlobals.FormatJson(rgtScr.ToJson(), JsonFormat.Indented)) { ReadOnly = true });

            return Manager.ShowDiffEditor(criteria, owner, false) == DialogResult.OK;
        }

        /// <summary>
        /// Needs update permission, then sets the chosen version's state, passing the enum as its
        /// int value.
        /// </summary>
        bool IVersioning.Deploy(IVersioningInfo version, DeployState state)
        {
            if (!PolicyControl.CanUpdate(_Script.Uri))
            {
                ErrorDialog.Show(GenericError.AccessDenied);
                return false;
            }

            return GcbAPI.SetScriptVersionState(_Script.Uri, version.Id, (int)state);
        }

        /// <summary>
        /// Rolls back the version _Script currently holds. Without rollback permission it shows the
        /// LatestVersionRolledBack error instead.
        /// </summary>
        bool IVersioning.Rollback()
        {
            if (!PolicyControl.CanRollback(_Script.Uri))
            {
                ErrorDialog.Show(GenericError.LatestVersionRolledBack);
                return false;
            }

            return GcbAPI.RollbackScript(_Script.Uri, _Script.Version.Id);
        }

        /// <summary>
        /// Needs update permission; the server restores the chosen version by Id.
        /// </summary>
        bool IVersioning.Revert(IVersioningInfo version)
        {
            if (!PolicyControl.CanUpdate(_Script.Uri))
            {
                ErrorDialog.Show(GenericError.AccessDenied);
                return false;
            }

            return GcbAPI.RevertScript(_Script.Uri, version.Id);
        }

        /// <summary>
        /// Wraps the single Id in a one-element array and passes an empty string as the last
        /// argument.
        /// </summary>
        bool IVersioning.Delete(IVersioningInfo version)
        {
            if (!PolicyControl.CanDelete(_Script.Uri))
            {
                ErrorDialog.Show(GenericError.DeleteConstraint);
                return false;
            }

            return GcbAPI.DeleteScriptVersions(_Script.Uri, new int[] { version.Id }, string.Empty);
        }

        /// <summary>
        /// Collects all the Ids into one delete call; an empty input passes an empty collection.
        /// </summary>
        bool IVersioning.Delete(IEnumerable<IVersioningInfo> versions)
        {
            if (!PolicyControl.CanDelete(_Script.Uri))
            {
                ErrorDialog.Show(GenericError.DeleteConstraint);
                return false;
            }

            var ids = new Int32Collection();
            foreach (var ver in versions)
                ids.Add(ver.Id);

            return GcbAPI.DeleteScriptVersions(_Script.Uri, ids, string.Empty);
        }

        /// <summary>
        /// Reloads the list the dialog reads through Versions and always reports success.
        /// </summary>
        bool IVersioning.Refresh()
        {
            _Versions = new List<IVersioningInfo>(GcbAPI.GetAllScriptVersionInfos(_Script.Uri));
            return true;
        }

        List<IVersioningInfo> IVersioning.Versions
        {
            get { return _Versions; }
        }
        /// <summary>
        /// Usernames are shown as given. View details is unsupported here, and no image or icon is
        /// supplied.
        /// </summary>
        string IVersioning.GetUserFullName(string username)
        {
            return username;
        }
        bool IVersioning.ViewDetails(IVersioningInfo version, IWin32Window owner)
        {
            return false;
        }
        Bitmap IVersioning.Image
        {
            get { return null; }
        }
        Icon IVersioning.Icon
        {
            get { return null; }
        }
        string IVersioning.Text
        {
            get { return "Previous Versions - " + _Script.Name; }
        }
        VersioningOption IVersioning.Options
        {
            get
            {
                // A read-only script offers only the undeploy action; view details, compare and
                // deploy are disabled.
                if (!_Acquired)
                {
                    return VersioningOption.ShowUndeployAction |
                           VersioningOption.DisableViewDetails |
                           VersioningOption.DisableCompare |
                           VersioningOption.DisableDeploy;
                }
                return VersioningOption.All;
            }
        }

        #endregion IVersioning Members

        #endregion Interface Implemenations

        #region Events

        #region Editor

        /// <summary>
        /// Writes the code straight into _Script, so CommitDetails never copies it. This also fires
        /// when the code sets the editor text.
        /// </summary>
        private void codeEditor1_TextChanged(object sender, EventArgs e)
        {
            _Script.Content = codeEditor1.Text;

            _Changed = true;
        }

        /// <summary>
        /// The status bar shows (column, line) only while the editor has focus, and is cleared
        /// otherwise.
        /// </summary>
        private void codeEditor1_SelectionChanged(object sender, EventArgs e)
        {
            if (codeEditor1.ContainsFocus)
            {
                SetLineStatusInfo(new Point(codeEditor1.CurrentColumn, codeEditor1.CurrentLine));
            }
            else
            {
                ClearLineStatusInfo();
            }
        }

        private void codeEditor1_GotFocus(object sender, EventArgs e)
        {
            // Reuses the selection handler so the position appears as soon as the editor gets
            // focus.
            codeEditor1_SelectionChanged(codeEditor1, EventArgs.Empty);
        }

        private void frmDesigner_IdeOverwriteModeChanged(object sender, EventArgs e)
        {
            codeEditor1.OverwriteMode = OverwriteMode;
        }

        /// <summary>
        /// Double-clicking the line or column status pane opens go-to-line, but only when the
        /// editor has focus and allows it.
        /// </summary>
        private void frmDesigner_IdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
        {
            switch (e.CmdId)
            {
                case StatusBarDefinedCommands.SBLine:
                case StatusBarDefinedCommands.SBColumn:
                    {
                        if (codeEditor1.ContainsFocus && codeEditor1.CanGoToLine)
                            codeEditor1.GoToLine();
                    }
                    break;
            }
        }

        #endregion Editor

        #region Changed Events

        /// <summary>
        /// Shared by the category text, the description text and the type selection, so any detail
        /// edit marks the script as changed.
        /// </summary>
        private void cmbType_TextChanged(object sender, EventArgs e)
        {
            _Changed = true;
        }

        /// <summary>
        /// Reports changes only for an editable script, so closing a read-only designer never
        /// prompts.
        /// </summary>
        public override bool Changed
        {
            get { return _Changed && _Acquired; }
        }

        #endregion Changed Events

        #region form events

        private void frmDesigner_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Registers the editor with quick find and replace; FormClosing removes it again.
        /// </summary>
        private void frmDesigner_IdeInitialized(object sender, EventArgs e)
        {
            ((IQuickFindContext)IdeCom).QuickFindReplace.AddView(codeEditor1);
            codeEditor1.OverwriteMode = OverwriteMode;
        }

        /// <summary>
        /// Reapplies only the theme named by the changed setting key, with layout suspended; other
        /// keys are ignored.
        /// </summary>
        private void frmDesigner_IdeSettingsChanged(object sender, SettingEventArgs e)
        {
            SuspendLayout();

            switch (e.Key)
            {
                case "Settings.VisualThemes":
                    SettingsManager.ApplyTheme(this, ThemeControlKind.Form);
                    break;

                case "Settings.CodeEditor":
                    SettingsManager.ApplyTheme(codeEditor1);
                    break;
            }

            ResumeLayout();
        }

        /// <summary>
        /// Shows the plugin's tab and pumps messages before making the editor the active quick-find
        /// view and updating the status position.
        /// </summary>
        private void frmDesigner_IdeInitiate(object sender, EventArgs e)
        {
            Menus.ShowTab(BuildableTabGuid.GCB, typeof(GdmPlugin));

            Application.DoEvents();

            ((IQuickFindContext)IdeCom).QuickFindReplace.SetActiveView(codeEditor1);
            codeEditor1_SelectionChanged(codeEditor1, EventArgs.Empty);
        }

        private void frmDesigner_IdeChildActivate(object sender, EventArgs e)
        {
            // Hides the tab when the activated child is not this window.
            if (!IsActiveTab())
                Menus.HideTab(BuildableTabGuid.GCB, typeof(GdmPlugin));
        }

        /// <summary>
        /// The order matters: theme, editor setup, docking panes, command registration and the
        /// error list context all come before ShowDetails, which needs the controls and the lock
        /// state.
        /// </summary>
        private void frmDesigner_Load(object sender, EventArgs e)
        {
            SuspendLayout();

            SettingsManager.ApplyTheme(this, ThemeControlKind.Form);

            // pnlBase holds the docking control and is stretched to fill the form here.
            pnlBase.Dock = DockStyle.Fill;
            Icon = GlobalResources.LoadGlbResIcon(BuildableGlobalImages.Script_Unlocked);

            codeEditor1.Initialize(IdeApp, CodeEditorContextExt.JavaRules);

            #region dockings

            XtremeDockingPane.IDockingPaneOptions o = DkPane1.Options;
            o.DefaultPaneOptions = XtremeDockingPane.PaneOptions.PaneNoHideable |
                                   XtremeDockingPane.PaneOptions.PaneNoFloatable |
                                   XtremeDockingPane.PaneOptions.PaneNoDockable;
            o.HideClient = true;

            // The details pane is fixed at 60 by 60 through equal minimum and maximum track sizes,
            // and it hosts pnlDetails by window handle.
            XtremeDockingPane.Pane d = DkPane1.CreatePane(1, 250, 250, XtremeDockingPane.DockingDirection.DockTopOf, null);
            d.Title = "Details";
            d.Options = XtremeDockingPane.PaneOptions.PaneNoCaption;
            d.MinTrackSize.Width = 60;
            d.MinTrackSize.Height = 60;
            d.MaxTrackSize.Width = 60;
            d.MaxTrackSize.Height = 60;
            d.Handle = pnlDetails.Handle.ToInt32();
            d.Select();

            // The code pane docks below the details pane, hosts the editor by window handle and
            // cannot shrink below 150.
            XtremeDockingPane.Pane c = DkPane1.CreatePane(2, 700, 700, XtremeDockingPane.DockingDirection.DockBottomOf, DkPane1.get_Panes(1));
            c.Options = XtremeDockingPane.PaneOptions.PaneNoCaption;
            c.Title = "Code";
            c.MinTrackSize.Width = 150;
            c.MinTrackSize.Height = 150;
            c.Handle = codeEditor1.Handle.ToInt32();
            c.Select();

            #endregion dockings

            ResumeLayout();

            /* Add support for commands */
            AddActions(new List<int>() {
                BuildableDefinedCommands.Save,
                754,
                755,
                753,
                760,
                751,
                752,
                BuildableDefinedCommands.RefreshView,
                BuildableDefinedCommands.Variables,
                BuildableDefinedCommands.VersionManager,
                BuildableDefinedCommands.Refresh,
                BuildableDefinedCommands.Build,
                506,
                505,
                2133,
                2134,
                1529,
                2125,
                2126,
                2127,
                2129,
                2128,
                2135,
                2136,
                1522,
                1523,
                2110,
                2111,
                1527,
                1528,
                1530,
                1533,
                1531,
                1535,
                1501,
                1538
            });

            // The error list context is keyed by this window's handle and labelled with the script
            // name.
            _ErrLstInfo = new ErrorListContext(ErrorList, "Script Designer", Handle.ToString(), _Script.Name);

            ShowDetails();
        }

        /// <summary>
        /// Prompts only for unsaved edits to an editable script on a user or Task Manager close.
        /// Yes saves and keeps the window open if the save fails, No closes without saving, and
        /// Cancel stops the close. Cleanup follows in every case that closes.
        /// </summary>
        private void frmDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Changed)
            {
                if (e.CloseReason == CloseReason.UserClosing ||
                    e.CloseReason == CloseReason.TaskManagerClosing)
                {
                    switch (TaskDialog.Show(ResModule.LoadResString(148, Text),
                                                        TaskDialogIcon.Warning,
                                                        TaskDialogButton.Cancel | TaskDialogButton.Yes | TaskDialogButton.No,
                                                        null,
                                                        MdiOwner))
                    {
                        case TaskDialogButton.Yes:
                            if (!SaveScript())
                            {
                                e.Cancel = true;
                                return;
                            }
                            break;

                        case TaskDialogButton.Cancel:
                            e.Cancel = true;
                            return;
                    }
                }
            }

            // Dropping _Acquired for a stored script makes Changed read false from here on.
            if (_Acquired && _Script.Id > 0)
            {
                _Acquired = false;
            }

            _ErrLstInfo.Clear();

            ((IQuickFindContext)IdeCom).QuickFindReplace.RemoveView(codeEditor1);
            // Passes the script's Id at close time, which after a save is the Id RefreshView
            // copied in.
            Plugin.CloseScriptDesigner(_Script.Id);
        }

        #endregion form events

        #endregion Events

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three detail inputs share cmbType_TextChanged, and the docking control's initial
        /// state is loaded from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScriptDesigner));
            this.cbScripts = new ObteTo.Gdm.Controls.CaptionBar();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.cmbCategory = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.codeEditor1 = new ObteTo.Gcb.Extensibility.CodeEditorExt();
            this.pnlBase = new System.Windows.Forms.Panel();
            this.DkPane1 = new AxXtremeDockingPane.AxDockingPane();
            this.pnlDetails.SuspendLayout();
            this.pnlBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).BeginInit();
            this.SuspendLayout();
            // 
            // cbScripts
            // 
            this.cbScripts.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbScripts.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbScripts.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.cbScripts.Image = null;
            this.cbScripts.InfoText = null;
            this.cbScripts.InfoTextVisible = true;
            this.cbScripts.Location = new System.Drawing.Point(0, 0);
            this.cbScripts.Name = "cbScripts";
            this.cbScripts.Size = new System.Drawing.Size(847, 26);
            this.cbScripts.StartColor = System.Drawing.Color.White;
            this.cbScripts.TabIndex = 0;
            this.cbScripts.Text = "Script";
            this.cbScripts.TopBorderColor = System.Drawing.Color.White;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.cmbCategory);
            this.pnlDetails.Controls.Add(this.label3);
            this.pnlDetails.Controls.Add(this.txtDescription);
            this.pnlDetails.Controls.Add(this.label2);
            this.pnlDetails.Controls.Add(this.cmbType);
            this.pnlDetails.Controls.Add(this.label1);
            this.pnlDetails.Location = new System.Drawing.Point(12, 32);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(751, 57);
            this.pnlDetails.TabIndex = 1;
            // 
            // cmbCategory
            // 
            this.cmbCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCategory.FormattingEnabled = true;
            this.cmbCategory.Location = new System.Drawing.Point(344, 5);
            this.cmbCategory.Name = "cmbCategory";
            this.cmbCategory.Size = new System.Drawing.Size(400, 21);
            this.cmbCategory.TabIndex = 3;
            this.cmbCategory.TextChanged += new System.EventHandler(this.cmbType_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(286, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Category:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.Location = new System.Drawing.Point(78, 32);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(666, 20);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextChanged += new System.EventHandler(this.cmbType_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Description:";
            // 
            // cmbType
            // 
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Location = new System.Drawing.Point(78, 5);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(202, 21);
            this.cmbType.TabIndex = 1;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type:";
            // 
            // codeEditor1
            // 
            this.codeEditor1.BackColor = System.Drawing.Color.White;
            this.codeEditor1.Changed = false;
            this.codeEditor1.Location = new System.Drawing.Point(12, 95);
            this.codeEditor1.Name = "codeEditor1";
            this.codeEditor1.OverwriteMode = false;
            this.codeEditor1.Size = new System.Drawing.Size(751, 292);
            this.codeEditor1.TabIndex = 2;
            this.codeEditor1.SelectionChanged += new System.EventHandler(this.codeEditor1_SelectionChanged);
            this.codeEditor1.TextChanged += new System.EventHandler(this.codeEditor1_TextChanged);
            this.codeEditor1.GotFocus += new System.EventHandler(this.codeEditor1_GotFocus);
            // 
            // pnlBase
            // 
            this.pnlBase.Controls.Add(this.DkPane1);
            this.pnlBase.Location = new System.Drawing.Point(791, 32);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Size = new System.Drawing.Size(44, 48);
            this.pnlBase.TabIndex = 4;
            // 
            // DkPane1
            // 
            this.DkPane1.Enabled = true;
            this.DkPane1.Location = new System.Drawing.Point(3, 3);
            this.DkPane1.Name = "DkPane1";
            this.DkPane1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("DkPane1.OcxState")));
            this.DkPane1.Size = new System.Drawing.Size(24, 24);
            this.DkPane1.TabIndex = 0;
            // 
            // frmScriptDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(847, 574);
            this.Controls.Add(this.pnlBase);
            this.Controls.Add(this.codeEditor1);
            this.Controls.Add(this.pnlDetails);
            this.Controls.Add(this.cbScripts);
            this.DoubleBuffered = true;
            this.Name = "frmScriptDesigner";
            this.ShowInTaskbar = false;
            this.Text = "Script Designer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.IdeStatusPaneDoubleClick += new ObteTo.Gdm.Extensibility.IdeStatusPaneEventHandler(this.frmDesigner_IdeStatusPaneDoubleClick);
            this.IdeCmdUpdate += new ObteTo.Gdm.Extensibility.IdeCmdUpdateEventHandler(this.frmDesigner_IdeCmdUpdate);
            this.IdeCmdExecute += new ObteTo.Gdm.Extensibility.IdeCmdExecuteEventHandler(this.frmDesigner_IdeCmdExecute);
            this.IdeSettingsChanged += new ObteTo.Gdm.Settings.OnSettingPageEventHandler(this.frmDesigner_IdeSettingsChanged);
            this.IdeInitiate += new System.EventHandler(this.frmDesigner_IdeInitiate);
            this.IdeInitialized += new System.EventHandler(this.frmDesigner_IdeInitialized);
            this.IdeOverwriteModeChanged += new System.EventHandler(this.frmDesigner_IdeOverwriteModeChanged);
            this.IdeChildActivate += new System.EventHandler(this.frmDesigner_IdeChildActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDesigner_FormClosing);
            this.Load += new System.EventHandler(this.frmDesigner_Load);
            this.Shown += new System.EventHandler(this.frmDesigner_Shown);
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DkPane1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
