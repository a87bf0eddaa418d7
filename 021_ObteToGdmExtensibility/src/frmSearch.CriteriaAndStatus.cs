/*
 * Backs the search dialog: it turns a supplied search criteria object into the dialog's search
 * mode, its "find by" selection and its strict-match flag, and stores per-kind search preferences
 * when the dialog closes. The five-argument constructor builds the controls, browsers and fields;
 * the criteria constructor chains to it and then overrides the search target from a cloned
 * criteria object. On closing, the browsers are stopped and unhooked, and settings are saved
 * before the result is handed back to the tools manager. Status-bar helpers color the message
 * pane, and the interface members forward to the hosting application object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using AxXtremeCommandBars;
using AxXtremeReportControl;
using XtremeCommandBars;
using XtremeReportControl;
using Ixbetia;
using Ixbetia.WinACL;
using ObteTo.DataLibrary;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Data;
using Version = System.Version;


namespace ObteTo.Gdm.Extensibility
{
	internal partial class frmSearch : Form, IAppExt
	{
		/// <summary>
		/// Stays Cancel unless set elsewhere; at close it is copied to both the form's and the
		/// manager's DialogResult.
		/// </summary>
		private DialogResult _DialogResult = DialogResult.Cancel;
		/// <summary>
		/// Saved under "QuickSearchGroups" at close, but only when the dialog was opened without
		/// criteria.
		/// </summary>
		private int _QuickViews = 511;

		#region private standard functions

		#region SearchCriteria functions

		/// <summary>
		/// Checks model, then event, then property criteria, and only the first non-null one is
		/// used; event criteria count only when their Origin is None. If none applies, _SearchMode
		/// keeps its prior value, but SetSearchMode still runs.
		/// </summary>
		private void InitCriteria()
		{
			if(_Criteria.ModelCriteria != null)
			{
				// Empty criteria also fall into expression mode, so an empty search opens with an
				// empty expression box rather than a property grid.
				if(_Criteria.ModelCriteria.HasExpression || _Criteria.ModelCriteria.IsEmpty())
				{
					_SearchMode = SearchOption.Expression;
					_CmdSearchExp.Text = Strings.Trim(_Criteria.ModelCriteria.Expression);
				}
				else if(_Criteria.ModelCriteria.Custom &&
						_Criteria.ModelCriteria.CustomCriteria != null)
				{
					_SearchMode = SearchOption.Custom;
				}
				else
				{
					_SearchMode = SearchOption.Properties;
				}
				// Strict is set or cleared to mirror the criteria, so a Strict flag passed in
				// options can be overridden here.
				_Options = _Criteria.ModelCriteria.StrictMatch ? _Options | SearchOption.Strict : _Options & ~SearchOption.Strict;
			}
			else if(_Criteria.EventCriteria != null &&
					_Criteria.EventCriteria.Origin == OriginKind.None)
			{
				// select privately stored events source
				SelectFindByItem(1209);

				if(_Criteria.EventCriteria.HasExpression || _Criteria.EventCriteria.IsEmpty())
				{
					_SearchMode = SearchOption.Expression;
					_CmdSearchExp.Text = Strings.Trim(_Criteria.EventCriteria.Expression);
				}
				else if(_Criteria.EventCriteria.Custom &&
						_Criteria.EventCriteria.CustomCriteria != null)
				{
					_SearchMode = SearchOption.Custom;
				}
				else
				{
					_SearchMode = SearchOption.Properties;
				}
				_Options = _Criteria.EventCriteria.StrictMatch ? _Options | SearchOption.Strict : _Options & ~SearchOption.Strict;
			}
			else if(_Criteria.PropertyCriteria != null)
			{
				// The item data picks the view or plain property source in the "find by" list.
				SelectFindByItem(_Criteria.PropertyCriteria.IsView ? 1229 : 1217);

				_SearchMode = _Criteria.PropertyCriteria.Custom ? SearchOption.Custom : SearchOption.Properties;
				_Options = _Criteria.PropertyCriteria.StrictMatch ? _Options | SearchOption.Strict : _Options & ~SearchOption.Strict;
			}

			SetSearchMode(_Criteria);
		}

		/// <summary>
		/// The combo list is 1-based, so the loop starts at 1 and index 0 or -1 means no match. The
		/// first item carrying the data wins; if none does, the current selection is left
		/// unchanged.
		/// </summary>
		private void SelectFindByItem(int data)
		{
			int index = -1;

			for(int i = 1; i <= _CmdFindBy.ListCount; i++)
			{
				if(_CmdFindBy.get_ItemData(i) == data)
				{
					index = i;
					break;
				}
			}
			if(index > 0)
			{
				_CmdFindBy.ListIndex = index;
			}
		}

		#endregion

		private void SettingsManager_OnChange(object sender, SettingEventArgs e)
		{
			// Layout is suspended so that re-theming all controls lays out once, at ResumeLayout.
			SuspendLayout();

			switch(e.Key)
			{
				// Only the visual theme key is handled; every other setting change just suspends
				// and resumes layout.
				case "Settings.VisualThemes":

					SettingsManager.ApplyTheme(this);
					break;
			}
			ResumeLayout();
		}

		private void frmSearch_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The form is hidden first, so the saving and browser teardown below happen while it
			// is no longer shown.
			Hide();

			// A null _Criteria means the dialog was opened without criteria, the only case in
			// which preferences are written.
			if(_Criteria == null)
			{
				// store search options for 'model/template/group search' views
				// but not for 'quick search' views

				SearchOption nonStrictMatch = _Options & ~SearchOption.Strict;

				// All ViewMode bits must be set and ReadOnly must be clear; otherwise only
				// QuickSearchGroups is saved.
				if((nonStrictMatch & SearchOption.ViewMode) == SearchOption.ViewMode &&
					(_Options & SearchOption.ReadOnly) == 0)
				{
					switch(_SearchFor)
					{
						// Quick model and quick group searches share the "ModelsSearchKind" value
						// with plain model searches.
						case SearchKind.Models:
						case SearchKind.QuickModels:
						case SearchKind.QuickGroups:

							SettingsManager.SetRegValue(SettingsManager.UserSettingsPath,
									"ModelsSearchKind", (int)_SearchMode, false);
							break;

						case SearchKind.Groups:

							SettingsManager.SetRegValue(SettingsManager.UserSettingsPath,
									"GroupsSearchKind", (int)_SearchMode, false);
							break;

						case SearchKind.Templates:

							SettingsManager.SetRegValue(SettingsManager.UserSettingsPath,
									"TemplatesSearchKind", (int)_SearchMode, false);
							break;
					}
				}

				SettingsManager.SetRegValue(SettingsManager.UserSettingsPath,
						"QuickSearchGroups", _QuickViews, false);
			}

			_SelBrowser?.SaveState();

			if(_IdeBrowser != null)
			{
				// Abort runs before the handlers are removed, so results or status events raised
				// while aborting still reach this form.
				_IdeBrowser.Abort();

				_IdeBrowser.OnRestoreState -= IdeBrowser_OnRestoreState;
				_IdeBrowser.OnFetchComplete -= IdeBrowser_OnFetchComplete;
				_IdeBrowser.OnSearchResult -= IdeBrowser_OnSearchResult;
				_IdeBrowser.OnStatusChanged -= IdeBrowser_OnStatusChanged;
				_IdeBrowser.SaveState();
			}

			SettingsManager.OnChange -= SettingsManager_OnChange;
			SettingsManager.SaveState(this);	// before closing the last form!
		}

		private void frmSearch_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The chain assigns the stored result to the manager first and then to the form.
			DialogResult = _MngRef.DialogResult = _DialogResult;
			Owner?.Activate();
		}

		private void CmdBar1_ResizeEvent(object sender, EventArgs e)
		{
			// Example: a client rect with Left 0, Top 30, Width 800 and Height 600 gives the panel
			// bounds (0, 30, 800, 570).
			Rectangle rect = CmdBar1.GetClientRect();

			pnlClient.SetBounds(rect.Left, rect.Top, rect.Width - rect.Left, rect.Height - rect.Top);
		}

		#region status bar

		/// <summary>
		/// Changes only the text; whatever colors are currently set stay on.
		/// </summary>
		public void SetStatusText(string text)
		{
			_StatusMsg.Text = text;
		}

		/// <summary>
		/// Each style maps to a fixed background and text pair; any other value restores the
		/// progress pane's colors.
		/// </summary>
		public void SetStatusText(string text, StatusStyle style)
		{
			switch(style)
			{
				case StatusStyle.Busy:
					SetStatusStyle(SystemColors.Highlight, SystemColors.HighlightText);
					break;

				case StatusStyle.Warning:
					SetStatusStyle(Color.Yellow, Color.Black);
					break;

				case StatusStyle.Success:
					SetStatusStyle(Color.Lime, Color.Black);
					break;

				case StatusStyle.Error:
					SetStatusStyle(Color.OrangeRed, Color.White);
					break;

				case StatusStyle.Information:
					SetStatusStyle(Color.Turquoise, Color.Black);
					break;

				default:
					ResetStatusStyle();
					break;
			}

			_StatusMsg.Text = text;
		}

		public void SetStatusText(string text, Color backColor, Color foreColor)
		{
			SetStatusStyle(backColor, foreColor);
			_StatusMsg.Text = text;
		}

		/// <summary>
		/// Empty or Transparent means "no color given", and that side falls back to the progress
		/// pane's color. _StatusStyleChanged becomes true if at least one color was given. ToWin32
		/// packs the color as 0x00BBGGRR, so Color.Yellow (R 255, G 255, B 0) becomes 0x0000FFFF,
		/// which is 65535.
		/// </summary>
		private void SetStatusStyle(Color backColor, Color foreColor)
		{
			int styleCount = 0;

			if(backColor.Equals(Color.Empty) || backColor.Equals(Color.Transparent))
			{
				_StatusMsg.BackgroundColor = _StatusProgress.BackgroundColor;
			}
			else
			{
				styleCount++;
				_StatusMsg.BackgroundColor = Convert.ToUInt32(ColorTranslator.ToWin32(backColor));
			}
			if(foreColor.Equals(Color.Empty) || foreColor.Equals(Color.Transparent))
			{
				_StatusMsg.TextColor = _StatusProgress.TextColor;
			}
			else
			{
				styleCount++;
				_StatusMsg.TextColor = Convert.ToUInt32(ColorTranslator.ToWin32(foreColor));
			}

			_StatusStyleChanged = styleCount > 0;
		}

		/// <summary>
		/// Restores the default colors and the status bar's idle text.
		/// </summary>
		private void ClearStatusText()
		{
			ResetStatusStyle();
			_StatusMsg.Text = _StatusBar.IdleText;
		}

		/// <summary>
		/// Also restores TextGrayColor, which SetStatusStyle never changes.
		/// </summary>
		private void ResetStatusStyle()
		{
			_StatusMsg.BackgroundColor = _StatusProgress.BackgroundColor;
			_StatusMsg.TextColor = _StatusProgress.TextColor;
			_StatusMsg.TextGrayColor = _StatusProgress.TextGrayColor;
			_StatusStyleChanged = false;
		}

		#endregion

		#endregion

		#region IApp standard implementation

		/// <summary>
		/// Each interface member below is an explicit implementation that forwards to a protected
		/// member. That member reads either _IdeApp directly or, for server info and the license,
		/// feature and policy controls, _IdeApp.API.
		/// </summary>
		private IdeAppExt IdeApp => _IdeApp;

		/// <summary>
		/// The lookup is delegated to the policy control reached through API.
		/// </summary>
		private Permission GetPermission(string uri)
		{
			return PolicyControl.GetPermission(uri);
		}

		#region IGdmBaseAPI implementation

		ServerUri IGdmBaseAPI.ServerUri => ServerUri;

		protected ServerUri ServerUri => _IdeApp.ServerUri;

		Version IGdmBaseAPI.VersionInfo => VersionInfo;

		protected Version VersionInfo => _IdeApp.VersionInfo;

		#endregion

		#region IGdmAPI implementation

		GdmActions IGdmAPI.API => API;

		GdmBaseActions IGdmBaseAPI.API => API;

		protected GdmActions API => _IdeApp.API;

		#endregion

		#region IAppExt/IApp implementation

		ToolsManager IAppExt.Tools => Tools;

		protected ToolsManager Tools => _IdeApp.Tools;

		TransformManager IAppExt.Transforms => Transforms;

		protected TransformManager Transforms => _IdeApp.Transforms;

		SecurityManager IAppExt.Security => Security;

		protected SecurityManager Security => _IdeApp.Security;

		ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo => ServerInfo;

		protected ReadOnlyPropertyItems ServerInfo => API.ServerInfo;

		LicenseControl IGdmBaseAPI.LicenseControl => LicenseControl;

		protected LicenseControl LicenseControl => API.LicenseControl;

		FeatureControl IGdmBaseAPI.FeatureControl => FeatureControl;

		protected FeatureControl FeatureControl => API.FeatureControl;

		PolicyControl IGdmBaseAPI.PolicyControl => PolicyControl;

		protected PolicyControl PolicyControl => API.PolicyControl;

		bool IAppExt.Connected => Connected;

		protected bool Connected => _IdeApp.Connected;

		IManagedDataActions IAppExt.ManagedAPI => ManagedAPI;

		protected IManagedDataActions ManagedAPI => _IdeApp.ManagedAPI;

		DataManager IAppExt.Data => Data;

		protected DataManager Data => _IdeApp.Data;

		TypesManager IAppExt.Types => Types;

		protected TypesManager Types => _IdeApp.Types;

		/// <summary>
		/// One DialogsManager instance serves both the IApp (CommonDialogs) and IAppExt dialog
		/// members.
		/// </summary>
		CommonDialogs IApp.Dialogs => Dialogs;

		DialogsManager IAppExt.Dialogs => Dialogs;

		protected DialogsManager Dialogs => _IdeApp.Dialogs;

		#endregion

		#endregion

		#region public functions

		#region override constructors

		public frmSearch(ToolsManager manager, SearchCriteria criteria,
			SearchKind searchBy, SearchOption options)
			: this(manager, SearchKind.Models, SearchKind.Models | SearchKind.ModelProperties | SearchKind.Events, OriginKind.None, options)
		{
			// A null criteria yields a new model criteria only when ByPassCriteria is set, and
			// stays null otherwise. A non-null criteria is replaced by its Clone result, so the
			// caller's object is not used directly.
			_Criteria = criteria == null ? options.HasFlag(SearchOption.ByPassCriteria) ?
				new SearchCriteria(SearchKind.Models) : null : criteria.Clone();

			if(_Criteria == null)
			{
				// Without criteria, the values from the chained constructor stay: Models, all
				// three search-by kinds and origin None.
				return;  // default constructor
			}

			// check if strict match should be forced
			switch(_Criteria.Kind)
			{
				case SearchKind.Models:
				case SearchKind.ModelProperties:
				case SearchKind.QuickModels:
				case SearchKind.QuickGroups:

					// If searchBy is None or shares no bit with the three model kinds, it defaults
					// to all three. For example, Templates becomes Models | ModelProperties |
					// Events.
					if(searchBy == SearchKind.None || (searchBy &
								(SearchKind.Models | SearchKind.ModelProperties | SearchKind.Events)) == 0)
					{
						searchBy = SearchKind.Models | SearchKind.ModelProperties | SearchKind.Events;
					}

					_SearchFor = SearchKind.Models;
					_SearchBy = searchBy;
					_Origin = OriginKind.None;

					// This applies only when searchBy is exactly ModelProperties. Expression and
					// pop-up menu are removed, and model and template search are turned on if
					// neither was set.
					if(_SearchBy == SearchKind.ModelProperties)
					{
						_Options &= ~(SearchOption.Expression | SearchOption.PopUpMenu);

						if((_Options & (SearchOption.SearchByModels | SearchOption.SearchByTemplates)) == 0)
						{
							_Options |= SearchOption.SearchByModels | SearchOption.SearchByTemplates;
						}
						if(_Criteria.PropertyCriteria != null && _Criteria.PropertyCriteria.StrictMatch)
						{
							// Strict is only added here, never cleared; InitCriteria may still set
							// or clear it later.
							_Options |= SearchOption.Strict;
						}
					}
					break;

				case SearchKind.Groups:

					if(searchBy == SearchKind.None || (searchBy &
								(SearchKind.Groups | SearchKind.Events)) == 0)
					{
						searchBy = SearchKind.Groups | SearchKind.Events;
					}

					_SearchFor = SearchKind.Groups;
					_SearchBy = searchBy;
					_Origin = OriginKind.QuickView;

					if(_Criteria.GroupCriteria != null && _Criteria.GroupCriteria.StrictMatch)
					{
						_Options |= SearchOption.Strict;
					}
					break;

				case SearchKind.Templates:

					_SearchFor = SearchKind.Templates;
					_SearchBy = SearchKind.Templates;
					// The searchBy argument is ignored for templates. For kinds not listed, the
					// chained constructor's values stand, and _TreeMode is not recomputed after
					// _Origin changes.
					_Origin = OriginKind.None | OriginKind.Shared | OriginKind.LocalTemplates | OriginKind.SharedTemplates;

					if(_Criteria.TemplateCriteria != null && _Criteria.TemplateCriteria.StrictMatch)
					{
						_Options |= SearchOption.Strict;
					}
					break;
			}
		}
		#endregion

		public frmSearch(ToolsManager manager, SearchKind kind, SearchKind searchBy,
			OriginKind origin, SearchOption options)
		{
			// This call must come first, because the report, component and filter controls used
			// below are created by it.
			InitializeComponent();

			#region private standard initialization

			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			_IdeApp = _MngRef.IdeApp;

			// One browser drives the results report and the other the selection report; each is
			// initialized with the host application before use.
			_IdeBrowser = new IdeBrowserExt(rptModels, IdeViewMode.None);
			_IdeBrowser.Initialize(_IdeApp);
			_SelBrowser = new IdeBrowserExt(rptSelModels, IdeViewMode.None);
			_SelBrowser.Initialize(_IdeApp);

			soCmp.Initialize(_IdeApp);
			FiltersView1.Initialize(IdeApp);

			#endregion

			_SearchFor = kind;
			_SearchBy = searchBy;
			_Origin = origin;
			_Options = options;
			// Tree mode applies only to model searches opened with a specific origin.
			_TreeMode = _SearchFor == SearchKind.Models && _Origin != OriginKind.None;
		}

		#endregion

		#region Dispose code

		protected override void Dispose(bool disposing)
		{
			try
			{
				if(disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				// The finally block makes sure the base form is disposed even if disposing the
				// components throws.
				base.Dispose(disposing);
			}
		}

		#endregion
	}
}
