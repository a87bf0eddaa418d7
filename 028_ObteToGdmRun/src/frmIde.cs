namespace ObteTo.Gdm.Run;

using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Extensibility;

/// <summary>
/// Script editor of the Run program (MyApp.ShowIde for /open, /new, /browse and /show): holds the
/// script of a .gdmcs/.gdmvb file and its language, shows its code for editing and saves it back.
/// A file that is not there yet (a new script) starts empty in the given language.
/// </summary>
internal class frmIde : Form
{
	private readonly VeldeliaScript _Script;
	private readonly string? _Filename;
	private readonly TextBox txtCode;

	public frmIde(string? filename, ScriptLanguage language)
	{
		_Filename = filename;

		if (!string.IsNullOrEmpty(filename) && File.Exists(filename))
		{
			_Script = new VeldeliaScript();
			_Script.FromXml(File.ReadAllText(filename));
		}
		else
		{
			_Script = new VeldeliaScript(language, string.Empty);
			if (!string.IsNullOrEmpty(filename))
				_Script.Name = Path.GetFileNameWithoutExtension(filename);
		}

		Text = (string.IsNullOrEmpty(_Script.Name) ? "Script" : _Script.Name) + " (" + (Language == ScriptLanguage.VB ? "VB" : "C#") + ")";
		StartPosition = FormStartPosition.CenterScreen;
		ClientSize = new Size(760, 520);

		txtCode = new TextBox
		{
			Multiline = true,
			AcceptsTab = true,
			AcceptsReturn = true,
			WordWrap = false,
			ScrollBars = ScrollBars.Both,
			Dock = DockStyle.Fill,
			Font = new Font(FontFamily.GenericMonospace, 10f),
			Text = _Script.Code ?? string.Empty
		};

		ToolStrip tsMain = new() { Dock = DockStyle.Top };
		tsMain.Items.Add(new ToolStripButton("Save", null, (s, e) => Save()) { Enabled = !string.IsNullOrEmpty(filename) });
		tsMain.Items.Add(new ToolStripButton("Close", null, (s, e) => Close()));

		Controls.Add(txtCode);
		Controls.Add(tsMain);
	}

	/// <summary>
	/// The language of the script: the file's own when it was read, else the one asked for.
	/// </summary>
	public ScriptLanguage Language => _Script.Language;

	public string Code => txtCode.Text;

	/// <summary>
	/// Writes the edited code back to the file the editor was opened with, as script XML.
	/// </summary>
	public void Save()
	{
		if (string.IsNullOrEmpty(_Filename))
			return;

		_Script.Code = txtCode.Text;
		File.WriteAllText(_Filename, _Script.ToXml());
	}
}
