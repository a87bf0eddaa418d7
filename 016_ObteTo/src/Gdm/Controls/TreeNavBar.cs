/*
 * A search-and-navigation strip: a text box with Find and Clear buttons inside it, flanked by
 * Back, Forward, History, Find Previous, Find Next, Level Up and Level In buttons, all built by
 * InitializeToolBar from the constructor. Every button click goes through one of three shared
 * handlers into FireButtonClick, which raises ButtonClick with a TreeNavBarButton value.
 * PerformClick, SetEnableState and GetEnableState address the same buttons by that value. Text,
 * font and focus are delegated to the inner text box, whose edits re-raise this control's own
 * TextChanged. One ContextToolTip is shared by the strip and the text box, and it is rebuilt
 * whenever the pointer brings it to the other window handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixbetia.WinACL;
using System.Drawing.Drawing2D;
using Ixbetia.WinAGL;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Controls
{
	[DesignerCategory("Generic")]
	public class TreeNavBar: ContainerControl
	{
		/// <summary>
		/// Pen for the border drawn in OnPaint; it is created in OnHandleCreated and replaced in
		/// OnSystemColorsChanged.
		/// </summary>
		Pen _BorderPen;
		private BorderStyle _BorderStyle;
		private bool _ShowSeparator;

		/// <summary>
		/// Single tooltip reused for this control and the text box; its Parent handle records which
		/// window it is currently bound to.
		/// </summary>
		private ContextToolTip _ContextToolTip;

		/// <summary>
		/// Kept so the getter can return what was last set; the text box itself shows it as its cue
		/// banner.
		/// </summary>
		private string _HelpText;

		#region Members
		internal TextBox txtExpression;
		internal ToolButton btnBack;
		internal ToolButton btnForward;
		internal ToolButton btnHistory;
		internal ToolButton btnFind;
		internal ToolButton btnClear;
		internal ToolButton btnFindPrevious;
		internal ToolButton btnFindNext;
		internal ToolButton btnLevelUp;
		internal ToolButton btnLevelIn;
		#endregion

		#region Methods
		/// <summary>
		/// Reads and writes the inner text box, so setting Text also raises this control's
		/// TextChanged through txtExpression_TextChanged.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.txtExpression.Text;
			}
			set
			{
				this.txtExpression.Text = value;
			}
		}

		/// <summary>
		/// Empties the text box, which raises TextChanged like any other edit.
		/// </summary>
		public new void Clear()
		{
			this.txtExpression.Clear();
		}

		public void SelectAll()
		{
			this.txtExpression.SelectAll();
		}

		public string HelpText
		{
			get { return this._HelpText; }
			set
			{
				this._HelpText = value;
				WinGlobals.SetCueBanner(this.txtExpression, this._HelpText);
			}

		}

		/// <summary>
		/// Only takes effect when BorderStyle is None, because OnPaint checks the border first.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowSeparator
		{
			get { return this._ShowSeparator; }
			set
			{
				this._ShowSeparator = value;
				this.Invalidate();
			}
		}

		[DefaultValue(BorderStyle.None)]
		public BorderStyle BorderStyle
		{
			get { return _BorderStyle; }
			set
			{
				_BorderStyle = value;
				this.Invalidate();
			}
		}

		public Font TextFont
		{
			get
			{
				return this.txtExpression.Font;
			}
			set
			{
				this.txtExpression.Font = value;
			}
		}

		/// <summary>
		/// Reports the text box's focus only, not that of the strip or its buttons.
		/// </summary>
		public override bool Focused
		{
			get
			{
				return this.txtExpression.Focused;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// Shared by Find, Clear, Find Previous and Find Next; the sender decides which value is
		/// raised, and at most one comparison matches.
		/// </summary>
		private void btnFind_Click(object sender, EventArgs e)
		{
			if (sender.Equals(this.btnFind))
				this.FireButtonClick(TreeNavBarButton.Find);

			if (sender.Equals(this.btnFindPrevious))
				this.FireButtonClick(TreeNavBarButton.FindPrevious);

			if (sender.Equals(this.btnFindNext))
				this.FireButtonClick(TreeNavBarButton.FindNext);

			if (sender.Equals(this.btnClear))
				this.FireButtonClick(TreeNavBarButton.Clear);
		}

		/// <summary>
		/// Shared by Back, Forward and History, told apart by sender.
		/// </summary>
		private void btnBack_Click(object sender, EventArgs e)
		{
			if (sender.Equals(this.btnBack)) FireButtonClick(TreeNavBarButton.Back);

			if (sender.Equals(this.btnForward)) FireButtonClick(TreeNavBarButton.Forward);

			if (sender.Equals(this.btnHistory)) FireButtonClick(TreeNavBarButton.History);
		}

		/// <summary>
		/// Shared by Level Up and Level In, told apart by sender.
		/// </summary>
		private void btnLevelIn_Click(object sender, EventArgs e)
		{
			if (sender.Equals(this.btnLevelUp)) FireButtonClick(TreeNavBarButton.LevelUp);

			if (sender.Equals(this.btnLevelIn)) FireButtonClick(TreeNavBarButton.LevelIn);
		}

		/// <summary>
		/// Find and Clear sit at the same spot inside the text box, so BringToFront decides which
		/// of them is seen: Find while the box is empty, Clear once it holds text.
		/// </summary>
		private void txtExpression_TextChanged(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(this.txtExpression.Text))
			{
				this.btnFind.Visible = true;
				this.btnFind.BringToFront();
			}
			else
			{
				this.btnClear.Visible = true;
				this.btnClear.BringToFront();
			}

			// Passes the edit on to this control's TextChanged subscribers, with this control as
			// the sender.
			RaiseTextChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// If the tooltip is missing or bound to another window, the old one is disposed and a new,
		/// inactive one is bound to the text box.
		/// </summary>
		private void txtExpression_MouseEnter(object sender, EventArgs e)
		{
			if (this._ContextToolTip == null || !this._ContextToolTip.Parent.Equals(this.txtExpression.Handle))
			{
				if (this._ContextToolTip != null) this._ContextToolTip.Dispose();
				this._ContextToolTip = new ContextToolTip(this.txtExpression.Handle) { Active = false };
			}
		}

		private void txtExpression_MouseLeave(object sender, EventArgs e)
		{
			if (this._ContextToolTip == null) return;

			this._ContextToolTip.Hide();
			this._ContextToolTip.Active = false;
		}

		/// <summary>
		/// Rebinds the tooltip as MouseEnter does. It then sets the text from Tag and activates
		/// only while the tip is hidden, so moving within the box does not reset a tip that is
		/// already showing.
		/// </summary>
		private void txtExpression_MouseMove(object sender, MouseEventArgs e)
		{
			if (this._ContextToolTip == null || !this._ContextToolTip.Parent.Equals(this.txtExpression.Handle))
			{
				if (this._ContextToolTip != null) this._ContextToolTip.Dispose();
				this._ContextToolTip = new ContextToolTip(this.txtExpression.Handle);
			}

			if (this._ContextToolTip.IsVisible) return;

			this._ContextToolTip.ToolTipText = this.txtExpression.Tag.ToString();
			this._ContextToolTip.Active = true;
		}

		/// <summary>
		/// Binds the tooltip to the strip itself, disposing any tooltip that was bound to the text
		/// box.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			if (this._ContextToolTip == null || !this._ContextToolTip.Parent.Equals(this.Handle))
			{
				if (this._ContextToolTip != null) this._ContextToolTip.Dispose();
				this._ContextToolTip = new ContextToolTip(this.Handle) { Active = false };
			}

			base.OnMouseEnter(e);
		}

		/// <summary>
		/// Hides and deactivates the tooltip when the pointer leaves; does nothing if no tooltip
		/// exists yet.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			if (this._ContextToolTip != null)
			{
				this._ContextToolTip.Hide();
				this._ContextToolTip.Active = false;
			}

			base.OnMouseLeave(e);
		}

		/// <summary>
		/// Finds the child under the pointer: a ToolButton supplies its ToolTipText and the text
		/// box supplies its Tag. The tip is updated when that text differs, ignoring case, or when
		/// the tip is hidden. For example, moving from btnBack ("Back") to btnForward ("Forward")
		/// swaps the text and reactivates the tip. With no child under the pointer, the tooltip is
		/// left as it is.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (this._ContextToolTip == null || !this._ContextToolTip.Parent.Equals(this.Handle))
			{
				if (this._ContextToolTip != null) this._ContextToolTip.Dispose();
				this._ContextToolTip = new ContextToolTip(this.Handle);
			}

			Control child = this.GetChildAtPoint(e.Location);

			if (child != null)
			{
				string toolTipText = null;
				if (child is ToolButton) toolTipText = ((ToolButton)child).ToolTipText;
				if (child is TextBox && ((TextBox)child).Tag != null) toolTipText = ((TextBox)child).Tag.ToString();

				if ((String.Compare(toolTipText, _ContextToolTip.ToolTipText, StringComparison.OrdinalIgnoreCase) != 0) || !this._ContextToolTip.IsVisible)
				{
					// The text computed above serves both buttons and the text box.
					this._ContextToolTip.ToolTipText = toolTipText;
					this._ContextToolTip.Active = true;
				}
			}

			base.OnMouseMove(e);
		}
		#endregion

		#region "Event TextChanged"
		/// <summary>
		/// Handlers are kept in a list rather than a delegate. The list is created on the first
		/// add, accepts duplicates, and each remove takes out only the first matching entry.
		/// </summary>
		List<EventHandler> e_TextChanged;

		/// <summary>
		/// Hides Control.TextChanged, so subscribers hear edits made in the text box rather than
		/// changes to this control's own text.
		/// </summary>
		public new event EventHandler TextChanged
		{
			add
			{
				if (this.e_TextChanged == null) this.e_TextChanged = new List<EventHandler>();

				this.e_TextChanged.Add(value);
			}
			remove
			{
				if (this.e_TextChanged != null) this.e_TextChanged.Remove(value);
			}
		}

		protected internal void RaiseTextChanged(object sender, EventArgs e)
		{
			// Calls handlers in the order they were added and skips null entries.
			if (this.e_TextChanged != null) this.e_TextChanged.ForEach(h => { if (h != null) h(sender, e); });

		}
		#endregion

		#region "Event ButtonClick"
		/// <summary>
		/// Same list-based storage as e_TextChanged, used for button clicks.
		/// </summary>
		List<TreeNavBarButtonEventHandler> e_ButtonClick;

		public event TreeNavBarButtonEventHandler ButtonClick
		{
			add
			{
				if (this.e_ButtonClick == null) this.e_ButtonClick = new List<TreeNavBarButtonEventHandler>();

				this.e_ButtonClick.Add(value);
			}
			remove
			{
				if (this.e_ButtonClick != null) this.e_ButtonClick.Remove(value);
			}
		}

		/// <summary>
		/// Wraps the button value in event args, with this control as the sender.
		/// </summary>
		internal void FireButtonClick(TreeNavBarButton button)
		{
			RaiseButtonClick(this, new TreeNavBarButtonEventArgs(button));
		}

		protected internal void RaiseButtonClick(object sender, TreeNavBarButtonEventArgs e)
		{
			if (this.e_ButtonClick != null) this.e_ButtonClick.ForEach(h => { if (h != null) h(sender, e); });

		}
		#endregion

		#region Public Names

		/// <summary>
		/// Clicks the matching button so the normal Click handlers raise ButtonClick; values
		/// outside the enum do nothing.
		/// </summary>
		public void PerformClick(TreeNavBarButton button)
		{
			switch (button)
			{
				case TreeNavBarButton.Back:
					this.btnBack.PerformClick();
					break;
				case TreeNavBarButton.Forward:
					this.btnForward.PerformClick();
					break;
				case TreeNavBarButton.History:
					this.btnHistory.PerformClick();
					break;
				case TreeNavBarButton.Find:
					this.btnFind.PerformClick();
					break;
				case TreeNavBarButton.FindPrevious:
					this.btnFindPrevious.PerformClick();
					break;
				case TreeNavBarButton.FindNext:
					this.btnFindNext.PerformClick();
					break;
				case TreeNavBarButton.Clear:
					this.btnClear.PerformClick();
					break;
				case TreeNavBarButton.LevelIn:
					this.btnLevelIn.PerformClick();
					break;
				case TreeNavBarButton.LevelUp:
					this.btnLevelUp.PerformClick();
					break;
			}
		}

		/// <summary>
		/// Values outside the enum are ignored.
		/// </summary>
		public void SetEnableState(TreeNavBarButton button, bool state)
		{
			switch (button)
			{
				case TreeNavBarButton.Back:
					this.btnBack.Enabled = state;
					break;
				case TreeNavBarButton.Forward:
					this.btnForward.Enabled = state;
					break;
				case TreeNavBarButton.History:
					this.btnHistory.Enabled = state;
					break;
				case TreeNavBarButton.Find:
					this.btnFind.Enabled = state;
					break;
				case TreeNavBarButton.FindPrevious:
					this.btnFindPrevious.Enabled = state;
					break;
				case TreeNavBarButton.FindNext:
					this.btnFindNext.Enabled = state;
					break;
				case TreeNavBarButton.Clear:
					this.btnClear.Enabled = state;
					break;
				case TreeNavBarButton.LevelIn:
					this.btnLevelIn.Enabled = state;
					break;
				case TreeNavBarButton.LevelUp:
					this.btnLevelUp.Enabled = state;
					break;
			}
		}

		/// <summary>
		/// Returns false for any value the switch does not list, for example 0.
		/// </summary>
		public bool GetEnableState(TreeNavBarButton button)
		{
			switch (button)
			{
				case TreeNavBarButton.Back:
					return this.btnBack.Enabled;
				case TreeNavBarButton.Forward:
					return this.btnForward.Enabled;
				case TreeNavBarButton.History:
					return this.btnHistory.Enabled;
				case TreeNavBarButton.Find:
					return this.btnFind.Enabled;
				case TreeNavBarButton.FindPrevious:
					return this.btnFindPrevious.Enabled;
				case TreeNavBarButton.FindNext:
					return this.btnFindNext.Enabled;
				case TreeNavBarButton.Clear:
					return this.btnClear.Enabled;
				case TreeNavBarButton.LevelIn:
					return this.btnLevelIn.Enabled;
				case TreeNavBarButton.LevelUp:
					return this.btnLevelUp.Enabled;
				default:
					return false;
			}
		}

		#endregion

		#region Drawing
		/// <summary>
		/// Children are created in a fixed order because each position is taken from the previous
		/// button's Right. For example, btnBack at x 1 with width 16 ends at 17, so btnForward
		/// starts at 17, and btnHistory starts at 33 - 2 = 31. The text box spans 48 to 237, so
		/// btnFindPrevious starts at 239.
		/// </summary>
		private void InitializeToolBar()
		{
			this.SuspendLayout();

			this.Controls.Add(this.txtExpression = new TextBox()
			{
				Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
				Location = new Point(48, 1),
				Name = "txtExpression",
				Size = new Size(189, 20),
				TabIndex = 0,
			});

			// Splits one resource strip into 16x16 images; each button takes its normal, hot and
			// disabled images by index.
			ImageList imgList = GlobalResources.NewImageStrip(ResModule.LoadResImage("TREENAV_STRIP", ImageSize.Small), new Size(16, 16), ColorDepth.Depth32Bit);

			this.Controls.Add(this.btnBack = new ToolButton()
			{
				Name = "btnBack",
				ToolTipText = "Back",
				Size = new Size(16, 16),
				Location = new Point(1, 3),

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[1],
				HotImage = imgList.Images[2],
				DisabledImage = imgList.Images[0],
			});

			this.Controls.Add(this.btnForward = new ToolButton()
			{
				Name = "btnForward",
				ToolTipText = "Forward",
				Size = new Size(16, 16),
				Location = new Point(this.btnBack.Right, 3),

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[4],
				HotImage = imgList.Images[3],
				DisabledImage = imgList.Images[5],
			});

			this.Controls.Add(this.btnHistory = new ToolButton()
			{
				Name = "btnHistory",
				ToolTipText = "History",
				Size = new Size(16, 16),
				Location = new Point(this.btnForward.Right - 2, 3),

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[7],
				HotImage = imgList.Images[8],
				DisabledImage = imgList.Images[6],
			});

			// Placed inside the text box, 19 px from its right edge (width 189 gives x 170). It is
			// anchored right so it stays at the end of the box when the box stretches.
			this.txtExpression.Controls.Add(this.btnFind = new ToolButton()
			{
				Name = "btnFind",
				ToolTipText = "Find",
				Size = new Size(16, 16),
				Location = new Point(this.txtExpression.Width - 19, 1),
				Anchor = AnchorStyles.Top | AnchorStyles.Right,

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[10],
				HotImage = imgList.Images[11],
				DisabledImage = imgList.Images[9],
				Cursor = Cursors.Arrow,
			});

			// Shares btnFind's location and stays hidden until the text changes.
			this.txtExpression.Controls.Add(this.btnClear = new ToolButton()
			{
				Name = "btnClear",
				ToolTipText = "Clear",
				Size = new Size(16, 16),
				Location = this.btnFind.Location,
				Anchor = AnchorStyles.Top | AnchorStyles.Right,

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[12],
				HotImage = imgList.Images[13],
				Cursor = Cursors.Arrow,
				Visible = false,
			});

			// The trailing buttons are anchored right, so they keep their place as the anchored
			// text box widens with the strip.
			this.Controls.Add(this.btnFindPrevious = new ToolButton()
			{
				Name = "btnFindPrevious",
				ToolTipText = "Find Previous",
				Size = new Size(16, 16),
				Location = new Point(this.txtExpression.Right + 2, 4),
				Anchor = AnchorStyles.Top | AnchorStyles.Right,

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[15],
				HotImage = imgList.Images[16],
				DisabledImage = imgList.Images[14],
			});

			this.Controls.Add(this.btnFindNext = new ToolButton()
			{
				Name = "btnFindNext",
				ToolTipText = "Find Next",
				Size = new Size(16, 16),
				Location = new Point(this.btnFindPrevious.Right - 2, 4),
				Anchor = AnchorStyles.Top | AnchorStyles.Right,

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[18],
				HotImage = imgList.Images[17],
				DisabledImage = imgList.Images[19],
			});

			this.Controls.Add(this.btnLevelUp = new ToolButton()
			{
				Name = "btnLevelUp",
				ToolTipText = "Level Up",
				Size = new Size(16, 16),
				Location = new Point(this.btnFindNext.Right + 2, 4),
				Anchor = AnchorStyles.Top | AnchorStyles.Right,

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[21],
				HotImage = imgList.Images[22],
				DisabledImage = imgList.Images[20],
			});

			this.Controls.Add(this.btnLevelIn = new ToolButton()
			{
				Name = "btnLevelIn",
				ToolTipText = "Level In",
				Size = new Size(16, 16),
				Location = new Point(this.btnLevelUp.Right - 2, 4),
				Anchor = AnchorStyles.Top | AnchorStyles.Right,

				FlatStyle = true,
				UseVisualStyle = false,

				Image = imgList.Images[24],
				HotImage = imgList.Images[23],
				DisabledImage = imgList.Images[25],
			});

			// Tag holds the tooltip text that both mouse-move handlers read for the text box.
			this.txtExpression.Tag = "Type expression to find";
			WinGlobals.SetExtendedFlags
			(
				box: this.txtExpression,
				styles: TextBoxStyle.ES_EX_AUTOSELECT | TextBoxStyle.ES_EX_SELECTBACKCOLOR,
				selectBackColor: SystemColors.Window,
				selectForeColor: SystemColors.WindowText
			);

			// Matches the text box background: Window when enabled, Control when disabled.
			// OnEnabledChanged repeats this on each change.
			this.btnFind.BackColor = (this.Enabled ? SystemColors.Window : SystemColors.Control);

			imgList.Dispose();

			this.ResumeLayout();

			//Event wire up
			this.txtExpression.TextChanged += txtExpression_TextChanged;
			this.txtExpression.MouseEnter += txtExpression_MouseEnter;
			this.txtExpression.MouseLeave += txtExpression_MouseLeave;
			this.txtExpression.MouseMove += txtExpression_MouseMove;

			// The click handlers are shared within each group; each handler tells the buttons
			// apart by sender.
			this.btnFind.Click += btnFind_Click;
			this.btnClear.Click += btnFind_Click;
			this.btnFindPrevious.Click += btnFind_Click;
			this.btnFindNext.Click += btnFind_Click;

			this.btnBack.Click += btnBack_Click;
			this.btnForward.Click += btnBack_Click;
			this.btnHistory.Click += btnBack_Click;

			this.btnLevelUp.Click += btnLevelIn_Click;
			this.btnLevelIn.Click += btnLevelIn_Click;
		}

		/// <summary>
		/// A border style other than None takes priority: the control is cleared and framed, and
		/// the separator is not drawn.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (this._BorderStyle != BorderStyle.None)
			{
				try
				{
					// DrawRectangle covers Width + 1 by Height + 1 pixels, so shrinking by one
					// keeps the right and bottom edges visible; a 300x24 client gives a 299x23
					// rectangle.
					Rectangle rect = this.ClientRectangle; rect.Height -= 1; rect.Width -= 1;

					e.Graphics.Clear(this.BackColor);
					e.Graphics.DrawRectangle(this._BorderPen, rect);

				}
				catch { }
            }
			else if (this._ShowSeparator)
			{
				// The separator is a one-pixel row on the bottom line, darkest in the middle and
				// fading lighter toward both ends.
				Rectangle clientRect = this.ClientRectangle;
				clientRect.Y = clientRect.Height - 1;
				clientRect.Height = 1;

				Rectangle rect1 = clientRect;
				Rectangle rect2 = clientRect;

				// With width 300, rect1 covers x 0 to 150 (width 151) and rect2 starts at 150 with
				// width 150, so the halves share one column.
				rect1.Width = ((rect1.Width / 2) + 1);
				rect2.X = rect1.Width - 1;
				rect2.Width -= rect2.X;


				// rect2 is filled first, so rect1 paints over the shared column.
				e.Graphics.FillRectangle(new LinearGradientBrush(rect2, ControlPaint.LightLight(SystemColors.GrayText), ControlPaint.LightLight(ControlPaint.LightLight(SystemColors.GrayText)), LinearGradientMode.Horizontal), rect2);

				e.Graphics.FillRectangle(new LinearGradientBrush(rect1, ControlPaint.LightLight(ControlPaint.LightLight(SystemColors.GrayText)), ControlPaint.LightLight(SystemColors.GrayText), LinearGradientMode.Horizontal), rect1);
			}
		}



		/// <summary>
		/// btnFind is checked because it is null until InitializeToolBar has run.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			if (this.btnFind != null) this.btnFind.BackColor = (this.Enabled ? SystemColors.Window : SystemColors.Control);
		}

		/// <summary>
		/// The themed border color needs a window handle, so the pen is created here and not in the
		/// constructor.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			this._BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
		}

		/// <summary>
		/// Rebuilds the pen so the border follows the new theme colors.
		/// </summary>
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			this._BorderPen = new Pen(WinGlobals.GetThemedBorderColor(this.Handle));
			base.OnSystemColorsChanged(e);
		}

		/// <summary>
		/// Unhooks every handler wired in InitializeToolBar and disposes the shared tooltip;
		/// base.Dispose then disposes the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.btnFind.Click -= btnFind_Click;
				this.btnClear.Click -= btnFind_Click;
				this.btnFindPrevious.Click -= btnFind_Click;
				this.btnFindNext.Click -= btnFind_Click;

				this.btnBack.Click -= btnBack_Click;
				this.btnForward.Click -= btnBack_Click;
				this.btnHistory.Click -= btnBack_Click;

				this.btnLevelUp.Click -= btnLevelIn_Click;
				this.btnLevelIn.Click -= btnLevelIn_Click;

				this.txtExpression.TextChanged -= txtExpression_TextChanged;
				this.txtExpression.MouseEnter -= txtExpression_MouseEnter;
				this.txtExpression.MouseLeave -= txtExpression_MouseLeave;
				this.txtExpression.MouseMove -= txtExpression_MouseMove;

				if (this._ContextToolTip != null) this._ContextToolTip.Dispose();
				this._ContextToolTip = null;
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Size, back color and padding are set before the children are built, and the
		/// right-anchored buttons keep their offsets from this 300-pixel width.
		/// </summary>
		public TreeNavBar()
		{
			this.Size = new Size(300, 24);

			this.BorderStyle = BorderStyle.None;
			this.BackColor = SystemColors.Window;
			this.Padding = new Padding(1);

			this.InitializeToolBar();
		}
		#endregion
	}
}
