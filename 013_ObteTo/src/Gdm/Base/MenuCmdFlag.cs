using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// The commands a window's menus and tool bars may offer for its current selection and state.
  /// A form keeps the set it allows in a field of this type and enables each command by testing
  /// its flag (HasFlag). Flags are only combined and tested in memory, never stored, so each name
  /// has a bit of its own; there are more than 32, hence the long.
  /// </summary>
  [Flags]
  [System.Runtime.InteropServices.ComVisible(false)]
  public enum MenuCmdFlag : long
  {
    None = 0,
    Add = 1L << 0,
    Assign = 1L << 1,
    Batch = 1L << 2,
    CanDelete = 1L << 3,
    Changed = 1L << 4,
    Composite = 1L << 5,
    Context = 1L << 6,
    Copy = 1L << 7,
    CopySel = 1L << 8,
    CopyUris = 1L << 9,
    Create = 1L << 10,
    Delete = 1L << 11,
    Edit = 1L << 12,
    EditSave = 1L << 13,
    Export = 1L << 14,
    ExportAccessList = 1L << 15,
    FolderOnly = 1L << 16,
    Has = 1L << 17,
    HasAuditHistory = 1L << 18,
    HasHistory = 1L << 19,
    HasRelationships = 1L << 20,
    IdeUser = 1L << 21,
    IsReportView = 1L << 22,
    JobExecutable = 1L << 23,
    JobStoppable = 1L << 24,
    Modify = 1L << 25,
    NewCurve = 1L << 26,
    NoPrompt = 1L << 27,
    NoSave = 1L << 28,
    NotNullNode = 1L << 29,
    Paste = 1L << 30,
    ReadOnly = 1L << 31,
    RefreshList = 1L << 32,
    Remove = 1L << 33,
    Save = 1L << 34,
    SaveAll = 1L << 35,
    Saving = 1L << 36,
    SavingAll = 1L << 37,
    Sel = 1L << 38,
    SelectUris = 1L << 39,
    Shortcut = 1L << 40,
    SourceCopy = 1L << 41,
    SourcePaste = 1L << 42,
    SourceSelect = 1L << 43,
    Test = 1L << 44,
    Update = 1L << 45,
    UserClosable = 1L << 46,
    UserForward = 1L << 47,
    UserForwardable = 1L << 48,
    VariableColumns = 1L << 49,
    VariableFolder = 1L << 50,
    VariableRecords = 1L << 51,
    View = 1L << 52
  }
}
