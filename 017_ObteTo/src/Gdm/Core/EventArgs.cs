/*
 * Three event-argument classes stack boolean flags, each subclass adding one to those it inherits:
 * Cancel, then Handled, then Suppress. Setting any flag to true stores it and then calls an empty
 * virtual hook that derived classes can override; setting false only stores the value.
 */
using System;

namespace ObteTo.Gdm.Core
{
    public class CancelableEventArgs : EventArgs
    {
        #region Field

        private bool _Cancel;

        #endregion

        #region Properties

        public virtual bool Cancel
        {
            get { return _Cancel; }
            // The field is assigned before OnCancel runs, so an override already reads Cancel as
            // true; each true assignment, even a repeated one, calls the hook again.
            set
            {
                _Cancel = value;
                if (value)
                    OnCancel();
            }
        }

        #endregion

        #region Event Handling Method

        /// <summary>
        /// Empty by default; runs only from the Cancel setter.
        /// </summary>
        protected virtual void OnCancel() { }

        #endregion
    }

    public class HandleableEventArgs : CancelableEventArgs
    {
        #region Field

        private bool _Handled;

        #endregion

        #region Properties

        public virtual bool Handled
        {
            get { return _Handled; }
            // Same order as Cancel: store first, then call OnHandled.
            set
            {
                _Handled = value;
                if (value)
                    OnHandled();
            }
        }

        #endregion

        #region Event Handling Method

        protected virtual void OnHandled() { }

        #endregion
    }

    public class SuppressibleEventArgs : HandleableEventArgs
    {
        #region Field

        private bool _Suppress;

        #endregion

        #region Properties

        public virtual bool Suppress
        {
            get { return _Suppress; }
            // Same order as Cancel: store first, then call OnSuppress.
            set
            {
                _Suppress = value;
                if (value)
                    OnSuppress();
            }
        }

        #endregion

        #region Event Handling Method

        protected virtual void OnSuppress() { }

        #endregion
    }
}
