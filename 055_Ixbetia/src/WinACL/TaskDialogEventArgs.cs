/*
 * Carries one task dialog notification to handlers: the action kind plus, depending on the
 * constructor overload, a single payload stored in the field that matches that action. Payloads
 * for non-matching actions are discarded, so unrelated properties keep their defaults of 0, null
 * or false. Cancel and Handled are the only writable members, letting handlers report back.
 */
using System;
using System.Diagnostics;

namespace Ixbetia.WinACL {
    [DebuggerStepThrough()]
    public class TaskDialogEventArgs : EventArgs {
        private readonly TaskDialogAction _Action;
        private readonly int _ButtonId;
        private readonly string _Hyperlink;
        private readonly int _TimerTick;
        private readonly bool _VerifyState;
        private readonly bool _Expanded;
        private bool _Handled;
        private bool _Cancel;

        public TaskDialogAction Action { get { return _Action; } }
        public bool Cancel { get { return _Cancel; } set { _Cancel = value; } }
        public bool Handled { get { return _Handled; } set { _Handled = value; } }

        public int ButtonId { get { return _ButtonId; } }
        public string Hyperlink { get { return _Hyperlink; } }
        public int TimerTick { get { return _TimerTick; } }
        public bool VerifyState { get { return _VerifyState; } }
        public bool Expanded { get { return _Expanded; } }

        public TaskDialogEventArgs(TaskDialogAction action) {
            _Action = action;
        }

        /// <summary>
        /// Only HyperlinkClicked keeps the string; for other actions Hyperlink stays null.
        /// </summary>
        public TaskDialogEventArgs(TaskDialogAction action, string value) {
            _Action = action;

            switch (_Action) {
            case TaskDialogAction.HyperlinkClicked:
                _Hyperlink = value;
                break;
            }
        }

        /// <summary>
        /// For example, (ButtonClicked, 6) sets ButtonId to 6 and leaves TimerTick at 0, while
        /// (Timer, 1500) sets only TimerTick; HyperlinkClicked and Destroyed drop the integer.
        /// </summary>
        public TaskDialogEventArgs(TaskDialogAction action, int value) {
            _Action = action;

            switch (_Action) {
            case TaskDialogAction.ButtonClicked:
            case TaskDialogAction.RadioButtonClicked:
                _ButtonId = value;
                break;
            case TaskDialogAction.Timer:
                _TimerTick = value;
                break;
            case TaskDialogAction.HyperlinkClicked:
            case TaskDialogAction.Destroyed:
                break;
            }
        }

        /// <summary>
        /// VerificationClicked sets VerifyState and ExpandoButtonClicked sets Expanded; any other
        /// action ignores the flag.
        /// </summary>
        public TaskDialogEventArgs(TaskDialogAction action, bool value) {
            _Action = action;

            switch (_Action) {
            case TaskDialogAction.VerificationClicked:
                _VerifyState = value;
                break;
            case TaskDialogAction.ExpandoButtonClicked:
                _Expanded = value;
                break;
            }
        }
    }
}
