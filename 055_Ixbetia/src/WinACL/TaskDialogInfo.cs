using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace Ixbetia.WinACL
{
    /// <summary>
    /// Plain option holder for one task dialog; every member is virtual so a subclass can supply
    /// values another way.
    /// </summary>
    [DebuggerStepThrough()]
    public class TaskDialogInfo
    {
        /// <summary>
        /// Label dictionaries stay null until first read through their properties, so an instance
        /// that never customises labels allocates nothing.
        /// </summary>
        private Dictionary<TaskDialogButton, string> _ButtonLabels;
        private Dictionary<int, string> _RadioLabels;
        private TaskDialogIcon _MainIcon;
        private string _InstructionText;
        private string _InformationText;
        private string _ContentText;
        private string _VerifyText;
        private bool _VerifyState;
        private string _FooterText;
        private TaskDialogIcon _FooterIcon;
        private TaskDialogButton _Buttons;
        private string _WindowTitle;
        private IWin32Window _Owner;
        private Icon _CustomMainIcon;
        private Icon _CustomFooterIcon;
        private int _DefaultButton;
        private int _DefaultRadioButton;

        public virtual string WindowTitle
        {
            get { return _WindowTitle; }
            set { _WindowTitle = value; }
        }

        public virtual string ContentText
        {
            get { return _ContentText; }
            set { _ContentText = value; }
        }

        public virtual string InstructionText
        {
            get { return _InstructionText; }
            set { _InstructionText = value; }
        }

        public virtual string InformationText
        {
            get { return _InformationText; }
            set { _InformationText = value; }
        }

        public virtual string VerifyText
        {
            get { return _VerifyText; }
            set { _VerifyText = value; }
        }

        public virtual string FooterText
        {
            get { return _FooterText; }
            set { _FooterText = value; }
        }

        public virtual TaskDialogIcon MainIcon
        {
            get { return _MainIcon; }
            set { _MainIcon = value; }
        }

        public virtual Icon CustomMainIcon
        {
            get { return _CustomMainIcon; }
            set { _CustomMainIcon = value; }
        }

        public virtual TaskDialogIcon FooterIcon
        {
            get { return _FooterIcon; }
            set { _FooterIcon = value; }
        }

        public virtual Icon CustomFooterIcon
        {
            get { return _CustomFooterIcon; }
            set { _CustomFooterIcon = value; }
        }

        public virtual TaskDialogButton Buttons
        {
            get { return _Buttons; }
            set { _Buttons = value; }
        }

        public virtual IWin32Window Owner
        {
            get { return _Owner; }
            set { _Owner = value; }
        }

        /// <summary>
        /// Reading this never creates the dictionary, unlike ButtonLabels, so it can be checked
        /// without side effects.
        /// </summary>
        public virtual bool HasButtonLabels
        {
            get { return _ButtonLabels != null && _ButtonLabels.Count > 0; }
        }

        /// <summary>
        /// First read creates and keeps an empty dictionary; callers add entries to the returned
        /// instance, since there is no setter.
        /// </summary>
        public virtual Dictionary<TaskDialogButton, string> ButtonLabels
        {
            get { return _ButtonLabels ?? (_ButtonLabels = new Dictionary<TaskDialogButton, string>()); }
        }

        /// <summary>
        /// Reading this never creates the dictionary, unlike RadioLabels.
        /// </summary>
        public virtual bool HasRadioLabels
        {
            get { return _RadioLabels != null && _RadioLabels.Count > 0; }
        }

        /// <summary>
        /// Keys are integer radio ids; first read creates and keeps an empty dictionary.
        /// </summary>
        public virtual Dictionary<int, string> RadioLabels
        {
            get { return _RadioLabels ?? (_RadioLabels = new Dictionary<int, string>()); }
        }

        /// <summary>
        /// Zero is the value after construction and after Reset.
        /// </summary>
        public virtual int DefaultButton
        {
            get { return _DefaultButton; }
            set { _DefaultButton = value; }
        }

        /// <summary>
        /// Zero is the value after construction and after Reset.
        /// </summary>
        public virtual int DefaultRadioButton
        {
            get { return _DefaultRadioButton; }
            set { _DefaultRadioButton = value; }
        }

        public virtual bool VerifyState
        {
            get { return _VerifyState; }
            set { _VerifyState = value; }
        }

        #region Functions

        /// <summary>
        /// Clears texts, icons, buttons and defaults, but leaves VerifyText, VerifyState, Owner and
        /// both label dictionaries untouched, so those carry over to the next use.
        /// </summary>
        public virtual void Reset()
        {
            _WindowTitle = null;
            _InstructionText = null;
            _ContentText = null;
            // Reset leaves no buttons, unlike the text constructors, which default to OK.
            _Buttons = TaskDialogButton.None;
            _MainIcon = TaskDialogIcon.None;
            _CustomMainIcon = null;
            _FooterIcon = TaskDialogIcon.None;
            _CustomFooterIcon = null;
            _FooterText = null;
            _InformationText = null;
            _DefaultButton = 0;
            _DefaultRadioButton = 0;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDialogInfo"/> class.
        /// </summary>
        /// <param name="text">The text of the task dialog box.</param>
        /// <param name="icon">The icon of the task dialog box.</param>
        /// <param name="buttons">The buttons of the task dialog box.</param>
        /// <param name="title">The window title of the task dialog box.</param>
        public TaskDialogInfo(string text, TaskDialogIcon icon = TaskDialogIcon.None,
                              TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this(null, text, icon, buttons, title)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDialogInfo"/> class.
        /// </summary>
        /// <param name="instruction">The instruction of the task dialog box.</param>
        /// <param name="text">The text of the task dialog box.</param>
        /// <param name="icon">The icon of the task dialog box.</param>
        /// <param name="buttons">The buttons of the task dialog box.</param>
        /// <param name="title">The window title of the task dialog box.</param>
        public TaskDialogInfo(string instruction, string text, TaskDialogIcon icon = TaskDialogIcon.None,
                              TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this(instruction, text, null, icon, buttons, title)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDialogInfo"/> class.
        /// </summary>
        /// <param name="instruction">The instruction of the task dialog box.</param>
        /// <param name="text">The text of the task dialog box.</param>
        /// <param name="details">The details of the task dialog box.</param>
        /// <param name="icon">The icon of the task dialog box.</param>
        /// <param name="buttons">The buttons of the task dialog box.</param>
        /// <param name="title">The window title of the task dialog box.</param>
        public TaskDialogInfo(string instruction, string text, string details, TaskDialogIcon icon = TaskDialogIcon.None,
                              TaskDialogButton buttons = TaskDialogButton.OK, string title = null)
            : this(instruction, text, details, (string)null, icon, buttons, title)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDialogInfo"/> class.
        /// </summary>
        /// <param name="instruction">The instruction of the task dialog box.</param>
        /// <param name="text">The text of the task dialog box.</param>
        /// <param name="details">The details of the task dialog box.</param>
        /// <param name="footer">The footer text of the task dialog box.</param>
        /// <param name="icon">The icon of the task dialog box.</param>
        /// <param name="buttons">The buttons of the task dialog box.</param>
        /// <param name="title">The window title of the task dialog box.</param>
        public TaskDialogInfo(string instruction, string text, string details, string footer, 
                              TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogButton buttons = TaskDialogButton.OK, 
                              string title = null) : this(instruction, text, details, footer, icon, 
                                                          TaskDialogIcon.None, buttons, title)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDialogInfo"/> class.
        /// </summary>
        public TaskDialogInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskDialogInfo"/> class.
        /// </summary>
        /// <param name="instruction">The instruction of the task dialog box.</param>
        /// <param name="text">The text of the task dialog box.</param>
        /// <param name="details">The details of the task dialog box.</param>
        /// <param name="footer">The footer text of the task dialog box.</param>
        /// <param name="footerIcon">The footer icon of the task dialog box.</param>
        /// <param name="icon">The icon of the task dialog box.</param>
        /// <param name="buttons">The buttons of the task dialog box.</param>
        /// <param name="title">The window title of the task dialog box.</param>
        public TaskDialogInfo(string instruction, string text, string details, string footer,
                              TaskDialogIcon icon = TaskDialogIcon.None, TaskDialogIcon footerIcon = TaskDialogIcon.None, 
                              TaskDialogButton buttons = TaskDialogButton.OK, string title = null) : this()
        {
            // Chained constructors end here; the details argument becomes InformationText, and
            // text becomes ContentText.
            InstructionText = instruction;
            ContentText = text;
            WindowTitle = title;
            FooterText = footer;
            InformationText = details;
            MainIcon = icon;
            FooterIcon = footerIcon;
            Buttons = buttons;
        }
        #endregion
    }
}
