/*
 * Fills the grid with version rows of eleven items: status icon, id, name, source (or the text
 * {FORMULA} for formula versions), resource, range URI, modified reason, modified date, modifier's
 * display name, URI and status text. The Version itself is kept in the row's Tag. The add, update
 * and select methods need the view mode to equal Versions exactly. The add methods call
 * ShowColumns otherwise, while GetSelVersions also accepts ModelVersions. SetVersionStatus picks
 * the icon and needs to know whether the version is the context profile's default, matched by name
 * ignoring case. UpdateVersion rewrites the selected row by index, so its indices must follow the
 * add order.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Settings;
using System;
using System.Collections.Generic;
using XtremeReportControl;
using Version = ObteTo.Gdm.API.Version;

namespace ObteTo.Gdm.Extensibility
{
  public partial class IdeBrowserExt : IdeBrowser, IAppExt
  {
    #region Version Methods (Public)

    public void ShowVersions(Versions versions)
    {
      Clear();
      AddVersions(versions);
    }

    public void ShowVersions(Profile profile)
    {
      if (profile != null) ShowVersions(profile.Versions);
    }

    public void AddVersions(Versions versions)
    {
      // This is an equality test, so any mode other than exactly Versions triggers ShowColumns.
      if (_ViewMode != IdeViewMode.Versions) ShowColumns(IdeViewMode.Versions);
      if (versions == null) return;

      // A new Profile is the fallback context, so DefaultVersion can be compared without a null
      // check.
      var profile = GetContextProfile(new Profile());
      var users = Security.Users;

      foreach (var version in versions)
      {
        var record = Control.Records.Add();
        // The default flag compares the profile's DefaultVersion with the version name, ignoring
        // case.
        SetVersionStatus(record.AddItem(string.Empty), version, string.Compare(profile.DefaultVersion, version.Name, StringComparison.OrdinalIgnoreCase) == 0);
        record.AddItem(version.Id);
        record.AddItem(Strings.Trim(version.Name));
        record.AddItem(version.IsFormula ? "{FORMULA}" : Strings.Trim(version.Source));
        record.AddItem(Strings.Trim(version.Resource));
        record.AddItem(Strings.Trim(version.RangeUri));
        record.AddItem(Strings.Trim(version.ModifiedReason));
        // The date is formatted with the global short date-time format; UpdateVersion passes the
        // same arguments to SetValue.
        record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
        record.AddItem(Strings.Trim(users.GetDisplayName(version.ModifiedBy)));
        record.AddItem(Strings.Trim(version.Uri));
        record.AddItem(Strings.Trim(version.StatusText));
        record.Tag = version;

        // After an abort the rows added so far stay, and the grid is still populated.
        if (Aborted) break;
      }

      Control.Populate();
      RaiseOnPopulate();
    }

    public void AddVersion(Version version)
    {
      AddVersion(version, false);
    }

    public void AddVersion(Version version, bool selected)
    {
      if (_ViewMode != IdeViewMode.Versions) ShowColumns(IdeViewMode.Versions);
      if (version == null) return;

      var profile = GetContextProfile(new Profile());
      var record = Control.Records.Add();
      SetVersionStatus(record.AddItem(string.Empty), version, string.Compare(profile.DefaultVersion, version.Name, StringComparison.OrdinalIgnoreCase) == 0);
      record.AddItem(version.Id);
      record.AddItem(Strings.Trim(version.Name));
      record.AddItem(version.IsFormula ? "{FORMULA}" : Strings.Trim(version.Source));
      record.AddItem(Strings.Trim(version.Resource));
      record.AddItem(Strings.Trim(version.RangeUri));
      record.AddItem(Strings.Trim(version.ModifiedReason));
      record.AddItem(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
      record.AddItem(Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy)));
      record.AddItem(Strings.Trim(version.Uri));
      record.AddItem(Strings.Trim(version.StatusText));
      record.Tag = version;

      Control.Populate();
      // Selection happens after Populate, so the new record is part of the refreshed grid.
      if (selected) SelectRow(record);
      RaiseOnPopulate();
    }

    public void UpdateVersion(Version version)
    {
      if (_ViewMode != IdeViewMode.Versions || version == null) return;

      // Acts on the selected row only. Nothing changes when no row is selected or when its Tag is
      // not a Version.
      var record = GetSelRecord();
      if (record == null || !(record.Tag is Version)) return;

      var profile = GetContextProfile(new Profile());
      // The default flag is recomputed because a changed name can make the version the default, or
      // stop it being one.
      SetVersionStatus(record[0], version, string.Compare(profile.DefaultVersion, version.Name, StringComparison.OrdinalIgnoreCase) == 0);
      record[2].Value = Strings.Trim(version.Name);
      record[3].Value = version.IsFormula ? "{FORMULA}" : Strings.Trim(version.Source);
      record[4].Value = Strings.Trim(version.Resource);
      record[5].Value = Strings.Trim(version.RangeUri);
      record[6].Value = Strings.Trim(version.ModifiedReason);
      record[7].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
      record[8].Value = Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy));
      record[9].Value = Strings.Trim(version.Uri);
      record[10].Value = version.StatusText;
      record.Tag = version;

      Populate();
    }

    /// <summary>
    /// Icon precedence: Approved, then Locked, then origin. For a version neither approved nor
    /// locked the default flag wins over IsFinalCopy.
    /// </summary>
    private static void SetVersionStatus(ReportRecordItem item, IVersionInfo version, bool @default = false)
    {
      if (version.Status.HasFlag(VersionStatus.Approved))
      {
        item.Icon = CmdIds.VersionLocked;
      }
      else if (version.Status.HasFlag(VersionStatus.Locked))
      {
        item.Icon = CmdIds.VersionFinalLocked;
      }
      else
      {
        // These start values equal the Model pair, so any origin not listed in the switch uses the
        // plain version icons.
        var icon1 = CmdIds.Version;
        var icon2 = CmdIds.VersionFinal;
        switch (version.Origin)
        {
          case OriginKind.Model: icon1 = CmdIds.Version; icon2 = CmdIds.VersionFinal; break;
          case OriginKind.OptionVersion: icon1 = 1286; icon2 = 1287; break;
          case OriginKind.OptionTenorVersion: icon1 = 1292; icon2 = 1293; break;
        }

        // Trace for an OptionVersion origin: a default version gets icon2 of its pair, a
        // non-default final copy gets CmdIds.VersionFinal whatever the origin, and any other
        // version gets icon1.
        item.Icon = @default ? icon2 : version.IsFinalCopy ? CmdIds.VersionFinal : icon1;
      }

      // The tooltip is set after every branch, so the status text shows whichever icon was chosen.
      item.Tooltip = version.StatusText;
    }

    public IEnumerable<int> GetSelVersionIds(TriState selected = TriState.Default)
    {
      return GetSelVersions(selected).GetIds();
    }

    public IEnumerable<string> GetSelVersionUris(TriState selected = TriState.Default)
    {
      return GetSelVersions(selected).GetUris();
    }

    public IEnumerable<Version> GetSelVersions(TriState selected = TriState.Default)
    {
      // Modes other than Versions and ModelVersions return an empty array instead of null.
      return _ViewMode != IdeViewMode.Versions && _ViewMode != IdeViewMode.ModelVersions ? new Version[0] : GetSelItems<Version>(selected);
    }

    public void SelectVersion(int id)
    {
      if (_ViewMode != IdeViewMode.Versions) return;

      // Group rows are skipped, and a row matches only when its Tag is a VersionInfo with this id.
      SelectRow(p => !p.GroupRow && p.Record.Tag is VersionInfo && ((VersionInfo)p.Record.Tag).Id == id);
    }

    public void SelectVersion(string uri)
    {
      if (_ViewMode != IdeViewMode.Versions) return;

      // The URI is compared ignoring case.
      SelectRow(p => !p.GroupRow && p.Record.Tag is VersionInfo && string.Compare(((VersionInfo)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);
    }

    public void SelectVersion(Version version)
    {
      if (version != null) SelectVersion(version.Id);
    }

    public void SelectVersion(VersionInfo version)
    {
      if (version != null) SelectVersion(version.Id);
    }

    public Version SelVersion
    {
      // Returns null unless the mode is exactly Versions, a row is selected, and that row's Tag is
      // a Version.
      get { var r = _ViewMode == IdeViewMode.Versions ? GetSelRecord() : null; return r != null ? r.Tag as Version : null; }
    }

    #endregion
  }
}
