/*
 * Shows a calendar viewer in which two drop-down lists pick a quoting calendar and a rollover or
 * holiday calendar, and the embedded calendar view navigates to that pair. A selection can come
 * from the user, from a passed or dropped URI, from a property list, or from the view's own action
 * event, and each path ends in ShowCalendar(CalendarInfo, CalendarInfo), which also enables the
 * copy, export and report items to match what the view holds. The _ByCode flag is raised while
 * code changes combo selections, so the shared selection handler does not navigate again.
 * Initialize stores the TypesManager that tracking subscribes to, so it has to run before
 * Connected or EnableTracking.
 */
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Ide
    {
    internal partial class frmCalendarView : Form
        {
        public frmCalendarView()
            {
            this.InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and DoubleBuffer let the Paint handler draw the
            // background and border without flicker, and ResizeRedraw repaints that border
            // whenever the form is resized.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            }

        /// <summary>
        /// True while code sets combo selections; cmbQuoting_SelectedIndexChanged skips
        /// ShowCalendar while it is set.
        /// </summary>
        private bool _ByCode;

        /// <summary>
        /// Accepts a calendar-type URI, a model URI or a sequence of property items, and fills in
        /// the codes for the two combos. Any other context leaves both codes null.
        /// </summary>
        public void ShowCalendar(object context)
            {
            using (new WaitCursor())
                {
                string quoting = null;
                string rollover = null;

                if (context is string uri && UriBase.IsUri(uri))
                    {
                    // The first fragment is the calendar code, and its base type picks the slot:
                    // Quoting fills the quoting slot, while Rollover and Holiday both fill the
                    // rollover slot.
                    if (UriBase.IsCalendarTypeUri(uri))
                        {
                        string f = UriBase.GetFragment(uri, 0);
                        switch (CalendarInfo.GetCalendar(f).BaseType)
                            {
                            case CalendarBaseType.Quoting:
                                quoting = f;
                                break;
                            case CalendarBaseType.Rollover:
                            case CalendarBaseType.Holiday:
                                rollover = f;
                                break;
                            }
                        }

                    else if (UriBase.IsModelUri(uri))
                        {
                        // A model URI is turned into its calendar properties and handled again
                        // through the property-item branch.
                        ShowCalendar((object)MyApp.API.GetCalendarProperties(uri));
                        return;
                        }
                    }

                else if (context is IEnumerable<IReadOnlyBasePropertyItem>)
                    {
                    var items = ((IEnumerable<IReadOnlyBasePropertyItem>)context).ToArray();
                    // A holcal value takes precedence over quotecal for the quoting slot; when
                    // neither is present, quoting stays null.
                    quoting = items.GetValue("holcal", (string)null, true) ?? items.GetValue("quotecal", (string)null, true);
                    rollover = items.GetValue("rollcal", (string)null, true);
                    }

                // The selection changes below must not fire a navigation of their own; navigation
                // happens once, at the end, with the looked-up calendars.
                _ByCode = true;
                var mq = CalendarInfo.GetCalendar(quoting);
                if (mq.IsValid)
                    {
                    this.cmbQuoting.SelectByData(mq.Code);
                    }
                else
                    {
                    // Index 0 is the blank entry that LoadCalendars always puts first.
                    this.cmbQuoting.SelectedIndex = 0;
                    }

                var mr = CalendarInfo.GetCalendar(rollover);
                if (mr.IsValid)
                    {
                    this.cmbRollover.SelectByData(mr.Code);
                    }
                else
                    {
                    this.cmbRollover.SelectedIndex = 0;
                    }
                _ByCode = false;
                this.ShowCalendar(mq, mr);
                }
            }

        /// <summary>
        /// Rebuilds the calendar pair from the current combo selections. Index 0, the blank entry,
        /// and -1, no selection, both keep the freshly constructed CalendarInfo.
        /// </summary>
        private void ShowCalendar()
            {
            using (new WaitCursor())
                {
                CalendarInfo quoting = new CalendarInfo(), rollover = new CalendarInfo();
                if (cmbQuoting.SelectedIndex > 0)
                    {
                    quoting = CalendarInfo.GetCalendar(cmbQuoting.GetSelData((string)null));
                    }
                if (cmbRollover.SelectedIndex > 0)
                    {
                    rollover = CalendarInfo.GetCalendar(cmbRollover.GetSelData((string)null));
                    }
                this.ShowCalendar(quoting, rollover);
                }
            }

        /// <summary>
        /// Navigates the view when at least one calendar is valid. Otherwise it resets both combos
        /// to the blank entry under _ByCode and navigates with no calendars. The menu items are
        /// then enabled from what the view reports, so their state follows every navigation.
        /// </summary>
        private void ShowCalendar(CalendarInfo quoting, CalendarInfo rollover)
            {
            using (new WaitCursor())
                {
                if (quoting.IsValid || rollover.IsValid)
                    {
                    CalendarView1.Navigate(quoting, rollover);
                    }
                else
                    {
                    _ByCode = true;
                    this.cmbQuoting.SelectedIndex = 0;
                    this.cmbRollover.SelectedIndex = 0;
                    this.CalendarView1.Navigate();
                    _ByCode = false;
                    }
                this.tbCopyHoliday.Enabled = CalendarView1.HasHolidayIndexes;
                this.tbExportHoliday.Enabled = CalendarView1.HasHolidayIndexes;
                this.tbCopyRollover.Enabled = CalendarView1.HasRolloverIndexes;
                this.tbExportRollover.Enabled = CalendarView1.HasRolloverIndexes;
                this.tbCopyRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
                this.tbExportRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
                this.tbReportRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
                }
            }

        public void Connected()
            {
            // Clearing first drops any selection, so the LoadCalendars that follows has nothing to
            // restore and starts with both lists unselected.
            ClearCalendars();
            LoadCalendars();
            tbReport.Enabled = true;
            EnableTracking();
            }

        /// <summary>
        /// With silent set, only the report button and tracking are turned off. Otherwise the lists
        /// are rebuilt as well.
        /// </summary>
        public void Disconnected(bool silent)
            {
            tbReport.Enabled = false;
            DisableTracking();
            if (silent)
                {
                return;
                }
            // Set before clearing so that any selection change the clear raises is ignored;
            // LoadCalendars resets it to false at its end.
            _ByCode = true;
            ClearCalendars();
            LoadCalendars();
            }

        public void EnableTracking()
            {
            // Each call adds one more handler, so two calls without a DisableTracking in between
            // make each calendar-type event reload the lists twice.
            _Types.OnCalendarType += Sync_OnCalendarType;
            }

        public void DisableTracking()
            {
            _Types.OnCalendarType -= Sync_OnCalendarType;
            }

        /// <summary>
        /// Rebuilds both lists from CalendarInfo.Calendars. It remembers the selected codes, puts a
        /// blank entry first, skips the code "default" (ignoring case), sorts each calendar by base
        /// type, and then restores the earlier selections by code.
        /// </summary>
        private void LoadCalendars()
            {
            var currentQuoting = cmbQuoting.SelectedItem != null ? cmbQuoting.GetSelData((string)null) : null;
            var currentRollover = cmbRollover.SelectedItem != null ? cmbRollover.GetSelData((string)null) : null;

            // These numbers are only initial capacities; the lists grow past them as needed.
            List<object> qCals = new List<object>(100);
            List<object> rCals = new List<object>(50);
            _ByCode = true;
            cmbQuoting.Items.Clear();
            qCals.Add(new ItemData("", 0));
            cmbRollover.Items.Clear();
            rCals.Add(new ItemData("", 0));

            foreach (CalendarInfo cal in CalendarInfo.Calendars.Where(info => !info.Code.Equals("default", StringComparison.OrdinalIgnoreCase)))
                {
                switch (cal.BaseType)
                    {
                    case CalendarBaseType.Quoting:
                        // The display text comes from name and code through the "{0} ({1})"
                        // format, and the item data is the code that SelectByData and GetSelData
                        // match on.
                        qCals.Add(new ItemData(BaseGlobals.GetDisplayName(cal.Name, cal.Code, "{0} ({1})"), cal.Code));
                        break;
                    case CalendarBaseType.Rollover:
                    case CalendarBaseType.Holiday:
                        rCals.Add(new ItemData(BaseGlobals.GetDisplayName(cal.Name, cal.Code, "{0} ({1})"), cal.Code));
                        break;
                    }
                }

            cmbQuoting.Items.AddRange(qCals.ToArray());
            cmbQuoting.AutoSizeDropDownList();
            cmbRollover.Items.AddRange(rCals.ToArray());
            cmbRollover.AutoSizeDropDownList();

            // See if we should re-select the item
            if (currentQuoting != null)
                {
                cmbQuoting.SelectByData(currentQuoting);
                }
            if (currentRollover != null)
                {
                cmbRollover.SelectByData(currentRollover);
                }
            _ByCode = false;
            // The first load, the one run by Initialize, skips ShowCalendar because Initialize has
            // already navigated with no calendars; later loads redraw with the restored selection.
            if (!_Initial)
                {
                ShowCalendar();
                }
            _Initial = false;
            }

        private bool _Initial = true;
        /// <summary>
        /// Only empties the item lists, which also loses the current selection.
        /// </summary>
        private void ClearCalendars()
            {
            cmbQuoting.Items.Clear();
            cmbRollover.Items.Clear();
            }

        private void Sync_OnCalendarType(object sender, ExecutionEventArgs e)
            {
            // Raised by the TypesManager while tracking is on, so that calendar-type changes
            // refill both lists.
            LoadCalendars();
            }

        /// <summary>
        /// Shared by both combos; a user change to either one re-reads both selections.
        /// </summary>
        private void cmbQuoting_SelectedIndexChanged(object sender, EventArgs e)
            {
            if (!_ByCode)
                {
                ShowCalendar();
                }
            }

        /// <summary>
        /// Handles every toolbar button and menu item by comparing the sender. Each split-button
        /// face does the same as its first menu entry, quoting indexes, except the report face,
        /// which shows the general report. A sender that matches none of them does nothing.
        /// </summary>
        private void tbCopyIndexes_ButtonClick(object sender, EventArgs e)
            {
            if (sender.Equals(tbCopyIndexes) || sender.Equals(tbCopyQuoting))
                {
                CalendarView1.CopyQuotingIndexes();
                }
            else if (sender.Equals(tbCopyHoliday))
                {
                CalendarView1.CopyHolidayIndexes();
                }
            else if (sender.Equals(tbCopyRollover))
                {
                CalendarView1.CopyRolloverIndexes();
                }
            else if (sender.Equals(tbCopyRolloverExpiries))
                {
                CalendarView1.CopyRolloverExpires();
                }
            else if (sender.Equals(tbExportIndexes) || sender.Equals(tbExportQuoting))
                {
                CalendarView1.ExportQuotingIndexes();
                }
            else if (sender.Equals(tbExportHoliday))
                {
                CalendarView1.ExportHolidayIndexes();
                }
            else if (sender.Equals(tbExportRollover))
                {
                CalendarView1.ExportRolloverIndexes();
                }
            else if (sender.Equals(tbExportRolloverExpiries))
                {
                CalendarView1.ExportRolloverExpires();
                }
            else if (sender.Equals(tbReport))
                {
                CalendarView1.ShowReport();
                }
            else if (sender.Equals(tbReportRolloverExpiries))
                {
                CalendarView1.ShowExpiresReport();
                }
            else if (sender.Equals(tbPreview))
                {
                CalendarView1.PrintPreview();
                }
            else if (sender.Equals(tbPrint))
                {
                CalendarView1.Print();
                }
            }

        /// <summary>
        /// Looks for a collection of strings first, then a string array, then a single string. From
        /// a collection it takes the first entry that is a calendar-type or model URI, and that URI
        /// is handed to ShowCalendar(object).
        /// </summary>
        private void frmCalendarView_DragDrop(object sender, DragEventArgs e)
            {
            string list = null;
            if (e.Data.GetDataPresent(typeof(StringCollection)) || e.Data.GetDataPresent(typeof(string[])))
                {
                StringCollection coll = null;
                if (e.Data.GetDataPresent(typeof(StringCollection)))
                    {
                    coll = (StringCollection)e.Data.GetData(typeof(StringCollection));
                    }
                else if (e.Data.GetDataPresent(typeof(string[])))
                    {
                    coll = new StringCollection((string[])e.Data.GetData(typeof(string[])));
                    }
                if (coll != null)
                    {
                    list = coll.FirstOrDefault(sv => UriBase.IsCalendarTypeUri(sv) || UriBase.IsModelUri(sv));
                    }
                }
            else if (e.Data.GetDataPresent(typeof(string)))
                {
                string sval = (string)e.Data.GetData(typeof(string));
                if (UriBase.IsCalendarTypeUri(sval) || UriBase.IsModelUri(sval))
                    {
                    list = sval;
                    }
                }
            if (list != null)
                {
                ShowCalendar((object)list);
                }
            }

        /// <summary>
        /// Sets Copy only when the dragged data holds a calendar-type or model URI; otherwise
        /// Effect is left unchanged.
        /// </summary>
        private void frmCalendarView_DragOver(object sender, DragEventArgs e)
            {
            if (e.Data.GetDataPresent(typeof(StringCollection)) || e.Data.GetDataPresent(typeof(string[])))
                {
                StringCollection coll = null;
                if (e.Data.GetDataPresent(typeof(StringCollection)))
                    {
                    coll = (StringCollection)e.Data.GetData(typeof(StringCollection));
                    }
                else if (e.Data.GetDataPresent(typeof(string[])))
                    {
                    coll = new StringCollection((string[])e.Data.GetData(typeof(string[])));
                    }
                if ((coll != null && UriBase.ContainsCalendarTypeUris(coll)) || UriBase.ContainsModelUris(coll))
                    {
                    e.Effect = DragDropEffects.Copy;
                    }
                }
            else if (e.Data.GetDataPresent(typeof(string)))
                {
                string sval = (string)e.Data.GetData(DataFormats.Text);
                if (UriBase.IsCalendarTypeUri(sval) || UriBase.IsModelUri(sval))
                    {
                    e.Effect = DragDropEffects.Copy;
                    }
                }
            }

        /// <summary>
        /// Actions raised inside the view arrive as strings and go back through the URI handling,
        /// so the combos follow the view.
        /// </summary>
        private void CalendarViewExt1_OnAction(object sender, ExecutionEventArgs e)
            {
            ShowCalendar((object)e.ItemAsString);
            }

        private TypesManager _Types;
        /// <summary>
        /// Applies the theme, sets the toolbar images and computes the border colour, then stores
        /// the types manager and initializes the view with it. It navigates blank and then runs the
        /// first LoadCalendars, which does not navigate again.
        /// </summary>
        public void Initialize(TypesManager types)
            {
            this.SuspendLayout();
            SettingsManager.ApplyTheme(this);
            Logger.Add("Initializing Calendar Viewer...");
            tbCopyIndexes.Image = GlobalResources.LoadGlbResImage(754);
            tbExportIndexes.Image = GlobalResources.LoadGlbResImage(558);
            tbReport.Image = GlobalResources.LoadGlbResImage(512);
            tbPreview.Image = GlobalResources.LoadGlbResImage(505);
            tbPrint.Image = GlobalResources.LoadGlbResImage(506);
            // Computes _BorderClr here so the first paint already has it.
            frmCalendarView_SystemColorsChanged(this, EventArgs.Empty);
            _Types = types;
            this.CalendarView1.Initialize(_Types);
            this.ResumeLayout();
            this.CalendarView1.Navigate();
            this.LoadCalendars();
            }

        /// <summary>
        /// Clears the client area and draws a one-pixel border. The rectangle is shrunk by one
        /// because DrawRectangle covers width + 1 pixels, so a 228 × 333 client gives a 227 × 332
        /// rectangle whose edges fall on the last column and row. Exceptions while painting are
        /// swallowed.
        /// </summary>
        private void frmCalendarView_Paint(object sender, PaintEventArgs e)
            {
            try
                {
                Rectangle rc = this.ClientRectangle;
                rc.Height -= 1;
                rc.Width -= 1;
                e.Graphics.Clear(SystemColors.Window);
                e.Graphics.DrawRectangle(new Pen(_BorderClr), rc);
                }
            catch { }
            }

        /// <summary>
        /// The themed border colour read from this window's handle; it is refreshed whenever the
        /// system colours change.
        /// </summary>
        Color _BorderClr;
        private void frmCalendarView_SystemColorsChanged(object sender, EventArgs e)
            {
            _BorderClr = WinGlobals.GetThemedBorderColor(this.Handle);
            }
        }
}
