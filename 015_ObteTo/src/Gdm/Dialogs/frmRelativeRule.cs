/*
 * Edits a relative date rule both as text and through a grid of spinners, keeps the two views in
 * step, and previews the date the rule resolves to. Typed text is parsed by SyncTypedRule into the
 * prefix selector, the interval spinner and the relative or absolute grid cells. Spinner edits go
 * through UpdateRule and SyncSelectedRule, which rebuild the text from the controls. The _ByUser
 * flag stops these two paths from feeding each other, and _RuleFocus decides whether a text change
 * counts as typing. ShowResult evaluates the text against a range, and OK passes the text to a
 * callback or stores it on the manager.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia;
using Ixbetia.WinACL;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using ControlPaint = System.Windows.Forms.ControlPaint;

namespace ObteTo.Gdm.Dialogs
{
	internal partial class frmRelativeRule : Form
	{

		#region " Structures "

		/// <summary>
		/// Label that paints its own background and draws its text centred on one line; it is used
		/// for the grid's header and highlight cells.
		/// </summary>
		private class LabelEx : Label
		{
			protected override void OnPaint(PaintEventArgs e)
			{
				// Clear the label.
				e.Graphics.Clear(BackColor);
				// Draw the label's text in the middle of the client rectangle.
				TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, BackColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter);
			}

			public LabelEx()
			{
				// User painting with double buffering lets OnPaint replace the default drawing
				// without flicker, and ResizeRedraw repaints the whole cell whenever the table
				// resizes it.
				SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}
		}

		#endregion

		#region " Private Fields "

		private readonly CommonDialogs _MngRef;
		/// <summary>
		/// Optional handler taken from the manager; when present it sees the OK action first and
		/// may cancel it or take over closing.
		/// </summary>
		private readonly DialogActionEventHandler _Callback;
		/// <summary>
		/// Range the rule is evaluated against in ShowResult; the constructor builds it and makes
		/// sure it has a start date.
		/// </summary>
		private readonly RangeUri _Range;
		private readonly string _Rule;

		/// <summary>
		/// False only while SyncTypedRule pushes parsed values into the controls, so the spinner
		/// and prefix change handlers do not rewrite the text being parsed.
		/// </summary>
		private bool _ByUser = true;
		/// <summary>
		/// Set when the rule box gains focus or an initial rule is loaded, and cleared when a
		/// spinner editor is entered; txtRule_TextChanged parses text into the controls only while
		/// it is set, so text rebuilt from spinner edits is not parsed back into the spinners.
		/// </summary>
		private bool _RuleFocus;
		/// <summary>
		/// Tooltip for the spinner under the mouse; a new one is made on each hover and dropped on
		/// mouse leave.
		/// </summary>
		private ContextToolTip _ToolTip;

		#endregion

		#region " Event Handlers "

		/// <summary>
		/// With a callback, Cancel keeps the dialog open unchanged, and Handled closes it with
		/// DialogResult.None without storing the rule on the manager. Otherwise, or when there is
		/// no callback, the text becomes the manager's SelRelativeRule and the dialog closes with
		/// OK.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (_Callback is not null)
			{
				var args = new DialogActionEventArgs(DialogAction.OK, txtRule.Text);
				_Callback(this, args);
				if (args.Cancel) return;
				if (args.Handled)
				{
					DialogResult = DialogResult.None;
					Close();
					return;
				}
			}

			_MngRef.SelRelativeRule = txtRule.Text;
			DialogResult = DialogResult.OK;
			Close();
		}

		#endregion

		#region " Control EventHandlers "

		/// <summary>
		/// Parses the typed rule and loads it into the controls. A rule that does not start with a
		/// prefix gets one built from the current prefix and interval. A prefix that carries a
		/// value sets only the interval. A prefix without a value clears the interval and the grid,
		/// then sets one cell per relative or absolute entry, chosen by code letter; for example, a
		/// relative M entry of -2 sets udrMonth to -2. A relative d entry is skipped because the
		/// grid has no udrWeekday spinner. Empty input clears only the grid.
		/// </summary>
		private void SyncTypedRule()
		{
			_ByUser = false;
			RelativeRules rules = new(txtRule.Text);
			if (rules.Count > 0)
			{
				if (rules[0].Kind != RelativeRuleKind.Prefix)
				{
					rules.Insert(0, new RelativeRule(udPrefix.Text + udInterval.GetText()));
				}
				udPrefix.Text = rules[0].Code;
				if (rules[0].HasValue)
				{
					udInterval.SetValue(rules[0].Value);
				}
				else
				{
					ResetValue(udInterval);
					ResetTable();
					foreach (var rule in rules.Where(rule => rule.Kind == RelativeRuleKind.Relative || rule.Kind == RelativeRuleKind.Absolute))
					{
						var prefix = rule.Kind == RelativeRuleKind.Relative ? "udr" : "uda";
						var field = rule.Code switch
						{
							"Y" => "Year",
							"Q" => "Quarter",
							"M" => "Month",
							"W" => "Week",
							"D" => "Day",
							"d" => "Weekday",
							"h" => "Hour",
							"m" => "Minute",
							"s" => "Second",
							_ => null
						};
						if (field is null || pnlTable.Controls[prefix + field] is not NumericUpDown item) continue;
						item.SetValue(rule.Value);
					}
				}
			}
			else
			{
				ResetTable();
			}
			_ByUser = true;
		}

		/// <summary>
		/// Rebuilds the rule text from the controls. It starts with the prefix joined to the
		/// interval text, then adds each grid spinner whose text is not blank, in the order the
		/// spinners were added: relative before absolute. Relative cells give value then code
		/// letter, and absolute cells give code letter then value, so udrMonth at -1 yields -1M and
		/// udaDay at 15 yields D15.
		/// </summary>
		private void SyncSelectedRule()
		{
			RelativeRules rules = new() { new RelativeRule(udPrefix.Text + udInterval.GetText()) };
			foreach (NumericUpDown item in pnlTable.Controls.Cast<Control>().Where(ctl => ctl is NumericUpDown && ((NumericUpDown)ctl).GetText() != ""))
			{
				var value = Convert.ToInt32(item.Value);
				if (item.Name.StartsWith("udr", StringComparison.Ordinal))
				{
					rules.Add(new RelativeRule(value + item.Tag.ToString()));
				}
				else if (item.Name.StartsWith("uda", StringComparison.Ordinal))
				{
					rules.Add(new RelativeRule(item.Tag + value.ToString()));
				}
			}
			txtRule.Text = rules.ToText();
		}

		/// <summary>
		/// Reacts to a spinner change. The name after its three-letter prefix, such as Month, finds
		/// the partner spinner and labels in the same column; for udInterval these lookups find
		/// nothing. Setting a relative or absolute cell clears the other cell in its column and the
		/// interval, and highlights its row label. The column header stays highlighted while either
		/// row label is.
		/// </summary>
		private void UpdateRule(NumericUpDown control)
		{
			var name = control.Name;
			var controlname = name.Substring(3);
			var label = pnlTable.Controls["lbh" + controlname] as LabelEx;
			var udrelative = (NumericUpDown)pnlTable.Controls["udr" + controlname];
			var udabsolute = (NumericUpDown)pnlTable.Controls["uda" + controlname];
			var lbrelative = pnlTable.Controls["lbr" + controlname] as LabelEx;
			var lbabsolute = pnlTable.Controls["lba" + controlname] as LabelEx;
			// A value meaning unset is shown blank: zero on spinners whose minimum is below -1,
			// otherwise the minimum. For example, udaMonth (0 to 12) blanks at 0, udaHour (-1 to
			// 23) blanks at -1 but shows 0, and udrMonth blanks at 0.
			if ((control.Minimum < decimal.MinusOne && control.Value == 0m) || control.Value == control.Minimum) { control.ResetText(); }
			if (name.StartsWith("udr", StringComparison.Ordinal))
			{
				if (control.GetText() != "")
				{
					lbrelative.BackColor = ControlPaint.LightLight(Color.Orange);
					ResetValue(udabsolute);
					ResetValue(udInterval);
				}
				else
				{
					lbrelative.BackColor = SystemColors.Window;
				}
			}
			else if (name.StartsWith("uda", StringComparison.Ordinal))
			{
				if (control.GetText() != "")
				{
					lbabsolute.BackColor = ControlPaint.LightLight(Color.Orange);
					ResetValue(udrelative);
					ResetValue(udInterval);
				}
				else
				{
					lbabsolute.BackColor = SystemColors.Window;
				}
			}
			else if (name.StartsWith("udInterval", StringComparison.Ordinal))
			{
				// A non-empty interval clears the whole table, because an interval rule takes no
				// table offsets.
				if (control.GetText() != "") ResetTable();
			}
			if (label is not null)
			{
				if ((lbrelative is not null && lbrelative.BackColor != SystemColors.Window) || (lbabsolute is not null && lbabsolute.BackColor != SystemColors.Window))
				{
					label.BackColor = ControlPaint.LightLight(Color.GreenYellow);
				}
				else
				{
					label.BackColor = SystemColors.Window;
				}
			}
			// Skipped while SyncTypedRule is loading values, so the typed text is left as it is.
			if (_ByUser) SyncSelectedRule();
		}

		/// <summary>
		/// A parsable rule shows its date, resolved against _Range, in blue. An unparsable one
		/// shows a resource message in red. Blank or whitespace-only text clears the box.
		/// </summary>
		private void ShowResult()
		{
			if (!string.IsNullOrEmpty(txtRule.Text.Trim()))
			{
				if (RelativeRules.TryParse(txtRule.Text, _Range, null, out var result))
				{
					txtResult.Text = result.ToString("ddd, dd MMM, yyyy HH:mm:ss");
					txtResult.ForeColor = Color.Blue;
				}
				else
				{
					txtResult.Text = ResModule.LoadResString(358);
					txtResult.ForeColor = Color.Red;
				}
			}
			else
			{
				txtResult.Text = null;
				txtResult.ForeColor = SystemColors.WindowText;
			}
		}

		/// <summary>
		/// Blanks every spinner in the grid; udInterval is not in the table and is left alone.
		/// </summary>
		private void ResetTable()
		{
			foreach (var control in pnlTable.Controls.Cast<Control>().Where(ctl => ctl is NumericUpDown)) { ResetValue((NumericUpDown)control); }
		}

		/// <summary>
		/// Returns a spinner to the unset value that UpdateRule treats as blank, then clears its
		/// text. Null is ignored, which covers missing partner cells such as the weekday column's
		/// relative spinner.
		/// </summary>
		[SuppressMessage("ReSharper", "LocalizableElement")]
		private static void ResetValue(NumericUpDown control)
		{
			if (control is null) return;
			control.Value = control.Minimum < decimal.MinusOne ? 0m : control.Minimum;
			control.ResetText();
		}

		/// <summary>
		/// Attached to the edit box inside each spinner, so the spinner is the sender's parent.
		/// </summary>
		private void UpDownEdit_TextChanged(object sender, EventArgs e)
		{
			UpdateRule(((Control)sender).Parent as NumericUpDown);
			ShowResult();
		}

		private void Prefix_TextChanged(object sender, EventArgs e)
		{
			if (_ByUser) SyncSelectedRule();
		}

		/// <summary>
		/// Characters with codes up to 27, such as backspace, enter and escape, pass through
		/// unchanged; any other character is replaced by what RelativeRule.ValidateChar returns.
		/// </summary>
		private void txtRule_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (Strings.Asc(e.KeyChar) > 27) e.KeyChar = RelativeRule.ValidateChar(e.KeyChar);
		}

		/// <summary>
		/// Rewrites the text from the controls, which turns whatever was typed into the form
		/// SyncSelectedRule produces.
		/// </summary>
		private void txtRule_LostFocus(object sender, EventArgs e)
		{
			SyncSelectedRule();
		}

		/// <summary>
		/// Text is parsed into the controls only when it was typed and SyncTypedRule is not already
		/// running. The preview and the OK button update on every change, and OK is enabled only
		/// for non-blank text.
		/// </summary>
		private void txtRule_TextChanged(object sender, EventArgs e)
		{
			if (_ByUser && _RuleFocus) SyncTypedRule();
			ShowResult();
			btnOK.Enabled = !string.IsNullOrEmpty(txtRule.Text.Trim());
		}

		/// <summary>
		/// Also limits typing, through the shared edit filter, to the listed character classes plus
		/// the allowed rule characters in either case.
		/// </summary>
		private void txtRule_GotFocus(object sender, EventArgs e)
		{
			_RuleFocus = true;
			GdmGlobals.EditFilter.Attach(txtRule, EditFilterType.AlphaUpperLower | EditFilterType.MathSymbols | EditFilterType.BracketsAndApostrophe, RelativeRule.AllowedCharacters.ToLower() + RelativeRule.AllowedCharacters.ToUpper());
		}

		private void UpDownEdit_MouseLeave(object sender, EventArgs e)
		{
			_ToolTip = null;
		}

		/// <summary>
		/// Builds a tooltip for the hovered spinner from the resource text for its kind, filled in
		/// with the field name and either the current value or None. The first three letters of
		/// udInterval match neither udr nor uda, so it reaches the last branch.
		/// </summary>
		private void UpDownEdit_MouseHover(object sender, EventArgs e)
		{
			if (((Control)sender).Parent is not NumericUpDown control) return;
			string type = control.Name.Substring(0, 3);
			var label = control.Name.Substring(3);
			_ToolTip = new ContextToolTip
			{
				InitialDelay = 2100,
				StripAmpersands = false,
				MaxWidth = 300
			};
			_ToolTip.Initialize(((Control)sender).Handle);

			if ("udr".Equals(type))
			{
				_ToolTip.ToolTipTitle = "Relative " + label;
				_ToolTip.ToolTipText = ResModule.LoadResString(359, label, label, control.GetText() == "" ? "None" : control.Value.ToString());
			}
			else if ("uda".Equals(type))
			{
				_ToolTip.ToolTipTitle = "Absolute " + label;
				_ToolTip.ToolTipText = ResModule.LoadResString(360, label, label, control.GetText() == "" ? "None" : control.Value.ToString());
			}
			else if (control.Equals(udInterval))
			{
				_ToolTip.ToolTipTitle = "Time Interval";
				_ToolTip.ToolTipText = ResModule.LoadResString(361, control.GetText() == "" ? "None" : control.Value.ToString());
			}
		}

		/// <summary>
		/// Clearing _RuleFocus stops text rebuilt from this spinner's changes from being parsed
		/// back; selecting all lets the user type over the number.
		/// </summary>
		private void UpDownEdit_Enter(object sender, EventArgs e)
		{
			_RuleFocus = false;
			((TextBox)sender).SelectAll();
		}

		#endregion

		#region " Form EventHandlers "

		/// <summary>
		/// Builds the 9-by-5 grid. Row 0 holds the column headers, rows 1 and 3 the highlight
		/// labels, and rows 2 and 4 the relative and absolute spinners. The weekday column has no
		/// relative label or spinner. Relative ranges for quarter through hour span the total
		/// intervals up to DateTime.MaxValue, and minutes and seconds use the int range. Absolute
		/// ranges are calendar bounds, with -1 as unset where 0 is a real value.
		/// </summary>
		private void frmRelativeRule_Load(object sender, EventArgs e)
		{
			SuspendLayout();
			SettingsManager.ApplyTheme(this);
			imgRule.Image = GlobalResources.LoadGlbResImage(1136, ImageSize.Large);
			GlobalResources.AddFieldReqIcon(txtRule);
			lblInfo.Text = ResModule.LoadResString(357);
			udPrefix.Items.Add("T");
			udPrefix.Items.Add("S");
			udPrefix.Items.Add("L");
			udPrefix.SelectedIndex = 0;
			udInterval.ResetText();
			udPrefix.GetEditControl().TextChanged += Prefix_TextChanged;
			var editInterval = udInterval.GetEditControl();
			editInterval.TextChanged += UpDownEdit_TextChanged;
			editInterval.Enter += UpDownEdit_Enter;
			editInterval.MouseHover += UpDownEdit_MouseHover;
			editInterval.MouseLeave += UpDownEdit_MouseLeave;
			pnlTable.Controls.Add(CreateNewLabel("lbhYear", "&Year"), 0, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhQuarter", "&Qtr"), 1, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhMonth", "&Mon"), 2, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhWeek", "&Wk"), 3, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhDay", "&Day"), 4, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhWeekday", "&dow"), 5, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhHour", "&hour"), 6, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhMinute", "&min"), 7, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbhSecond", "&sec"), 8, 0);
			pnlTable.Controls.Add(CreateNewLabel("lbrYear", string.Empty), 0, 1);
			pnlTable.Controls.Add(CreateNewLabel("lbrQuarter", string.Empty), 1, 1);
			pnlTable.Controls.Add(CreateNewLabel("lbrMonth", string.Empty), 2, 1);
			pnlTable.Controls.Add(CreateNewLabel("lbrWeek", string.Empty), 3, 1);
			pnlTable.Controls.Add(CreateNewLabel("lbrDay", string.Empty), 4, 1);
			pnlTable.Controls.Add(CreateNewLabel("lbrHour", string.Empty), 6, 1);
			pnlTable.Controls.Add(CreateNewLabel("lbrMinute", string.Empty), 7, 1);
			pnlTable.Controls.Add(CreateNewLabel("lbrSecond", string.Empty), 8, 1);
			pnlTable.Controls.Add(CreateNewSpinner("udrYear", "Y", -9999, 9999), 0, 2);
			pnlTable.Controls.Add(CreateNewSpinner("udrQuarter", "Q", -DateTime.MaxValue.GetTotalIntervals(DateInterval.Quarter), DateTime.MaxValue.GetTotalIntervals(DateInterval.Quarter)), 1, 2);
			pnlTable.Controls.Add(CreateNewSpinner("udrMonth", "M", -DateTime.MaxValue.GetTotalIntervals(DateInterval.Month), DateTime.MaxValue.GetTotalIntervals(DateInterval.Month)), 2, 2);
			pnlTable.Controls.Add(CreateNewSpinner("udrWeek", "W", -DateTime.MaxValue.GetTotalIntervals(DateInterval.Week), DateTime.MaxValue.GetTotalIntervals(DateInterval.Week)), 3, 2);
			pnlTable.Controls.Add(CreateNewSpinner("udrDay", "D", -DateTime.MaxValue.GetTotalIntervals(DateInterval.Day), DateTime.MaxValue.GetTotalIntervals(DateInterval.Day)), 4, 2);
			pnlTable.Controls.Add(CreateNewSpinner("udrHour", "h", -DateTime.MaxValue.GetTotalIntervals(DateInterval.Hour), DateTime.MaxValue.GetTotalIntervals(DateInterval.Hour)), 6, 2);
			pnlTable.Controls.Add(CreateNewSpinner("udrMinute", "m", int.MinValue, int.MaxValue), 7, 2);
			pnlTable.Controls.Add(CreateNewSpinner("udrSecond", "s", int.MinValue, int.MaxValue), 8, 2);
			pnlTable.Controls.Add(CreateNewLabel("lbaYear", string.Empty), 0, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaQuarter", string.Empty), 1, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaMonth", string.Empty), 2, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaWeek", string.Empty), 3, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaDay", string.Empty), 4, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaWeekday", string.Empty), 5, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaHour", string.Empty), 6, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaMinute", string.Empty), 7, 3);
			pnlTable.Controls.Add(CreateNewLabel("lbaSecond", string.Empty), 8, 3);
			pnlTable.Controls.Add(CreateNewSpinner("udaYear", "Y", 0, 9999), 0, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaQuarter", "Q", 0, 4), 1, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaMonth", "M", 0, 12), 2, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaWeek", "W", 0, 53), 3, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaDay", "D", 0, 31), 4, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaWeekday", "d", -1, 6), 5, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaHour", "h", -1, 23), 6, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaMinute", "m", -1, 59), 7, 4);
			pnlTable.Controls.Add(CreateNewSpinner("udaSecond", "s", -1, 59), 8, 4);
			// Widths are reset after the cells are added; the last column becomes 34 here rather
			// than the 37 set at design time.
			pnlTable.ColumnStyles[0].Width = 42;
			pnlTable.ColumnStyles[1].Width = 34;
			pnlTable.ColumnStyles[2].Width = 34;
			pnlTable.ColumnStyles[3].Width = 34;
			pnlTable.ColumnStyles[4].Width = 34;
			pnlTable.ColumnStyles[5].Width = 34;
			pnlTable.ColumnStyles[6].Width = 34;
			pnlTable.ColumnStyles[7].Width = 34;
			pnlTable.ColumnStyles[8].Width = 34;
			pnlTable.Size = new Size(324, 66);
			ResumeLayout();
			// Setting _RuleFocus first makes the text change parse the initial rule into the
			// controls. The LostFocus call that follows rebuilds the text from those controls, so
			// even with no initial rule the box is filled from the default prefix and the blank
			// interval.
			if (!string.IsNullOrEmpty(_Rule))
			{
				_RuleFocus = true;
				txtRule.Text = _Rule;
			}
			txtRule_LostFocus(txtRule, EventArgs.Empty);
			txtRule.Select();
		}

		/// <summary>
		/// Detaches the handlers added in Load and CreateNewSpinner from every editor: the grid's,
		/// the interval's and the prefix's.
		/// </summary>
		private void frmRelativeRule_FormClosing(object sender, FormClosingEventArgs e)
		{
			foreach (var editor in pnlTable.Controls.Cast<Control>().Where(ctl => ctl is NumericUpDown).Select(item => ((NumericUpDown)item).GetEditControl()))
			{
				editor.TextChanged -= UpDownEdit_TextChanged;
				editor.Enter -= UpDownEdit_Enter;
				editor.MouseLeave -= UpDownEdit_MouseLeave;
				editor.MouseHover -= UpDownEdit_MouseHover;
			}
			var interval = udInterval.GetEditControl();
			interval.MouseHover -= UpDownEdit_MouseHover;
			interval.MouseLeave -= UpDownEdit_MouseLeave;
			interval.TextChanged -= UpDownEdit_TextChanged;
			interval.Enter -= UpDownEdit_Enter;
			udPrefix.GetEditControl().TextChanged -= Prefix_TextChanged;
		}

		/// <summary>
		/// Creates a borderless grid spinner in its unset state; Tag keeps the code letter that
		/// SyncSelectedRule writes into the rule. Value and text are set before the handlers are
		/// attached, so creating a spinner does not run UpdateRule.
		/// </summary>
		[SuppressMessage("ReSharper", "LocalizableElement")]
		private NumericUpDown CreateNewSpinner(string name, string prefix, decimal minimum, decimal maximum)
		{
			var item = new NumericUpDown
			{
				Name = name,
				AutoSize = false,
				Margin = new Padding(0),
				BorderStyle = BorderStyle.None,
				Dock = DockStyle.Fill,
				TextAlign = HorizontalAlignment.Right,
				Maximum = maximum,
				Minimum = minimum
			};
			item.Value = minimum < decimal.MinusOne ? 0m : minimum;
			item.ResetText();
			item.Tag = prefix;
			var editor = item.GetEditControl();
			editor.TextChanged += UpDownEdit_TextChanged;
			editor.Enter += UpDownEdit_Enter;
			editor.MouseLeave += UpDownEdit_MouseLeave;
			editor.MouseHover += UpDownEdit_MouseHover;
			return item;
		}

		/// <summary>
		/// Header or highlight cell; UseMnemonic lets the ampersand in header text mark an access
		/// key.
		/// </summary>
		[SuppressMessage("ReSharper", "LocalizableElement")]
		private static Label CreateNewLabel(string name, string text)
		{
			return new LabelEx
			{
				Name = name,
				AutoSize = false,
				Margin = new Padding(0),
				Dock = DockStyle.Fill,
				TextAlign = ContentAlignment.MiddleCenter,
				Text = text,
				UseMnemonic = true
			};
		}

		/// <summary>
		/// Brings the owning window back to the front after the dialog closes.
		/// </summary>
		private void frmRelativeRule_FormClosed(object sender, FormClosedEventArgs e)
		{
			Owner?.Activate();
		}


		#endregion

		#region " Constructor/Destructor "

		/// <summary>
		/// Takes the callback from the manager. Works on range.Clone(), or on a new default range
		/// when none is given. A range without a start date gets the current time, so ShowResult
		/// always has a date to resolve against.
		/// </summary>
		[SuppressMessage("ReSharper", "MergeConditionalExpression")]
		public frmRelativeRule(CommonDialogs manager, RangeUri range, string rule)
		{
			InitializeComponent();
			_MngRef = manager;
			_Callback = manager.AcquireCallback();
			_Rule = rule;
			_Range = range is not null ? range.Clone() : new RangeUri(FrequencyMethod.Default, ScaleMethod.Default);
			if (!_Range.HasFromDate) _Range.FromDate = DateTime.Now;
		}

		/// <summary>
		/// Disposes the designer components, then the form, even if the first step throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components is not null) components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

	}

}
