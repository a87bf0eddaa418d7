/*
 * Adds server-backed IntelliPrompt lists and a line-by-line syntax checker to the code editor.
 * When a URI is typed, OnShowUriFragments clears the member list and routes by URI kind to one
 * Process*Fragments method, which fills it from the types, data and API managers reached through
 * the IdeAppExt passed to Initialize. OnShowUriList instead lists property names when a
 * PropertiesToken precedes a variable on the same line, caching the names per URI. Choosing a
 * custom item opens a date or rule dialog and inserts its result. GetSyntaxErrors scans the text
 * and returns positioned messages, and HasSyntaxErrors only counts them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using ActiproSoftware.SyntaxEditor;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Dialogs;
using System.ComponentModel;
using System.Reflection;
using Version = System.Version;

namespace ObteTo.Gdm.Extensibility
{
	public class CodeEditorExt : CodeEditor, IAppExt
	{
		#region Public Enumerator: CustomResource
		/// <summary>
		/// Enumerates the custom images
		/// </summary>
		protected internal enum CustomResource
		{
			/// <summary>
			/// These values are member list image indexes matched against item.ImageIndex; the
			/// members after Fragment continue from 61, so DatePicker is 62 and Rule is 65.
			/// </summary>
			Fragment = 61,
			DatePicker,
			Uri,
			Range,
			Rule
		}
		#endregion

		/// <summary>
		/// Null until Initialize succeeds; the delegating properties below dereference it directly.
		/// </summary>
		private IdeAppExt _IdeApp = null;
		/// <summary>
		/// Taken from base.Context by the constructor and replaced by Initialize.
		/// </summary>
		private CodeEditorContextExt _Context = null;
		private IContainer components = null;

		/// <summary>
		/// Runs after a list item is chosen: the date and rule items replace the selection with the
		/// dialog result, and the T-? item moves the caret back one character and selects that
		/// character so the next keystroke overwrites the placeholder.
		/// </summary>
		protected override void OnMemberListItemSelected(TextStream stream, TextRange range, IntelliPromptMemberListItem item)
		{
			if (item.ImageIndex == (int)CustomResource.DatePicker)
			{
				if (Initialized && Dialogs.ShowPickDateTime(GetCaretPosition()) == DialogResult.OK)
					View.SelectedText = RangeUri.GetDateTimeString(Dialogs.SelStartDate);
			}
			else if (item.ImageIndex == (int)CustomResource.Rule)
			{
				if (Initialized && Dialogs.ShowSelectRelativeRule() == DialogResult.OK)
					View.SelectedText = Dialogs.SelRelativeRule;
			}
			else if (item.Text.Equals("<T-?>", StringComparison.OrdinalIgnoreCase))
			{
				Caret.Offset--;
				View.Selection.StartOffset = Caret.Offset;
				View.Selection.EndOffset = Caret.Offset + 1;
			}
		}

		protected override void OnShowUriList(TextStream stream, TextRange range)
		{
			// Works on a clone so searching backwards leaves the caller's stream where it was.
			TextStream pstream = stream.Clone();
			// Applies only when the nearest earlier PropertiesToken is on the same document line;
			// otherwise the base URI list is shown.
			if (pstream.GoToPreviousTokenWithKey("PropertiesToken") && pstream.DocumentLineIndex == stream.DocumentLineIndex)
			{
				// The token text selects the branch in OnShowPropertyNames, for example
				// PROFILEPROPERTIES.
				string vtype = pstream.TokenText;
				if (pstream.GoToNextToken(TextStreamGoToOption.SkipUnparsedTokens))
				{
					// The next parsed token is taken as a variable name, and its value must be a
					// model URI for any list to appear.
					OnShowPropertyNames(vtype, GetVariableInfo(pstream.TokenText));
					return;
				}
			}

			base.OnShowUriList(stream, range);
		}

		/// <summary>
		/// Caches keyed case-insensitively by model, profile or version URI; nothing is ever
		/// removed, and an empty array is stored when the lookup returns null, so that URI is not
		/// queried again.
		/// </summary>
		readonly Dictionary<string, string[]> _ModelProperties = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, string[]> _ProfileProperties = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, string[]> _VersionProperties = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

		protected void OnShowPropertyNames(string name, EditorContext.VariableInfo info)
		{
			// Returns without touching the member list when the value is not a model URI.
			if (!UriBase.IsModelUri(info.Value))
				return;

			using (new WaitCursor())
			{
				string[] props;

				// The match is exact and case-sensitive, so any other token text falls through to
				// the model branch.
				switch (name)
				{
					case "PROFILEPROPERTIES":
						string rd = ModelUri.GetProfileUri(info.Value);
						if (rd == null)
							return;
						if (!_ProfileProperties.ContainsKey(rd))
						{
							ProfileInfo pi = API.GetProfileInfo(rd);
							// A null profile caches an empty array, which later causes the early
							// return below.
							_ProfileProperties.Add(rd, pi?.Properties.GetNames().ToArray() ?? new string[0]);
						}
						props = _ProfileProperties[rd];
						break;

					case "VERSIONPROPERTIES":
						string rv = new ModelUri(info.Value).GetVersionUri();
						if (rv == null)
							return;
						if (!_VersionProperties.ContainsKey(rv))
						{
							VersionInfo vi = API.GetVersionInfo(rv);
							_VersionProperties.Add(rv, vi?.Properties.GetNames().ToArray() ?? new string[0]);
						}
						props = _VersionProperties[rv];
						break;

					default:
						string r = ModelUri.GetModelUri(info.Value);
						if (r == null)
							return;
						if (!_ModelProperties.ContainsKey(r))
						{
							ModelInfo m = API.GetModelInfo(r);
							// Model properties are the browsable distinct properties of the
							// model's template, not values from the model itself.
							_ModelProperties.Add(r, m == null
								? new string[0]
								: Types.Templates.GetDistinctProperties(m.TemplateId).GetBrowsableProperties().Select(p => p.Name).ToArray()
							);

						}
						props = _ModelProperties[r];
						break;
				}

				// An empty result leaves the member list as it was instead of clearing it.
				if (props == null || props.Length < 1)
					return;

				MemberList.Clear();
				foreach (string name2 in props)
				{
					MemberList.Add(new IntelliPromptMemberListItem(name2, (int)MemberListKind.Column));
				}
			}
		}

		protected override void OnShowUriFragments(TextStream stream, TextRange range, string fullUri, string uri)
		{
			// The dot is allowed as a list character only while quick URIs are on; with them off
			// the list stays empty.
			MemberList.Clear();
			MemberList.AllowedCharacters.Remove('.');

			if (!Context.HasQuickUris)
				return;

			MemberList.AllowedCharacters.Add('.');
			// The first matching test wins, so a URI that passes more than one test is treated by
			// the earliest branch.
			if (RangeUri.IsRangeUri(uri))
				ProcessRangeFragments(uri);
			else if (ModelUri.IsModelUri(uri))
				ProcessModelFragments(uri);
			else if (GroupUri.IsGroupUri(uri))
				ProcessGroupFragments(uri);
			else if (TemplateUri.IsTemplateUri(uri))
				ProcessTemplateFragments(uri);
			else if (UriBase.IsMetaTypeUri(uri))
				ProcessMetaTypeFragments(uri);
		}

		protected virtual void ProcessGroupFragments(string uri)
		{
			if (!Initialized || !Connected)
				return;

			// Zero or one fragment lists group type codes; exactly two lists the groups of the
			// type named by fragment 0.
			string[] frags = UriBase.GetFragments(uri);
			if (frags.Length == 0 || frags.Length == 1)
			{
				foreach (GroupType gt in Types.GroupTypes)
					MemberList.Add(new IntelliPromptMemberListItem(gt.Code, (int)MemberListKind.Column, gt.Name));
			}
			else if (frags.Length == 2)
			{
				// An unknown type code falls back to a new GroupType so the filters below still
				// run.
				GroupType gt = Types.GroupTypes.Find(UriBase.GetFragment(uri, 0)) ?? new GroupType();
				// Groups with Id of zero or less are skipped, and each tooltip names the source
				// list as private, shared or global.
				MemberList.AddRange(Data.LocalGroups.ToGroupInfos().Where(gp => gp.Id > 0 && gp.TypeId == gt.Id).Select(gp => new IntelliPromptMemberListItem(gp.Code, (int)MemberListKind.Column, gp.Name + "\r\nPrivate Group. " + gp.Description)).ToArray());
				MemberList.AddRange(Data.SharedGroups.ToGroupInfos().Where(gp => gp.Id > 0 && gp.TypeId == gt.Id).Select(gp => new IntelliPromptMemberListItem(gp.Code, (int)MemberListKind.Column, gp.Name + "\r\nShared Group. " + gp.Description)).ToArray());
				MemberList.AddRange(Data.GlobalGroups.ToGroupInfos().Where(gp => gp.Id > 0 && gp.TypeId == gt.Id).Select(gp => new IntelliPromptMemberListItem(gp.Code, (int)MemberListKind.Column, gp.Name + "\r\nGlobal Group. " + gp.Description)).ToArray());
			}
		}

		protected virtual void ProcessMetaTypeFragments(string uri)
		{
			if (!Initialized || !Connected)
				return;

			string[] frags = UriBase.GetFragments(uri);
			// Type codes are only offered at zero or one fragment.
			if (frags.Length != 0 && frags.Length != 1)
				return;

			if (UriBase.IsGroupTypeUri(uri))
				MemberList.AddRange(Types.GroupTypes.Select(type => new IntelliPromptMemberListItem(type.Code, (int)MemberListKind.Column, type.Name)).ToArray());
			else if (UriBase.IsModelTypeUri(uri))
				MemberList.AddRange(Types.ModelTypes.Select(type => new IntelliPromptMemberListItem(type.Code, (int)MemberListKind.Column, type.Name)).ToArray());
		}

		protected virtual void ProcessTemplateFragments(string uri)
		{
			if (!Initialized || !Connected)
				return;

			string[] frags = UriBase.GetFragments(uri);
			// Template views are listed before templates, both only at zero or one fragment.
			if (frags.Length == 0 || frags.Length == 1)
			{
				MemberList.AddRange(Types.TemplateViews.Select(tv => new IntelliPromptMemberListItem(tv.Code, (int)MemberListKind.Column, tv.Name + "\r\n" + tv.Description)).ToArray());
				MemberList.AddRange(Types.Templates.ToTemplateInfos().Select(tm => new IntelliPromptMemberListItem(tm.Code, (int)MemberListKind.Column, tm.Name + "\r\n" + tm.Description)).ToArray());
			}
		}

		protected virtual void ProcessModelFragments(string uri)
		{
			if (!Initialized || !Connected)
				return;

			// A URI without fragments gets category codes; once fragments exist, completion comes
			// from the server through API.GetAutoCompleteUris.
			if (!UriBase.HasFragments(uri))
			{
				MemberList.AddRange(Types.Categories.Select(info => new IntelliPromptMemberListItem(info.Code, (int)MemberListKind.Column, info.Description)).ToArray());
			}
			else
			{
				MemberList.AddRange(API.GetAutoCompleteUris(uri).Select(sv => new IntelliPromptMemberListItem(sv, (int)MemberListKind.Column)).ToArray());
			}
		}

		protected virtual void ProcessRangeFragments(string uri)
		{
			// Unlike the other Process methods, this one needs neither Initialized nor Connected,
			// because every entry is built locally.
			string[] frags = UriBase.GetFragments(uri);
			// Fragment count picks the level: 0 or 1 gives frequencies and calendars, 2 gives
			// scales, and 3 or 4 gives date values.
			if (frags.Length == 0 || frags.Length == 1)
			{
				MemberList.AddRange(
					Enum.GetValues(typeof(FrequencyMethod)).Cast<FrequencyMethod>()
						.Select(fm => new IntelliPromptMemberListItem(RangeUri.GetFrequency(fm), (int)MemberListKind.Column, fm.ToString())).ToArray()
				);
				MemberList.AddRange(
					CalendarInfo.Calendars
						.Select(info => new IntelliPromptMemberListItem(info.Code, (int)MemberListKind.Column, info.Name + "\r\n" + info.BaseType + " Calendar")).ToArray()
				);
			}
			else if (frags.Length == 2)
			{
				MemberList.AddRange(
					Enum.GetValues(typeof(ScaleMethod)).Cast<ScaleMethod>()
					.Select(sm => new IntelliPromptMemberListItem(RangeUri.GetScale(sm), (int)MemberListKind.Column, sm.ToString())).ToArray()
				);
			}
			else if (frags.Length == 3 || frags.Length == 4)
			{
				// These image indexes are what OnMemberListItemSelected checks to open the
				// dialogs.
				MemberList.Add(new IntelliPromptMemberListItem("<Pick...>", (int)CustomResource.DatePicker, "Displays date and time picker.", string.Empty, string.Empty));
				MemberList.Add(new IntelliPromptMemberListItem("<Rule...>", (int)CustomResource.Rule, "Displays relative rule picker.", string.Empty, string.Empty));
				MemberList.Add(new IntelliPromptMemberListItem("<T>", (int)MemberListKind.Column, "Where <b>T</b> = Today", string.Empty, "T"));
				MemberList.Add(new IntelliPromptMemberListItem("<T-?>", (int)MemberListKind.Column, "Where <b>?</b> = any numeric value based on frequency<br/>Example: T-10", string.Empty, "T-?"));
				// With four fragments only the four date items are listed; with three, range
				// methods are added too.
				if (frags.Length != 3)
					return;
				MemberList.AddRange(
					Enum.GetValues(typeof(RangeMethod)).Cast<RangeMethod>()
					.Where(rm => rm.EqualsNone(RangeMethod.SelectedRange, RangeMethod.EndOfRange, RangeMethod.StartOfRange))
					.Select(rm => new IntelliPromptMemberListItem(rm.ToString(), (int)MemberListKind.Column, string.Empty, string.Empty, RangeUri.GetRange(rm))).ToArray()
				);
			}
		}

		#region Syntax Error Section

		/// <summary>
		/// Built once, on first use, from a resource pattern and shared by all instances; the
		/// checks rely on its ignore_list, variable, function and label groups.
		/// </summary>
		private static Regex FormulaTokenParser
		{
			get { return _FormulaTokenParser ?? (_FormulaTokenParser = new Regex(ResModule.LoadResString("FORMULA_TOKEN"), RegexOptions.IgnoreCase)); }
		}
		private static Regex _FormulaTokenParser = null;

		/// <summary>
		/// Each entry holds Point(column, zero-based line index) and a resource message. Every
		/// non-comment line is checked for odd quote counts, unbalanced parentheses, invalid
		/// operators, duplicate variables, unknown functions, members or labels, and a missing
		/// trailing semicolon.
		/// </summary>
		public override List<KeyValuePair<Point, string>> GetSyntaxErrors()
		{
			List<KeyValuePair<Point, string>> lst = new List<KeyValuePair<Point, string>>(10);

			// Splitting on all three newline styles keeps line indexes right; null text gives no
			// lines, so only the missing-return entry is added, at Y of -1.
			string[] lines = Text?.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None) ?? new string[0];
			// Variable names defined so far, ignoring case; a second definition is reported, and
			// labels must name an entry already here.
			HashSet<string> defs = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			int onRet = -1, onEnd = -1;
			for (int li = 0; li < lines.Length; li++)
			{
				string ln = lines[li];
				// Blank and whole-line comment lines are skipped entirely, so they never count as
				// statements after return.
				if (ln.Trim().Length == 0 || ln.TrimStart().StartsWith("//") || ln.TrimStart().StartsWith("'"))
					continue;

				ln = CodeEditorContext.StripComments(ln);

				// An odd count, such as one quote in x = "a; is reported at the line's end.
				int cc = ln.CountOf('\"');
				if (cc > 0 && (cc % 2) != 0)
				{
					lst.Add(new KeyValuePair<Point, string>(new Point(ln.Length, li), ResModule.LoadResString(41000)));
				}
				cc = ln.CountOf('\'');
				if (cc > 0 && (cc % 2) != 0)
				{
					lst.Add(new KeyValuePair<Point, string>(new Point(ln.Length, li), ResModule.LoadResString(41001)));
				}

				// Quoted text is blanked to spaces of equal length, so brackets and operators
				// inside strings are ignored while match indexes stay valid columns.
				string stdln = EditorContext.QuotedStringParser.Replace(ln, qm => new string(' ', qm.Length));
				int o = stdln.CountOf('(');
				int c = stdln.CountOf(')');
				if (o > 0 || c > 0)
				{
					// Only the counts are compared, so a line like )( passes; the message names
					// the bracket that is short.
					if (o != c)
					{
						lst.Add(new KeyValuePair<Point, string>(new Point(stdln.Length, li), ResModule.LoadResString(41002, (o > c) ? ")" : "(")));
					}
				}

				// Only the first invalid operator on a line is reported.
				Match m = CodeEditorContext.InvalidOperatorParser.Match(stdln);
				if (m.Success)
				{
					lst.Add(new KeyValuePair<Point, string>(new Point(m.Index, li), ResModule.LoadResString(41003, m.Value)));
				}

				m = FormulaTokenParser.Match(stdln);
				if (m.Success)
				{
					// Ignored spans are blanked at the same length and the line is matched again,
					// so they yield no variable, function or label groups and positions stay
					// aligned.
					string stdln2 = FormulaTokenParser.Replace(stdln, x => x.Groups["ignore_list"].Success ? new string(' ', x.Groups["ignore_list"].Length) : x.Value);
					m = FormulaTokenParser.Match(stdln2);
					while (m.Success)
					{
						if (m.Groups["variable"].Success && !defs.Add(m.Groups["variable"].Value))
						{
							lst.Add(new KeyValuePair<Point, string>(new Point(m.Groups["variable"].Index, li), ResModule.LoadResString(41007, m.Groups["variable"].Value)));
						}
						if (m.Groups["function"].Success)
						{
							string func = m.Groups["function"].Value;
							// A dotted name a.b is checked as member b of known variable a; an
							// unknown a gives 41009, and a name starting with a dot goes to the
							// plain function branch.
							if (func.IndexOf('.') > 0)
							{
								string[] parts = func.Split('.');
								if (_Context.Variables.Keys.Contains(key => string.Compare(key, parts[0], StringComparison.OrdinalIgnoreCase) == 0))
								{
									var info = GetVariableInfo(parts[0]);
									// Members are looked up by reflection, public static or
									// instance, ignoring case; the error is only added when the
									// type exists and has no such member.
									var mi = info.HasType ? info.Type.GetMember(parts[1], BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase) : null;
									// The reported column points just past "a.", at the member
									// name.
									if (mi != null && mi.Length == 0)
										lst.Add(new KeyValuePair<Point, string>(new Point(m.Groups["function"].Index + parts[0].Length + 1, li), ResModule.LoadResString(41010, parts[0], parts[1])));
								}
								else
								{
									lst.Add(new KeyValuePair<Point, string>(new Point(m.Groups["function"].Index, li), ResModule.LoadResString(41009, parts[0])));
								}
							}
							else if (!_Context.Functions.Keys.Contains(key => string.Compare(key, func, StringComparison.OrdinalIgnoreCase) == 0))
							{
								// Undotted names must be registered context functions, compared
								// ignoring case.
								lst.Add(new KeyValuePair<Point, string>(new Point(m.Groups["function"].Index, li), ResModule.LoadResString(41008, func)));
							}
						}
						if (m.Groups["label"].Success)
						{
							// Only definitions met so far count, including ones earlier on this
							// same line.
							if (!defs.Contains(m.Groups["label"].Value))
							{
								lst.Add(new KeyValuePair<Point, string>(new Point(m.Groups["label"].Index, li), ResModule.LoadResString(41011, m.Groups["label"].Value)));
							}
						}
						m = m.NextMatch();
					}
				}

				// Tested before onEnd is set, so the return line itself never becomes onRet.
				if (onRet == -1 && onEnd > -1)
				{
					// set end of return label here
					onRet = li;
				}
				if (onEnd == -1 && ln.TrimStart().StartsWith("return ", StringComparison.OrdinalIgnoreCase))
				{
					// set beginning of return label here
					onEnd = li;
				}

				// really? you're going to make people end each line with a semicolon...
				if (ln.TrimEnd().LastOrDefault() != ';')
					lst.Add(new KeyValuePair<Point, string>(new Point(ln.TrimEnd().Length, li), ResModule.LoadResString(41004)));
			}

			// A script without any return line gets an error on its last line.
			if (onEnd == -1)
			{
				// you can't compute a value if you don't return anything...
				lst.Add(new KeyValuePair<Point, string>(new Point(0, lines.Length - 1), ResModule.LoadResString(41005)));
			}
			else if (onRet > onEnd)
			{
				// return must be the last statement...
				lst.Add(new KeyValuePair<Point, string>(new Point(0, onRet), ResModule.LoadResString(41006)));
			}

			return lst;
		}

		public override bool HasSyntaxErrors()
		{
			// Runs the full scan on every call.
			return GetSyntaxErrors().Count > 0;
		}

		public override bool SupportsSyntaxChecks
		{
			get { return true; }
		}

		#endregion // Syntax Error Section

		#region IGdmApi Implementation

		/// <summary>
		/// Forwards to the policy rules fetched through API.
		/// </summary>
		protected Permission GetPermission(string uri)
		{
			return PolicyControl.GetPermission(uri);
		}

		/// <summary>
		/// Each explicit interface member forwards to a protected property, which reads from
		/// _IdeApp or API.
		/// </summary>
		ServerUri IGdmBaseAPI.ServerUri
		{
			get { return ServerUri; }
		}

		/// <summary>Returns the current server name.</summary>
		protected ServerUri ServerUri
		{
			get { return _IdeApp.ServerUri; }
		}

		Version IGdmBaseAPI.VersionInfo
		{
			get { return VersionInfo; }
		}

		/// <summary>Returns the version of Ixbetia.exe (or .ocx).</summary>
		protected Version VersionInfo
		{
			get { return _IdeApp.VersionInfo; }
		}

		GdmActions IGdmAPI.API
		{
			get { return API; }
		}
		GdmBaseActions IGdmBaseAPI.API
		{
			get { return API; }
		}
		/// <summary>Returns a communication channel.</summary>
		protected GdmActions API
		{
			get { return _IdeApp.API; }
		}

		ToolsManager IAppExt.Tools => Tools;

		protected ToolsManager Tools => _IdeApp.Tools;

		TransformManager IAppExt.Transforms => Transforms;

		/// <summary>Manages active and applied transforms.</summary>
		protected TransformManager Transforms => _IdeApp.Transforms;

		SecurityManager IAppExt.Security => Security;

		/// <summary>Manages security settings.</summary>
		protected SecurityManager Security => _IdeApp.Security;

		ReadOnlyPropertyItems IGdmBaseAPI.ServerInfo
		{
			get { return this.ServerInfo; }
		}

		/// <summary>Contains read-only server properties.</summary>
		protected ReadOnlyPropertyItems ServerInfo
		{
			get { return API.ServerInfo; }
		}

		LicenseControl IGdmBaseAPI.LicenseControl
		{
			get { return this.LicenseControl; }
		}

		/// <summary>Contains license information and default data parameters.</summary>
		protected LicenseControl LicenseControl
		{
			get { return API.LicenseControl; }
		}

		FeatureControl IGdmBaseAPI.FeatureControl
		{
			get { return this.FeatureControl; }
		}

		/// <summary>Contains feature control rules.</summary>
		protected FeatureControl FeatureControl
		{
			get { return API.FeatureControl; }
		}

		PolicyControl IGdmBaseAPI.PolicyControl
		{
			get { return this.PolicyControl; }
		}

		/// <summary>Contains policy control rules.</summary>
		protected PolicyControl PolicyControl
		{
			get { return API.PolicyControl; }
		}

		bool IAppExt.Connected => Connected;

		/// <summary>Returns true if the connection was made.</summary>
		protected bool Connected
		{
			// Reports Initialized, not a separate check of the server connection.
			get { return Initialized; }
		}

		IManagedDataActions IAppExt.ManagedAPI => ManagedAPI;

		/// <summary>Returns a communication channel for locally recorded data.</summary>
		protected IManagedDataActions ManagedAPI => _IdeApp.ManagedAPI;

		DataManager IAppExt.Data => Data;

		/// <summary>Manages remote and local data.</summary>
		protected DataManager Data => _IdeApp.Data;
		
		TypesManager IAppExt.Types => Types;

		/// <summary>Manages all types.</summary>
		protected TypesManager Types => _IdeApp.Types;

		DialogsManager IAppExt.Dialogs => Dialogs;

		protected DialogsManager Dialogs => _IdeApp.Dialogs;

		#endregion

		/// <summary>
		/// Hidden from the designer property grid.
		/// </summary>
		[Browsable(false)]
		public CodeEditorContextExt Context
		{
			get { return _Context; }
		}

		/// <summary>
		/// Uses a fresh default context.
		/// </summary>
		public void Initialize(IdeAppExt ideApp)
		{
			Initialize(ideApp, new CodeEditorContextExt());
		}

		public void Initialize(IdeAppExt ideApp, CodeEditorContextExt context)
		{
			// A second call or a null app is ignored, keeping the first app and context.
			if (Initialized || ideApp == null)
				return;
			
			_IdeApp = ideApp;
			_Context = context ?? new CodeEditorContextExt();
			// The base is initialized first, then the document language and any quick replaces are
			// taken from the context.
			base.Initialize(ideApp, _Context);
			base.Document.Language = Context.Language;
			if (Context.HasQuickReplaces)
				SyntaxEditor.AutoReplace.AddRange(Context.QuickReplaces.Values.ToArray());
		}

		private void CodeEditorExt_Load(object sender, EventArgs e)
		{
			// Appends five global images at 16-pixel size to the member list's image list.
			GlobalResources.AddGlbResImages(SyntaxEditor.IntelliPrompt.MemberList.ImageList, new[] {
				"1730",
				"1401",
				"1740",
				"1404",
				"1262"
			}, ImageSize.Image16);
		}

		/// <summary>
		/// The base gets a new context, which is read back below; Initialize can replace it later.
		/// </summary>
		public CodeEditorExt()
			: base(new CodeEditorContextExt())
		{
			InitializeComponent();
			// The as cast leaves _Context null if the base holds a different context type.
			_Context = base.Context as CodeEditorContextExt;
		}

		protected override void Dispose(bool disposing)
		{
			// Releases designer components before the base cleanup.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; also wires Load to the image setup above.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ChangeTracking = true;
			this.Name = "CodeEditorExt";
			this.SplitType = SyntaxEditorSplitType.DualHorizontal;
			this.Load += new EventHandler(this.CodeEditorExt_Load);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// Image indexes of the IntelliPrompt member list (019's reflection image list). Column is the
	/// variable/field image, the one 019 shows for named values.
	/// </summary>
	internal enum MemberListKind
	{
		/// <summary>
		/// Image index given to every plain entry in the lists built above.
		/// </summary>
		Column = 11,
	}
}
