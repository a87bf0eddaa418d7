/*
 * A modal picker lists either frequency or scale entries, parsed from resource strings, or the
 * workspace or data-chart entries of a store, and hands the one chosen item back to the owning
 * CommonDialogs object. The constructor fixes the mode: one stores a selection type and a value to
 * preselect, the other a StoreBase plus the manager's callback. Load fills the list and restores
 * saved layout. OK or a double-click may consult the callback, then sets SelRangeUri or
 * SelStoreData and closes with OK. Form state is saved on closing under a key per selection type,
 * or "SB" in store mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Ixbetia.WinACL;
using Ixbetia.WinAGL;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Dialogs
{
	internal class frmSelectPkr	: Form
	{
		#region Events by subscribtion

		private void btnOK_Click(Object sender, EventArgs e)
		{
			// Double-click calls this directly even when no item was hit, so this check, not the
			// button's Enabled state, prevents acting without a selection.
			if (this.lvSelect.SelectedItems.Count != 1)
				return;

			if (this._StoreBase == null)
			{
				// Type 1 puts the item's tag in the first RangeUri argument and type 2 in the
				// second; any other type leaves selRUri null, and that null is still stored in the
				// manager.
				RangeUri selRUri = null;

				switch (this._SelType)
				{
					case 1:		// frequency
						selRUri = new RangeUri(
							this.lvSelect.SelectedItems[0].Tag.ToString(),
							String.Empty, String.Empty, String.Empty);
						break;

					case 2:		// scale
						selRUri = new RangeUri(
							String.Empty,
							this.lvSelect.SelectedItems[0].Tag.ToString(),
							String.Empty, String.Empty);
						break;
				}

				if (this._Callback != null)
				{
					DialogActionEventArgs e1 = new DialogActionEventArgs(DialogAction.Acquire, selRUri);
					this._Callback(this, e1);

					// Cancel keeps the dialog open with nothing stored; Handled closes it with
					// DialogResult None, so the caller sees no OK and the manager's selection is
					// left unchanged.
					if (e1.Cancel)
						return;

					if (e1.Handled)
					{
						this.DialogResult = System.Windows.Forms.DialogResult.None;
						this.Close();
						return;
					}
				}

				// Saving the list state under the selection-type key lets a later open with the
				// value "default" restore it.
				this._MngRef.SelRangeUri = selRUri;

				// Save control's state
				SettingsManager.SaveState(this.lvSelect.GetStateKey(this._SelType), this.lvSelect);
			}
			else
			{
				// In store mode every item's Tag is the StoreData assigned in Load.
				StoreData selStoInfo = (StoreData)this.lvSelect.SelectedItems[0].Tag;

				if (this._Callback != null)
				{
					DialogActionEventArgs e1 = new DialogActionEventArgs(DialogAction.Acquire, selStoInfo);
					this._Callback(this, e1);

					if (e1.Cancel)
						return;

					if (e1.Handled)
					{
						this.DialogResult = System.Windows.Forms.DialogResult.None;
						this.Close();
						return;
					}
				}

				this._MngRef.SelStoreData = (StoreData)this.lvSelect.SelectedItems[0].Tag;
			}

			// result ok
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void lvSelect_MouseDoubleClick(Object sender, MouseEventArgs e)
		{
			 // The handler ignores its arguments, so passing nulls is enough.
			 this.btnOK_Click(null, null);
		}

		private void lvSelect_SelectedIndexChanged(Object sender, EventArgs e)
		{
			// OK is never disabled again after the first selection change, so btnOK_Click
			// re-checks the selection count itself.
			this.btnOK.Enabled = true;
		}

		private void frmSelectPkr_Load(Object sender, EventArgs e)
		{
			this.SuspendLayout();

			// theme (call early)
			SettingsManager.ApplyTheme(this);

			// images
			this.lvSelect.SmallImageList = ResourceManager.SmallImageList;

			// options
			this.lvSelect.ShowItemToolTips = true;

			// null or empty strings show default text
			if (!String.IsNullOrWhiteSpace(this._MngRef.Description))
				this.lblDesc.Text = this._MngRef.Description;

            this.ResumeLayout();

            if (this._StoreBase == null)
			{
				String[] split;
				List<ListViewItem> items;
				Int32 i, j;

				// fill list

				switch (this._SelType)
				{
					case 1:		// frequency
						this.Text = "Frequencies";
						this.lblDesc.Text = ResModule.LoadResString(339, "frequency");

						split = ResModule.LoadResString(300).Split(';');
						items = new List<ListViewItem>(split.Length);
						for (i = 0; i < split.Length; i++)
						{
							// Each entry has the form "text:tag" and InStr is 1-based; for "ab:c",
							// j is 3, so the text is Mid(1, 2) = "ab" and the tag is Mid(4) = "c".
							j = Strings.InStr(split[i], ":", false);
							ListViewItem item = this.lvSelect.CreateItem(null, Strings.Mid(split[i], 1, j - 1), "1402");
							item.Tag = Strings.Mid(split[i], j + 1);
							// An item is preselected when either its display text or its tag
							// matches the value, ignoring case.
							item.Selected = String.Compare(item.Text, Convert.ToString(this._Value), StringComparison.OrdinalIgnoreCase) == 0 ||
								String.Compare(Convert.ToString(item.Tag), Convert.ToString(this._Value), StringComparison.OrdinalIgnoreCase) == 0;
							items.Add(item);
						}

						this.lvSelect.Items.AddRange(items.ToArray());

                        // The list's saved state is restored only for the value "default"; it is
                        // the state btnOK_Click saved under the same key.
                        if (String.Compare(Convert.ToString(this._Value), "default", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // restore defaults
                            SettingsManager.RestoreState(this.lvSelect.GetStateKey(this._SelType), this.lvSelect);
                        }
                        break;

					case 2:		// scale
						this.Text = "Scales";
						this.lblDesc.Text = ResModule.LoadResString(339, "scale");

						split = ResModule.LoadResString(301).Split(';');
						items = new List<ListViewItem>(split.Length);

						for (i = 0; i < split.Length; i++)
						{
							j = Strings.InStr(split[i], ":", false);
							ListViewItem item = this.lvSelect.CreateItem(null, Strings.Mid(split[i], 1, j - 1), "1403");
							item.Tag = Strings.Mid(split[i], j + 1);
							item.Selected = String.Compare(item.Text, Convert.ToString(this._Value), StringComparison.OrdinalIgnoreCase) == 0 ||
								String.Compare(Convert.ToString(item.Tag), Convert.ToString(this._Value), StringComparison.OrdinalIgnoreCase) == 0;
							items.Add(item);
						}

						this.lvSelect.Items.AddRange(items.ToArray());

                        if (String.Compare(Convert.ToString(this._Value), "default", StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            // restore defaults
                            SettingsManager.RestoreState(this.lvSelect.GetStateKey(this._SelType), this.lvSelect);
                        }
                        break;
				}

				// Restore control's state
				SettingsManager.RestoreState(this.GetStateKey(this._SelType), this);
			}
			else if (this._StoreBase != null)
			{
				List<ListViewItem> items;

				// Only the last path segment of Folder, without its extension, picks the mode; any
				// other name leaves the list empty and the title as "Select".
				switch (System.IO.Path.GetFileNameWithoutExtension(this._StoreBase.Folder))
				{
					case "Workspaces":
						this.Text = "Workspaces";
						this.lblDesc.Text = ResModule.LoadResString(339, "workspace");

						items = new List<ListViewItem>(50);
						// ShowItemToolTips was turned on above, so each item's tooltip shows its
						// store description.
						foreach (StoreData si in this._StoreBase.GetStoreInfos())
						{
							ListViewItem item = this.lvSelect.CreateItem(null, si.Name, "527");
							item.Tag = si;
							item.ToolTipText = si.Description;
							items.Add(item);
						}

						this.lvSelect.Items.AddRange(items.ToArray());
						break;

					case "DataCharts":
						this.Text = "DataCharts";
						this.lblDesc.Text = ResModule.LoadResString(339, "datachart");

						items = new List<ListViewItem>(50);
						foreach (StoreData si in this._StoreBase.GetStoreInfos())
						{
							ListViewItem item = this.lvSelect.CreateItem(null, si.Name, "528");
							item.Tag = si;
							item.ToolTipText = si.Description;
							items.Add(item);
						}

						this.lvSelect.Items.AddRange(items.ToArray());
						break;

					default:
						break;
				}

				// Restore control's state
				SettingsManager.RestoreState(this.GetStateKey("SB"), this);
			}

			// resize
			WinGlobals.SetExtendedFlags(this.lvSelect, ListViewStyle.AutoResize, null, null);
		}

		private void frmSelectPkr_FormClosing(Object sender, FormClosingEventArgs e)
		{
			// The keys mirror those in Load, so range mode and store mode keep separate saved
			// states.
			if (this._StoreBase == null)
				// Save control's state
				SettingsManager.SaveState(this.GetStateKey(this._SelType), this);
			else if (this._StoreBase != null)
				// Save control's state
				SettingsManager.SaveState(this.GetStateKey("SB"), this);
		}

		private void frmSelectPkr_Resize(Object sender, EventArgs e)
		{
			WinGlobals.SetExtendedFlags(this.lvSelect, ListViewStyle.AutoResize, null, null);
		}

		private void frmSelectPkr_FormClosed(Object sender, FormClosedEventArgs e)
		{
			// Brings the owner back to the front after the dialog closes.
			if (this.Owner != null)
				this.Owner.Activate();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Range-mode constructor; no callback is taken, so _Callback stays null here.
		/// </summary>
		public frmSelectPkr(CommonDialogs manager, Int32 selType, Object value)
		{
			this.InitializeComponent();

			this._MngRef = manager;
			this._SelType = selType;
			this._Value = value;
		}

		/// <summary>
		/// Store-mode constructor; the callback returned by the manager may be null, which
		/// btnOK_Click checks.
		/// </summary>
		public frmSelectPkr(CommonDialogs manager, StoreBase storeBase)
		{
			this.InitializeComponent();

			this._MngRef = manager;
			this._Callback = manager.AcquireCallback();
			this._StoreBase = storeBase;
		}

		#endregion

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The list allows a single selection only, OK starts disabled, and Cancel closes the
		/// dialog by its DialogResult.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvSelect = new System.Windows.Forms.ListView();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblDesc = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//lvSelect
			//
			this.lvSelect.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.lvSelect.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.ColumnHeader1 });
			this.lvSelect.FullRowSelect = true;
			this.lvSelect.HeaderStyle = ColumnHeaderStyle.None;
			this.lvSelect.HideSelection = false;
			this.lvSelect.Location = new System.Drawing.Point(11, 55);
			this.lvSelect.MultiSelect = false;
			this.lvSelect.Name = "lvSelect";
			this.lvSelect.Size = new System.Drawing.Size(300, 208);
			this.lvSelect.TabIndex = 0;
			this.lvSelect.UseCompatibleStateImageBehavior = false;
			this.lvSelect.View = System.Windows.Forms.View.Details;
			this.lvSelect.SelectedIndexChanged += new EventHandler(this.lvSelect_SelectedIndexChanged);
			this.lvSelect.MouseDoubleClick += new MouseEventHandler(this.lvSelect_MouseDoubleClick);
			//
			//ColumnHeader1
			//
			this.ColumnHeader1.Text = "";
			this.ColumnHeader1.Width = 240;
			//
			//btnOK
			//
			this.btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(145, 269);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 24);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			//btnCancel
			//
			this.btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(231, 269);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			//
			//lblDesc
			//
			this.lblDesc.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			this.lblDesc.Location = new System.Drawing.Point(8, 8);
			this.lblDesc.Name = "lblDesc";
			this.lblDesc.Size = new System.Drawing.Size(303, 39);
			this.lblDesc.TabIndex = 3;
			this.lblDesc.Text = "desc...";
			//
			//frmSelectPkr
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(322, 303);
			this.Controls.Add(this.lblDesc);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lvSelect);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(338, 341);
			this.Name = "frmSelectPkr";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSelectPkr_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectPkr_FormClosed);
			this.Load += new System.EventHandler(this.frmSelectPkr_Load);
			this.Resize += new System.EventHandler(this.frmSelectPkr_Resize);
			this.ResumeLayout(false);
		}
		internal System.Windows.Forms.Label lblDesc;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.ListView lvSelect;
		internal System.Windows.Forms.Button btnOK;
		internal System.Windows.Forms.Button btnCancel;

		private readonly CommonDialogs _MngRef;
		private readonly DialogActionEventHandler _Callback;
		/// <summary>
		/// 1 selects frequencies and 2 selects scales; the value is used only when _StoreBase is
		/// null.
		/// </summary>
		private readonly Int32 _SelType;
		private readonly Object _Value;
		/// <summary>
		/// When this is non-null, every handler takes the store path instead of the range path.
		/// </summary>
		private readonly StoreBase _StoreBase;

		#endregion
	}
}
