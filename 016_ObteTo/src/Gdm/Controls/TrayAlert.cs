using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using XtremeSuiteControls;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.Controls
{
    /// <summary>
    /// Represents a tray icon with alerts in a popup window, as well as a balloon tip notification;
    /// </summary>
    public class TrayAlert : UserControl
    {
        #region States
        private Icon _HeaderIcon;
        private Image _AlertEvent;
        private Color _BorderColor;
        private Color _HeaderBackColor;
        private Color _HeaderForeColor;
        private Color _FooterBackColor;
        private Color _FooterForeColor;
        private TrayAlertState _State;
        private const int STD_HEIGHT = 100;
        #endregion

        #region Popup methods
        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        public void ShowPopup(string title, string description)
        {
            // Routes to the handle overload with IntPtr.Zero, which registers the default alert
            // image.
            ShowPopup(title, description, null, IntPtr.Zero);
        }

        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        /// <param name="icon">The icon to display with the popup.</param>
        public void ShowPopup(string title, string description , Icon icon)
        {
            // The null action trims to an empty list, so no footer links are rendered.
            ShowPopup(title, description, null, icon);
        }

        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        /// <param name="bitmap">The bitmap to display with the popup.</param>
        public void ShowPopup(string title, string description , Bitmap bitmap)
        {
            ShowPopup(title, description, null, bitmap);
        }

        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        /// <param name="image">The image to display with the popup.</param>
        public void ShowPopup(string title, string description , Image image)
        {
            ShowPopup(title, description, null, image);
        }
        
        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        /// <param name="action">The action of the popup window.</param>
        public void ShowPopup(string title, string description , string action)
        {
            // Routes to the handle overload with IntPtr.Zero, so the default alert image is shown
            // with the given actions.
            ShowPopup(title, description, action, IntPtr.Zero);
        }

        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        /// <param name="action">The action of the popup window.</param>
        /// <param name="icon">The icon to display with the popup.</param>
        public void ShowPopup(string title, string description , string action, Icon icon)
        {
            if (icon == null)
            {
                ShowPopup(title, description, action, IntPtr.Zero);
            }
            else
            {
                // The caller's icon is registered under 1575, the index the popup's image item
                // reads, so it takes the place of the default image for this alert.
                TrayPopup.Icons.AddIcon(icon.Handle.ToInt32(), 1575, XTPImageState.xtpImageNormal);
                ShowPopup(title, description, action, icon.Handle);
            }
        }

        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        /// <param name="action">The action of the popup window.</param>
        /// <param name="bitmap">The bitmap to display with the popup.</param>
        public void ShowPopup(string title, string description , string action, Bitmap bitmap)
        {
            if (bitmap == null)
            {
                ShowPopup(title, description, action, IntPtr.Zero);
            }
            else
            {
                // The bitmap is registered under 1575 so the popup's image item shows it.
                // GetHbitmap is called once here, and the same GDI handle is passed on.
                IntPtr hbmp = bitmap.GetHbitmap();
                TrayPopup.Icons.AddBitmap(hbmp.ToInt32(), 1575, XTPImageState.xtpImageNormal, true);
                ShowPopup(title, description, action, hbmp);
            }
        }

        /// <summary>
        /// Shows the popup.
        /// </summary>
        /// <param name="title">The title of the popup window.</param>
        /// <param name="description">The description of the popup window.</param>
        /// <param name="action">The action of the popup window.</param>
        /// <param name="image">The image to display with the popup.</param>
        public void ShowPopup(string title, string description , string action, Image image)
        {
            if (image == null)
            {
                ShowPopup(title, description, action, IntPtr.Zero);
            }
            else
            {
                // The cast assumes the Image is a Bitmap; any other Image subtype throws
                // InvalidCastException here.
                IntPtr hbmp = ((Bitmap)image).GetHbitmap();
                TrayPopup.Icons.AddBitmap(hbmp.ToInt32(), 1575, XTPImageState.xtpImageNormal, true);
                ShowPopup(title, description, action, hbmp);
            }
        }

        private void ShowPopup(string title, string description , string action, IntPtr imageHandle)
        {
            // Blank description lines are dropped by RemoveEmptyEntries, so "a\r\n\r\nb" renders
            // two rows, not three. Only CRLF separates lines; a bare LF stays inside one row.
            string[] desc = Strings.Trim(description).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Each remaining action line becomes one footer link whose Id is its 1-based position,
            // so the second line reports Id 2 to PopupActionClicked.
            string[] acts = Strings.Trim(action).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

            // An alert that is still shown is closed first, so a new call replaces the visible
            // alert instead of stacking a second one.
            if (PopupState == TrayAlertState.Shown) { ClosePopup(); } //close the popup if it is visible
            // With no caller image, the default alert image is registered under 1575, the same
            // index the icon item in RenderPopup draws, so every alert shows some image.
            if (imageHandle.Equals(IntPtr.Zero)) { TrayPopup.Icons.AddBitmap(((Bitmap)_AlertEvent).GetHbitmap().ToInt32(), 1575, XTPImageState.xtpImageNormal, true); }

            RenderPopup(title, desc, acts); //render the popup
            TrayPopup.Show(); //show the popup
        }

        private Size _Size = new Size(375, STD_HEIGHT);

        /// <summary>
        /// Closes the popup.
        /// </summary>
        public void ClosePopup()
        {
            TrayPopup.Close();
        }
       
        /// <summary>
        /// Hides the popup.
        /// </summary>
        public void HidePopup()
        {
            TrayPopup.Hide();
        }
        
        /// <summary>
        /// Sets the popup size.
        /// </summary>
        /// <param name="width">The popup width.</param>
        /// <param name="height">The popup height.</param>
        public void SetPopupSize(int width , int height)
        {
            _Size = new Size(width ,height);
            TrayPopup.SetSize(_Size.Width,_Size.Height);
        }
        #endregion

        #region Popup properties
        /// <summary>
        /// Gets or sets the type of animation used to show
        /// the popup window.
        /// </summary>
        /// <returns>A TrayAlertAnimation.
        /// The type of animation used to show the popup
        /// window. The default is Slide.</returns>
        public TrayAlertAnimation Animation
        {
            get { return (TrayAlertAnimation)TrayPopup.Animation; }
            set { TrayPopup.Animation = (XTPPopupAnimation)value; }
        }
        
        /// <summary>
        /// Gets or sets the length of time, in milliseconds, to display the popup window.
        /// </summary>
        /// <returns>An Integer.
        /// The length of time, in milliseconds, to display the popup
        /// window.</returns>
        public int Timeout
        {
            get { return TrayPopup.ShowDelay; }
            set { TrayPopup.ShowDelay = value; }
        }
        
        /// <summary>
        /// Gets or sets the transparency percentage of the popup window.
        /// </summary>
        /// <returns>An Integer.
        /// The transparency percentage of the popup
        /// window. The default is 230.</returns>
        public int Transparency
        {
            get { return TrayPopup.Transparency; }
            set { TrayPopup.Transparency = value; }
        }
        
        /// <summary>
        /// Gets or sets the width, in pixels, of the popup window.
        /// </summary>
        /// <returns>An Integer.
        /// The width, in pixels, of the popup window. The
        /// default is 375.</returns>
        public int PopupWidth
        {
            get { return _Size.Width; }
            set { _Size.Width = value; TrayPopup.CtlWidth = _Size.Width; }
        }
        
        /// <summary>
        /// Gets or sets the height, in pixels, of the popup window.
        /// </summary>
        /// <returns>An Integer.
        /// The height, in pixels, of the popup window.
        /// The default is 100.</returns>
        public int PopupHeight
        {
            get { return _Size.Height; }
            set { _Size.Height  = value; TrayPopup.CtlHeight = _Size.Height; }
        }

        /// <summary>
        /// Returns the state of the popup.
        /// </summary>
        /// <returns>An TrayAlertState. The state of the popup, whether it is open,
        /// closed, or opening.</returns>
        [System.ComponentModel.Browsable(false)]
        public TrayAlertState PopupState { get { return _State; } }
        
        /// <summary>
        /// Gets or sets the popup window's border color.
        /// </summary>
        /// <returns>A Color. The color of the window's border. The
        /// default is System.Drawing.SystemColors.ActiveBorder.</returns>
        public Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }
        
        /// <summary>
        /// Gets or sets the popup window's header background
        /// color.
        /// </summary>
        /// <returns>A Color. The header background color of the
        /// popup window. The default is the background color of the control.</returns>
        public Color HeaderBackColor
        {
            get { return _HeaderBackColor; }
            set { _HeaderBackColor = value; }
        }
        
        /// <summary>
        /// Gets or sets the popup window's header text color.
        /// </summary>
        /// <returns>A Color. The header text color of the popup
        /// window. The default is the foreground color of the control.</returns>
        public Color HeaderForeColor
        {
            get { return _HeaderForeColor; }
            set { _HeaderForeColor = value; }
        }
       
        /// <summary>
        /// Gets or sets the popup window's footer background
        /// color.
        /// </summary>
        /// <returns>A Color. The footer background color of the
        /// popup window. The default is the background color of the control.</returns>
        public Color FooterBackColor
        {
            get { return _FooterBackColor; }
            set { _FooterBackColor = value; }
        }
        
        /// <summary>
        /// Gets or sets the popup window's footer text color.
        /// </summary>
        /// <returns>A Color. The footer text color of the popup
        /// window. The default is System.Drawing.SystemColors.HotTrack.</returns>
        public Color FooterForeColor
        {
            get { return _FooterForeColor; }
            set { _FooterForeColor = value; }
        }
       
        /// <summary>
        /// Gets or sets the icon for the header region of the popup window.
        /// If the icon is nothing, the icon of the control is used.
        /// </summary>
        /// <returns>An Icon. The icon of the
        /// header region of the popup window. The default is the icon
        /// of the control.</returns>
        public Icon HeaderIcon
        {
            get { return _HeaderIcon; }
            set { _HeaderIcon = value; }
        }
        #endregion

        #region Balloon Tip methods
        /// <summary>
        /// Displays a balloon tip in the taskbar for a specified time.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description"></param>
        public void ShowBalloonTip(string title, string description)
        {
            ShowBalloonTip(title, description, ToolTipIcon.None);
        }
        
        /// <summary>
        /// Displays a balloon tip in the taskbar for a specified time.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="description"></param>
        /// <param name="icon"></param>
        public void ShowBalloonTip(string title, string description, ToolTipIcon icon)
        {
            // The balloon reuses the popup's Timeout value as its display time.
            TrayIcon.ShowBalloonTip(Timeout, title, description, icon);
        }

        /// <summary>
        /// Hides the tray icon.
        /// </summary>
        public void HideIcon()
        {
            TrayIcon.Visible = false;
        }
        
        /// <summary>
        /// Shows the tray icon.
        /// </summary>
        public void ShowIcon()
        {
            TrayIcon.Visible = true;
        }

        /// <summary>
        /// Gets or sets the current icon.
        /// </summary>
        /// <returns>An Icon.
        /// The <see cref="T:System.Drawing.Icon" /> displayed
        /// by the <see cref="T:System.Windows.Forms.NotifyIcon" /> control. The
        /// default is the standard alert icon.
        /// </returns>
        /// <PermissionSet>
        /// 	<IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Read="Demand" PathDiscovery="Demand" />
        /// 	<IPermission class="System.Security.Permissions.UIPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Window="AllWindows" />
        /// </PermissionSet>
        public Icon Icon
        {
            get { return TrayIcon.Icon; }
            set { TrayIcon.Icon = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tray icon and balloon tip
        /// is visible, or not.
        /// </summary>
        /// <returns>A Boolean.
        /// true if the control is visible; otherwise, false. The default is false.</returns>
        /// <PermissionSet>
        /// 	<IPermission class="System.Security.Permissions.FileIOPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Read="Demand" PathDiscovery="Demand" />
        /// 	<IPermission class="System.Security.Permissions.UIPermission, mscorlib, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" version="1" Window="AllWindows" />
        /// </PermissionSet>
        [System.ComponentModel.DefaultValue(false)]
        public bool Visible
        {
            get { return TrayIcon.Visible; }
            set { TrayIcon.Visible = value; }
        }

        /// <summary>Gets or sets the text associated with this control.</summary>
        /// <returns>The text associated with this control.</returns>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Bindable(true)]
        public override string Text
        {
            get { return TrayIcon.Text; }
            // The text is cut to 63 characters before it reaches NotifyIcon, which rejects tooltip
            // text of 64 characters or more.
            set { TrayIcon.Text = (Strings.Len(value) > 63) ? Strings.Left(value, 63) : value; }
        }

        /// <summary>
        /// Gets or sets the shortcut menu for the control.
        /// </summary>
        /// <returns>The <see cref="T:System.Windows.Forms.ContextMenu" /> associated with the control. The default is null.</returns>
        public override ContextMenu ContextMenu
        {
            get { return TrayIcon.ContextMenu; }
            set { TrayIcon.ContextMenu = value; }
        }
        
        /// <summary>
        /// Gets or sets the shortcut menu for the control.
        /// </summary>
        /// <returns>The <see cref="T:System.Windows.Forms.ContextMenuStrip" /> associated with the control. The default is null.</returns>
        public override ContextMenuStrip ContextMenuStrip
        {
            get { return TrayIcon.ContextMenuStrip; }
            set { TrayIcon.ContextMenuStrip = value; }
        }
        #endregion

        #region Popup events
        /// <summary>
        /// Occurs when an action in the popup window is clicked.
        /// </summary>
        [CLSCompliant(false)]
        public event TrayAlertPopupEventHandler PopupActionClicked
        {
            // Handlers are kept in private lists rather than delegate fields. A handler added
            // twice runs twice, and each remove takes out one copy.
            add { (e_PopupActionClicked ?? (e_PopupActionClicked = new List<TrayAlertPopupEventHandler>())).Add(value); }
            remove
            {
                if (e_PopupActionClicked == null) { return; }
                e_PopupActionClicked.Remove(value);
            }
        }

        /// <summary>
        /// Raises the PopupActionClicked event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The data describing the action that was clicked.</param>
        [CLSCompliant(false)]
        protected internal void RaisePopupActionClicked(object sender, TrayAlertPopupEventArgs e)
        {
            if (e_PopupActionClicked == null) { return; }
            // Handlers run in the order they were added. An exception in one handler stops the
            // handlers after it from running.
            e_PopupActionClicked.ForEach(new Action<TrayAlertPopupEventHandler>((h) => { if (h != null) { h(sender, e); } }));
        }

        /// <summary>
        /// Occurs when the balloon tip is clicked.
        /// </summary>
        public event EventHandler BalloonTipClicked
        {
            add { (e_BalloonTipClicked ?? (e_BalloonTipClicked = new List<EventHandler>())).Add(value); }
            remove
            {
                if (e_BalloonTipClicked == null) { return; }
                e_BalloonTipClicked.Remove(value);
            }
        }

        /// <summary>
        /// Raises the BalloonTipClicked event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaiseBalloonTipClicked(object sender, EventArgs e)
        {
            if (e_BalloonTipClicked == null) { return; }
            e_BalloonTipClicked.ForEach(new Action<EventHandler>((h) => { if (h != null) { h(sender, e); } }));
        }

        /// <summary>
        /// Occurs when the state of the popup window or the balloon tip changes.
        /// </summary>
        public event EventHandler PopupStateChanged
        {
            add { (e_PopupStateChanged ?? (e_PopupStateChanged = new List<EventHandler>())).Add(value); }
            remove
            {
                if (e_PopupStateChanged == null) { return; }
                e_PopupStateChanged.Remove(value);
            }
        }
       
        /// <summary>
        /// Raises the PopupStateChanged event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected internal void RaisePopupStateChanged(object sender , EventArgs e)
        {
            if (e_PopupStateChanged == null) { return; }
            e_PopupStateChanged.ForEach(new Action<EventHandler>((h) => { if (h != null) { h(sender, e); } }));
        }
        
        #region Event containers
        private List<TrayAlertPopupEventHandler> e_PopupActionClicked;
        private List<EventHandler> e_BalloonTipClicked;
        private List<EventHandler> e_PopupStateChanged;
        #endregion
        #endregion

        #region Popup rendering
        /// <summary>
        /// Clears all popup items and rebuilds them from scratch. Items are drawn in the order
        /// added, so the background goes first and the header, text and footer are laid over it.
        /// Any exception is swallowed, so a failure leaves a partly built popup and reports
        /// nothing.
        /// </summary>
        private void RenderPopup(string title , string[] descriptions , string[] actions)
        {
            try
            {
                var nextY = 0;

                TrayPopup.RemoveAllItems() ;

                if (descriptions != null)
                {
                    // The first three description rows fit the standard height. Each row past the
                    // third adds one font height: with a 13 px font and 5 rows, the popup grows by
                    // 26 px to 126.
                    if (descriptions.Length > 3) 
                    {
                        int sz = Font.Height * (descriptions.Length - 3);
                        // The growth is applied only while the configured height is below the
                        // standard height plus the extra rows. A user height already tall enough
                        // is left alone.
                        if (_Size.Height < STD_HEIGHT + sz) { TrayPopup.CtlHeight = _Size.Height + sz; }
                    }
                    else if ((TrayPopup.CtlHeight > _Size.Height))
                    {
                        // When three or fewer rows remain, a height grown by an earlier alert
                        // shrinks back to the configured height.
                        TrayPopup.CtlHeight = _Size.Height;
                    }
                }

                //the background and the border
                var itm = TrayPopup.AddItem(0, 0, TrayPopup.CtlWidth, TrayPopup.CtlHeight, string.Empty , Convert.ToUInt32(ColorTranslator.ToWin32(BackColor)) , Convert.ToUInt32(ColorTranslator.ToWin32(_BorderColor)));  //create a new popup item
                itm.HyperLink = false;

                // Header band, inset by 1 px so the border drawn by the full-size item underneath
                // stays visible.
                itm = TrayPopup.AddItem(1 , 1 , TrayPopup.CtlWidth - 1 , 23 , string.Empty , Convert.ToUInt32(ColorTranslator.ToWin32(_HeaderBackColor)), null); //create a new popup item
                itm.HyperLink = false;

                //the header
                itm = TrayPopup.AddItem(5 , 5 , TrayPopup.CtlWidth , 22 , string.Empty, null, null); //create a new popup item
                itm.HyperLink = false;
                if (_HeaderIcon != null)
                {
                    // The 16x16 copy makes header icons of any source size fit the 22 px header
                    // row. Priority runs HeaderIcon, then the tray icon, then stock image 1560.
                    itm.SetIcon(new Icon(_HeaderIcon, new Size(16, 16)).Handle.ToInt32(), XTPPopupItemIcon.xtpPopupItemIconNormal); //set the icon
                }
                else if (Icon != null)
                {
                    itm.SetIcon(new Icon(Icon, new Size(16, 16)).Handle.ToInt32(), XTPPopupItemIcon.xtpPopupItemIconNormal); //set the icon
                }
                else
                {
                    itm.IconIndex = 1560;
                }

                // The close button's Id 1732 is matched in TrayPopup_ItemClick. Its icon index
                // 1732 picks up the normal, hot and pressed images registered in TrayAlert_Load.
                itm = TrayPopup.AddItem(TrayPopup.CtlWidth - 20 , 5 , TrayPopup.CtlWidth - 3 , 20 , string.Empty, null, null); //create a new popup item
                itm.Id = 1732;
                itm.IconIndex = 1732;
                itm.Button = true; //the close button
                itm.HyperLink = false;

                // The title spans from x 26, after the header icon, to 22 px short of the right
                // edge, where the close button begins.
                itm = TrayPopup.AddItem(26 , 5 , TrayPopup.CtlWidth - 22 , 22 , Strings.Trim(title), null, null); //create a new popup item
                itm.TextAlignment = XTPItemAlignment.xtpAlignLeftCenter | XTPItemAlignment.xtpItemAlignTextLeft;
                itm.TextColor = Convert.ToUInt32(ColorTranslator.ToWin32(_HeaderForeColor));
                itm.HyperLink = false; //the title

                itm.Font.Name = Font.Name;
                itm.Font.Size = 9;
                itm.Font.Bold = true;
                //the title

                //the icon
                itm = TrayPopup.AddItem(9 , 27 , 41 , 59 , string.Empty, null, null); //create a new popup item
                itm.HyperLink = false;
                itm.IconIndex = 1575;
                //the icon

                //the description
                if (descriptions != null)
                {
                    if (descriptions.Length > 0)
                    {
                        for (int i = 0; i <= descriptions.Length - 1; i++)
                        {
                            int height = Font.Height;
                            // Row i spans y 26+i·h to 26+(i+1)·h. With h = 13, row 0 covers 26–39
                            // and row 1 covers 39–52.
                            itm = TrayPopup.AddItem(50 , 26 + (i * height) , TrayPopup.CtlWidth - 9 , 26 + ((i + 1) * height) , descriptions[i], null, null); //create a new popup item

                            itm.TextAlignment = XTPItemAlignment.xtpAlignLeftCenter | XTPItemAlignment.xtpItemAlignTextLeft;
                            itm.TextColor = Convert.ToUInt32(ColorTranslator.ToWin32(ForeColor));
                            itm.HyperLink = false; //the description

                            itm.Font.Name = Font.Name;
                            itm.Font.Size = 8;
                            itm.Font.Bold = false;
                        }
                    }
                }
                //the description

                //cut the line between the footer and the content
                itm = TrayPopup.AddItem(1 , TrayPopup.CtlHeight - 25 , TrayPopup.CtlWidth - 1 , TrayPopup.CtlHeight - 1 , string.Empty , Convert.ToUInt32(ColorTranslator.ToWin32(_FooterBackColor)), null); //create a new popup item
                itm.HyperLink = false; //the item paints the footer
                //cut the line between the footer and the content

                //the footer
                if (actions != null)
                    if (actions.Length > 0)
                    {
                        // Links start at x 50, lined up with the description column.
                        nextY = 50;
                        for (int i = 0; i <= actions.Length - 1; i++)
                        {
                            itm = TrayPopup.AddItem(nextY , TrayPopup.CtlHeight - 20 , TrayPopup.CtlWidth - 9 , TrayPopup.CtlHeight , actions[i], null, null); //create a new popup item

                            itm.TextColor = Convert.ToUInt32(ColorTranslator.ToWin32(_FooterForeColor));
                            itm.HyperLink = true; //the action
                            // Ids start at 1 so that TrayPopup_ItemClick, which fires only for Id
                            // > 0, skips the non-link items left at the default Id.
                            itm.Id = i + 1;

                            itm.Font.Name = Font.Name;
                            itm.Font.Size = 9;
                            itm.Font.Bold = false;

                            itm.CalculateWidth(); //resize the item to fit content

                            // Each link starts 9 px after the measured width of the previous one.
                            // A 60 px link at x 50 puts the next one at 119.
                            nextY += itm.Width + 9; //the next footer selector
                        }
                    }
                //the footer
            }
            catch
            {
            }
        }
        #endregion

        #region Themes
        private struct ThemeInfo
        {
            public readonly string Name;
            public Color BackColor, ForeColor;
            public Color BorderColor, HeaderBackColor, HeaderForeColor, FooterBackColor, FooterForeColor;

            public ThemeInfo(string name) : this() { Name = name; }
        }

        private static List<ThemeInfo> _Themes;

        /// <summary>
        /// Gets a list of available themes.
        /// </summary>
        /// <returns></returns>
        public static string[] GetThemeNames()
        {
            return Themes.Select((theme) => theme.Name).ToArray();
        }

        /// <summary>
        /// Applies the specified theme to a tray alert.
        /// </summary>
        /// <param name="name">The theme name.</param>
        public void ApplyTheme(string name)
        {
            ThemeInfo theme = GetTheme(name);

            BackColor = theme.BackColor;
            ForeColor = theme.ForeColor;
            BorderColor = theme.BorderColor;
            HeaderBackColor = theme.HeaderBackColor;
            HeaderForeColor = theme.HeaderForeColor;
            FooterBackColor = theme.FooterBackColor;
            FooterForeColor = theme.FooterForeColor;
        }

        private static ThemeInfo GetTheme(string name)
        {
            foreach (ThemeInfo theme in Themes.Where((theme) => theme.Name.Equals(name, StringComparison.OrdinalIgnoreCase)))
                return theme;

            // An unknown or null name falls back to the first entry, the "System" theme. The match
            // ignores case.
            return Themes[0];
        }

        private static List<ThemeInfo> Themes
        {
            get
            {
                // The theme list is built on first access and shared by all instances, without
                // locking.
                if (_Themes == null)
                    InitializeThemes();

                return _Themes;
            }
        }

        private static void InitializeThemes()
        {
            _Themes = new List<ThemeInfo>(3) {
                new ThemeInfo("System") {
                    BackColor = ControlPaint.Light(SystemColors.Window),
                    ForeColor = ControlPaint.Light(SystemColors.WindowText),
                    BorderColor = SystemColors.ActiveBorder,
                    HeaderBackColor = ControlPaint.Light(SystemColors.Window),
                    HeaderForeColor = ControlPaint.Light(SystemColors.WindowText),
                    FooterBackColor = ControlPaint.Light(SystemColors.Window),
                    FooterForeColor = SystemColors.HotTrack
                },
                new ThemeInfo("Autumn") {
                    BorderColor = Color.FromArgb(231, 195, 99),
                    BackColor = Color.FromArgb(255, 243, 206),
                    ForeColor = Color.FromArgb(30, 30, 30),
                    HeaderBackColor = Color.FromArgb(255, 243, 206),
                    HeaderForeColor = Color.FromArgb(30, 30, 30),
                    FooterBackColor = Color.FromArgb(255, 243, 206),
                    FooterForeColor = Color.DarkMagenta
                },    
                new ThemeInfo("Spring") {
                    BorderColor = ControlPaint.Light(Color.ForestGreen),
                    BackColor = ControlPaint.Light(ControlPaint.LightLight(Color.GreenYellow)),
                    ForeColor = Color.FromArgb(50,50,50),
                    HeaderBackColor = ControlPaint.Light(SystemColors.WindowText),
                    HeaderForeColor = Color.FromArgb(50,50,50),
                    FooterBackColor = ControlPaint.Light(SystemColors.WindowText),
                    FooterForeColor = Color.Brown
                },               
                new ThemeInfo("Winter") {
                    BorderColor = Color.FromArgb(176, 188, 202),
                    BackColor = ControlPaint.Light(Color.FromArgb(227, 238, 249)),
                    ForeColor = Color.FromArgb(30, 30, 30),
                    HeaderBackColor = ControlPaint.Light(Color.FromArgb(227, 238, 249)),
                    HeaderForeColor = Color.FromArgb(30, 30, 30),
                    FooterBackColor = ControlPaint.Light(Color.FromArgb(227, 238, 249)),
                    FooterForeColor = SystemColors.HotTrack
                }
            };
        }

        private void InitializeDefaults()
        {
            BackgroundImageLayout = ImageLayout.Center;
            BackgroundImage = GlobalResources.LoadGlbResImage(1560 , ImageSize.Small);

            BackColor = ControlPaint.Light(SystemColors.Window);
            ForeColor = ControlPaint.Light(SystemColors.WindowText);
            Icon = GlobalResources.LoadGlbResIcon(1560 , ImageSize.Small);

            _HeaderIcon = GlobalResources.LoadGlbResIcon(1560 , ImageSize.Small);
            // The default alert image is stored so ShowPopup can register it under 1575 when the
            // caller gives no image.
            _AlertEvent = GlobalResources.LoadGlbResImage(1575 , ImageSize.Large);
            _BorderColor = SystemColors.ActiveBorder;
            _HeaderBackColor = BackColor;
            _HeaderForeColor = ForeColor;
            _FooterBackColor = BackColor;
            _FooterForeColor = SystemColors.HotTrack;
            // This resets the popup to its standard size of 375 by 100.
            _Size = new Size(375, STD_HEIGHT);
        }
        #endregion

        #region Events
        private void TrayAlert_Load(object sender, EventArgs e)
        {
            // The close-button strip must hold at least three images, one each for the normal, hot
            // and pressed states.
            ImageList iml = GlobalResources.NewImageStrip(GlobalResources.LoadGlbResBitmap("CLOSE_STRIP" , ImageSize.Small));

            TrayPopup.VisualTheme = XTPPopupPaintTheme.xtpPopupThemeBlack;
            TrayPopup.Animation = XTPPopupAnimation.xtpPopupAnimationSlide;
            TrayPopup.Transparency = 230;
            // The configured size is pushed to the popup at load, because setting it from the
            // defaults happens before the popup exists on screen.
            TrayPopup.SetSize(_Size.Width, _Size.Height);

            //assign icons to TrayPopup
            TrayPopup.Icons.AddIcon(GlobalResources.LoadGlbResIcon(1560, ImageSize.Small).Handle.ToInt32(), 1560, XTPImageState.xtpImageNormal);
            TrayPopup.Icons.AddBitmap(((Bitmap)iml.Images[0]).GetHbitmap().ToInt32(), 1732, XTPImageState.xtpImageNormal, true);
            TrayPopup.Icons.AddBitmap(((Bitmap)iml.Images[1]).GetHbitmap().ToInt32(), 1732, XTPImageState.xtpImageHot, true);
            TrayPopup.Icons.AddBitmap(((Bitmap)iml.Images[2]).GetHbitmap().ToInt32(), 1732, XTPImageState.xtpImagePressed, true);
            TrayPopup.Icons.AddBitmap(GlobalResources.LoadGlbResBitmap(1575 , ImageSize.Large).GetHbitmap().ToInt32(), 1575, XTPImageState.xtpImageNormal, true);

            // The bitmaps taken from the list have already been turned into GDI handles, so the
            // list can be disposed here.
            iml.Dispose();
        }
        
        private void InitializeControls()
        {
            TrayIcon.Visible = false; //make the tray icon invisible
            TrayIcon.Icon = GlobalResources.LoadGlbResIcon(1560 , ImageSize.Small);
        }

        private void TrayPopup_ItemClick(object sender, AxXtremeSuiteControls._DPopupControlEvents_ItemClickEvent e)
        {
            if (e.item.Id == 1732) //the close button
            {
                ClosePopup();
                return;
            }

            // Only action links carry positive Ids other than 1732, so clicks on layout items
            // raise nothing.
            if (e.item.Id > 0) { RaisePopupActionClicked(this, new TrayAlertPopupEventArgs(e.item)); }
        }

        private void TrayPopup_StateChanged(object sender, EventArgs e)
        {
            // The popup's state is copied so PopupState can be read without querying the popup
            // control.
            _State = (TrayAlertState)TrayPopup.Ctlstate;
            RaisePopupStateChanged(this, EventArgs.Empty);
        }

        private void TrayIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            RaiseBalloonTipClicked(this, e);
        }

        private void TrayIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            // Balloon tips share _State with the popup, so closing a balloon reports Closed even
            // while a popup alert stays visible.
            _State = TrayAlertState.Closed;
            RaisePopupStateChanged(this, e);
        }

        private void TrayIcon_BalloonTipShown(object sender, EventArgs e)
        {
            _State = TrayAlertState.Shown;
            RaisePopupStateChanged(this, e);
        }

        private void TrayIcon_Click(object sender, EventArgs e)
        {
            // The tray icon's mouse events are forwarded as this control's own events, since the
            // control itself stays hidden.
            base.OnClick(e);
        }

        private void TrayIcon_DoubleClick(object sender, EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        private void TrayIcon_MouseClick(object sender, MouseEventArgs e)
        {
            base.OnMouseClick(e);
        }

        private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        private void TrayIcon_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        private void TrayIcon_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        private void TrayIcon_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the TrayAlert class.
        /// </summary>
        public TrayAlert()
        {
            InitializeComponent();
            InitializeControls();

            // The host stays a small fixed-size placeholder that takes no focus or clicks.
            // Interaction comes only through the tray icon and the popup.
            SetStyle(ControlStyles.FixedWidth | ControlStyles.FixedHeight, true);
            SetStyle(ControlStyles.ContainerControl | ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.StandardDoubleClick, false);

            InitializeDefaults();
            // The placeholder is visible only in the designer. At run time the control is hidden.
            base.Visible = DesignMode;
        }
        #endregion

        #region Properties
        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.NotifyIcon TrayIcon;
        internal AxXtremeSuiteControls.AxPopupControl TrayPopup;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        #region VS Designer
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrayAlert));
            TrayIcon = new NotifyIcon(components);
            TrayIcon.BalloonTipClicked += new System.EventHandler(TrayIcon_BalloonTipClicked);
            TrayIcon.BalloonTipClosed += new System.EventHandler(TrayIcon_BalloonTipClosed);
            TrayIcon.BalloonTipShown += new System.EventHandler(TrayIcon_BalloonTipShown);
            TrayIcon.Click += new System.EventHandler(TrayIcon_Click);
            TrayIcon.DoubleClick += new System.EventHandler(TrayIcon_DoubleClick);
            TrayIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(TrayIcon_MouseClick);
            TrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(TrayIcon_MouseDoubleClick);
            TrayIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(TrayIcon_MouseDown);
            TrayIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(TrayIcon_MouseMove);
            TrayIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(TrayIcon_MouseUp);
            TrayIcon.Text = "TrayAlert";


            TrayPopup = new AxXtremeSuiteControls.AxPopupControl();
            ((System.ComponentModel.ISupportInitialize)TrayPopup).BeginInit();
            SuspendLayout();
            TrayPopup.StateChanged += new System.EventHandler(TrayPopup_StateChanged);
            TrayPopup.ItemClick += new AxXtremeSuiteControls._DPopupControlEvents_ItemClickEventHandler(TrayPopup_ItemClick);
            TrayPopup.Enabled = true;
            TrayPopup.Location = new Point(0, 0);
            TrayPopup.Name = "TrayPopup";
            TrayPopup.OcxState = (AxHost.State)resources.GetObject("TrayPopup.OcxState");
            TrayPopup.Size = new Size(24, 24);
            TrayPopup.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = Color.FromKnownColor(KnownColor.Control);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(TrayPopup);
            Font = new Font("Segoe UI", 8F, FontStyle.Bold);
            MaximumSize = new Size(28, 24);
            MinimumSize = new Size(28, 24);
            Name = "TrayAlert";
            Size = new Size(26, 22);

            Load += TrayAlert_Load;
            ((System.ComponentModel.ISupportInitialize)TrayPopup).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
