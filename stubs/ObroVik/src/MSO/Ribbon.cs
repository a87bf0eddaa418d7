// Stand-in for the Office add-in host framework (ObroVik.MSO): the ribbon components an add-in
// module declares. Office can't be had here, so nothing is shown in a ribbon; the components
// hold their settings and child controls, and a button raises OnClick when the host reports its
// action (OBDELIXAddinModule.OnRibbonAction). Only the members the suite's code calls are
// declared.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.MSO
{
	/// <summary>
	/// The control passed to a ribbon callback.
	/// </summary>
	public interface IRibbonControl
	{
		string Id { get; }
		object Context { get; }
		string Tag { get; }
	}

	/// <summary>
	/// A ribbon component as seen by a shared ribbon handler.
	/// </summary>
	public interface IADXRibbonComponent
	{
		string Id { get; }
		string Caption { get; }
	}

	public delegate void OBDELIXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);

	/// <summary>
	/// The ribbons a component shows in. Both name sets of the framework's versions stand.
	/// </summary>
	[Flags]
	public enum OBDELIXRibbons
	{
		msrExcelWorkbook = 0x1,
		msoRibbonWorkbook = msrExcelWorkbook,
		OBDELIXRibbon_Excel2007 = msrExcelWorkbook
	}

	public enum OBDELIXRibbonXControlSize
	{
		Regular = 0,
		Large = 1,
		msobxcsNormal = Regular,
		OBDELIXRibbonXControlSizeLarge = Large
	}

	/// <summary>
	/// Base of all ribbon components. A component made with a container is added to it.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class OBDELIXRibbonControl : Component, IRibbonControl, IADXRibbonComponent
	{
		private string id = string.Empty;
		private string caption = string.Empty;
		private int tag;
		private bool enabled = true;
		private bool visible = true;
		private OBDELIXRibbons ribbons = OBDELIXRibbons.msrExcelWorkbook;

		protected OBDELIXRibbonControl()
		{
		}

		protected OBDELIXRibbonControl(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		public string Id
		{
			get { return this.id; }
			set { this.id = value ?? string.Empty; }
		}

		public string Caption
		{
			get { return this.caption; }
			set { this.caption = value ?? string.Empty; }
		}

		[DefaultValue(0)]
		public int Tag
		{
			get { return this.tag; }
			set { this.tag = value; }
		}

		[DefaultValue(true)]
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		[DefaultValue(true)]
		public bool Visible
		{
			get { return this.visible; }
			set { this.visible = value; }
		}

		public OBDELIXRibbons Ribbons
		{
			get { return this.ribbons; }
			set { this.ribbons = value; }
		}

		object IRibbonControl.Context
		{
			get { return null; }
		}

		string IRibbonControl.Tag
		{
			get { return this.tag.ToString(); }
		}

		/// <summary>
		/// Raises the control's click event; controls that have none do nothing.
		/// </summary>
		internal virtual void RaiseOnClick(IRibbonControl control, bool pressed)
		{
		}
	}

	/// <summary>
	/// A ribbon component that stands in a tab, group or menu.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class OBDELIXRibbonCustomControl : OBDELIXRibbonControl
	{
		private ImageList imageList;
		private int image = -1;
		private Color imageTransparentColor = Color.Transparent;
		private string screenTip = string.Empty;
		private string superTip = string.Empty;

		protected OBDELIXRibbonCustomControl()
		{
		}

		protected OBDELIXRibbonCustomControl(IContainer container) : base(container)
		{
		}

		public ImageList ImageList
		{
			get { return this.imageList; }
			set { this.imageList = value; }
		}

		/// <summary>
		/// Index of the image in ImageList; -1 for none.
		/// </summary>
		[DefaultValue(-1)]
		public int Image
		{
			get { return this.image; }
			set { this.image = value; }
		}

		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set { this.imageTransparentColor = value; }
		}

		public string ScreenTip
		{
			get { return this.screenTip; }
			set { this.screenTip = value ?? string.Empty; }
		}

		public string SuperTip
		{
			get { return this.superTip; }
			set { this.superTip = value ?? string.Empty; }
		}
	}

	/// <summary>
	/// The child controls of a tab, group or menu, in display order.
	/// </summary>
	public class OBDELIXRibbonControlCollection : Collection<OBDELIXRibbonCustomControl>
	{
	}

	/// <summary>
	/// A ribbon component that holds other controls.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class OBDELIXRibbonContainerControl : OBDELIXRibbonCustomControl
	{
		private readonly OBDELIXRibbonControlCollection controls = new OBDELIXRibbonControlCollection();

		protected OBDELIXRibbonContainerControl()
		{
		}

		protected OBDELIXRibbonContainerControl(IContainer container) : base(container)
		{
		}

		public OBDELIXRibbonControlCollection Controls
		{
			get { return this.controls; }
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXRibbonTab : OBDELIXRibbonContainerControl
	{
		private bool shared;

		public OBDELIXRibbonTab()
		{
		}

		public OBDELIXRibbonTab(IContainer container) : base(container)
		{
		}

		/// <summary>
		/// True when the tab is shared with other add-ins that declare a tab of the same Id.
		/// </summary>
		public bool Shared
		{
			get { return this.shared; }
			set { this.shared = value; }
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXRibbonGroup : OBDELIXRibbonContainerControl
	{
		public OBDELIXRibbonGroup()
		{
		}

		public OBDELIXRibbonGroup(IContainer container) : base(container)
		{
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXRibbonMenu : OBDELIXRibbonContainerControl
	{
		private OBDELIXRibbonXControlSize size = OBDELIXRibbonXControlSize.Regular;

		public OBDELIXRibbonMenu()
		{
		}

		public OBDELIXRibbonMenu(IContainer container) : base(container)
		{
		}

		public OBDELIXRibbonXControlSize Size
		{
			get { return this.size; }
			set { this.size = value; }
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXRibbonButton : OBDELIXRibbonCustomControl
	{
		private OBDELIXRibbonXControlSize size = OBDELIXRibbonXControlSize.Regular;
		private bool showCaption = true;

		public event OBDELIXRibbonOnAction_EventHandler OnClick;

		public OBDELIXRibbonButton()
		{
		}

		public OBDELIXRibbonButton(IContainer container) : base(container)
		{
		}

		[DefaultValue(true)]
		public bool ShowCaption
		{
			get { return this.showCaption; }
			set { this.showCaption = value; }
		}

		public OBDELIXRibbonXControlSize Size
		{
			get { return this.size; }
			set { this.size = value; }
		}

		internal override void RaiseOnClick(IRibbonControl control, bool pressed)
		{
			OnClick?.Invoke(this, control, pressed);
		}
	}

	/// <summary>
	/// A button with a drop-down menu; the menu is the only control in Controls.
	/// </summary>
	[ToolboxItem(false)]
	public class OBDELIXRibbonSplitButton : OBDELIXRibbonContainerControl
	{
		private OBDELIXRibbonXControlSize size = OBDELIXRibbonXControlSize.Regular;

		public event OBDELIXRibbonOnAction_EventHandler OnClick;

		public OBDELIXRibbonSplitButton()
		{
		}

		public OBDELIXRibbonSplitButton(IContainer container) : base(container)
		{
		}

		public OBDELIXRibbonXControlSize Size
		{
			get { return this.size; }
			set { this.size = value; }
		}

		internal override void RaiseOnClick(IRibbonControl control, bool pressed)
		{
			OnClick?.Invoke(this, control, pressed);
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXRibbonSeparator : OBDELIXRibbonCustomControl
	{
		public OBDELIXRibbonSeparator()
		{
		}

		public OBDELIXRibbonSeparator(IContainer container) : base(container)
		{
		}
	}

	[ToolboxItem(false)]
	public class OBDELIXRibbonMenuSeparator : OBDELIXRibbonCustomControl
	{
		public OBDELIXRibbonMenuSeparator()
		{
		}

		public OBDELIXRibbonMenuSeparator(IContainer container) : base(container)
		{
		}
	}
}
