/*
 * Re-exposes the inherited manager services to this assembly and derived types through protected
 * internal members hidden with new, each returning the base value. It also supplies build details
 * from the rule actions object and a cached check that the server version is at least 4.4.0. The
 * actions object is created lazily from the base API and server address when no constructor
 * supplied one.
 */
using System;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence {
    public partial class IntelligenceManager : IdeAppManager {

        /// <summary>
        /// These members only forward to the base member of the same name, widening access without
        /// adding state.
        /// </summary>
        protected internal new IdeAppExt IdeApp { get { return base.IdeApp; } }
        protected internal new bool Connected { get { return base.Connected; } }
        protected internal new Data.DataManager Data { get { return base.Data; } }
        protected internal new Dialogs.DialogsManager Dialogs { get { return base.Dialogs; } }
        protected internal new Data.IManagedDataActions ManagedAPI { get { return base.ManagedAPI; } }
        protected internal new Security.SecurityManager Security { get { return base.Security; } }
        protected internal new Extensibility.ToolsManager Tools { get { return base.Tools; } }
        protected internal new Transforms.TransformManager Transforms { get { return base.Transforms; } }
        protected internal new Types.TypesManager Types { get { return base.Types; } }
        protected internal new ObteTo.Gdm.API.GdmActions API { get { return base.API; } }
        protected internal new LicenseControl LicenseControl { get { return base.LicenseControl; } }
        protected internal new PolicyControl PolicyControl { get { return base.PolicyControl; } }
        protected internal new ObteTo.Gdm.API.FeatureControl FeatureControl { get { return base.FeatureControl; } }
        protected internal new ServerUri ServerUri { get { return base.ServerUri; } }
        protected internal new System.Version VersionInfo { get { return base.VersionInfo; } }

        /// <summary>
        /// Both build values are read through IntelligenceAPI, so reading one creates the actions
        /// object if none exists yet.
        /// </summary>
        protected internal DateTime BuildDate { get { return IntelligenceAPI.BuildDate; } }
        protected internal string BuildVersion { get { return IntelligenceAPI.BuildVersion; } }

        /// <summary>
        /// The setter is internal; the dialog methods store each modal result here as they return
        /// it.
        /// </summary>
        public new System.Windows.Forms.DialogResult DialogResult { get { return base.DialogResult; } internal set { base.DialogResult = value; } }

        protected internal bool V44 {
            get {
                // The comparison runs once, and later reads return the stored flag until the field
                // is cleared.
                return (_V44 ?? (_V44 = VersionInfo.IsGreaterThanEqualTo("4.4.0"))).Value;
            }
        }
        private bool? _V44;

        #region GDM API 

        protected internal IntelligenceActions IntelligenceAPI {
            get {
                if (_IntelligenceAPI != null)
                    return _IntelligenceAPI;
                _IntelligenceAPI = new IntelligenceActions(API, ServerUri);
                // Clears the cached version check when a new actions object is created, so V44 is
                // recomputed on its next read.
                _V44 = null;
                return _IntelligenceAPI;
            }
        } 

        #endregion

    }

}
