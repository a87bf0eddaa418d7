/*
 * Carries one dialog action through an event: an integer action code, a dialog id, two untyped
 * message arguments, and three writable outcome fields (Handled, Cancel, Result) that handlers set
 * and the raiser reads back afterwards. Every constructor chains into the four-argument int
 * overload, with dialog id defaulting to 0 and both parameters to null.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Diagnostics;

#endregion

namespace Ixbetia.WinACL {
	[DebuggerStepThrough()] public class DialogActionEventArgs : EventArgs {
		#region Constructors (12)

		public DialogActionEventArgs(DialogAction action): this(0, action, null, null) { }

		public DialogActionEventArgs(int dialogId, DialogAction action) : this(dialogId, action, null, null) { }

		public DialogActionEventArgs(DialogAction action, object wParam): this(0, action, wParam, null) { }

		public DialogActionEventArgs(int dialogId, DialogAction action, object wParam) : this(dialogId, action, wParam, null) { }

		/// <summary>
		/// The enum is converted to its underlying integer here, so only ActionId is stored and
		/// Action recovers the enum by casting back.
		/// </summary>
		public DialogActionEventArgs(DialogAction action, object wParam, object lParam) : this(0, System.Convert.ToInt32(action), wParam, lParam) { }

		public DialogActionEventArgs(int dialogId, DialogAction action, object wParam, object lParam) : this(dialogId, System.Convert.ToInt32(action), wParam, lParam) { }

		public DialogActionEventArgs(int actionId) : this(0, actionId, null, null) { }

		public DialogActionEventArgs(int dialogId, int actionId) : this(dialogId, actionId, null, null) { }

		public DialogActionEventArgs(int actionId, object wParam) : this(0, actionId, wParam, null) { }

		public DialogActionEventArgs(int dialogId, int actionId, object wParam) : this(dialogId, actionId, wParam, null) { }

		public DialogActionEventArgs(int actionId, object wParam, object lParam) : this(0, actionId, wParam, lParam) { }

		/// <summary>
		/// The only constructor that assigns fields. DialogId and ActionId are fixed from here on,
		/// while WParam and LParam stay writable so handlers can replace them.
		/// </summary>
		public DialogActionEventArgs(int dialogId, int actionId, object wParam, object lParam) { _DialogId = dialogId; _ActionId = actionId; _WParam = wParam; _LParam = lParam; }

		#endregion

		#region Constants and Fields

		private readonly int _DialogId; public int DialogId {
			get { return  _DialogId; }
		}

		private readonly int _ActionId; public int ActionId {
			get { return _ActionId; }
		}
		
		private object _WParam;  public object WParam { 
			set { _WParam = value; } 
			get { return _WParam; } 
		}

		private object _LParam; public object LParam { 
			set { _LParam = value; } 
			get { return _LParam; } 
		}

		/// <summary>
		/// Handled, Cancel and Result start as false, false and DialogResult.None, and only
		/// handlers change them.
		/// </summary>
		private bool _Handled; public bool Handled { 
			set { _Handled = value; } 
			get { return _Handled; }
		}

		private bool _Cancel; public bool Cancel { 
			set { _Cancel = value; } 
			get { return _Cancel; }
		}

		private DialogResult _Result; public DialogResult Result { 
			set { _Result = value; } 
			get { return _Result; }
		}
		#endregion
		
		/// <summary>
		/// Any stored integer casts without error: a code with no matching DialogAction member
		/// comes back as an unnamed numeric enum value.
		/// </summary>
		public DialogAction Action { get { return (DialogAction) _ActionId; } }
	}
}
