/*
 * Hosts one editor tab for a plain text file, an XML document or a script, and the kind in the tab
 * info decides which editor control the load handler builds. Content comes from a file on disk or
 * a stored transform; with neither, the editor keeps its default template and the tab is marked
 * new. Editor events keep the changed flag, the caption asterisk, the status bar and this tab's
 * error-list entries current. IDE commands are routed to save, save-as, save-as-transform, insert,
 * diff, compile, run, stop and add-reference routines, and any other command goes to the editor's
 * own handler.
 */
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;
using Ixbetia.WinAGL;
using XtremeCommandBars;
using ScriptBase = ObteTo.Gdm.ScriptBase;

namespace ObteTo.Gdm.Ide
{
	/// <summary>
	/// The tab's identity and save target live in _TabInfo, and the save routines rewrite its
	/// Filename, Name and Transform in place so the next save goes to the new target.
	/// </summary>
	internal class frmFileTab : IdeFormExt, IFileCtlExt
	{
		/// <summary>
		/// This object is handed in by the creator of the tab, so the changes made here to
		/// Filename, Name and Transform are visible through the TabInfo property.
		/// </summary>
		private readonly FileTabInfo _TabInfo;
		/// <summary>
		/// Assigned only in the load handler, so the save, compile and command handlers assume Load
		/// has already run.
		/// </summary>
		private IEditor _Editor;
		/// <summary>
		/// This is the same control as _Editor for XML and script tabs and stays null for text
		/// tabs, which is why Editor_TextUpdate returns early on null.
		/// </summary>
		private ICompiler _Compiler;
		/// <summary>
		/// The runner process started by Run; CanStop reads it, and Stop disposes it and sets it
		/// back to null.
		/// </summary>
		private Process _Process;
		/// <summary>
		/// Assembly paths added through AddReference or restored from a script file; as a set, a
		/// path added twice is stored once, and every script save writes the whole set.
		/// </summary>
		private readonly HashSet<string> _References = new HashSet<string>();
		/// <summary>
		/// _Changed drives the caption asterisk, the Save command's enabled state and the close
		/// prompt; _IsNew keeps Save enabled for a tab that has neither a file nor a transform,
		/// even before any edit.
		/// </summary>
		private bool _Changed;
		private bool _IsNew;

		/// <summary>
		/// Only stores the tab info; the editor type depends on the tab kind, so it is built later
		/// in Load.
		/// </summary>
		public frmFileTab(FileTabInfo tabInfo)
		{
			InitializeComponent();
			_TabInfo = tabInfo;
		}

		/// <summary>
		/// Returns true only when the content reached its target, and only then clears both flags
		/// and the asterisk; every false return leaves them untouched, which the close handler
		/// relies on to cancel closing. A transform tab is saved through the API, a tab with no
		/// existing file asks for a path first, and a tab whose file exists is overwritten in
		/// place.
		/// </summary>
		private bool SaveFile()
		{
			// Both the transform type and this transform's URI must pass the update policy; a
			// denial shows an error and aborts before the editor text is read.
			if (_TabInfo.HasTransform)
			{
				if (!PolicyControl.CanUpdate(MetaType.Transforms))
				{
					ErrorDialog.Show(GenericError.UpdateDenied);
					return false;
				}
				if (!PolicyControl.CanUpdate(_TabInfo.Transform.Uri))
				{
					ErrorDialog.Show(GenericError.UpdateDenied, _TabInfo.Transform.Uri);
					return false;
				}
				// The edits go to a clone, so _TabInfo keeps the old transform if the reason
				// dialog is cancelled or the update fails.
				Transform transform = _TabInfo.Transform.Clone();
				// When the type registry holds an entry with the same id, the clone is refreshed
				// from it before the comparison below.
				TransformInfo transformInfo = Types.TransformTypes.Find(_TabInfo.Transform.Id);
				if (transformInfo != null)
				{
					transform.CopyFrom(transformInfo);
				}
				// Hashes of stored content and editor text are compared; when they match, nothing
				// is sent and no reason is asked, yet the tab still counts as saved. For example,
				// saving an untouched transform skips the reason dialog entirely.
				if (!WinGlobals.ComputeHashToStr(transform.Content).Equals(WinGlobals.ComputeHashToStr(_Editor.Text)))
				{
					// Any button other than Save aborts; the reason typed here is stored on the
					// transform.
					ReasonDialogResult reasonDialogResult = Types.ShowSaveDialog(new ReasonDialogInfo(ResModule.LoadResString(496, transform.Name), TaskDialogButton.Save), ReasonCategory.General, this);
					if (reasonDialogResult.Button != TaskDialogButton.Save)
					{
						return false;
					}
					transform.ModifiedReason = reasonDialogResult.Reason;
					transform.Content = _Editor.Text;
					// UpdateTransform takes the transform by ref, so what is adopted below is the
					// object as it stands after the call.
					if (!ManagedAPI.UpdateTransform(ref transform))
					{
						return false;
					}
				}
				// Reached both after an update and when the hashes matched, so later diffs and
				// saves compare against this clone.
				_TabInfo.Transform = transform;
				_TabInfo.Name = transform.Name;
			}
			else if (string.IsNullOrEmpty(_TabInfo.Filename) || !File.Exists(_TabInfo.Filename))
			{
				// There is no file yet or it no longer exists, so the filter and default extension
				// are picked by kind and then by schema or script language, and the dialog opens
				// preset to the tab name.
				Dialogs.Title = "Save";
				switch (_TabInfo.Kind)
				{
					case FileTabInfo.FileKind.Text:
						Dialogs.Filter = ResModule.LoadResString(482);
						Dialogs.DefaultExt = "txt";
						break;
					case FileTabInfo.FileKind.Xml:
						switch (_TabInfo.Schema)
						{
							case SchemaResolverKind.Template:
								Dialogs.Filter = ResModule.LoadResString(488);
								Dialogs.DefaultExt = "htm";
								break;
							case SchemaResolverKind.XmlSchema:
								Dialogs.Filter = ResModule.LoadResString(487);
								Dialogs.DefaultExt = "xsd";
								break;
							case SchemaResolverKind.XslT:
								Dialogs.Filter = ResModule.LoadResString(486);
								Dialogs.DefaultExt = "xsl";
								break;
							default:
								Dialogs.Filter = ResModule.LoadResString(482);
								Dialogs.DefaultExt = "xml";
								break;
						}
						break;
					case FileTabInfo.FileKind.Script:
						// A script language other than these two leaves Filter and DefaultExt as
						// the shared dialog manager already had them.
						switch (_TabInfo.Language)
						{
							case ScriptLanguage.VisualBasic:
								Dialogs.Filter = ResModule.LoadResString(484);
								Dialogs.DefaultExt = "gdmvb";
								break;
							case ScriptLanguage.CSharp:
								Dialogs.Filter = ResModule.LoadResString(485);
								Dialogs.DefaultExt = "gdmcs";
								break;
						}
						break;
				}
				Dialogs.FilterIndex = 0;
				Dialogs.Filename = _TabInfo.Name;
				if (Dialogs.ShowSaveFile() == DialogResult.OK)
				{
					// The path and the recent-file entry are recorded only after a successful
					// write, so a failed write leaves the tab without a filename.
					if (_TabInfo.Kind == FileTabInfo.FileKind.Script)
					{
						if (SaveScript(Dialogs.Filename))
						{
							_TabInfo.Filename = Dialogs.Filename;
							Menus.AddRecentFile(_TabInfo.Filename);
						}
						else
						{
							return false;
						}
					}
					else
					{
						try
						{
							// Non-script kinds store the raw editor text with no wrapper.
							File.WriteAllText(Dialogs.Filename, _Editor.Text);
							_TabInfo.Filename = Dialogs.Filename;
							Menus.AddRecentFile(_TabInfo.Filename);
						}
						catch (Exception ex)
						{
							TaskDialog.Show("Save File", ResModule.LoadResString(483), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
							return false;
						}
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				try
				{
					// The file exists, so it is overwritten without a dialog; SaveScript shows its
					// own error and returns false rather than throwing.
					if (_TabInfo.Kind == FileTabInfo.FileKind.Script)
					{
						if (!SaveScript(_TabInfo.Filename))
						{
							return false;
						}
					}
					else
					{
						File.WriteAllText(_TabInfo.Filename, _Editor.Text);
					}
				}
				catch (Exception ex)
				{
					TaskDialog.Show("Save File", ResModule.LoadResString(483), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
					return false;
				}
			}
			// The caption is rebuilt from Name, which this method changes only on the transform
			// route.
			Text = _TabInfo.Name;
			_Changed = false;
			_IsNew = false;
			return true;
		}

		/// <summary>
		/// Always asks for a new path, starting from an empty name. On success the tab becomes
		/// file-backed: Name becomes the chosen file name and the transform link is dropped, so
		/// SaveFile and CloseOnDisconnect then treat it as a plain file. A cancel or a failed write
		/// returns with the tab unchanged.
		/// </summary>
		private void SaveFileAs()
		{
			Dialogs.Title = "Save";
			switch (_TabInfo.Kind)
			{
				case FileTabInfo.FileKind.Text:
					Dialogs.Filter = ResModule.LoadResString(482);
					Dialogs.DefaultExt = "txt";
					break;
				case FileTabInfo.FileKind.Xml:
					switch (_TabInfo.Schema)
					{
						case SchemaResolverKind.Template:
							Dialogs.Filter = ResModule.LoadResString(488);
							Dialogs.DefaultExt = "htm";
							break;
						case SchemaResolverKind.XmlSchema:
							Dialogs.Filter = ResModule.LoadResString(487);
							Dialogs.DefaultExt = "xsd";
							break;
						case SchemaResolverKind.XslT:
							Dialogs.Filter = ResModule.LoadResString(486);
							Dialogs.DefaultExt = "xsl";
							break;
						default:
							Dialogs.Filter = ResModule.LoadResString(499);
							Dialogs.DefaultExt = "xml";
							break;
					}
					break;
				case FileTabInfo.FileKind.Script:
					switch (_TabInfo.Language)
					{
						case ScriptLanguage.VisualBasic:
							Dialogs.Filter = ResModule.LoadResString(484);
							Dialogs.DefaultExt = "gdmvb";
							break;
						case ScriptLanguage.CSharp:
							Dialogs.Filter = ResModule.LoadResString(485);
							Dialogs.DefaultExt = "gdmcs";
							break;
					}
					break;
			}
			Dialogs.FilterIndex = 0;
			Dialogs.Filename = string.Empty;
			if (Dialogs.ShowSaveFile() == DialogResult.OK)
			{
				if (_TabInfo.Kind == FileTabInfo.FileKind.Script)
				{
					try
					{
						// Builds the same script XML that SaveScript writes: the language, the
						// code and the current reference set.
						WaitCursor.Show();
						VeldeliaScript script;
						(script = new VeldeliaScript(_TabInfo.Language, _Editor.Text)).Code = _Editor.Text;
						script.References.AddRange(_References);
						File.WriteAllText(Dialogs.Filename, script.ToXml());
						_TabInfo.Filename = Dialogs.Filename;
					}
					catch (Exception ex)
					{
						TaskDialog.Show("Save File", ResModule.LoadResString(483), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
						return;
					}
				}
				else
				{
					try
					{
						File.WriteAllText(Dialogs.Filename, _Editor.Text);
						_TabInfo.Filename = Dialogs.Filename;
					}
					catch (Exception ex)
					{
						TaskDialog.Show("Save File", ResModule.LoadResString(483), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
						return;
					}
				}
			}
			else
			{
				return;
			}
			_TabInfo.Name = Path.GetFileName(_TabInfo.Filename);
			_TabInfo.Transform = null;
			Menus.AddRecentFile(_TabInfo.Filename);
			Text = _TabInfo.Name;
			_Changed = false;
			_IsNew = false;
		}

		/// <summary>
		/// Opens the transform editor seeded with the current text. On OK the tab takes the
		/// transform selected there and drops its file path, so SaveFile uses the transform route
		/// from then on.
		/// </summary>
		private void SaveAsTransform()
		{
			DialogResult dialogResult = Types.ShowEditTransform(new Transform(null, _Editor.Text));
			if (dialogResult != DialogResult.OK)
			{
				return;
			}
			_TabInfo.Transform = (Transform)(object)Types.SelTransform;
			_TabInfo.Name = _TabInfo.Transform.Name;
			_TabInfo.Filename = null;
			Text = _TabInfo.Name;
			_Changed = false;
			_IsNew = false;
		}

		/// <summary>
		/// The filter depends on kind and script language, falling back to the dialog's current
		/// filter. Script files (.gdmvb or .gdmcs, compared in lower case) are parsed as script XML
		/// and only their code is inserted; any other file goes to the editor's own file insert.
		/// </summary>
		private void InsertFile()
		{
			string filter;
			string scriptFilter;
			Dialogs.Title = "Insert";
			DialogsManager dialogs = Dialogs;
			switch (_TabInfo.Kind)
			{
				case FileTabInfo.FileKind.Text:
					filter = ResModule.LoadResString(478);
					break;
				case FileTabInfo.FileKind.Xml:
					filter = ResModule.LoadResString(479);
					break;
				case FileTabInfo.FileKind.Script:
					switch (_TabInfo.Language)
					{
						case ScriptLanguage.VisualBasic:
							scriptFilter = ResModule.LoadResString(480);
							break;
						case ScriptLanguage.CSharp:
							scriptFilter = ResModule.LoadResString(481);
							break;
						default:
							scriptFilter = Dialogs.Filter;
							break;
					}
					filter = scriptFilter;
					break;
				default:
					filter = Dialogs.Filter;
					break;
			}
			dialogs.Filter = filter;
			Dialogs.FilterIndex = 0;
			if (Dialogs.ShowOpenFile() != DialogResult.OK)
			{
				return;
			}
			switch (Strings.LCase(Path.GetExtension(Dialogs.Filename)))
			{
				case ".gdmvb":
				case ".gdmcs":
					try
					{
						VeldeliaScript script = new VeldeliaScript();
						script.FromXml(File.ReadAllText(Dialogs.Filename));
						_Editor.InsertText(script.Code);
					}
					catch (Exception ex)
					{
						TaskDialog.Show("Insert File", ResModule.LoadResString(521), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
					}
					break;
				default:
					_Editor.InsertFile(Dialogs.Filename);
					break;
			}
		}

		/// <summary>
		/// A transform tab that has stored versions gets a multi-version diff. Otherwise, and for a
		/// transform whose version list is empty once the user answers Yes, the editor is compared
		/// with a file picked from disk. In both cases OK replaces the editor text with the first
		/// target's text.
		/// </summary>
		private void ViewDifferences()
		{
			if (_TabInfo.HasTransform)
			{
				using (new WaitCursor())
				{
					// When the version list is empty, control leaves the wait-cursor block and
					// reaches the question below; No ends the method, and Yes continues to the
					// file comparison.
					TransformInfos transformVersions = API.GetTransformVersions(_TabInfo.Transform.Uri);
					if (transformVersions.Count > 0)
					{
						Users users = Security.Users;
						DiffCriteria diffCriteria;
						(diffCriteria = new DiffCriteria
						{
							Language = SyntaxLanguageLexier.Xml
						}).Targets.Add(new DiffCriteria.DiffSet("Current Version (Editor)", "Current Version"));
						// Target 0 is the live editor text and is the one written back on OK;
						// source 0 is the transform as it was loaded and is read-only.
						diffCriteria.Targets[0].Text = _Editor.Text;
						diffCriteria.Sources.Add(new DiffCriteria.DiffSet("Original Version (Modified: " + users.GetFullName(_TabInfo.Transform.ModifiedBy) + ", " + _TabInfo.Transform.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat) + ")", "Original Version - " + _TabInfo.Transform.ModifiedReason, _TabInfo.Transform.Content)
						{
							ReadOnly = true
						});
						diffCriteria.Sources[0].Text = _TabInfo.Transform.Content;
						// Each stored version gets only an Id and labels here; GetContent is
						// passed to the diff editor as the callback that fills a version's text by
						// that Id.
						foreach (TransformInfo transformInfo in transformVersions)
						{
							DiffCriteria.DiffSet diffSet;
							(diffSet = new DiffCriteria.DiffSet()).Id = transformInfo.Id;
							diffSet.Name = string.Format("Version {0} (Modified: {1}, {2})", transformInfo.Version, users.GetFullName(transformInfo.ModifiedBy), transformInfo.ModifiedDate.ToString(GlobalSettings.ShortDateTimeFormat));
							diffSet.Title = string.Format("Version {0} [Read-Only] - {1}", transformInfo.Version, transformInfo.ModifiedReason);
							diffSet.ReadOnly = true;
							DiffCriteria.DiffSet item = diffSet;
							diffCriteria.Sources.Add(item);
							// The same DiffSet object goes into both Sources and Targets, so
							// either side refers to one shared text.
							diffCriteria.Targets.Add(item);
						}
						if (Tools.ShowDiffEditor(diffCriteria, GetContent, this) == DialogResult.OK)
						{
							_Editor.ReplaceText(diffCriteria.Targets[0].Text);
						}
						return;
					}
				}
				if (TaskDialog.Show(ResModule.LoadResString(498), TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.No)
				{
					return;
				}
			}
			// File comparison: the picked file becomes the single read-only source and the editor
			// text the single target.
			Dialogs.Title = "Select";
			DialogsManager dialogs = Dialogs;
			string filter;
			switch (_TabInfo.Kind)
			{
				case FileTabInfo.FileKind.Text:
					filter = ResModule.LoadResString(478);
					break;
				case FileTabInfo.FileKind.Xml:
					filter = ResModule.LoadResString(479);
					break;
				case FileTabInfo.FileKind.Script:
					string scriptFilter;
					switch (_TabInfo.Language)
					{
						case ScriptLanguage.VisualBasic:
							scriptFilter = ResModule.LoadResString(480);
							break;
						case ScriptLanguage.CSharp:
							scriptFilter = ResModule.LoadResString(481);
							break;
						default:
							scriptFilter = Dialogs.Filter;
							break;
					}
					filter = scriptFilter;
					break;
				default:
					filter = Dialogs.Filter;
					break;
			}
			dialogs.Filter = filter;
			Dialogs.FilterIndex = 0;
			if (Dialogs.ShowOpenFile() != DialogResult.OK)
			{
				return;
			}
			try
			{
				DiffCriteria.DiffSet source;
				// For script files only the code is compared, not the XML wrapper, so the lines
				// match what the editor shows.
				switch (Strings.LCase(Path.GetExtension(Dialogs.Filename)))
				{
					case ".gdmvb":
					case ".gdmcs":
						VeldeliaScript script = new VeldeliaScript();
						script.FromXml(File.ReadAllText(Dialogs.Filename));
						source = new DiffCriteria.DiffSet(Path.GetFileName(Dialogs.Filename), script.Code)
						{
							ReadOnly = true
						};
						break;
					default:
						source = new DiffCriteria.DiffSet(Path.GetFileName(Dialogs.Filename), File.ReadAllText(Dialogs.Filename))
						{
							ReadOnly = true
						};
						break;
				}
				DiffCriteria criteria = new DiffCriteria();
				criteria.Sources.Add(source);
				criteria.Targets.Add(new DiffCriteria.DiffSet(_TabInfo.Name, _Editor.Text));
				if (Tools.ShowDiffEditor(criteria) == DialogResult.OK)
				{
					_Editor.ReplaceText(criteria.Targets[0].Text);
				}
			}
			catch (Exception ex)
			{
				TaskDialog.Show("Scripting", ResModule.LoadResString(522), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
			}
		}

		/// <summary>
		/// Loads the transform by the set's Id; a missing transform or one with no content gives an
		/// empty string rather than null.
		/// </summary>
		private void GetContent(DiffCriteria.DiffSet source)
		{
			using (new WaitCursor())
			{
				Transform transform = API.GetTransform(source.Id);
				source.Text = (transform != null && transform.HasContent ? transform.Content : string.Empty);
			}
		}

		private void PopulateErrors(CompilerResults results)
		{
			// Entries are keyed by this window's handle as a string, the same key that Compile,
			// Editor_TextUpdate and the closing handler clear.
			IdeErrorList errorList = MyApp.IdeCom.ErrorList;
			foreach (CompilerError item in results.Errors)
			{
				// Each compiler error keeps its own line and column, and its text is prefixed with
				// the error number, for example "CS1002 - ; expected".
				errorList.Add(Handle.ToString(), item.ErrorNumber + " - " + item.ErrorText, item.Line, item.Column, _TabInfo.Name, "Files", ErrorKind.Error);
			}
		}

		private void PopulateErrors(IEnumerable<KeyValuePair<Point, string>> errors)
		{
			IdeErrorList errorList = MyApp.IdeCom.ErrorList;
			foreach (KeyValuePair<Point, string> error in errors)
			{
				// Each Point holds the column in X and the line in Y, so they are passed in
				// swapped order as line then column.
				errorList.Add(Handle.ToString(), error.Value, error.Key.Y, error.Key.X, _TabInfo.Name, "Files", ErrorKind.Error);
			}
		}

		/// <summary>
		/// Compiles, then saves, and only then starts the runner executable from the bin folder
		/// with /run and the quoted file path, so the runner reads what was just saved. A failed
		/// compile returns quietly because the errors are already listed; a declined or failed save
		/// shows a warning instead.
		/// </summary>
		private void Run()
		{
			if (!Compile())
			{
				return;
			}
			if (SaveFile())
			{
				WaitCursor.Show();
				try
				{
					// The process object is kept so that CanStop and Stop can act on the running
					// script.
					_Process = System.Diagnostics.Process.Start(Path.Combine(GdmGlobals.BinFolder, "ObteTo.Gdm.Run.exe"), "/run \"" + _TabInfo.Filename + "\"");
				}
				catch (Exception ex)
				{
					TaskDialog.Show("Scripting", ResModule.LoadResString(523), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
				}
			}
			else
			{
				TaskDialog.Show(ResModule.LoadResString(491), TaskDialogIcon.Warning, TaskDialogButton.OK);
			}
		}

		/// <summary>
		/// Clears this tab's errors, then builds a script through ScriptBase or checks XML syntax
		/// through the editor. Returns true only for an error-free script or XML tab, so text tabs
		/// and all failures return false. Only script errors also bring up the error-list pane. The
		/// wait cursor is reset before an exception dialog is shown.
		/// </summary>
		private bool Compile()
		{
			using (new WaitCursor())
			{
				ErrorList.Clear(Handle.ToString());
				try
				{
					if (_TabInfo.Kind == FileTabInfo.FileKind.Script)
					{
						CompilerResults compilerResults = ScriptBase.BuildFromCode(_TabInfo.Language, _Editor.Text);
						if (compilerResults.ContainsErrors())
						{
							PopulateErrors(compilerResults);
							Panes.ShowErrorListPane();
						}
						else
						{
							return true;
						}
					}
					else if (_TabInfo.Kind == FileTabInfo.FileKind.Xml)
					{
						if (_Compiler.HasSyntaxErrors())
						{
							PopulateErrors(_Compiler.GetSyntaxErrors());
						}
						else
						{
							return true;
						}
					}
				}
				catch (Exception ex)
				{
					WaitCursor.Reset();
					TaskDialog.Show("Scripting", ResModule.LoadResString(524), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
				}
			}
			return false;
		}

		/// <summary>
		/// First asks the runner to close through its main window and waits up to 5000 ms. If it
		/// has no main window or is still alive, it is killed and waited on with no time limit. It
		/// is then released and set to null, so CanStop turns false; an exception leaves _Process
		/// as it was.
		/// </summary>
		private void Stop()
		{
			if (_Process == null)
			{
				return;
			}
			using (new WaitCursor())
			{
				try
				{
					if (!_Process.HasExited)
					{
						if (!IntPtr.Zero.Equals(_Process.MainWindowHandle))
						{
							_Process.CloseMainWindow();
							_Process.WaitForExit(5000);
						}
					}
					if (!_Process.HasExited)
					{
						_Process.Kill();
						_Process.WaitForExit();
					}
					_Process.Close();
					_Process.Dispose();
					_Process = null;
				}
				catch (Exception ex)
				{
					TaskDialog.Show("Scripting", ResModule.LoadResString(525), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
				}
			}
		}

		/// <summary>
		/// Writes the script XML, with the language, the code and every stored reference, to the
		/// given path. On failure it shows an error and returns false instead of throwing, which
		/// lets SaveFile report the failure through its return value.
		/// </summary>
		private bool SaveScript(string filename)
		{
			using (new WaitCursor())
			{
				try
				{
					VeldeliaScript script;
					(script = new VeldeliaScript(_TabInfo.Language, _Editor.Text)).Code = _Editor.Text;
					script.References.AddRange(_References);
					File.WriteAllText(filename, script.ToXml());
					return true;
				}
				catch (Exception ex)
				{
					WaitCursor.Reset();
					TaskDialog.Show("Scripting", ResModule.LoadResString(526), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
				}
			}
			return false;
		}

		/// <summary>
		/// Only a file that ScriptBase accepts as an assembly is taken. It is registered with the
		/// script editor and added to _References, and the tab is marked changed because references
		/// are saved with the script.
		/// </summary>
		private void AddReference()
		{
			Dialogs.Title = "Add Reference";
			Dialogs.Filter = ResModule.LoadResString(489);
			Dialogs.DefaultExt = ".dll";
			Dialogs.FilterIndex = 0;
			if (Dialogs.ShowOpenFile() != DialogResult.OK || !ScriptBase.IsAssembly(Dialogs.Filename))
			{
				return;
			}
			((ScriptEditor)(object)_Editor).AddReference(Dialogs.Filename);
			_References.Add(Dialogs.Filename);
			_Changed = true;
			Text = _TabInfo.Name + "*";
		}

		public bool CanRun
		{
			// True for a script tab that has text and whose runner is not still alive.
			get { return _TabInfo.Kind == FileTabInfo.FileKind.Script && _Editor.HasText && !CanStop; }
		}

		public bool CanStop
		{
			get { return _TabInfo.Kind == FileTabInfo.FileKind.Script && _Process != null && !_Process.HasExited; }
		}

		public bool CanCompile
		{
			// && binds tighter than ||, so script tabs can always compile, while XML tabs can
			// compile only when the editor has text.
			get { return _TabInfo.Kind == FileTabInfo.FileKind.Script || _TabInfo.Kind == FileTabInfo.FileKind.Xml && _Editor.HasText; }
		}

		private void frmFileTab_IdeCmdExecute(object sender, IdeCmdExecuteEventArgs e)
		{
			// Handles this tab's own commands and marks them handled; every other command goes to
			// the editor's command handler, which decides Handled itself.
			switch (e.CmdId)
			{
				case CmdIds.Save:
					SaveFile();
					e.Handled = true;
					break;
				case CmdIds.SaveAs:
					SaveFileAs();
					e.Handled = true;
					break;
				case CmdIds.Run:
					Run();
					e.Handled = true;
					break;
				case CmdIds.StopMacro:
					Stop();
					e.Handled = true;
					break;
				case CmdIds.Compile:
					Compile();
					e.Handled = true;
					break;
				case CmdIds.InsertFile:
					InsertFile();
					e.Handled = true;
					break;
				case CmdIds.DiffEditor:
					ViewDifferences();
					e.Handled = true;
					break;
				case CmdIds.SaveTransform:
					SaveAsTransform();
					e.Handled = true;
					break;
				case CmdIds.AddReference:
					AddReference();
					e.Handled = true;
					break;
				default:
					((ICmdHandler)(object)_Editor).ExecCommand(e);
					e.Handled = e.Handled;
					break;
			}
		}

		private void frmFileTab_IdeCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
		{
			// Save is enabled for changed or brand-new tabs; SaveTransform needs a non-script tab
			// and a live connection.
			switch (e.CmdId)
			{
				case CmdIds.Save:
					e.Enabled = _Changed || _IsNew;
					e.Handled = true;
					break;
				case CmdIds.SaveAs:
				case CmdIds.DiffEditor:
				case CmdIds.InsertFile:
				case CmdIds.EditorOptions:
					e.Enabled = true;
					e.Handled = true;
					break;
				case CmdIds.Run:
					e.Enabled = CanRun;
					e.Handled = true;
					break;
				case CmdIds.StopMacro:
					e.Enabled = CanStop;
					e.Handled = true;
					break;
				case CmdIds.Compile:
					e.Enabled = CanCompile;
					e.Handled = true;
					break;
				case CmdIds.SaveTransform:
					e.Enabled = _TabInfo.Kind != FileTabInfo.FileKind.Script && Connected;
					e.Handled = true;
					break;
				case CmdIds.AddReference:
					e.Enabled = _TabInfo.Kind == FileTabInfo.FileKind.Script;
					e.Handled = true;
					break;
				default:
					((ICmdHandler)(object)_Editor).UpdateCommand(e);
					e.Handled = e.Handled;
					break;
			}
		}

		private void Editor_TextChanged(object sender, EventArgs e)
		{
			// Marks unsaved edits and appends an asterisk to the caption; the save routines remove
			// both.
			_Changed = true;
			Text = _TabInfo.Name + "*";
		}

		private void Editor_SelectionChanged(object sender, EventArgs e)
		{
			// The status bar takes the column as X and the line as Y.
			SetLineStatusInfo(new Point(_Editor.CurrentColumn, _Editor.CurrentLine));
		}

		private void Editor_TextUpdate(object sender, EventArgs e)
		{
			// Runs a live syntax check after each text update on XML and script tabs. This tab's
			// earlier entries are cleared first so errors do not pile up.
			if (_Compiler == null)
			{
				return;
			}
			IdeErrorList errorList = MyApp.IdeCom.ErrorList;
			errorList.Clear(Handle.ToString());
			if (_Compiler.HasSyntaxErrors())
			{
				PopulateErrors(_Compiler.GetSyntaxErrors());
			}
		}

		private void frmFileTab_IdeErrorListDoubleClick(object sender, ErrorListEventArgs e)
		{
			// Moves the caret to the error's line and column, then focuses the editor.
			_Editor.SetCaretOffset(e.Line, e.Column);
			_Editor.Select();
		}

		private void frmFileTab_IdeStatusPaneDoubleClick(object sender, IdeStatusPaneEventArgs e)
		{
			switch (e.CmdId)
			{
				case CmdIds.LineStatus:
				case CmdIds.ColumnStatus:
					// A double click on the line or column status opens go-to-line only when the
					// editor allows it.
					if (_Editor.CanGoToLine)
					{
						_Editor.GoToLine();
					}
					break;
			}
		}

		private void frmFileTab_IdeOverwriteModeChanged(object sender, EventArgs e)
		{
			_Editor.SyntaxEditor.OverwriteMode = OverwriteMode;
		}

		private void frmFileTab_IdeSettingsChanged(object sender, SettingEventArgs e)
		{
			// Only a change to the code-editor settings re-themes the editor.
			if (e.Key.Equals("Settings.CodeEditor"))
			{
				SettingsManager.ApplyTheme((Control)_Editor);
			}
		}

		public FileTabInfo TabInfo
		{
			get { return _TabInfo; }
		}

		public override bool Changed
		{
			get { return _Changed; }
		}

		public override bool CloseOnDisconnect
		{
			// Transform-backed tabs close when the connection drops; file-backed tabs stay open.
			get { return _TabInfo.Transform != null; }
		}

		private void frmFileTab_IdeInitiate(object sender, EventArgs e)
		{
			// Highlights this form type's contextual ribbon tab and points quick find/replace at
			// this editor. Calling the selection handler fills the line and column status at once.
			Menus.HighlightTab(306, XTPRibbonTabContextColor.xtpRibbonTabContextColorBlue, typeof(frmFileTab));
			MyApp.IdeCom.QuickFindReplace.SetActiveView(_Editor);
			Editor_SelectionChanged(_Editor, EventArgs.Empty);
		}

		private void frmFileTab_IdeChildActivate(object sender, EventArgs e)
		{
			// Removes the highlight when a different tab becomes active.
			if (!IsActiveTab())
			{
				Menus.UnhighlightTab(306, typeof(frmFileTab));
			}
		}

		private void frmFileTab_IdeInitialized(object sender, EventArgs e)
		{
			// Registers the editor with quick find/replace; the closing handler removes it again.
			MyApp.IdeCom.QuickFindReplace.AddView(_Editor);
			_Editor.SyntaxEditor.OverwriteMode = OverwriteMode;
		}

		private void frmFileTab_Shown(object sender, EventArgs e)
		{
			_Editor.Select();
		}

		/// <summary>
		/// Builds and themes the editor for the tab kind, registers the action ids, then loads
		/// content. An existing file wins over a transform; with neither, the default template set
		/// while creating the editor stays and the tab is marked new.
		/// </summary>
		private void frmFileTab_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			Size = MyApp.IdeCom.ClientSize;
			SettingsManager.ApplyTheme(this);
			switch (_TabInfo.Kind)
			{
				case FileTabInfo.FileKind.Text:
					{
						Icon = GlobalResources.LoadGlbResIcon(2131);
						TextEditor textEditor = new TextEditor();
						Controls.Add(textEditor);
						textEditor.Dock = DockStyle.Fill;
						textEditor.Initialize(MyApp.Dialogs.CmdPopup);
						_Editor = textEditor;
						break;
					}
				case FileTabInfo.FileKind.Xml:
					{
						switch (_TabInfo.Schema)
						{
							case SchemaResolverKind.Template:
								Icon = GlobalResources.LoadGlbResIcon(2120);
								break;
							case SchemaResolverKind.XmlSchema:
								Icon = GlobalResources.LoadGlbResIcon(2122);
								break;
							case SchemaResolverKind.XslT:
								Icon = GlobalResources.LoadGlbResIcon(2123);
								break;
							default:
								Icon = GlobalResources.LoadGlbResIcon(2121);
								break;
						}
						XmlEditor xmlEditor = new XmlEditor();
						Controls.Add(xmlEditor);
						xmlEditor.Dock = DockStyle.Fill;
						xmlEditor.Initialize(_TabInfo.Schema, MyApp.Dialogs.CmdPopup);
						// New XML tabs start from the schema's default template, which loaded
						// content below replaces.
						xmlEditor.Text = XmlEditorContext.GetDefaultTemplate(_TabInfo.Schema);
						_Editor = xmlEditor;
						_Compiler = xmlEditor;
						break;
					}
				case FileTabInfo.FileKind.Script:
					{
						Icon icon;
						switch (_TabInfo.Language)
						{
							case ScriptLanguage.VisualBasic:
								icon = GlobalResources.LoadGlbResIcon(1543);
								break;
							case ScriptLanguage.CSharp:
								icon = GlobalResources.LoadGlbResIcon(1544);
								break;
							default:
								icon = Icon;
								break;
						}
						Icon = icon;
						ScriptEditor scriptEditor = new ScriptEditor();
						Controls.Add(scriptEditor);
						scriptEditor.Dock = DockStyle.Fill;
						// The script editor is initialised with a fresh context and then bound to
						// the tab's language before its template text is set.
						scriptEditor.Initialize(ScriptEditorContext.CreateNew(true, true), MyApp.Dialogs.CmdPopup);
						scriptEditor.InitializeLanguage(_TabInfo.Language);
						scriptEditor.Text = ScriptEditorContext.GetDefaultTemplate(_TabInfo.Language);
						_Editor = scriptEditor;
						_Compiler = scriptEditor;
						break;
					}
			}
			SettingsManager.ApplyTheme((Control)_Editor);
			ResumeLayout();
			AddActions(new int[]
			{
				503, 504, 552, 506, 505, 2133, 2134, 1529, 751, 752,
				753, 754, 755, 759, 2132, 2117, 760, 554, 2125, 2126,
				2127, 2129, 2128, 2135, 2136, 1522, 1523, 2110, 2111, 1527,
				1528, 1530, 1533, 1531, 1535, 1526, 1512, 1501
			});
			// File.Exists returns false for a null or empty path, so tabs without a filename fall
			// through to the transform and new-tab cases.
			if (File.Exists(_TabInfo.Filename))
			{
				_TabInfo.Name = Path.GetFileName(_TabInfo.Filename);
				if (_TabInfo.Kind == FileTabInfo.FileKind.Script)
				{
					try
					{
						VeldeliaScript script;
						(script = new VeldeliaScript()).FromXml(File.ReadAllText(_TabInfo.Filename));
						if (script.HasReferences)
						{
							// Only references that still pass the assembly check are restored, and
							// references skipped here are not written back on the next save.
							foreach (string item in script.References.Where(ScriptBase.IsAssembly))
							{
								((ScriptEditor)(object)_Editor).AddReference(item);
								_References.Add(item);
							}
						}
						_Editor.Text = script.Code;
					}
					catch (Exception ex)
					{
						TaskDialog.Show("Scripting", ResModule.LoadResString(527), ex, TaskDialogIcon.Exclamation, TaskDialogButton.OK);
					}
				}
				else
				{
					_Editor.Text = File.ReadAllText(_TabInfo.Filename);
				}
			}
			else if (_TabInfo.HasTransform)
			{
				_Editor.Text = _TabInfo.Transform.Content;
			}
			else
			{
				_IsNew = true;
			}
			// Attached only after the initial text is in place, so loading content does not mark
			// the tab changed.
			_Editor.TextChanged += Editor_TextChanged;
			_Editor.SelectionChanged += Editor_SelectionChanged;
			_Editor.TextUpdate += Editor_TextUpdate;
			Text = _TabInfo.Name;
		}
		private void frmFileTab_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The prompt appears only for unsaved changes when the user or Task Manager closes the
			// tab. Cancel, or Yes followed by a failed save, keeps the form open; No closes
			// without saving.
			if (_Changed && (e.CloseReason == CloseReason.TaskManagerClosing || e.CloseReason == CloseReason.UserClosing))
			{
				switch (TaskDialog.Show(ResModule.LoadResString(494, _TabInfo.Name), TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No | TaskDialogButton.Cancel))
				{
					case TaskDialogButton.Yes:
						if (!SaveFile())
						{
							e.Cancel = true;
							return;
						}
						break;
					case TaskDialogButton.Cancel:
						e.Cancel = true;
						return;
				}
			}
			// Detaches the editor events, removes the editor from quick find and clears this tab's
			// error entries, undoing what Load and IdeInitialized set up.
			_Editor.TextUpdate -= Editor_TextUpdate;
			_Editor.TextChanged -= Editor_TextChanged;
			_Editor.SelectionChanged -= Editor_SelectionChanged;
			MyApp.IdeCom.QuickFindReplace.RemoveView(_Editor);
			MyApp.IdeCom.ErrorList.Clear(Handle.ToString());
		}

		/// <summary>
		/// Wires every IDE event and the form events to this form's handlers; the editor's own
		/// events are wired later in Load.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AllowDrop = true;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(984, 762);
			Name = "frmFileTab";
			Text = "File";
			WindowState = FormWindowState.Maximized;
			base.IdeStatusPaneDoubleClick += frmFileTab_IdeStatusPaneDoubleClick;
			base.IdeCmdUpdate += frmFileTab_IdeCmdUpdate;
			base.IdeCmdExecute += frmFileTab_IdeCmdExecute;
			base.IdeSettingsChanged += frmFileTab_IdeSettingsChanged;
			base.IdeInitiate += frmFileTab_IdeInitiate;
			base.IdeInitialized += frmFileTab_IdeInitialized;
			base.IdeErrorListDoubleClick += frmFileTab_IdeErrorListDoubleClick;
			base.IdeOverwriteModeChanged += frmFileTab_IdeOverwriteModeChanged;
			base.IdeChildActivate += frmFileTab_IdeChildActivate;
			FormClosing += frmFileTab_FormClosing;
			Load += frmFileTab_Load;
			Shown += frmFileTab_Shown;
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing)
		{
			// The base disposal runs in finally, so it still happens if disposing the components
			// throws.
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

		private IContainer components;
	}
}
