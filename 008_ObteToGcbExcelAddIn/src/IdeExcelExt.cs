/*
 * Re-exposes the IdeExcel host application, component container, image lists and ribbon tab and
 * groups through new public properties that simply forward to the base members. Host application
 * and components can be set only inside the assembly, while the image lists and ribbon parts are
 * publicly settable. Disconnect and shutdown checks read the same MyApp flags used by IdeAppImpl,
 * and the class is hidden from COM.
 */
using System.ComponentModel;
using System.Windows.Forms;

using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gcb.ExcelAddIn
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class IdeExcelExt : IdeExcel
    {
        /// <summary>
        /// The new modifier hides the base member, so callers see this accessor only through an
        /// IdeExcelExt reference.
        /// </summary>
        public new object HostApp
        {
            get { return base.HostApp; }
            internal set { base.HostApp = value; }
        }

        public new IContainer Components
        {
            get { return base.Components; }
            internal set { base.Components = value; }
        }

        public new ImageList SmallImageList
        {
            get { return base.SmallImageList; }
            set { base.SmallImageList = value; }
        }

        public new ImageList LargeImageList
        {
            get { return base.LargeImageList; }
            set { base.LargeImageList = value; }
        }

        public new ObroVik.MSO.OBDELIXRibbonTab HomeRibbonTab
        {
            get { return base.HomeRibbonTab; }
            set { base.HomeRibbonTab = value; }
        }

        public new ObroVik.MSO.OBDELIXRibbonGroup ServerRibbonGroup
        {
            get { return base.ServerRibbonGroup; }
            set { base.ServerRibbonGroup = value; }
        }

        public new ObroVik.MSO.OBDELIXRibbonGroup DataRibbonGroup
        {
            get { return base.DataRibbonGroup; }
            set { base.DataRibbonGroup = value; }
        }

        public new ObroVik.MSO.OBDELIXRibbonGroup ToolsRibbonGroup
        {
            get { return base.ToolsRibbonGroup; }
            set { base.ToolsRibbonGroup = value; }
        }

        public override bool IsDisconnecting
        {
            get { return MyApp.IsDisconnecting; }
        }

        public override bool IsShuttingDown
        {
            get { return MyApp.IsShuttingDown; }
        }

        /// <summary>
        /// Passes a null host to the other constructor.
        /// </summary>
        internal IdeExcelExt()
            : this(null)
        {
        }

        internal IdeExcelExt(IdeExcel host)
            : base(host)
        {
        }
    }
}
