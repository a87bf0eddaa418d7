/*
 * Lists storage profiles and model versions as rows in the browser's report control, and reads
 * back or changes which rows are selected. AddProfile and UpdateProfile must build each row with
 * the same column order, in which the time zone column exists only when the view mode is exactly
 * Profiles. Each profile row keeps its profile object in the row's Tag, and the Sel* members and
 * GetSelProfiles read it back from there. The ShowVersions overloads clear the grid and then hand
 * off to AddVersions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Types;
using ReportRecord = XtremeReportControl.ReportRecord;

namespace ObteTo.Gdm.Extensibility
{
  public partial class IdeBrowserExt : IdeBrowser, IAppExt
  {
    public void AddProfile(Profile profile)
    { AddProfile(profile, false); }

    public void AddProfile(Profile profile, bool selected)
    {
      // The column layout is switched before the null check, so even a null profile leaves the
      // grid in profile layout.
      if (!_ViewMode.HasFlag(IdeViewMode.Profiles))
      { ShowColumns(IdeViewMode.Profiles); }

      if (profile == null)
      { return; }

      Model model = GetContextModel(new Model());
      ReportRecord rec;
      
      rec = Control.Records.Add();
      // The icon marks the model's default profile: names are compared ignoring case, so "Main"
      // and "MAIN" both get icon 1232, and any other profile gets 1206.
      rec.AddItem(string.Empty).Icon = string.Compare(model.DefaultProfile,profile.Name, StringComparison.OrdinalIgnoreCase) == 0 ? 1232 : 1206;
      rec.AddItem(profile.Id);
      rec.AddItem(Strings.Trim(profile.Name));
      rec.AddItem(Strings.Trim(GetContextTemplateProperties().GetDisplayName(profile.Name, profile.DataTypeId, false)));
      rec.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(profile.DataTypeId, "")));
      rec.AddItem(Strings.Trim(profile.Provider));
      rec.AddItem(Strings.Trim(profile.Currency));
      rec.AddItem(Types.Units.GetDisplayName(profile.Unit));

      // With Profiles combined with other flags, this column is left out and the Uri moves from
      // index 9 to index 8.
      if (_ViewMode == IdeViewMode.Profiles)
      {
        rec.AddItem(Strings.Trim(profile.TimeZone));
      }

      rec.AddItem(Strings.Trim(profile.Uri));
      rec.Tag = profile;

      Control.Populate(); 

      if (selected)
      { SelectRow(rec); }

      RaiseOnPopulate();
    }

    public void UpdateProfile(Profile profile)
    {
      if (!_ViewMode.HasFlag(IdeViewMode.Profiles) || profile == null)
      { return; }

      // Writes into whichever row is selected, not a row looked up by profile Id, and the Id cell
      // at index 1 is left unchanged.
      ReportRecord rec = GetSelRecord();
      if (!(rec?.Tag is Profile))
      { return; }

      rec[2].Value = Strings.Trim(profile.Name);
      rec[3].Value = Strings.Trim(GetContextTemplateProperties().GetDisplayName(profile.Name, profile.DataTypeId, false));
      rec[4].Value = Strings.Trim(Types.DataTypes.GetDisplayName(profile.DataTypeId, ""));
      rec[5].Value = Strings.Trim(profile.Provider);
      rec[6].Value = Strings.Trim(profile.Currency);
      rec[7].Value = Types.Units.GetDisplayName(profile.Unit);

      // Must match the layout in AddProfile, or the Uri lands in the time zone cell.
      if (_ViewMode == IdeViewMode.Profiles)
      {
        rec[8].Value = Strings.Trim(profile.TimeZone);
        rec[9].Value = Strings.Trim(profile.Uri);
      }
      else
      {
        rec[8].Value = Strings.Trim(profile.Uri);
      }

      rec.Tag = profile;
      Populate();
    }

    public void SelectProfile(int id)
    {
      // Needs the view mode to be exactly one of these two, not just to contain the flag; group
      // rows are skipped when matching.
      if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData)
      { return; }

      SelectRow(p => !p.GroupRow && p.Record.Tag is ProfileInfo i && i.Id == id);
    }

    public void SelectProfile(string uri)
    {
      if (_ViewMode != IdeViewMode.Profiles && _ViewMode != IdeViewMode.ModelData)
      { return; }

      SelectRow(p => !p.GroupRow && p.Record.Tag is ProfileInfo i && string.Compare(i.Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
    }

    public void SelectProfile(Profile profile)
    {
      if (profile != null)
      { SelectProfile(profile.Id); }
    }

    public void SelectProfile(ProfileInfo profile)
    {
      if (profile != null)
      { SelectProfile(profile.Id); }
    }

    public Profile SelProfile
    {
      // Returns null when the view lacks the Profiles flag, nothing is selected, or the selected
      // row's Tag is not a Profile.
      get { return _ViewMode.HasFlag(IdeViewMode.Profiles) ? GetSelRecord()?.Tag as Profile : null; }
    }

    public IEnumerable<int> GetSelProfileIds(TriState selected = TriState.Default)
    {
      return GetSelProfiles(selected).GetIds();
    }

    public IEnumerable<string> GetSelProfileUris(TriState selected = TriState.Default)
    {
      return GetSelProfiles(selected).GetUris();
    }

    public IEnumerable<Profile> GetSelProfiles(TriState selected = TriState.Default)
    {
      if (!_ViewMode.HasFlag(IdeViewMode.Profiles))
      { return Enumerable.Empty<Profile>(); }

      // The TriState value is passed through unchanged to choose which rows count as selected.
      return GetSelItems<Profile>(selected);
    }

    public void ShowVersions(Models models)
    {
      Clear();
      AddVersions(models);
    }

    public void ShowVersions(Model model)
    {
      Clear();
      AddVersions(model, true);
    }

    public void AddVersions(Models models)
    {
      // Columns are rebuilt unless the mode is exactly ModelVersions.
      if (_ViewMode != IdeViewMode.ModelVersions)
      { ShowColumns(IdeViewMode.ModelVersions); }

      if (models == null)
      { return; }

      // Passes false for each model, then calls Populate once after the loop.
      foreach (Model model in models)
      { AddVersions(model, false); }

      Populate();
    }

    public void AddVersions(Model model)
    { AddVersions(model, true); }
  }
}
