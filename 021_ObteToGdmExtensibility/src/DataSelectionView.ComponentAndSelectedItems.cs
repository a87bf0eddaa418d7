using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using XtremeReportControl;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Extensibility
{
	public partial class DataSelectionView : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Designer-generated layout. Every toolbar button is wired to tbSearch_Click, so that
		/// handler must tell buttons apart by sender. Conversions and Remove start disabled, and
		/// Stop and the status label start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSelectionView));
			this.rptItems = new AxXtremeReportControl.AxReportControl();
			this.cmbTemplate = new System.Windows.Forms.ComboBox();
			this.pnlTemplate = new System.Windows.Forms.Panel();
			this.Label1 = new System.Windows.Forms.Label();
			this.pnlUriBase = new System.Windows.Forms.Panel();
			this.tbSearch = new System.Windows.Forms.ToolStripButton();
			this.tbSep1 = new System.Windows.Forms.ToolStripSeparator();
			this.tbFormulas = new System.Windows.Forms.ToolStripButton();
			this.tbConversions = new System.Windows.Forms.ToolStripButton();
			this.tbSep2 = new System.Windows.Forms.ToolStripSeparator();
			this.tbPaste = new System.Windows.Forms.ToolStripButton();
			this.tbRemove = new System.Windows.Forms.ToolStripButton();
			this.tbSep3 = new System.Windows.Forms.ToolStripSeparator();
			this.tbExpand = new System.Windows.Forms.ToolStripButton();
			this.tbCollapse = new System.Windows.Forms.ToolStripButton();
			this.tbSep4 = new System.Windows.Forms.ToolStripSeparator();
			this.tbSelRules = new System.Windows.Forms.ToolStripButton();
			this.tbSep5 = new System.Windows.Forms.ToolStripSeparator();
			this.tbCheck = new System.Windows.Forms.ToolStripButton();
			this.tbUncheck = new System.Windows.Forms.ToolStripButton();
			this.tbSep6 = new System.Windows.Forms.ToolStripSeparator();
			this.tbStop = new System.Windows.Forms.ToolStripButton();
			this.tbStatus = new System.Windows.Forms.ToolStripLabel();
			this.tsDataCmds = new System.Windows.Forms.ToolStrip();
			this.UriTextBox1 = new ObteTo.Gdm.Extensibility.UriTextBox();
			((System.ComponentModel.ISupportInitialize)this.rptItems).BeginInit();
			this.pnlTemplate.SuspendLayout();
			this.pnlUriBase.SuspendLayout();
			this.tsDataCmds.SuspendLayout();
			this.SuspendLayout();
			this.rptItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rptItems.Location = new System.Drawing.Point(0, 46);
			this.rptItems.Name = "rptItems";
			this.rptItems.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("rptItems.OcxState")));
			this.rptItems.Size = new System.Drawing.Size(558, 258);
			this.rptItems.TabIndex = 2;
			this.rptItems.RowDblClick += new AxXtremeReportControl._DReportControlEvents_RowDblClickEventHandler(this.rptItems_RowDblClick);
			this.rptItems.SelectionChanged += new System.EventHandler(this.rptItems_SelectionChanged);
			this.rptItems.KeyDownEvent += new AxXtremeReportControl._DReportControlEvents_KeyDownEventHandler(this.rptItems_KeyDownEvent);
			this.rptItems.KeyUpEvent += new AxXtremeReportControl._DReportControlEvents_KeyUpEventHandler(this.rptItems_KeyUpEvent);
			this.rptItems.ValueChanged += new AxXtremeReportControl._DReportControlEvents_ValueChangedEventHandler(this.rptItems_ValueChanged);
			this.rptItems.MouseDownEvent += new AxXtremeReportControl._DReportControlEvents_MouseDownEventHandler(this.rptItems_MouseDownEvent);
			this.rptItems.MouseUpEvent += new AxXtremeReportControl._DReportControlEvents_MouseUpEventHandler(this.rptItems_MouseUpEvent);
			this.rptItems.ValueChanging += new AxXtremeReportControl._DReportControlEvents_ValueChangingEventHandler(this.rptItems_ValueChanging);
			this.cmbTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTemplate.FormattingEnabled = true;
			this.cmbTemplate.Location = new System.Drawing.Point(66, 0);
			this.cmbTemplate.Name = "cmbTemplate";
			this.cmbTemplate.Size = new System.Drawing.Size(187, 21);
			this.cmbTemplate.TabIndex = 1;
			this.cmbTemplate.SelectedIndexChanged += new System.EventHandler(this.cmbTemplate_SelectedIndexChanged);
			this.pnlTemplate.Controls.Add(this.Label1);
			this.pnlTemplate.Controls.Add(this.cmbTemplate);
			this.pnlTemplate.Location = new System.Drawing.Point(67, 89);
			this.pnlTemplate.Name = "pnlTemplate";
			this.pnlTemplate.Size = new System.Drawing.Size(256, 21);
			this.pnlTemplate.TabIndex = 1;
			this.pnlTemplate.Visible = false;
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(0, 4);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(54, 13);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Template:";
			this.pnlUriBase.Controls.Add(this.UriTextBox1);
			this.pnlUriBase.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlUriBase.Location = new System.Drawing.Point(0, 25);
			this.pnlUriBase.Name = "pnlUriBase";
			this.pnlUriBase.Size = new System.Drawing.Size(558, 22);
			this.pnlUriBase.TabIndex = 3;
			this.tbSearch.Image = ((System.Drawing.Image)(resources.GetObject("tbSearch.Image")));
			this.tbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbSearch.Name = "tbSearch";
			this.tbSearch.Size = new System.Drawing.Size(62, 22);
			this.tbSearch.Text = "Search";
			this.tbSearch.ToolTipText = "Search (F3)";
			this.tbSearch.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSep1.Name = "tbSep1";
			this.tbSep1.Size = new System.Drawing.Size(6, 25);
			this.tbFormulas.Image = ((System.Drawing.Image)(resources.GetObject("tbFormulas.Image")));
			this.tbFormulas.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbFormulas.Name = "tbFormulas";
			this.tbFormulas.Size = new System.Drawing.Size(76, 22);
			this.tbFormulas.Text = "Formulas";
			this.tbFormulas.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbConversions.Enabled = false;
			this.tbConversions.Image = ((System.Drawing.Image)(resources.GetObject("tbConversions.Image")));
			this.tbConversions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbConversions.Name = "tbConversions";
			this.tbConversions.Size = new System.Drawing.Size(92, 22);
			this.tbConversions.Text = "Conversions";
			this.tbConversions.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSep2.Name = "tbSep2";
			this.tbSep2.Size = new System.Drawing.Size(6, 25);
			this.tbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbPaste.Image = ((System.Drawing.Image)(resources.GetObject("tbPaste.Image")));
			this.tbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbPaste.Name = "tbPaste";
			this.tbPaste.Size = new System.Drawing.Size(23, 22);
			this.tbPaste.Text = "Paste";
			this.tbPaste.ToolTipText = "Paste (Ctrl+V)";
			this.tbPaste.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbRemove.Enabled = false;
			this.tbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tbRemove.Image")));
			this.tbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbRemove.Name = "tbRemove";
			this.tbRemove.Size = new System.Drawing.Size(23, 22);
			this.tbRemove.Text = "Remove";
			this.tbRemove.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSep3.Name = "tbSep3";
			this.tbSep3.Size = new System.Drawing.Size(6, 25);
			this.tbExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbExpand.Image = ((System.Drawing.Image)(resources.GetObject("tbExpand.Image")));
			this.tbExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbExpand.Name = "tbExpand";
			this.tbExpand.Size = new System.Drawing.Size(23, 22);
			this.tbExpand.Text = "Expand";
			this.tbExpand.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbCollapse.Image = ((System.Drawing.Image)(resources.GetObject("tbCollapse.Image")));
			this.tbCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbCollapse.Name = "tbCollapse";
			this.tbCollapse.Size = new System.Drawing.Size(23, 22);
			this.tbCollapse.Text = "Collapse";
			this.tbCollapse.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSep4.Name = "tbSep4";
			this.tbSep4.Size = new System.Drawing.Size(6, 25);
			this.tbSelRules.Image = ((System.Drawing.Image)(resources.GetObject("tbSelRules.Image")));
			this.tbSelRules.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbSelRules.Name = "tbSelRules";
			this.tbSelRules.Size = new System.Drawing.Size(106, 22);
			this.tbSelRules.Text = "Selection Rules";
			this.tbSelRules.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSep5.Name = "tbSep5";
			this.tbSep5.Size = new System.Drawing.Size(6, 25);
			this.tbCheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbCheck.Image = ((System.Drawing.Image)(resources.GetObject("tbCheck.Image")));
			this.tbCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbCheck.Name = "tbCheck";
			this.tbCheck.Size = new System.Drawing.Size(23, 22);
			this.tbCheck.Text = "Check Selected";
			this.tbCheck.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbUncheck.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbUncheck.Image = ((System.Drawing.Image)(resources.GetObject("tbUncheck.Image")));
			this.tbUncheck.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbUncheck.Name = "tbUncheck";
			this.tbUncheck.Size = new System.Drawing.Size(23, 22);
			this.tbUncheck.Text = "Uncheck Selected";
			this.tbUncheck.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbSep6.Name = "tbSep6";
			this.tbSep6.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.tbSep6.Size = new System.Drawing.Size(6, 25);
			this.tbStop.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tbStop.Image = ((System.Drawing.Image)(resources.GetObject("tbStop.Image")));
			this.tbStop.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbStop.Margin = new System.Windows.Forms.Padding(0, 1, 3, 2);
			this.tbStop.Name = "tbStop";
			this.tbStop.Size = new System.Drawing.Size(23, 22);
			this.tbStop.Text = "Stop";
			this.tbStop.Visible = false;
			this.tbStop.Click += new System.EventHandler(this.tbSearch_Click);
			this.tbStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.tbStatus.Image = ((System.Drawing.Image)(resources.GetObject("tbStatus.Image")));
			this.tbStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbStatus.Name = "tbStatus";
			this.tbStatus.Size = new System.Drawing.Size(75, 16);
			this.tbStatus.Text = "Loading...";
			this.tbStatus.Visible = false;
			this.tsDataCmds.BackColor = System.Drawing.Color.Transparent;
			this.tsDataCmds.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsDataCmds.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tbSearch, this.tbSep1, this.tbFormulas, this.tbConversions, this.tbSep2, this.tbPaste, this.tbRemove, this.tbSep3, this.tbExpand, this.tbCollapse, this.tbSep4, this.tbSelRules, this.tbSep5, this.tbCheck, this.tbUncheck, this.tbSep6, this.tbStop, this.tbStatus });
			this.tsDataCmds.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tsDataCmds.Location = new System.Drawing.Point(0, 0);
			this.tsDataCmds.Name = "tsDataCmds";
			this.tsDataCmds.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.tsDataCmds.Size = new System.Drawing.Size(558, 25);
			this.tsDataCmds.TabIndex = 0;
			this.UriTextBox1.Changed = false;
			this.UriTextBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.UriTextBox1.Location = new System.Drawing.Point(0, 0);
			this.UriTextBox1.Name = "UriTextBox1";
			this.UriTextBox1.Size = new System.Drawing.Size(558, 22);
			this.UriTextBox1.TabIndex = 0;
			this.UriTextBox1.GotFocus += new System.EventHandler(this.UriTextBox1_GotFocus);
			this.UriTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UriTextBox1_KeyUp);
			this.UriTextBox1.LostFocus += new System.EventHandler(this.UriTextBox1_LostFocus);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlTemplate);
			this.Controls.Add(this.rptItems);
			this.Controls.Add(this.pnlUriBase);
			this.Controls.Add(this.tsDataCmds);
			this.Name = "DataSelectionView";
			this.Size = new System.Drawing.Size(558, 304);
			this.EnabledChanged += new System.EventHandler(this.DataSelectionView_EnabledChanged);
			((System.ComponentModel.ISupportInitialize)this.rptItems).EndInit();
			this.pnlTemplate.ResumeLayout(false);
			this.pnlTemplate.PerformLayout();
			this.pnlUriBase.ResumeLayout(false);
			this.tsDataCmds.ResumeLayout(false);
			this.tsDataCmds.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Gets the types of the selected items
		/// </summary>
		/// <remarks>If more than one type is selected it only returns the first occurrence.</remarks>
		public BaseType GetSelType()
		{
			// Formulas are skipped, and so are items whose uri has no profile or whose model or
			// profile is not loaded. Returns the type's default when nothing is left.
			return
				(
					from item in GetSelItems()
					where !VersionBase.IsSourceFormula(item.Value)
					let uri = new ModelUri(item.Value)
					where uri.HasProfile &&
						  _Models.ContainsKey(uri.GetModelUri()) &&
						  _Models[uri.GetModelUri()].Profiles.ContainsKey(uri.Profile)
					select _Models[uri.GetModelUri()].Profiles[uri.Profile].BaseType
				).FirstOrDefault();
		}

		/// <summary>
		/// Gets the range of the selected items
		/// </summary>
		/// <remarks>If more than one range is selected it only returns the first occurrence.</remarks>
		public string GetSelRange()
		{
			// For the first selected item with a known profile, takes the first uri of that
			// profile whose version matches the item's version, ignoring case, and has a RangeURI
			// parameter. If none matches, RangeUri.GetDefault() is returned. A later item is not
			// tried when the first one has no match.
			return (
				from item in GetSelItems()
				where !VersionBase.IsSourceFormula(item.Value)
				let uri = new ModelUri(item.Value)
				where uri.HasProfile &&
					  _Models.ContainsKey(uri.GetModelUri()) &&
					  _Models[uri.GetModelUri()].Profiles.ContainsKey(uri.Profile)
				select (
					from p in _Models[uri.GetModelUri()].Profiles[uri.Profile].Uris
					where string.Compare(p.Version, uri.Version, StringComparison.OrdinalIgnoreCase)
							  == 0 && p.HasParameter("RangeURI")
					select p
				).FirstOrDefault()
			).FirstOrDefault()?.GetParameter("RangeURI") ?? RangeUri.GetDefault();
		}

		/// <summary>
		/// Obtains all the selected items
		/// </summary>
		/// <param name="type">The type of items to keep</param>
		public IEnumerable<PropertyItem> GetSelItems(BaseType type)
		{
			return GetSelItems(new[] {type});
		}

		/// <summary>
		/// Obtains all the selected items
		/// </summary>
		/// <param name="types">The types of items to keep</param>
		public IEnumerable<PropertyItem> GetSelItems(BaseType[] types)
		{
			return
				from item in GetSelItems()
				where item.Type.EqualsAny(types)
				select item;
		}

		/// <summary>
		/// Obtains all the selected items
		/// </summary>
		/// <param name="attributes">The attributes of items to keep</param>
		public IEnumerable<PropertyItem> GetSelItems(BaseTypeAttribute attributes)
		{
			return
				from item in GetSelItems()
				where item.Type.HasAttributes(attributes)
				select item;
		}

		/// <summary>
		/// Obtains all the selected formulas
		/// </summary>
		public IEnumerable<string> GetSelFormulas()
		{
			return
				from item in GetSelItems()
				where VersionBase.IsSourceFormula(item.Value)
				select item.Value;
		}

		/// <summary>
		/// Obtains all the selected items
		/// </summary>
		public IEnumerable<PropertyItem> GetSelItems()
		{
			// Each selected record's Tag must hold a PropertyItem; the cast throws on any other
			// object. ALLOW_CONVERSIONS is cast to RelationshipAxes as the record filter.
			return
				from rc in GetSelRecords((RelationshipAxes) ALLOW_CONVERSIONS)
				select (PropertyItem) rc.Tag;
		}

		/// <summary>
		/// Returns whether the control has selected items
		/// </summary>
		public bool HasSelItems()
		{
			// Uses the same record filter as GetSelItems, so the two agree on what counts as
			// selected.
			return this.GetSelRecords((RelationshipAxes) ALLOW_CONVERSIONS).Any();
		}

		/// <summary>
		/// Returns all the Uris
		/// </summary>
		public IEnumerable<string> GetAllUris()
		{
			// Yields each model's uri, then for each profile its uri followed by its version uris,
			// in dictionary order. Duplicates are not removed.
			foreach (KeyValuePair<string, ModelItemInfo> mv in _Models)
			{
				yield return mv.Value.Uri.GetUri();

				foreach (KeyValuePair<string, ProfileItemInfo> pv in mv.Value.Profiles)
				{
					yield return pv.Value.Uri.GetUri();

					foreach (ModelUri i in pv.Value.Uris)
					{
						yield return i.GetUri();
					}
				}
			}
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		public IEnumerable<string> GetAllSelUris()
		{
			// "*" for both profile and version selects every selected profile and version.
			return GetAllSelUris("*", "*");
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName)
		{
			return GetAllSelUris(profileName, "*");
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionName">The version name to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string versionName)
		{
			return GetAllSelUris((p) => true, profileName, versionName);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="type">The type to look for</param>
		public IEnumerable<string> GetAllSelUris(BaseType type)
		{
			return GetAllSelUris("*", "*", type);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="types">The types to look for</param>
		public IEnumerable<string> GetAllSelUris(BaseType[] types)
		{
			return GetAllSelUris("*", "*", types);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="type">The type to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, BaseType type)
		{
			return GetAllSelUris(profileName, "*", type);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="types">The type to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, BaseType[] types)
		{
			return GetAllSelUris(profileName, "*", types);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionName">The version name to look for</param>
		/// <param name="type">The type to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string versionName, BaseType type)
		{
			return GetAllSelUris(profileName, versionName, new[] {type});
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionName">The version name to look for</param>
		/// <param name="types">The type to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string versionName, BaseType[] types)
		{
			// A profile passes when its base type equals any of the given types; an empty array
			// matches nothing.
			return GetAllSelUris((p) => p.BaseType.EqualsAny(types), profileName, versionName);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="attributes">The attributes to look for</param>
		public IEnumerable<string> GetAllSelUris(BaseTypeAttribute attributes)
		{
			return GetAllSelUris("*", "*", attributes);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="attributes">The attributes to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, BaseTypeAttribute attributes)
		{
			return GetAllSelUris(profileName, "*", attributes);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionName">The version name to look for</param>
		/// <param name="attributes">The attributes to look for</param>
		/// <remarks>If a "*" is repeoted as the profile name or the version name, the selector
		/// selects all profiles or versions</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string versionName, BaseTypeAttribute attributes)
		{
			// A profile passes when its base type has the given attributes, as judged by
			// HasAttributes.
			return GetAllSelUris((p) => p.BaseType.HasAttributes(attributes), profileName, versionName);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="selector">A function to test each selected uri for a condition.</param>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionName">The version name to look for</param>
		/// <remarks>If a "*" is repeoted as the profile name or the version name, the selector
		/// selects all profiles or versions</remarks>
		private IEnumerable<string> GetAllSelUris(Func<ProfileItemInfo, bool> selector, string profileName, string versionName)
		{
			// 1. Prepare
			var dp = ParseDefaultName(ref profileName);
			// ParseDefaultName may rewrite the name it is given and returns how it should be
			// matched: as given, by each profile's or version's own name, or by its default.
			var dv = ParseDefaultName(ref versionName);
			// Uris are compared ignoring case, so the same uri reached through two selected
			// profiles is yielded only once.
			HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			foreach (KeyValuePair<string, ProfileItemInfo> p in GetAllSelProfiles().Where(kv => selector(kv.Value)))
			{
				// With ByProfile the filter is replaced by this profile's own name, so the Like
				// test always passes for it; the rewritten name then carries over to later
				// profiles.
				var pu = p.Value.Uri;
				// 2. If default take the only profile
				if (dp == TriState.True) profileName = pu.Profile;
				// 3. Compare case
				if (!pu.Profile.Like(dp == TriState.Default ? GetDefaultProfile(pu) : profileName, true))
					continue;
				// 4. Rewrite version filter
				foreach (ModelUri vu in p.Value.Uris)
				{
					// 5. If default take the only version
					if (dv == TriState.True) versionName = vu.Version;
					// 6. Compare case
					if (!vu.Version.Like(dv == TriState.Default ? GetDefaultVersion(vu) : versionName, true))
						continue;
					// 7. ModelUri returned
					string uri = vu.GetUri(false);
					// 8. Don't include duplicates
					if (hs.Add(uri)) yield return uri;
				}
			}
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionNames">The version name to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string[] versionNames)
		{
			// Versions here must match one of the listed names exactly, ignoring case; no wildcard
			// or default handling is applied to them.
			return GetAllSelUris((p) => true, profileName, versionNames);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionNames">The version name to look for</param>
		/// <param name="type">The type to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string[] versionNames, BaseType type)
		{
			return GetAllSelUris(profileName, versionNames, new[] {type});
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionNames">The string array to use as filter for the versions</param>
		/// <param name="types">The types to look for</param>
		/// <remarks>If a "*" is repeoted as the profile name or the version name, the selector
		/// selects all profiles or versions</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string[] versionNames, BaseType[] types)
		{
			return GetAllSelUris((p) => p.BaseType.EqualsAny(types), profileName, versionNames);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionNames">The string array to use as filter for the versions</param>
		/// <param name="attributes">The type to look for</param>
		/// <remarks>If a "*" is repeoted as the profile name or the version name, the selector
		/// selects all profiles or versions</remarks>
		public IEnumerable<string> GetAllSelUris(string profileName, string[] versionNames, BaseTypeAttribute attributes)
		{
			return GetAllSelUris((p) => p.BaseType.HasAttributes(attributes), profileName, versionNames);
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="selector">A function to test each selected uri for a condition.</param>
		/// <param name="profileName">The profile name to look for</param>
		/// <param name="versionNames">The string array to use as filter for the versions</param>
		/// <remarks>If a "*" is repeoted as the profile name or the version name, the selector
		/// selects all profiles or versions</remarks>
		private IEnumerable<string> GetAllSelUris(Func<ProfileItemInfo, bool> selector,
			string profileName, string[] versionNames)
		{
			// 1. Prepare
			var dp = ParseDefaultName(ref profileName);
			// The array is sorted in place, so the caller's array is reordered; BinarySearch below
			// needs it sorted with this same comparer or matches are missed.
			Array.Sort(versionNames, StringComparer.OrdinalIgnoreCase);
			HashSet<string> hs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

			// Profiles the selector rejects are skipped before any name filtering; the lambda
			// overloads that pass (p) => true keep every selected profile.
			foreach (KeyValuePair<string, ProfileItemInfo> p in GetAllSelProfiles().Where(kv => selector(kv.Value)))
			{
				var pu = p.Value.Uri;
				// 2. If default take the only profile
				if (dp == TriState.True) profileName = pu.Profile;
				// 3. Compare case
				if (!pu.Profile.Like((dp == TriState.Default) ? GetDefaultProfile(pu) : profileName, true))
					continue;
				// 4. Rewrite version filter
				foreach (ModelUri vu in p.Value.Uris.Where(vu => Array.BinarySearch(versionNames, vu.Version,
					StringComparer.OrdinalIgnoreCase) > -1))
				{
					// 5. ModelUri returned
					string uri = vu.GetUri(false);
					// 6. Don't include duplicates
					if (hs.Add(uri)) yield return uri;
				}
			}
		}

		/// <summary>
		/// Obtain all the selected uris
		/// </summary>
		/// <param name="profileNames">The string array to use as filter for the profiles</param>
		/// <param name="versionName">The version name to look for</param>
		/// <remarks>If a "*" is setup for the profile it will keep the profile name in the uri</remarks>
		public IEnumerable<string> GetAllSelUris(string[] profileNames, string versionName)
		{
			// Dispatches to an overload taking a profile name array and a single version name.
			return GetAllSelUris((p) => true, profileNames, versionName);
		}
	}
}
