using System;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Intelligence.API;
using ObteTo.Gdm.Workflow.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Resources;

namespace ObteTo.Gdm.QualityManager
{
    partial class QualityManager
    {
        #region Public Properties

        /// <summary>
        /// Gets the application providing services.
        /// </summary>
        protected internal new IdeAppExt IdeApp
        {
            get { return base.IdeApp; }
        }

        /// <summary>
        /// Gets a value indicating whether the manager is connected.
        /// </summary>
        protected internal new bool Connected
        {
            get { return base.Connected; }
        }

        /// <summary>
        /// Gets the data manager.
        /// </summary>
        protected internal new DataManager Data
        {
            get { return base.Data; }
        }

        /// <summary>
        /// Gets the dialogs manager.
        /// </summary>
        protected internal new DialogsManager Dialogs
        {
            get { return base.Dialogs; }
        }

        /// <summary>
        /// Gets the managed data API interface.
        /// </summary>
        protected internal new IManagedDataActions ManagedAPI
        {
            get { return base.ManagedAPI; }
        }

        /// <summary>
        /// Gets the security manager.
        /// </summary>
        protected internal new SecurityManager Security
        {
            get { return base.Security; }
        }

        /// <summary>
        /// Gets the tools manager.
        /// </summary>
        protected internal new ToolsManager Tools
        {
            get { return base.Tools; }
        }

        /// <summary>
        /// Gets the transform manager.
        /// </summary>
        protected internal new TransformManager Transforms
        {
            get { return base.Transforms; }
        }

        /// <summary>
        /// Gets the types manager.
        /// </summary>
        protected internal new TypesManager Types
        {
            get { return base.Types; }
        }

        /// <summary>
        /// Gets the API interface.
        /// </summary>
        protected internal new GdmActions API
        {
            get { return base.API; }
        }

        /// <summary>
        /// Gets the license control.
        /// </summary>
        protected internal new LicenseControl LicenseControl
        {
            get { return base.LicenseControl; }
        }

        /// <summary>
        /// Gets the policy control.
        /// </summary>
        protected internal new PolicyControl PolicyControl
        {
            get { return base.PolicyControl; }
        }

        /// <summary>
        /// Gets the feature control.
        /// </summary>
        protected internal new FeatureControl FeatureControl
        {
            get { return base.FeatureControl; }
        }

        /// <summary>
        /// Gets the URI of the server.
        /// </summary>
        protected internal new ServerUri ServerUri
        {
            get { return base.ServerUri; }
        }

        /// <summary>
        /// Gets the version of the server.
        /// </summary>
        protected internal new System.Version VersionInfo
        {
            get { return base.VersionInfo; }
        }

        /// <summary>
        /// Gets the build date.
        /// </summary>
        protected internal new DateTime BuildDate
        {
            get { return base.BuildDate; }
        }

        /// <summary>
        /// Gets the build version.
        /// </summary>
        protected internal new string BuildVersion
        {
            get { return base.BuildVersion; }
        }

        /// <summary>
        /// Gets the result of the last invoked modal dialog box.
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return base.DialogResult; }
            internal set { base.DialogResult = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the application supports version 4.4.3 features.
        /// </summary>
        protected internal bool V443
        {
            get
            {
                // Computed once from the API's version and cached; V44 reads VersionInfo instead.
                if (!_V443.HasValue)
                    _V443 = API.VersionInfo.IsGreaterThanEqualTo("4.4.3");

                return _V443.Value;
            }
        }
        bool? _V443;

        /// <summary>
        /// Gets a value indicating whether the application supports version 4.4 features.
        /// </summary>
        protected internal bool V44
        {
            get
            {
                // The result is cached on first use, so a change of server version after that is
                // not seen.
                if (!_V44.HasValue)
                    _V44 = VersionInfo.IsGreaterThanEqualTo("4.4.0");

                return _V44.Value;
            }
        }
        bool? _V44;

        /// <summary>
        /// Gets the Intelligence API interface.
        /// </summary>
        protected internal IntelligenceActions IntelligenceAPI
        {
            get
            {
                // Created on first use unless one was passed to the constructor; Dispose releases
                // it.
                return _IntelligenceAPI ?? (_IntelligenceAPI = new IntelligenceActions(API, ServerUri));
            }
        }

        /// <summary>
        /// Gets the Workflow API interface.
        /// </summary>
        protected internal WorkflowActions WorkflowAPI
        {
            get
            {
                if (_WorkflowAPI != null)
                    return _WorkflowAPI;

                // The main server address with its connection port is the default; GWF_CLIENT_URL
                // takes precedence over GWF_SERVER_URL when both are present.
                var workflowUri = ServerUri.Clone(ServerCloneOption.None);

                if (ServerInfo.Contains("GWF_CLIENT_URL"))
            {
                    workflowUri = ServerUri.Merge(ServerInfo["GWF_CLIENT_URL"].Value, ServerMergeOption.Port);
            }
                else if (ServerInfo.Contains("GWF_SERVER_URL"))
                {
                    workflowUri = ServerUri.Merge(ServerInfo["GWF_SERVER_URL"].Value, ServerMergeOption.Port);
                }

                _WorkflowAPI = new WorkflowActions(API, workflowUri);

                return _WorkflowAPI;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Releases all resources used by the QualityManager.
        /// </summary>
        public override void Dispose()
        {
            // This also disposes any APIs that were passed to the constructor, because they are
            // held in the same fields.
            _WorkflowAPI?.Dispose();
            _IntelligenceAPI?.Dispose();

            _WorkflowAPI = null;
            _IntelligenceAPI = null;

            base.Dispose();
        }

        #region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="QualityManager"/> for report generation.
		/// </summary>
		/// <param name="gdmActions">An implementation of <see cref="GdmActions">interface</see> defining the data quality methods to use.</param>
		/// <param name="intelligenceActions">An implementation of <see cref="IntelligenceActions">interface</see> providing access to the additional functionality.</param>
		/// <param name="workflowActions">An implementation of <see cref="WorkflowActions">interface</see> providing access to workflows.</param>
		public QualityManager(GdmActions gdmActions, IntelligenceActions intelligenceActions, WorkflowActions workflowActions)
			: this(gdmActions)
		{
			_IntelligenceAPI = intelligenceActions;
			_WorkflowAPI = workflowActions;
		}

		/// <summary>
		/// Initializes an instance of the <see cref="QualityManager"/>.
		/// </summary>
		/// <param name="ideApp">An <see cref="IdeAppExt">interface</see> providing access to the current application providing services (i.e. DATAStudio).</param>
		/// <param name="intelligenceActions">An implementation of <see cref="IntelligenceActions">interface</see> providing access to the additional functionality.</param>
		/// <param name="workflowActions">An implementation of <see cref="WorkflowActions">interface</see> providing access to workflows.</param>
		public QualityManager(IdeAppExt ideApp, IntelligenceActions intelligenceActions, WorkflowActions workflowActions)
			: this(ideApp)
		{
			_IntelligenceAPI = intelligenceActions;
			_WorkflowAPI = workflowActions;
		}

		/// <summary>
		/// Initializes an instance of the <see cref="QualityManager"/>.
		/// </summary>
		/// <param name="uri">The URI of the GDM Server.</param>
		public QualityManager(ServerUri uri)
			: base(uri)
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="QualityManager"/>.
		/// </summary>
		/// <param name="actions">An implementation of <see cref="GdmActions">interface</see> defining the data quality methods to use.</param>
		public QualityManager(GdmActions actions)
			: base(actions)
		{
		}

		/// <summary>
		/// Initializes an instance of the <see cref="QualityManager"/>.
		/// </summary>
		/// <param name="ideApp">An <see cref="IdeAppExt">interface</see> providing access to the current application providing services (i.e. DATAStudio).</param>
		public QualityManager(IdeAppExt ideApp)
			: base(ideApp)
		{
		}

		#endregion

        #endregion
    }
}
