using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Ixbetia.WinAGL
{
	/// <summary>
	/// A message seen by a Hook; setting Cancel keeps it from the window.
	/// </summary>
	public class HookMessageEventArgs : EventArgs
	{
		public Message Message { get; }
		public bool Cancel { get; set; }

		public HookMessageEventArgs(Message message)
		{
			Message = message;
		}
	}

	/// <summary>
	/// Subclasses an existing window and raises OnMessage for every message it receives before
	/// the window does.
	/// </summary>
	[DebuggerStepThrough]
	public class Hook : NativeWindow
	{
		public event EventHandler<HookMessageEventArgs> OnMessage;

		public bool Hooked { get { return Handle != IntPtr.Zero; } }

		/// <summary>
		/// Attaching to another window releases the previous one first; a zero handle only
		/// detaches.
		/// </summary>
		public void Attach(IntPtr handle)
		{
			Detach();
			if (handle != IntPtr.Zero)
				AssignHandle(handle);
		}

		public void Attach(int hWnd)
		{
			Attach(new IntPtr(hWnd));
		}

		public void Detach()
		{
			if (Handle != IntPtr.Zero)
				ReleaseHandle();
		}

		protected override void WndProc(ref Message m)
		{
			var handler = OnMessage;
			if (handler != null)
			{
				var e = new HookMessageEventArgs(m);
				handler(this, e);
				if (e.Cancel)
					return;
			}
			base.WndProc(ref m);
		}
	}
}
