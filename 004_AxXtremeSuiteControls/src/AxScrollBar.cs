/*
 * Hosts a COM scroll-bar control in Windows Forms by deriving from AxHost. AxHost creates the COM
 * object through CreateInstanceCore, caches its interface through AttachInterfaces and connects
 * events through CreateSink. Every property and AboutBox forward to that cached ocx interface.
 * While ocx is null they throw InvalidActiveXStateException, except Enabled, which falls back to
 * the base control. Events come back through a sink object built around this instance and
 * connected on the _DScrollBarEvents connection point. The internal Raise methods then fire
 * Change, Scroll and ReCreated.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AxXtremeSuiteControls
{
	/// <summary>
	/// The CLSID in this attribute and the string passed to the base constructor name the same COM
	/// class, so they must change together. The default property is _Value, the member carrying
	/// DispId 0.
	/// </summary>
	[DebuggerStepThrough()]
	[DesignTimeVisible(true)]
	[AxHost.ClsidAttribute("{c0de1910-53a3-4b3e-bff4-44dffba03997}")]
	[DefaultProperty("_Value")]
	[DesignerCategory("Generic")]
	[DefaultEvent("Change")]
	public class AxScrollBar : AxHost
	{
		/// <summary>
		/// Assigned only in AttachInterfaces. Null means the COM control is not created or did not
		/// cast to _DScrollBarEvents' control interface, and every forwarding member tests for
		/// that.
		/// </summary>
		private XtremeSuiteControls._DScrollBar ocx = null;
		/// <summary>
		/// Both fields are filled by CreateSink. The multicaster is held for as long as the
		/// connection lasts, and the cookie is what DetachSink disconnects.
		/// </summary>
		private AxScrollBarEventMulticaster eventMulticaster = null;
		private ConnectionPointCookie cookie = null;

		/// <summary>
		/// The clsid received here is the one handed to the base constructor. Creation is delegated
		/// to AxSuiteControls.CreateComObject, whose result becomes the hosted object.
		/// </summary>
		protected override object CreateInstanceCore(Guid clsid)
		{
			return AxSuiteControls.CreateComObject(clsid);
		}

		public AxScrollBar()
			:base("c0de1910-53a3-4b3e-bff4-44dffba03997")
		{
			// Registers AboutBox with AxHost so that the host's about-box command reaches the COM
			// control's own AboutBox.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		/// <summary>
		/// Prefixed with Ctl because Control already defines AutoSize. It maps to the COM AutoSize
		/// property at DispId 1.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual bool CtlAutoSize
		{
			get
			{
				// Throwing rather than returning a default means a caller using the control before
				// it is created, or after attachment failed, gets a clear error instead of a
				// made-up value.
				if (ocx == null) throw new InvalidActiveXStateException("CtlAutoSize", ActiveXInvokeKind.PropertyGet);
				return ocx.AutoSize;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("CtlAutoSize", ActiveXInvokeKind.PropertySet);
				ocx.AutoSize = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(8)]
		public virtual int Value
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertyGet);
				return ocx.Value;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertySet);
				ocx.Value = value;
			}
		}

		/// <summary>
		/// Reads and writes the same COM object as Value but through a separate member with DispId
		/// 0, the COM default member. The two are not linked in this wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0)]
		public virtual int _Value
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("_Value", ActiveXInvokeKind.PropertyGet);
				return ocx._Value;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("_Value", ActiveXInvokeKind.PropertySet);
				ocx._Value = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual int Max
		{
			get
			{
				// Min, Max, SmallChange and LargeChange are passed through unchecked. Any range
				// rule, such as Min not exceeding Max, is left to the COM control.
				if (ocx == null) throw new InvalidActiveXStateException("Max", ActiveXInvokeKind.PropertyGet);
				return ocx.Max;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Max", ActiveXInvokeKind.PropertySet);
				ocx.Max = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual int Min
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Min", ActiveXInvokeKind.PropertyGet);
				return ocx.Min;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Min", ActiveXInvokeKind.PropertySet);
				ocx.Min = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(4)]
		public virtual int SmallChange
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("SmallChange", ActiveXInvokeKind.PropertyGet);
				return ocx.SmallChange;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("SmallChange", ActiveXInvokeKind.PropertySet);
				ocx.SmallChange = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual int LargeChange
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("LargeChange", ActiveXInvokeKind.PropertyGet);
				return ocx.LargeChange;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("LargeChange", ActiveXInvokeKind.PropertySet);
				ocx.LargeChange = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(6)]
		public virtual XtremeSuiteControls.ScrollBarOrientation Orientation
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Orientation", ActiveXInvokeKind.PropertyGet);
				return ocx.Orientation;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Orientation", ActiveXInvokeKind.PropertySet);
				ocx.Orientation = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(7)]
		public virtual bool UseVisualStyle
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("UseVisualStyle", ActiveXInvokeKind.PropertyGet);
				return ocx.UseVisualStyle;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("UseVisualStyle", ActiveXInvokeKind.PropertySet);
				ocx.UseVisualStyle = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(9)]
		public virtual XtremeSuiteControls.AppearanceStyle Appearance
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertyGet);
				return ocx.Appearance;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Appearance", ActiveXInvokeKind.PropertySet);
				ocx.Appearance = value;
			}
		}

		/// <summary>
		/// Overrides Control.Enabled so the Windows Forms state and the COM state stay in step.
		/// Unlike the other properties, it never throws when ocx is null.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-514)]
		public override bool Enabled
		{
			get
			{
				// The COM value is read only when ocx exists and PropsValid reports AxHost's
				// property state as usable. Otherwise the base value is returned, so the getter
				// works before creation.
				if (ocx != null && PropsValid())
				{
					return ocx.Enabled;
				}
				else
				{
					return base.Enabled;
				}
			}
			set
			{
				// The base value is always set first, so the wrapper keeps the setting even when
				// ocx is null. The COM control is updated only once it is attached.
				base.Enabled = value;
				if (ocx != null)
				{
					ocx.Enabled = value;
				}
			}
		}

		/// <summary>
		/// Hidden from the property grid. ComAliasName marks the COM type as a 32-bit integer, so
		/// the handle is exposed as an int.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-515)]
		[ComAliasName("System.Int32")]
		public virtual int hWnd
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertyGet);
				return ocx.hWnd;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("hWnd", ActiveXInvokeKind.PropertySet);
				ocx.hWnd = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(70)]
		public virtual string ControlToolTip
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("ControlToolTip", ActiveXInvokeKind.PropertyGet);
				return ocx.ControlToolTip;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("ControlToolTip", ActiveXInvokeKind.PropertySet);
				ocx.ControlToolTip = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10002000)]
		public virtual bool ReCreateReparented
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertyGet);
				return ocx.ReCreateReparented;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("ReCreateReparented", ActiveXInvokeKind.PropertySet);
				ocx.ReCreateReparented = value;
			}
		}

		/// <summary>
		/// Read-only. The returned COM object comes straight from the control on each call.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(71)]
		public virtual XtremeSuiteControls.ToolTipContext ToolTipContext
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("ToolTipContext", ActiveXInvokeKind.PropertyGet);
				return ocx.ToolTipContext;
			}
		}

		/// <summary>
		/// Raised only through the internal RaiseOn methods below. Handlers receive whatever sender
		/// and arguments were passed to them.
		/// </summary>
		public event EventHandler Change;
		public event EventHandler Scroll;
		public event EventHandler ReCreated;
		
		public virtual void AboutBox()
		{
			if (ocx == null) throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
			ocx.AboutBox();
		}

		/// <summary>
		/// Reads ocx, so it depends on AttachInterfaces having set it. If construction or the
		/// connection fails, the exception is swallowed: no events arrive, and cookie stays null.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxScrollBarEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeSuiteControls._DScrollBarEvents));
			}
			catch (Exception) {}
		}

		/// <summary>
		/// If CreateSink never produced a cookie, the call fails and the exception is swallowed, so
		/// teardown continues.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception) {}
		}

		/// <summary>
		/// GetOcx returns the COM object AxHost created. If the cast to _DScrollBar throws, ocx
		/// stays null and later member calls report InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (XtremeSuiteControls._DScrollBar)GetOcx();
			}
			catch (Exception) {}
		}

		/// <summary>
		/// The null test skips the call when no handler is subscribed. Sender and arguments are
		/// forwarded unchanged.
		/// </summary>
		internal void RaiseOnChange(object sender, EventArgs e)
		{
			if (Change != null) Change(sender, e);
		}

		internal void RaiseOnScroll(object sender, EventArgs e)
		{
			if (Scroll != null) Scroll(sender, e);
		}

		internal void RaiseOnReCreated(object sender, EventArgs e)
		{
			if (ReCreated != null) ReCreated(sender, e);
		}

	}

}
