/*
 * Fills and maintains a report grid with option versions, option tenors or option dates, one
 * record per item, with the item itself kept in the record's Tag. Each Add method first switches
 * the column layout through ShowColumns when the view mode differs. It then builds record items in
 * a fixed column order and finishes with Control.Populate and RaiseOnPopulate. Update methods
 * rewrite the currently selected record in place by column index, so their indices must match the
 * order used when adding. Select methods and selection getters act only in the matching view mode
 * and find rows by Tag type plus Id or case-insensitive Uri.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;

using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Editors;
using ObteTo.Gdm.WebSockets;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.UI;
using ActiproSoftware.SyntaxEditor;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Core;
using XtremeReportControl;


namespace ObteTo.Gdm.Extensibility
{
   public partial class IdeBrowserExt : IdeBrowser
   {

      /// <summary>
      /// Rewrites the selected row, not a row found by Id, so the caller must have the matching row
      /// selected first. Nothing happens outside the OptionVersions view, for a null version, or
      /// when the selected record's Tag is not an OptionVersion.
      /// </summary>
      public void UpdateOptionVersion(OptionVersion version)
      {

         if (_ViewMode != IdeViewMode.OptionVersions || version == null)
         {
            return;
         }

         var record = GetSelRecord();
         if (!(record?.Tag is OptionVersion))
         {
            return;
         }

         // Column 0 gets its display from SetVersionStatus rather than a fixed icon like the tenor
         // and date rows.
         SetVersionStatus(record[0], version, false);
         record[1].Value = version.Id;
         record[2].Value = Strings.Trim(version.Name);
         record[3].Value = Strings.Trim(version.Source);
         record[4].Value = Strings.Trim(version.Resource);
         record[5].Value = Strings.Trim(version.ModifiedReason);
         record[6].SetValue(version.ModifiedDate, GlobalSettings.ShortDateTimeFormat, null, "Modified Date");
         record[7].Value = Strings.Trim(Security.Users.GetDisplayName(version.ModifiedBy));
         record[8].Value = Strings.Trim(version.Uri);
         record[9].Value = version.StatusText;
         record.Tag = version;

         // Populate runs after all cells and the Tag are replaced so the grid redraws the changed
         // values together.
         Populate();

      }

      /// <summary>
      /// The selected flag is passed unchanged to GetSelOptionVersions, which yields nothing
      /// outside the version views.
      /// </summary>
      public IEnumerable<int> GetSelOptionVersionIds(TriState selected = TriState.Default)
      {

         return GetSelOptionVersions(selected).GetIds();

      }

      public IEnumerable<string> GetSelOptionVersionUris(TriState selected = TriState.Default)
      {

         return GetSelOptionVersions(selected).GetUris();

      }

      /// <summary>
      /// Unlike the tenor and date getters, this also accepts the ModelVersions view. In any other
      /// mode it returns an empty array rather than null, so callers can enumerate without checks.
      /// </summary>
      public IEnumerable<OptionVersion> GetSelOptionVersions(TriState selected = TriState.Default)
      {

         if (_ViewMode != IdeViewMode.OptionVersions && _ViewMode != IdeViewMode.ModelVersions)
         {
            return new OptionVersion[0];
         }

         return GetSelItems<OptionVersion>(selected);

      }

      public void SelectOptionVersion(int id)
      {

         if (_ViewMode != IdeViewMode.OptionVersions)
         {
            return;
         }

         // Group rows are excluded by the predicate, and only rows tagged with an OptionVersion of
         // this Id qualify.
         SelectRow((ReportRow p) => !p.GroupRow && p.Record.Tag is OptionVersion && ((OptionVersion)p.Record.Tag).Id == id);

      }

      public void SelectOptionVersion(string uri)
      {

         if (_ViewMode != IdeViewMode.OptionVersions)
         {
            return;
         }

         // string.Compare with OrdinalIgnoreCase makes "ABC" match "abc". A null uri matches only
         // a version whose Uri is also null.
         SelectRow((ReportRow p) => !p.GroupRow && p.Record.Tag is OptionVersion && string.Compare(((OptionVersion)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);

      }

      public void SelectMatrixVersion(OptionVersion version)
      {

         // Null-safe wrapper that selects by version.Id, so it only has an effect in the
         // OptionVersions view.
         if (version != null)
         {
            SelectOptionVersion(version.Id);
         }

      }

      /// <summary>
      /// Null when the view is not OptionVersions, nothing is selected, or the selected Tag is not
      /// an OptionVersion.
      /// </summary>
      public OptionVersion SelOptionVersion { get { if (_ViewMode != IdeViewMode.OptionVersions) return null; return GetSelRecord()?.Tag as OptionVersion; } }

      public void ShowOptionTenors(OptionTenors tenors)
      {

         // No context is passed on this path, so every description cell stays empty.
         Clear();
         AddOptionTenors(tenors);

      }

      public void ShowOptionTenors(Option option)
      {

         // A null option returns before Clear, leaving the current grid contents in place.
         if (option == null)
         {
            return;
         }

         Clear();
         // GetOptionTenorText supplies "Strike", "Delta" or null from the option's Name, and that
         // context drives the generated description column.
         AddOptionTenors(option.Tenors, GetOptionTenorText(option.Name));

      }

      public void AddOptionTenors(OptionTenors tenors)
      {

         AddOptionTenors(tenors, null);

      }

      private void AddOptionTenors(OptionTenors tenors, string context)
      {

         // The column switch happens before the null check, so a null tenors still leaves an empty
         // grid with tenor columns.
         if (_ViewMode != IdeViewMode.OptionTenors)
         {
            ShowColumns(IdeViewMode.OptionTenors);
         }

         if (tenors == null)
         {
            return;
         }

         var dataTypes = Types.DataTypes;
         var units = Types.Units;
         foreach (var item in tenors)
         {
            var record = Control.Records.Add();
            record.AddItem(string.Empty).Icon = 1242;
            record.AddItem(item.Id);
            record.AddItem(Strings.Trim(item.Name));
            record.AddItem(Strings.Trim(dataTypes.GetDisplayName(item.DataTypeId, "")));
            record.AddItem(Strings.Trim(item.Provider));
            record.AddItem(Strings.Trim(item.Currency));
            record.AddItem(units.GetDisplayName(item.Unit));
            record.AddItem(Strings.Trim(item.Uri));
            record.AddItem(Strings.Trim(item.DefaultVersion));
            // Null from GetOptionTenorDescription (no context or an unsuitable name) leaves this
            // cell empty after trimming.
            record.AddItem(Strings.Trim(GetOptionTenorDescription(item.Name, context)));
            record.Tag = item;
            // Aborted is checked after each record is added. An abort keeps the rows already
            // added, and the grid is still populated below.
            if (Aborted)
            {
               break;
            }
         }

         Control.Populate();
         RaiseOnPopulate();

      }

      public void AddOptionTenor(OptionTenor tenor) { AddOptionTenor(tenor, false); }
      /// <summary>
      /// Adds a single row with icon 1289 (the bulk add uses 1242) and an empty description cell.
      /// Selection happens only after Populate has run.
      /// </summary>
      public void AddOptionTenor(OptionTenor tenor, bool selected)
      {

         if (_ViewMode != IdeViewMode.OptionTenors)
         {
            ShowColumns(IdeViewMode.OptionTenors);
         }

         if (tenor == null)
         {
            return;
         }

         var record = Control.Records.Add();
         record.AddItem(string.Empty).Icon = 1289;
         record.AddItem(tenor.Id);
         record.AddItem(Strings.Trim(tenor.Name));
         record.AddItem(Strings.Trim(Types.DataTypes.GetDisplayName(tenor.DataTypeId, "")));
         record.AddItem(Strings.Trim(tenor.Provider));
         record.AddItem(Strings.Trim(tenor.Currency));
         record.AddItem(Types.Units.GetDisplayName(tenor.Unit));
         record.AddItem(Strings.Trim(tenor.Uri));
         record.AddItem(Strings.Trim(tenor.DefaultVersion));
         record.AddItem(string.Empty);
         record.Tag = tenor;

         Control.Populate();

         if (selected)
         {
            SelectRow(record);
         }

         RaiseOnPopulate();

      }

      public void UpdateOptionTenor(OptionTenor tenor)
      {

         // Like UpdateOptionVersion, this targets the selected record, and only when it is tagged
         // with an OptionTenor.
         if (_ViewMode != IdeViewMode.OptionTenors || tenor == null)
         {
            return;
         }

         var record = GetSelRecord();
         if (!(record?.Tag is OptionTenor))
         {
            return;
         }

         // The icon is reset to 1289 even if the row came from the bulk add with 1242.
         record[0].Icon = 1289;
         record[1].Value = tenor.Id;
         record[2].Value = Strings.Trim(tenor.Name);
         record[3].Value = Strings.Trim(Types.DataTypes.GetDisplayName(tenor.DataTypeId, ""));
         record[4].Value = Strings.Trim(tenor.Provider);
         record[5].Value = Strings.Trim(tenor.Currency);
         record[6].Value = Types.Units.GetDisplayName(tenor.Unit);
         record[7].Value = Strings.Trim(tenor.Uri);
         // Column 9, the description, is not touched, so any generated description stays as it
         // was.
         record[8].Value = Strings.Trim(tenor.DefaultVersion);
         record.Tag = tenor;

         Populate();

      }

      public void SelectOptionTenor(int id)
      {

         if (_ViewMode != IdeViewMode.OptionTenors)
         {
            return;
         }

         // Matches non-group rows tagged with an OptionTenor of this Id.
         SelectRow((ReportRow p) => !p.GroupRow && p.Record.Tag is OptionTenor && ((OptionTenor)p.Record.Tag).Id == id);

      }

      public void SelectOptionTenor(string uri)
      {

         if (_ViewMode != IdeViewMode.OptionTenors)
         {
            return;
         }

         // Ordinal case-insensitive Uri match, the same rule as SelectOptionVersion(string).
         SelectRow((ReportRow p) => !p.GroupRow && p.Record.Tag is OptionTenor && string.Compare(((OptionTenor)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);

      }

      public void SelectOptionTenor(OptionTenor tenor)
      {

         // Null-safe wrapper that selects by tenor.Id.
         if (tenor != null)
         {
            SelectOptionTenor(tenor.Id);
         }

      }

      /// <summary>
      /// Null outside the OptionTenors view or when the selected Tag is not an OptionTenor.
      /// </summary>
      public OptionTenor SelOptionTenor { get { if (_ViewMode != IdeViewMode.OptionTenors) return null; return GetSelRecord()?.Tag as OptionTenor; } }

      public IEnumerable<int> GetSelOptionTenorIds(TriState selected = TriState.Default)
      {

         return GetSelOptionTenors(selected).GetIds();

      }

      public IEnumerable<string> GetSelOptionTenorUris(TriState selected = TriState.Default)
      {

         return GetSelOptionTenors(selected).GetUris();

      }

      public IEnumerable<OptionTenor> GetSelOptionTenors(TriState selected = TriState.Default)
      {

         // Only the OptionTenors view yields items; other modes return an empty array.
         if (_ViewMode != IdeViewMode.OptionTenors)
         {
            return new OptionTenor[0];
         }

         return GetSelItems<OptionTenor>(selected);

      }

      /// <summary>
      /// Builds a sentence from a three-part dotted name. For example, name "call.impvol.25" with
      /// context "delta" gives "Call", "Implied Volatility" and "25", producing "Implied Volatility
      /// for a Call Option with a Delta of 25%". Returns null for an empty name or context, fewer
      /// than three parts, or a non-numeric third part.
      /// </summary>
      private string GetOptionTenorDescription(string name, string context)
      {

         if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(context))
         {
            return null;
         }

         // The limit of 3 keeps later dots in the last part: "a.b.2.5" yields "2.5", which is
         // numeric and kept whole.
         var split = name.Split(new[] { '.' }, 3);
         if (split.Length != 3)
         {
            return null;
         }

         split[2] = Strings.Trim(split[2]);
         if (!Information.IsNumeric(split[2]))
         {
            return null;
         }

         context = Strings.StrConv(Strings.Trim(context), StrConvType.ProperCase);
         split[0] = Strings.StrConv(Strings.Trim(split[0]), StrConvType.ProperCase);
         // "IMPVOL" in any case is replaced by the phrase "Implied Volatility". Any other middle
         // part is only proper-cased.
         split[1] = string.Compare(Strings.Trim(split[1]), "IMPVOL", StringComparison.OrdinalIgnoreCase) == 0 ? "Implied Volatility" : Strings.StrConv(Strings.Trim(split[1]), StrConvType.ProperCase);
         // The percent sign is appended only when the context is Delta, so a Strike context of 10
         // reads "of 10".
         return split[1] + " for a " + split[0] + " Option with a " + context + " of " + split[2] + (string.Compare(context, "Delta", StringComparison.OrdinalIgnoreCase) == 0 ? "%" : string.Empty);

      }

      private string GetOptionTenorText(string name)
      {

         // Only a context template property of this name with a DateTime base type qualifies.
         // Anything else yields null and therefore no descriptions.
         var prop = GetContextTemplateProperties().Find(name);
         if (prop == null || prop.BaseType != BaseType.DateTime)
         {
            return null;
         }

         // Strike is checked before Delta, so a property with both child properties gives
         // "Strike".
         if (prop.ChildProperties.Contains("Strike"))
         {
            return "Strike";
         }

         if (prop.ChildProperties.Contains("Delta"))
         {
            return "Delta";
         }

         return null;

      }

      public void ShowOptionDates(OptionDates optionDates)
      {

         // Clears first, so the grid shows only these dates.
         Clear();
         AddOptionDates(optionDates);

      }

      public void ShowOptionDates(Option option)
      {

         // A null option is ignored without clearing the grid.
         if (option != null)
         {
            ShowOptionDates(option.OptionDates);
         }

      }

      public void ShowOptionDates(OptionDates optionDates, int month, int year)
      {

         // Clears first, then adds only dates matching the year and optional month.
         Clear();
         AddOptionDates(optionDates, month, year);

      }

      public void ShowOptionDates(Option option, int month, int year)
      {

         if (option != null)
         {
            ShowOptionDates(option.OptionDates, month, year);
         }

      }

      /// <summary>
      /// The column switch happens before the null check, so a null collection leaves an empty grid
      /// with date columns.
      /// </summary>
      public void AddOptionDates(OptionDates optionDates)
      {

         if (_ViewMode != IdeViewMode.OptionDates)
         {
            ShowColumns(IdeViewMode.OptionDates);
         }

         if (optionDates == null)
         {
            return;
         }

         foreach (var item in optionDates)
         {
            var record = Control.Records.Add();
            record.AddItem(string.Empty).Icon = 1283;
            record.AddItem(item.Id);
            record.AddItem(item.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
            record.AddItem(Strings.Trim(item.Uri));
            record.AddItem(Strings.Trim(item.DefaultVersion));
            record.Tag = item;
            // As in the tenor loop, an abort keeps the rows already added and still populates.
            if (Aborted)
            {
               break;
            }
         }

         Control.Populate();
         RaiseOnPopulate();

      }

      /// <summary>
      /// A year outside the DateTime range (1 to 9999) falls through to an unfiltered
      /// AddOptionDates. A null collection does too, which then only sets up the columns.
      /// </summary>
      public void AddOptionDates(OptionDates optionDates, int month, int year)
      {

         if (_ViewMode != IdeViewMode.OptionDates)
         {
            ShowColumns(IdeViewMode.OptionDates);
         }

         if (optionDates != null)
         {
            if (year.IsBetween(DateTime.MinValue.Year, DateTime.MaxValue.Year))
            {
               foreach (var item in optionDates)
               {
                  // Dates in other years are skipped. With a month of 0 or 13 the month test is
                  // bypassed, so every date in the year is kept; with month 3 only March dates of
                  // that year are kept.
                  if (item.OnDate.Year.Equals(year))
                  {
                     if (!month.IsBetween(1, 12) || (item.OnDate.Month.Equals(month)))
                     {
                        var record = Control.Records.Add();
                        record.AddItem(string.Empty).Icon = 1283;
                        record.AddItem(item.Id);
                        record.AddItem(item.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
                        record.AddItem(Strings.Trim(item.Uri));
                        record.AddItem(Strings.Trim(item.DefaultVersion));
                        record.Tag = item;
                     }
                  }
                  // Aborted is checked for every item, including those skipped by the filter, so a
                  // long scan can still stop early.
                  if (Aborted)
                  {
                     break;
                  }
               }
               Control.Populate();
               RaiseOnPopulate();
               // Returns here so the unfiltered fallback below never adds the whole collection a
               // second time.
               return;
            }
         }

         AddOptionDates(optionDates);

      }

      public void AddOptionDate(OptionDate optionDate) { AddOptionDate(optionDate, false); }
      /// <summary>
      /// Adds one date row with the same layout as the bulk add. Selection is applied only after
      /// Populate.
      /// </summary>
      public void AddOptionDate(OptionDate optionDate, bool selected)
      {

         if (_ViewMode != IdeViewMode.OptionDates)
         {
            ShowColumns(IdeViewMode.OptionDates);
         }

         if (optionDate == null)
         {
            return;
         }

         var record = Control.Records.Add();
         record.AddItem(string.Empty).Icon = 1283;
         record.AddItem(optionDate.Id);
         record.AddItem(optionDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
         record.AddItem(Strings.Trim(optionDate.Uri));
         record.AddItem(Strings.Trim(optionDate.DefaultVersion));
         record.Tag = optionDate;

         Control.Populate();

         if (selected)
         {
            SelectRow(record);
         }

         RaiseOnPopulate();

      }

      public void UpdateOptionDate(OptionDate optionDate)
      {

         // Acts only on the selected record in the OptionDates view when its Tag is an OptionDate,
         // so the matching row must be selected first.
         if (_ViewMode != IdeViewMode.OptionDates || optionDate == null)
         {
            return;
         }

         var record = GetSelRecord();
         if (!(record?.Tag is OptionDate))
         {
            return;
         }

         record[0].Icon = 1283;
         record[1].Value = optionDate.Id;
         // SetValue uses the same OnDate format and caption as the add methods, so updated rows
         // look the same as added ones.
         record[2].SetValue(optionDate.OnDate, GlobalSettings.OnDateFormat, null, "On Date");
         record[3].Value = Strings.Trim(optionDate.Uri);
         record[4].Value = Strings.Trim(optionDate.DefaultVersion);
         record.Tag = optionDate;

         Populate();

      }

      public void SelectOptionDate(int id)
      {

         if (_ViewMode != IdeViewMode.OptionDates)
         {
            return;
         }

         // Matches non-group rows tagged with an OptionDate of this Id.
         SelectRow((ReportRow p) => !p.GroupRow && p.Record.Tag is OptionDate && ((OptionDate)p.Record.Tag).Id == id);

      }

      public void SelectOptionDate(string uri)
      {

         if (_ViewMode != IdeViewMode.OptionDates)
         {
            return;
         }

         // Ordinal case-insensitive Uri match; a null uri matches only a date with a null Uri.
         SelectRow((ReportRow p) => !p.GroupRow && p.Record.Tag is OptionDate && string.Compare(((OptionDate)p.Record.Tag).Uri, uri, StringComparison.OrdinalIgnoreCase) == 0);

      }

      public void SelectOptionDate(OptionDate optionDate)
      {

         // Null-safe wrapper that selects by optionDate.Id.
         if (optionDate != null)
         {
            SelectOptionDate(optionDate.Id);
         }

      }

      /// <summary>
      /// Null outside the OptionDates view or when the selected Tag is not an OptionDate.
      /// </summary>
      public OptionDate SelOptionDate { get { if (_ViewMode != IdeViewMode.OptionDates) return null; return GetSelRecord()?.Tag as OptionDate; } }

      /// <summary>
      /// Passes the selected flag to GetSelOptionDates and projects the result to Ids.
      /// </summary>
      public IEnumerable<int> GetSelOptionDateIds(TriState selected = TriState.Default)
      {

         return GetSelOptionDates(selected).GetIds();

      }

      /// <summary>
      /// Same as GetSelOptionDateIds, but projects the result to Uris.
      /// </summary>
      public IEnumerable<string> GetSelOptionDateUris(TriState selected = TriState.Default)
      {

         return GetSelOptionDates(selected).GetUris();

      }

   }

}
