namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// The command ids the editors handle in ExecCommand/UpdateCommand. The ids are those of the
    /// IDE's menus and toolbars (e.g. 751 Undo, 1529 Go To Line, 2110 Increase Indent); the ids
    /// from 2190 on have no menu control and are reached only through ExecCommand.
    /// </summary>
    public static class IdeCmd
    {
        public const int PrintPreview = 505;
        public const int Print = 506;
        public const int PrintSetup = 507;
        public const int Undo = 751;
        public const int Redo = 752;
        public const int Cut = 753;
        public const int Copy = 754;
        public const int Paste = 755;
        public const int Delete = 759;
        public const int SelectAll = 760;
        public const int Comment = 1522;
        public const int Uncomment = 1523;
        public const int FormatDocument = 1527;
        public const int FormatSelection = 1528;
        public const int GoToLine = 1529;
        public const int ListMembers = 1530;
        public const int ParameterInfo = 1531;
        public const int Find = 1532;
        public const int QuickInfo = 1533;
        public const int InsertSnippet = 1535;
        public const int Indent = 2110;
        public const int Unindent = 2111;
        public const int SentenceCase = 2125;
        public const int Lowercase = 2126;
        public const int Uppercase = 2127;
        public const int ToggleCase = 2128;
        public const int TitleCase = 2129;
        public const int Tabify = 2135;
        public const int Untabify = 2136;
        public const int Clear = 2190;
        public const int SplitWindow = 2191;
        public const int UnsplitWindow = 2192;
        public const int CompleteWord = 2193;
        public const int SpacesToTabs = 2194;
        public const int TabsToSpaces = 2195;
        public const int ToggleOutline = 2196;
        public const int InvertCase = 2197;
        public const int ToggleCharacterCase = 2198;
        public const int ChangeCase = 2199;
        public const int ZoomIn = 2200;
        public const int ZoomOut = 2201;
        public const int Cancel = 2202;
    }
}
