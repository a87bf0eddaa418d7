/*
 * Lets the user pick a column delimiter for a block of text, shows the column and row counts that
 * result, and on OK builds a TextToTable from the text. The Load handler splits the data on the
 * row delimiter to set the row count and keep the first row. Each delimiter choice re-splits that
 * first row to set the column count, and OK is enabled only when that count equals the column
 * count passed in. On OK the result goes first to the manager's callback, which can cancel or take
 * over. Otherwise the result is stored on the manager and the form state is saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Dialogs;

internal class frmTxtToTbl : Form
{

	#region Local Variables
	private readonly CommonDialogs _MngRef;
	private readonly DialogActionEventHandler _Callback;
	private readonly string _Data;
	private readonly int _MaxCols;
	private readonly string _RowDelimiter;
	/// <summary>
	/// Set only by chkTab_CheckedChanged and passed unchanged to TextToTable when OK is clicked.
	/// </summary>
	private string _ColDelimiter;
	/// <summary>
	/// First row of _Data, taken in the Load handler and used to count columns for each delimiter
	/// choice.
	/// </summary>
	private string _FirstRow;
	#endregion

	#region Controls
	private IContainer components;
	internal Label Label1;
	internal Label Label2;
	internal Label Label3;
	internal Label Label4;
	internal Separator Separator1;
	internal Separator Separator2;
	internal RadioButton chkTab;
	internal RadioButton chkComma;
	internal RadioButton chkColon;
	internal RadioButton chkOther;
	internal TextBox txtOther;
	internal Button btnCancel;
	internal Button btnOK;
	internal NumericUpDown spnCols;
	internal NumericUpDown spnRows;
	#endregion

	/// <summary>
	/// Executes the OK button action.
	/// </summary>
	private void btnOK_Click(object sender, EventArgs e)
	{
		var result = new TextToTable(_Data, _RowDelimiter, _ColDelimiter, _MaxCols);
		if (_Callback is not null)
		{
			var cause = new DialogActionEventArgs(DialogAction.Save, result);
			_Callback(this, cause);
			// Cancel keeps the dialog open with nothing stored. Handled closes it with
			// DialogResult.None and skips storing the result and saving state.
			if (cause.Cancel)
			{
				return;
			}
			else if (cause.Handled)
			{
				DialogResult = DialogResult.None;
				Close();
				return;
			}
		}
		_MngRef.TextToTable = result;
		SettingsManager.SaveState(this);
		DialogResult = DialogResult.OK;
		Close();
	}

	/// <summary>
	/// Executes the CheckedChanged event of the four button option group.
	/// </summary>
	private void chkTab_CheckedChanged(object sender, EventArgs e)
	{
		if (chkTab.Checked)
		{
			_ColDelimiter = "\t";
		}
		else if (chkComma.Checked)
		{
			_ColDelimiter = ",";
		}
		else if (chkColon.Checked)
		{
			_ColDelimiter = ";";
		}
		else if (chkOther.Checked)
		{
			// txtOther has MaxLength 1, so this is a single character or empty.
			_ColDelimiter = txtOther.Text;
			txtOther.Select();
		}
		// Resetting to 0 first means a delimiter that is missing from the first row, or longer
		// than one character, leaves 0 columns and so disables OK. Example: first row "a,b,c" with
		// Commas gives 3; if _MaxCols is 3, OK is enabled.
		spnCols.Value = 0m;
		if (Strings.Len(_ColDelimiter) == 1 && Strings.InStr(_FirstRow, _ColDelimiter, false) > 0)
		{
			var values = Strings.Split(_FirstRow, _ColDelimiter, StringSplitOptions.None);
			// Maximum is raised before Value because NumericUpDown rejects a Value above its
			// Maximum.
			spnCols.Maximum = values.Length;
			spnCols.Value = values.Length;
		}
	}

	/// <summary>
	/// Executes the GotFocus event of the Other delimiter text box.
	/// </summary>
	private void txtOther_GotFocus(object sender, System.EventArgs e)
	{
		txtOther.SelectAll();
	}

	/// <summary>
	/// Calls the chkTab CheckedChanged to check for updates.
	/// </summary>
	private void txtOther_TextChanged(object sender, System.EventArgs e)
	{
		// Runs even when Other is not selected. The checked radio button still decides the
		// delimiter, so only the column count is refreshed.
		chkTab_CheckedChanged(null, null);
	}

	/// <summary>
	/// Executes the ValueChanged event of the Columns Up Down Control.
	/// </summary>
	private void spnCols_ValueChanged(object sender, System.EventArgs e)
	{
		btnOK.Enabled = _MaxCols == spnCols.Value;
	}

	/// <summary>
	/// Executes the Load event of the form.
	/// </summary>
	private void frmTxtToTbl_Load(object sender, EventArgs e)
	{
		SuspendLayout();
		SettingsManager.RestoreState(this);
		SettingsManager.ApplyTheme(this);
		ResumeLayout();
		try
		{
			// The number of pieces becomes the row count shown.
			var values = Strings.Split(_Data, _RowDelimiter, StringSplitOptions.None);
			if (values.Length == 0)
			{
				return;
			}
			_FirstRow = values[0];
			spnRows.Maximum = values.Length;
			spnRows.Value = values.Length;
		}
		catch
		{
			// Leaving _FirstRow empty means no delimiter is found, so the column count stays 0.
			_FirstRow = string.Empty;
		}
	}

	/// <summary>
	/// Executes the FormClosed event.
	/// </summary>
	private void frmTxtToTbl_FormClosed(object sender, FormClosedEventArgs e)
	{
		Owner?.Activate();
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="frmTxtToTbl"/> class.
	/// </summary>
	/// <param name="manager">The manager<see cref="CommonDialogs"/>.</param>
	/// <param name="data">The data<see cref="string"/>.</param>
	/// <param name="rowDelimiter">The rowDelimiter<see cref="string"/>.</param>
	/// <param name="maxCols">The maxCols<see cref="int"/>.</param>
	public frmTxtToTbl(CommonDialogs manager, string data, string rowDelimiter, int maxCols)
	{
		InitializeComponent();
		_MngRef = manager;
		_Callback = manager.AcquireCallback();
		_Data = data;
		_RowDelimiter = rowDelimiter;
		_MaxCols = maxCols;
	}

	/// <summary>
	/// Releases the resources used by the form.
	/// </summary>
	/// <param name="disposing">The disposing<see cref="bool"/>.</param>
	protected override void Dispose(bool disposing)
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
	/// Creates and lays out the controls of the form.
	/// </summary>
	private void InitializeComponent()
	{
		Label1 = new Label();
		Label2 = new Label();
		Label3 = new Label();
		Label4 = new Label();
		Separator1 = new Separator();
		Separator2 = new Separator();
		chkTab = new RadioButton();
		chkComma = new RadioButton();
		chkColon = new RadioButton();
		chkOther = new RadioButton();
		txtOther = new TextBox();
		btnCancel = new Button();
		btnOK = new Button();
		spnCols = new NumericUpDown();
		spnRows = new NumericUpDown();
		((ISupportInitialize)spnCols).BeginInit();
		((ISupportInitialize)spnRows).BeginInit();
		SuspendLayout();
		//
		// Label1
		//
		Label1.AutoSize = true;
		Label1.FlatStyle = FlatStyle.System;
		Label1.Location = new Point(8, 8);
		Label1.Name = "Label1";
		Label1.Size = new Size(55, 13);
		Label1.TabIndex = 0;
		Label1.Text = "Table size";
		//
		// Label2
		//
		Label2.AutoSize = true;
		Label2.FlatStyle = FlatStyle.System;
		Label2.Location = new Point(8, 81);
		Label2.Name = "Label2";
		Label2.Size = new Size(82, 13);
		Label2.TabIndex = 6;
		Label2.Text = "Separate text at";
		//
		// Label3
		//
		Label3.AutoSize = true;
		Label3.Location = new Point(12, 32);
		Label3.Name = "Label3";
		Label3.Size = new Size(101, 13);
		Label3.TabIndex = 2;
		Label3.Text = "Number of &columns:";
		//
		// Label4
		//
		Label4.AutoSize = true;
		Label4.Location = new Point(12, 55);
		Label4.Name = "Label4";
		Label4.Size = new Size(84, 13);
		Label4.TabIndex = 4;
		Label4.Text = "Number of &rows:";
		//
		// Separator1
		//
		Separator1.Location = new Point(63, 15);
		Separator1.Name = "Separator1";
		Separator1.Size = new Size(179, 2);
		Separator1.TabIndex = 1;
		Separator1.TabStop = false;
		//
		// Separator2
		//
		Separator2.Location = new Point(91, 88);
		Separator2.Name = "Separator2";
		Separator2.Size = new Size(152, 2);
		Separator2.TabIndex = 7;
		Separator2.TabStop = false;
		//
		// chkTab
		//
		chkTab.AutoSize = true;
		chkTab.Location = new Point(15, 108);
		chkTab.Name = "chkTab";
		chkTab.Size = new Size(49, 17);
		chkTab.TabIndex = 8;
		chkTab.TabStop = true;
		chkTab.Text = "&Tabs";
		chkTab.UseVisualStyleBackColor = true;
		chkTab.CheckedChanged += chkTab_CheckedChanged;
		//
		// chkComma
		//
		chkComma.AutoSize = true;
		chkComma.Location = new Point(112, 108);
		chkComma.Name = "chkComma";
		chkComma.Size = new Size(65, 17);
		chkComma.TabIndex = 9;
		chkComma.TabStop = true;
		chkComma.Text = "Co&mmas";
		chkComma.UseVisualStyleBackColor = true;
		chkComma.CheckedChanged += chkTab_CheckedChanged;
		//
		// chkColon
		//
		chkColon.AutoSize = true;
		chkColon.Location = new Point(15, 131);
		chkColon.Name = "chkColon";
		chkColon.Size = new Size(79, 17);
		chkColon.TabIndex = 10;
		chkColon.TabStop = true;
		chkColon.Text = "&Semicolons";
		chkColon.UseVisualStyleBackColor = true;
		chkColon.CheckedChanged += chkTab_CheckedChanged;
		//
		// chkOther
		//
		chkOther.AutoSize = true;
		chkOther.Location = new Point(112, 131);
		chkOther.Name = "chkOther";
		chkOther.Size = new Size(51, 17);
		chkOther.TabIndex = 11;
		chkOther.TabStop = true;
		chkOther.Text = "&Other";
		chkOther.UseVisualStyleBackColor = true;
		chkOther.CheckedChanged += chkTab_CheckedChanged;
		//
		// txtOther
		//
		txtOther.Location = new Point(170, 130);
		txtOther.MaxLength = 1;
		txtOther.Name = "txtOther";
		txtOther.Size = new Size(20, 20);
		txtOther.TabIndex = 12;
		txtOther.Text = "-";
		txtOther.TextAlign = HorizontalAlignment.Center;
		txtOther.TextChanged += txtOther_TextChanged;
		txtOther.GotFocus += txtOther_GotFocus;
		//
		// btnCancel
		//
		btnCancel.DialogResult = DialogResult.Cancel;
		btnCancel.Location = new Point(163, 174);
		btnCancel.Name = "btnCancel";
		btnCancel.Size = new Size(80, 24);
		btnCancel.TabIndex = 14;
		btnCancel.Text = "Cancel";
		btnCancel.UseVisualStyleBackColor = true;
		//
		// btnOK
		//
		btnOK.Enabled = false;
		btnOK.Location = new Point(77, 174);
		btnOK.Name = "btnOK";
		btnOK.Size = new Size(80, 24);
		btnOK.TabIndex = 13;
		btnOK.Text = "OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += btnOK_Click;
		//
		// spnCols
		//
		spnCols.Enabled = false;
		spnCols.Location = new Point(162, 30);
		spnCols.Name = "spnCols";
		spnCols.Size = new Size(80, 20);
		spnCols.TabIndex = 3;
		spnCols.ValueChanged += spnCols_ValueChanged;
		//
		// spnRows
		//
		spnRows.Enabled = false;
		spnRows.Location = new Point(162, 53);
		spnRows.Name = "spnRows";
		spnRows.Size = new Size(80, 20);
		spnRows.TabIndex = 5;
		//
		// frmTxtToTbl
		//
		AcceptButton = btnOK;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		CancelButton = btnCancel;
		ClientSize = new Size(251, 207);
		Controls.Add(spnRows);
		Controls.Add(spnCols);
		Controls.Add(btnOK);
		Controls.Add(btnCancel);
		Controls.Add(txtOther);
		Controls.Add(chkOther);
		Controls.Add(chkColon);
		Controls.Add(chkComma);
		Controls.Add(chkTab);
		Controls.Add(Separator2);
		Controls.Add(Separator1);
		Controls.Add(Label4);
		Controls.Add(Label3);
		Controls.Add(Label2);
		Controls.Add(Label1);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "frmTxtToTbl";
		ShowInTaskbar = false;
		StartPosition = FormStartPosition.CenterParent;
		Text = "Convert Text to Table";
		FormClosed += frmTxtToTbl_FormClosed;
		Load += frmTxtToTbl_Load;
		((ISupportInitialize)spnCols).EndInit();
		((ISupportInitialize)spnRows).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
