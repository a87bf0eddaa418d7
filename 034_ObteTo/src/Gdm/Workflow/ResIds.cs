using XtremeCommandBars;

namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Docking pane ids of the job executions window.
   /// </summary>
   internal static class ResPane
   {
      internal const int Main = CmdIds.MainPane;
      internal const int Filter = CmdIds.FiltersPane;
      internal const int Diagram = CmdIds.ClientPane;
      internal const int Properties = CmdIds.Properties;
   }

   /// <summary>
   /// Ribbon tab and group ids of the job executions window (the IDE's Home and Results ids).
   /// </summary>
   internal static class RibbonTabResMenu
   {
      internal const int Home = CmdIds.HomeMenu;
      internal const int Results = CmdIds.ResultsMenu;
   }

   /// <summary>
   /// Notification codes a filter edit of the command bars sends: its text changed (filter) or
   /// its buddy button was clicked (reset).
   /// </summary>
   internal static class TextBoxFilter
   {
      internal const int ON_FILTER = (int)XTPControlNotify.XTP_EN_CHANGE;
      internal const int ON_RESET = (int)XTPControlNotify.XTP_EN_BUDDYBUTTONCLICK;
   }

   /// <summary>
   /// Report icon ids used by the job executions window.
   /// </summary>
   internal static class IconResources
   {
      internal const int INFORMATION = CmdIds.Information;
   }

   /// <summary>
   /// Global menu icon ids used by the job executions window.
   /// </summary>
   internal static class GlbMenuIcons
   {
      internal const int JOB_EXEC = CmdIds.JobExecutions;
   }
}
