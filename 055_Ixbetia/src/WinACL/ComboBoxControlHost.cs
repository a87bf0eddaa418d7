using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
	public enum WindowsMessages
	{
		WM_KEYDOWN = 0x0100,
		WM_KEYUP = 0x0101,
		WM_LBUTTONDOWN = 0x0201,
		WM_LBUTTONUP = 0x0202,
		WM_LBUTTONDBLCLK = 0x0203,
		CB_SHOWDROPDOWN = 0x014F,
	}

	public enum VirtualKeys
	{
		VK_RETURN = 0x0D,
		VK_ESCAPE = 0x1B,
		VK_DOWN = 0x28,
		F4 = 0x73,
	}

	[Flags]
	public enum WindowStyles : long
	{
		WS_BORDER = 0x00800000,
	}

	[Flags]
	public enum ExtendedWindowStyles : long
	{
		WS_EX_CLIENTEDGE = 0x00000200,
		WS_EX_CONTROLPARENT = 0x00010000,
	}

	/// <summary>
	/// A combo box whose drop-down shows a hosted control (Control) in a popup instead of the
	/// native list. The popup is sized by CalcMinimumSize and CalcMaximumSize and opens on a
	/// click, F4 or Alt+Down.
	/// </summary>
	[DebuggerStepThrough]
	public abstract class ComboBoxControlHost : ComboBox
	{
		Control _Control;
		PopupContainer _Popup;
		ToolStripControlHost _Host;
		DateTime _LastClosed = DateTime.MinValue;

		/// <summary>
		/// Tab in the popup closes it and moves to the next control.
		/// </summary>
		[DefaultValue(false)]
		public bool NavigateOnTab { get; set; }
		[DefaultValue(false)]
		public bool Resizable { get; set; }
		[DefaultValue(false)]
		public bool Moveable { get; set; }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control Control
		{
			get { return _Control; }
			set
			{
				if (_Control == value)
					return;
				HideDropDown();
				DisposePopup();
				_Control = value;
			}
		}

		[Browsable(false)]
		public bool IsShown => _Popup != null && _Popup.Visible;

		/// <summary>
		/// Gives the focus to the hosted control when the popup opens.
		/// </summary>
		public virtual void SelectChild() => _Control?.Select();

		public virtual void FocusChild() => _Control?.Focus();

		public void ShowDropDown()
		{
			if (_Control == null || IsShown)
				return;
			if (_Popup == null)
			{
				_Host = CreateControlHost();
				_Popup = new PopupContainer(this);
				_Popup.Items.Add(_Host);
			}
			var size = RecalcSize();
			_Host.Size = size;
			_Popup.Size = size;
			_Popup.Show(this, new Point(0, Height));
			if (IsShown)
				SelectChild();
		}

		public void HideDropDown()
		{
			if (IsShown)
				_Popup.Close(ToolStripDropDownCloseReason.CloseCalled);
		}

		/// <summary>
		/// Size of the popup: at least CalcMinimumSize, and no more than CalcMaximumSize where
		/// that is not empty.
		/// </summary>
		protected virtual Size RecalcSize()
		{
			var size = CalcMinimumSize();
			var max = CalcMaximumSize();
			if (max.Width > 0) size.Width = Math.Min(size.Width, max.Width);
			if (max.Height > 0) size.Height = Math.Min(size.Height, max.Height);
			return size;
		}

		protected virtual Size CalcMinimumSize() => new Size(Math.Max(DropDownWidth, Width), DropDownHeight);
		protected virtual Size CalcMaximumSize() => Size.Empty;

		protected virtual ToolStripControlHost CreateControlHost() => PopupContainer.CreateControlHost(this, _Control);

		/// <summary>
		/// Raised by the popup before it opens; raises DropDown.
		/// </summary>
		protected internal virtual void OnOpening(CancelEventArgs e) => OnDropDown(EventArgs.Empty);

		/// <summary>
		/// Raised by the popup after it closed; raises DropDownClosed.
		/// </summary>
		protected internal virtual void OnClosed(ToolStripDropDownClosedEventArgs e)
		{
			_LastClosed = DateTime.Now;
			OnDropDownClosed(EventArgs.Empty);
		}

		void ToggleDropDown()
		{
			if (IsShown)
				HideDropDown();
			// A click that just closed the popup (it closes on the mouse down outside it) must
			// not open it again at once.
			else if ((DateTime.Now - _LastClosed).TotalMilliseconds > 250)
				ShowDropDown();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4 || (e.Alt && (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)))
			{
				ToggleDropDown();
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}

		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case (int)WindowsMessages.WM_LBUTTONDOWN:
				case (int)WindowsMessages.WM_LBUTTONDBLCLK:
					if (!Focused)
						Focus();
					ToggleDropDown();
					return;
				case (int)WindowsMessages.CB_SHOWDROPDOWN:
					if (m.WParam != IntPtr.Zero)
						ShowDropDown();
					else
						HideDropDown();
					return;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Closes and drops the popup, so the next ShowDropDown builds it again with the current
		/// items and drop-down width.
		/// </summary>
		public void ResetDropDown()
		{
			HideDropDown();
			DisposePopup();
		}

		void DisposePopup()
		{
			if (_Popup == null)
				return;
			// The hosted control is owned by the caller, so it is taken out before disposing.
			if (_Host != null && _Host.Control != null && _Host.Control.Parent != null && _Control != null)
				_Control.Parent?.Controls.Remove(_Control);
			_Popup.Dispose();
			_Popup = null;
			_Host = null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				DisposePopup();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The popup that shows the hosted control under the combo box.
		/// </summary>
		[DebuggerStepThrough]
		protected class PopupContainer : ToolStripDropDown
		{
			readonly ComboBoxControlHost _Owner;

			/// <summary>
			/// Wraps control for the popup, without margins and at a fixed size.
			/// </summary>
			public static ToolStripControlHost CreateControlHost(ComboBoxControlHost owner, Control control)
			{
				return new ToolStripControlHost(control)
				{
					AutoSize = false,
					Margin = Padding.Empty,
					Padding = Padding.Empty,
					Font = owner.Font
				};
			}

			protected override void OnOpening(CancelEventArgs e)
			{
				_Owner.OnOpening(e);
				base.OnOpening(e);
			}

			protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
			{
				base.OnClosed(e);
				_Owner.OnClosed(e);
			}

			public PopupContainer(ComboBoxControlHost owner)
			{
				_Owner = owner;
				AutoSize = false;
				Padding = Padding.Empty;
				Margin = Padding.Empty;
				DropShadowEnabled = false;
			}
		}
	}
}
