/*
 * Keeps the curve branches of the model tree in step with the model data. RefreshCurves adds,
 * renames or removes curve nodes under a model node, and for curves that get children it calls
 * RefreshCurveDates and RefreshCurveTenors, which call the version refreshers when the matching
 * _Options flags are set. Each refresh looks up existing nodes by their KeyInfo.GetKey key,
 * creates the missing ones or updates their text, and then removes nodes whose ids are no longer
 * in the model. The two event handlers apply a single created, updated or deleted curve or tenor
 * version to the tree without a full refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.UI;
using ObteTo.Gdm.Types;

namespace ObteTo.Gdm.Extensibility
{
	public partial class IdeModels : Models, IAppExt
	{
		#region Methods
		/// <summary>
		/// Reconciles the curve nodes under a model node with model.Curves. Nodes are matched by
		/// key, so existing nodes are reused rather than rebuilt, and new curves are appended.
		/// </summary>
		private void RefreshCurves(TreeNode parent, Model model, TemplateProperties properties)
		{
			foreach (Curve curve in model.Curves)
			{
				string curveName = KeyInfo.GetKey(KeyRefType.Curve, curve.Id);
				// The lookup compares only the Id part of the key, which is why the node's Name is
				// reassigned to the full key below.
				TreeNode node = parent.FindNode(curveName, KeyRefPart.Id, false);
				
				if (node == null)
					node = parent.Nodes.Add(curveName,
						properties.GetDisplayName(curve.Name, curve.DataTypeId, false),
						"1235", "1235");
				else
					node.Text = properties.GetDisplayName(curve.Name, curve.DataTypeId, false);

				// The profile status is set when the curve's name equals the model's
				// DefaultProfile, ignoring case.
				SetProfileStatus(node, curve, string.Compare(curve.Name, model.DefaultProfile, StringComparison.OrdinalIgnoreCase) == 0);

				// Only curves with dates, tenors or a non-simulated (point-time) accessor get child nodes; the
				// rest are reduced to a single partial node and have their children cleared.
				if (curve.HasCurveDates || curve.HasTenors || !IsSimulated(curve.DataTypeId))
				{
					node.Name = curveName;
					
					// The Tenors node must exist before RefreshCurveTenors runs, because that
					// method returns early when it cannot find it.
					if (node.FindNode(KeyInfo.GetKey(KeyRefType.CurveTenorSet, curve.Id), false) == null)
						node.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveTenorSet, curve.Id),
							"Tenors", "1241", "1241");

					RefreshCurveDates(node, curve);
					// Runs after the dates, so the Tenors repositioning sees the final set of date
					// nodes.
					RefreshCurveTenors(node, curve);
				}
				else
				{
					// make sure we unselect any sub items from this curve
					if (Folders.SelNode.IsChildOf(node))
						Folders.SelectNode(node.Parent, true);

					node.Collapse(true);
					node.Nodes.Clear();
					
					// Resets the full key, since the node may have been matched on its Id part
					// only.
					node.Name = curveName;
					node.AddPartialNode(false);
				}
			}

			// Runs after every current curve has a node, so it removes only nodes whose id is no
			// longer in model.Curves.
			foreach (TreeNode tn in parent.FindNodes(KeyRefType.Curve, false).Where(tn => !model.Curves.Contains(KeyInfo.GetId(tn.Name))))
				tn.Remove();
		}

		/// <summary>
		/// With CategorizeOnDates, the first _MaxOnDates dates are listed directly and the rest are
		/// grouped into Year and Month nodes. Without it, every date is listed directly. Each path
		/// removes the nodes of the other layout, so a refresh after toggling the option converts
		/// the tree.
		/// </summary>
		private void RefreshCurveDates(TreeNode parent, Curve curve)
		{
			if (_Options.HasFlag(IdeModelOption.CategorizeOnDates))
			{
				var existCategories = new HashSet<int>();
				var i = 0;

				// Inserting at index i keeps the directly listed dates in curve.CurveDates order,
				// ahead of other children such as the Tenors node.
				for (; i < _MaxOnDates && i < curve.CurveDates.Count; i++)
				{
					var curveDate = curve.CurveDates[i];
					var curveDateName = KeyInfo.GetKey(KeyRefType.CurveDate, curveDate.Id);
					var curveDateNode = parent.FindNode(curveDateName, false);

					if (curveDateNode == null)
						 curveDateNode = parent.Nodes.Insert(i, curveDateName, curveDate.OnDate.ToString(_OnDateFormat),
							 "1239", "1239");
					else
						curveDateNode.Text = curveDate.OnDate.ToString(_OnDateFormat);

					if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
						RefreshCurveVersions(curveDateNode, curveDate);
					
					existCategories.Add(curveDate.Id);
				}

				// This also removes top-level date nodes for dates past the limit, because those
				// now belong under Year and Month nodes.
				foreach(var tn in parent.FindNodes(KeyRefType.CurveDate, false))
					if (!existCategories.Contains(KeyInfo.GetId(tn.Name))) tn.Remove();
				
				// Example with _MaxOnDates = 2 and dates 2023-05-01, 2023-06-01, 2024-01-10,
				// 2024-01-20, 2024-03-05: the first two are listed directly. A 2024 node is then
				// inserted at index 2, holding January with two days and March with one day.
				if (i < curve.CurveDates.Count)
				{
					var existYears = new HashSet<string>();
					var existMonths = new HashSet<string>();
					TreeNode currYearNode = null, currMonthNode = null;
					// The last-seen year and month start at 0, so the first remaining date always
					// opens a year node and a month node. The index counters place each new year,
					// month and day node in date order.
					int yearnId = 0, monthnId = 0, mntNodeIdx = 0, dayNodeIdx = 0;
					var existDays = new HashSet<string>();
					// Year nodes are inserted right after the directly listed dates.
					var yrNodeIdx2 = _MaxOnDates;

					// when more than maximum, leave only Year node hierarchy sorted by date
					while (i < curve.CurveDates.Count)
					{
						var curveDate = curve.CurveDates[i];

						// A year node is opened whenever the year differs from the previous date's
						// year, so grouping relies on the remaining dates being in date order.
						if (yearnId != curveDate.OnDate.Year)
						{
							// Months of the previous year that got no date in this pass are
							// removed. currMonthNode is cleared if it was one of them, so a
							// removed node is not used again.
							if (currYearNode != null)
								foreach (var tn in currYearNode.FindNodes(KeyRefType.CurveMonthSet, false).Where(tn => !existMonths.Contains(tn.Name)))
								{
									if (tn == currMonthNode) currMonthNode = null;
									tn.Remove();
								}

							var yearName = KeyInfo.GetKey(KeyRefType.CurveMonthSet, curve.Id, null, $"Year={curveDate.OnDate.Year}");
							var yearNode = parent.FindNode(yearName, false);

							if (yearNode == null)
								yearNode = parent.Nodes.Insert(yrNodeIdx2, KeyInfo.GetKey(KeyRefType.CurveMonthSet, curve.Id, null, $"Year={curveDate.OnDate.Year}"), curveDate.OnDate.ToString("yyyy"),
									"1238", "1238");

							currYearNode = yearNode;
							// Resetting the month forces a new month node for the first date of
							// the new year, even when its month number matches the previous
							// date's.
							monthnId = 0;
							mntNodeIdx = 0;
							existMonths.Clear();

							yrNodeIdx2++;
							yearnId = curveDate.OnDate.Year;
							existYears.Add(yearName);
						}

						if (monthnId != curveDate.OnDate.Month)
						{
							// Day nodes of the previous month that got no date in this pass are
							// removed before the next month starts.
							if (currMonthNode != null)
								foreach (var tn in currMonthNode.FindNodes(KeyRefType.CurveDate, false).Where(tn => !existDays.Contains(tn.Name)))
									tn.Remove();

							var monthName = KeyInfo.GetKey(KeyRefType.CurveMonthSet, curve.Id, null, $"Year={curveDate.OnDate.Year}&Month={curveDate.OnDate.Month}");
							var monthNode = currYearNode.FindNode(monthName, false);

							if (monthNode == null)
								monthNode = currYearNode.Nodes.Insert(mntNodeIdx, KeyInfo.GetKey(KeyRefType.CurveMonthSet, curve.Id, null, $"Year={curveDate.OnDate.Year}&Month={curveDate.OnDate.Month}"), curveDate.OnDate.ToString("MMMM"),
									"1238", "1238");

							currMonthNode = monthNode;
							dayNodeIdx = 0;
							existDays.Clear();

							mntNodeIdx++;
							monthnId = curveDate.OnDate.Month;
							existMonths.Add(monthName);
						}

						var curveDateName = KeyInfo.GetKey(KeyRefType.CurveDate, curveDate.Id);
						var curveDateNode = currMonthNode.FindNode(curveDateName, false);

						if (curveDateNode == null)
							curveDateNode = currMonthNode.Nodes.Insert(dayNodeIdx, curveDateName, curveDate.OnDate.ToString(_OnDayFormat),
								"1239", "1239");
						else
							curveDateNode.Text = curveDate.OnDate.ToString(_OnDayFormat);

						if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
							RefreshCurveVersions(curveDateNode, curveDate);

						dayNodeIdx++;
						i++;
						existDays.Add(curveDateName);
					}

					// The loop prunes only when the year or month changes, so the last year and
					// last month are pruned here.
					if(currYearNode != null)
						foreach (var tn in currYearNode.FindNodes(KeyRefType.CurveMonthSet, false).Where(tn => !existMonths.Contains(tn.Name)))
						{
							if (tn == currMonthNode) currMonthNode = null;
							tn.Remove();
						}

					if(currMonthNode != null)
						foreach (var tn in currMonthNode.FindNodes(KeyRefType.CurveDate, false).Where(tn => !existDays.Contains(tn.Name)))
							tn.Remove();

					// Removes year nodes for years that no longer hold any date beyond the limit.
					foreach (var tn in parent.FindNodes(KeyRefType.CurveMonthSet, false).Where(tn => !existYears.Contains(tn.Name)))
						tn.Remove();
				}
				else
				{
					// No date goes beyond the limit, so no Year nodes should remain.
					foreach (var tn in parent.FindNodes(KeyRefType.CurveMonthSet, false))
						tn.Remove();
				}
			}
			else
			{
				// i gives each date node its index, which keeps the tree in curve.CurveDates
				// order.
				int i = 0;
				
				foreach (var curveDate in curve.CurveDates)
				{
					var curveDateName = KeyInfo.GetKey(KeyRefType.CurveDate, curveDate.Id);
					var curveDateNode = parent.FindNode(curveDateName, false);

					if (curveDateNode == null)
						curveDateNode = parent.Nodes.Insert(i, curveDateName,
							curveDate.OnDate.ToString(_OnDateFormat),
							"1239", "1239");
					else
						curveDateNode.Text = curveDate.OnDate.ToString(_OnDateFormat);

					if (_Options.HasFlag(IdeModelOption.ShowCurveVersions))
						RefreshCurveVersions(curveDateNode, curveDate);

					i++;
				}

				// remove eliminated curve dates
				foreach (var tn in parent.FindNodes(KeyRefType.CurveDate, false).Where(tn => !curve.CurveDates.Contains(KeyInfo.GetId(tn.Name))))
					tn.Remove();

				// Removes Year and Month groups left from the categorized layout, together with
				// the dates under them.
				foreach (var tn in parent.FindNodes(KeyRefType.CurveMonthSet, false))
					tn.Remove();
			}
		}

		/// <summary>
		/// Reconciles the version nodes under a curve date node. Each version is inserted at its
		/// list index, and the version whose name matches curveDate.DefaultVersion, ignoring case,
		/// gets the default status.
		/// </summary>
		private void RefreshCurveVersions(TreeNode parent, CurveDate curveDate)
		{
			if (!_Options.HasFlag(IdeModelOption.ShowCurveVersions)) return;

			for (int j = 0; j < curveDate.Versions.Count; j++)
			{
				var version = curveDate.Versions[j];
				var versionName = KeyInfo.GetKey(KeyRefType.CurveVersion, version.Id);
				var versionNode = parent.FindNode(versionName, false);

				if (versionNode == null)
					versionNode = parent.Nodes.Insert(j, versionName, version.Name);
				else
					versionNode.Text = version.Name;

				SetVersionStatus(versionNode, version, string.Compare(version.Name, curveDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
			}
			
			// remove any deleted versions
			foreach (TreeNode tn in parent.FindNodes(KeyRefType.CurveVersion, false).Where(tn => !curveDate.Versions.Contains(KeyInfo.GetId(tn.Name))))
				tn.Remove();
		}

		private void RefreshCurveTenors(TreeNode parent, Curve curve)
		{
			// Searches direct children only, where RefreshCurves creates this node.
			var tenorSet = parent.FindNode(KeyInfo.GetKey(KeyRefType.CurveTenorSet, curve.Id), false);

			if (tenorSet == null) return;

			// A non-null NextNode means other children come after Tenors, such as a newly inserted
			// date node. The same node object is moved, so its tenor children stay with it.
			if (tenorSet.NextNode != null)
			{
				tenorSet.Remove();
				parent.Nodes.Add(tenorSet); // Ensure Tenors always last in list
			}
			
			// New tenors are appended, so existing tenor nodes keep their place.
			foreach (var tenor in curve.Tenors)
			{
				var tenorName = KeyInfo.GetKey(KeyRefType.Tenor, tenor.Id);
				var tenorNode = tenorSet.FindNode(tenorName, false);
			
				if (tenorNode == null)
					tenorNode = tenorSet.Nodes.Add(tenorName, tenor.Name,
						"1242", "1242");
				else
					tenorNode.Text = tenor.Name;

				if (_Options.HasFlag(IdeModelOption.ShowTenorVersions))
					RefreshCurveTenorVersions(tenorNode, tenor);
			}

			// remove eliminated tenors
			foreach (var tn in tenorSet.FindNodes(KeyRefType.Tenor, false).Where(tn => !curve.Tenors.Contains(KeyInfo.GetId(tn.Name))))
				tn.Remove();
		}
		
		/// <summary>
		/// Same reconcile as RefreshCurveVersions, applied to a tenor's versions and its
		/// DefaultVersion.
		/// </summary>
		private void RefreshCurveTenorVersions(TreeNode parent, Tenor tenor)
		{
			if (!_Options.HasFlag(IdeModelOption.ShowTenorVersions)) return;

			for (int j = 0; j < tenor.Versions.Count; j++)
			{
				var version = tenor.Versions[j];
				var versionName = KeyInfo.GetKey(KeyRefType.TenorVersion, version.Id);
				var versionNode = parent.FindNode(versionName, false);

				if (versionNode == null)
					versionNode = parent.Nodes.Insert(j, versionName, version.Name);
				else
					versionNode.Text = version.Name;
				SetVersionStatus(versionNode, version, string.Compare(version.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
			}
			
			// remove any deleted versions
			foreach (TreeNode tn in parent.FindNodes(KeyRefType.TenorVersion, false).Where(tn => !tenor.Versions.Contains(KeyInfo.GetId(tn.Name))))
				tn.Remove();
		}
		#endregion

		#region Events
		/// <summary>
		/// Applies one tenor version change to the tree. Nodes are searched recursively across all
		/// models under ModelsNode.
		/// </summary>
		private void Data_OnTenorVersion(object sender, ExecutionEventArgs e)
		{
			if (!_Options.HasFlag(IdeModelOption.ShowTenorVersions)) return;
			if (!(e.Item is TenorVersion version)) return;

			// Any exception raised while updating the tree is caught and discarded, so the handler
			// never throws back to the event raiser.
			try
			{
				switch (e.Method)
				{
					case ExecutionMethod.Created:
					{
						// If either the tenor node or the tenor cannot be found, the event is
						// dropped.
						var tenorNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Tenor, version.TenorId), true);
						var tenor = FindTenor(version.TenorId);

						if (tenorNode == null || tenor == null) return;

						// The default status of each existing sibling is recomputed against the
						// tenor's current DefaultVersion before the new node is added. A version
						// that FindTenorVersion cannot resolve is compared through an empty
						// TenorVersion.
						foreach (TreeNode versionNode in tenorNode.FindNodes(KeyRefType.TenorVersion, false))
						{
							var otherVersion = FindTenorVersion(KeyInfo.GetId(versionNode.Name)) ?? new TenorVersion();
							
							SetVersionStatus(versionNode, otherVersion,
								string.Compare(otherVersion.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
						}

						SetVersionStatus(tenorNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.TenorVersion, version.Id), version.Name), version,
							string.Compare(version.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
					}
						break;
					
					case ExecutionMethod.Updated:
					{
						var versionNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.TenorVersion, version.Id), true);
						var tenor = FindTenor(version.TenorId);

						if (versionNode == null || tenor == null) return;

						// After the rename, every sibling's status is recomputed, because the
						// renamed version may now match DefaultVersion or stop matching it.
						versionNode.Text = version.Name;

						foreach (TreeNode node in versionNode.Parent.FindNodes(KeyRefType.TenorVersion, false))
						{
							var otherVersion = FindTenorVersion(KeyInfo.GetId(node.Name)) ?? new TenorVersion();
							
							SetVersionStatus(node, otherVersion,
								string.Compare(otherVersion.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
						}
					}
						break;
					
					case ExecutionMethod.Deleted:
						// A node that cannot be found is ignored.
						ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.TenorVersion, version.Id), true)?.Remove();
						break;
				}
			}
			catch
			{
				// ignored
			}
		}

		/// <summary>
		/// Same flow as Data_OnTenorVersion, applied to curve versions under curve date nodes, with
		/// the default taken from the curve date's DefaultVersion.
		/// </summary>
		private void Data_OnCurveVersion(object sender, ExecutionEventArgs e)
		{
			if (!_Options.HasFlag(IdeModelOption.ShowCurveVersions)) return;
			if (!(e.Item is CurveVersion version)) return;

			try
			{
				switch (e.Method)
				{
					case ExecutionMethod.Created:
					{
						var curveDateNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.CurveDate, version.CurveDateId), true);
						var curveDate = FindCurveDate(version.CurveDateId);
						
						if(curveDateNode == null || curveDate == null) return;
						
						foreach (TreeNode versionNode in curveDateNode.FindNodes(KeyRefType.CurveVersion, false))
						{
							var otherVersion = FindCurveVersion(KeyInfo.GetId(versionNode.Name)) ?? new CurveVersion();

							SetVersionStatus(versionNode, otherVersion,
								string.Compare(otherVersion.Name, curveDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
						}

						// The new version node is appended last, whereas RefreshCurveVersions
						// places each version at its list index.
						SetVersionStatus(curveDateNode.Nodes.Add(KeyInfo.GetKey(KeyRefType.CurveVersion, version.Id), version.Name), version,
							string.Compare(version.Name, curveDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
					}
						break;
					
					case ExecutionMethod.Updated:
					{
						var versionNode = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.CurveVersion, version.Id), true);
						var curveDate = FindCurveDate(version.CurveDateId);

						if (versionNode == null || curveDate == null) return;
						
						versionNode.Text = version.Name;

						foreach (TreeNode node in versionNode.Parent.FindNodes(KeyRefType.CurveVersion, false))
						{
							var otherVersion = FindCurveVersion(KeyInfo.GetId(node.Name)) ?? new CurveVersion();
							
							SetVersionStatus(node, otherVersion,
								string.Compare(otherVersion.Name, curveDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
						}
					}
						break;
					
					case ExecutionMethod.Deleted:
						ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.CurveVersion, version.Id), true)?.Remove();
						break;
				}
			}
			catch
			{
				// ignored
			}
		}
		#endregion
	}
}
