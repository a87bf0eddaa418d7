/*
 * Base class for explorer panes, where most members are virtual with an empty default (null, false
 * or no action) for subclasses to override. It holds the IdeCom and IdeApp references that Folders
 * and Dialogs read, so those members work only between Initialize and Uninitialize. Initialize and
 * Uninitialize call the OnInitialize and OnUninitialize hooks, and the explicit IDisposable and
 * IApp members forward to protected members.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;

using AxXtremeReportControl;

namespace ObteTo.Gdm.Extensibility
{

    [CLSCompliant(false)]
    public abstract class IdeExplorer : IApp, IExplorer, IDisposable
    {
        private IdeCom _IdeCom;
        private IdeApp _IdeApp;

        private bool _Initialized;

        private IdeContextMenuActions _ContextMenuActions;


        public virtual CaptionBar CaptionBar
        {
            get
            {
                return null;
            }
        }

        public virtual IdeBrowser Browser
        {
            get
            {
                return null;
            }
        }

        public virtual AxReportControl Control
        {
            get
            {
                return null;
            }
        }

        public virtual bool Shown
        {
            get
            {
                return false;
            }
        }
        public virtual FiltersView Filters
        {
            get
            {
                return null;
            }
        }

        public virtual bool IsFiltersPaneShown
        {
            get
            {
                return false;
            }
        }

        public virtual void ShowFiltersPane()
        {
        }

        public virtual void HideFiltersPane()
        {
        }

        public virtual void Activate()
        {
        }

        public virtual bool IsActiveTab()
        {
            return false;
        }

        public virtual void Reset()
        {
        }

        public virtual void Abort()
        {
        }

        public virtual void SelectBrowser()
        {
        }

        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public virtual IdeContextMenuActions ContextMenuActions
        {
            get
            {
                return this._ContextMenuActions ?? (this._ContextMenuActions = new IdeContextMenuActions());
            }
        }

        public virtual bool Initialized
        {
            get
            {
                return this._Initialized;
            }
        }

        protected virtual IdeFolders Folders
        {
            get
            {
                return this._IdeCom.Folders;
            }
        }

        /// <summary>
        /// Explicit IApp member that forwards to the protected Dialogs, which reads from IdeApp.
        /// </summary>
        CommonDialogs IApp.Dialogs
        {
            get
            {
                return this.Dialogs;
            }
        }

        protected CommonDialogs Dialogs
        {
            get
            {
                return this._IdeApp.Dialogs;
            }
        }

        protected internal virtual IdeCom IdeCom
        {
            get
            {
                return this._IdeCom;
            }
        }

        protected internal bool HasIdeCom
        {
            get
            {
                return this._IdeCom != null;
            }
        }

        protected internal virtual IdeApp IdeApp
        {
            get
            {
                return this._IdeApp;
            }
        }

        protected internal bool HasIdeApp
        {
            get
            {
                return this._IdeApp != null;
            }
        }


        [CLSCompliant(false)]
        protected void Initialize(IdeCom ideCom, IdeApp ideApp)
        {
            // Both references must be non-null and neither field may be set yet; otherwise the
            // call does nothing, so a second Initialize cannot swap them.
            if (ideCom == null || ideApp == null || this._IdeCom != null || this._IdeApp != null)
            {
                return;
            }

            this._IdeCom = ideCom;
            this._IdeApp = ideApp;

            // The hook runs after the references are stored but before Initialized turns true, so
            // OnInitialize can use IdeCom and IdeApp while Initialized still reads false.
            this.OnInitialize();

            this._Initialized = true;
        }

        protected virtual void OnInitialize()
        { }

        protected void Uninitialize()
        {
            // The hook runs first, while IdeCom and IdeApp are still set; it runs even if
            // Initialize never succeeded.
            this.OnUninitialize();

            this._IdeApp = null;
            this._IdeCom = null;

            this._Initialized = false;
        }

        protected virtual void OnUninitialize()
        { }


        /// <summary>
        /// Routes IDisposable.Dispose to the protected virtual Dispose, which does nothing unless
        /// overridden.
        /// </summary>
        void System.IDisposable.Dispose()
        {
            this.Dispose();
        }

        protected virtual void Dispose()
        {
        }

        protected IdeExplorer()
        {
        }
    }
}
