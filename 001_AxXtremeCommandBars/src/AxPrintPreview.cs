/*
 * Hosts the print preview ActiveX control in a Windows Forms AxHost. Its properties and
 * ShowPrintDialog forward to the typed _DPrintPreview interface held in ocx. COM events come back
 * through AxPrintPreviewEventMulticaster, which CreateSink connects and whose methods call the
 * internal Raise methods that fire PrintClick and CloseClick. AxHost runs AttachInterfaces before
 * any member can reach the control. Every property and ShowPrintDialog throws
 * InvalidActiveXStateException while ocx is null.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace AxXtremeCommandBars
{
	/// <summary>Wrapper of the command bars' print preview control (shows an IPrintView, with its own tool bar).</summary>
	[DefaultEvent("PrintClick"), DesignTimeVisible(true), DebuggerStepThrough(), DesignerCategory("Generic"), AxHost.Clsid("{c0de1910-dd66-4a65-9e8f-d81eed1ce8d0}")]
	public class AxPrintPreview : AxHost
	{
#pragma warning disable 109
		/// <summary>
		/// AxHost calls this to create the COM object for the class id, and the work is handed to
		/// AxCommandBars.CreateComObject instead of the default AxHost path.
		/// </summary>
		protected override object CreateInstanceCore(Guid clsid)
		{
			return AxCommandBars.CreateComObject(clsid);
		}
#pragma warning restore 109

		/// <summary>
		/// The string passed to AxHost is the same class id as in the Clsid attribute, so both must
		/// be changed together.
		/// </summary>
		public AxPrintPreview()
			: base("c0de1910-dd66-4a65-9e8f-d81eed1ce8d0")
		{
		}

		public event EventHandler PrintClick;
		public event EventHandler CloseClick;

		[DispId(419)]
		public virtual XtremeCommandBars.XTPVisualTheme VisualTheme
		{
			get
			{
				// ocx stays null until AttachInterfaces has run and its cast has succeeded, so
				// early use throws this exception instead of a NullReferenceException.
				if (ocx == null)
					throw new InvalidActiveXStateException("VisualTheme", ActiveXInvokeKind.PropertyGet);
				return ocx.VisualTheme;
			}
			set
			{
				if (ocx == null)
					throw new InvalidActiveXStateException("VisualTheme", ActiveXInvokeKind.PropertySet);
				ocx.VisualTheme = value;
			}
		}

		[DispId(420)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeCommandBars.CommandBar ToolBar
		{
			get
			{
				if (ocx == null)
					throw new InvalidActiveXStateException("ToolBar", ActiveXInvokeKind.PropertyGet);
				return ocx.ToolBar;
			}
		}

		[DispId(421)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeCommandBars.IPrintView PrintView
		{
			get
			{
				if (ocx == null)
					throw new InvalidActiveXStateException("PrintView", ActiveXInvokeKind.PropertyGet);
				return ocx.PrintView;
			}
			set
			{
				if (ocx == null)
					throw new InvalidActiveXStateException("PrintView", ActiveXInvokeKind.PropertySet);
				ocx.PrintView = value;
			}
		}

		/// <summary>Shows the printer dialog and prints the view (the preview's tool bar has its own Print button).</summary>
		[Obsolete("The preview's Print button raises PrintClick; call this from its handler only.")]
		public virtual void ShowPrintDialog()
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("ShowPrintDialog", ActiveXInvokeKind.MethodInvoke);
			ocx.ShowPrintDialog();
		}

		/// <summary>
		/// Both Raise methods use ?. so an event with no subscribers is skipped.
		/// </summary>
		internal void RaiseOnPrintClick(object sender, EventArgs e) => PrintClick?.Invoke(sender, e);

		internal void RaiseOnCloseClick(object sender, EventArgs e) => CloseClick?.Invoke(sender, e);

		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxPrintPreviewEventMulticaster(this);
				// ConnectionPointCookie advises the sink on the _DPrintPreviewEvents connection
				// point, and the cookie is kept so that DetachSink can disconnect it.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeCommandBars._DPrintPreviewEvents));
			}
			catch (Exception)
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				// If the object does not implement _DPrintPreview, the cast fails and ocx stays
				// null, so later member calls throw InvalidActiveXStateException.
				ocx = (XtremeCommandBars._DPrintPreview)GetOcx();
			}
			catch (Exception)
			{
			}
		}

		private AxPrintPreviewEventMulticaster eventMulticaster;
		private XtremeCommandBars._DPrintPreview ocx = null;
		private ConnectionPointCookie cookie;
	}

	[ClassInterface(ClassInterfaceType.None)]
	public class AxPrintPreviewEventMulticaster : XtremeCommandBars._DPrintPreviewEvents
	{
		private readonly AxPrintPreview parent;

		public AxPrintPreviewEventMulticaster(AxPrintPreview parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Both sink methods pass the parent as sender with EventArgs.Empty, because the COM events
		/// carry no arguments.
		/// </summary>
		public virtual void PrintClick() => parent.RaiseOnPrintClick(parent, EventArgs.Empty);

		public virtual void CloseClick() => parent.RaiseOnCloseClick(parent, EventArgs.Empty);
	}
}
