namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Command ids of the job executions window: the IDE's own commands (copy, print, zoom,
   /// levels, the search bar's filter, page and stop commands), the add-in's run command, and
   /// ids of its own for stopping a job and the page count label.
   /// </summary>
   internal static class ResMenuCommand
   {
      internal const int DetailsCopyTo = CmdIds.CopyTo;
      internal const int DiagramCopy = CmdIds.Copy;
      internal const int PrintDiagram = CmdIds.Print;
      internal const int PrintPreview = CmdIds.Preview;
      internal const int ZoomIn = CmdIds.ZoomIn;
      internal const int ZoomOut = CmdIds.ZoomOut;
      internal const int ZoomAll = CmdIds.Zoom100Percent;
      internal const int LevelUp = CmdIds.LevelUp;
      internal const int LevelIn = CmdIds.LevelIn;
      internal const int Refresh = CmdIds.Refresh;
      internal const int Search = CmdIds.Search;
      internal const int ResultFilter = CmdIds.FilterResults;
      internal const int SearchResult = CmdIds.SearchResults;
      internal const int FirstPage = CmdIds.FirstPtr;
      internal const int PreviousPage = CmdIds.PreviousPtr;
      internal const int NextPage = CmdIds.NextPtr;
      internal const int LastPage = CmdIds.LastPtr;
      internal const int ShowAll = CmdIds.ShowAll;
      internal const int Abort = CmdIds.Stop;
      internal const int RunJob = GwfCmdIds.RunWorkflow;
      internal const int StopJob = 101049;
      internal const int LastValue = 101050;
      /// <summary>The small up arrow shown as an edit's buddy button (as the types manager's filter uses it).</summary>
      internal const int SmallUpArrow = 1782;
   }
}
