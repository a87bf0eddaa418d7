/*
 * Re-declares inherited IdeAppManager members with new as protected internal pass-throughs, each
 * returning the base value. This lets other classes of this assembly, such as the manager window
 * reading Types, PolicyControl, API and Security, reach them. The class keeps no state of its own
 * here.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.DataContent
{
    public partial class DataContentManager : IdeAppManager
    {
        protected internal new IdeAppExt IdeApp { get { return base.IdeApp; } }
        protected internal new Types.TypesManager Types { get { return base.Types; } }
        protected internal new Dialogs.DialogsManager Dialogs { get { return base.Dialogs; } }
        protected internal new Data.IManagedDataActions ManagedAPI { get { return base.ManagedAPI; } }
        protected internal new GdmActions API { get { return base.API; } }
        protected internal new Security.SecurityManager Security { get { return base.Security; } }
        protected internal new System.DateTime BuildDate { get { return base.BuildDate; } }
        protected internal new string BuildVersion { get { return base.BuildVersion; } }
        protected internal new PolicyControl PolicyControl { get { return base.PolicyControl; } }
        /// <summary>
        /// DialogResult is readable anywhere, but only this assembly sets it, as
        /// ShowSecurityMessage does.
        /// </summary>
        public new System.Windows.Forms.DialogResult DialogResult { get { return base.DialogResult; } internal set { base.DialogResult = value; } }
    }
}
