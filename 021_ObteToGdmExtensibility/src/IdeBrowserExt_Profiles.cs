/*
 * Fills the grid with profile rows and stores each Profile in its row's Tag. The items follow the
 * curve column order, plus a time-zone item that is added only when the view mode is exactly
 * Profiles. ShowProfiles clears the grid before adding, while AddProfiles appends to what is
 * already there.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;

namespace ObteTo.Gdm.Extensibility
{
  public partial class IdeBrowserExt : IdeBrowser, IAppExt
  {
    #region Profile Methods (Public)

    public void ShowProfiles(Profiles profiles)
    {
      Clear();
      AddProfiles(profiles);
    }

    public void ShowProfiles(Model model)
    {
      if (model != null) ShowProfiles(model.Profiles);
    }

    public void AddProfiles(Profiles profiles)
    {
      if (!_ViewMode.HasFlag(IdeViewMode.Profiles)) ShowColumns(IdeViewMode.Profiles);
      if (profiles == null) return;

      // A new Model is passed as the fallback context, so DefaultProfile can be read below without
      // a null check.
      var model = GetContextModel(new Model());
      var templates = GetContextTemplateProperties();
      var types = Types.DataTypes;
      var units = Types.Units;

      foreach (var profile in profiles)
      {
        var record = Control.Records.Add();
        // The profile whose name equals the model's DefaultProfile, ignoring case, gets the
        // default-profile icon.
        record.AddItem(string.Empty).Icon = string.Compare(model.DefaultProfile, profile.Name, StringComparison.OrdinalIgnoreCase) == 0 ? CmdIds.ProfileDefault : CmdIds.Profile;
        record.AddItem(profile.Id);
        record.AddItem(Strings.Trim(profile.Name));
        record.AddItem(Strings.Trim(templates.GetDisplayName(profile.Name, profile.DataTypeId)));
        record.AddItem(Strings.Trim(types.GetDisplayName(profile.DataTypeId)));
        record.AddItem(Strings.Trim(profile.Provider));
        record.AddItem(Strings.Trim(profile.Currency));
        record.AddItem(units.GetDisplayName(profile.Unit));
        // In any other mode that has the Profiles flag, the time-zone item is left out and the URI
        // moves one position left.
        if (_ViewMode == IdeViewMode.Profiles) record.AddItem(Strings.Trim(profile.TimeZone));
        record.AddItem(Strings.Trim(profile.Uri));
        record.Tag = profile;

        // After an abort the rows added so far stay, and the grid is still populated and the event
        // still raised.
        if (Aborted) break;
      }

      Control.Populate();
      RaiseOnPopulate();
    }

    #endregion
  }
}
