/*
 * Lets the user pick a C# or VB script type and enter a name, then writes both into the IdeManager
 * it was given. Load adds two list items whose image keys "1544" and "1543" are matched again in
 * the selection and OK handlers, so those keys must stay the same in all three places.
 */
namespace ObteTo.Gdm.Run;

using System;
using System.Windows.Forms;
using Core;
using Resources;
using Settings;
using Ixbetia.WinACL;

partial class frmNewScript
{
	private readonly IdeManager _MngRef;

	public frmNewScript(IdeManager manager)
	{
		InitializeComponent();

		_MngRef = manager;
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		// A purely numeric name such as "123" shows a message and keeps the dialog open with the
		// text selected. A name like "Project1" passes.
		if (Information.IsNumeric(Strings.Trim(txtName.Text)))
		{
			TaskDialog.Show(ResModule.LoadResString(110), TaskDialogIcon.Information, TaskDialogButton.OK);
			txtName.SelectAll();
			txtName.Select();
			return;
		}

		// With nothing selected, the type is left as it was, which is None after ShowNewScript.
		if (lvTypes.SelectedItems.Count == 1)
		{
			ScriptType scriptType;
			switch (lvTypes.SelectedItems[0].ImageKey)
			{
				case "1544":
				{
					scriptType = ScriptType.CSharp;
					break;
				}

				case "1543":
				{
					scriptType = ScriptType.VB;
					break;
				}

				default:
				{
					scriptType = _MngRef.SelScriptType;
					break;
				}
			}

			_MngRef.SelScriptType = scriptType;
		}

		// Stored trimmed, so " Project1 " becomes "Project1".
		_MngRef.SelFilename = Strings.Trim(txtName.Text);

		DialogResult = DialogResult.OK;
		Close();
	}

	private void txtName_GotFocus(object sender, EventArgs e)
	{
		// The character filter is attached each time the box gains focus.
		GdmGlobals.EditFilter.Attach(txtName, EditFilterType.Custom, "[A-Z][a-z][0-9]_-.", CharacterCasing.Normal, null, EditFilterOption.None);
	}

	private void txtName_TextChanged(object sender, EventArgs e)
	{
		// Text made only of spaces disables OK.
		btnOK.Enabled = !string.IsNullOrEmpty(Strings.Trim(txtName.Text));
	}

	private void lvTypes_MouseDoubleClick(object sender, MouseEventArgs e)
	{
		if (lvTypes.SelectedItems.Count == 1)
		{
			// A double-click runs the same checks as pressing OK.
			btnOK.PerformClick();
		}
	}

	private void lvTypes_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (lvTypes.SelectedItems.Count != 1)
		{
			return;
		}

		switch (lvTypes.SelectedItems[0].ImageKey)
		{
			case "1544":
			{
				lblInfo.Text = ResModule.LoadResString(113);
				break;
			}

			case "1543":
			{
				lblInfo.Text = ResModule.LoadResString(114);
				break;
			}
		}
	}

	private void frmNewScript_Load(object sender, EventArgs e)
	{
		SuspendLayout();
		SettingsManager.ApplyTheme(this);
		Icon = GlobalResources.LoadGlbResIcon(1545);
		pbBanner.BackgroundImage = GlobalResources.LoadGlbResImage("GSC_CBANNER", ImageSize.Size16);
		ResumeLayout();

		// Single selection keeps the checks for exactly one selected item meaningful.
		lvTypes.MultiSelect  = false;
		lvTypes.HideSelection = false;
		lvTypes.LargeImageList = GlobalResources.NewImageList(ImageSize.Size32);
		lvTypes.LargeImageList.Images.Add("1544", GlobalResources.LoadGlbResIcon(1544));
		lvTypes.LargeImageList.Images.Add("1543", GlobalResources.LoadGlbResIcon(1543));

		lvTypes.Items.Add("C# Script", "1544");
		lvTypes.Items.Add("VB Script", "1543");
		// With the first item preselected, pressing OK straight away gives CSharp.
		lvTypes.Items[0].Selected = true;

		txtName.Text = "Project1";
	}

	private void frmNewScript_FormClosed(object sender, FormClosedEventArgs e)
	{
		// Gives focus back to the owning window after the dialog closes.
		Owner?.Activate();
	}
}
