using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using XtremeSuiteControls;
namespace AxXtremeSuiteControls {
	/// <summary>
	/// Adds support for the TabControl ActiveX control.
	/// </summary>
	[DebuggerStepThrough()]
	[DesignerCategory("Generic")]
	[AxHost.Clsid("{c0de1910-c16f-427d-91d1-d90b7e3a341e}")]
	[DesignTimeVisible(true)]
	[DefaultEvent("SelectedChanged")]
	public class AxTabControl : AxHost {
		private _DTabControl ocx;
		private AxTabControlEventMulticaster eventMulticaster;
		private AxHost.ConnectionPointCookie cookie;
		/// <summary>
		/// Creates the raw object for this ActiveX control.
		/// </summary>
		protected override object CreateInstanceCore(Guid clsid) {
			// Object creation goes through AxSuiteControls rather than the default AxHost path, so
			// every control in the suite is created the same way.
			return AxSuiteControls.CreateComObject(clsid);
		}

		/// <summary>
		/// Create a new AxTabControl.
		/// </summary>
		public AxTabControl() : base("c0de1910-c16f-427d-91d1-d90b7e3a341e") {
			// Registers AboutBox so the designer's About verb calls into the control; it throws if
			// the control is not yet created.
			SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
		}

		#region Properties
		/// <summary>
		///		<para>Window Handle.</para>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-515), ComAliasName("System.Int32")]
		public virtual int hWnd {
			get {
				// Unlike Enabled, Font and RightToLeft, this and the other pass-through members
				// have no base fallback and throw whenever the control is not attached.
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertyGet);
				// This is the control's own window handle as reported through COM, separate from
				// the Handle of this AxHost.
				return ocx.hWnd;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("hWnd", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.hWnd = value;
			}
		}

		/// <summary>
		///		<para>Enables or disables a Window.</para>
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-514)]
		public override bool Enabled {
			get {
				// Before the control exists, or while its properties are not yet valid, the value
				// comes from the base Control so design-time and early reads still work.
				if(ocx != null && PropsValid()) return ocx.Enabled;
				else return base.Enabled;
			}
			set {
				// The base is set first and always, so the value survives even when ocx is null
				// and can be passed on once the control is created.
				base.Enabled = value;
				if(ocx != null) ocx.Enabled = value;
			}
		}

		/// <summary>
		///		<para>Sets the font for the text in a Window.</para>
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ComAliasName("stdole.StdFont"), DispId(-512)]
		public override Font Font {
			get {
				// The control stores an OLE font; it is turned into a System.Drawing.Font on every
				// read, so each get may return a new object.
				if(ocx != null && PropsValid()) return GetFontFromIFont(ocx.Font);
				else return base.Font;
			}
			set {
				// The base keeps the managed font for the case where ocx is still null; the
				// control receives the OLE font equivalent only when it exists.
				base.Font = value;
				// The cast to stdole.StdFont is required because the control's Font property is
				// typed as that OLE Automation class, not as IFont.
				if(ocx != null) ocx.Font = (stdole.StdFont)GetIFontFromFont(value);
			}
		}

		/// <summary>
		///		<para>Retrieves or sets a value determining is a TabControl is reorderable, or user can move or remove</para>
		///		<para>any items.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(8)]
		public virtual bool AllowReorder {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("AllowReorder", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AllowReorder;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("AllowReorder", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AllowReorder = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets the Icon Manager.</para>
		///		<para>Although you can simply add images to TabControl using an ImageList, using Icon Manager allows to</para>
		///		<para>add images with more than one size.</para>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(11)]
		public virtual ImageManagerIcons Icons {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Icons;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("Icons", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Icons = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets a value determining whether the focus</para>
		///		<para>rectangle is visible or not.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(20)]
		public virtual bool DrawFocusRect {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("DrawFocusRect", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.DrawFocusRect;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("DrawFocusRect", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.DrawFocusRect = value;
			}
		}

		/// <summary>
		///		<para>Returns/sets a value that determines whether a form is displayed</para>
		///		<para>with right-to-left alignment.</para>
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-611)]
		public override bool RightToLeft {
			get {
				// Same fallback as Enabled: read from the base until the control is present and
				// its properties are valid.
				if(ocx != null && PropsValid()) return ocx.RightToLeft;
				else return base.RightToLeft;
			}
			set {
				// Stored on the base first so the setting is kept even before the control exists.
				base.RightToLeft = value;
				if(ocx != null) ocx.RightToLeft = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets a value determining if client tab item</para>
		///		<para>will be resized after nonclient paint.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(38)]
		public virtual bool AutoResizeClient {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("AutoResizeClient", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.AutoResizeClient;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("AutoResizeClient", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.AutoResizeClient = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets the number of items contained in the TabControl object.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(7)]
		public virtual int ItemCount {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ItemCount", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ItemCount;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ItemCount", AxHost.ActiveXInvokeKind.PropertySet);
				// Writing the count goes straight to the control, which decides how items are
				// added or dropped to match it.
				ocx.ItemCount = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets the currently selected tab item.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(40)]
		public virtual int SelectedItem {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("SelectedItem", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.SelectedItem;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("SelectedItem", AxHost.ActiveXInvokeKind.PropertySet);
				// The index is passed through unchecked; the range it accepts is whatever the
				// control enforces.
				ocx.SelectedItem = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets an appearance of the tabs.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(41)]
		public virtual XTPTabAppearanceStyle Appearance {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Appearance;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("Appearance", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Appearance = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets the system of colors used for selected and hot items.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(42)]
		public virtual XTPTabColorStyle Color {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Color;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("Color", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.Color = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets an amount of pixels that the header will</para>
		///		<para>be scrolled by during navigation.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(45)]
		public virtual int HeaderScrollOffset {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("HeaderScrollOffset", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.HeaderScrollOffset;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("HeaderScrollOffset", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.HeaderScrollOffset = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets a value indicating whether the items</para>
		///		<para>in the tab control support markup text.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(46)]
		public virtual bool EnableMarkup {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.EnableMarkup;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("EnableMarkup", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.EnableMarkup = value;
			}
		}

		/// <summary>
		///		<para>Retrieves or sets a value that indicates how this object will</para>
		///		<para>handle drop operations that were started either by another OLE drag/drop</para>
		///		<para>source outside the application or by a OLE drag/drop source by another OCX inside the application</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(52)]
		public virtual OLEDropConstants OLEDropMode {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("OLEDropMode", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.OLEDropMode;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("OLEDropMode", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.OLEDropMode = value;
			}
		}

		/// <summary>
		///		<para>Determines visibility of close button on tab items.</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(22)]
		public virtual XTPTabItemButtonFlags ShowCloseItemButton {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ShowCloseItemButton", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ShowCloseItemButton;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ShowCloseItemButton", AxHost.ActiveXInvokeKind.PropertySet);
				ocx.ShowCloseItemButton = value;
			}
		}

		/// <summary>
		/// Returns a value indicating whether the control will automatically recreate itself on reparenting.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(10002000)]
		public virtual bool ReCreateReparented {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ReCreateReparented;
			}
			set {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ReCreateReparented", AxHost.ActiveXInvokeKind.PropertySet);
				// Set before the control is moved to a new parent to have any effect on that move.
				ocx.ReCreateReparented = value;
			}
		}

		/// <summary>
		///		<para>Retrieves the PaintManager object.</para>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
		public virtual TabPaintManager PaintManager {
			// Read-only: the paint manager belongs to the control and is only exposed here, never
			// replaced.
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("PaintManager", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.PaintManager;
			}
		}

		/// <summary>
		///		<para>Retrieves the currently selected TabControlitem object.</para>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(10)]
		public virtual TabControlItem Selected {
			// Returns the control's item object for the current selection, which is separate from
			// the SelectedItem index.
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("Selected", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.Selected;
			}
		}

		/// <summary>
		///		<para>Retrieves the ToolTipContext object.</para>
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(12)]
		public virtual ToolTipContext ToolTipContext {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ToolTipContext", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ToolTipContext;
			}
		}

		/// <summary>
		///		<para>Returns the position of client area on x-scale</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(16)]
		public virtual float ClientLeft {
			// ClientLeft, ClientTop, ClientWidth and ClientHeight are floats from the control,
			// while GetClientRect returns the same area as whole numbers.
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ClientLeft", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ClientLeft;
			}
		}

		/// <summary>
		///		<para>Returns the position of client area on y-scale</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(17)]
		public virtual float ClientTop {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ClientTop", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ClientTop;
			}
		}

		/// <summary>
		///		<para>Returns the width of the client area</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(18)]
		public virtual float ClientWidth {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ClientWidth", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ClientWidth;
			}
		}

		/// <summary>
		///		<para>Returns the height of the client area</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(19)]
		public virtual float ClientHeight {
			get {
				if(ocx == null) throw new AxHost.InvalidActiveXStateException("ClientHeight", AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.ClientHeight;
			}
		}

		#endregion
		#region Event delegates
		/// <summary>
		/// Represents the method that will handle the SelectedChanged event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_SelectedChangedEventHandler SelectedChanged;
		/// <summary>
		/// Represents the method that will handle the MouseUpEvent event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_MouseUpEventHandler MouseUpEvent;
		/// <summary>
		/// Represents the method that will handle the NavigateButtonClick event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_NavigateButtonClickEventHandler NavigateButtonClick;
		/// <summary>
		/// Represents the method that will handle the MouseMoveEvent event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_MouseMoveEventHandler MouseMoveEvent;
		/// <summary>
		/// Represents the method that will handle the BeforeItemClick event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_BeforeItemClickEventHandler BeforeItemClick;
		/// <summary>
		/// Represents the method that will handle the OLEDragOver event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_OLEDragOverEventHandler OLEDragOver;
		/// <summary>
		/// Represents the method that will handle the OLEDragDrop event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_OLEDragDropEventHandler OLEDragDrop;
		/// <summary>
		/// Represents the method that will handle the ItemOrderChanged event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_ItemOrderChangedEventHandler ItemOrderChanged;
		/// <summary>
		/// Represents the method that will handle the ItemDblClick event of a AxTabControl.
		/// </summary>
		public event _DTabControlEvents_ItemDblClickEventHandler ItemDblClick;
		/// <summary>
		/// Represents the method that will handle the ReCreated event of a AxTabControl.
		/// </summary>
		public event EventHandler ReCreated;
		#endregion
		#region Methods
		/// <summary>
		///		<para>Inserts new TabControlItem object.</para>
		/// </summary>
		public virtual TabControlItem InsertItem(int index, string caption, int child, int image) {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("InsertItem", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The index, child and image values go to the control unchanged; the returned
			// TabControlItem is the control's own item object.
			TabControlItem retVal = ocx.InsertItem(index, caption, child, image);
			return retVal;
		}

		/// <summary>
		///		<para>Sets the image list used by the TabControl.</para>
		/// </summary>
		public virtual void SetImageList(object imageList) {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("SetImageList", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Takes an object so any COM-visible image list can be passed; the control does the
			// type check.
			ocx.SetImageList(imageList);
		}

		/// <summary>
		///		<para>Removes an item from the TabControl.</para>
		/// </summary>
		public virtual void RemoveItem(int index) {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("RemoveItem", AxHost.ActiveXInvokeKind.MethodInvoke);
			// No range check here; a bad index is reported by the control.
			ocx.RemoveItem(index);
		}

		/// <summary>
		///		<para>Retrieves an element of the Collection object</para>
		///		<para>by ordinal position (index).</para>
		/// </summary>
		public virtual TabControlItem Item(int index) {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("Item", AxHost.ActiveXInvokeKind.MethodInvoke);
			// Returns the control's item at that ordinal position; bounds are the control's to
			// enforce.
			TabControlItem retVal = ocx.Item(index);
			return retVal;
		}

		/// <summary>
		///		<para>Removes all items from the TabControl.</para>
		/// </summary>
		public virtual void RemoveAll() {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("RemoveAll", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.RemoveAll();
		}

		/// <summary>
		///		<para>Returns the tab item lying in specified position.</para>
		/// </summary>
		public virtual TabControlItem HitTest(int x, int y) {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("HitTest", AxHost.ActiveXInvokeKind.MethodInvoke);
			// The coordinates go to the control as given; it returns the tab item found there.
			TabControlItem retVal = ocx.HitTest(x, y);
			return retVal;
		}

		/// <summary>
		///		<para>Shows or hides system navigate buttons on tab control.</para>
		/// </summary>
		public virtual void ShowNavigateButton(XTPTabNavigateButton button, XTPTabNavigateButtonFlags flags) {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("ShowNavigateButton", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.ShowNavigateButton(button, flags);
		}

		/// <summary>
		///		<para>Returns the size of client area.</para>
		/// </summary>
		public virtual void GetClientRect(out int left, out int top, out int right, out int bottom) {
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("GetClientRect", AxHost.ActiveXInvokeKind.MethodInvoke);
			// All four values come from the control; the method throws before they are set if the
			// control is not attached.
			ocx.GetClientRect(out left, out top, out right, out bottom);
		}

		/// <summary>
		///		<para>Displays the product information splash screen.</para>
		/// </summary>
		public virtual void AboutBox() {
			// The designer's About verb reaches the control through this method, so it shares the
			// same not-attached check.
			if(ocx == null) throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.AboutBox();
		}
		#endregion

		#region AxHost overrides
		/// <summary>
		///  Creates a connection point between the incoming event interface of the ActiveX
		///  control and the "Ax" implementation of it.
		/// </summary>
		protected override void CreateSink() {
			// Any failure here is swallowed, so the control still hosts and its properties still
			// work, but none of the events below will ever fire.
			try {
				// The multicaster holds this wrapper, so events raised by the control reach this
				// instance's handlers with this wrapper in scope.
				eventMulticaster = new AxTabControlEventMulticaster(this);
				// The cookie ties the control's _DTabControlEvents source to the multicaster,
				// which forwards each COM event to the matching RaiseOn method below; it is kept
				// so DetachSink can disconnect the same connection.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(_DTabControlEvents));
			} catch(System.Exception) {
			}
		}

		/// <summary>
		///  Disconnects the connection point created by CreateSink().
		/// </summary>
		protected override void DetachSink() {
			// Runs when the control is torn down; every exception is swallowed so disposal is
			// never interrupted by the COM side.
			try {
				// If CreateSink failed, cookie is still null; the catch keeps teardown from
				// throwing in that case and when the control is already gone.
				cookie.Disconnect();
			} catch(System.Exception) {
			}
		}

		/// <summary>
		///  Returns the interface being used for communication with the ActiveX
		///  control.
		/// </summary>
		protected override void AttachInterfaces() {
			try {
				// AttachInterfaces runs before CreateSink, so ocx must be set here for the
				// connection point to bind; if the cast fails, ocx stays null and every member
				// that checks it throws InvalidActiveXStateException instead of reaching the
				// control.
				ocx = (_DTabControl)GetOcx(); 
			} catch(System.Exception) {
			}
		}
		#endregion

		#region Event handler wrappers
		/// <summary>
		/// Reads the field once per check; a handler removed on another thread between the check
		/// and the call is not guarded against here.
		/// </summary>
		internal void RaiseOnSelectedChanged(object sender, _DTabControlEvents_SelectedChangedEvent e) {
			// Raised when the control sends the event; if CreateSink failed, this is never called.
			if(SelectedChanged != null) SelectedChanged(sender, e);
		}

		internal void RaiseOnMouseUpEvent(object sender, _DTabControlEvents_MouseUpEvent e) {
			if(MouseUpEvent != null) MouseUpEvent(sender, e);
		}

		internal void RaiseOnNavigateButtonClick(object sender, _DTabControlEvents_NavigateButtonClickEvent e) {
			if(NavigateButtonClick != null) NavigateButtonClick(sender, e);
		}

		internal void RaiseOnMouseMoveEvent(object sender, _DTabControlEvents_MouseMoveEvent e) {
			if(MouseMoveEvent != null) MouseMoveEvent(sender, e);
		}

		internal void RaiseOnBeforeItemClick(object sender, _DTabControlEvents_BeforeItemClickEvent e) {
			if(BeforeItemClick != null) BeforeItemClick(sender, e);
		}

		internal void RaiseOnOLEDragOver(object sender, _DTabControlEvents_OLEDragOverEvent e) {
			if(OLEDragOver != null) OLEDragOver(sender, e);
		}

		internal void RaiseOnOLEDragDrop(object sender, _DTabControlEvents_OLEDragDropEvent e) {
			if(OLEDragDrop != null) OLEDragDrop(sender, e);
		}

		internal void RaiseOnItemOrderChanged(object sender, _DTabControlEvents_ItemOrderChangedEvent e) {
			if(ItemOrderChanged != null) ItemOrderChanged(sender, e);
		}

		internal void RaiseOnItemDblClick(object sender, _DTabControlEvents_ItemDblClickEvent e) {
			if(ItemDblClick != null) ItemDblClick(sender, e);
		}

		/// <summary>
		/// ReCreated uses a plain EventHandler, unlike the other events, which carry typed event
		/// argument classes from the interop assembly.
		/// </summary>
		internal void RaiseOnReCreated(object sender, EventArgs e) {
			if(ReCreated != null) ReCreated(sender, e);
		}
		#endregion
	}
}
