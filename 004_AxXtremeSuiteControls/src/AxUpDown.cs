/*
 * Hosts a COM up-down control in Windows Forms as an AxHost subclass. AxHost builds the COM object
 * through CreateInstanceCore, then AttachInterfaces casts it to _DUpDown and stores it in ocx,
 * which every property and AboutBox forward to. CreateSink connects a sink object, constructed
 * with this instance, to the _DUpDownEvents connection point, and DetachSink breaks that link
 * through the saved cookie. The internal Raise methods fire UpClick, DownClick, Change and
 * ReCreated to subscribers. Members other than Enabled throw InvalidActiveXStateException whenever
 * ocx is null.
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
	/// The GUID in ClsidAttribute must equal the string passed to the base constructor. Value is
	/// the default property and also carries DispId 0, the COM default member. UpClick is the event
	/// a designer opens by default.
	/// </summary>
	[DebuggerStepThrough()]
	[DesignTimeVisible(true)]
	[AxHost.ClsidAttribute("{c0de1910-0499-429c-8faf-12ac08e801be}")]
	[DefaultProperty("Value")]
	[DesignerCategory("Generic")]
	[DefaultEvent("UpClick")]
	public class AxUpDown : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds. Members check it before each call, so
		/// nothing reaches a missing COM object.
		/// </summary>
		private XtremeSuiteControls._DUpDown ocx = null;
		/// <summary>
		/// Held together so the sink outlives CreateSink and DetachSink can later disconnect
		/// through the cookie.
		/// </summary>
		private AxUpDownEventMulticaster eventMulticaster = null;
		private ConnectionPointCookie cookie = null;

		/// <summary>
		/// Delegates creation to AxSuiteControls.CreateComObject using the CLSID given to the base
		/// constructor.
		/// </summary>
		protected override object CreateInstanceCore(Guid clsid)
		{
			return AxSuiteControls.CreateComObject(clsid);
		}

		public AxUpDown()
			:base("c0de1910-0499-429c-8faf-12ac08e801be")
		{
			// Lets AxHost's about-box command call this wrapper's AboutBox, which forwards to the
			// COM control.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0)]
		public virtual int Value
		{
			get
			{
				// Throws when the COM control is not attached, so a read before creation fails
				// loudly instead of returning 0.
				if (ocx == null) throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertyGet);
				return ocx.Value;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Value", ActiveXInvokeKind.PropertySet);
				// Passed through unchanged. Whether a value outside Min..Max is clamped or
				// rejected is up to the COM control.
				ocx.Value = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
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
		[DispId(2)]
		public virtual int Max
		{
			get
			{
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
		public virtual int Increment
		{
			get
			{
				// Forwarded as-is, including zero or negative values, which this wrapper never
				// inspects.
				if (ocx == null) throw new InvalidActiveXStateException("Increment", ActiveXInvokeKind.PropertyGet);
				return ocx.Increment;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Increment", ActiveXInvokeKind.PropertySet);
				ocx.Increment = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual XtremeSuiteControls.UpDownOrientation Orientation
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
		[DispId(6)]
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
		[DispId(11)]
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
		/// Overrides Control.Enabled. It is the only property that works without a COM object,
		/// falling back to the base state.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-514)]
		public override bool Enabled
		{
			get
			{
				// The COM value is trusted only when ocx exists and PropsValid confirms AxHost's
				// property state. Before that, base.Enabled is reported.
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
				// The base state is updated unconditionally and first, so a value set before
				// attachment is still kept by the wrapper. The COM control receives it only when
				// ocx is present.
				base.Enabled = value;
				if (ocx != null)
				{
					ocx.Enabled = value;
				}
			}
		}

		/// <summary>
		/// AutoBuddy, BuddyControl, BuddyProperty and SyncBuddy are plain pass-throughs. The two
		/// string members accept any text, including null or empty, without validation here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(7)]
		public virtual bool AutoBuddy
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("AutoBuddy", ActiveXInvokeKind.PropertyGet);
				return ocx.AutoBuddy;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("AutoBuddy", ActiveXInvokeKind.PropertySet);
				ocx.AutoBuddy = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(8)]
		public virtual string BuddyControl
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("BuddyControl", ActiveXInvokeKind.PropertyGet);
				return ocx.BuddyControl;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("BuddyControl", ActiveXInvokeKind.PropertySet);
				ocx.BuddyControl = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(9)]
		public virtual string BuddyProperty
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("BuddyProperty", ActiveXInvokeKind.PropertyGet);
				return ocx.BuddyProperty;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("BuddyProperty", ActiveXInvokeKind.PropertySet);
				ocx.BuddyProperty = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(4)]
		public virtual bool SyncBuddy
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("SyncBuddy", ActiveXInvokeKind.PropertyGet);
				return ocx.SyncBuddy;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("SyncBuddy", ActiveXInvokeKind.PropertySet);
				ocx.SyncBuddy = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10)]
		public virtual XtremeSuiteControls.UpDownAlignment Alignment
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Alignment", ActiveXInvokeKind.PropertyGet);
				return ocx.Alignment;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Alignment", ActiveXInvokeKind.PropertySet);
				ocx.Alignment = value;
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
		/// Exposes the COM object returned by the control. There is no setter, and it is hidden
		/// from the property grid.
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
		/// Each event fires only through its matching RaiseOn method. A null delegate means no
		/// handlers, and the call is then skipped.
		/// </summary>
		public event EventHandler UpClick;
		public event EventHandler DownClick;
		public event EventHandler Change;
		public event EventHandler ReCreated;
		
		public virtual void AboutBox()
		{
			if (ocx == null) throw new InvalidActiveXStateException("AboutBox", ActiveXInvokeKind.MethodInvoke);
			ocx.AboutBox();
		}

		/// <summary>
		/// Uses ocx, so it only connects after AttachInterfaces has stored the interface. Any
		/// failure is swallowed, leaving events silent and cookie null.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxUpDownEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(XtremeSuiteControls._DUpDownEvents));
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Disconnects the sink stored by CreateSink. An exception, including the one from a null
		/// cookie, is caught so that host teardown proceeds.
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
		/// A failed cast or GetOcx call is swallowed. ocx then stays null, and every guarded member
		/// throws InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (XtremeSuiteControls._DUpDown)GetOcx();
			}
			catch (Exception) {}
		}

		/// <summary>
		/// Forwards sender and arguments unchanged to UpClick subscribers. With none subscribed,
		/// nothing happens.
		/// </summary>
		internal void RaiseOnUpClick(object sender, EventArgs e)
		{
			if (UpClick != null) UpClick(sender, e);
		}

		internal void RaiseOnDownClick(object sender, EventArgs e)
		{
			if (DownClick != null) DownClick(sender, e);
		}

		internal void RaiseOnChange(object sender, EventArgs e)
		{
			if (Change != null) Change(sender, e);
		}

		internal void RaiseOnReCreated(object sender, EventArgs e)
		{
			if (ReCreated != null) ReCreated(sender, e);
		}

	}

}
