namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Global image ids of the filters view (011's CmdIds of the same images).
    /// </summary>
    internal static class GlobalSysImages
    {
        internal const int FilterSmall = CmdIds.Filter;
        internal const int Search = CmdIds.Search;
    }

    /// <summary>
    /// Global image ids of the sort order dialog (011's CmdIds of the same images).
    /// </summary>
    internal static class gdmXrcImage
    {
        internal const int uimgRptTrue = CmdIds.Checked;
        internal const int uimgGridMoveUp = CmdIds.MoveUp;
        internal const int uimgGridMoveDown = CmdIds.MoveDown;
        internal const int uimgSymbolSort = CmdIds.SortOrder;
        internal const int uimgLockedRow = CmdIds.Locked;
    }
}
