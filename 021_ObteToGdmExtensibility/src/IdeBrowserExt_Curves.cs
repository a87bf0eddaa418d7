/*
 * Fills a report grid with curve rows and reads curve selections back. Each row holds nine items
 * in a fixed order: an icon item, id, name, template display name, data type, provider, currency,
 * unit and URI. The Curve itself is kept in the row's Tag. UpdateCurve rewrites the items by
 * index, so the adding and updating code must keep the same order. The add, update and
 * selected-item members first check _ViewMode for the Curves flag.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;

namespace ObteTo.Gdm.Extensibility
{
  public partial class IdeBrowserExt : IdeBrowser, IAppExt
  {
    #region Curve Methods (Public)

    public void AddCurves(Curves curves)
    {
      // ShowColumns runs before the null check, so a null list still switches the grid to the
      // curve layout.
      if (!_ViewMode.HasFlag(IdeViewMode.Curves)) ShowColumns(IdeViewMode.Curves);
      if (curves == null) return;

      // The template, data-type and unit lookups are fetched once for the whole batch rather than
      // once per curve.
      var templates = GetContextTemplateProperties();
      var types = Types.DataTypes;
      var units = Types.Units;

      foreach (var curve in curves)
      {
        var record = Control.Records.Add();
        record.AddItem(string.Empty).Icon = CmdIds.Curve;
        record.AddItem(curve.Id);
        record.AddItem(Strings.Trim(curve.Name));
        record.AddItem(Strings.Trim(templates.GetDisplayName(curve.Name, curve.DataTypeId)));
        // Data Type
        record.AddItem(Strings.Trim(types.GetDisplayName(curve.DataTypeId)));
        record.AddItem(Strings.Trim(curve.Provider));
        record.AddItem(Strings.Trim(curve.Currency));
        record.AddItem(units.GetDisplayName(curve.Unit));
        record.AddItem(Strings.Trim(curve.Uri));
        record.Tag = curve;

        // The abort is checked after the row is added, so the rows added so far, including the
        // current one, are kept and still populated.
        if (Aborted) break;
      }

      // RaiseOnPopulate fires once for the whole batch, after Populate.
      Control.Populate();
      RaiseOnPopulate();
    }

    public void AddCurve(Curve curve)
    {
      AddCurve(curve, false);
    }

    public void AddCurve(Curve curve, bool selected)
    {
      if (!_ViewMode.HasFlag(IdeViewMode.Curves)) ShowColumns(IdeViewMode.Curves);
      if (curve == null) return;

      var record = Control.Records.Add();
      record.AddItem(string.Empty).Icon = CmdIds.Curve;
      record.AddItem(curve.Id);
      record.AddItem(Strings.Trim(curve.Name));
      record.AddItem(Strings.Trim(GetContextTemplateProperties().GetDisplayName(curve.Name, curve.DataTypeId)));
      //  Data Type
      record.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(curve.DataTypeId)));
      record.AddItem(Strings.Trim(curve.Provider));
      record.AddItem(Strings.Trim(curve.Currency));
      record.AddItem(Types.Units.GetDisplayName(curve.Unit));
      record.AddItem(Strings.Trim(curve.Uri));
      record.Tag = curve;

      Control.Populate();
      // SelectRow runs only after Populate, so the new record is already part of the refreshed
      // grid.
      if (selected) SelectRow(record);
      RaiseOnPopulate();
    }

    public void UpdateCurve(Curve curve)
    {
      if (!_ViewMode.HasFlag(IdeViewMode.Curves) || curve == null) return;

      // Updates the currently selected row, not a row found by curve id. Nothing changes when no
      // row is selected or when the selected row's Tag is not a Curve.
      var record = GetSelRecord();
      if (record == null || !(record.Tag is Curve)) return;

      // Items 0 (icon) and 1 (id) are left unchanged. Indices 2 to 8 follow the same order as
      // AddCurve.
      record[2].Value = Strings.Trim(curve.Name);
      record[3].Value = Strings.Trim(GetContextTemplateProperties().GetDisplayName(curve.Name, curve.DataTypeId));
      record[4].Value = Strings.Trim(Types.DataTypes.GetDisplayName(curve.DataTypeId));
      record[5].Value = Strings.Trim(curve.Provider);
      record[6].Value = Strings.Trim(curve.Currency);
      record[7].Value = Types.Units.GetDisplayName(curve.Unit);
      record[8].Value = Strings.Trim(curve.Uri);
      record.Tag = curve;

      Populate();
    }

    public void SelectCurve(int id)
    {
      // This is an equality test, so the method acts only when the mode is exactly Profiles or
      // exactly ModelData.
      if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData) return;

      // Group header rows are skipped, and a row matches only when its Tag is a CurveInfo with
      // this id.
      SelectRow(p => !p.GroupRow && p.Record.Tag is CurveInfo && ((CurveInfo)p.Record.Tag).Id == id);
    }

    public void SelectCurve(string uri)
    {
      if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData) return;

      // The URI is compared ignoring case, so "A/b" matches "a/B".
      SelectRow(p => !p.GroupRow && p.Record.Tag is CurveInfo && string.Compare(((CurveInfo)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
    }

    public void SelectCurve(Curve curve)
    {
      if (curve != null) SelectCurve(curve.Id);
    }

    public void SelectCurve(CurveInfo curve)
    {
      if (curve != null) SelectCurve(curve.Id);
    }

    public Curve SelCurve
    {
      // Returns null unless the Curves flag is set, a row is selected, and that row's Tag is a
      // Curve.
      get { var r = _ViewMode.HasFlag(IdeViewMode.Curves) ? GetSelRecord() : null; return r != null ? r.Tag as Curve : null; }
    }

    public IEnumerable<int> GetSelCurveIds(TriState selected = TriState.Default)
    {
      return GetSelCurves(selected).GetIds();
    }

    public IEnumerable<string> GetSelCurveUris(TriState selected = TriState.Default)
    {
      return GetSelCurves(selected).GetUris();
    }

    public IEnumerable<Curve> GetSelCurves(TriState selected = TriState.Default)
    {
      // Outside curve mode this returns an empty array instead of null, so GetIds and GetUris
      // above get an empty sequence.
      return !_ViewMode.HasFlag(IdeViewMode.Curves) ? new Curve[0] : GetSelItems<Curve>(selected);
    }

    #endregion
  }
}
