namespace ObteTo.Gdm.Dialogs
{
    using AxXtremeCommandBars;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    using ObteTo.Gdm.Settings;

    using Ixbetia.WinACL;

    using XtremeCommandBars;

    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The common dialogs of the suite: the file, folder and print dialogs of its base, and the
    /// dialogs of this assembly. Every Show method sets DialogResult, and the Sel properties hold
    /// what was chosen in the last dialog closed with OK.
    /// </summary>
    public partial class CommonDialogs : Dialogs
    {
        #region Private Properties

        private Form _PopupHost;
        private AxCommandBars _CmdBars;
        private CommandBar _CmdPopup;

        #endregion

        /// <summary>
        /// The manager gives the option pages of the settings it keeps: the header formats and
        /// the range presets.
        /// </summary>
        public CommonDialogs()
        {
            SettingsManager.OnPageReq += Settings_OnPageReq;
        }

        private void Settings_OnPageReq(object sender, SettingEventArgs e)
        {
            // Several managers may be alive; the first one asked gives the page.
            if (e.Page != null) return;
            if (e.Key == SettingKeys.HeaderFormatSettings)
                e.Page = new OPHeaderFormats(this, e.Key);
            else if (e.Key == SettingKeys.RangePresetSettings)
                e.Page = new OPRangePresets(this);
        }

        #region Selections

        public DateTime SelStartDate { get; protected internal set; }

        public DateTime SelEndDate { get; protected internal set; }

        public RangeUri SelRangeUri { get; protected internal set; }

        public StoreData SelStoreData { get; protected internal set; }

        public SortColumns SelSortOrder { get; protected internal set; }

        public SelectionRules SelSelectionRules { get; protected internal set; }

        public SelectionRuleOption SelSelectionOptions { get; protected internal set; }

        public string SelCronRule { get; protected internal set; }

        public string SelRelativeRule { get; protected internal set; }

        public StringCollection SelEnumerations { get; protected internal set; }

        public TextToTable TextToTable { get; protected internal set; }

        #endregion

        #region Command Bars

        /// <summary>
        /// The shortcut menu shared by the dialogs; callers clear it before filling it.
        /// </summary>
        public CommandBar CmdPopup
        {
            get
            {
                if (_CmdPopup is null)
                {
                    // The command bars need a window to live in; a hidden form holds them.
                    _PopupHost = new Form { ShowInTaskbar = false, Visible = false };
                    _CmdBars = new AxCommandBars();
                    ((System.ComponentModel.ISupportInitialize)_CmdBars).BeginInit();
                    _PopupHost.Controls.Add(_CmdBars);
                    ((System.ComponentModel.ISupportInitialize)_CmdBars).EndInit();
                    // The control is made (its handle created) although its form is never shown.
                    _ = _CmdBars.Handle;
                    _CmdPopup = _CmdBars.Add("Popup", XTPBarPosition.xtpBarPopup);
                }
                return _CmdPopup;
            }
        }

        #endregion

        #region Date and Time

        /// <summary>
        /// Picks a date; the choice is SelStartDate.
        /// </summary>
        public DialogResult ShowPickDate()
            => ShowPickDateTime(default(DateTimeCriteria), null, DateTimePart.Date);

        public DialogResult ShowPickDate(DateTimeCriteria criteria)
            => ShowPickDateTime(criteria, null, DateTimePart.Date);

        /// <summary>
        /// Picks a date and time; the choice is SelStartDate.
        /// </summary>
        public DialogResult ShowPickDateTime()
            => ShowPickDateTime(default(DateTimeCriteria), null, DateTimePart.DateTime);

        /// <summary>
        /// Picks the parts of a date and time in a picker opened at the screen location.
        /// </summary>
        public DialogResult ShowPickDateTime(Point location, DateTimePart parts = DateTimePart.DateTime)
            => ShowPickDateTime(default(DateTimeCriteria), location, parts);

        public DialogResult ShowPickDateTime(DateTimeCriteria criteria, DateTimePart parts = DateTimePart.DateTime)
            => ShowPickDateTime(criteria, null, parts);

        /// <summary>
        /// Picks the parts of a date and time within the criteria, starting from its start value;
        /// the picker opens at the screen location when one is given, else over the active form.
        /// </summary>
        public DialogResult ShowPickDateTime(DateTimeCriteria criteria, Point? location, DateTimePart parts)
        {
            WaitCursor.Show();
            using (var frm = new frmPickDateTime(this, criteria, parts))
            {
                if (location.HasValue)
                {
                    frm.StartPosition = FormStartPosition.Manual;
                    frm.Location = location.Value;
                }
                return DialogResult = frm.ShowDialog(Form.ActiveForm);
            }
        }

        #endregion

        #region Input

        /// <summary>
        /// Asks for input in the given controls, under the title, instruction and image; the
        /// callback, when set, checks the input on OK and can keep the dialog open.
        /// </summary>
        public DialogResult ShowInput(Control[] controls, string title, string instruction, Image image = null, IWin32Window owner = null)
        {
            WaitCursor.Show();
            if (owner is null)
                owner = Form.ActiveForm;
            using (var frm = new frmInput(this, controls, title, instruction, image))
                return DialogResult = frm.ShowDialog(owner);
        }

        #endregion

        #region Store

        /// <summary>
        /// Saves the object's persistence data into its store under the name, with the name and
        /// description put on the data, and selects it. Fails (false) when the object gives no
        /// data, the name is taken and overwrite is off, or the store can't write.
        /// </summary>
        public bool SaveToStore(IPersistenceStore persistable, string name, string description, bool overwrite)
        {
            if (!persistable.HasStore)
                return false;
            var store = persistable.Store;
            if (!overwrite && store.FileExists(name))
                return false;
            if (!(persistable.GetPersistenceData() is StoreData data))
                return false;
            data.Name = name;
            data.Description = description;
            if (!store.WriteSerialized(name, data, typeof(StoreData)))
                return false;
            SelStoreData = data;
            OnStore?.Invoke(this, new ExecutionEventArgs(data, ExecutionMethod.Updated));
            return true;
        }

        /// <summary>
        /// Raised when SaveToStore has written an object's data into its store (the item is the
        /// StoreData), so views of stored items can refresh.
        /// </summary>
        public event ExecutionEventHandler OnStore;

        #endregion

        #region Cron Rule Report

        /// <summary>
        /// Raised by the cron rule dialog's Report button with the rule being edited; the button
        /// shows only when a handler is attached.
        /// </summary>
        public event ExecutionEventHandler OnCronRuleReport;

        protected internal bool HasOnCronRuleReport => OnCronRuleReport != null;

        protected internal void RaiseOnCronRuleReport(ExecutionEventArgs e)
            => OnCronRuleReport?.Invoke(this, e);

        #endregion

        #region CommonDialog Methods

        /// <summary>
        /// Clears the selections as well as the base dialog state.
        /// </summary>
        public new void Reset()
        {
            SelStartDate = default;
            SelEndDate = default;
            SelRangeUri = null;
            SelStoreData = null;
            SelSortOrder = null;
            SelSelectionRules = null;
            SelSelectionOptions = default;
            SelCronRule = null;
            SelRelativeRule = null;
            SelEnumerations = null;
            TextToTable = null;
            base.Reset();
        }

        public new DialogResult DialogResult
        {
            get => base.DialogResult;
            protected internal set => base.DialogResult = value;
        }

        #endregion
    }
}
