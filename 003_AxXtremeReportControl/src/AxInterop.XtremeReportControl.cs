/*
 * Hosts an ActiveX report control inside a Windows Forms AxHost, so .NET code can place it on a
 * form, set its properties, call its methods and receive its events. A static constructor decides
 * how COM objects are created. If the control and manifest files sit beside the interop assembly,
 * creation runs inside a manifest context; otherwise it runs directly. It then tries to register
 * license text on a global settings object. AxHost drives each instance: CreateInstanceCore builds
 * the COM object, AttachInterfaces stores it in ocx, and CreateSink connects an event sink meant
 * to call back into the RaiseOn methods. The wrapped properties and methods forward to ocx and
 * throw InvalidActiveXStateException while ocx is still null; Enabled alone falls back to the host
 * instead.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AxInterop;

namespace AxXtremeReportControl
{
	/// <summary>
	/// The Clsid attribute names the COM class that AxHost instantiates. DefaultEvent makes a
	/// designer double-click wire ColumnClick, and DebuggerStepThrough makes the debugger step over
	/// these forwarding members rather than into them. Almost every property below carries
	/// DesignerSerializationVisibility.Hidden, so the designer writes none of them into generated
	/// initialization code; such values must be set from code once the control is attached.
	/// </summary>
	[DebuggerStepThrough]
	[DesignerCategory("Generic")]
	[AxHost.Clsid("{c0de1910-e1b5-41b0-b19b-81aa676db5d4}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("ColumnClick")]
	public class AxReportControl : AxHost
	{
		/// <summary>
		/// Chosen once in the static constructor and used by every COM creation in this class. It
		/// takes a factory delegate and returns that factory's result, either by calling it
		/// directly or by calling it inside a manifest context. Because it is static, every
		/// instance in the process shares the same choice.
		/// </summary>
		private static readonly Func<Func<object>, object> _Wrapper;

		/// <summary>
		/// The control's dispatch interface, assigned only in AttachInterfaces. It is null until
		/// AxHost has created and attached the instance, and stays null if the cast there fails.
		/// This is why each forwarding member tests it before use.
		/// </summary>
		private XtremeReportControl._DReportControl ocx;

		/// <summary>
		/// Event sink object built over this host in CreateSink and handed to the connection point
		/// there. This field keeps it referenced for as long as the connection is meant to last.
		/// </summary>
		private AxReportControlEventMulticaster eventMulticaster;

		/// <summary>
		/// Connection between ocx and the sink for the _DReportControlEvents interface; DetachSink
		/// disconnects it. It stays null if CreateSink has never connected successfully.
		/// </summary>
		private ConnectionPointCookie cookie;

		/// <summary>
		/// Typed form of CreateComObject. The object is created through the shared wrapper and then
		/// cast to T, so a T that the created object does not implement fails with an
		/// InvalidCastException at the cast, not inside the wrapper.
		/// </summary>
		public static T CreateComObject<T>(Guid guid)
		{
			return (T)CreateComObject(guid);
		}

		/// <summary>
		/// Resolves the class id to a Type with GetTypeFromCLSID and instantiates it with
		/// Activator. Both steps run inside the _Wrapper delegate, so manifest-based activation
		/// applies whenever the static constructor set it up. Used for the license settings object
		/// and, through CreateInstanceCore, for the control itself.
		/// </summary>
		public static object CreateComObject(Guid guid)
		{
			return _Wrapper(() => Activator.CreateInstance(Type.GetTypeFromCLSID(guid)));
		}

		/// <summary>
		/// Runs once, before the first use of the class. _Wrapper must be assigned before anything
		/// calls CreateComObject, because the license step below goes through that delegate. In the
		/// reverse order, the call would invoke a null delegate, and the catch below would silently
		/// skip licensing.
		/// </summary>
		static AxReportControl()
		{
			// Default path: run the factory at once, with no activation context. This remains in
			// force unless both files checked below are found.
			_Wrapper = (function) => function();
			{
				// Files are looked for beside the assembly that defines
				// ReportControlGlobalSettings, not beside the executable or in the current
				// directory. If that assembly is moved without the control files, the direct
				// wrapper stays in place.
				string executingDirectory = Path.GetDirectoryName(typeof(XtremeReportControl.ReportControlGlobalSettings).Assembly.Location);
				// In a 64-bit process IntPtr.Size is 8, and an "x64." segment is inserted right
				// after the common prefix. In a 32-bit process the size is 4 and the segment is
				// empty. The manifest name below is built the same way, so the two names always
				// match the bitness of the running process.
				string ocxFileName = Path.Combine(executingDirectory, "Codejock.ReportControl." + (IntPtr.Size == 8 ? "x64." : String.Empty) + "v19.1.0.ocx");
				string manifestFileName = Path.Combine(executingDirectory, "Codejock.ReportControl." + (IntPtr.Size == 8 ? "x64." : String.Empty) + "v19.1.0.manifest");

				// Both files must exist. If either one is missing, the direct wrapper from above
				// is kept, and Activator resolves the class id through ordinary COM lookup.
				if (File.Exists(ocxFileName) && File.Exists(manifestFileName))
				{
					// The replacement wrapper captures manifestFileName. The path found here is
					// therefore fixed for the life of the process, even if the files on disk
					// change later.
					_Wrapper = (function) =>
					{
						// Carries the factory's result out of the callback. If InitializeManifest
						// returns without calling the callback, this method returns null to its
						// caller.
						object result = null;
						// The assignment happens inside the lambda, so the created object reaches
						// the caller only through the captured local, not through
						// InitializeManifest's own return.
						AxContext.InitializeManifest(manifestFileName, () => result = function());
						return result;
					};
				}
			}

			// Licensing is best effort. Any exception from creating the settings object or
			// assigning the text is swallowed, so a failure here never stops the class from
			// loading, and nothing is logged.
			try
			{
				// The settings object is created through the same wrapper that controls use, so it
				// is activated in the same manifest context whenever that context is available.
				var licenseManager = CreateComObject<XtremeReportControl.ReportControlGlobalSettings>(typeof(XtremeReportControl.ReportControlGlobalSettingsClass).GUID);
				// Assigned inside the static constructor, so it completes before the first
				// instance constructor of this class runs, and therefore before any control
				// created through this class exists.
				licenseManager.License = "Report Control Copyright (c) 1998-2019 Codejock Software\r\nPRODUCT-ID: Codejock.ReportControl.ActiveX.v19.1\r\nVALIDATE-CODE: YOUR-LICENSE-CODE";
			}
			catch { }
		}

		/// <summary>
		/// AxHost calls this to create the underlying COM object. Routing it through
		/// CreateComObject makes the manifest-aware wrapper apply to the control as well.
		/// Exceptions from creation are not caught here and reach AxHost.
		/// </summary>
		protected override object CreateInstanceCore(Guid clsid)
		{
			return CreateComObject(clsid);
		}

		/// <summary>
		/// Hands the CLSID string to AxHost. ocx is still null when this constructor returns,
		/// because only AttachInterfaces assigns it.
		/// </summary>
		public AxReportControl() : base("c0de1910-e1b5-41b0-b19b-81aa676db5d4")
		{
			// Registers AboutBox as the handler AxHost uses for its about box. That method throws
			// InvalidActiveXStateException if it runs before ocx is attached.
			base.SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}

		/// <summary>
		/// Hidden from the property grid and typed as a 32-bit int, as ComAliasName states. Like
		/// most members below, both accessors throw InvalidActiveXStateException, tagged
		/// PropertyGet or PropertySet, while ocx is null, rather than returning a default.
		/// </summary>
		[ComAliasName("System.Int32")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-515)]
		public virtual int hWnd
		{
			get
			{
				// The same null test opens every forwarding accessor and method below. The
				// exception names the member, so a failure report shows which call came too early.
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.hWnd;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.hWnd = value;
			}
		}

		/// <summary>
		/// Overrides Control.Enabled so that the host window and the control stay in step. Unlike
		/// the other properties, it never throws while ocx is null.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(-514)]
		public override bool Enabled
		{
			get
			{
				// The control's own value is read only when ocx is attached and PropsValid returns
				// true. Otherwise the host answers. For example, a form that reads Enabled before
				// the control exists gets base.Enabled.
				if (this.ocx != null && this.PropsValid())
				{
					return this.ocx.Enabled;
				}
				return base.Enabled;
			}
			set
			{
				// The host is updated first and unconditionally. A value set before the control
				// exists is therefore still kept on the base control.
				base.Enabled = value;
				// Forwarded only once attached. Before that, the getter's fallback reports the
				// value stored on the host, so a get right after a set agrees either way.
				if (this.ocx != null)
				{
					this.ocx.Enabled = value;
				}
			}
		}

		/// <summary>
		/// Pass-through in both directions. The wrapper keeps no copy of the value, so a get always
		/// asks the control rather than this object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1)]
		public virtual bool ShowGroupBox
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowGroupBox", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowGroupBox;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowGroupBox", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowGroupBox = value;
			}
		}

		/// <summary>
		/// Because it is designer-hidden, this flag can only be set from code after the control is
		/// attached; setting it earlier throws.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(2)]
		public virtual bool PreviewMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PreviewMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PreviewMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PreviewMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.PreviewMode = value;
			}
		}

		/// <summary>
		/// Read and written on the control at each access. There is no caching and no change
		/// notification in this wrapper, so toggling it raises no .NET event here.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(3)]
		public virtual bool AllowColumnRemove
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnRemove", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowColumnRemove;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnRemove", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowColumnRemove = value;
			}
		}

		/// <summary>
		/// Same forwarding rule. The bool is handed over untouched, and any effect it has on user
		/// interaction is applied by the control, not by this host.
		/// </summary>
		[DispId(4)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AllowColumnReorder
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnReorder", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowColumnReorder;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnReorder", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowColumnReorder = value;
			}
		}

		/// <summary>
		/// Forwarded as is. Nothing in this class reacts to the value, for instance by adjusting
		/// column widths itself.
		/// </summary>
		[DispId(5)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AllowColumnResize
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnResize", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowColumnResize;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnResize", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowColumnResize = value;
			}
		}

		/// <summary>
		/// Stored only on the control. Reading it before attachment throws instead of reporting
		/// false.
		/// </summary>
		[DispId(6)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool MultipleSelection
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MultipleSelection", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MultipleSelection;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MultipleSelection", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MultipleSelection = value;
			}
		}

		/// <summary>
		/// Pass-through bool. Whether changing it needs a later Populate call is up to the control;
		/// the wrapper triggers nothing.
		/// </summary>
		[DispId(7)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowItemsInGroups
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowItemsInGroups", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowItemsInGroups;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowItemsInGroups", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowItemsInGroups = value;
			}
		}

		/// <summary>
		/// Typed with the interop enum. Any integer cast to that enum reaches the control unchecked
		/// by this wrapper.
		/// </summary>
		[DispId(8)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XTPReportBorderStyle BorderStyle
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.BorderStyle;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.BorderStyle = value;
			}
		}

		/// <summary>
		/// Forwarded without checks. The ordering itself is read through the separate read-only
		/// SortOrder property further down.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(9)]
		public virtual bool AllowColumnSort
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnSort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowColumnSort;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowColumnSort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowColumnSort = value;
			}
		}

		/// <summary>
		/// Object-valued and hidden from the property grid. The getter returns the control's object
		/// reference; the setter hands the given reference, null included, straight to the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(10)]
		public virtual XtremeReportControl.FieldChooser FieldChooser
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FieldChooser", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FieldChooser;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FieldChooser", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FieldChooser = value;
			}
		}

		/// <summary>
		/// Forwarded bool with the usual PropertyGet and PropertySet exceptions before attachment.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(11)]
		public virtual bool SkipGroupsFocus
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SkipGroupsFocus", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SkipGroupsFocus;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SkipGroupsFocus", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SkipGroupsFocus = value;
			}
		}

		/// <summary>
		/// Object-valued and not browsable. The reference returned is the control's own; the
		/// wrapper neither copies nor wraps it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(12)]
		public virtual XtremeReportControl.ImageManagerIcons Icons
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Icons;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Icons = value;
			}
		}

		/// <summary>
		/// Returns whatever row object the control reports, without a null check here. The setter
		/// passes the given row straight through, so a row taken from another control instance is
		/// not rejected by this wrapper.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(20)]
		public virtual XtremeReportControl.ReportRow FocusedRow
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusedRow", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FocusedRow;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusedRow", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FocusedRow = value;
			}
		}

		/// <summary>
		/// Plain forwarded flag with no interaction with the other focus members in this class.
		/// </summary>
		[DispId(27)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FocusSubItems
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusSubItems", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FocusSubItems;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusSubItems", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FocusSubItems = value;
			}
		}

		/// <summary>
		/// This flag, EditOnDelayClick and EditOnDoubleClick below are three independent
		/// properties, each with its own dispatch id. Setting one here does not change the others
		/// in this wrapper.
		/// </summary>
		[DispId(28)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool EditOnClick
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EditOnClick", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EditOnClick;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EditOnClick", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.EditOnClick = value;
			}
		}

		/// <summary>
		/// Forwarded flag. Its dispatch id is declared separately from EditOnClick's, so both may
		/// be set at once through this class.
		/// </summary>
		[DispId(142)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool EditOnDelayClick
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EditOnDelayClick", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EditOnDelayClick;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EditOnDelayClick", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.EditOnDelayClick = value;
			}
		}

		[DispId(143)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool EditOnDoubleClick
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EditOnDoubleClick", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EditOnDoubleClick;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EditOnDoubleClick", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.EditOnDoubleClick = value;
			}
		}

		/// <summary>
		/// Forwarded flag. Nothing in this class recomputes column sizes in response.
		/// </summary>
		[DispId(29)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AutoColumnSizing
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoColumnSizing", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AutoColumnSizing;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoColumnSizing", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AutoColumnSizing = value;
			}
		}

		/// <summary>
		/// Forwarded bool with no side effects in the wrapper.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(144)]
		public virtual bool LockExpand
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LockExpand", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.LockExpand;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LockExpand", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.LockExpand = value;
			}
		}

		/// <summary>
		/// Forwarded bool. The header records and rows have their own separate properties further
		/// down.
		/// </summary>
		[DispId(31)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowHeader
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowHeader", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowHeader;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowHeader", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowHeader = value;
			}
		}

		/// <summary>
		/// The string goes across without trimming or a null check. What an empty or null filter
		/// means is decided by the control.
		/// </summary>
		[DispId(33)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string FilterText
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FilterText", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FilterText;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FilterText", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FilterText = value;
			}
		}

		/// <summary>
		/// Object-valued like FocusedRow. The column reference is passed unchecked in both
		/// directions.
		/// </summary>
		[Browsable(false)]
		[DispId(35)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportColumn FocusedColumn
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusedColumn", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FocusedColumn;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FocusedColumn", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FocusedColumn = value;
			}
		}

		/// <summary>
		/// The int is forwarded with no range check here, so negative or too-large indexes reach
		/// the control unchanged.
		/// </summary>
		[DispId(37)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int TopRowIndex
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TopRowIndex", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.TopRowIndex;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TopRowIndex", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.TopRowIndex = value;
			}
		}

		/// <summary>
		/// Forwarded flag, independent of ShowFooterRows and PinFooterRows, which have their own
		/// dispatch ids.
		/// </summary>
		[DispId(42)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowFooter
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowFooter", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowFooter;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowFooter", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowFooter = value;
			}
		}

		/// <summary>
		/// Exposed as CtlRightToLeft while reading and writing the control's RightToLeft. Control
		/// already defines a RightToLeft property of a different type. The exception messages use
		/// the Ctl name.
		/// </summary>
		[DispId(43)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CtlRightToLeft
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlRightToLeft", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RightToLeft;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlRightToLeft", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RightToLeft = value;
			}
		}

		/// <summary>
		/// Forwarded bool, separate from CtlRightToLeft above.
		/// </summary>
		[DispId(44)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool RightToLeftReading
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("RightToLeftReading", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RightToLeftReading;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("RightToLeftReading", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RightToLeftReading = value;
			}
		}

		/// <summary>
		/// int count forwarded without bounds checking. A value larger than the number of columns
		/// is not rejected here.
		/// </summary>
		[DispId(45)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int FreezeColumnsCount
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FreezeColumnsCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FreezeColumnsCount;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FreezeColumnsCount", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FreezeColumnsCount = value;
			}
		}

		/// <summary>
		/// The locale number is passed through as an int; the wrapper does not validate it as a
		/// culture identifier.
		/// </summary>
		[DispId(47)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SortLocale
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortLocale", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SortLocale;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortLocale", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SortLocale = value;
			}
		}

		/// <summary>
		/// Forwarded flag. This class has no Dispose logic of its own that reads it.
		/// </summary>
		[DispId(48)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ReleaseOnDestroy
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReleaseOnDestroy", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ReleaseOnDestroy;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReleaseOnDestroy", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ReleaseOnDestroy = value;
			}
		}

		/// <summary>
		/// Enum pass-through. Drop handling reaches .NET code only through the OLEDragOver and
		/// OLEDragDrop events further down.
		/// </summary>
		[DispId(50)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.OLEDropConstants OLEDropMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OLEDropMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OLEDropMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OLEDropMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.OLEDropMode = value;
			}
		}

		/// <summary>
		/// Forwarded bool with no scrolling logic in the wrapper.
		/// </summary>
		[DispId(55)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FullColumnScrolling
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FullColumnScrolling", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FullColumnScrolling;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FullColumnScrolling", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FullColumnScrolling = value;
			}
		}

		/// <summary>
		/// Forwarded flag. Context-menu clicks reach .NET code only through the control's own
		/// events, such as RowRClick.
		/// </summary>
		[DispId(57)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool SendContextMenuForWholeHeaderArea
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SendContextMenuForWholeHeaderArea", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SendContextMenuForWholeHeaderArea;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SendContextMenuForWholeHeaderArea", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SendContextMenuForWholeHeaderArea = value;
			}
		}

		/// <summary>
		/// This flag and ShowFooterRows below are separate properties. The rows they refer to are
		/// read through HeaderRows and FooterRows.
		/// </summary>
		[DispId(62)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowHeaderRows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowHeaderRows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowHeaderRows;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowHeaderRows", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowHeaderRows = value;
			}
		}

		[DispId(63)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowFooterRows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowFooterRows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowFooterRows;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowFooterRows", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowFooterRows = value;
			}
		}

		/// <summary>
		/// Forwarded flag. Its printed counterpart, PinFooterRowsPrinted, is a separate property
		/// and is not set by this one.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(64)]
		public virtual bool PinFooterRows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PinFooterRows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PinFooterRows;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PinFooterRows", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.PinFooterRows = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(366)]
		public virtual bool PinFooterRowsPrinted
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PinFooterRowsPrinted", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PinFooterRowsPrinted;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PinFooterRowsPrinted", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.PinFooterRowsPrinted = value;
			}
		}

		/// <summary>
		/// Global edit flag. The header and footer variants below are distinct properties, and the
		/// wrapper does not keep them in step.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(26)]
		public virtual bool AllowEdit
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowEdit", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowEdit;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowEdit", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowEdit = value;
			}
		}

		/// <summary>
		/// Independent of AllowEdit. Each of the three edit flags is forwarded separately.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(67)]
		public virtual bool HeaderRowsAllowEdit
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowEdit", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HeaderRowsAllowEdit;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowEdit", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HeaderRowsAllowEdit = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(68)]
		public virtual bool FooterRowsAllowEdit
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowEdit", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FooterRowsAllowEdit;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowEdit", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FooterRowsAllowEdit = value;
			}
		}

		/// <summary>
		/// The Access flags for header and footer rows are forwarded one by one, with no combined
		/// setter.
		/// </summary>
		[DispId(78)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HeaderRowsAllowAccess
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowAccess", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HeaderRowsAllowAccess;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowAccess", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HeaderRowsAllowAccess = value;
			}
		}

		[DispId(79)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FooterRowsAllowAccess
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowAccess", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FooterRowsAllowAccess;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowAccess", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FooterRowsAllowAccess = value;
			}
		}

		/// <summary>
		/// This flag and its header and footer variants are three separate pass-throughs. The same
		/// holds for the three AllowSort properties below.
		/// </summary>
		[DispId(170)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AllowGroup
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowGroup", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowGroup;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowGroup", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowGroup = value;
			}
		}

		[DispId(171)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HeaderRowsAllowGroup
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowGroup", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HeaderRowsAllowGroup;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowGroup", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HeaderRowsAllowGroup = value;
			}
		}

		[DispId(172)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FooterRowsAllowGroup
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowGroup", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FooterRowsAllowGroup;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowGroup", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FooterRowsAllowGroup = value;
			}
		}

		/// <summary>
		/// Separate from the older AllowColumnSort property. Both are forwarded independently, and
		/// nothing here reconciles them.
		/// </summary>
		[DispId(173)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AllowSort
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowSort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowSort;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowSort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowSort = value;
			}
		}

		[DispId(174)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HeaderRowsAllowSort
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowSort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HeaderRowsAllowSort;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsAllowSort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HeaderRowsAllowSort = value;
			}
		}

		[DispId(175)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FooterRowsAllowSort
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowSort", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FooterRowsAllowSort;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsAllowSort", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FooterRowsAllowSort = value;
			}
		}

		/// <summary>
		/// Forwarded bool. Related selection flags for header and footer rows follow as their own
		/// properties.
		/// </summary>
		[DispId(70)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool SelectionEnable
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelectionEnable", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SelectionEnable;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelectionEnable", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SelectionEnable = value;
			}
		}

		[DispId(71)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowRowFocus
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowRowFocus", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowRowFocus;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowRowFocus", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowRowFocus = value;
			}
		}

		/// <summary>
		/// Alignment enum passed unchanged. The bitmap itself is supplied through
		/// SetWatermarkBitmap or SetWatermarkBitmapFromFile.
		/// </summary>
		[DispId(80)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XTPReportWatermarkAlignment WatermarkAlignment
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("WatermarkAlignment", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.WatermarkAlignment;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("WatermarkAlignment", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.WatermarkAlignment = value;
			}
		}

		[DispId(81)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HeaderRowsEnableSelection
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsEnableSelection", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HeaderRowsEnableSelection;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRowsEnableSelection", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HeaderRowsEnableSelection = value;
			}
		}

		[DispId(82)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FooterRowsEnableSelection
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsEnableSelection", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FooterRowsEnableSelection;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRowsEnableSelection", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FooterRowsEnableSelection = value;
			}
		}

		/// <summary>
		/// int forwarded unchecked, like FreezeColumnsCount.
		/// </summary>
		[DispId(84)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int DisableReorderColumnsCount
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DisableReorderColumnsCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DisableReorderColumnsCount;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DisableReorderColumnsCount", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DisableReorderColumnsCount = value;
			}
		}

		/// <summary>
		/// Forwarded separately from MultipleSelection. The wrapper does not link the two.
		/// </summary>
		[DispId(85)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool MultiSelectionMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MultiSelectionMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MultiSelectionMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MultiSelectionMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MultiSelectionMode = value;
			}
		}

		/// <summary>
		/// Object reference exchanged with the control, not browsable. It is not created or
		/// disposed by this class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(88)]
		public virtual XtremeReportControl.ReportDataManager DataManager
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DataManager", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DataManager;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DataManager", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DataManager = value;
			}
		}

		/// <summary>
		/// Forwarded flag. The related MarkupContext object is read through its own read-only
		/// property further down.
		/// </summary>
		[DispId(89)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool EnableMarkup
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EnableMarkup;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.EnableMarkup = value;
			}
		}

		/// <summary>
		/// Filter-mode enum forwarded unchanged.
		/// </summary>
		[DispId(91)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XTPReportFilterMode RecordsTreeFilterMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("RecordsTreeFilterMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RecordsTreeFilterMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("RecordsTreeFilterMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RecordsTreeFilterMode = value;
			}
		}

		[DispId(92)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HideColumnAfterGroupBoxDrop
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HideColumnAfterGroupBoxDrop", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HideColumnAfterGroupBoxDrop;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HideColumnAfterGroupBoxDrop", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HideColumnAfterGroupBoxDrop = value;
			}
		}

		[DispId(93)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool PrintGroupRowIcon
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PrintGroupRowIcon", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PrintGroupRowIcon;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PrintGroupRowIcon", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.PrintGroupRowIcon = value;
			}
		}

		[DispId(94)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool InitialSelectionEnable
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("InitialSelectionEnable", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.InitialSelectionEnable;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("InitialSelectionEnable", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.InitialSelectionEnable = value;
			}
		}

		/// <summary>
		/// Forwarded bool, separate from FreezeColumnsCount.
		/// </summary>
		[DispId(95)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FreezeColumnsAbs
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FreezeColumnsAbs", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FreezeColumnsAbs;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FreezeColumnsAbs", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FreezeColumnsAbs = value;
			}
		}

		[DispId(96)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool MovePivot
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MovePivot", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MovePivot;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MovePivot", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MovePivot = value;
			}
		}

		/// <summary>
		/// Forwarded flag. The icon-view helper methods further down act on the control directly
		/// and do not read this value in the wrapper.
		/// </summary>
		[DispId(97)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IconView
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IconView", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.IconView;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("IconView", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.IconView = value;
			}
		}

		[DispId(98)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AllowEditPreview
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowEditPreview", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowEditPreview;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowEditPreview", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowEditPreview = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(99)]
		public virtual bool AllowSelectionCheck
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowSelectionCheck", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AllowSelectionCheck;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AllowSelectionCheck", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AllowSelectionCheck = value;
			}
		}

		/// <summary>
		/// Forwarded flag with no layout logic on the .NET side.
		/// </summary>
		[DispId(106)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool StrictBestFit
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("StrictBestFit", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.StrictBestFit;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("StrictBestFit", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.StrictBestFit = value;
			}
		}

		[DispId(107)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ForcePagination
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ForcePagination", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ForcePagination;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ForcePagination", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ForcePagination = value;
			}
		}

		[DispId(108)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool SortedDragDrop
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortedDragDrop", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SortedDragDrop;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortedDragDrop", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SortedDragDrop = value;
			}
		}

		/// <summary>
		/// String forwarded without a null check or length limit.
		/// </summary>
		[DispId(109)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string CustomTitle
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CustomTitle", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CustomTitle;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CustomTitle", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.CustomTitle = value;
			}
		}

		/// <summary>
		/// int step forwarded unchecked. Zero and negative values are not filtered here.
		/// </summary>
		[DispId(100)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int HScrollStep
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HScrollStep", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HScrollStep;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HScrollStep", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.HScrollStep = value;
			}
		}

		[DispId(101)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ReactivateOnSetFocus
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReactivateOnSetFocus", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ReactivateOnSetFocus;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReactivateOnSetFocus", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ReactivateOnSetFocus = value;
			}
		}

		[DispId(102)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FilterHiddenColumns
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FilterHiddenColumns", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FilterHiddenColumns;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FilterHiddenColumns", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FilterHiddenColumns = value;
			}
		}

		[DispId(103)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShowItemsInGroupsPXDefault
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowItemsInGroupsPXDefault", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ShowItemsInGroupsPXDefault;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ShowItemsInGroupsPXDefault", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ShowItemsInGroupsPXDefault = value;
			}
		}

		[DispId(104)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool SortRecordChildren
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortRecordChildren", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SortRecordChildren;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortRecordChildren", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SortRecordChildren = value;
			}
		}

		/// <summary>
		/// int forwarded unchanged. The wrapper applies no timer or units of its own.
		/// </summary>
		[DispId(105)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int AutoVScrollTimerResolution
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoVScrollTimerResolution", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AutoVScrollTimerResolution;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("AutoVScrollTimerResolution", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AutoVScrollTimerResolution = value;
			}
		}

		/// <summary>
		/// Forwarded flag. Key events still reach .NET code only through KeyDownEvent and the
		/// related events.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(110)]
		public virtual bool TrapTabKey
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TrapTabKey", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.TrapTabKey;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("TrapTabKey", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.TrapTabKey = value;
			}
		}

		[DispId(111)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool SelectionExcludeGroupRows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelectionExcludeGroupRows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SelectionExcludeGroupRows;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelectionExcludeGroupRows", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SelectionExcludeGroupRows = value;
			}
		}

		[DispId(112)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool DesktopTrackerMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DesktopTrackerMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DesktopTrackerMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DesktopTrackerMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DesktopTrackerMode = value;
			}
		}

		[DispId(113)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool UnrestrictedDragDrop
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UnrestrictedDragDrop", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.UnrestrictedDragDrop;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("UnrestrictedDragDrop", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.UnrestrictedDragDrop = value;
			}
		}

		[DispId(114)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FilterSeparatorStrict
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FilterSeparatorStrict", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FilterSeparatorStrict;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FilterSeparatorStrict", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FilterSeparatorStrict = value;
			}
		}

		/// <summary>
		/// Forwarded flag. DefaultRowFreeHeight is a separate int property, set on its own.
		/// </summary>
		[DispId(117)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FreeHeightMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FreeHeightMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FreeHeightMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FreeHeightMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FreeHeightMode = value;
			}
		}

		/// <summary>
		/// int height forwarded without a range check.
		/// </summary>
		[DispId(255)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int DefaultRowFreeHeight
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DefaultRowFreeHeight", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DefaultRowFreeHeight;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DefaultRowFreeHeight", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DefaultRowFreeHeight = value;
			}
		}

		[DispId(119)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int LeftOffset
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LeftOffset", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.LeftOffset;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("LeftOffset", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.LeftOffset = value;
			}
		}

		/// <summary>
		/// int forwarded unchecked. Zero or negative widths reach the control as given.
		/// </summary>
		[DispId(251)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int MaxColumnWidth
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MaxColumnWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MaxColumnWidth;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MaxColumnWidth", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MaxColumnWidth = value;
			}
		}

		[DispId(254)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FastDeselectMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FastDeselectMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FastDeselectMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FastDeselectMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FastDeselectMode = value;
			}
		}

		[DispId(365)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool EnsureFocusedRowVisible
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnsureFocusedRowVisible", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EnsureFocusedRowVisible;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("EnsureFocusedRowVisible", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.EnsureFocusedRowVisible = value;
			}
		}

		/// <summary>
		/// ScrollMode, ScrollModeH and ScrollModeV are three properties with distinct dispatch ids
		/// that share one enum type. Setting one through this wrapper does not set the other two.
		/// </summary>
		[DispId(145)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XTPReportScrollMode ScrollMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScrollMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ScrollMode;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScrollMode", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ScrollMode = value;
			}
		}

		[DispId(146)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XTPReportScrollMode ScrollModeH
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScrollModeH", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ScrollModeH;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScrollModeH", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ScrollModeH = value;
			}
		}

		[DispId(147)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XTPReportScrollMode ScrollModeV
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScrollModeV", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ScrollModeV;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ScrollModeV", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ScrollModeV = value;
			}
		}

		[DispId(367)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool OverrideThemeMetrics
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OverrideThemeMetrics", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OverrideThemeMetrics;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OverrideThemeMetrics", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.OverrideThemeMetrics = value;
			}
		}

		/// <summary>
		/// Theme enum forwarded unchanged. Whether it interacts with OverrideThemeMetrics is
		/// handled by the control.
		/// </summary>
		[DispId(368)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XTPReportPaintTheme VisualTheme
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.VisualTheme;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("VisualTheme", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.VisualTheme = value;
			}
		}

		/// <summary>
		/// X and Y sensitivity are separate int properties, each forwarded unchecked.
		/// </summary>
		[DispId(152)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int DragSensitivityX
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DragSensitivityX", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DragSensitivityX;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DragSensitivityX", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DragSensitivityX = value;
			}
		}

		[DispId(153)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int DragSensitivityY
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DragSensitivityY", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.DragSensitivityY;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("DragSensitivityY", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.DragSensitivityY = value;
			}
		}

		/// <summary>
		/// Forwarded flag. Nothing in this wrapper reacts to re-creation, apart from raising
		/// ReCreated when RaiseOnReCreated is called.
		/// </summary>
		[DispId(10002000)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ReCreateReparented
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ReCreateReparented;
			}
			set
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.ReCreateReparented = value;
			}
		}

		/// <summary>
		/// The properties from here on have getters only, so assigning them is a compile error. The
		/// returned object references are the control's own and are used directly.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(148)]
		public virtual XtremeReportControl.ReportBehavior Behavior
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Behavior", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Behavior;
			}
		}

		[Browsable(false)]
		[DispId(151)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportSections Sections
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Sections", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Sections;
			}
		}

		/// <summary>
		/// Column collection reference, fetched from the control on each access and never cached
		/// here.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(13)]
		public virtual XtremeReportControl.ReportColumns Columns
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Columns", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Columns;
			}
		}

		/// <summary>
		/// Main record collection. Header and footer records are separate collections, exposed by
		/// HeaderRecords and FooterRecords.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(14)]
		public virtual XtremeReportControl.ReportRecords Records
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Records", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Records;
			}
		}

		[Browsable(false)]
		[DispId(16)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportPaintManager PaintManager
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PaintManager", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PaintManager;
			}
		}

		/// <summary>
		/// Row collection as the control reports it. This wrapper does not rebuild rows; Populate
		/// is the method that asks the control to do so.
		/// </summary>
		[DispId(18)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual XtremeReportControl.ReportRows Rows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Rows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Rows;
			}
		}

		[Browsable(false)]
		[DispId(19)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportSelectedRows SelectedRows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SelectedRows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SelectedRows;
			}
		}

		/// <summary>
		/// Read-only reference to the sort order object. Changes go through that object, since
		/// there is no setter here.
		/// </summary>
		[DispId(21)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportColumnOrder SortOrder
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("SortOrder", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SortOrder;
			}
		}

		[Browsable(false)]
		[DispId(22)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportColumnOrder GroupsOrder
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("GroupsOrder", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.GroupsOrder;
			}
		}

		[Browsable(false)]
		[DispId(46)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportNavigator Navigator
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("Navigator", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Navigator;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(39)]
		public virtual XtremeReportControl.ToolTipContext ToolTipContext
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("ToolTipContext", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.ToolTipContext;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(51)]
		public virtual XtremeReportControl.ReportPrintOptions PrintOptions
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PrintOptions", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PrintOptions;
			}
		}

		[DispId(56)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.XtremePrintPreviewOptions PrintPreviewOptions
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PrintPreviewOptions", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PrintPreviewOptions;
			}
		}

		/// <summary>
		/// Read from the control on each access; the wrapper does not compute it from the
		/// selection.
		/// </summary>
		[DispId(120)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CanCut
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CanCut", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CanCut;
			}
		}

		[DispId(121)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CanCopy
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CanCopy", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CanCopy;
			}
		}

		[DispId(122)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CanPaste
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CanPaste", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.CanPaste;
			}
		}

		/// <summary>
		/// Count reported by the control, read fresh on each get.
		/// </summary>
		[DispId(130)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PopulatedRecordsCount
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("PopulatedRecordsCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.PopulatedRecordsCount;
			}
		}

		/// <summary>
		/// Reads the control's EditMode under the Ctl name; there is no setter.
		/// </summary>
		[DispId(131)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool CtlEditMode
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("CtlEditMode", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.EditMode;
			}
		}

		/// <summary>
		/// Handle returned as a 32-bit int, like hWnd. Read-only here and hidden from the property
		/// grid.
		/// </summary>
		[Browsable(false)]
		[DispId(137)]
		[ComAliasName("System.Int32")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int InplaceEditHwnd
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("InplaceEditHwnd", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.InplaceEditHwnd;
			}
		}

		/// <summary>
		/// Header and footer records are returned as distinct ReportRecords objects, separate from
		/// Records.
		/// </summary>
		[DispId(60)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportRecords HeaderRecords
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRecords", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HeaderRecords;
			}
		}

		[DispId(61)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportRecords FooterRecords
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRecords", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FooterRecords;
			}
		}

		[Browsable(false)]
		[DispId(65)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportRows HeaderRows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("HeaderRows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.HeaderRows;
			}
		}

		[Browsable(false)]
		[DispId(66)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.ReportRows FooterRows
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("FooterRows", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FooterRows;
			}
		}

		[Browsable(false)]
		[DispId(240)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual XtremeReportControl.MarkupContext MarkupContext
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("MarkupContext", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MarkupContext;
			}
		}

		/// <summary>
		/// Read-only and not marked Browsable(false), so a property grid lists it but cannot edit
		/// it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(333)]
		public virtual bool OLEDropAbove
		{
			get
			{
				if (this.ocx == null)
				{
					throw new AxHost.InvalidActiveXStateException("OLEDropAbove", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.OLEDropAbove;
			}
		}

		/// <summary>
		/// The events below are ordinary .NET events with compiler-generated backing fields. This
		/// class does not subscribe them to the control itself; each one fires only when its
		/// matching RaiseOn method runs.
		/// </summary>
		public event _DReportControlEvents_ColumnClickEventHandler ColumnClick;

		public event _DReportControlEvents_RowRClickEventHandler RowRClick;

		public event _DReportControlEvents_RowDblClickEventHandler RowDblClick;

		public event _DReportControlEvents_SelectionChangingEventHandler SelectionChanging;

		/// <summary>
		/// Typed EventHandler, so subscribers receive only the EventArgs passed to
		/// RaiseOnSelectionChanged and no control-specific data.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		/// A separate event from the inherited Control.KeyDown. Subscribing to one does not
		/// subscribe to the other.
		/// </summary>
		public event _DReportControlEvents_KeyDownEventHandler KeyDownEvent;

		public event _DReportControlEvents_KeyUpEventHandler KeyUpEvent;

		public event _DReportControlEvents_ItemCheckEventHandler ItemCheck;

		public event _DReportControlEvents_BeforeDrawRowEventHandler BeforeDrawRow;

		public event EventHandler ColumnOrderChanged;

		public event _DReportControlEvents_ColumnOrderChangedExEventHandler ColumnOrderChangedEx;

		public event EventHandler SortOrderChanged;

		public event _DReportControlEvents_ValueChangedEventHandler ValueChanged;

		public event _DReportControlEvents_InplaceButtonDownEventHandler InplaceButtonDown;

		/// <summary>
		/// Like the other Mouse...Event members, separate from the inherited Control mouse events
		/// of similar name.
		/// </summary>
		public event _DReportControlEvents_MouseMoveEventHandler MouseMoveEvent;

		public event _DReportControlEvents_MouseDownEventHandler MouseDownEvent;

		public event _DReportControlEvents_MouseUpEventHandler MouseUpEvent;

		public event _DReportControlEvents_DrawItemEventHandler DrawItem;

		/// <summary>
		/// DrawItem and DrawItemV are distinct events with different argument types. A handler on
		/// one does not see calls routed to the other, and the same holds for the other V-suffixed
		/// pairs.
		/// </summary>
		public event _DReportControlEvents_DrawItemVEventHandler DrawItemV;

		public event _DReportControlEvents_MeasureRowEventHandler MeasureRow;

		public event _DReportControlEvents_MeasureRowVEventHandler MeasureRowV;

		public event _DReportControlEvents_RowExpandedEventHandler RowExpanded;

		public event _DReportControlEvents_RequestEditEventHandler RequestEdit;

		public event _DReportControlEvents_RequestEditVEventHandler RequestEditV;

		public event _DReportControlEvents_BeforeCopyToTextEventHandler BeforeCopyToText;

		public event _DReportControlEvents_BeforePasteFromTextEventHandler BeforePasteFromText;

		public event _DReportControlEvents_BeforePasteEventHandler BeforePaste;

		public event _DReportControlEvents_ValueChangingEventHandler ValueChanging;

		public event _DReportControlEvents_ValueChangingVEventHandler ValueChangingV;

		/// <summary>
		/// Separate from Control.PreviewKeyDown, and also from PreviewKeyDownV, which has its own
		/// argument type.
		/// </summary>
		public event _DReportControlEvents_PreviewKeyDownEventHandler PreviewKeyDownEvent;

		public event _DReportControlEvents_PreviewKeyDownVEventHandler PreviewKeyDownV;

		public event _DReportControlEvents_BeginDragEventHandler BeginDrag;

		public event _DReportControlEvents_DropRecordsEventHandler DropRecords;

		public event _DReportControlEvents_EditCanceledEventHandler EditCanceled;

		public event _DReportControlEvents_HyperlinkClickEventHandler HyperlinkClick;

		public event _DReportControlEvents_DrawPreviewItemEventHandler DrawPreviewItem;

		public event _DReportControlEvents_DrawPreviewItemVEventHandler DrawPreviewItemV;

		public event _DReportControlEvents_ConstraintSelectingEventHandler ConstraintSelecting;

		public event _DReportControlEvents_OLEDragOverEventHandler OLEDragOver;

		public event _DReportControlEvents_OLEDragDropEventHandler OLEDragDrop;

		public event _DReportControlEvents_GetToolTipInfoEventHandler GetToolTipInfo;

		public event _DReportControlEvents_RecordsDroppedEventHandler RecordsDropped;

		public event _DReportControlEvents_DropRecordsExEventHandler DropRecordsEx;

		public event _DReportControlEvents_FocusChangingEventHandler FocusChanging;

		public event _DReportControlEvents_FocusChangingVEventHandler FocusChangingV;

		public event _DReportControlEvents_DragDropCompletedEventHandler DragDropCompleted;

		public event _DReportControlEvents_BeginEditEventHandler BeginEdit;

		public event _DReportControlEvents_InplaceEditChangingEventHandler InplaceEditChanging;

		public event _DReportControlEvents_InplaceEditChangingVEventHandler InplaceEditChangingV;

		public event _DReportControlEvents_MeasurePreviewItemEventHandler MeasurePreviewItem;

		public event _DReportControlEvents_MeasurePreviewItemVEventHandler MeasurePreviewItemV;

		public event _DReportControlEvents_DragOverRecordsEventHandler DragOverRecords;

		public event _DReportControlEvents_ColumnWidthChangedEventHandler ColumnWidthChanged;

		public event EventHandler GroupOrderChanged;

		public event _DReportControlEvents_GroupOrderChangedExEventHandler GroupOrderChangedEx;

		public event _DReportControlEvents_ItemButtonClickEventHandler ItemButtonClick;

		public event _DReportControlEvents_PlusMinusClickEventHandler PlusMinusClick;

		public event _DReportControlEvents_HScrollEventHandler HScroll;

		public event _DReportControlEvents_VScrollEventHandler VScroll;

		/// <summary>
		/// Separate from the inherited GiveFeedback event.
		/// </summary>
		public event _DReportControlEvents_GiveFeedbackEventHandler GiveFeedbackEvent;

		public event _DReportControlEvents_RowHeightChangedEventHandler RowHeightChanged;

		/// <summary>
		/// Plain EventHandler raised through RaiseOnReCreated; it carries no data beyond the
		/// EventArgs given.
		/// </summary>
		public event EventHandler ReCreated;

		/// <summary>
		/// Returns the control's result typed as object. Callers must cast it to whatever the
		/// control actually returns.
		/// </summary>
		public virtual object CreatePrintView()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreatePrintView", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			object result = this.ocx.CreatePrintView();
			return result;
		}

		/// <summary>
		/// The four coordinates and the dialog flag are passed unchanged; no rectangle validation
		/// happens here.
		/// </summary>
		public virtual void PrintPreviewExt(bool showPrintDialog, int xLeft, int yTop, int xRight, int yBottom)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintPreviewExt", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PrintPreviewExt(showPrintDialog, xLeft, yTop, xRight, yBottom);
		}

		/// <summary>
		/// Convenience overload that forwards false and 0 for the two parameters of the full
		/// overload below, so the row-number options are off with a zero width.
		/// </summary>
		public virtual void CreateIconViewAndRowNumberColumn()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateIconViewAndRowNumberColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.CreateIconViewAndRowNumberColumn(false, 0);
		}

		/// <summary>
		/// Full form. The flag and width reach the control as given.
		/// </summary>
		public virtual void CreateIconViewAndRowNumberColumn(bool bUseForRecordNumbers, int nRecordNumbersWidth)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateIconViewAndRowNumberColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.CreateIconViewAndRowNumberColumn(bUseForRecordNumbers, nRecordNumbersWidth);
		}

		/// <summary>
		/// Column and icon indexes are forwarded without range checks, along with the row-number
		/// flag and width.
		/// </summary>
		public virtual void IconViewRowNumberSetup(int columnIndex, int iconIndex, bool bUseForRowNumber, int nRecordNumbersWidth)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IconViewRowNumberSetup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.IconViewRowNumberSetup(columnIndex, iconIndex, bUseForRowNumber, nRecordNumbersWidth);
		}

		/// <summary>
		/// Forwards the flag only. Any recalculation is done by the control, and the wrapper raises
		/// nothing afterwards.
		/// </summary>
		public virtual void ReCalc(bool bSet)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReCalc", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ReCalc(bSet);
		}

		public virtual void IconViewSetup(int columnIndex, int iconIndex)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IconViewSetup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.IconViewSetup(columnIndex, iconIndex);
		}

		public virtual void CreateIconViewColumn()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateIconViewColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.CreateIconViewColumn();
		}

		/// <summary>
		/// Width passed unchecked. Zero or negative values are not filtered here.
		/// </summary>
		public virtual void CreateRowNumberColumn(int width)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateRowNumberColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.CreateRowNumberColumn(width);
		}

		public virtual void ShowRowNumber(bool bSet)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ShowRowNumber", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ShowRowNumber(bSet);
		}

		public virtual void ClearContent()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ClearContent", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ClearContent();
		}

		public virtual void UnSort()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UnSort", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.UnSort();
		}

		public virtual void ReleaseSort()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ReleaseSort", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ReleaseSort();
		}

		public virtual void SetIconViewToDefaults()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetIconViewToDefaults", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetIconViewToDefaults();
		}

		public virtual void ShowIconWhenEditing(bool bShow)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ShowIconWhenEditing", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ShowIconWhenEditing(bShow);
		}

		/// <summary>
		/// Returns the control's answer directly. It is the read side of ShowIconWhenEditing, which
		/// is a method here rather than a property.
		/// </summary>
		public virtual bool IsShowIconWhenEditing()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsShowIconWhenEditing", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool result = this.ocx.IsShowIconWhenEditing();
			return result;
		}

		/// <summary>
		/// Asks the control to rebuild from its current records. The wrapper does not track whether
		/// records changed since the last call.
		/// </summary>
		public virtual void Populate()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Populate", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Populate();
		}

		public virtual void Redraw()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Redraw", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Redraw();
		}

		/// <summary>
		/// Takes an untyped object and passes it to the control unchanged. An argument of the wrong
		/// kind is rejected, if at all, by the control.
		/// </summary>
		public virtual void SetImageList(object imageList)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetImageList", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetImageList(imageList);
		}

		/// <summary>
		/// Returns the control's settings text unchanged; the wrapper adds no format of its own.
		/// </summary>
		public virtual string SaveSettings()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SaveSettings", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			string result = this.ocx.SaveSettings();
			return result;
		}

		/// <summary>
		/// The profile text is handed to the control as given; nothing here reads or validates it.
		/// </summary>
		public virtual void LoadSettings(string profile)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("LoadSettings", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.LoadSettings(profile);
		}

		/// <summary>
		/// Client coordinates are forwarded as ints, and the hit-test object comes back untouched.
		/// </summary>
		public virtual XtremeReportControl.ReportHitTestInfo HitTest(int x, int y)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("HitTest", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			XtremeReportControl.ReportHitTestInfo result = this.ocx.HitTest(x, y);
			return result;
		}

		/// <summary>
		/// One-argument overload that forwards 0 as fieldCount to the two-argument form.
		/// </summary>
		public virtual void SetVirtualMode(int rowCount)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetVirtualMode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetVirtualMode(rowCount, 0);
		}

		public virtual void SetVirtualMode(int rowCount, int fieldCount)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetVirtualMode", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetVirtualMode(rowCount, fieldCount);
		}

		public virtual void EnableToolTips(bool enable)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EnableToolTips", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.EnableToolTips(enable);
		}

		/// <summary>
		/// Row and column references pass straight through; a null argument is not checked here.
		/// </summary>
		public virtual void EditItem(XtremeReportControl.ReportRow row, XtremeReportControl.ReportColumn column)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EditItem", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.EditItem(row, column);
		}

		/// <summary>
		/// Flags enum forwarded unchanged. Combined values reach the control as one integer.
		/// </summary>
		public virtual void SetCustomDraw(XtremeReportControl.XTPReportCustomDraw flags)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetCustomDraw", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetCustomDraw(flags);
		}

		/// <summary>
		/// Device context handle given as a 32-bit int and forwarded without validation.
		/// </summary>
		public virtual void PrintReport(int lHDC)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintReport", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PrintReport(lHDC);
		}

		public virtual void PrintReport2(bool showPrintDialog)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintReport2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PrintReport2(showPrintDialog);
		}

		/// <summary>
		/// Forwards the exchange object. The wrapper adds no persistence logic of its own.
		/// </summary>
		public virtual void DoPropExchange(XtremeReportControl.PropExchange pPX)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DoPropExchange", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.DoPropExchange(pPX);
		}

		public virtual void PrintPreview(bool showPrintDialog)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintPreview", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PrintPreview(showPrintDialog);
		}

		/// <summary>
		/// Returns the control's bool result, as reported after the setup dialog.
		/// </summary>
		public virtual bool ShowPrintPageSetup()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ShowPrintPageSetup", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool result = this.ocx.ShowPrintPageSetup();
			return result;
		}

		/// <summary>
		/// The new record is created and returned by the control; the wrapper does not call
		/// Populate afterwards.
		/// </summary>
		public virtual XtremeReportControl.ReportRecord AddRecord()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AddRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			XtremeReportControl.ReportRecord result = this.ocx.AddRecord();
			return result;
		}

		/// <summary>
		/// Index forwarded without a range check.
		/// </summary>
		public virtual XtremeReportControl.ReportRecord InsertRecord(int index)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("InsertRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			XtremeReportControl.ReportRecord result = this.ocx.InsertRecord(index);
			return result;
		}

		/// <summary>
		/// Returns the control's success flag. A record from another control is not rejected here.
		/// </summary>
		public virtual bool RemoveRecordEx(XtremeReportControl.ReportRecord record)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RemoveRecordEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool result = this.ocx.RemoveRecordEx(record);
			return result;
		}

		public virtual bool RemoveRowEx(XtremeReportControl.ReportRow row)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("RemoveRowEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool result = this.ocx.RemoveRowEx(row);
			return result;
		}

		public virtual void Cut()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Cut", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Cut();
		}

		public virtual void Copy()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Copy", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Copy();
		}

		public virtual void Paste()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("Paste", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Paste();
		}

		/// <summary>
		/// Clipboard string and drag-drop flags are forwarded, and the control's int result is
		/// returned unchanged.
		/// </summary>
		public virtual int EnableDragDrop(string clipboardString, XtremeReportControl.XTPReportDragDrop dragDrop)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EnableDragDrop", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.EnableDragDrop(clipboardString, dragDrop);
			return result;
		}

		/// <summary>
		/// Takes the drop data as an untyped object and forwards it unchecked.
		/// </summary>
		public virtual XtremeReportControl.ReportRecords CreateRecordsFromDropArray(object byteArray)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateRecordsFromDropArray", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			XtremeReportControl.ReportRecords result = this.ocx.CreateRecordsFromDropArray(byteArray);
			return result;
		}

		public virtual XtremeReportControl.ReportRecords CreateRecords()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CreateRecords", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			XtremeReportControl.ReportRecords result = this.ocx.CreateRecords();
			return result;
		}

		/// <summary>
		/// Returns the control's int result for the drag.
		/// </summary>
		public virtual int DragRecords(XtremeReportControl.ReportRecords records)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DragRecords", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			int result = this.ocx.DragRecords(records);
			return result;
		}

		/// <summary>
		/// Window handle passed as a 32-bit int, unchecked.
		/// </summary>
		public virtual void SetFieldChooserHandle(int hWnd)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetFieldChooserHandle", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetFieldChooserHandle(hWnd);
		}

		/// <summary>
		/// Both scroll-bar handles are forwarded as ints.
		/// </summary>
		public virtual void SetScrollBars(int hScrollBar, int vScrollBar)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetScrollBars", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SetScrollBars(hScrollBar, vScrollBar);
		}

		/// <summary>
		/// Only the recursion flag is forwarded; any expansion work happens inside the control.
		/// </summary>
		public virtual void ExpandAll(bool bRecursive)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("ExpandAll", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ExpandAll(bRecursive);
		}

		public virtual void CollapseAll()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("CollapseAll", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.CollapseAll();
		}

		/// <summary>
		/// Registered through SetAboutBoxDelegate in the constructor, so AxHost invokes it. It
		/// throws if ocx is not yet attached.
		/// </summary>
		public virtual void AboutBox()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AboutBox();
		}

		/// <summary>
		/// Bitmap handle and transparency are forwarded as ints; the control's bool result is
		/// returned.
		/// </summary>
		public virtual bool SetWatermarkBitmap(int handle, int transparency)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetWatermarkBitmap", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool result = this.ocx.SetWatermarkBitmap(handle, transparency);
			return result;
		}

		/// <summary>
		/// The path string is passed unchecked. A missing file shows up only in the returned bool
		/// or in the control's own error handling.
		/// </summary>
		public virtual bool SetWatermarkBitmapFromFile(string path, int transparency)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetWatermarkBitmapFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			bool result = this.ocx.SetWatermarkBitmapFromFile(path, transparency);
			return result;
		}

		/// <summary>
		/// Adds an existing record. The Ex2 and Ex3 variants below add a parent record and a child
		/// index.
		/// </summary>
		public virtual void AddRecordEx(XtremeReportControl.ReportRecord record)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AddRecordEx", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AddRecordEx(record);
		}

		public virtual void AddRecordEx2(XtremeReportControl.ReportRecord record, XtremeReportControl.ReportRecord pParentRecord)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AddRecordEx2", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AddRecordEx2(record, pParentRecord);
		}

		/// <summary>
		/// The child index is typed object and is forwarded as is; no conversion to int happens
		/// here.
		/// </summary>
		public virtual void AddRecordEx3(XtremeReportControl.ReportRecord record, XtremeReportControl.ReportRecord pParentRecord, object childIndex)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AddRecordEx3", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AddRecordEx3(record, pParentRecord, childIndex);
		}

		/// <summary>
		/// Both the record and the children flag are forwarded unchanged.
		/// </summary>
		public virtual void UpdateRecord(XtremeReportControl.ReportRecord record, bool updateChildren)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UpdateRecord", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.UpdateRecord(record, updateChildren);
		}

		/// <summary>
		/// The rectangle comes back through the four ref parameters. Because they are ref rather
		/// than out, the caller's initial values are also sent to the control.
		/// </summary>
		public virtual void GetElementRect(XtremeReportControl.XTPReportElementRect flags, ref int left, ref int top, ref int right, ref int bottom)
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetElementRect", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.GetElementRect(flags, ref left, ref top, ref right, ref bottom);
		}

		/// <summary>
		/// Separate from Populate. Header and footer rows each have their own populate call, and
		/// this wrapper does not chain them.
		/// </summary>
		public virtual void PopulateHeaderRows()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PopulateHeaderRows", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PopulateHeaderRows();
		}

		public virtual void PopulateFooterRows()
		{
			if (this.ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PopulateFooterRows", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.PopulateFooterRows();
		}

		/// <summary>
		/// AxHost calls this to hook up the control's events. A new sink is built over this host,
		/// then ConnectionPointCookie connects it to ocx for the _DReportControlEvents interface.
		/// If ocx is null or the connection fails, the exception is discarded, cookie keeps its
		/// previous value, and no events arrive.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				this.eventMulticaster = new AxReportControlEventMulticaster(this);
				this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(XtremeReportControl._DReportControlEvents));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Disconnects the link made in CreateSink. Any exception is discarded, including the
		/// NullReferenceException thrown when cookie is null because CreateSink never connected.
		/// Neither cookie nor eventMulticaster is cleared here, so a later CreateSink overwrites
		/// them.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				this.cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// AxHost calls this once the COM instance exists. GetOcx returns it, and the cast to
		/// _DReportControl makes it usable by every forwarding member. If the cast throws, the
		/// exception is discarded and ocx keeps its earlier value, so later calls throw
		/// InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = (XtremeReportControl._DReportControl)this.GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Forwards the given sender and args, unchanged, to every ColumnClick subscriber,
		/// synchronously and in subscription order. With no subscribers, nothing happens. An
		/// exception thrown by a handler propagates to the caller of this method. The RaiseOn
		/// methods below follow the same pattern.
		/// </summary>
		internal void RaiseOnColumnClick(object sender, _DReportControlEvents_ColumnClickEvent e)
		{
			if (this.ColumnClick != null)
			{
				this.ColumnClick(sender, e);
			}
		}

		internal void RaiseOnRowRClick(object sender, _DReportControlEvents_RowRClickEvent e)
		{
			if (this.RowRClick != null)
			{
				this.RowRClick(sender, e);
			}
		}

		internal void RaiseOnRowDblClick(object sender, _DReportControlEvents_RowDblClickEvent e)
		{
			if (this.RowDblClick != null)
			{
				this.RowDblClick(sender, e);
			}
		}

		internal void RaiseOnSelectionChanging(object sender, _DReportControlEvents_SelectionChangingEvent e)
		{
			if (this.SelectionChanging != null)
			{
				this.SelectionChanging(sender, e);
			}
		}

		/// <summary>
		/// The EventArgs are passed through as given; the wrapper does not substitute
		/// EventArgs.Empty.
		/// </summary>
		internal void RaiseOnSelectionChanged(object sender, EventArgs e)
		{
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged(sender, e);
			}
		}

		/// <summary>
		/// Raises the Event-suffixed key event only; the inherited Control.KeyDown is not touched
		/// here.
		/// </summary>
		internal void RaiseOnKeyDownEvent(object sender, _DReportControlEvents_KeyDownEvent e)
		{
			if (this.KeyDownEvent != null)
			{
				this.KeyDownEvent(sender, e);
			}
		}

		internal void RaiseOnKeyUpEvent(object sender, _DReportControlEvents_KeyUpEvent e)
		{
			if (this.KeyUpEvent != null)
			{
				this.KeyUpEvent(sender, e);
			}
		}

		internal void RaiseOnItemCheck(object sender, _DReportControlEvents_ItemCheckEvent e)
		{
			if (this.ItemCheck != null)
			{
				this.ItemCheck(sender, e);
			}
		}

		internal void RaiseOnBeforeDrawRow(object sender, _DReportControlEvents_BeforeDrawRowEvent e)
		{
			if (this.BeforeDrawRow != null)
			{
				this.BeforeDrawRow(sender, e);
			}
		}

		internal void RaiseOnColumnOrderChanged(object sender, EventArgs e)
		{
			if (this.ColumnOrderChanged != null)
			{
				this.ColumnOrderChanged(sender, e);
			}
		}

		internal void RaiseOnColumnOrderChangedEx(object sender, _DReportControlEvents_ColumnOrderChangedExEvent e)
		{
			if (this.ColumnOrderChangedEx != null)
			{
				this.ColumnOrderChangedEx(sender, e);
			}
		}

		internal void RaiseOnSortOrderChanged(object sender, EventArgs e)
		{
			if (this.SortOrderChanged != null)
			{
				this.SortOrderChanged(sender, e);
			}
		}

		/// <summary>
		/// Handlers run before this method returns, so any changes they make to the args object are
		/// complete by the time the caller continues.
		/// </summary>
		internal void RaiseOnValueChanged(object sender, _DReportControlEvents_ValueChangedEvent e)
		{
			if (this.ValueChanged != null)
			{
				this.ValueChanged(sender, e);
			}
		}

		internal void RaiseOnInplaceButtonDown(object sender, _DReportControlEvents_InplaceButtonDownEvent e)
		{
			if (this.InplaceButtonDown != null)
			{
				this.InplaceButtonDown(sender, e);
			}
		}

		internal void RaiseOnMouseMoveEvent(object sender, _DReportControlEvents_MouseMoveEvent e)
		{
			if (this.MouseMoveEvent != null)
			{
				this.MouseMoveEvent(sender, e);
			}
		}

		internal void RaiseOnMouseDownEvent(object sender, _DReportControlEvents_MouseDownEvent e)
		{
			if (this.MouseDownEvent != null)
			{
				this.MouseDownEvent(sender, e);
			}
		}

		internal void RaiseOnMouseUpEvent(object sender, _DReportControlEvents_MouseUpEvent e)
		{
			if (this.MouseUpEvent != null)
			{
				this.MouseUpEvent(sender, e);
			}
		}

		internal void RaiseOnDrawItem(object sender, _DReportControlEvents_DrawItemEvent e)
		{
			if (this.DrawItem != null)
			{
				this.DrawItem(sender, e);
			}
		}

		internal void RaiseOnDrawItemV(object sender, _DReportControlEvents_DrawItemVEvent e)
		{
			if (this.DrawItemV != null)
			{
				this.DrawItemV(sender, e);
			}
		}

		/// <summary>
		/// The args object reaches every handler in turn. When several handlers are attached, a
		/// later handler sees what an earlier one stored on the same object.
		/// </summary>
		internal void RaiseOnMeasureRow(object sender, _DReportControlEvents_MeasureRowEvent e)
		{
			if (this.MeasureRow != null)
			{
				this.MeasureRow(sender, e);
			}
		}

		internal void RaiseOnMeasureRowV(object sender, _DReportControlEvents_MeasureRowVEvent e)
		{
			if (this.MeasureRowV != null)
			{
				this.MeasureRowV(sender, e);
			}
		}

		internal void RaiseOnRowExpanded(object sender, _DReportControlEvents_RowExpandedEvent e)
		{
			if (this.RowExpanded != null)
			{
				this.RowExpanded(sender, e);
			}
		}

		/// <summary>
		/// RequestEdit and RequestEditV are raised by separate methods. Calling one does not raise
		/// the other.
		/// </summary>
		internal void RaiseOnRequestEdit(object sender, _DReportControlEvents_RequestEditEvent e)
		{
			if (this.RequestEdit != null)
			{
				this.RequestEdit(sender, e);
			}
		}

		internal void RaiseOnRequestEditV(object sender, _DReportControlEvents_RequestEditVEvent e)
		{
			if (this.RequestEditV != null)
			{
				this.RequestEditV(sender, e);
			}
		}

		internal void RaiseOnBeforeCopyToText(object sender, _DReportControlEvents_BeforeCopyToTextEvent e)
		{
			if (this.BeforeCopyToText != null)
			{
				this.BeforeCopyToText(sender, e);
			}
		}

		internal void RaiseOnBeforePasteFromText(object sender, _DReportControlEvents_BeforePasteFromTextEvent e)
		{
			if (this.BeforePasteFromText != null)
			{
				this.BeforePasteFromText(sender, e);
			}
		}

		internal void RaiseOnBeforePaste(object sender, _DReportControlEvents_BeforePasteEvent e)
		{
			if (this.BeforePaste != null)
			{
				this.BeforePaste(sender, e);
			}
		}

		internal void RaiseOnValueChanging(object sender, _DReportControlEvents_ValueChangingEvent e)
		{
			if (this.ValueChanging != null)
			{
				this.ValueChanging(sender, e);
			}
		}

		internal void RaiseOnValueChangingV(object sender, _DReportControlEvents_ValueChangingVEvent e)
		{
			if (this.ValueChangingV != null)
			{
				this.ValueChangingV(sender, e);
			}
		}

		internal void RaiseOnPreviewKeyDownEvent(object sender, _DReportControlEvents_PreviewKeyDownEvent e)
		{
			if (this.PreviewKeyDownEvent != null)
			{
				this.PreviewKeyDownEvent(sender, e);
			}
		}

		internal void RaiseOnPreviewKeyDownV(object sender, _DReportControlEvents_PreviewKeyDownVEvent e)
		{
			if (this.PreviewKeyDownV != null)
			{
				this.PreviewKeyDownV(sender, e);
			}
		}

		internal void RaiseOnBeginDrag(object sender, _DReportControlEvents_BeginDragEvent e)
		{
			if (this.BeginDrag != null)
			{
				this.BeginDrag(sender, e);
			}
		}

		/// <summary>
		/// Sender and args are passed through untouched, in the same way as for the other
		/// drop-related events.
		/// </summary>
		internal void RaiseOnDropRecords(object sender, _DReportControlEvents_DropRecordsEvent e)
		{
			if (this.DropRecords != null)
			{
				this.DropRecords(sender, e);
			}
		}

		internal void RaiseOnEditCanceled(object sender, _DReportControlEvents_EditCanceledEvent e)
		{
			if (this.EditCanceled != null)
			{
				this.EditCanceled(sender, e);
			}
		}

		internal void RaiseOnHyperlinkClick(object sender, _DReportControlEvents_HyperlinkClickEvent e)
		{
			if (this.HyperlinkClick != null)
			{
				this.HyperlinkClick(sender, e);
			}
		}

		internal void RaiseOnDrawPreviewItem(object sender, _DReportControlEvents_DrawPreviewItemEvent e)
		{
			if (this.DrawPreviewItem != null)
			{
				this.DrawPreviewItem(sender, e);
			}
		}

		internal void RaiseOnDrawPreviewItemV(object sender, _DReportControlEvents_DrawPreviewItemVEvent e)
		{
			if (this.DrawPreviewItemV != null)
			{
				this.DrawPreviewItemV(sender, e);
			}
		}

		internal void RaiseOnConstraintSelecting(object sender, _DReportControlEvents_ConstraintSelectingEvent e)
		{
			if (this.ConstraintSelecting != null)
			{
				this.ConstraintSelecting(sender, e);
			}
		}

		internal void RaiseOnOLEDragOver(object sender, _DReportControlEvents_OLEDragOverEvent e)
		{
			if (this.OLEDragOver != null)
			{
				this.OLEDragOver(sender, e);
			}
		}

		internal void RaiseOnOLEDragDrop(object sender, _DReportControlEvents_OLEDragDropEvent e)
		{
			if (this.OLEDragDrop != null)
			{
				this.OLEDragDrop(sender, e);
			}
		}

		internal void RaiseOnGetToolTipInfo(object sender, _DReportControlEvents_GetToolTipInfoEvent e)
		{
			if (this.GetToolTipInfo != null)
			{
				this.GetToolTipInfo(sender, e);
			}
		}

		internal void RaiseOnRecordsDropped(object sender, _DReportControlEvents_RecordsDroppedEvent e)
		{
			if (this.RecordsDropped != null)
			{
				this.RecordsDropped(sender, e);
			}
		}

		internal void RaiseOnDropRecordsEx(object sender, _DReportControlEvents_DropRecordsExEvent e)
		{
			if (this.DropRecordsEx != null)
			{
				this.DropRecordsEx(sender, e);
			}
		}

		/// <summary>
		/// Like the other Changing events, it is raised synchronously, so handlers have finished
		/// before control returns to the caller.
		/// </summary>
		internal void RaiseOnFocusChanging(object sender, _DReportControlEvents_FocusChangingEvent e)
		{
			if (this.FocusChanging != null)
			{
				this.FocusChanging(sender, e);
			}
		}

		internal void RaiseOnFocusChangingV(object sender, _DReportControlEvents_FocusChangingVEvent e)
		{
			if (this.FocusChangingV != null)
			{
				this.FocusChangingV(sender, e);
			}
		}

		internal void RaiseOnDragDropCompleted(object sender, _DReportControlEvents_DragDropCompletedEvent e)
		{
			if (this.DragDropCompleted != null)
			{
				this.DragDropCompleted(sender, e);
			}
		}

		internal void RaiseOnBeginEdit(object sender, _DReportControlEvents_BeginEditEvent e)
		{
			if (this.BeginEdit != null)
			{
				this.BeginEdit(sender, e);
			}
		}

		internal void RaiseOnInplaceEditChanging(object sender, _DReportControlEvents_InplaceEditChangingEvent e)
		{
			if (this.InplaceEditChanging != null)
			{
				this.InplaceEditChanging(sender, e);
			}
		}

		internal void RaiseOnInplaceEditChangingV(object sender, _DReportControlEvents_InplaceEditChangingVEvent e)
		{
			if (this.InplaceEditChangingV != null)
			{
				this.InplaceEditChangingV(sender, e);
			}
		}

		internal void RaiseOnMeasurePreviewItem(object sender, _DReportControlEvents_MeasurePreviewItemEvent e)
		{
			if (this.MeasurePreviewItem != null)
			{
				this.MeasurePreviewItem(sender, e);
			}
		}

		internal void RaiseOnMeasurePreviewItemV(object sender, _DReportControlEvents_MeasurePreviewItemVEvent e)
		{
			if (this.MeasurePreviewItemV != null)
			{
				this.MeasurePreviewItemV(sender, e);
			}
		}

		internal void RaiseOnDragOverRecords(object sender, _DReportControlEvents_DragOverRecordsEvent e)
		{
			if (this.DragOverRecords != null)
			{
				this.DragOverRecords(sender, e);
			}
		}

		internal void RaiseOnColumnWidthChanged(object sender, _DReportControlEvents_ColumnWidthChangedEvent e)
		{
			if (this.ColumnWidthChanged != null)
			{
				this.ColumnWidthChanged(sender, e);
			}
		}

		/// <summary>
		/// EventHandler-typed like SelectionChanged, so there is no data beyond the given
		/// EventArgs.
		/// </summary>
		internal void RaiseOnGroupOrderChanged(object sender, EventArgs e)
		{
			if (this.GroupOrderChanged != null)
			{
				this.GroupOrderChanged(sender, e);
			}
		}

		internal void RaiseOnGroupOrderChangedEx(object sender, _DReportControlEvents_GroupOrderChangedExEvent e)
		{
			if (this.GroupOrderChangedEx != null)
			{
				this.GroupOrderChangedEx(sender, e);
			}
		}

		internal void RaiseOnItemButtonClick(object sender, _DReportControlEvents_ItemButtonClickEvent e)
		{
			if (this.ItemButtonClick != null)
			{
				this.ItemButtonClick(sender, e);
			}
		}

		internal void RaiseOnPlusMinusClick(object sender, _DReportControlEvents_PlusMinusClickEvent e)
		{
			if (this.PlusMinusClick != null)
			{
				this.PlusMinusClick(sender, e);
			}
		}

		/// <summary>
		/// Raises only this class's HScroll event; no scrolling state is kept or updated in the
		/// wrapper.
		/// </summary>
		internal void RaiseOnHScroll(object sender, _DReportControlEvents_HScrollEvent e)
		{
			if (this.HScroll != null)
			{
				this.HScroll(sender, e);
			}
		}

		internal void RaiseOnVScroll(object sender, _DReportControlEvents_VScrollEvent e)
		{
			if (this.VScroll != null)
			{
				this.VScroll(sender, e);
			}
		}

		internal void RaiseOnGiveFeedbackEvent(object sender, _DReportControlEvents_GiveFeedbackEvent e)
		{
			if (this.GiveFeedbackEvent != null)
			{
				this.GiveFeedbackEvent(sender, e);
			}
		}

		internal void RaiseOnRowHeightChanged(object sender, _DReportControlEvents_RowHeightChangedEvent e)
		{
			if (this.RowHeightChanged != null)
			{
				this.RowHeightChanged(sender, e);
			}
		}

		/// <summary>
		/// Last raiser. It forwards to ReCreated subscribers with the sender and EventArgs
		/// unchanged, and does nothing when there are none.
		/// </summary>
		internal void RaiseOnReCreated(object sender, EventArgs e)
		{
			if (this.ReCreated != null)
			{
				this.ReCreated(sender, e);
			}
		}
	}
}
