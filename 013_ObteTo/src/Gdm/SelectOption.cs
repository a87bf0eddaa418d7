using System;

// In the ObteTo.Gdm namespace, where callers name it (ObteTo.Gdm.SelectOption.CheckBoxes) and
// where every ObteTo.Gdm.* part sees it without a using.
namespace ObteTo.Gdm
{
  /// <summary>
  /// Options of the pick-list dialogs (selection mode, check boxes, search, which lists to
  /// offer), tested with HasFlag. They are only passed between client forms, so each name has a
  /// bit of its own.
  /// </summary>
  [Flags]
  [System.Runtime.InteropServices.ComVisible(false)]
  public enum SelectOption
  {
    None = 0,
    Single = 1 << 0,
    MultiSelect = 1 << 1,
    CheckBoxes = 1 << 2,
    FilterByName = 1 << 3,
    AllowAdd = 1 << 4,
    NotifyOnDoubleClick = 1 << 5,
    NoSearch = 1 << 6,
    NoQueryList = 1 << 7,
    NoStates = 1 << 8,
    NoGrandFolder = 1 << 9,
    WriteRequired = 1 << 10,
    DisableKeyField = 1 << 11,
    ForCopyFrom = 1 << 12,
    ExcludeMetrics = 1 << 13,
    Local = 1 << 14,
    LocalGroups = 1 << 15,
    GlobalGroups = 1 << 16,
    SharedGroups = 1 << 17,
    Series = 1 << 18,
    Rules = 1 << 19,
    Products = 1 << 20,
    Functions = 1 << 21,
    FunctionImports = 1 << 22,
    ClientWs = 1 << 23,
    Ok = 1 << 24,
    Cancel = 1 << 25
  }
}
