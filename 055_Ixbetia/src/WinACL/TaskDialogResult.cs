/*
 * Holds the outcome of a task dialog: the pressed button, the chosen radio, the clicked hyperlink,
 * the verification checkbox state, and whether the dialog was canceled.
 */
using System.Diagnostics;

namespace Ixbetia.WinACL
{
    [DebuggerStepThrough()]
    public class TaskDialogResult
    {
        private int _ButtonId;
        private int _RadioId;
        private string _Hyperlink;
        private bool _VerifyChecked;
        private bool _Canceled;

        /// <summary>
        /// Button and ButtonId share one field; Button casts the raw id to the TaskDialogButton
        /// enum.
        /// </summary>
        public virtual TaskDialogButton Button
        {
            get { return (TaskDialogButton)_ButtonId; }
            set { _ButtonId = (int)value; }
        }

        public virtual int ButtonId
        {
            get { return _ButtonId; }
            set { _ButtonId = value; }
        }

        public virtual int RadioId
        {
            get { return _RadioId; }
            set { _RadioId = value; }
        }

        public virtual string Hyperlink
        {
            get { return _Hyperlink; }
            set { _Hyperlink = value; }
        }

        public virtual bool VerifyChecked
        {
            get { return _VerifyChecked; }
            set { _VerifyChecked = value; }
        }

        public virtual bool Canceled
        {
            get { return _Canceled; }
            set { _Canceled = value; }
        }

        #region Functions

        public virtual void Reset()
        {
            // Reset marks the result as canceled and sets Hyperlink to an empty string, unlike a
            // new instance whose Hyperlink is null.
            ButtonId = 0;
            RadioId = 0;
            Hyperlink = string.Empty;
            VerifyChecked = false;
            Canceled = true;
        } // Reset

        #endregion

        #region Static Readonly Fields

        /// <summary>
        /// Gets the empty result instance.
        /// </summary>
        public static TaskDialogResult Empty
        {
            // Each read builds a new instance, so changing it never affects other callers; its
            // Hyperlink stays null.
            get { return new TaskDialogResult() {Canceled = true}; }
        }

        #endregion

    } // TaskDialogResult
} // namespace
