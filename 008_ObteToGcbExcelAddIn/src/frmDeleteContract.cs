/*
 * Lets the user pick a product, then a profile of type ContractData or ContractDataSeries, and
 * delete that profile's contract data. Choosing a product fills the profile combo, and each
 * profile change runs SetDateRanges, which fills the two date pickers from the API. Get and
 * Refresh call LoadReport, which lists matching ContractDataInfo rows in the report grid. The icon
 * in column 1 of each row and of the header is the only check state, kept consistent by the check
 * helpers. Delete dispatches on the selected profile's type: by checked rows for ContractData, and
 * by the picker date range for a series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AxXtremeReportControl;
using ObteTo.Gcb.API;
using ObteTo.Gcb.Extensibility;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinACL;
using XtremeReportControl;

namespace ObteTo.Gcb.ExcelAddIn
{
	internal partial class frmDeleteContract : Form
	{
		#region Private Fields

		/// <summary>
		/// Gives access to the IDE product selector and to GcbAPI; most API calls here are followed
		/// by a HasException check instead of a try/catch.
		/// </summary>
		private readonly GcbOfficeManager _Manager;

		#endregion Private Fields

		#region Public Constructors

		public frmDeleteContract(GcbOfficeManager manager)
		{
			InitializeComponent();

			_Manager = manager;
		}

		#endregion Public Constructors

		#region Private Methods

		/// <summary>
		/// On OK, stores the chosen product in txtProd and reloads profiles, keeping only the two
		/// contract types, compared case-insensitively. Setting SelectedIndex to 0 raises
		/// OnProfile_SelectedIndexChanged, so the date ranges load at once. On an API error, or
		/// when no profiles come back, the combo keeps its previous items.
		/// </summary>
		private void btnSelProd_Click(object sender, EventArgs e)
		{
			if (_Manager.IdeApp.Manager.ShowSelectProduct(null) != DialogResult.OK)
			{
				return;
			}

			var prodName = _Manager.IdeApp.Manager.SelProduct;
			txtProd.Text = prodName.ToString();

			// Populate Profile for Contract data or Contract Data Series only
			var profiles = _Manager.GcbAPI.GetProfiles(prodName.ToString());
			if (_Manager.GcbAPI.HasException)
			{
				TaskDialog.Show("Data Contracts", ResModule.LoadResString(122),
					_Manager.GcbAPI.Exception, TaskDialogIcon.Error);
				return;
			}
			else if (profiles.Count > 0)
			{
				// Each combo item carries its ProfileInfo in ItemData.Tag; SetDateRanges and
				// btnDelete_Click read the type back from there.
				cmbProfile.Populate(profiles.Where(
					p => string.Compare(p.Type, "ContractData", StringComparison.OrdinalIgnoreCase) == 0 ||
					string.Compare(p.Type, "ContractDataSeries", StringComparison.OrdinalIgnoreCase) == 0),
					p => new ItemData(p.Name, p.Type, p));
				if (cmbProfile.Items.Count > 0)
				{
					cmbProfile.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// For ContractData, the pickers take the first and last on-date returned, and Get and the
		/// grid are enabled. For ContractDataSeries, they take the first and last series index, and
		/// the grid is cleared and disabled along with Get. Series deletion uses only the date
		/// range. If nothing comes back, a message is shown and the pickers and enabled states stay
		/// as they were.
		/// </summary>
		private void SetDateRanges()
		{
			if (cmbProfile.Items.Count == 0 || cmbProfile.SelectedIndex == -1)
			{
				return;
			}

			var selectedProfile = (cmbProfile.Items[cmbProfile.SelectedIndex] as ItemData)?.Tag as ProfileInfo;
			if (string.Compare(selectedProfile?.Type, "ContractData", StringComparison.OrdinalIgnoreCase) == 0)
			{
				var onDates = _Manager.GcbAPI.GetContractOnDates(txtProd.Text, cmbProfile.GetSelItem<string>());
				if (onDates?.Count > 0)
				{
					dtpStart.Value = onDates[0];
					dtpEnd.Value = onDates[onDates.Count - 1];

					btnGet.Enabled = true;
					rptDelEntity.Enabled = true;
					return;
				}
				TaskDialog.Show(ResModule.LoadResString(123));
			}
			else if (string.Compare(selectedProfile.Type, "ContractDataSeries", StringComparison.OrdinalIgnoreCase) == 0)
			{
				var dateArray = _Manager.GcbAPI.GetContractDataSeries(txtProd.Text, cmbProfile.GetSelItem<string>())?.GetIndexes();
				if (dateArray?.Length > 0)
				{
					dtpStart.Value = dateArray[0];
					dtpEnd.Value = dateArray[dateArray.Length - 1];

					rptDelEntity.Records.DeleteAll();
					rptDelEntity.Populate();

					btnGet.Enabled = false;
					rptDelEntity.Enabled = false;
					return;
				}
				TaskDialog.Show(ResModule.LoadResString(123));
			}
		}

		/// <summary>
		/// btnGet is the form's AcceptButton, so pressing Enter also runs this.
		/// </summary>
		private void btnGet_Click(object sender, EventArgs e)
		{
			btnGet.Focus();
			LoadReport();
		}

		/// <summary>
		/// Builds the grid columns once: 0 for a row icon, 1 for the check state, and 2 to 5 for
		/// data. Every check helper and DeleteContractData read index 1, so the column order must
		/// not change.
		/// </summary>
		private void frmDeleteContract_Load(object sender, EventArgs e)
		{
			this.SuspendLayout();

			SettingsManager.ApplyTheme(this);

			btnSelProd.Image = GlobalResources.LoadGlbResImage(1778, ImageSize.Small);

			rptDelEntity.Icons = ResourceManager.ReportIcons;
			rptDelEntity.PaintManager.HorizontalGridStyle = XTPReportGridStyle.xtpGridNoLines;
			rptDelEntity.Columns.DeleteAll();
			rptDelEntity.Columns.Add(0, "Icon", 1700, string.Empty, ReportColumnOption.Fixed);
			rptDelEntity.Columns.Add(1, "Check", (int)SharedImages.Check_Off, "Check/uncheck", ReportColumnOption.Fixed | ReportColumnOption.Header);
			rptDelEntity.Columns.Add(2, "ProductCode", 100, ReportColumnOption.All);
			rptDelEntity.Columns.Add(3, "SourceIdentity", 100, ReportColumnOption.All);
			rptDelEntity.Columns.Add(4, "Profile", 100, ReportColumnOption.All);
			rptDelEntity.Columns.Add(5, "Ondate", 100, ReportColumnOption.All);

			this.ResumeLayout();
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			LoadReport();
		}

		/// <summary>
		/// Needs a non-empty product and a selected profile, or it shows a message and stops. Both
		/// dates go to the API as day-first, zero-padded dd-MM-yyyy text. Each returned info
		/// becomes one unchecked row.
		/// </summary>
		private void LoadReport()
		{
			string prodName;

			if (!string.IsNullOrEmpty(txtProd.Text))
			{
				prodName = txtProd.Text;
			}
			else
			{
				TaskDialog.Show(ResModule.LoadResString(124));
				return;
			}

			string contractDataName;
			if (cmbProfile.SelectedItem != null)
			{
				contractDataName = cmbProfile.SelectedItem?.ToString();
			}
			else
			{
				TaskDialog.Show(ResModule.LoadResString(125));
				return;
			}

			dtpStart.Refresh();
			dtpEnd.Refresh();

			var onDateStart = dtpStart.Value.ToString("dd-MM-yyyy");
			var onDateEnd = dtpEnd.Value.ToString("dd-MM-yyyy");

			var cdInfos = _Manager.GcbAPI.GetContractDataInfos(prodName, contractDataName, onDateStart, onDateEnd);
			if (_Manager.GcbAPI.HasException)
			{
				TaskDialog.Show("Data Contracts", ResModule.LoadResString(122),
					_Manager.GcbAPI.Exception, TaskDialogIcon.Error);
				return;
			}

			// Records are cleared only after a successful fetch, so an API error leaves the
			// previous rows on screen.
			rptDelEntity.Records.DeleteAll();

			foreach (var info in cdInfos)
			{
				var record = rptDelEntity.Records.Add();

				record.AddItem(string.Empty).Icon = (int)SharedImages.Icon_Clear;
				record.AddItem(string.Empty).Icon = (int)SharedImages.Check_Off;
				record.AddItem(info.ProductCode);
				record.AddItem(info.SourceIdentity);
				record.AddItem(info.Profile);
				record.AddItem(info.OnDateAsString);
				// DeleteContractData later reads OnDateAsString from this ContractDataInfo.
				record.Tag = info;
			}

			// Populate also runs on the empty branch, so old rows disappear before the no-data
			// message appears.
			if (rptDelEntity.Records.Count == 0)
			{
				rptDelEntity.Populate();
				TaskDialog.Show(ResModule.LoadResString(126));
				return;
			}
			rptDelEntity.Populate();
		}

		/// <summary>
		/// Does nothing when no profile is selected; any other profile type is ignored.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (cmbProfile.SelectedIndex == -1)
			{
				return;
			}

			var profile = (cmbProfile.Items[cmbProfile.SelectedIndex] as ItemData)?.Tag as ProfileInfo;
			if (string.Compare("ContractData", profile.Type, StringComparison.OrdinalIgnoreCase) == 0)
			{
				DeleteContractData();
			}
			else if (string.Compare("ContractDataSeries", profile.Type, StringComparison.OrdinalIgnoreCase) == 0)
			{
				DeleteContractDataSeries(profile);
			}
		}

		/// <summary>
		/// Handles left clicks only. On the column-1 header, a header that is unchecked or mixed
		/// checks everything, and a fully checked one unchecks everything. In the report area, a
		/// click in column 1 toggles that row.
		/// </summary>
		private void rpt_MouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
		{
			if (e.GetMouseButtons() != MouseButtons.Left)
			{
				return;
			}

			var repControl = sender as AxReportControl;
			var hitTestInfo = repControl.HitTest(e.x, e.y);

			if (hitTestInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestHeader)
			{
				if (hitTestInfo.Column == null || hitTestInfo.Column.ItemIndex != 1)
				{
					return;
				}
				if (hitTestInfo.Column.Icon != (int)SharedImages.Icon_Positive)
				{
					CheckAll(repControl);
					return;
				}

				UncheckAll(repControl);
			}
			else if (hitTestInfo.GetLocation() == XTPReportHitTestInfoCode.xtpHitTestReportArea)
			{
				if (hitTestInfo.Column != null && hitTestInfo.Row != null
					&& hitTestInfo.Column.ItemIndex == 1)
				{
					ToggleCheck(repControl, hitTestInfo.Row.Record);
				}
			}
		}

		/// <summary>
		/// Sets every visible record, including its children, and the header to checked, then calls
		/// Populate so the grid redraws.
		/// </summary>
		public void CheckAll(AxReportControl repControl)
		{
			SetCheckIcon(repControl.Records, (int)SharedImages.Icon_Positive);
			SetCheckHeaderIcon(repControl, (int)SharedImages.Icon_Positive);
			repControl.Populate();
		}

		public void UncheckAll(AxReportControl repControl)
		{
			SetCheckIcon(repControl.Records, (int)SharedImages.Check_Off);
			SetCheckHeaderIcon(repControl, (int)SharedImages.Check_Off);
			repControl.Populate();
		}

		/// <summary>
		/// Sets the given record whether it is visible or not, then only its visible descendants
		/// through the collection overload.
		/// </summary>
		private void SetCheckIcon(ReportRecord record, int icon)
		{
			record[1].Icon = icon;
			if (record.Childs.Count > 0)
			{
				SetCheckIcon(record.Childs, icon);
			}
		}

		/// <summary>
		/// Records that are not Visible keep their icon, and so are not affected by check-all.
		/// </summary>
		private void SetCheckIcon(ReportRecords records, int icon)
		{
			foreach (ReportRecord record in records.Cast<ReportRecord>().Where(rc => rc.Visible))
			{
				record[1].Icon = icon;
				if (record.Childs.Count > 0)
				{
					SetCheckIcon(record.Childs, icon);
				}
			}
		}

		/// <summary>
		/// Skips the record at position exceptionalIndex. The counter advances over invisible
		/// records too, so exceptionalIndex 2 always means the third record in the collection.
		/// </summary>
		private void SetCheckIcon(ReportRecords records, int icon, int exceptionalIndex)
		{
			var index = 0;

			foreach (ReportRecord record in records)
			{
				if (exceptionalIndex != index && record.Visible)
				{
					record[1].Icon = icon;
					if (record.Childs.Count > 0)
					{
						SetCheckIcon(record.Childs, icon);
					}
				}
				index += 1;
			}
		}

		private void SetCheckHeaderIcon(AxReportControl repControl, int icon)
		{
			repControl.Columns.get_Column(1).Icon = icon;
		}

		/// <summary>
		/// An unchecked or mixed row becomes checked, and a checked row becomes unchecked. The same
		/// state is pushed down to its children, then ancestors and the header are recomputed
		/// before the redraw.
		/// </summary>
		private void ToggleCheck(AxReportControl repControl, ReportRecord record)
		{
			SetCheckIcon(record, (record[1].Icon != (int)SharedImages.Icon_Positive) ?
				(int)SharedImages.Icon_Positive : (int)SharedImages.Check_Off);

			UpdateCheckParent(record);
			UpdateCheckHeader(repControl);

			repControl.Populate();
		}

		private void UpdateCheckHeader(AxReportControl repControl)
		{
			var state = GetCheckState(repControl.Records);

			switch (state)
			{
				case TriState.True:
					SetCheckHeaderIcon(repControl, (int)SharedImages.Icon_Positive);
					break;

				case TriState.False:
					SetCheckHeaderIcon(repControl, (int)SharedImages.Check_Off);
					break;

				default:
					SetCheckHeaderIcon(repControl, (int)SharedImages.Yellow_check);
					break;
			}
		}

		/// <summary>
		/// Walks from the nearest parent up to the root. Each level reads children already updated
		/// on the previous step, so this order is what lets a change propagate all the way up.
		/// </summary>
		private void UpdateCheckParent(ReportRecord child)
		{
			for (ReportRecord parent = child.ParentRecord; parent != null; parent = parent.ParentRecord)
			{
				var item = parent[1];

				var state = GetCheckState(parent);
				var iconId = state switch
				{
					TriState.True
								=> (int)SharedImages.Icon_Positive,
					TriState.False
								=> (int)SharedImages.Check_Off,
					_
								=> (int)SharedImages.Yellow_check,
				};
				item.Icon = iconId;
			}
		}

		private TriState GetCheckState(ReportRecord record)
		{
			return GetCheckState(record.Childs);
		}

		/// <summary>
		/// Looks at visible children only. All checked gives True, all unchecked gives False, and
		/// anything else gives Default. For example, two checked and one unchecked gives Default,
		/// shown as Yellow_check. An empty collection gives False, but a non-empty one with no
		/// visible records gives Default. Icons other than the three check icons are ignored.
		/// </summary>
		private TriState GetCheckState(ReportRecords records)
		{
			if (records.Count <= 0)
			{
				return TriState.False;
			}

			var checkedFlag = false;
			var unchecledFlag = false;
			var notSetFlag = false;

			foreach (ReportRecord record in records.Cast<ReportRecord>().Where(rc => rc.Visible))
			{
				var icon = record[1].Icon;
				if (icon == (int)SharedImages.Icon_Positive)
				{
					checkedFlag = true;
					continue;
				}
				if (icon == (int)SharedImages.Check_Off)
				{
					unchecledFlag = true;
					continue;
				}
				if (icon == (int)SharedImages.Yellow_check)
				{
					notSetFlag = true;
				}
			}
			if (checkedFlag && !unchecledFlag && !notSetFlag)
			{
				return TriState.True;
			}
			if (unchecledFlag && !checkedFlag && !notSetFlag)
			{
				return TriState.False;
			}
			return TriState.Default;
		}

		/// <summary>
		/// A double-click on a data row toggles it like a click in the check cell; group rows are
		/// ignored.
		/// </summary>
		private void rptDelEntity_RowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
		{
			if (e.IsGroupRow())
			{
				return;
			}
			ToggleCheck(sender as AxReportControl, e.row.Record);
		}

		private void OnProfile_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetDateRanges();
		}

		/// <summary>
		/// Scans only top-level records by index and collects those whose column-1 icon is
		/// Icon_Positive, then deletes all their on-dates in one API call. Rows are removed from
		/// the grid only when the call returns true without an exception; otherwise the grid is
		/// unchanged. With nothing checked, a message is shown instead.
		/// </summary>
		private void DeleteContractData()
		{
			var recColl = new List<ReportRecord>();
			var selProduct = txtProd.Text;
			var selProfile = cmbProfile.SelectedItem?.ToString();

			var onDates = new StringCollection();

			for (int i = 0; i < rptDelEntity.Records.Count; i++)
			{
				var record = rptDelEntity.Records.get_Record(i);

				if (record[1].Icon == (int)SharedImages.Icon_Positive)
				{
					var info = record.Tag as ContractDataInfo;
					recColl.Add(record);
					onDates.Add(info.OnDateAsString);
				}
			}

			if (onDates.Count > 0)
			{
				var res = _Manager.GcbAPI.DeleteContractDatas(selProduct, selProfile, onDates);
				if (_Manager.GcbAPI.HasException)
				{
					TaskDialog.Show("Data Contracts", ResModule.LoadResString(127),
						_Manager.GcbAPI.Exception, TaskDialogIcon.Error);
					return;
				}
				else if (res)
				{
					foreach (var rec in recColl)
					{
						rptDelEntity.RemoveRecordEx(rec);
					}
					rptDelEntity.Populate();
				}
			}
			else
			{
				TaskDialog.Show(ResModule.LoadResString(128));
			}
		}

		/// <summary>
		/// Deletes by the picker range including time of day (dd-MM-yyyy HH:mm:ss), not by checked
		/// rows. After the call the dialog closes with OK, even when an error message was shown.
		/// </summary>
		private void DeleteContractDataSeries(ProfileInfo selectedProfile)
		{
			_Manager.GcbAPI.DeleteContractSeriesDataForProduct(txtProd.Text, selectedProfile.Name,
				dtpStart.Value.ToString("dd-MM-yyyy HH:mm:ss"), dtpEnd.Value.ToString("dd-MM-yyyy HH:mm:ss"));
			if (_Manager.GcbAPI.HasException)
			{
				TaskDialog.Show("Data Contract Series", ResModule.LoadResString(127),
					_Manager.GcbAPI.Exception, TaskDialogIcon.Error);
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		#endregion Private Methods
	}
}
