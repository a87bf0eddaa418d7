using Ixbetia.WinAGL;
using Ixbetia.WinAPI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace Ixbetia.WinACL
{
    /// <summary>
    /// The debugger steps over this class's members instead of entering them. The class stores
    /// texts, icons and options and builds a fresh native configuration on each Show. While the
    /// dialog is open, Handle is nonzero, and several setters also update the live window.
    /// </summary>
    [DebuggerStepThrough()]
    public class TaskDialog : IWin32Window
    {

        #region Member Variables

        private string _WindowTitle;
        private static string _DefaultTitle;
        private static string _DefaultManifest;
        private string _MainInstructionText;
        private string _ContentText;
        private TaskDialogButton _Buttons = TaskDialogButton.None;
        private TaskDialogIcon _MainIcon = TaskDialogIcon.None;
        private TaskDialogIcon _FooterIcon = TaskDialogIcon.None;
        private Icon _CustomMainIcon = null;
        private Icon _CustomFooterIcon = null;
        private int _DefaultButton = 0;
        private int _DefaultRadioButton = 0;
        private string _VerificationText;
        private string _ExpandedInformationText;
        private string _ExpandedControlText;
        private string _CollapsedControlText;
        private string _FooterText;
        private ProgressBarStyle _ProgressBarStyle = ProgressBarStyle.Continuous;
        private Action<TaskDialog, TaskDialogEventArgs> _Callback;
        private static Action<TaskDialog, TaskDialogEventArgs> _DefaultCallback;
        private object _CallbackData;
        private OrderedDictionary _CustomButtons;
        private OrderedDictionary _RadioButtons;
        private IntPtr _Handle = IntPtr.Zero;
        private int _DialogWidth = 0;
        private int _MaxContentLength = 0;
        private int _MaxInformationLength = 0;
        private int _MaxFooterLength = 0;
        private int _DialogResult = 0;
        private int _RadioButtonId = 0;
        private bool _VerifyChecked = false;
        private static TaskDialogOption _DefaultOptions = TaskDialogOption.Default;
        private int _Flags;
        /// <summary>
        /// This is the mask applied to Buttons when filling dwCommonButtons. Bits outside it never
        /// reach the native common-button set.
        /// </summary>
        private const Int32 DEFAULT_BUTTONS = 196671;
        private static Regex _XmlTag;
        private static Regex _XmlAtt;
        private static Regex _StripTags;

        #endregion

        #region Public Properties

        /// <summary>
        /// The main instruction text.
        /// </summary>
        /// <value>The main instruction</value>
        /// <returns>A <see cref="System.String">String</see></returns>
        /// <remarks></remarks>
        public string MainInstructionText
        {
            get
            {
                return _MainInstructionText;
            }
            set
            {
                _MainInstructionText = value;
                if (_Handle != IntPtr.Zero)
                {
                    // The raw text is sent. Truncation and tag processing from FormatDisplay apply
                    // only when the dialog is opened, not to live updates.
                    WinDeclarations.SendMessageByLPWStr(_Handle, WinDeclarations.TDM_SET_ELEMENT_TEXT, WinDeclarations.TDE_MAIN_INSTRUCTION, _MainInstructionText);
                }
            }
        }

        /// <summary>
        /// The content text.
        /// </summary>
        /// <value>The content text</value>
        /// <returns>A <see cref="System.String">String</see></returns>
        /// <remarks></remarks>
        public string ContentText
        {
            get
            {
                return _ContentText;
            }
            set
            {
                _ContentText = value;
                if (_Handle != IntPtr.Zero)
                {
                    // Live updates of the content bypass MaxContentLength and tag processing.
                    WinDeclarations.SendMessageByLPWStr(_Handle, WinDeclarations.TDM_SET_ELEMENT_TEXT, WinDeclarations.TDE_CONTENT, _ContentText);
                }
            }
        }

        /// <summary>
        /// The footer text.
        /// </summary>
        /// <value>The footer text</value>
        /// <returns>A <see cref="System.String">String</see></returns>
        /// <remarks></remarks>
        public string FooterText
        {
            get
            {
                return _FooterText;
            }
            set
            {
                _FooterText = value;
                if (_Handle != IntPtr.Zero)
                {
                    WinDeclarations.SendMessageByLPWStr(_Handle, WinDeclarations.TDM_SET_ELEMENT_TEXT, WinDeclarations.TDE_FOOTER, _FooterText);
                }
            }
        }

        /// <summary>
        /// The expanded information text.
        /// </summary>
        /// <value>The expanded information text</value>
        /// <returns>A <see cref="System.String">String</see></returns>
        /// <remarks></remarks>
        public string ExpandedInformationText
        {
            get
            {
                return _ExpandedInformationText;
            }
            set
            {
                _ExpandedInformationText = value;
                if (_Handle != IntPtr.Zero)
                {
                    WinDeclarations.SendMessageByLPWStr(_Handle, WinDeclarations.TDM_SET_ELEMENT_TEXT, WinDeclarations.TDE_EXPANDED_INFORMATION, _ExpandedInformationText);
                }
            }
        }

        /// <summary>
        /// The icon to be displayed in the upper left corner.
        /// </summary>
        /// <value>The icon</value>
        /// <returns>A <see cref="TaskDialogIcon">TaskDialogIcon</see> value.</returns>
        /// <remarks></remarks>
        public TaskDialogIcon MainIcon
        {
            get
            {
                return _MainIcon;
            }
            set
            {
                _MainIcon = value;
                if (_Handle != IntPtr.Zero)
                {
                    // The dialog reads this value as a resource identifier, unless it was opened
                    // with a custom main icon, in which case it expects an icon handle.
                    WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_UPDATE_ICON, WinDeclarations.TDIE_ICON_MAIN, (int)_MainIcon);
                }
            }
        }

        /// <summary>
        /// The icon to be displayed in the footer.
        /// </summary>
        /// <value>The icon</value>
        /// <returns>A <see cref="TaskDialogIcon">TaskDialogIcon</see> value.</returns>
        /// <remarks></remarks>
        public TaskDialogIcon FooterIcon
        {
            get
            {
                return _FooterIcon;
            }
            set
            {
                _FooterIcon = value;
                if (_Handle != IntPtr.Zero)
                {
                    // The footer follows the same rule: a resource identifier unless the dialog
                    // was opened with a custom footer icon.
                    WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_UPDATE_ICON, WinDeclarations.TDIE_ICON_FOOTER, (int)_FooterIcon);
                }
            }
        }

        /// <summary>
        /// A custom icon to be displayed in the upper left corner.
        /// </summary>
        /// <value>The icon</value>
        /// <returns>An <see cref="Icon">Icon</see> to be displayed.</returns>
        /// <remarks></remarks>
        public Icon CustomMainIcon
        {
            get
            {
                return _CustomMainIcon;
            }
            set
            {
                _CustomMainIcon = value;
                if (_Handle != IntPtr.Zero)
                {
                    // A null icon sends a zero handle. The dialog reads the value as a handle only
                    // if it was opened with a custom main icon.
                    WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_UPDATE_ICON, WinDeclarations.TDIE_ICON_MAIN, _CustomMainIcon?.Handle ?? IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// A custom icon to be displayed in the footer.
        /// </summary>
        /// <value>The icon</value>
        /// <returns>An <see cref="Icon">Icon</see> to be displayed.</returns>
        /// <remarks></remarks>
        public Icon CustomFooterIcon
        {
            get
            {
                return _CustomFooterIcon;
            }
            set
            {
                _CustomFooterIcon = value;
                if (_Handle != IntPtr.Zero)
                {
                    // A null icon sends a zero handle. The dialog reads it as a handle only if it
                    // was opened with a custom footer icon.
                    WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_UPDATE_ICON, WinDeclarations.TDIE_ICON_FOOTER, _CustomFooterIcon?.Handle ?? IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// The buttons to be displayed on the dialog.
        /// </summary>
        /// <value>The buttons</value>
        /// <returns>A combination of <see cref="TaskDialogButton">TaskDialogButton</see> values.</returns>
        /// <remarks></remarks>
        public TaskDialogButton Buttons
        {
            get
            {
                return _Buttons;
            }
            set
            {
                _Buttons = value;
            }
        }

        /// <summary>
        /// The label on the expando button when the dialog expands.
        /// </summary>
        /// <value>The label</value>
        /// <returns>A <see cref="System.String">String</see>.</returns>
        /// <remarks></remarks>
        public string ExpandedControlText
        {
            get
            {
                return _ExpandedControlText;
            }
            set
            {
                _ExpandedControlText = value;
            }
        }

        /// <summary>
        /// The label on the expando button when the dialog collapses.
        /// </summary>
        /// <value>The label</value>
        /// <returns>A <see cref="System.String">String</see>.</returns>
        /// <remarks></remarks>
        public string CollapsedControlText
        {
            get
            {
                return _CollapsedControlText;
            }
            set
            {
                _CollapsedControlText = value;
            }
        }

        /// <summary>
        /// The text next to the verification checkbox.
        /// </summary>
        /// <value>The text</value>
        /// <returns>A <see cref="System.String">String</see></returns>
        /// <remarks></remarks>
        public string VerificationText
        {
            get
            {
                return _VerificationText;
            }
            set
            {
                _VerificationText = value;
            }
        }

        /// <summary>
        /// The application defined default title for this dialog. This is used when in the <see cref="WindowTitle">WindowTitle</see> is not defined.
        /// </summary>
        /// <value>The default title</value> 
        /// <returns>A <see cref="System.String">String</see>.</returns>
        /// <remarks></remarks>
        public static string DefaultTitle
        {
            get
            {
                return _DefaultTitle;
            }
            set
            {
                _DefaultTitle = value;
            }
        }

        /// <summary>
        /// The title of the window for this dialog. If not set the dialog will use <see cref="DefaultTitle">DefaultTitle</see>.
        /// </summary>
        /// <value>The window title</value>
        /// <returns>A <see cref="System.String">String</see>.</returns>
        /// <remarks></remarks>
        public string WindowTitle
        {
            get
            {
                return _WindowTitle;
            }
            set
            {
                _WindowTitle = value;
            }
        }

        /// <summary>
        /// A <see cref="TaskDialogCallback">TaskDialogCallback</see> that will be called on certain events.
        /// </summary>
        /// <value>The callback</value>
        /// <returns>A <see cref="TaskDialogCallback">TaskDialogCallback</see>.</returns>
        /// <remarks></remarks>
        public static Action<TaskDialog, TaskDialogEventArgs> DefaultCallback
        {
            get
            {
                return _DefaultCallback;
            }
            set
            {
                _DefaultCallback = value;
            }
        }

        /// <summary>
        /// A <see cref="TaskDialogCallback">TaskDialogCallback</see> that will be called on certain events.
        /// </summary>
        /// <value>The callback</value>
        /// <returns>A <see cref="TaskDialogCallback">TaskDialogCallback</see>.</returns>
        /// <remarks></remarks>
        public Action<TaskDialog, TaskDialogEventArgs> Callback
        {
            get
            {
                return _Callback;
            }
            set
            {
                _Callback = value;
            }
        }

        /// <summary>
        /// The app-defined data that you want to pass to the callback.
        /// </summary>
        /// <value>The data</value>
        /// <returns>A <see cref="System.Object">Object</see>.</returns>
        /// <remarks></remarks>
        public object CallbackData
        {
            get
            {
                return _CallbackData;
            }
            set
            {
                _CallbackData = value;
            }
        }

        /// <summary>
        /// The dialog's window handle.
        /// </summary>
        /// <value>The window handle</value>
        /// <returns>An <see cref="System.IntPtr">IntPtr</see>.</returns>
        /// <remarks></remarks>
        public IntPtr Handle
        {
            get
            {
                return _Handle;
            }
        }

        /// <summary>
        /// The ID of the <see cref="TaskDialogButton">TaskDialogButton</see> value that will be the default button. If not set or if invalid, the first button would be the default.
        /// </summary>
        /// <value>The default button</value>
        /// <returns>A <see cref="TaskDialogButton">TaskDialogButton</see> value.</returns>
        /// <remarks></remarks>
        public int DefaultButton
        {
            get
            {
                return _DefaultButton;
            }
            set
            {
                _DefaultButton = value;
            }
        }

        /// <summary>
        /// The ID of the custom radio button that will be the default. If not set or if invalid, the first radio button would be the default.
        /// </summary>
        /// <value>The default radio button</value>
        /// <returns>An <see cref="System.Int32">Int32</see>.</returns>
        /// <remarks></remarks>
        public int DefaultRadioButton
        {
            get
            {
                return _DefaultRadioButton;
            }
            set
            {
                _DefaultRadioButton = value;
            }
        }

        /// <summary>
        /// The width of the dialog. Defined behavior is not present if less than (4+2*padding)=46 pixels.
        /// </summary>
        /// <value>The width</value>
        /// <returns>An <see cref="System.Int32">Int32</see> in pixels.</returns>
        /// <remarks></remarks>
        public int DialogWidth
        {
            get
            {
                return _DialogWidth;
            }
            set
            {
                // Negative widths clamp to 0, and 0 lets the dialog choose its own width.
                _DialogWidth = value < 0 ? 0 : value;
            }
        }

        /// <summary>
        /// Gets or sets default options that will be assigned to each dialog.
        /// Options cannot be set individually once a dialog is displayed.
        /// </summary>
        /// <value>Default dialog options.</value>
        /// <returns>A <see cref="WinAPI.TaskDialogOption">TaskDialogOption</see> value.</returns>
        /// <remarks></remarks>
        public static TaskDialogOption DefaultOptions
        {
            get
            {
                return _DefaultOptions;
            }
            set
            {
                // Negative values fall back to Default. Existing instances keep the flags they
                // copied at construction or Reset.
                _DefaultOptions = value < 0 ? TaskDialogOption.Default : value;
            }
        }

        /// <summary>
        /// Maximum allowed characters to display in Content window. Any text beyond MaxLength will be replaced by a hyperlink.
        /// </summary>
        /// <value>Maximum number of characters or 0 for unlimited.</value>
        /// <returns>An <see cref="System.Int32">Int32</see>.</returns>
        /// <remarks></remarks>
        public int MaxContentLength
        {
            get
            {
                return _MaxContentLength;
            }
            set
            {
                // Negative limits clamp to 0, which means no truncation.
                _MaxContentLength = value < 0 ? 0 : value;
            }
        }

        /// <summary>
        /// Maximum allowed characters to display in Information window. Any text beyond MaxLength will be replaced by a hyperlink.
        /// </summary>
        /// <value>Maximum number of characters or 0 for unlimited.</value>
        /// <returns>An <see cref="System.Int32">Int32</see>.</returns>
        /// <remarks></remarks>
        public int MaxInformationLength
        {
            get
            {
                return _MaxInformationLength;
            }
            set
            {
                _MaxInformationLength = value < 0 ? 0 : value;
            }
        }

        /// <summary>
        /// Maximum allowed characters to display in Footer window. Any text beyond MaxLength will be replaced by a hyperlink.
        /// </summary>
        /// <value>Maximum number of characters or 0 for unlimited.</value>
        /// <returns>An <see cref="System.Int32">Int32</see>.</returns>
        /// <remarks></remarks>
        public int MaxFooterLength
        {
            get
            {
                return _MaxFooterLength;
            }
            set
            {
                _MaxFooterLength = value < 0 ? 0 : value;
            }
        }

        /// <summary>
        /// The button clicked on a dialog. This property is defined after the dialog has been closed. It is not updated during the dialog's callback.
        /// </summary>
        /// <value>The value</value>
        /// <returns>A <see cref="TaskDialogButton">TaskDialogButton</see> value.</returns>
        /// <remarks></remarks>
        public int DialogResult
        {
            get
            {
                return _DialogResult;
            }
        }

        /// <summary>
        /// The dialog radio button ID defined after the dialog has been closed. It is not updated during the dialog's callback.
        /// </summary>
        /// <value>The id</value>
        /// <returns>An <see cref="System.Int32">Int32</see>.</returns>
        /// <remarks></remarks>
        public int RadioButtonId
        {
            get
            {
                return _RadioButtonId;
            }
        }

        /// <summary>
        /// The state of verification check box defined after the dialog is closed. It is not updated during the dialog's callback.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool VerifyChecked
        {
            get
            {
                return _VerifyChecked;
            }
        }

        #endregion

        #region Virtual Event Handlers

        /// <summary>
        /// Called for each dialog action when neither a callback nor a default callback is set.
        /// </summary>
        /// <param name="e">Event Arguments</param>
        /// <remarks></remarks>
        protected virtual void OnAction(TaskDialogEventArgs e)
        {
        }

        #endregion

        #region Public Dialog Options

        /// <summary>
        /// Determines the availability of the Close control in the TaskDialog title bar and the Alt-F4 keyboard shortcut to close the dialog.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool AllowCancellation
        {
            get
            {
                // The option properties only change _Flags, which is copied into the configuration
                // when Show runs. Changing them while the dialog is open has no effect on it.
                return _Flags.HasFlag(WinDeclarations.TDF_ALLOW_DIALOG_CANCELLATION);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_ALLOW_DIALOG_CANCELLATION, value);
            }
        }

        /// <summary>
        /// Determines the availability of the minimize control in the TaskDialog title bar.
        /// </summary>
        /// <value>The state</value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool AllowMinimize
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_CAN_BE_MINIMIZED);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_CAN_BE_MINIMIZED, value);
            }
        }

        /// <summary>
        /// Determines the availability of the automatic resizing when the content text increases.
        /// </summary>
        /// <value>The state</value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool AutoSize
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_SIZE_TO_CONTENT);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_SIZE_TO_CONTENT, value);
            }
        }

        /// <summary>
        /// Determines the centering of the TaskDialog relative to the owner instead of the window. If no owner is specified, the dialog will be centered to the screen.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool CenterParent
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_POSITION_RELATIVE_TO_WINDOW);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_POSITION_RELATIVE_TO_WINDOW, value);
            }
        }

        /// <summary>
        /// Determines the right-to-left reading order of the TaskDialog.
        /// </summary>
        /// <value>The state</value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool RtlLayout
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_RTL_LAYOUT);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_RTL_LAYOUT, value);
            }
        }

        /// <summary>
        /// Determines if hyperlinks will be interpreted. If enabled, strings that match hyperlinks will be raised back to the host through the callback function. 
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool EnableHyperlinks
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_ENABLE_HYPERLINKS);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_ENABLE_HYPERLINKS, value);
            }
        }

        /// <summary>
        /// Determines if buttons are in command link format.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool EnableCommandLinks
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_USE_COMMAND_LINKS);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_USE_COMMAND_LINKS, value);
            }
        }

        /// <summary>
        /// Determines if icons are displayed in command link format. ShowCommandLinkIcons requires <see cref="EnableCommandLinks">EnableCommandLinks</see> to be turned on.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool ShowCommandLinkIcons
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_USE_COMMAND_LINK_ICONS);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_USE_COMMAND_LINK_ICONS, value);
            }
        }

        /// <summary>
        /// Determines if the verification check box is checked by default.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool VerifyCheckState
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_VERIFICATION_FLAG_CHECKED);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_VERIFICATION_FLAG_CHECKED, value);
            }
        }

        /// <summary>
        /// Determines the expanded state for window that is to be displayed at the bottom of the dialog (the collapsed state is the default).
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool ExpandFooterArea
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_EXPAND_FOOTER_AREA);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_EXPAND_FOOTER_AREA, value);
            }
        }

        /// <summary>
        /// Determines the expanded state for the window that is to be displayed at the bottom of the dialog.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool ExpandedByDefault
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_EXPANDED_BY_DEFAULT);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_EXPANDED_BY_DEFAULT, value);
            }
        }

        /// <summary>
        /// Determines the selection of the first radio button by default.
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool NoDefaultRadioButton
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_NO_DEFAULT_RADIO_BUTTON);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_NO_DEFAULT_RADIO_BUTTON, value);
            }
        }

        /// <summary>
        /// Determines if the callback timer is enabled. 
        /// </summary>
        /// <value></value>
        /// <returns>A <see cref="System.Boolean">Boolean</see>.</returns>
        /// <remarks></remarks>
        public bool EnableCallbackTimer
        {
            get
            {
                return _Flags.HasFlag(WinDeclarations.TDF_CALLBACK_TIMER);
            }
            set
            {
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_CALLBACK_TIMER, value);
            }
        }

        /// <summary>
        /// The <see cref="System.Windows.Forms.ProgressBarStyle">ProgressBarStyle</see> used for displaying a progress bar if <see cref="WinAPI.TaskDialogOption">TaskDialogOption</see> is specified.
        /// </summary>
        /// <value>The style.</value>
        /// <returns>A <see cref="System.Windows.Forms.ProgressBarStyle">ProgressBarStyle</see> member.</returns>
        /// <remarks></remarks>
        public ProgressBarStyle ProgressBarStyle
        {
            get
            {
                return _ProgressBarStyle;
            }
            set
            {
                _ProgressBarStyle = value;
                // Both progress flags are cleared first, so exactly one is set afterwards:
                // Continuous and Blocks select the normal bar, and Marquee selects the marquee
                // bar.
                _Flags = _Flags.SetFlag(WinDeclarations.TDF_SHOW_MARQUEE_PROGRESS_BAR | WinDeclarations.TDF_SHOW_PROGRESS_BAR, false);
                if (_ProgressBarStyle == ProgressBarStyle.Continuous | _ProgressBarStyle == ProgressBarStyle.Blocks)
                {
                    _Flags = _Flags.SetFlag(WinDeclarations.TDF_SHOW_PROGRESS_BAR, true);
                }
                else if (_ProgressBarStyle == ProgressBarStyle.Marquee)
                {
                    _Flags = _Flags.SetFlag(WinDeclarations.TDF_SHOW_MARQUEE_PROGRESS_BAR, true);
                }
            }
        }

        /// <summary>
        /// Turns the marquee bar animation on or off.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <remarks></remarks>
        public void SetMarqueeProgressBar(bool state)
        {
            // Marquee calls take effect only while the dialog is open and the style is Marquee.
            // Range and position calls, by contrast, take effect only for the other styles.
            if (_Handle != IntPtr.Zero && _ProgressBarStyle == ProgressBarStyle.Marquee)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_SET_MARQUEE_PROGRESS_BAR, state ? 1 : 0, 0);
        }

        /// <summary>
        /// Sets the <see cref="ProgressBarState">state</see> of the progress bar.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <remarks></remarks>
        public void SetProgressBarState(ProgressBarState state)
        {
            if (_Handle != IntPtr.Zero)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_SET_PROGRESS_BAR_STATE, (int)state, 0);
        }

        /// <summary>
        /// Sets the range of the progress bar.
        /// </summary>
        /// <param name="min">The minimum value.</param>
        /// <param name="max">The maximum value.</param>
        /// <remarks></remarks>
        public void SetProgressBarRange(short min, short max)
        {
            // Min goes into the low word and max into the high word of lParam. For example, min 0
            // and max 100 give 100 << 16 = 6,553,600.
            if (_Handle != IntPtr.Zero && _ProgressBarStyle != ProgressBarStyle.Marquee)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_SET_PROGRESS_BAR_RANGE, 0, (min & 0xFFFF) | ((max & 0xFFFF) << 16));
        }

        /// <summary>
        /// Sets the position of the progress bar.
        /// </summary>
        /// <param name="position">The position.</param>
        /// <remarks></remarks>
        public void SetProgressBarPosition(int position)
        {
            // The position is ignored for the marquee style and whenever the dialog is not open.
            if (_Handle != IntPtr.Zero && _ProgressBarStyle != ProgressBarStyle.Marquee)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_SET_PROGRESS_BAR_POS, position, 0);
        }

        /// <summary>
        /// Turns on marquee animation and sets the interval speed. Setting the time to 0 resorts back to the defaults.
        /// </summary>
        /// <param name="start">if set to <c>true</c> [start].</param>
        /// <param name="speed">The speed.</param>
        /// <remarks></remarks>
        public void SetProgressBarMarquee(bool start, int speed)
        {
            if (_Handle != IntPtr.Zero && _ProgressBarStyle == ProgressBarStyle.Marquee)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_SET_PROGRESS_BAR_MARQUEE, start ? 1 : 0, speed);
        }

        /// <summary>
        /// Adds a custom button.
        /// </summary>
        /// <param name="id">The button ID. Must be above 100.</param>
        /// <param name="text">The button text.</param>
        /// <remarks></remarks>
        public void AddCustomButton(int id, string text)
        {
            (_CustomButtons ?? (_CustomButtons = new OrderedDictionary(10))).Add(id, text);
        }

        private void SetFixedButton(int id, string text)
        {
            (_CustomButtons ?? (_CustomButtons = new OrderedDictionary(10)))[id] = text;
        }

        /// <summary>
        /// Removes a custom button.
        /// </summary>
        /// <param name="id">The button ID.</param>
        /// <remarks></remarks>
        public void RemoveCustomButton(int id)
        {
            // Removing an absent ID, or removing before any button was added, does nothing.
            _CustomButtons?.Remove(id);
        }

        /// <summary>
        /// Clears the custom button.
        /// </summary>
        /// <remarks></remarks>
        public void ClearCustomButtons()
        {
            _CustomButtons?.Clear();
        }

        /// <summary>
        /// Enables the appropriate buttons
        /// </summary>
        /// <param name="id">The button ID.</param>
        /// <param name="state">if set to <c>true</c> enable it.</param>
        /// <remarks></remarks>
        public void EnableButton(int id, bool state)
        {
            // Before the dialog opens or after it closes, this does nothing.
            if (_Handle != IntPtr.Zero)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_ENABLE_BUTTON, id, state ? 1 : 0);
        }

        /// <summary>
        /// Sets the status of the shield icon next to the button.
        /// </summary>
        /// <param name="id">The button ID.</param>
        /// <param name="state">true = enabled. false = disabled</param>
        /// <remarks></remarks>
        public void SetButtonElevationState(int id, bool state)
        {
            if (_Handle != IntPtr.Zero)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_SET_BUTTON_ELEVATION_REQUIRED_STATE, id, state ? 1 : 0);
        }

        /// <summary>
        /// Performs the button click.
        /// </summary>
        /// <param name="id">The button ID.</param>
        /// <remarks></remarks>
        public void PerformButtonClick(int id)
        {
            if (_Handle != IntPtr.Zero)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_CLICK_BUTTON, id, 0);
        }

        /// <summary>
        /// Gets the custom buttons.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        protected TASKDIALOGCUSTOMBUTTON[] GetCustomButtons()
        {
            // An empty array, never null, is returned so callers can test Length.
            if (_CustomButtons is null || _CustomButtons.Count == 0)
                return new TASKDIALOGCUSTOMBUTTON[0];
            // The order follows insertion, since OrderedDictionary keeps it, and that order
            // becomes the button order on the dialog.
            return _CustomButtons.Cast<DictionaryEntry>().Select(kv => new TASKDIALOGCUSTOMBUTTON((int)kv.Key, (string)kv.Value)).ToArray();
        }

        /// <summary>
        /// Adds a new radio button for the dialog.
        /// </summary>
        /// <param name="id">The button ID. Must be above 1000.</param>
        /// <param name="text">The text of the radio button.</param>
        /// <remarks></remarks>
        public void AddRadioButton(int id, string text)
        {
            (_RadioButtons ?? (_RadioButtons = new OrderedDictionary(10))).Add(id, text);
        }

        /// <summary>
        /// Removes the radio button.
        /// </summary>
        /// <param name="id">The button ID.</param>
        /// <remarks></remarks>
        public void RemoveRadioButton(int id)
        {
            _RadioButtons?.Remove(id);
        }

        /// <summary>
        /// Clears the radio buttons.
        /// </summary>
        /// <remarks></remarks>
        public void ClearRadioButtons()
        {
            _RadioButtons?.Clear();
        }

        /// <summary>
        /// Performs the specified radio button click.
        /// </summary>
        /// <param name="id">The button ID.</param>
        /// <remarks></remarks>
        public void PerformRadioClick(int id)
        {
            // Before the dialog opens or after it closes, this does nothing.
            if (_Handle != IntPtr.Zero)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_CLICK_RADIO_BUTTON, id, 0);
        }

        /// <summary>
        /// Enables the appropriate radio button.
        /// </summary>
        /// <param name="id">The button ID.</param>
        /// <param name="state">if set to <c>true</c> enable it.</param>
        /// <remarks></remarks>
        public void EnableRadioButton(int id, bool state)
        {
            if (_Handle != IntPtr.Zero)
                WinDeclarations.SendMessageByVal(_Handle, WinDeclarations.TDM_ENABLE_RADIO_BUTTON, id, state ? 1 : 0);
        }

        /// <summary>
        /// Gets the list of radio buttons.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        protected TASKDIALOGCUSTOMBUTTON[] GetRadioButtons()
        {
            if (_RadioButtons is null || _RadioButtons.Count == 0)
                return new TASKDIALOGCUSTOMBUTTON[0];
            return _RadioButtons.Cast<DictionaryEntry>().Select(kv => new TASKDIALOGCUSTOMBUTTON((int)kv.Key, (string)kv.Value)).ToArray();
        }

        /// <summary>
        /// For a button, set the <see cref="System.Drawing.Icon">Icon</see>.
        /// </summary>
        /// <param name="text">The button text.</param>
        /// <param name="icon">The icon.</param>
        /// <remarks></remarks>
        public void SetButtonIcon(string text, Icon icon)
        {
            WinDeclarations.EnumChildWindows(_Handle, (IntPtr h, IntPtr l) =>
            {
                // Matching by class name and caption only finds buttons while the dialog is open.
                // Only the first Button-class child whose caption equals the text, ignoring case,
                // gets the icon.
                if (string.Compare(WinDeclarations.GetClassName(h), "Button", StringComparison.OrdinalIgnoreCase) != 0)
                    return true;
                if (string.Compare(WinDeclarations.GetWindowText(h, 256), text, StringComparison.OrdinalIgnoreCase) != 0)
                    return true;
                WinDeclarations.SendMessage(h, WinDeclarations.BM_SETIMAGE, WinDeclarations.IMAGE_ICON, icon?.Handle ?? IntPtr.Zero);
                // Returning false stops the enumeration after the first match.
                return false;
            }, 0);
        }

        /// <summary>
        /// For a button, set the <see cref="System.Drawing.Icon">Icon</see>.
        /// </summary>
        /// <param name="index">The index. Starts at 0.</param>
        /// <param name="icon">The icon.</param>
        /// <remarks></remarks>
        public void SetButtonIcon(int index, Icon icon)
        {
            // ps is captured by the lambda and advances once for each Button child that is
            // skipped.
            int ps = 0;
            WinDeclarations.EnumChildWindows(_Handle, (IntPtr h, IntPtr l) =>
            {
                if (string.Compare(WinDeclarations.GetClassName(h), "Button", StringComparison.OrdinalIgnoreCase) != 0)
                    return true;
                // The index counts every child of class Button in enumeration order, so other
                // Button-class controls also take up positions.
                if (index == ps)
                {
                    WinDeclarations.SendMessage(h, WinDeclarations.BM_SETIMAGE, WinDeclarations.IMAGE_ICON, icon?.Handle ?? IntPtr.Zero);
                    return false;
                }
                ps += 1;
                return true;
            }, 0);
        }

        #endregion

        /// <summary>
        /// Copies the text selected by a hyperlink to the clipboard.
        /// </summary>
        /// <param name="link">The hyperlink that selects the text to copy.</param>
        /// <remarks></remarks>
        protected void CopyToClipboard(TaskDialogHyperlink link)
        {
            // None copies nothing and leaves the clipboard as it was.
            if (link == TaskDialogHyperlink.None)
            {
            }
            else if (link == TaskDialogHyperlink.CopyInstruction)
            {
                // A single flag copies just that element, in its copy form: uncopy blocks are
                // removed and the remaining tags stripped.
                Clipboard.SetText(GetCopyText(_MainInstructionText, TaskDialogElement.Instruction));
            }
            else if (link == TaskDialogHyperlink.CopyContent)
            {
                Clipboard.SetText(GetCopyText(_ContentText, TaskDialogElement.Content));
            }
            else if (link == TaskDialogHyperlink.CopyDetails)
            {
                Clipboard.SetText(GetCopyText(_ExpandedInformationText, TaskDialogElement.Details));
            }
            else if (link == TaskDialogHyperlink.CopyFooter)
            {
                Clipboard.SetText(GetCopyText(_FooterText, TaskDialogElement.Footer));
            }
            else
            {
                // Any other value is treated as a combination of flags. Each selected element is
                // appended in the order instruction, content, details, footer, each followed by a
                // blank line. Flags other than these four contribute nothing here.
                var sb = new StringBuilder(1024);
                // Empty pieces are skipped, so an empty element adds no stray blank lines.
                void AppendCopyText(string text) { if(string.IsNullOrEmpty(text)) return; sb.AppendLine(text); sb.AppendLine(); }
                if (link.HasFlag(TaskDialogHyperlink.CopyInstruction))
                    AppendCopyText(GetCopyText(_MainInstructionText, TaskDialogElement.Instruction));
                if (link.HasFlag(TaskDialogHyperlink.CopyContent) && !string.IsNullOrEmpty(_ContentText))
                    AppendCopyText(GetCopyText(_ContentText, TaskDialogElement.Content));
                if (link.HasFlag(TaskDialogHyperlink.CopyDetails) && !string.IsNullOrEmpty(_ExpandedInformationText))
                    AppendCopyText(GetCopyText(_ExpandedInformationText, TaskDialogElement.Details));
                if (link.HasFlag(TaskDialogHyperlink.CopyFooter) && !string.IsNullOrEmpty(_FooterText))
                    AppendCopyText(GetCopyText(_FooterText, TaskDialogElement.Footer));
                Clipboard.SetText(sb.ToString());
            }
        }

        /// <summary>
        /// Gets the text to be copied.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetCopyText(string text, TaskDialogElement type)
        {
            // Whitespace-only input gives an empty string. So does text that is empty after
            // formatting, such as text that consists only of an uncopy block.
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;
            string ct = FormatCopy(text, type);
            if (string.IsNullOrWhiteSpace(ct))
                return string.Empty;
            return ct;
        }

        /// <summary>
        /// Formats text that is going to be returned by a copy operation.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected virtual string FormatCopy(string text, TaskDialogElement type)
        {
            // Uncopy tags are resolved first, and any tags left afterwards are stripped. Text
            // inside an uncopy block therefore never reaches the clipboard.
            return StripTags(ProcessTags(text, (string tag, string content, Dictionary<string, string> parameters) =>
            {
                // Returning an empty string removes the whole tag together with its content.
                // Returning null leaves any other tag for StripTags to remove.
                if (string.Compare(tag, "uncopy", StringComparison.OrdinalIgnoreCase) == 0)
                    return string.Empty;
                return null;
            }));
        }

        /// <summary>
        /// Formats text that is going to be displayed on a dialog element.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected virtual string FormatDisplay(string text, TaskDialogElement type)
        {
            switch (type)
            {
                case TaskDialogElement.Content:
                    {
                        // Truncation happens before tag processing, so MaxContentLength counts raw
                        // characters, tag markup included.
                        return ProcessTags(TruncateText(text, _MaxContentLength, TaskDialogElement.Content), ProcessTag);
                    }

                case TaskDialogElement.Details:
                    {
                        // The same order applies to the details: MaxInformationLength counts raw
                        // characters including markup.
                        return ProcessTags(TruncateText(text, _MaxInformationLength, TaskDialogElement.Details), ProcessTag);
                    }

                case TaskDialogElement.Footer:
                    {
                        // Footer text is truncated, but its tags are not processed.
                        return TruncateText(text, _MaxFooterLength, TaskDialogElement.Footer);
                    }
            }
            // The main instruction, and any element not listed above, passes through unchanged.
            return text;
        }

        /// <summary>
        /// Truncates the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="maxLength">Maximum length of the.</param>
        /// <param name="linkText">The link text.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected static string TruncateText(string text, int maxLength, TaskDialogElement type, string linkText = null)
        {
            // Null or empty text, a limit below 1 (meaning unlimited) and text shorter than the
            // limit are all returned unchanged.
            if (string.IsNullOrEmpty(text) || maxLength < 1 || text.Length < maxLength)
                return text;
            TaskDialogHyperlink hl;
            switch (type)
            {
                case TaskDialogElement.Content:
                    hl = TaskDialogHyperlink.CopyContent;
                    break;
                case TaskDialogElement.Details:
                    hl = TaskDialogHyperlink.CopyDetails;
                    break;
                case TaskDialogElement.Footer:
                    hl = TaskDialogHyperlink.CopyFooter;
                    break;
                default:
                    // The instruction, and any other element, maps to CopyAll.
                    hl = TaskDialogHyperlink.CopyAll;
                    break;
            }
            // For example, maxLength 10 and "Hello world again" give "Hello worl" followed by a
            // "..." link. The link's href is the numeric value of the copy flag for this element.
            // Clicking it copies the full stored text, because CopyToClipboard reads the fields,
            // not this shortened display string.
            return $"{text.Substring(0, maxLength).TrimEnd()}{CreateHyperlink(linkText ?? "...", hl)}";
        }

        /// <summary>
        /// Process a lines tag.
        /// </summary>
        /// <param name="content">The LINES tag</param>
        /// <param name="parameters">The parameters</param>
        /// <remarks>Supports parameters: "min" (minimum lines to show) and "format" (e.g. "[and {0} more in log file]")</remarks>
        protected static string ProcessLinesTag(string content, Dictionary<string, string> parameters)
        {
            // Content without any line break has nothing to collapse.
            if (string.IsNullOrEmpty(content) || content.IndexOfAny(new[] { '\r', '\n' }) == -1)
                return content;
            // A missing, non-numeric or below-1 "min" parameter leaves the content unchanged.
            if (!parameters.ContainsKey("min") || !int.TryParse(parameters["min"], out var min) || min < 1)
                return content;
            // Empty lines are dropped before counting, so blank lines neither count toward min nor
            // appear in the shortened result.
            var lines = content.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // When there are no more non-empty lines than min, the original content is returned as
            // is, blank lines included.
            if (lines.Length <= min)
                return content;
            // A format without "{0}" is ignored in favor of the built-in wording, so the count of
            // hidden lines is always shown.
            var more = parameters.ContainsKey("format") && parameters["format"].IndexOf("{0}", StringComparison.Ordinal) > -1
                ? string.Format(parameters["format"], lines.Length - min)
                : $"and {lines.Length - min} more...";
            // For example, content "a\nb\n\nc\nd" with min="2" has four non-empty lines and gives
            // "a\r\nb\r\nand 2 more...". With format="[and {0} more in log file]", the last line
            // becomes "[and 2 more in log file]".
            return $"{string.Join("\r\n", lines.Take(min))}\r\n{more}";
        }

        /// <summary>
        /// Processes the tag that comes in the format <![CDATA[<tag params>content</tag>]]>.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="content">The content.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected static string ProcessTag(string tag, string content, Dictionary<string, string> parameters)
        {
            if (string.Compare(tag, "lines", StringComparison.OrdinalIgnoreCase) == 0)
                return ProcessLinesTag(content, parameters);
            // For display, an uncopy tag is replaced by its own content, so the text is visible
            // while FormatCopy leaves it out of the clipboard.
            if (string.Compare(tag, "uncopy", StringComparison.OrdinalIgnoreCase) == 0)
                return content;
            return null;
        }

        /// <summary>
        /// Processes the tags that come in the expected format <![CDATA[<tag params>content</tag>]]>. If null is returned by the function, this function will ignore the tag.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="func">The function to invoke for processing.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected static string ProcessTags(string text, Func<string, string, Dictionary<string, string>, string> func)
        {
            if (string.IsNullOrEmpty(text) || func == null)
                return text;
            // The regex is built from the resource pattern on first use and reused after that. It
            // matches across line breaks, ignoring case.
            if (_XmlTag is null)
                _XmlTag = new Regex(ResModule.LoadResString("REGEX_XMLTAG"), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
            var m = _XmlTag.Match(text);
            while (m.Success)
            {
                // The pattern must define the named groups "tag", "params" and "content". A group
                // that did not take part in the match yields an empty string.
                var sr = func(m.Groups["tag"].Value, m.Groups["content"].Value, GetTagParams(m.Groups["params"].Value));
                if (sr != null)
                {
                    // After a replacement, the search restarts from the beginning of the changed
                    // text, because every later index has shifted. A replacement that itself
                    // contains a tag is processed again on the next pass.
                    text = text.Substring(0, m.Index) + sr + text.Substring(m.Index + m.Length);
                    m = _XmlTag.Match(text);
                }
                else
                {
                    // A null result leaves the tag in the text and moves on to the next match. The
                    // tag then remains for later steps such as StripTags.
                    m = m.NextMatch();
                }
            }
            return text;
        }

        /// <summary>
        /// Gets a dictionary of tag parameters from specified parameter string.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected static Dictionary<string, string> GetTagParams(string parameters)
        {
            var tags = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(parameters))
                return tags;
            if (_XmlAtt is null)
                _XmlAtt = new Regex(ResModule.LoadResString("REGEX_XMLATT"), RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
            // Later duplicates overwrite earlier ones. Keys compare ignoring case, so "MIN" and
            // "min" are the same parameter.
            for (var m = _XmlAtt.Match(parameters); m.Success; m = m.NextMatch())
                tags[m.Groups["param_name"].Value] = m.Groups["param_value"].Value;
            return tags;
        }

        /// <summary>
        /// Strip tags from the string specified in the expected format <![CDATA[<tag params>content</tag>]]>.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected static string StripTags(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            if (_StripTags is null)
                _StripTags = new Regex(ResModule.LoadResString("REGEX_STRIPTAGS"), RegexOptions.IgnoreCase);
            // Whatever the resource pattern matches is removed; the pattern is compiled once and
            // cached.
            return _StripTags.Replace(text, string.Empty);
        }

        /// <summary>
        /// Creates an HTML link tag from the given values.
        /// </summary>
        /// <param name="text">Link text.</param>
        /// <param name="hyperlink">Hyperlink.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string CreateHyperlink(string text, TaskDialogHyperlink hyperlink)
        {
            // The link target is the enum's integer value, which ParseHyperlink reads back as a
            // number.
            return CreateHyperlink(text, ((int)hyperlink).ToString());
        }

        /// <summary>
        /// Creates an HTML link tag from the given values.
        /// </summary>
        /// <param name="text">Link text.</param>
        /// <param name="hyperlink">Hyperlink.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static string CreateHyperlink(string text, string hyperlink)
        {
            // Text and href are inserted exactly as given.
            return $"<a href=\"{hyperlink}\">{text}</a>";
        }

        /// <summary>
        /// Parses a hyperlink string into a <see cref="TaskDialogHyperlink">TaskDialogHyperlink</see> member.
        /// </summary>
        /// <param name="hyperlink">The hyperlink.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected static TaskDialogHyperlink ParseHyperlink(string hyperlink)
        {
            // Numeric strings are cast straight to the enum, so a combined value written by
            // CreateHyperlink(text, TaskDialogHyperlink) parses back to the same flags. A few
            // names have aliases. Any other string yields None, which copies nothing.
            if (Microsoft.VisualBasic.Information.IsNumeric(hyperlink))
                return (TaskDialogHyperlink)(int)Microsoft.VisualBasic.Conversion.Val(hyperlink);
            else if (string.Compare(hyperlink, "CopyText", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyContent;
            else if (string.Compare(hyperlink, "CopyContent", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyContent;
            else if (string.Compare(hyperlink, "CopyInformation", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyDetails;
            else if (string.Compare(hyperlink, "CopyDetails", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyDetails;
            else if (string.Compare(hyperlink, "CopyMessage", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyAll;
            else if (string.Compare(hyperlink, "CopyAll", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyAll;
            else if (string.Compare(hyperlink, "CopyInstruction", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyInstruction;
            else if (string.Compare(hyperlink, "CopyFooter", StringComparison.OrdinalIgnoreCase) == 0)
                return TaskDialogHyperlink.CopyFooter;
            return TaskDialogHyperlink.None;
        }


        /// <summary>
        /// Resets the member variables in this instance to prepare for showing the dialog again.
        /// </summary>
        /// <remarks></remarks>
        public void ResetResult()
        {
            // Only the outputs are reset here; Reset also clears the inputs.
            _DialogResult = (int)TaskDialogButton.None;
            _RadioButtonId = 0;
            _VerifyChecked = false;
        }

        /// <summary>
        /// Resets the <see cref="Callback">Callback</see> member variables in this instance to prepare for showing the dialog again.
        /// </summary>
        /// <remarks></remarks>
        public void ResetCallback()
        {
            _Callback = null;
            _CallbackData = null;
        }

        /// <summary>
        /// Resets all member variables to their defaults.
        /// </summary>
        /// <remarks></remarks>
        public void Reset()
        {
            _Handle = IntPtr.Zero;
            _WindowTitle = null;
            _MainInstructionText = null;
            _ContentText = null;
            _Buttons = TaskDialogButton.None;
            _MainIcon = TaskDialogIcon.None;
            _CustomMainIcon = null;
            _FooterIcon = TaskDialogIcon.None;
            _CustomFooterIcon = null;
            _CustomButtons = null;
            _RadioButtons = null;
            _VerificationText = null;
            _ExpandedInformationText = null;
            _ExpandedControlText = null;
            _CollapsedControlText = null;
            _FooterText = null;
            _DefaultButton = 0;
            _DefaultRadioButton = 0;
            _DialogWidth = 0;
            _MaxContentLength = 0;
            _MaxInformationLength = 0;
            _MaxFooterLength = 0;
            // Flags return to the DefaultOptions in effect now, not to those in effect when this
            // instance was built.
            _Flags = (int)_DefaultOptions;
            ResetResult();
            ResetCallback();
        }

        /// <summary>
        /// Displays an exception in the <see cref="TaskDialog">TaskDialog</see> window. This function allows you to copy the exception to the clipboard.
        /// </summary>
        /// <param name="exception">The exception.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(Exception exception, TaskDialogIcon icon = TaskDialogIcon.Error, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return Show(null, null, exception, null, icon, TaskDialogIcon.None, buttons, title, owner);
        }

        /// <summary>
        /// Displays an exception in the <see cref="TaskDialog">TaskDialog</see> window. This function allows you to copy the exception to the clipboard.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string text, Exception exception, TaskDialogIcon icon = TaskDialogIcon.Error, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return Show(null, text, exception, null, icon, TaskDialogIcon.None, buttons, title, owner);
        }

        /// <summary>
        /// Displays an exception in the <see cref="TaskDialog">TaskDialog</see> window. This function allows you to copy the exception to the clipboard.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="footer">The footer.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="footerIcon">The footer icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string text, Exception exception, string footer, TaskDialogIcon icon = TaskDialogIcon.Error, TaskDialogIcon footerIcon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return Show(null, text, exception, footer, icon, footerIcon, buttons, title, owner);
        }

        /// <summary>
        /// Displays an exception in the <see cref="TaskDialog">TaskDialog</see> window. This function allows you to copy the exception to the clipboard.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, Exception exception, TaskDialogIcon icon = TaskDialogIcon.Error, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return Show(instruction, text, exception, null, icon, TaskDialogIcon.None, buttons, title, owner);
        }

        /// <summary>
        /// Displays an exception in the <see cref="TaskDialog">TaskDialog</see> window. This function allows you to copy the exception to the clipboard.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="exception">The exception.</param>
        /// <param name="footer">The footer.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="footerIcon">The footer icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, Exception exception, string footer, TaskDialogIcon icon = TaskDialogIcon.Error, TaskDialogIcon footerIcon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            // A null exception is replaced by one with an empty message, so nothing below needs a
            // null check.
            if (exception is null) exception = new Exception(string.Empty);
            // The copy links sit inside an uncopy tag, so they are shown on the dialog but never
            // copied along with the message. The stack trace link is added only when the exception
            // has a stack trace, and an exception that was never thrown has none.
            string details = $"<uncopy>\r\n\r\n{CreateHyperlink("Copy Message", TaskDialogHyperlink.CopyAll)}";
            if (!string.IsNullOrEmpty(exception.StackTrace))
                details += $" | {CreateHyperlink("Copy StackTrace", TaskDialogHyperlink.CopyStackTrace)}";
            details += "</uncopy>";
            string errorMessage = exception.Message;
            // Without text, the exception message and links become the content. With text, the
            // text is the content and the message and links move to the expandable details.
            return new TaskDialog(instruction, text ?? errorMessage + details, text != null ? errorMessage + details : null, footer, icon, footerIcon, buttons, title)
            {
                Callback = (s, e) =>
                {
                    // Only the stack trace link is handled here. Setting Handled stops
                    // ProcessAction from also treating it as a copy link, while the CopyAll link
                    // falls through to ProcessAction.
                    if (e.Action == TaskDialogAction.HyperlinkClicked && ParseHyperlink(e.Hyperlink) == TaskDialogHyperlink.CopyStackTrace)
                    {
                        // The exception is captured by the lambda, so the trace is read only when
                        // the link is clicked.
                        Clipboard.SetText(exception.GetAllStackTraces() + "\r\n");
                        e.Handled = true;
                    }
                }
            }.Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string text, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(text, TaskDialogIcon.None, buttons, title).Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string text, TaskDialogIcon icon, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(text, icon, buttons, title).Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string text, Icon icon, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(text, TaskDialogIcon.None, buttons, title) { CustomMainIcon = icon }.Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(instruction, text, icon, buttons, title).Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, Icon icon, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(instruction, text, TaskDialogIcon.None, buttons, title) { CustomMainIcon = icon }.Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="details">The information.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, string details, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(instruction, text, details, icon, buttons, title).Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="details">The information.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, string details, Icon icon, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(instruction, text, details, TaskDialogIcon.None, buttons, title) { CustomMainIcon = icon }.Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="details">The information.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, string details, string footer, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogIcon footerIcon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(instruction, text, details, footer, icon, footerIcon, buttons, title).Show(owner);
        }

        /// <summary>
        /// Displays a quick <see cref="TaskDialog">TaskDialog</see> window.
        /// </summary>
        /// <param name="instruction">The instruction.</param>
        /// <param name="text">The text.</param>
        /// <param name="details">The information.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The title.</param>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public static TaskDialogButton Show(string instruction, string text, string details, string footer, Icon icon, Icon footerIcon = null, TaskDialogButton buttons = TaskDialogButton.OK, string title = null, IWin32Window owner = null)
        {
            return new TaskDialog(instruction, text, details, footer, TaskDialogIcon.None, TaskDialogIcon.None, buttons, title) { CustomMainIcon = icon, CustomFooterIcon = footerIcon }.Show(owner);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show()
        {
            return Show((IWin32Window)null);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(out bool verifyChecked)
        {
            return Show((IWin32Window)null, out verifyChecked);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(out int radioButtonId)
        {
            return Show((IWin32Window)null, out radioButtonId);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(out int radioButtonId, out bool verifyChecked)
        {
            return Show((IWin32Window)null, out radioButtonId, out verifyChecked);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(IWin32Window owner)
        {
            return Show(GetOwnerHandle(owner));
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(IWin32Window owner, out bool verifyChecked)
        {
            return Show(GetOwnerHandle(owner), out verifyChecked);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(IWin32Window owner, out int radioButtonId)
        {
            return Show(GetOwnerHandle(owner), out radioButtonId);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(IWin32Window owner, out int radioButtonId, out bool verifyChecked)
        {
            return (TaskDialogButton)Show(GetOwnerHandle(owner), out radioButtonId, out verifyChecked);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(IntPtr owner)
        {
            return (TaskDialogButton)Show(owner, out int radioButtonId, out bool verifyChecked);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(IntPtr owner, out bool verifyChecked)
        {
            return (TaskDialogButton)Show(owner, out int radioButtonId, out verifyChecked);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public TaskDialogButton Show(IntPtr owner, out int radioButtonId)
        {
            return (TaskDialogButton)Show(owner, out radioButtonId, out bool verifyChecked);
        }

        /// <summary>
        /// Displays a <see cref="TaskDialog">TaskDialog</see> window using the variables set as data. This is the main <see cref="Show">Show</see> function that ultimately lets you specify what window handle to use as the owner of the dialog.
        /// </summary>
        /// <param name="owner">The owner. If null, Form.ActiveForm is assumed.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int Show(IntPtr owner, out int radioButtonId, out bool verifyChecked)
        {
            radioButtonId = 0;
            verifyChecked = false;
            // The previous run's result is cleared first, so a failed call returns None instead of
            // stale values.
            ResetResult();
            // cbSize must be the marshaled size of the structure, or the native call rejects it.
            // The window title falls back from WindowTitle to DefaultTitle to
            // Application.ProductName. Only the bits of Buttons inside DEFAULT_BUTTONS go to
            // dwCommonButtons. Enum icons are passed as resource identifiers. Instruction,
            // content, footer and details go through FormatDisplay, while the verification and
            // expando labels are passed unformatted.
            var info = new TASKDIALOGCONFIG
            {
                cbSize = Marshal.SizeOf(typeof(TASKDIALOGCONFIG)),
                hwndParent = owner,
                dwFlags = _Flags,
                dwCommonButtons = (int)_Buttons & DEFAULT_BUTTONS,
                pszWindowTitle = _WindowTitle ?? _DefaultTitle ?? Application.ProductName,
                pszMainInstruction = FormatDisplay(_MainInstructionText, TaskDialogElement.Instruction),
                pszContent = FormatDisplay(_ContentText, TaskDialogElement.Content),
                pszFooter = FormatDisplay(_FooterText, TaskDialogElement.Footer),
                cxWidth = _DialogWidth,
                MainIcon = (IntPtr)(int)_MainIcon,
                FooterIcon = (IntPtr)(int)_FooterIcon,
                nDefaultButton = _DefaultButton,
                nDefaultRadioButton = _DefaultRadioButton,
                pszVerificationText = _VerificationText,
                pszExpandedInformation = FormatDisplay(_ExpandedInformationText, TaskDialogElement.Details),
                pszExpandedControlText = _ExpandedControlText,
                pszCollapsedControlText = _CollapsedControlText,
                pfCallback = TaskDialogProc
            };
            // With no instruction and a banner icon, the icon's name minus its trailing "Banner"
            // (6 characters) becomes the instruction. ShellBanner borrows ShieldBanner's name, so
            // both give "Shield".
            if (string.IsNullOrEmpty(_MainInstructionText) && _MainIcon.ToString().EndsWith("Banner"))
            {
                string iconName = _MainIcon == TaskDialogIcon.ShellBanner ? TaskDialogIcon.ShieldBanner.ToString() : _MainIcon.ToString();
                info.pszMainInstruction = iconName.Substring(0, iconName.Length - 6);
            }
            if (_CustomMainIcon is object)
            {
                // This flag makes the dialog read MainIcon as an icon handle instead of a resource
                // identifier. A custom icon therefore overrides the MainIcon value.
                info.dwFlags |= WinDeclarations.TDF_USE_HICON_MAIN;
                info.MainIcon = _CustomMainIcon.Handle;
            }
            if (_CustomFooterIcon is object)
            {
                // The footer follows the same rule: a custom footer icon overrides FooterIcon and
                // is passed as a handle.
                info.dwFlags |= WinDeclarations.TDF_USE_HICON_FOOTER;
                info.FooterIcon = _CustomFooterIcon.Handle;
            }
            // The buttons below are added as custom buttons with fixed IDs, and the clicked one
            // comes back as that ID. Compound names go through AsBrokenWords for their caption.
            // They are added to the same list as the caller's custom buttons, after them.
            if (_Buttons.HasFlag(TaskDialogButton.Apply))
                SetFixedButton(64, TaskDialogButton.Apply.ToString());
            if (_Buttons.HasFlag(TaskDialogButton.Save))
                SetFixedButton(8192, TaskDialogButton.Save.ToString());
            if (_Buttons.HasFlag(TaskDialogButton.SaveAll))
                SetFixedButton(16384, TaskDialogButton.SaveAll.ToString().AsBrokenWords());
            if (_Buttons.HasFlag(TaskDialogButton.Overwrite))
                SetFixedButton(32768, TaskDialogButton.Overwrite.ToString());
            if (_Buttons.HasFlag(TaskDialogButton.Continue))
                SetFixedButton(4096, TaskDialogButton.Continue.ToString().AsBrokenWords());
            if (_Buttons.HasFlag(TaskDialogButton.IgnoreAll))
                SetFixedButton(1024, TaskDialogButton.IgnoreAll.ToString().AsBrokenWords());
            if (_Buttons.HasFlag(TaskDialogButton.IgnoreAlways))
                SetFixedButton(2048, TaskDialogButton.IgnoreAlways.ToString().AsBrokenWords());
            if (_Buttons.HasFlag(TaskDialogButton.Skip))
                SetFixedButton(128, TaskDialogButton.Skip.ToString());
            if (_Buttons.HasFlag(TaskDialogButton.SkipAll))
                SetFixedButton(256, TaskDialogButton.SkipAll.ToString().AsBrokenWords());
            if (_Buttons.HasFlag(TaskDialogButton.SkipAlways))
                SetFixedButton(512, TaskDialogButton.SkipAlways.ToString().AsBrokenWords());
            if (_Buttons.HasFlag(TaskDialogButton.Run))
                SetFixedButton(262144, TaskDialogButton.Run.ToString());
            if (_Buttons.HasFlag(TaskDialogButton.RunAll))
                SetFixedButton(524288, TaskDialogButton.RunAll.ToString().AsBrokenWords());
            if (_Buttons.HasFlag(TaskDialogButton.Button1))
                SetFixedButton((int)TaskDialogButton.Button1, TaskDialogButton.Button1.ToString());
            if (_Buttons.HasFlag(TaskDialogButton.Button2))
                SetFixedButton((int)TaskDialogButton.Button2, TaskDialogButton.Button2.ToString());
            try
            {
                var buttons = GetCustomButtons();
                if (buttons.Length > 0)
                {
                    int btnSize = Marshal.SizeOf(typeof(TASKDIALOGCUSTOMBUTTON));
                    info.pButtons = Marshal.AllocHGlobal(btnSize * buttons.Length);
                    for (int i = 0, loopTo = buttons.Length - 1; i <= loopTo; i++)
                    {
                        Marshal.StructureToPtr(buttons[i], info.pButtons + btnSize * i, false);
                        // This is incremented once per element rather than set to Length up front.
                        // That way the cleanup in finally never destroys a slot that was never
                        // marshaled.
                        info.cButtons += 1;
                    }
                }
                else
                {
                    // Command-link flags apply only to custom buttons, so they are cleared when
                    // there are none.
                    info.dwFlags &= ~(WinDeclarations.TDF_USE_COMMAND_LINKS | WinDeclarations.TDF_USE_COMMAND_LINK_ICONS);
                }
                buttons = GetRadioButtons();
                if (buttons.Length > 0)
                {
                    int btnSize = Marshal.SizeOf(typeof(TASKDIALOGCUSTOMBUTTON));
                    info.pRadioButtons = Marshal.AllocHGlobal(btnSize * buttons.Length);
                    for (int i = 0, loopTo1 = buttons.Length - 1; i <= loopTo1; i++)
                    {
                        Marshal.StructureToPtr(buttons[i], info.pRadioButtons + btnSize * i, false);
                        info.cRadioButtons += 1;
                    }
                }
                // The cursor is reset so that a wait cursor set by the caller is not shown over
                // the modal dialog.
                Cursor.Current = Cursors.Default;
                // TaskDialogIndirect needs the themed common-controls library, which a manifest
                // selects. The call therefore runs inside WinGlobals.InitializeManifest with
                // DefaultManifest.
                WinGlobals.InitializeManifest(DefaultManifest, () =>
                {
                    // The button ID, radio button ID and checkbox state are written straight into
                    // the fields. The call returns only after the dialog has closed.
                    WinDeclarations.TaskDialogIndirect(ref info, out var button, out _RadioButtonId, out _VerifyChecked);

                    // Standard dialog result IDs are mapped to TaskDialogButton values. All other
                    // IDs, including the OK button and custom button IDs, pass through unchanged.
                    switch ((DialogResult)button)
                    {
                        case System.Windows.Forms.DialogResult.Cancel:
                            {
                                _DialogResult = (int)TaskDialogButton.Cancel;
                                break;
                            }

                        case System.Windows.Forms.DialogResult.Abort:
                            {
                                _DialogResult = (int)TaskDialogButton.Close;
                                break;
                            }

                        case System.Windows.Forms.DialogResult.Retry:
                            {
                                _DialogResult = (int)TaskDialogButton.Retry;
                                break;
                            }

                        case System.Windows.Forms.DialogResult.Ignore:
                            {
                                _DialogResult = (int)TaskDialogButton.IgnoreAll;
                                break;
                            }

                        case System.Windows.Forms.DialogResult.Yes:
                            {
                                _DialogResult = (int)TaskDialogButton.Yes;
                                break;
                            }

                        case System.Windows.Forms.DialogResult.No:
                            {
                                _DialogResult = (int)TaskDialogButton.No;
                                break;
                            }

                        default:
                            {
                                _DialogResult = button;
                                break;
                            }
                    }
                });
            }
            catch (Exception ex)
            {
                // Any failure while preparing or showing the dialog is reported in a message box
                // rather than thrown. The method then returns the result that was reset at the
                // start.
                MessageBox.Show(ResModule.LoadResString(153, ex.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The handle is cleared whether the call succeeded or failed. After the dialog
                // closes, property setters only store values, and the Set, Enable and Perform
                // methods do nothing.
                _Handle = IntPtr.Zero;
                if (info.pButtons != IntPtr.Zero)
                {
                    int btnSize = Marshal.SizeOf(typeof(TASKDIALOGCUSTOMBUTTON));
                    // cButtons counts only the structures actually written. If StructureToPtr
                    // throws partway, only the marshaled slots are destroyed here.
                    // DestroyStructure releases the unmanaged strings each slot owns, and only
                    // then is the block itself freed.
                    for (int i = 0, loopTo2 = info.cButtons - 1; i <= loopTo2; i++)
                        Marshal.DestroyStructure(info.pButtons + btnSize * i, typeof(TASKDIALOGCUSTOMBUTTON));
                    Marshal.FreeHGlobal(info.pButtons);
                }
                if (info.pRadioButtons != IntPtr.Zero)
                {
                    int btnSize = Marshal.SizeOf(typeof(TASKDIALOGCUSTOMBUTTON));
                    // The same rule applies as for the custom buttons: only the cRadioButtons
                    // slots that were written are destroyed before the block is freed.
                    for (int i = 0, loopTo3 = info.cRadioButtons - 1; i <= loopTo3; i++)
                        Marshal.DestroyStructure(info.pRadioButtons + btnSize * i, typeof(TASKDIALOGCUSTOMBUTTON));
                    Marshal.FreeHGlobal(info.pRadioButtons);
                }
            }
            radioButtonId = _RadioButtonId;
            verifyChecked = _VerifyChecked;
            // The result can be a custom button ID rather than a TaskDialogButton member.
            return _DialogResult;
        }

        /// <summary>
        /// The callback that Windows calls to send notifications to us.
        /// </summary>
        /// <param name="handle">The dialog's handle.</param>
        /// <param name="msg">The message.</param>
        /// <param name="wParam">The <c>wParam</c> argument.</param>
        /// <param name="lParam">The <c>lParam</c> argument.</param>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected virtual int TaskDialogProc(IntPtr handle, int msg, IntPtr wParam, IntPtr lParam, IntPtr data)
        {
            // The handle is stored on every notification. From the first notification on, setters
            // and the Set, Enable and Perform methods can reach the live dialog. Until then the
            // handle is zero and they only store values or do nothing.
            _Handle = handle;
            // Native notification codes are cast directly, so TaskDialogAction values must equal
            // those codes for the cases below to match.
            var act = (TaskDialogAction)msg;
            TaskDialogEventArgs e;
            switch (act)
            {
                case TaskDialogAction.ButtonClicked:
                    {
                        // wParam holds the ID of the clicked button, which may be a custom button
                        // ID.
                        e = new TaskDialogEventArgs(act, wParam.ToInt32());
                        break;
                    }

                case TaskDialogAction.HyperlinkClicked:
                    {
                        // lParam points to the href of the clicked link as a UTF-16 string.
                        e = new TaskDialogEventArgs(act, Marshal.PtrToStringUni(lParam));
                        break;
                    }

                case TaskDialogAction.Timer:
                    {
                        // wParam holds the milliseconds elapsed since the dialog was created or
                        // since the timer was last reset.
                        e = new TaskDialogEventArgs(act, wParam.ToInt32());
                        break;
                    }

                case TaskDialogAction.VerificationClicked:
                    {
                        // A nonzero wParam means the checkbox is now checked.
                        e = new TaskDialogEventArgs(act, wParam != IntPtr.Zero);
                        break;
                    }

                case TaskDialogAction.ExpandoButtonClicked:
                    {
                        // A nonzero wParam means the expandable area is now expanded.
                        e = new TaskDialogEventArgs(act, wParam != IntPtr.Zero);
                        break;
                    }

                case TaskDialogAction.RadioButtonClicked:
                    {
                        // wParam holds the ID of the radio button just selected.
                        e = new TaskDialogEventArgs(act, wParam.ToInt32());
                        break;
                    }

                default:
                    {
                        e = new TaskDialogEventArgs(act);
                        break;
                    }
            }
            // Only one handler runs per notification. The instance Callback wins over the static
            // DefaultCallback, and OnAction is called only when neither is set.
            if (_Callback != null)
            {
                _Callback(this, e);
                ProcessAction(e);
                // The return value goes back to the native dialog. For a button click, a nonzero
                // return keeps the dialog open, so a handler can veto closing by setting Cancel.
                // ProcessAction still runs after the handler unless it set Handled.
                return e.Cancel ? 1 : 0;
            }
            else if (_DefaultCallback != null)
            {
                _DefaultCallback(this, e);
                ProcessAction(e);
                return e.Cancel ? 1 : 0;
            }
            else
            {
                OnAction(e);
                ProcessAction(e);
                return e.Cancel ? 1 : 0;
            }
        }

        /// <summary>
        /// Processes the action performed on the dialog.
        /// </summary>
        /// <param name="e">The <see cref="TaskDialogEventArgs">TaskDialogEventArgs</see> instance containing the event data.</param>
        /// <remarks></remarks>
        private void ProcessAction(TaskDialogEventArgs e)
        {
            // A handler that set Handled has dealt with the action itself, so no default link
            // handling follows.
            if (e.Handled)
                return;
            if (e.Action == TaskDialogAction.HyperlinkClicked && e.Hyperlink != null)
            {
                // Only http and https links are opened through the shell. Every other href is read
                // as a copy instruction.
                if (e.Hyperlink.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || e.Hyperlink.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
                {
                    Process.Start(new ProcessStartInfo { FileName = e.Hyperlink, UseShellExecute = true });
                }
                else
                {
                    CopyToClipboard(ParseHyperlink(e.Hyperlink));
                }
            }
        }

        #region Public Static Functions

        /// <summary>
        /// Initializes the manifest. Only needed if not using an application manifest.
        /// </summary>
        /// <param name="manifest">The manifest.</param>
        /// <remarks></remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void InitializeManifest(string manifest)
        {
            // A path to a file that does not exist stores null, so DefaultManifest falls back to
            // its default path.
            _DefaultManifest = File.Exists(manifest) ? manifest : null;
        }

        private static string DefaultManifest
        {
            get
            {
                // If InitializeManifest set no manifest, the path defaults to XPThemes.manifest in
                // the directory of the assembly that defines System.Object. The computed path is
                // cached.
                return _DefaultManifest ?? (_DefaultManifest = Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "XPThemes.manifest"));
            }
        }

        /// <summary>
        /// Gets the window handle from an <see cref="System.Windows.Forms.IWin32Window">IWin32Window</see>. If value is null, <see cref="System.Windows.Forms.Form">Form.ActiveForm</see> is used.
        /// </summary>
        /// <param name="owner">An <see cref="System.Windows.Forms.IWin32Window">IWin32Window</see> implementing object.</param>
        /// <returns>A <see cref="System.IntPtr">IntPtr</see> value containing the window handle.</returns>
        /// <remarks></remarks>
        private static IntPtr GetOwnerHandle(IWin32Window owner)
        {
            // A null owner falls back to the active form. With no active form, the handle is zero
            // and the dialog has no owner.
            IWin32Window rOwner = owner ?? Form.ActiveForm;
            return rOwner?.Handle ?? IntPtr.Zero;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new TaskDialog with specified parameters.
        /// </summary>
        /// <param name="text">The text displayed on the dialog. Left justified.</param>
        /// <param name="icon">The icon displayed at the top of the dialog.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The window title.</param>
        /// <remarks></remarks>
        public TaskDialog(string text, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this(null, text, icon, buttons, title)
        {
        }

        /// <summary>
        /// Creates a new TaskDialog with specified parameters.
        /// </summary>
        /// <param name="instruction">The bolded instruction text. Left justified.</param>
        /// <param name="text">The text displayed on the dialog.</param>
        /// <param name="icon">The icon displayed at the top of the dialog.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The window title.</param>
        /// <remarks></remarks>
        public TaskDialog(string instruction, string text, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this(instruction, text, null, icon, buttons, title)
        {
        }

        /// <summary>
        /// Creates a new TaskDialog with specified parameters.
        /// </summary>
        /// <param name="instruction">The bolded instruction text. Left justified.</param>
        /// <param name="text">The text displayed on the dialog.</param>
        /// <param name="details">The information text.</param>
        /// <param name="icon">The icon displayed at the top of the dialog.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The window title.</param>
        /// <remarks></remarks>
        public TaskDialog(string instruction, string text, string details, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this(instruction, text, details, null, icon, buttons, title)
        {
        }

        /// <summary>
        /// Creates a new TaskDialog with specified parameters.
        /// </summary>
        /// <param name="instruction">The bolded instruction text. Left justified.</param>
        /// <param name="text">The text displayed on the dialog.</param>
        /// <param name="details">The information text.</param>
        /// <param name="footer">The footer text. Left justified on both sides.</param>
        /// <param name="icon">The icon displayed at the top of the dialog.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The window title.</param>
        /// <remarks></remarks>
        public TaskDialog(string instruction, string text, string details, string footer, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this(instruction, text, details, footer, icon, TaskDialogIcon.None, buttons, title)
        {
        }

        /// <summary>
        /// Creates a new TaskDialog with default options.
        /// </summary>
        /// <remarks></remarks>
        public TaskDialog()
        {
            // Every instance starts from the DefaultOptions in effect at construction.
            _Flags = (int)_DefaultOptions;
        }

        /// <summary>
        /// Creates a new TaskDialog with specified parameters.
        /// </summary>
        /// <param name="instruction">The bolded instruction text. Left justified.</param>
        /// <param name="text">The text displayed on the dialog.</param>
        /// <param name="details">The information text.</param>
        /// <param name="footer">The footer text. Left justified on both sides.</param>
        /// <param name="icon">The icon displayed at the top of the dialog.</param>
        /// <param name="footerIcon">The icon displayed inside the footer area of the dialog.</param>
        /// <param name="buttons">The buttons.</param>
        /// <param name="title">The window title.</param>
        /// <remarks></remarks>
        public TaskDialog(string instruction, string text, string details, string footer, TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogIcon footerIcon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this()
        {
            // These setters run with a zero handle, so they only store values.
            MainInstructionText = instruction;
            ContentText = text;
            WindowTitle = title;
            FooterText = footer;
            ExpandedInformationText = details;
            MainIcon = icon;
            FooterIcon = footerIcon;
            Buttons = buttons;
        }

        #endregion
    }
}
