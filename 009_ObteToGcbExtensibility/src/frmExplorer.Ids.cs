using System;

using ObteTo.Gdm;

namespace ObteTo.Gcb.Extensibility
{
    // The explorer's context-menu item ids: where its command handler (frmExplorer.CmdExecute.cs)
    // or 011 CmdIds holds the same command that id is taken, else an id of this part's own block.
    partial class frmExplorer
    {
        private const int ID_Save = CmdIds.Save;
        private const int ID_Save_As = CmdIds.SaveAs;
        private const int ID_DeleteProduct = CmdIds.Delete;
        private const int ID_Reports_CreateDefault = CmdIds.Report;
        private const int ID_CurveActions_AddCurvesToDashboardGroup = GcbCmdIds.AddToCurveGroup;
        private const int ID_CurveActions_AddCurvesToCurveFolder = GcbCmdIds.AddToCurveFolder;
        private const int ID_Permissions = 112770;
        private const int ID_ImmediateWindow = 112771;
        private const int ID_RealTimeResults = 112772;
        private const int ID_ExportXMLDashboardGroup = 112773;
        private const int ID_CurveActions_AddCurvesToProduct = 112774;
        private const int ID_CurveActions_AddCurvesToControlLimits = 112775;
        private const int ID_Rules = 112776;
    }
}
