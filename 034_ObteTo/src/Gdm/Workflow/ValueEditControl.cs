/*
 * Serves as the base WinForms user control for editing a workflow variable's value inside a host
 * dialog. The internal Initialize(manager, variable, callback, data, readOnly) stores the host
 * context, records whether manager, variable and callback were all supplied, and then calls the
 * parameterless virtual Initialize hook so a subclass can fill in its UI. Subclasses override
 * Commit, Clear, CanCommit, CanClear and Uninitialize; by default commit is allowed and clear is
 * not. Nearly every public property forwards to the stored WorkflowManager, so those properties
 * only work after the internal Initialize has run with a non-null manager. OnChanged reports edits
 * back to the host through the stored callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixbetia.WinACL;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow
{
    /// <summary>
    /// ValueEditControl
    /// </summary>
    public class ValueEditControl : UserControl, IAppExt
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only by the internal Initialize. Each forwarding property below dereferences it, so
        /// reading one before Initialize, or after Initialize was given a null manager, throws
        /// NullReferenceException.
        /// </summary>
        private WorkflowManager _Manager;
        private Variable _Variable;
        /// <summary>
        /// Host-supplied handler raised by OnChanged. It may be null, and then change notifications
        /// are silently dropped.
        /// </summary>
        private DialogActionEventHandler _Callback;

        /// <summary>
        /// Copied from the readOnly argument of Initialize. The base class does not enforce it, so
        /// each subclass must disable its own editing.
        /// </summary>
        private bool _ReadOnly;

        /// <summary>
        /// True only when manager, variable and callback were all non-null at Initialize. The user
        /// data and readOnly arguments do not affect it.
        /// </summary>
        private bool _Initialized;
        /// <summary>
        /// Free-form string passed through from the host at Initialize. How it is read is left to
        /// the subclass.
        /// </summary>
        private string _UserData;

        /// <summary>
        /// Manager
        /// </summary>
        public WorkflowManager Manager
        {
            get
            {
                return _Manager;
            }
        }

        /// <summary>
        /// WorkflowAPI
        /// </summary>
        public WorkflowActions WorkflowAPI
        {
            get
            {
                return (_Manager.WorkflowAPI);
            }
        }

        /// <summary>
        /// Variable
        /// </summary>
        protected internal Variable Variable
        {
            get
            {
                return (_Variable);
            }
        }

        /// <summary>
        /// UserData
        /// </summary>
        protected internal string UserData
        {
            get
            {
                return (_UserData);
            }
        }

        /// <summary>
        /// ReadOnly
        /// </summary>
        protected internal bool ReadOnly
        {
            get
            {
                return (_ReadOnly);
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        protected internal virtual void Initialize()
        {
        }

        /// <summary>
        /// Uninitialize
        /// </summary>
        protected internal virtual void Uninitialize()
        {
        }

        /// <summary>
        /// Commit changes.
        /// </summary>
        protected internal virtual void Commit()
        {
        }

        /// <summary>
        /// Clear
        /// </summary>
        protected internal virtual void Clear()
        {
        }

        /// <summary>
        /// CanCommit
        /// </summary>
        protected internal virtual bool CanCommit
        {
            get
            {
                // By default commit is allowed. Subclasses override this to block commit, for
                // example while their input is invalid.
                return (true);
            }
        }

        /// <summary>
        /// CanClear
        /// </summary>
        protected internal virtual bool CanClear
        {
            get
            {
                // By default clearing is not allowed. A subclass that implements Clear should
                // override this to return true.
                return (false);
            }
        }

        /// <summary>
        /// Initialized
        /// </summary>
        protected internal bool Initialized
        {
            get
            {
                return (_Initialized);
            }
        }

        /// <summary>
        /// OnChanged
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected internal void OnChanged(EventArgs e)
        {
            // The EventArgs argument is ignored. Every change is reported with a new ItemClick
            // action and this control as the sender.
            _Callback?.Invoke(this, new DialogActionEventArgs(DialogAction.ItemClick));
        }

        /// <summary>
        /// Connected
        /// </summary>
        public bool Connected
        {
            get
            {
                // Reads the manager's connection state at the time of each call; nothing is cached
                // here.
                return (_Manager.Connected);
            }
        }

        /// <summary>
        /// Data
        /// </summary>
        public DataManager Data
        {
            get
            {
                return (_Manager.Data);
            }
        }

        /// <summary>
        /// Dialogs
        /// </summary>
        CommonDialogs IApp.Dialogs
        {
            // This explicit IApp implementation returns the same manager Dialogs object as the
            // public Dialogs property, typed as CommonDialogs.
            get
            {
                return (_Manager.Dialogs);
            }
        }

        /// <summary>
        /// Dialogs
        /// </summary>
        public DialogsManager Dialogs
        {
            get
            {
                return (_Manager.Dialogs);
            }
        }

        /// <summary>
        /// API
        /// </summary>
        GdmBaseActions IGdmBaseAPI.API
        {
            get
            {
                // This explicit IGdmBaseAPI implementation goes through the public API property,
                // so both views return the manager's same API object.
                return (this.API);
            }
        }

        /// <summary>
        /// API
        /// </summary>
        public GdmActions API
        {
            get
            {
                return (_Manager.API);
            }
        }

        /// <summary>
        /// ManagedAPI
        /// </summary>
        public IManagedDataActions ManagedAPI
        {
            get
            {
                return (_Manager.ManagedAPI);
            }
        }

        /// <summary>
        /// Security
        /// </summary>
        public SecurityManager Security
        {
            get
            {
                return (_Manager.Security);
            }
        }

        /// <summary>
        /// Tools
        /// </summary>
        public ToolsManager Tools
        {
            get
            {
                return (_Manager.Tools);
            }
        }

        /// <summary>
        /// Transforms
        /// </summary>
        public TransformManager Transforms
        {
            get
            {
                return (_Manager.Transforms);
            }
        }

        /// <summary>
        /// Types
        /// </summary>
        public TypesManager Types
        {
            get
            {
                return (_Manager.Types);
            }
        }

        /// <summary>
        /// FeatureControl
        /// </summary>
        public FeatureControl FeatureControl
        {
            get
            {
                return (_Manager.FeatureControl);
            }
        }

        /// <summary>
        /// LicenseControl
        /// </summary>
        public LicenseControl LicenseControl
        {
            get
            {
                return (_Manager.LicenseControl);
            }
        }

        /// <summary>
        /// PolicyControl
        /// </summary>
        public PolicyControl PolicyControl
        {
            get
            {
                return (_Manager.PolicyControl);
            }
        }

        /// <summary>
        /// ServerInfo
        /// </summary>
        public ReadOnlyPropertyItems ServerInfo
        {
            get
            {
                return (_Manager.ServerInfo);
            }
        }

        /// <summary>
        /// ServerUri
        /// </summary>
        public ServerUri ServerUri
        {
            get
            {
                return (_Manager.ServerUri);
            }
        }

        /// <summary>
        /// VersionInfo
        /// </summary>
        public System.Version VersionInfo
        {
            get
            {
                return (_Manager.VersionInfo);
            }
        }

        /// <summary>
        /// IdeApp
        /// </summary>
        protected internal IdeAppExt IdeApp
        {
            get
            {
                return (_Manager.IdeApp);
            }
        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="manager">WorkflowManager</param>
        /// <param name="variable">Variable</param>
        /// <param name="callback">DialogActionEventHandler</param>
        /// <param name="data">string</param>
        /// <param name="readOnly">bool</param>
        internal void Initialize(WorkflowManager manager, Variable variable, DialogActionEventHandler callback, string data, bool readOnly)
        {
            // The fields are assigned before the virtual hook runs, so an override of Initialize()
            // can already read Variable, UserData and ReadOnly.
            this._Manager = manager;
            this._Variable = variable;
            this._Callback = callback;
            this._UserData = data;
            this._ReadOnly = readOnly;
            // Example: with a null callback but a manager and variable supplied, Initialized is
            // false, yet all fields are still stored and the hook still runs.
            this._Initialized = ((manager != null) && (variable != null) && (callback != null));

            // This hook is called whether or not Initialized is true. Overrides should check
            // Initialized before relying on the manager or the variable.
            this.Initialize();
        }

        /// <summary>
        /// ValueEditControl
        /// </summary>
        public ValueEditControl()
        {
            // The designer gives a fixed size of 466 by 222, with minimum and maximum set to the
            // same value, so each editor fits the same slot in the host dialog.
            InitializeComponent();
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">bool</param>
        protected override void Dispose(bool disposing)
        {
            // components is non-null only if designer code created it. When disposing is false, as
            // on the finalizer path, managed cleanup is skipped.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while properties are set and then resumed without forcing an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ValueEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximumSize = new System.Drawing.Size(466, 222);
            this.MinimumSize = new System.Drawing.Size(466, 222);
            this.Name = "ValueEditControl";
            this.Size = new System.Drawing.Size(466, 222);
            this.ResumeLayout(false);
        }
    }
}
