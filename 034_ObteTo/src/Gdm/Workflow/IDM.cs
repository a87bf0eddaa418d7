namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Command ids of the workflow designer: the IDE's own commands where the designer uses them
   /// (the Designer ribbon group in GdmPlugin shows the same ids), the workflow add-in's ids for
   /// its layout and test commands. The ten layout ids run from DIAGRAM_LAYOUT_CIRCULAR in the
   /// order of WorkflowLayout, as frmDesigner's layout command relies on.
   /// </summary>
   internal static class IDM
   {
      internal const int TABWFDESIGNER = GwfCmdIds.WorkflowManager;
      internal const int SAVEWORKFLOW = CmdIds.Save;
      internal const int CUT = CmdIds.Cut;
      internal const int COPY = CmdIds.Copy;
      internal const int PASTE = CmdIds.Paste;
      internal const int DELETE = CmdIds.Delete;
      internal const int SELECTALL = CmdIds.SelectAll;
      internal const int UNDO = CmdIds.Undo;
      internal const int REDO = CmdIds.Redo;
      internal const int PRINT = CmdIds.Print;
      internal const int PRINTPREVIEW = CmdIds.Preview;
      internal const int COMPILE = CmdIds.Compile;
      internal const int STEP_REFRESH = CmdIds.Refresh;
      internal const int SHOW_VERSIONS = CmdIds.VersionDiff;
      internal const int ZOOMIN = CmdIds.ZoomIn;
      internal const int ZOOMOUT = CmdIds.ZoomOut;
      internal const int ZOOMFIT = CmdIds.Zoom100Percent;
      internal const int ZORDER_FRONT = CmdIds.BringToFront;
      internal const int ZORDER_BACK = CmdIds.SendToBack;
      internal const int CONTEXT_ADD_INPUT = CmdIds.Input;
      internal const int CONTEXT_ADD_OUTPUT = CmdIds.Output;
      internal const int CONTEXT_ADD_TRANSITION = 101048;
      internal const int ACTION_TEST_DEFAULT = GwfCmdIds.Test;
      internal const int ACTION_TEST_ADVANCED = GwfCmdIds.TestWith;
      internal const int TAB_WFDESIGNER_DIAGRAM_LAYOUT = GwfCmdIds.DesignLayout;
      internal const int DIAGRAM_LAYOUT_REVERSE = GwfCmdIds.ReverseAnchors;
      internal const int DIAGRAM_LAYOUT_CIRCULAR = GwfCmdIds.LayoutFlow;
      internal const int DIAGRAM_LAYOUT_CIRCULAR_ROUND = GwfCmdIds.LayoutFlowChart;
      internal const int DIAGRAM_LAYOUT_CIRCULAR_WHORL = GwfCmdIds.LayoutAnneal;
      internal const int DIAGRAM_LAYOUT_CIRCULAR_CIRCLE = GwfCmdIds.LayoutCircular;
      internal const int DIAGRAM_LAYOUT_CIRCULAR_CELLS = GwfCmdIds.LayoutGrid;
      internal const int DIAGRAM_LAYOUT_NONCIRCULAR = GwfCmdIds.LayoutLayered;
      internal const int DIAGRAM_LAYOUT_NONCIRCULAR_ROUND = GwfCmdIds.LayoutOrthogonal;
      internal const int DIAGRAM_LAYOUT_NONCIRCULAR_TREE = GwfCmdIds.LayoutSpring;
      internal const int DIAGRAM_LAYOUT_NONCIRCULAR_GRADIENT = GwfCmdIds.LayoutTopological;
      internal const int DIAGRAM_LAYOUT_NONCIRCULAR_CLUSTER = GwfCmdIds.LayoutTree;
      internal const int DIAGRAM_LAYOUT_STRAIGHT = GwfCmdIds.LayoutReroute;
      internal const int DIAGRAM_AUTO_ROUTE = GwfCmdIds.LayoutAutoRoute;
   }
}
