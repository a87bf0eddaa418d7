/*
 * Keeps the option and matrix branches of the models tree in step with the data layer. The four
 * Data_On* handlers receive create, update and delete notifications and patch only the affected
 * nodes, which they find by keys built with KeyInfo. The Add* methods build option subtrees from a
 * model, RefreshOptions reconciles an existing subtree with the model, and the Remove* methods
 * take nodes out and prune grouping folders that become empty. The SelectX methods map an id or
 * object to its node key and ask Folders to select that node, while the Sel* properties expose the
 * current selection, whose backing fields are set elsewhere in the class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Extensibility
{
   public partial class IdeModels : Models
   {
      #region Data Events

      /// <summary>
      /// Does nothing unless version nodes are shown, because otherwise the tree has no version
      /// level to update.
      /// </summary>
      private void Data_OnMatrixVersion(object sender, ExecutionEventArgs e)
      {
         if (!_Options.HasFlag(IdeModelOption.ShowMatrixVersions) || !(e.Item is MatrixVersion version))
         {
            return;
         }

         // Any exception while editing the tree is swallowed, so a change that fails partway keeps
         // the edits already made and is never reported.
         try
         {
            switch (e.Method)
            {
               case ExecutionMethod.Created:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixDate, version.MatrixDateId),
                     true);
                  // Every existing sibling's default marker is recomputed before the new node is
                  // added, because the new version may have changed the date's DefaultVersion. A
                  // sibling whose id no longer resolves is compared through an empty MatrixVersion
                  // instead of failing.
                  if (node != null && FindMatrixDate(version.MatrixDateId) is MatrixDate matrixDate)
                  {
                     foreach (var n in node.FindNodes(KeyRefType.MatrixVersion))
                     {
                        var versionInfo =
                           FindMatrixVersion(KeyInfo.GetId(n.Name)) ?? new MatrixVersion();

                        SetVersionStatus(n, versionInfo,
                           string.Compare(versionInfo.Name, matrixDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                     }

                     // The new version is appended after its siblings and gets its default flag
                     // from the same case-insensitive name match as the rest.
                     var inode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.MatrixVersion, version.Id), version.Name);
                     SetVersionStatus(inode, version, string.Compare(version.Name, matrixDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                  }

                  break;
               }
               case ExecutionMethod.Updated:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixVersion, version.Id), true);
                  if (node != null && FindMatrixDate(version.MatrixDateId) is MatrixDate matrixDate)
                  {
                     // After a rename, every version under the parent date is re-flagged, because
                     // the new name may now match, or stop matching, the date's DefaultVersion.
                     node.Text = version.Name;

                     var dateNode = node.Parent;
                     if (dateNode != null)
                     {
                        foreach (var n in dateNode.FindNodes(KeyRefType.MatrixVersion))
                        {
                           var versionInfo =
                              FindMatrixVersion(KeyInfo.GetId(n.Name)) ?? new MatrixVersion();

                           SetVersionStatus(n, versionInfo,
                              string.Compare(versionInfo.Name, matrixDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                        }
                     }
                  }

                  break;
               }
               case ExecutionMethod.Deleted:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixVersion, version.Id), true);
                  node?.Remove();

                  break;
               }
            }
         }
         catch
         {
            // ignored
         }
      }

      /// <summary>
      /// Unlike the version handler, this runs whatever the option flags are, because tenor nodes
      /// themselves are always part of the tree.
      /// </summary>
      private void Data_OnMatrixTenor(object sender, ExecutionEventArgs e)
      {
         if (!(e.Item is MatrixTenor tenor))
         {
            return;
         }

         try
         {
            switch (e.Method)
            {
               case ExecutionMethod.Created:
               {
                  // A new tenor goes under the matrix's Tenors container, which is found inside
                  // the matrix node. If either node is missing, nothing is added.
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Matrix, tenor.MatrixId), true)?.FindNode(KeyInfo.GetKey(KeyRefType.MatrixTenors, tenor.MatrixId));
                  node?.Nodes.Add(KeyInfo.GetKey(KeyRefType.MatrixTenor, tenor.Id), tenor.Name, "1298",
                     "1298");

                  break;
               }
               case ExecutionMethod.Updated:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixTenor, tenor.Id), true);
                  if (node != null)
                  {
                     node.Text = tenor.Name;

                     // Tenor version children are re-flagged only when they are shown. The tenor's
                     // DefaultVersion decides which one is marked.
                     if (_Options.HasFlag(IdeModelOption.ShowMatrixTenorVersions))
                     {
                        foreach (var n in node.FindNodes(KeyRefType.MatrixTenorVersion))
                        {
                           var versionInfo =
                              FindMatrixTenorVersion(KeyInfo.GetId(n.Name)) ?? new MatrixTenorVersion();

                           SetVersionStatus(n, versionInfo,
                              string.Compare(versionInfo.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                        }
                     }
                  }

                  break;
               }
               case ExecutionMethod.Deleted:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixTenor, tenor.Id), true);
                  node?.Remove();

                  break;
               }
            }
         }
         catch
         {
            // ignored
         }
      }

      private void Data_OnMatrixDate(object sender, ExecutionEventArgs e)
      {
         if (!(e.Item is MatrixDate date))
         {
            return;
         }

         try
         {
            switch (e.Method)
            {
               case ExecutionMethod.Created:
               {
                  // A new date is appended straight under its matrix node and labelled in the
                  // global short date format.
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Matrix, date.MatrixId), true);
                  node?.Nodes.Add(KeyInfo.GetKey(KeyRefType.MatrixDate, date.Id),
                     date.OnDate.ToString(GlobalSettings.ShortDateFormat), "1254", "1254");

                  break;
               }
               case ExecutionMethod.Updated:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixDate, date.Id), true);
                  if (node != null)
                  {
                     node.Text = date.OnDate.ToString(GlobalSettings.ShortDateFormat);

                     // Renaming a date may come with a new DefaultVersion, so its version children
                     // are re-flagged whenever versions are shown.
                     if (_Options.HasFlag(IdeModelOption.ShowMatrixVersions))
                     {
                        foreach (var n in node.FindNodes(KeyRefType.MatrixVersion))
                        {
                           var versionInfo =
                              FindMatrixVersion(KeyInfo.GetId(n.Name)) ?? new MatrixVersion();

                           SetVersionStatus(n, versionInfo,
                              string.Compare(versionInfo.Name, date.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                        }
                     }
                  }

                  break;
               }
               case ExecutionMethod.Deleted:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.MatrixDate, date.Id), true);
                  if (node != null)
                  {
                     // The parent is captured before Remove, because after Remove the node no
                     // longer points to it.
                     var parent = node.Parent;
                     node.Remove();

                     // Removes empty grouping folders up to two levels above the deleted date, but
                     // only folders whose key is of type Year. For example, deleting the last date
                     // in a Year folder removes that folder. If the folder above it is also a Year
                     // folder and is now empty, it goes too, while a matrix node is never touched.
                     if (parent != null && KeyInfo.GetRefType(parent.Name) == KeyRefType.Year &&
                         parent.Nodes.Count == 0)
                     {
                        var parent1 = parent.Parent;
                        parent.Remove();

                        if (parent1 != null && KeyInfo.GetRefType(parent1.Name) == KeyRefType.Year &&
                            parent1.Nodes.Count == 0)
                        {
                           parent1.Remove();
                        }
                     }
                  }

                  break;
               }
            }
         }
         catch
         {
            // ignored
         }
      }

      private void Data_OnMatrix(object sender, ExecutionEventArgs e)
      {
         if (!(e.Item is Matrix matrix))
         {
            return;
         }

         try
         {
            switch (e.Method)
            {
               case ExecutionMethod.Created:
               {
                  // Find and the template lookup run before the tree is searched. If the model is
                  // not found, the dereference throws and the catch ends the handler with nothing
                  // added.
                  var model = Find(matrix.ModelId);
                  var properties = Types.Templates.GetDistinctProperties(model.TemplateId);
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.ModelMatrices, matrix.ModelId), true);
                  if (node != null)
                  {
                     // The ModelOptions node is looked up first so that the new matrix can be
                     // inserted in front of it, keeping all matrices above the options folder.
                     var inode = node.FindNode(KeyRefType.ModelOptions, false);
                     // Existing matrices are re-flagged against the model's DefaultProfile before
                     // the new one arrives. Unresolvable ids fall back to an empty Matrix.
                     foreach (var n in node.FindNodes(KeyRefType.Matrix))
                     {
                        var profileInfo = FindMatrix(KeyInfo.GetId(n.Name)) ?? new Matrix();

                        SetProfileStatus(n, profileInfo,
                           string.Compare(profileInfo.Name, model.DefaultProfile,
                              StringComparison.OrdinalIgnoreCase) == 0);
                     }

                     // From here on, node refers to the new matrix node and no longer to the
                     // matrices container.
                     node = (inode != null
                        ? node.Nodes.Insert(inode.Index, KeyInfo.GetKey(KeyRefType.Matrix, matrix.Id),
                           properties.GetDisplayName(matrix.Name, matrix.DataTypeId, false), "1251", "1251")
                        : node.Nodes.Add(KeyInfo.GetKey(KeyRefType.Matrix, matrix.Id),
                           properties.GetDisplayName(matrix.Name, matrix.DataTypeId, false), "1251", "1251"));

                     // The Tenors container is created only when VersionInfo passes this check.
                     // Without it, a later tenor Created event finds no container and adds
                     // nothing.
                     if (VersionInfo.IsGreaterThanEqualTo("4.4.4"))
                     {
                        node.Nodes.Add(KeyInfo.GetKey(KeyRefType.MatrixTenors, matrix.Id), "Tenors", "1297", "1297");
                     }

                     SetProfileStatus(node, matrix,
                        string.Compare(matrix.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

                     // RefreshModel runs after the new matrix node has been placed and flagged.
                     RefreshModel(model);
                  }

                  break;
               }
               case ExecutionMethod.Updated:
               {
                  var model = Find(matrix.ModelId);
                  var properties = Types.Templates.GetDistinctProperties(model.TemplateId);
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Matrix, matrix.Id), true);
                  if (node != null)
                  {
                     // Only the label is refreshed. Default-profile markers are not recomputed on
                     // update.
                     node.Text = properties.GetDisplayName(matrix.Name, matrix.DataTypeId, false);
                  }

                  break;
               }
               case ExecutionMethod.Deleted:
               {
                  var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Matrix, matrix.Id), true);
                  node?.Remove();

                  break;
               }
            }
         }
         catch
         {
            // ignored
         }
      }

      #endregion

      /// <summary>
      /// Each Uri property returns an empty string, never null, when nothing of that kind is
      /// selected.
      /// </summary>
      public string SelOptionTenorVersionUri => _SelOptionTenorVersion == null ? string.Empty : _SelOptionTenorVersion.Uri;

      public OptionTenorVersion SelOptionTenorVersion => _SelOptionTenorVersion;

      public string SelOptionTenorUri => _SelOptionTenor == null ? string.Empty : _SelOptionTenor.Uri;

      public OptionTenor SelOptionTenor => _SelOptionTenor;

      public string SelOptionVersionUri => _SelOptionVersion == null? string.Empty : _SelOptionVersion.Uri;

      public OptionVersion SelOptionVersion => _SelOptionVersion;

      public string SelOptionDateUri => _SelOptionDate == null ? string.Empty : _SelOptionDate.Uri;

      public OptionDate SelOptionDate => _SelOptionDate;

      public string SelOptionUri => _SelOption == null ? string.Empty : _SelOption.Uri;

      public Option SelOption => _SelOption;

      /// <summary>
      /// FindOption may return null. In that case the object overload ignores it and the selection
      /// stays as it was.
      /// </summary>
      public void SelectOption(int id)
      {
         SelectOption(FindOption(id));
      }

      public void SelectOption(Option option)
      {
         if (option != null)
         {
            // Selection works only if a node with this exact key is already in the tree under
            // ModelsNode.
            Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.Option, option.Id));
         }
      }

      public MatrixDate SelMatrixDate => _SelMatrixDate;

      public string SelMatrixUri => _SelMatrix == null ? string.Empty : _SelMatrix.Uri;

      public void SelectMatrixDate(int id)
      {
         SelectMatrixDate(FindMatrixDate(id));
      }

      public void SelectMatrixDate(MatrixDate matrixDate)
      {
         if (matrixDate != null)
         {
            Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.MatrixDate, matrixDate.Id));
         }
      }

      public void SelectOptionDate(int id)
      {
         SelectOptionDate(FindOptionDate(id));
      }

      public void SelectOptionDate(OptionDate optionDate)
      {
         if (optionDate != null)
         {
            Folders.SelectNode(ModelsNode, KeyInfo.GetKey(KeyRefType.OptionDate, optionDate.Id));
         }
      }

      /// <summary>
      /// Each option node gets its default-profile flag, then its date children, then its Tenors
      /// container, so the tenors folder always comes after the dates.
      /// </summary>
      private void AddOptions(TreeNode parent, Model model, TemplateProperties properties)
      {
         foreach (var option in model.Options)
         {
            var node = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.Option, option.Id),
               properties.GetDisplayName(option.Name, option.DataTypeId, false), "1280", "1280");
            SetProfileStatus(node, option,
               string.Compare(option.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

            AddOptionDates(node, option);
            AddOptionTenors(node, option, properties);
         }
      }

      private void AddOptionDates(TreeNode parent, Option option)
      {
         // With categorizing on, the first _MaxOnDates dates are listed flat and any further ones
         // are nested under year and month folders. For example, with _MaxOnDates of 2 and five
         // dates, the first two go straight under the option. If the other three fall in January,
         // January and February of one year, they give one year folder holding two month folders
         // with two and one day nodes.
         if (_Options.HasFlag(IdeModelOption.CategorizeOnDates))
         {
            var i = 0;
            // The loop stops at whichever limit comes first, and i keeps its value so that the
            // grouped loop below continues from the first date that was not listed flat.
            for (; i < _MaxOnDates && i < option.OptionDates.Count; i++)
            {
               var od = option.OptionDates[i];
               var node = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionDate, od.Id),
                  od.OnDate.ToString(_OnDateFormat), "1283", "1283");

               if (_Options.HasFlag(IdeModelOption.ShowOptionVersions))
               {
                  AddOptionVersions(node, od);
               }
            }

            // If every date fitted in the flat part, no year or month folders are created.
            if (i >= option.OptionDates.Count)
            {
               return;
            }

            TreeNode pnode1 = null, pnode2 = null;
            for (; i < option.OptionDates.Count; i++)
            {
               var od = option.OptionDates[i];

               // A year folder is opened whenever the year changes from the previous date. This
               // groups correctly only if OptionDates is ordered by date, because a year that
               // comes back after a gap would get a second folder.
               if (pnode1 == null || new KeyInfo(pnode1.Name).GetParameterAsInteger("Year") != od.OnDate.Year)
               {
                  pnode1 = parent.Nodes.Add(
                     KeyInfo.GetKey(KeyRefType.OptionOnDates, option.Id, null, $"Year={od.OnDate.Year}"),
                     od.OnDate.ToString("yyyy"), "1282", "1282");
               }

               // The month folder's year is checked as well as its month. Otherwise the same month
               // number in the next year could reuse last year's folder.
               if (pnode2 == null ||
                  new KeyInfo(pnode2.Name).GetParameterAsInteger("Year") != od.OnDate.Year ||
                  new KeyInfo(pnode2.Name).GetParameterAsInteger("Month") != od.OnDate.Month)
               {
                  // Month folders use the OptionOnDates key type, like year folders, so that
                  // RemoveOptionDates can recognise and prune both levels.
                  pnode2 = pnode1.Nodes.Add(
                     KeyInfo.GetKey(KeyRefType.OptionOnDates, option.Id, null,
                        $"Year={od.OnDate.Year}&Month={od.OnDate.Month}"),
                     od.OnDate.ToString("MMMM"), "1282", "1282");
               }

               // Inside a month folder, dates are labelled with the day format, because the year
               // and month are already shown by the folders above.
               var node = pnode2.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionDate, od.Id),
                  od.OnDate.ToString(_OnDayFormat), "1283", "1283");

               if (_Options.HasFlag(IdeModelOption.ShowOptionVersions))
               {
                  AddOptionVersions(node, od);
               }
            }
         }
         else
         {
            // Without categorizing, every date goes straight under the option, whatever
            // _MaxOnDates is.
            foreach (var od in option.OptionDates)
            {
               var node = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionDate, od.Id),
                  od.OnDate.ToString(_OnDateFormat), "1283", "1283");

               if (_Options.HasFlag(IdeModelOption.ShowOptionVersions))
               {
                  AddOptionVersions(node, od);
               }
            }
         }
      }

      private void AddOptionVersions(TreeNode parent, OptionDate optionDate)
      {
         // The version whose name matches the date's DefaultVersion, ignoring case, is flagged as
         // default. Several versions are flagged if several names match.
         foreach (var version in optionDate.Versions)
         {
            var node = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionVersion, version.Id), version.Name);
            SetVersionStatus(node, version,
               String.Compare(version.Name, optionDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
         }
      }

      private void AddOptionTenors(TreeNode parent, Option option, TemplateProperties properties)
      {
         // The Tenors container is always created, even for an option with no tenors, so that
         // later tenor additions have a parent.
         var node = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionTenors, option.Id),
            GetOptionTenorText(properties, option.Name), "1288", "1288");

         foreach (var tenor in option.Tenors)
         {
            var tenorNode = node.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionTenor, tenor.Id), tenor.Name, "1289", "1289");

            // Tenor versions are added only when that option flag is set. Otherwise tenors are
            // leaves.
            if (_Options.HasFlag(IdeModelOption.ShowOptionTenorVersions))
            {
               AddOptionTenorVersions(tenorNode, tenor);
            }
         }
      }

      private void AddOptionTenorVersions(TreeNode parent, OptionTenor tenor)
      {
         foreach (var version in tenor.Versions)
         {
            var node = parent.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionTenorVersion, version.Id), version.Name);
            SetVersionStatus(node, version,
               String.Compare(version.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
         }
      }

      public void RemoveOptionDate(int id)
      {
         RemoveOptionDates(new[] {id});
      }

      /// <summary>
      /// The ids are turned into an array once, so an empty input returns early and a lazy sequence
      /// is not enumerated twice.
      /// </summary>
      public void RemoveOptionDates(IEnumerable<int> ids)
      {
         var nodeIds = ids.AsArray();
         if (nodeIds.Length == 0)
         {
            return;
         }

         foreach (var id in nodeIds)
         {
            var node = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionDate, id), true);

            if (node != null)
            {
               var parent = node.Parent;
               node.Remove();

               // After a date is removed, its month folder is removed if now empty, and then the
               // year folder above it if that is empty too. Only OptionOnDates nodes are pruned,
               // so dates sitting flat under an option leave the option node alone.
               if (parent != null && KeyInfo.GetRefType(parent.Name) == KeyRefType.OptionOnDates &&
                   parent.Nodes.Count == 0)
               {
                  var parent1 = parent.Parent;
                  parent.Remove();

                  if (parent1 != null && KeyInfo.GetRefType(parent1.Name) == KeyRefType.OptionOnDates &&
                      parent1.Nodes.Count == 0)
                  {
                     parent1.Remove();
                  }
               }
            }
         }
      }

      public void RemoveOption(int id)
      {
         RemoveOptions(new[] {id});
      }

      public void RemoveOptions(IEnumerable<int> ids)
      {
         var nodeIds = ids.AsArray();
         if (nodeIds.Length == 0)
         {
            return;
         }

         foreach (var id in nodeIds)
         {
            // RemoveNode is given the full key. Ids that have no node in the tree are handled
            // inside that call.
            ModelsNode.RemoveNode(KeyInfo.GetKey(KeyRefType.Option, id), true);
         }
      }
      
      /// <summary>
      /// The label depends on the option's template property. A collection with a STRIKE child
      /// gives "Strikes". Failing that, a DELTA child gives "Deltas". STRIKE is checked first, so a
      /// property with both children gives "Strikes". A missing or non-collection property gives
      /// the default.
      /// </summary>
      private string GetOptionTenorText(TemplateProperties properties, string propertyName, string @default="Strikes")
      {
         var prop = properties.Find(propertyName);
         if (prop != null && prop.BaseType == BaseType.Collection)
         {
            if (prop.ChildProperties.Contains("STRIKE"))
            {
               return "Strikes";
            }
            else if(prop.ChildProperties.Contains("DELTA"))
            {
               return "Deltas";
            }
         }

         return @default;
      }
      
      /// <summary>
      /// Reconciles option nodes under parent with model.Options: missing ones are added, existing
      /// ones are relabelled and re-flagged, and nodes whose option has gone are removed.
      /// </summary>
      private void RefreshOptions(TreeNode parent, Model model, TemplateProperties properties)
      {
         foreach (var option in model.Options)
         {
            var key = KeyInfo.GetKey(KeyRefType.Option, option.Id);
            var node = parent.FindNode(key, false);
            // A newly added option node gets its Tenors container here, matching the layout
            // AddOptionTenors builds, before its dates and tenors are refreshed below.
            if (node == null)
            {
               node = parent.Nodes.Add(key, properties.GetDisplayName(option.Name, option.DataTypeId, false),
                  "1280", "1280");

               node.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionTenors, option.Id),
                  GetOptionTenorText(properties, option.Name), "1288", "1288");
            }
            else
            {
               node.Text = properties.GetDisplayName(option.Name, option.DataTypeId, false);
            }
            
            SetProfileStatus(node, option,
               string.Compare(option.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

            // Dates are refreshed before tenors for every option, whether it was just added or
            // already there.
            RefreshOptionDates(node, option);
            RefreshOptionTenors(node, option);
         }

         // Stale nodes are found by taking the id out of each Option node's key and testing
         // whether model.Options contains it.
         foreach (var n in parent.FindNodes(KeyRefType.Option).Where(tn =>
            !model.Options.Contains(KeyInfo.GetId(tn.Name))))
         {
            n.Remove();
         }
      }
   }
}
