/*
 * Hosts an ActiveX date and time picker in a Windows Forms AxHost so it can sit on a form and be
 * driven from managed code. AxHost creates the COM object through CreateInstanceCore.
 * AttachInterfaces then stores its dispatch interface in ocx, and every property and method
 * forwards to that field. CreateSink connects an event multicaster to the control's event
 * connection point, and DetachSink drops that connection; the internal RaiseOn methods raise the
 * matching managed events. Most members throw InvalidActiveXStateException while ocx is null, but
 * Enabled and Font fall back to the base Control values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace AxXtremeSuiteControls
{

	/// <summary>
	/// The Clsid attribute carries the same class id that the constructor passes to AxHost, so the
	/// two strings must stay identical.
	/// </summary>
	[DefaultProperty("Value")]
	[DefaultEvent("Change")]
	[DesignTimeVisible(true)]
	[DesignerCategory("Generic")]
	[DebuggerStepThrough()]
	[AxHost.Clsid("{c0de1910-40d2-42f1-aad8-2ee2cab54c6e}")]
	public class AxDateTimePicker : System.Windows.Forms.AxHost
	{

		/// <summary>
		/// Stays null until AttachInterfaces succeeds; every null check below guards against using
		/// the control before then.
		/// </summary>
		private XtremeSuiteControls._DDateTimePicker ocx = null;

		/// <summary>
		/// Built in CreateSink and handed to the connection point as the object that receives the
		/// control's COM events.
		/// </summary>
		private AxDateTimePickerEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Set only when CreateSink connects. If that failed, the Disconnect call in DetachSink
		/// throws and its catch swallows the exception.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;
	
		/// <summary>
		/// AxHost uses this class id string to create the underlying COM object.
		/// </summary>
		public AxDateTimePicker() : 
				base("c0de1910-40d2-42f1-aad8-2ee2cab54c6e")
		{
			// Registers AboutBox with AxHost so the host can offer the control's About box; that
			// call throws if the control is not yet created.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		/// <summary>
		/// Routes creation through AxSuiteControls.CreateComObject instead of AxHost's default
		/// path, passing the class id unchanged.
		/// </summary>
		protected override object CreateInstanceCore(System.Guid clsid)
		{
			return AxSuiteControls.CreateComObject(clsid);
		}

		/// <summary>
		/// Dispatch id 0 makes Value the control's default member; its type is object, so callers
		/// must cast what the COM side returns.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(0)]
		public virtual object Value
		{
			get
			{
				// Same guard as in the other forwarding members: a read before the COM object is
				// attached throws instead of dereferencing null.
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Value", AxHost.ActiveXInvokeKind.PropertyGet);

				object value = ocx.Value;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Value", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Value = value;

			}
		}

		/// <summary>
		/// Dispatch id -514 is the standard OLE Enabled property. The getter asks the COM control
		/// only when PropsValid reports its properties as usable, otherwise it reports the base
		/// value.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-514)]
		public override bool Enabled
		{
			get
			{
			    if (ocx != null && this.PropsValid())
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
			    // The base value is written first, so before the control exists the setting is
			    // still kept by the Control base class; the COM control is updated only once ocx
			    // is set.
			    base.Enabled = value;
    		    if (ocx != null) ocx.Enabled = value;
			}
		}

		/// <summary>
		/// Dispatch id -515 is the standard OLE window handle property; Browsable(false) keeps it
		/// out of the property grid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-515)]
		[ComAliasName("System.Int32")]
		public virtual int hWnd
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);

				int value = ocx.hWnd;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.hWnd = value;
			}
		}

		/// <summary>
		/// Dispatch id -512 is the standard OLE Font property, so values are converted between
		/// System.Drawing.Font and the OLE font interface by AxHost helpers.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-512)]
		[ComAliasName("stdole.StdFont")]
		public override System.Drawing.Font Font
		{
			get
			{
			    if (ocx != null && this.PropsValid())
                {
		            // Converts the control's OLE font into a managed Font on every read, so two
		            // reads can return different Font objects.
		            return AxHost.GetFontFromIFont(ocx.Font);
                }
                else
                {
                    return base.Font;
                }
            }
		    set
		    {
			    base.Font = value;
			    // The cast is needed because the interop interface declares its Font as
			    // stdole.StdFont rather than the general font interface that the helper returns.
			    if (ocx != null) ocx.Font = (stdole.StdFont)AxHost.GetIFontFromFont(value);
		    }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual bool CheckBox
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("CheckBox", AxHost.ActiveXInvokeKind.PropertyGet);

				bool value = ocx.CheckBox;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("CheckBox", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.CheckBox = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual string CustomFormat
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("CustomFormat", AxHost.ActiveXInvokeKind.PropertyGet);

				string value = ocx.CustomFormat;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("CustomFormat", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.CustomFormat = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual XtremeSuiteControls.DateTimeFormat Format
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Format", AxHost.ActiveXInvokeKind.PropertyGet);

				XtremeSuiteControls.DateTimeFormat value = ocx.Format;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Format", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Format = value;

			}
		}

		/// <summary>
		/// MaxDate and MinDate forward a DateTime, which COM interop marshals as an OLE date.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(4)]
		public virtual DateTime MaxDate
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("MaxDate", AxHost.ActiveXInvokeKind.PropertyGet);

				DateTime value = ocx.MaxDate;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("MaxDate", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.MaxDate = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(5)]
		public virtual DateTime MinDate
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("MinDate", AxHost.ActiveXInvokeKind.PropertyGet);

				DateTime value = ocx.MinDate;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("MinDate", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.MinDate = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(6)]
		public virtual bool UpDown
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("UpDown", AxHost.ActiveXInvokeKind.PropertyGet);

				bool value = ocx.UpDown;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("UpDown", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.UpDown = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(7)]
		public virtual int Year
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Year", AxHost.ActiveXInvokeKind.PropertyGet);

				int value = ocx.Year;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Year", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Year = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(8)]
		public virtual int Month
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Month", AxHost.ActiveXInvokeKind.PropertyGet);

				int value = ocx.Month;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Month", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Month = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(9)]
		public virtual int Day
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Day", AxHost.ActiveXInvokeKind.PropertyGet);

				int value = ocx.Day;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Day", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Day = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10)]
		public virtual int Hour
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Hour", AxHost.ActiveXInvokeKind.PropertyGet);

				int value = ocx.Hour;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Hour", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Hour = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(11)]
		public virtual int Minute
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Minute", AxHost.ActiveXInvokeKind.PropertyGet);

				int value = ocx.Minute;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Minute", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Minute = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(12)]
		public virtual int Second
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Second", AxHost.ActiveXInvokeKind.PropertyGet);

				int value = ocx.Second;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("Second", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Second = value;

			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(70)]
		public virtual string ControlToolTip
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("ControlToolTip", AxHost.ActiveXInvokeKind.PropertyGet);

				string value = ocx.ControlToolTip;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("ControlToolTip", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.ControlToolTip = value;

			}
		}

		/// <summary>
		/// Its dispatch id sits in a separate numeric range from the control's own ids 1 to 12 and
		/// 70 to 71.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10002000)]
		public virtual bool ReCreateReparented
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);

				bool value = ocx.ReCreateReparented;
				return value;
			}
			set
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.ReCreateReparented = value;

			}
		}

		/// <summary>
		/// Read-only and hidden from the property grid; the getter returns the COM control's
		/// tooltip context object as is.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(71)]
		public virtual XtremeSuiteControls.ToolTipContext ToolTipContext
		{
			get
			{
				if (ocx == null) 
					throw new AxHost.InvalidActiveXStateException("ToolTipContext", AxHost.ActiveXInvokeKind.PropertyGet);

				XtremeSuiteControls.ToolTipContext value = ocx.ToolTipContext;
				return value;
			}
		}




		/// <summary>
		/// Change is also the designer's default event, as declared by DefaultEvent on the class.
		/// </summary>
		public event System.EventHandler Change;
		public event System.EventHandler DropDown;
		public event System.EventHandler CloseUp;
		/// <summary>
		/// Named KeyDownEvent so it does not hide the inherited Control.KeyDown event, and it
		/// carries the COM event's own argument type.
		/// </summary>
		public event _DDateTimePickerEvents_KeyDownEventHandler KeyDownEvent;
		public event System.EventHandler DblClick;
		public event System.EventHandler ReCreated;


		/// <summary>
		/// Unlike the property setters, this throws only after checking that ocx is set, via the
		/// else branch.
		/// </summary>
		public virtual void AboutBox()
		{
		    if (ocx != null)
			    ocx.AboutBox();
            else
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
		}



		/// <summary>
		/// If building the multicaster or connecting to the connection point throws, the exception
		/// is swallowed. The control then works, but COM events do not reach the managed events.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				this.eventMulticaster = new AxDateTimePickerEventMulticaster(this);
				// Advises the multicaster on the connection point for the _DDateTimePickerEvents
				// interface of the object held in ocx, so this relies on ocx having been set
				// first.
				cookie = new AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeSuiteControls._DDateTimePickerEvents));
			}
			catch(Exception ) 
			{
			}
		}

		/// <summary>
		/// Releases the event connection made in CreateSink, and ignores any exception, including
		/// the one thrown when cookie was never set.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch(Exception ) 
			{
			}
		}

		/// <summary>
		/// Casts the object from GetOcx to the control's dispatch interface. If the cast throws,
		/// ocx stays null and the forwarding members report InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = (XtremeSuiteControls._DDateTimePicker)this.GetOcx();
			}
			catch(Exception ) 
			{
			}
		}

		/// <summary>
		/// Each RaiseOn method checks for subscribers before invoking, so no exception occurs when
		/// nobody has subscribed; sender and arguments pass through unchanged.
		/// </summary>
		internal void RaiseOnChange(object sender, EventArgs e)
		{
			if (Change != null)
				Change(sender, e);
		}
		internal void RaiseOnDropDown(object sender, EventArgs e)
		{
			if (DropDown != null)
				DropDown(sender, e);
		}
		internal void RaiseOnCloseUp(object sender, EventArgs e)
		{
			if (CloseUp != null)
				CloseUp(sender, e);
		}
		/// <summary>
		/// Passes the COM key event's own argument object through rather than converting it to a
		/// Windows Forms KeyEventArgs.
		/// </summary>
		internal void RaiseOnKeyDownEvent(object sender, _DDateTimePickerEvents_KeyDownEvent e)
		{
			if (KeyDownEvent != null)
				KeyDownEvent(sender, e);
		}
		internal void RaiseOnDblClick(object sender, EventArgs e)
		{
			if (DblClick != null)
				DblClick(sender, e);
		}
		internal void RaiseOnReCreated(object sender, EventArgs e)
		{
			if (ReCreated != null)
				ReCreated(sender, e);
		}
	}
}
