/*
 * Keeps one edit at a time in _SelItem. ShowItem loads it from a tree selection, as a Clone of the
 * node's tag, or from New Template/New View, as a fresh object. ShowItem also sets _ReadOnly and
 * the Save and Delete buttons, and _Loading keeps its own control changes from counting as edits.
 * After that, any change in the text boxes or the properties view enables Save through
 * Field_Changed. Save and Delete call the manager, refill the tree with ListItems and reload the
 * editor. The manager's template and view events are subscribed in Load and removed in
 * FormClosing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gdm.Types
{
	/// <summary>
	/// The templates manager window (TypesManager.ShowTemplatesManager, modal or modeless): the
	/// templates and template views in a tree on the left; the selected one's code, name and
	/// description and its properties/views (TemplatePropertiesView) on the right. New Template /
	/// New View start an unsaved item, Save creates or updates it through the manager
	/// (CreateTemplate/UpdateTemplate, CreateTemplateView/UpdateTemplateView), Delete removes it
	/// after a confirmation. System items, and items the policy does not let the user update, are
	/// shown read-only. The tree follows the manager's template and view events.
	/// </summary>
	internal class frmTemplates : Form
	{
		private readonly TypesManager _MngRef;
		// The template or view being edited (a clone of the listed one, or a new one).
		private TemplateInfo _SelItem;
		/// <summary>
		/// True for a saved item that is a system item or that the policy does not let the user
		/// update. Field_Changed then never enables Save.
		/// </summary>
		private bool _ReadOnly;
		/// <summary>
		/// Set while ShowItem fills the controls, so the TextChanged and OnChange events this
		/// causes leave Save disabled.
		/// </summary>
		private bool _Loading;

		private TreeView tvTemplates;
		/// <summary>
		/// Root nodes whose Tag is null; selecting one clears the editor through
		/// tvTemplates_AfterSelect.
		/// </summary>
		private TreeNode _TemplatesNode;
		private TreeNode _ViewsNode;
		private TextBox txtCode;
		private TextBox txtName;
		private TextBox txtDescription;
		private TemplatePropertiesView tpvProperties;
		private Button btnNewTemplate;
		private Button btnNewView;
		private Button btnSave;
		private Button btnDelete;
		private Button btnClose;

		public frmTemplates(TypesManager manager)
		{
			InitializeComponent();
			_MngRef = manager;
			tpvProperties.Initialize(_MngRef);
		}

		private void ListItems()
		{
			tvTemplates.BeginUpdate();
			_TemplatesNode.Nodes.Clear();
			_ViewsNode.Nodes.Clear();
			foreach (Template t in _MngRef.Templates)
				_TemplatesNode.Nodes.Add(new TreeNode(t.Name) { Tag = t });
			foreach (TemplateView v in _MngRef.TemplateViews)
				_ViewsNode.Nodes.Add(new TreeNode(v.Name) { Tag = v });
			_TemplatesNode.Expand();
			_ViewsNode.Expand();
			tvTemplates.EndUpdate();
		}

		private void ShowItem(TemplateInfo item)
		{
			_Loading = true;
			_SelItem = item;
			// An Id below 1 marks an unsaved item. Its code stays editable and it is never
			// read-only, whatever IsSystem says, while a saved item's code is locked.
			bool isNew = item is object && item.Id < 1;
			_ReadOnly = item is object && !isNew && (item.IsSystem || !_MngRef.PolicyControl.CanUpdate(item.Uri));

			txtCode.Text = item?.Code;
			txtName.Text = item?.Name;
			txtDescription.Text = item?.Description;
			txtCode.ReadOnly = !isNew;
			txtName.ReadOnly = txtDescription.ReadOnly = _ReadOnly;

			if (item is Template template)
				tpvProperties.InitializeTemplate(template, _ReadOnly);
			else if (item is TemplateView view)
				tpvProperties.InitializeView(view, _ReadOnly);
			else
				tpvProperties.Clear();

			tpvProperties.Enabled = item is object;
			btnDelete.Enabled = item is object && !isNew && !_ReadOnly;
			btnSave.Enabled = false;
			_Loading = false;
		}

		private void tvTemplates_AfterSelect(object sender, TreeViewEventArgs e)
		{
			switch (e.Node?.Tag)
			{
				case Template t: ShowItem(t.Clone()); break;
				case TemplateView v: ShowItem(v.Clone()); break;
				default: ShowItem(null); break;
			}
		}

		private void Field_Changed(object sender, EventArgs e)
		{
			if (!_Loading)
				btnSave.Enabled = _SelItem is object && !_ReadOnly;
		}

		private void btnNewTemplate_Click(object sender, EventArgs e)
		{
			if (!_MngRef.PolicyControl.CanCreate(MetaType.Templates))
			{
				ErrorDialog.Show(GenericError.CreateDenied);
				return;
			}
			tvTemplates.SelectedNode = null;
			ShowItem(new Template());
			txtCode.Select();
		}

		private void btnNewView_Click(object sender, EventArgs e)
		{
			if (!_MngRef.PolicyControl.CanCreate(MetaType.TemplateViews))
			{
				ErrorDialog.Show(GenericError.CreateDenied);
				return;
			}
			tvTemplates.SelectedNode = null;
			ShowItem(new TemplateView());
			txtCode.Select();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// The checks run in order: code and name must be non-empty after trimming, a new
			// item's code must not be numeric, and the properties view may veto the code. Any
			// failure returns with nothing saved.
			string code = Strings.Trim(txtCode.Text), name = Strings.Trim(txtName.Text);
			if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(name))
			{
				TaskDialog.Show(ResModule.LoadResString(100), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
				return;
			}
			bool isNew = _SelItem.Id < 1;
			if (isNew && Information.IsNumeric(code))
			{
				TaskDialog.Show(ResModule.LoadResString(101), TaskDialogIcon.Information, TaskDialogButton.OK, null, null);
				txtCode.Select();
				return;
			}
			if (!tpvProperties.CanSave(code))
				return;

			_SelItem.Code = code;
			_SelItem.Name = name;
			_SelItem.Description = Strings.Trim(txtDescription.Text);

			bool done;
			int id;
			// The create and update calls take the item by ref, so the Id is read from that
			// variable after the call.
			if (_SelItem is Template template)
			{
				done = isNew ? _MngRef.CreateTemplate(ref template) : _MngRef.UpdateTemplate(ref template);
				id = template.Id;
			}
			else
			{
				var view = (TemplateView)_SelItem;
				done = isNew ? _MngRef.CreateTemplateView(ref view) : _MngRef.UpdateTemplateView(ref view);
				id = view.Id;
			}
			if (!done)
				return;

			bool wasTemplate = _SelItem is Template;
			// After the refill, the saved item's node is searched by Id under its own root. If it
			// is found, selecting it raises AfterSelect, which reloads the item through ShowItem
			// and disables Save.
			ListItems();
			foreach (TreeNode node in (wasTemplate ? _TemplatesNode : _ViewsNode).Nodes)
			{
				if (((TemplateInfo)node.Tag).Id == id)
				{
					tvTemplates.SelectedNode = node;
					break;
				}
			}
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (_SelItem is null || _SelItem.Id < 1)
				return;
			if (TaskDialog.Show("Delete '" + _SelItem.Name + "'?", TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) != TaskDialogButton.Yes)
				return;

			// The listed object found by Id is deleted, not the edited _SelItem.
			bool done = _SelItem is Template
				? _MngRef.DeleteTemplate(_MngRef.Templates.Find(_SelItem.Id))
				: _MngRef.DeleteTemplateView(_MngRef.TemplateViews.Find(_SelItem.Id));
			if (!done)
				return;
			ListItems();
			ShowItem(null);
		}

		private void Sync_OnTemplate(object sender, ExecutionEventArgs e)
		{
			// Another window changed a template or view: the tree is refilled, the edit stays.
			if (!IsDisposed)
				ListItems();
		}

		private void frmTemplates_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			SettingsManager.RestoreState(this);
			ResumeLayout();

			ListItems();
			ShowItem(null);
			_MngRef.OnTemplate += Sync_OnTemplate;
			_MngRef.OnTemplateView += Sync_OnTemplate;
		}

		private void frmTemplates_FormClosing(object sender, FormClosingEventArgs e)
		{
			// btnSave.Enabled serves as the unsaved-changes flag. Declining the prompt cancels the
			// close and keeps the event subscriptions and the saved window state untouched.
			if (btnSave.Enabled && TaskDialog.Show("Close without saving the changes?", TaskDialogIcon.Question, TaskDialogButton.Yes | TaskDialogButton.No, null, null) != TaskDialogButton.Yes)
			{
				e.Cancel = true;
				return;
			}
			_MngRef.OnTemplate -= Sync_OnTemplate;
			_MngRef.OnTemplateView -= Sync_OnTemplate;
			SettingsManager.SaveState(this);
		}

		/// <summary>
		/// The fill panel is added first because WinForms docks the last added control first. The
		/// button bar takes the bottom, then the tree and the splitter take the left, and pnlClient
		/// fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			tvTemplates = new TreeView { Dock = DockStyle.Left, Width = 220, HideSelection = false, TabIndex = 0 };
			_TemplatesNode = tvTemplates.Nodes.Add("Templates");
			_ViewsNode = tvTemplates.Nodes.Add("Template Views");
			tvTemplates.AfterSelect += tvTemplates_AfterSelect;

			var pnlDetails = new Panel { Dock = DockStyle.Top, Height = 96 };
			txtCode = new TextBox { Location = new Point(96, 8), Size = new Size(160, 20), MaxLength = 50, TabIndex = 1 };
			txtName = new TextBox { Location = new Point(96, 35), Size = new Size(300, 20), MaxLength = 100, TabIndex = 2 };
			txtDescription = new TextBox { Location = new Point(96, 62), Size = new Size(300, 20), MaxLength = 255, TabIndex = 3 };
			pnlDetails.Controls.AddRange(new Control[] {
				new Label { Text = "&Code:", Location = new Point(8, 11), AutoSize = true }, txtCode,
				new Label { Text = "&Name:", Location = new Point(8, 38), AutoSize = true }, txtName,
				new Label { Text = "&Description:", Location = new Point(8, 65), AutoSize = true }, txtDescription });
			txtCode.TextChanged += Field_Changed;
			txtName.TextChanged += Field_Changed;
			txtDescription.TextChanged += Field_Changed;

			tpvProperties = new TemplatePropertiesView { Dock = DockStyle.Fill, TabIndex = 4 };
			tpvProperties.OnChange += Field_Changed;

			var pnlButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
			btnClose = new Button { Text = "Close", Size = new Size(85, 23), DialogResult = DialogResult.Cancel };
			btnDelete = new Button { Text = "&Delete", Size = new Size(85, 23) };
			btnSave = new Button { Text = "&Save", Size = new Size(85, 23) };
			btnNewView = new Button { Text = "New &View", Size = new Size(85, 23) };
			btnNewTemplate = new Button { Text = "New &Template", Size = new Size(95, 23) };
			pnlButtons.Controls.AddRange(new Control[] { btnClose, btnDelete, btnSave, btnNewView, btnNewTemplate });
			btnNewTemplate.Click += btnNewTemplate_Click;
			btnNewView.Click += btnNewView_Click;
			btnSave.Click += btnSave_Click;
			btnDelete.Click += btnDelete_Click;
			btnClose.Click += (s, e) => Close();

			var pnlClient = new Panel { Dock = DockStyle.Fill };
			pnlClient.Controls.Add(tpvProperties);
			pnlClient.Controls.Add(pnlDetails);

			SuspendLayout();
			CancelButton = btnClose;
			ClientSize = new Size(820, 520);
			Controls.Add(pnlClient);
			Controls.Add(new Splitter { Dock = DockStyle.Left, Width = 4 });
			Controls.Add(tvTemplates);
			Controls.Add(pnlButtons);
			MinimumSize = new Size(600, 400);
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Templates Manager";
			Load += frmTemplates_Load;
			FormClosing += frmTemplates_FormClosing;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
