/*
 * Tool window that lets the user pick a quoting calendar and a rollover calendar and shows them
 * together in the embedded calendar view control. Callers pass a context object to the public
 * ShowCalendar. Dropped URIs and the view's own OnAction event reach the same method. Each path
 * turns its input into up to two calendar codes, selects them in the two combo boxes and then
 * navigates the view. The shared _ByCode flag keeps the combo change handler quiet while code
 * changes the selection. Initialize fills the lists first; Connected and Disconnected later
 * rebuild them and attach or detach the manager's calendar-type event, which also triggers a
 * rebuild.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using Ixbetia;
using Ixbetia.WinAGL;
using Ixbetia.WinACL;

using ObteTo.Gcb.API;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

using gdm = ObteTo.Gdm.UI;


namespace ObteTo.Gcb.Ide
{
	/// <summary>
	/// Tool window showing the quoting and rollover calendars
	/// </summary>
	#region frmCalendarView ...
	internal class frmCalendarView : System.Windows.Forms.Form
	{
		#region pvt fields & cotr ...
		/// <summary>
		/// Themed border colour painted around the client area; refreshed by the
		/// SystemColorsChanged handler.
		/// </summary>
		private System.Drawing.Color _BorderClr;
		/// <summary>
		/// While true, combo SelectedIndexChanged events come from code rather than the user and
		/// must not trigger a redraw.
		/// </summary>
		private bool _ByCode = false;
		/// <summary>
		/// True until the first LoadCalendars call finishes, so that call fills the combos without
		/// navigating the view.
		/// </summary>
		private bool _Initial = true;

		public
		frmCalendarView()
		{
			this.InitializeComponent();

			// The form paints its own background and border in the Paint handler, so user painting
			// and double buffering are turned on to avoid flicker on resize.
			this.SetStyle(
						ControlStyles.UserPaint |
						ControlStyles.ResizeRedraw |
						ControlStyles.AllPaintingInWmPaint |
						ControlStyles.DoubleBuffer,
						true);
		}

		#endregion
		#region pub methods ...

		/// <summary>
		/// Accepts a calendar URI, a curve or curve-definition URI, a ProductInfo, a
		/// CurveDefinitionInfo or a property list, and leaves both codes null for any other input.
		/// </summary>
		public
		void ShowCalendar(object context)
		{
			using (new WaitCursor())
			{
				string qc_code = null, rc_code = null;

				if (context is string)
				{
					if (UriBase.IsUri((string)context))
					{
						string uri = (string)context;

						// A calendar URI fills only one slot, chosen by base type; a Holiday code
						// goes to quoting and a Rollover code to rollover, while other base types
						// leave both slots null.
						if (UriBase.IsCalendarTypeUri(uri))
						{
							string cd_code = UriBase.GetFragment(uri, 0);

							switch (CalendarInfo.GetCalendar(cd_code).BaseType)
							{
								case CalendarBaseType.Holiday:
									qc_code = cd_code;
									break;

								case CalendarBaseType.Rollover:
									rc_code = cd_code;
									break;
							}
						}
						else if (UriBase.IsCurveDefinitionUri(uri) ||
							UriBase.IsCurveUri(uri))
						{
							// A curve URI is rewritten to its curve-definition form so both URI
							// kinds are looked up the same way.
							CurveDefinitionInfo cdef = MyApp.Manager.CurveDefinitions
								.Find(UriBase.ReplacePrefix(uri, "curvedefinition"));

							// An unknown definition ends the call with the current selection
							// unchanged; the using block still restores the cursor.
							if (cdef == null) return;

							qc_code = cdef.HolidayCalendar;
							rc_code = cdef.RolloverCalendar;
						}
					}
				}
				else if (context is ProductInfo)
				{
					qc_code = ((ProductInfo)context).HolidayCalendar;
					rc_code = ((ProductInfo)context).RolloverCalendar;
				}
				else if (context is CurveDefinitionInfo)
				{
					qc_code = ((CurveDefinitionInfo)context).HolidayCalendar;
					rc_code = ((CurveDefinitionInfo)context).RolloverCalendar;
				}
				else if (context is IEnumerable<IReadOnlyBasePropertyItem>)
				{
					IReadOnlyBasePropertyItem[] props
						= ((IEnumerable<IReadOnlyBasePropertyItem>)context).ToArray();

					// The holcal property wins and quotecal is only a fallback, so a list with
					// both shows the holcal calendar.
					qc_code = props.GetValue("holcal", null, true) ?? props.GetValue("quotecal", null, true);
					rc_code = props.GetValue("rollcal", null, true);
				}

				_ByCode = true;

				// A code that does not resolve to a valid calendar, including null, selects the
				// blank entry at index 0.
				CalendarInfo qcal = CalendarInfo.GetCalendar(qc_code);
				if (qcal.IsValid)
				{
					cmbQuoting.SelectByData(qcal.Code, true);
				}
				else
				{
					cmbQuoting.SelectedIndex = 0;
				}

				CalendarInfo rcal = CalendarInfo.GetCalendar(rc_code);
				if (rcal.IsValid)
				{
					cmbRollover.SelectByData(rcal.Code, true);
				}
				else
				{
					cmbRollover.SelectedIndex = 0;
				}

				_ByCode = false;

				// Navigating with the resolved objects directly means no combo change event is
				// needed to refresh the view.
				this.ShowCalendar(qcal, rcal);
			}
			_ByCode = false;
		}

		private
		void ShowCalendar()
		{
			using (new WaitCursor())
			{
				CalendarInfo qcalendar = new CalendarInfo();
				CalendarInfo rcalendar = new CalendarInfo();

				// Index 0 is the blank entry, so that slot keeps a default-constructed
				// CalendarInfo.
				if (cmbQuoting.SelectedIndex > 0)
				{
					qcalendar = CalendarInfo.GetCalendar(cmbQuoting.GetSelData<string>());
				}
				if (cmbRollover.SelectedIndex > 0)
				{
					rcalendar = CalendarInfo.GetCalendar(cmbRollover.GetSelData<string>());
				}

				this.ShowCalendar(qcalendar, rcalendar);
			}
		}

		private
		void ShowCalendar(CalendarInfo quoting, CalendarInfo rollover)
		{
			using (new WaitCursor())
			{
				// When neither calendar is valid, both combos are reset to blank under _ByCode and
				// the view is navigated with no calendars.
				if (quoting.IsValid || rollover.IsValid)
				{
					this.CalendarView1.Navigate(quoting, rollover);
				}
				else
				{
					_ByCode = true;
					cmbQuoting.SelectedIndex = 0;
					cmbRollover.SelectedIndex = 0;
					this.CalendarView1.Navigate();
					_ByCode = false;
				}
				// Copy, export and report items follow what the view now holds, so they are
				// refreshed after both branches.
				tbCopyHoliday.Enabled = CalendarView1.HasHolidayIndexes;
				tbExportHoliday.Enabled = CalendarView1.HasHolidayIndexes;

				tbCopyRollover.Enabled = CalendarView1.HasRolloverIndexes;
				tbExportRollover.Enabled = CalendarView1.HasRolloverIndexes;

				tbCopyRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
				tbExportRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;
				tbReportRolloverExpiries.Enabled = CalendarView1.HasRolloverExpires;

			}
		}
		#endregion
		#region public methods ...

		public
		void Connected()
		{
			// The lists are cleared and rebuilt from the current calendar set, then tracking
			// starts so later calendar-type changes rebuild them again.
			this.ClearCalendars();
			this.LoadCalendars();

			this.tbReport.Enabled = true;

			this.EnableTracking();
		}

		public
		void Disconnected(bool silent)
		{
			this.tbReport.Enabled = false;

			this.DisableTracking();

			// A silent disconnect only disables the report and stops tracking, leaving the combos
			// and view as they were.
			if (silent) return;

			_ByCode = true;
			this.ClearCalendars();
			this.LoadCalendars();
		}

		public
		void EnableTracking()
		{
			// Each call adds one handler, so calls need to be paired with DisableTracking to avoid
			// rebuilding the lists twice per event.
			MyApp.Manager.OnCalendarType
				+= new ExecutionEventHandler(this.Sync_OnCalendarType);
		}

		public
		void DisableTracking()
		{
			// Removal works with a new delegate because delegates compare equal when target and
			// method match.
			MyApp.Manager.OnCalendarType
				-= new ExecutionEventHandler(this.Sync_OnCalendarType);
		}

		#endregion
		#region prv methods ...

		/// <summary>
		/// Rebuilds both combos and keeps the user's selection where that code still exists.
		/// </summary>
		private
		void LoadCalendars()
		{
			string prev_qcal = cmbQuoting.GetSelData<string>();
			string prev_rcal = cmbRollover.GetSelData<string>();

			var qitems = new List<object>(100);
			var ritems = new List<object>(50);

			_ByCode = true;

			// Each list starts with a blank ItemData at index 0, which the rest of the form reads
			// as no calendar selected.
			this.cmbQuoting.Items.Clear(); qitems.Add(new ItemData("", 0));
			this.cmbRollover.Items.Clear(); ritems.Add(new ItemData("", 0));

			// The calendar coded "Default" is skipped, with case ignored when comparing the code.
			foreach (CalendarInfo cinfo in CalendarInfo.Calendars
				.Where(info => !info.Code.Equals("Default", StringComparison.OrdinalIgnoreCase)))
			{
				switch (cinfo.BaseType)
				{
					// Standard and Holiday calendars both go to the quoting list, formatted as
					// name followed by code in brackets.
					case CalendarBaseType.Standard:
						qitems.Add(
							new ItemData(
								BaseGlobals.GetDisplayName(cinfo.Name, cinfo.Code, "{0} ({1})"),
								cinfo.Code));
						break;

					case CalendarBaseType.Holiday:
						qitems.Add(
							new ItemData(
								BaseGlobals.GetDisplayName(cinfo.Name, cinfo.Code, "{0} ({1})"),
								cinfo.Code));
						break;

					// ExpiryCycle, ExpiryDates and ExpiryRules have no counterpart in 013's
					// CalendarBaseType.
					case CalendarBaseType.Rollover:

						ritems.Add(
							new ItemData(
								BaseGlobals.GetDisplayName(cinfo.Name, cinfo.Code, "{0} ({1})"),
								cinfo.Code));
						break;
				}
			}

			this.cmbQuoting.Items.AddRange(qitems.ToArray());
			this.cmbQuoting.AutoSizeDropDownList();

			this.cmbRollover.Items.AddRange(ritems.ToArray());
			this.cmbRollover.AutoSizeDropDownList();

			// A previous code that no longer exists leaves the selection to SelectByData.
			if (prev_qcal != null)
				this.cmbQuoting.SelectByData(prev_qcal, true);
			if (prev_rcal != null)
				this.cmbRollover.SelectByData(prev_rcal, true);

			_ByCode = false;

			// Every rebuild after the first redraws the view, since the selection may have
			// changed.
			if (!_Initial) this.ShowCalendar();
			_Initial = false;
		}

		private
		void ClearCalendars()
		{
			cmbQuoting.Items.Clear();
			cmbRollover.Items.Clear();
		}

		#endregion
		#region event handlers ...

		/// <summary>
		/// Raised by the manager when calendar types change; only attached between EnableTracking
		/// and DisableTracking.
		/// </summary>
		private
		void Sync_OnCalendarType(object sender, ExecutionEventArgs e)
		{
			this.LoadCalendars();
		}

		/// <summary>
		/// Shared by both combos; a user change in either redraws the view from both current
		/// selections.
		/// </summary>
		private
		void cmbQuoting_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_ByCode) return;

			this.ShowCalendar();
		}

		/// <summary>
		/// One handler serves every toolbar item and picks the action by comparing sender. Clicking
		/// the main part of a copy or export split button acts on the quoting indexes.
		/// </summary>
		private
		void tbCopyIndexes_ButtonClick(object sender, EventArgs e)
		{
			if (sender.Equals(tbCopyIndexes) || sender.Equals(tbCopyQuoting))
				CalendarView1.CopyQuotingIndexes();
			else if (sender.Equals(tbCopyHoliday))
				CalendarView1.CopyHolidayIndexes();
			else if (sender.Equals(tbCopyRollover))
				CalendarView1.CopyRolloverIndexes();
			else if (sender.Equals(tbCopyRolloverExpiries))
				CalendarView1.CopyRolloverExpires();

			else if (sender.Equals(tbExportIndexes) || sender.Equals(tbExportQuoting))
				CalendarView1.ExportQuotingIndexes();
			else if (sender.Equals(tbExportHoliday))
				CalendarView1.ExportHolidayIndexes();
			else if (sender.Equals(tbExportRollover))
				CalendarView1.ExportRolloverIndexes();
			else if (sender.Equals(tbExportRolloverExpiries))
				CalendarView1.ExportRolloverExpires();

			else if (sender.Equals(tbReport))
				CalendarView1.ShowReport();
			else if (sender.Equals(tbReportRolloverExpiries))
				CalendarView1.ShowExpiresReport();

			else if (sender.Equals(tbPreview))
				CalendarView1.PrintPreview();
			else if (sender.Equals(tbPrint))
				CalendarView1.Print();
		}

		/// <summary>
		/// Takes the first string in a collection or array that is a calendar, curve-definition or
		/// curve URI, or a single string of those kinds, and shows it.
		/// </summary>
		private
		void frmCalendarView_DragDrop(object sender, DragEventArgs e)
		{
			string uri = null;

			if (e.Data.GetDataPresent(typeof(StringCollection))
				|| e.Data.GetDataPresent(typeof(string[])))
			{
				StringCollection svs = null;

				if (e.Data.GetDataPresent(typeof(StringCollection)))
				{
					svs = (StringCollection)e.Data.GetData(typeof(StringCollection));
				}
				else if (e.Data.GetDataPresent(typeof(string[])))
				{
					svs = new StringCollection((string[])e.Data.GetData(typeof(string[])));
				}

				if (svs != null)
				{
					uri = svs.FirstOrDefault(sv => UriBase.IsCalendarTypeUri(sv)
						|| UriBase.IsCurveDefinitionUri(sv)
						|| UriBase.IsCurveUri(sv));
				}
			}
			else if (e.Data.GetDataPresent(typeof(string)))
			{
				string sv = (string)e.Data.GetData(typeof(string));

				if (UriBase.IsCalendarTypeUri(sv)
					|| UriBase.IsCurveDefinitionUri(sv)
					|| UriBase.IsCurveUri(sv))
				{
					uri = sv;
				}
			}

			if (uri != null) this.ShowCalendar(uri);
		}

		private
		void frmCalendarView_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(StringCollection))
				|| e.Data.GetDataPresent(typeof(string[])))
			{
				StringCollection svs = null;

				if (e.Data.GetDataPresent(typeof(StringCollection)))
				{
					svs = (StringCollection)e.Data.GetData(typeof(StringCollection));
				}
				else if (e.Data.GetDataPresent(typeof(string[])))
				{
					svs = new StringCollection((string[])e.Data.GetData(typeof(string[])));
				}

				// The copy effect is only set for accepted data, so anything else keeps the
				// default effect and is refused.
				if ((svs != null && UriBase.ContainsCalendarTypeUris(svs))
					|| UriBase.ContainsCurveDefinitionUris(svs))
				{
					e.Effect = DragDropEffects.Copy;
				}
				return;
			}

			if (e.Data.GetDataPresent(typeof(string)))
			{
				// The single-string value is read as text format after checking for the string
				// type.
				string sv = (string)e.Data.GetData(DataFormats.Text);

				if (UriBase.IsCalendarTypeUri(sv) || UriBase.IsCurveDefinitionUri(sv) || UriBase.IsCurveUri(sv))
				{
					e.Effect = DragDropEffects.Copy;
				}
				return;
			}
		}

		private
		void CalendarViewExt1_OnAction(
			object sender, ExecutionEventArgs e)
		{
			// Items the view raises are passed back as strings through the same context resolution
			// as a dropped URI.
			this.ShowCalendar(e.ItemAsString);
		}

		#endregion

		#region Initialization methods ...

		/// <summary>
		/// Must run before Connected. It themes the form, sets toolbar images, caches the border
		/// colour, binds the view to the manager and shows an empty view before the first list
		/// load.
		/// </summary>
		public
		void Initialize()
		{
			Logger.Add("Initializing Calendar Viewer...");

			SettingsManager.ApplyTheme(this);

			tbCopyIndexes.Image = GlobalResources.LoadGlbResImage(754, ImageSize.Size16);
			tbExportIndexes.Image = GlobalResources.LoadGlbResImage(558, ImageSize.Size16);
			tbReport.Image = GlobalResources.LoadGlbResImage(512, ImageSize.Size16);
			tbPreview.Image = GlobalResources.LoadGlbResImage(505, ImageSize.Size16);
			tbPrint.Image = GlobalResources.LoadGlbResImage(506, ImageSize.Size16);

			this.frmCalendarView_SystemColorsChanged(this, EventArgs.Empty);

			CalendarView1.Initialize(MyApp.Manager);
			CalendarView1.Navigate();

			this.LoadCalendars();
		}

		private
		void frmCalendarView_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				// DrawRectangle draws one pixel beyond width and height, so both shrink by one to
				// keep the border inside the client area.
				Rectangle rc = this.ClientRectangle;
				rc.Height -= 1; rc.Width -= 1;

				e.Graphics.Clear(System.Drawing.SystemColors.Window);
				e.Graphics.DrawRectangle(new Pen(_BorderClr), rc);
			}
			catch { }
		}

		private
		void frmCalendarView_SystemColorsChanged(object sender, EventArgs e)
		{
			// Uses the window handle, so the colour is read once the handle exists.
			_BorderClr = WinGlobals.GetThemedBorderColor(this.Handle);
		}
		#endregion

		#region designer ...

		private System.ComponentModel.IContainer components = null;

		internal System.Windows.Forms.ToolStripSplitButton tbCopyIndexes;
		internal System.Windows.Forms.ToolStripMenuItem tbCopyQuoting;
		internal System.Windows.Forms.ToolStripMenuItem tbCopyRollover;
		internal System.Windows.Forms.ToolStripSplitButton tbExportIndexes;
		internal System.Windows.Forms.ToolStripMenuItem tbExportQuoting;
		internal System.Windows.Forms.ToolStripMenuItem tbExportRollover;
		internal System.Windows.Forms.ToolStripMenuItem tbCopyHoliday;
		internal System.Windows.Forms.ToolStripMenuItem tbExportHoliday;
		internal System.Windows.Forms.ToolStripButton tbPreview;
		internal System.Windows.Forms.ToolStripButton tbPrint;
		/// <summary>
		/// Both combos hold ItemData entries whose data is the calendar code, with a blank entry
		/// first.
		/// </summary>
		internal System.Windows.Forms.ComboBox cmbQuoting;
		internal System.Windows.Forms.ComboBox cmbRollover;
		internal ObteTo.Gcb.Extensibility.CalendarViewExt CalendarView1;
		internal System.Windows.Forms.ToolStripSeparator tbSep3;
		internal System.Windows.Forms.ToolStripMenuItem tbCopyRolloverExpiries;
		internal System.Windows.Forms.ToolStripSeparator tbSep4;
		internal System.Windows.Forms.ToolStripMenuItem tbExportRolloverExpiries;
		internal System.Windows.Forms.ToolStripSplitButton tbReport;
		internal System.Windows.Forms.ToolStripMenuItem tbReportRolloverExpiries;
		internal System.Windows.Forms.ToolStrip tsCalCmds;
		internal System.Windows.Forms.ToolStripSeparator tbSep1;
		internal System.Windows.Forms.ToolStripSeparator tbSep2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Panel pnlCalCmds;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Panel pnlBase;

		/// <summary>
		/// Disposes designer components before the base form releases its own resources.
		/// </summary>
		protected override
		void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Builds the toolbar, combos, labels and calendar view, and routes every toolbar item to
		/// one shared click handler. The report button starts hidden and disabled, and the form
		/// accepts drops.
		/// </summary>
		private
		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources
				= new System.ComponentModel.ComponentResourceManager(typeof(frmCalendarView));

			this.tsCalCmds = new System.Windows.Forms.ToolStrip();
			this.tbCopyIndexes = new System.Windows.Forms.ToolStripSplitButton();
			this.tbCopyQuoting = new System.Windows.Forms.ToolStripMenuItem();
			this.tbCopyHoliday = new System.Windows.Forms.ToolStripMenuItem();
			this.tbCopyRollover = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSep3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbCopyRolloverExpiries = new System.Windows.Forms.ToolStripMenuItem();
			this.tbExportIndexes = new System.Windows.Forms.ToolStripSplitButton();
			this.tbExportQuoting = new System.Windows.Forms.ToolStripMenuItem();
			this.tbExportHoliday = new System.Windows.Forms.ToolStripMenuItem();
			this.tbExportRollover = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSep4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbExportRolloverExpiries = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbReport = new System.Windows.Forms.ToolStripSplitButton();
			this.tbReportRolloverExpiries = new System.Windows.Forms.ToolStripMenuItem();
			this.tbSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.tbPreview = new System.Windows.Forms.ToolStripButton();
			this.tbPrint = new System.Windows.Forms.ToolStripButton();
			this.cmbQuoting = new System.Windows.Forms.ComboBox();
			this.cmbRollover = new System.Windows.Forms.ComboBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.pnlCalCmds = new System.Windows.Forms.Panel();
			this.Label2 = new System.Windows.Forms.Label();
			this.CalendarView1 = new ObteTo.Gcb.Extensibility.CalendarViewExt();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.tsCalCmds.SuspendLayout();
			this.pnlCalCmds.SuspendLayout();
			this.pnlBase.SuspendLayout();
			this.SuspendLayout();
			//
			// tsCalCmds
			//
			this.tsCalCmds.BackColor = System.Drawing.Color.Transparent;
			this.tsCalCmds.Dock = System.Windows.Forms.DockStyle.None;
			this.tsCalCmds.GripMargin = new System.Windows.Forms.Padding(0);
			this.tsCalCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsCalCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbCopyIndexes,
				this.tbExportIndexes,
				this.tbSep1,
				this.tbReport,
				this.tbSep2,
				this.tbPreview,
				this.tbPrint});
			this.tsCalCmds.Location = new System.Drawing.Point(2, 2);
			this.tsCalCmds.Name = "tsCalCmds";
			this.tsCalCmds.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.tsCalCmds.Size = new System.Drawing.Size(119, 25);
			this.tsCalCmds.TabIndex = 1;
			//
			// tbCopyIndexes
			//
			this.tbCopyIndexes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbCopyIndexes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbCopyQuoting,
				this.tbCopyHoliday,
				this.tbCopyRollover,
				this.tbSep3,
				this.tbCopyRolloverExpiries});
			this.tbCopyIndexes.Image = ((System.Drawing.Image)(resources.GetObject("tbCopyIndexes.Image")));
			this.tbCopyIndexes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbCopyIndexes.Name = "tbCopyIndexes";
			this.tbCopyIndexes.Size = new System.Drawing.Size(32, 22);
			this.tbCopyIndexes.Text = "Copy Indexes";
			this.tbCopyIndexes.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbCopyQuoting
			//
			this.tbCopyQuoting.Name = "tbCopyQuoting";
			this.tbCopyQuoting.Size = new System.Drawing.Size(232, 22);
			this.tbCopyQuoting.Text = "Copy Quoting Indexes";
			this.tbCopyQuoting.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbCopyHoliday
			//
			this.tbCopyHoliday.Name = "tbCopyHoliday";
			this.tbCopyHoliday.Size = new System.Drawing.Size(232, 22);
			this.tbCopyHoliday.Text = "Copy Holiday Indexes";
			this.tbCopyHoliday.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbCopyRollover
			//
			this.tbCopyRollover.Name = "tbCopyRollover";
			this.tbCopyRollover.Size = new System.Drawing.Size(232, 22);
			this.tbCopyRollover.Text = "Copy Rollover Indexes";
			this.tbCopyRollover.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbSep3
			//
			this.tbSep3.Name = "tbSep3";
			this.tbSep3.Size = new System.Drawing.Size(229, 6);
			//
			// tbCopyRolloverExpiries
			//
			this.tbCopyRolloverExpiries.Name = "tbCopyRolloverExpiries";
			this.tbCopyRolloverExpiries.Size = new System.Drawing.Size(232, 22);
			this.tbCopyRolloverExpiries.Text = "Copy Contract Month Expiries";
			this.tbCopyRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbExportIndexes
			//
			this.tbExportIndexes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbExportIndexes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbExportQuoting,
				this.tbExportHoliday,
				this.tbExportRollover,
				this.tbSep4,
				this.tbExportRolloverExpiries});
			this.tbExportIndexes.Image = ((System.Drawing.Image)(resources.GetObject("tbExportIndexes.Image")));
			this.tbExportIndexes.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbExportIndexes.Name = "tbExportIndexes";
			this.tbExportIndexes.Size = new System.Drawing.Size(32, 22);
			this.tbExportIndexes.Text = "Export Indexes";
			this.tbExportIndexes.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbExportQuoting
			//
			this.tbExportQuoting.Name = "tbExportQuoting";
			this.tbExportQuoting.Size = new System.Drawing.Size(237, 22);
			this.tbExportQuoting.Text = "Export Quoting Indexes";
			this.tbExportQuoting.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbExportHoliday
			//
			this.tbExportHoliday.Name = "tbExportHoliday";
			this.tbExportHoliday.Size = new System.Drawing.Size(237, 22);
			this.tbExportHoliday.Text = "Export Holiday Indexes";
			this.tbExportHoliday.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbExportRollover
			//
			this.tbExportRollover.Name = "tbExportRollover";
			this.tbExportRollover.Size = new System.Drawing.Size(237, 22);
			this.tbExportRollover.Text = "Export Rollover Indexes";
			this.tbExportRollover.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbSep4
			//
			this.tbSep4.Name = "tbSep4";
			this.tbSep4.Size = new System.Drawing.Size(234, 6);
			//
			// tbExportRolloverExpiries
			//
			this.tbExportRolloverExpiries.Name = "tbExportRolloverExpiries";
			this.tbExportRolloverExpiries.Size = new System.Drawing.Size(237, 22);
			this.tbExportRolloverExpiries.Text = "Export Contract Month Expiries";
			this.tbExportRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbSep1
			//
			this.tbSep1.Name = "tbSep1";
			this.tbSep1.Size = new System.Drawing.Size(6, 25);
			//
			// tbReport
			//
			this.tbReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tbReportRolloverExpiries});
			this.tbReport.Enabled = false;
			this.tbReport.Image = ((System.Drawing.Image)(resources.GetObject("tbReport.Image")));
			this.tbReport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbReport.Name = "tbReport";
			this.tbReport.Size = new System.Drawing.Size(32, 22);
			this.tbReport.Text = "Show Report";
			this.tbReport.Visible = false;
			this.tbReport.ButtonClick += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbReportRolloverExpiries
			//
			this.tbReportRolloverExpiries.Name = "tbReportRolloverExpiries";
			this.tbReportRolloverExpiries.Size = new System.Drawing.Size(201, 22);
			this.tbReportRolloverExpiries.Text = "Contract Month Expiries";
			this.tbReportRolloverExpiries.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbSep2
			//
			this.tbSep2.Name = "tbSep2";
			this.tbSep2.Size = new System.Drawing.Size(6, 25);
			this.tbSep2.Visible = false;
			//
			// tbPreview
			//
			this.tbPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbPreview.Image = ((System.Drawing.Image)(resources.GetObject("tbPreview.Image")));
			this.tbPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbPreview.Name = "tbPreview";
			this.tbPreview.Size = new System.Drawing.Size(23, 22);
			this.tbPreview.Text = "Print Preview";
			this.tbPreview.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// tbPrint
			//
			this.tbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbPrint.Image = ((System.Drawing.Image)(resources.GetObject("tbPrint.Image")));
			this.tbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbPrint.Name = "tbPrint";
			this.tbPrint.Size = new System.Drawing.Size(23, 22);
			this.tbPrint.Text = "Print";
			this.tbPrint.Click += new System.EventHandler(this.tbCopyIndexes_ButtonClick);
			//
			// cmbQuoting
			//
			this.cmbQuoting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbQuoting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbQuoting.FormattingEnabled = true;
			this.cmbQuoting.Location = new System.Drawing.Point(5, 43);
			this.cmbQuoting.Name = "cmbQuoting";
			this.cmbQuoting.Size = new System.Drawing.Size(216, 21);
			this.cmbQuoting.TabIndex = 3;
			this.cmbQuoting.SelectedIndexChanged += new System.EventHandler(this.cmbQuoting_SelectedIndexChanged);
			//
			// cmbRollover
			//
			this.cmbRollover.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cmbRollover.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRollover.FormattingEnabled = true;
			this.cmbRollover.Location = new System.Drawing.Point(5, 84);
			this.cmbRollover.Name = "cmbRollover";
			this.cmbRollover.Size = new System.Drawing.Size(216, 21);
			this.cmbRollover.TabIndex = 5;
			this.cmbRollover.SelectedIndexChanged += new System.EventHandler(this.cmbQuoting_SelectedIndexChanged);
			//
			// Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(2, 27);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(47, 13);
			this.Label1.TabIndex = 2;
			this.Label1.Text = "Quoting:";
			//
			// pnlCalCmds
			//
			this.pnlCalCmds.Controls.Add(this.tsCalCmds);
			this.pnlCalCmds.Location = new System.Drawing.Point(0, 0);
			this.pnlCalCmds.Name = "pnlCalCmds";
			this.pnlCalCmds.Size = new System.Drawing.Size(120, 26);
			this.pnlCalCmds.TabIndex = 0;
			//
			// Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(2, 68);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(49, 13);
			this.Label2.TabIndex = 4;
			this.Label2.Text = "Rollover:";
			//
			// CalendarView1
			//
			this.CalendarView1.AllowDrop = true;
			this.CalendarView1.AllowNavigation = true;
			this.CalendarView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.CalendarView1.BackColor = System.Drawing.SystemColors.Control;
			this.CalendarView1.Location = new System.Drawing.Point(5, 114);
			this.CalendarView1.Name = "CalendarView1";
			this.CalendarView1.Size = new System.Drawing.Size(216, 212);
			this.CalendarView1.TabIndex = 6;
			this.CalendarView1.OnAction += new ExecutionEventHandler(this.CalendarViewExt1_OnAction);
			//
			// pnlBase
			//
			this.pnlBase.Controls.Add(this.CalendarView1);
			this.pnlBase.Controls.Add(this.pnlCalCmds);
			this.pnlBase.Controls.Add(this.Label2);
			this.pnlBase.Controls.Add(this.Label1);
			this.pnlBase.Controls.Add(this.cmbRollover);
			this.pnlBase.Controls.Add(this.cmbQuoting);
			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Location = new System.Drawing.Point(1, 1);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(226, 331);
			this.pnlBase.TabIndex = 7;
			//
			// frmCalendarView
			//
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(228, 333);
			this.Controls.Add(this.pnlBase);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmCalendarView";
			this.Padding = new System.Windows.Forms.Padding(1);
			this.Text = "Calendars";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.frmCalendarView_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.frmCalendarView_DragOver);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmCalendarView_Paint);
			this.SystemColorsChanged += new System.EventHandler(this.frmCalendarView_SystemColorsChanged);
			this.tsCalCmds.ResumeLayout(false);
			this.tsCalCmds.PerformLayout();
			this.pnlCalCmds.ResumeLayout(false);
			this.pnlCalCmds.PerformLayout();
			this.pnlBase.ResumeLayout(false);
			this.pnlBase.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
	#endregion
}
