using System;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Provides options that specify table view menu entries.
    /// </summary>
    [Flags]
    public enum ColumnMenuOption
    {
        /// <summary>
        /// No options specified.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies "reset sorting" option.
        /// </summary>
        ResetSort = 1,
        /// <summary>
        /// Specifies the "sort column descending" option.
        /// </summary>
        SortOrder = 2,
        /// <summary>
        /// Specifies the "selection rules" option.
        /// </summary>
        SelectionRules = 4,
        /// <summary>
        /// Specifies the "group order" option.
        /// </summary>
        GroupOrder = 8,
        /// <summary>
        /// Specifies the "reset group" option.
        /// </summary>
        ResetGroup = 16,
        /// <summary>
        /// Specifies the "show groups" option.
        /// </summary>
        ToggleGroups = 32,
        /// <summary>
        /// Specifies the "copy" option.
        /// </summary>
        CopyTable = 64,
        /// <summary>
        /// Specifies the "save" option.
        /// </summary>
        SaveTable = 128,
        /// <summary>
        /// Specifies the "show/hide column" option.
        /// </summary>
        ResetColumn = 256,
        Auto = 512,
        PropertySel = 1024,
        PropertyClear = 2048,
        ItemBase = 4096,
        /// <summary>
        /// Corresponds to <see cref="CopyTable"/>.
        /// </summary>
        HandleCopyTable = 1 << 23,
        /// <summary>
        /// Corresponds to <see cref="SaveTable"/>.
        /// </summary>
        HandleSaveTable = 1 << 24,
        /// <summary>
        /// Corresponds to <see cref="ResetSort"/>.
        /// </summary>
        HandleResetSortCmd = 1 << 25,
        /// <summary>
        /// Corresponds to <see cref="SortOrder"/>.
        /// </summary>
        HandleSortOrderCmd = 1 << 26,
        /// <summary>
        /// Corresponds to <see cref="SelectionRules"/>.
        /// </summary>
        HandleSelectionRulesCmd = 1 << 27,
        /// <summary>
        /// Corresponds to <see cref="GroupOrder"/>.
        /// </summary>
        HandleGroupOrderCmd = 1 << 28,
        /// <summary>
        /// Corresponds to <see cref="ResetGroup"/>.
        /// </summary>
        HandleResetGroupCmd = 1 << 29,
        /// <summary>
        /// Corresponds to <see cref="ToggleGroups"/>.
        /// </summary>
        HandleToggleGroups = 1 << 30,
        /// <summary>
        /// The Handle flags sit in bits 23 to 30, well apart from the option bits 1 to 256, so an
        /// option and the flag for handling its command can be set or tested on their own.
        /// ResetColumn has no Handle flag of its own.
        /// </summary>
        HandleGroupCmds = HandleGroupOrderCmd | HandleResetGroupCmd | HandleToggleGroups,
        HandleSortCmds = HandleResetSortCmd | HandleSortOrderCmd,
        HandleTableCmds = HandleCopyTable | HandleSaveTable,
        /// <summary>
        /// HandleAllCmds combines every Handle flag, bits 23 through 30.
        /// </summary>
        HandleAllCmds = HandleSortCmds | HandleSelectionRulesCmd | HandleGroupCmds | HandleTableCmds,
        /// <summary>
        /// Specifies sort order options.
        /// </summary>
        Sorting = ResetSort | SortOrder | HandleSortCmds,
        /// <summary>
        /// Specifies grouping options.
        /// </summary>
        Grouping = GroupOrder | ResetGroup | ToggleGroups | HandleGroupCmds,
        /// <summary>
        /// Specifies export options.
        /// </summary>
        TableExport = CopyTable | SaveTable,
        /// <summary>
        /// Specifies built-in options and command handling.
        /// </summary>
        All = ResetSort | SortOrder | SelectionRules | 
                CopyTable | SaveTable | HandleAllCmds
    }
}
