/*
 * Hosts an ActiveX image manager control in Windows Forms, creating it from the class id passed to
 * the base constructor through the shared factory on AxCommandBars. After the host attaches
 * interfaces, the ocx field holds the control's dispatch interface. The Icons property and both
 * methods forward to it, and each throws InvalidActiveXStateException while ocx is null.
 * CreateSink connects an event multicaster to the control's event interface and keeps the cookie,
 * so that DetachSink can later disconnect it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace AxXtremeCommandBars
{
	[DesignTimeVisible(true), DebuggerStepThrough(), DesignerCategory("Generic"), AxHost.Clsid("{c0de1910-3949-47b3-b687-85e8dda2aedb}")]
	public class AxImageManager : AxHost
	{

		#region Constructors

#pragma warning disable 109
		protected override object CreateInstanceCore(Guid clsid)
		{
			return AxCommandBars.CreateComObject(clsid);
		}
#pragma warning restore 109

		public AxImageManager()
			: base("c0de1910-3949-47b3-b687-85e8dda2aedb")
		{
			// Routes the host's about-box request to the control's own about box.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}
#endregion

#region Interface Methods
		[DispId(1)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeCommandBars.ImageManagerIcons Icons
		{
			get
			{
				if (ocx == null)
					throw new InvalidActiveXStateException("Icons", ActiveXInvokeKind.PropertyGet);
				return ocx.Icons;
			}
			set
			{
				if (ocx == null)
					throw new InvalidActiveXStateException("Icons", ActiveXInvokeKind.PropertySet);
				ocx.Icons = value;
			}
		}
		public virtual bool IsAlphaIconsSupported()
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("IsAlphaIconsSupported", ActiveXInvokeKind.MethodInvoke);
			bool retVal = ocx.IsAlphaIconsSupported();
			return retVal;
		}
		public virtual void AboutBox()
		{
			if (ocx == null)
				throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
			ocx.AboutBox();
		}

#endregion

#region  Event Support 
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxImageManagerEventMulticaster(this);
				// The cookie ties the control's event source to the multicaster; without it,
				// control events never reach this object.
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeCommandBars._DImageManagerEvents));
			}
			catch (Exception ex)
			{
			}
		}

		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception ex)
			{
			}
		}

		protected override void AttachInterfaces()
		{
			try
			{
				// If the cast fails, ocx stays null, so every member then throws.
				ocx = (XtremeCommandBars._DImageManager)GetOcx();
			}
			catch (Exception ex)
			{
			}
		}

		private AxImageManagerEventMulticaster eventMulticaster;
		private XtremeCommandBars._DImageManager ocx = null;
		private ConnectionPointCookie cookie;

#endregion

	}
}
