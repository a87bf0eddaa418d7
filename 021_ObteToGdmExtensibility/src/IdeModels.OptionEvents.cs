/*
 * Keeps a WinForms tree of options in step with the option data model. Each node is named by a
 * KeyInfo key made of a KeyRefType and an id, so every refresh looks a node up by key. It updates
 * the node's text when found, inserts it when missing, and then removes nodes whose ids are no
 * longer in the data. The RefreshOption* methods rebuild a subtree in full. The Data_On* handlers
 * patch single nodes when an item is created, updated or deleted, and they re-mark which version
 * is the default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Extensibility {
    public partial class IdeModels : Models {
        /// <summary>
        /// With CategorizeOnDates set, the first _MaxOnDates dates are listed flat and the rest are
        /// grouped into year nodes, then month nodes, then day nodes. Otherwise every date is
        /// listed flat and any leftover year or month nodes are removed.
        /// </summary>
        void RefreshOptionDates(TreeNode parent, Option option) {
			if(_Options.HasFlag(IdeModelOption.CategorizeOnDates)) {
				HashSet<int> onDateIds = new HashSet<int>();
				int c;
				// Inserting at index c gives a new node its list position, but existing nodes keep
				// their place. c is still read after the loop to know where the grouped dates
				// begin.
				for(c = 0; c < _MaxOnDates && c < option.OptionDates.Count; c++) {
					var optionDate = option.OptionDates[c];
					var key = KeyInfo.GetKey(KeyRefType.OptionDate, optionDate.Id);
					var node = parent.FindNode(key);
					if(node == null)
						node = parent.Nodes.Insert(c, key, optionDate.OnDate.ToString(_OnDateFormat), "1283", "1283");
					else
						node.Text = optionDate.OnDate.ToString(_OnDateFormat);
					if(_Options.HasFlag(IdeModelOption.ShowOptionVersions))
						RefreshOptionVersions(node, optionDate);
					onDateIds.Add(optionDate.Id);
				}
				// Only ids collected by the loop above survive, so flat dates that moved into a
				// group, or were deleted, lose their flat node here.
				foreach(var tn in parent.FindNodes(KeyRefType.OptionDate).Where(tn => !onDateIds.Contains(KeyInfo.GetId(tn.Name))))
					tn.Remove();
				// Example: with _MaxOnDates = 3 and 7 dates, c is 3 here, and dates 3 to 6 go into
				// year and month groups.
				if(c < option.OptionDates.Count) {
					HashSet<string> yearKeys = new HashSet<string>();
					HashSet<string> monthKeys = new HashSet<string>();
					TreeNode yearNode = null;
					TreeNode monthNode = null;
					int year = 0;
					int month = 0;
					int monthP = 0;
					int dayP = 0;
					HashSet<string> dayKeys = new HashSet<string>();
					// Year nodes are inserted after the flat dates, starting at index _MaxOnDates,
					// and ii moves forward once per new year.
					int ii = _MaxOnDates;
					while(c < option.OptionDates.Count) {
						var od = option.OptionDates[c];
						// Groups are formed each time the year or month changes from the previous
						// date. Dates of one year and month must therefore be consecutive to land
						// in one group.
						if(year != od.OnDate.Year) {
							// Before moving on, months of the previous year that were not seen in
							// this pass are removed. monthNode is cleared if it is removed, so the
							// later day cleanup does not use a detached node.
							if(yearNode != null) {
								foreach(var tn in yearNode.FindNodes(KeyRefType.OptionDateMonth).Where(tn => !monthKeys.Contains(tn.Name))) {
									if(tn == monthNode)
										monthNode = null;
									tn.Remove();
								}
							}
							// Year and month nodes share the OptionDateMonth type and the option
							// id. They differ only in the extra string, for example "Year=2024"
							// versus "Year=2024&Month=3".
							var key = KeyInfo.GetKey(KeyRefType.OptionDateMonth, option.Id, null, string.Format("Year={0}", od.OnDate.Year));
							var node = parent.FindNode(key);
							if(node == null)
								node = parent.Nodes.Insert(ii, key, od.OnDate.ToString("yyyy"), "1282", "1282");
							yearNode = node;
							// month is reset so that the month branch below always runs for a new
							// year. Example: Dec 2023 followed by Dec 2024 still gets a new month
							// node under 2024.
							month = 0;
							monthP = 0;
							monthKeys.Clear();
							ii++;
							year = od.OnDate.Year;
							yearKeys.Add(key);
						}
						// When the month changes, day nodes of the previous month that were not
						// seen in this pass are removed, and day positions restart at 0.
						if(month != od.OnDate.Month) {
							if(monthNode != null) {
								foreach(var tn in monthNode.FindNodes(KeyRefType.OptionDate).Where(tn => !dayKeys.Contains(tn.Name)))
									tn.Remove();
							}
							var key = KeyInfo.GetKey(KeyRefType.OptionDateMonth, option.Id, null, string.Format("Year={0}&Month={1}", od.OnDate.Year, od.OnDate.Month));
							var node = yearNode.FindNode(key);
							if(node == null)
								node = yearNode.Nodes.Insert(monthP, key, od.OnDate.ToString("MMMM"), "1282", "1282");
							monthNode = node;
							dayP = 0;
							dayKeys.Clear();
							monthP++;
							month = od.OnDate.Month;
							monthKeys.Add(key);
						}
						var dayKey = KeyInfo.GetKey(KeyRefType.OptionDate, od.Id);
						var dayNode = monthNode.FindNode(dayKey);
						if(dayNode == null)
							dayNode = monthNode.Nodes.Insert(dayP, dayKey, od.OnDate.ToString(_OnDayFormat), "1283", "1283");
						else
							dayNode.Text = od.OnDate.ToString(_OnDayFormat);
						if(_Options.HasFlag(IdeModelOption.ShowOptionVersions))
							RefreshOptionVersions(dayNode, od);
						dayP++;
						c++;
						dayKeys.Add(dayKey);
					}
					// After the loop, the last year and the last month have not been through the
					// change-driven cleanup yet, so their stale children are removed here.
					if(yearNode != null) {
						foreach(var tn in yearNode.FindNodes(KeyRefType.OptionDateMonth).Where(tn => !monthKeys.Contains(tn.Name))) {
							if(tn == monthNode)
								monthNode = null;
							tn.Remove();
						}
					}
					if(monthNode != null) {
						foreach(var tn in monthNode.FindNodes(KeyRefType.OptionDate).Where(tn => !dayKeys.Contains(tn.Name)))
							tn.Remove();
					}
					// Drops year nodes for years no longer present among the grouped dates.
					foreach(var tn in parent.FindNodes(KeyRefType.OptionDateMonth).Where(tn => !yearKeys.Contains(tn.Name)))
						tn.Remove();
				} else {
					// All dates fit within _MaxOnDates, so any year and month groups from an
					// earlier refresh are removed.
					foreach(var tn in parent.FindNodes(KeyRefType.OptionDateMonth))
						tn.Remove();
					return;
				}
			} else {
				// Flat mode places each date at its index in OptionDates.
				int c = 0;
				foreach(var od in option.OptionDates) {
					var key = KeyInfo.GetKey(KeyRefType.OptionDate, od.Id);
					var node = parent.FindNode(key);
					if(node == null)
						node = parent.Nodes.Insert(c, key, od.OnDate.ToString(_OnDateFormat), "1283", "1283");
					else
						node.Text = od.OnDate.ToString(_OnDateFormat);
					if(_Options.HasFlag(IdeModelOption.ShowOptionVersions))
						RefreshOptionVersions(node, od);
					c++;
				}
				foreach(var tn in parent.FindNodes(KeyRefType.OptionDate).Where(tn => !option.OptionDates.Contains(KeyInfo.GetId(tn.Name))))
					tn.Remove();
				// Clears grouping nodes left over if CategorizeOnDates was turned off since the
				// last refresh.
				foreach(var tn in parent.FindNodes(KeyRefType.OptionDateMonth))
					tn.Remove();
			}
		}
		/// <summary>
		/// Mirrors the date's versions under its node. Each version is marked as the default when
		/// its name equals DefaultVersion, ignoring case.
		/// </summary>
		void RefreshOptionVersions(TreeNode parent, OptionDate optionDate) {
			for(int c = 0; c < optionDate.Versions.Count; c++) {
				var version = optionDate.Versions[c];
				var key = KeyInfo.GetKey(KeyRefType.OptionVersion, version.Id);
				var node = parent.FindNode(key);
				if(node == null) {
					node = parent.Nodes.Insert(c, key, version.Name);
				} else {
					node.Text = version.Name;
				}
				SetVersionStatus(node, version, string.Compare(version.Name, optionDate.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
			}
			foreach(var tn in parent.FindNodes(KeyRefType.OptionVersion).Where(tn => !optionDate.Versions.Contains(KeyInfo.GetId(tn.Name))))
				tn.Remove();
		}
		/// <summary>
		/// Does nothing unless the option node already has a tenors child. That child is moved to
		/// the end of the option's children, and then its tenor nodes are synced.
		/// </summary>
		void RefreshOptionTenors(TreeNode parent, Option option) {
			var tenorsNode = parent.FindNode(KeyInfo.GetKey(KeyRefType.OptionTenors, option.Id));
			if(tenorsNode == null)
				return;
			// Removing and re-adding the node appends it, so it always ends up as the option
			// node's last child.
			if(tenorsNode.NextNode != null) {
				tenorsNode.Remove();
				parent.Nodes.Add(tenorsNode);
			}
			foreach(var tenor in option.Tenors) {
				var key = KeyInfo.GetKey(KeyRefType.OptionTenor, tenor.Id);
				var node = tenorsNode.FindNode(key);
				if(node == null) {
					// New tenor nodes are appended rather than inserted by index, so their order
					// follows creation, not list position.
					node = tenorsNode.Nodes.Add(key, tenor.Name, "1289", "1289");
				} else {
					node.Text = tenor.Name;
				}
				if(_Options.HasFlag(IdeModelOption.ShowOptionTenorVersions))
					RefreshOptionTenorVersions(node, tenor);
			}
			foreach(var tn in tenorsNode.FindNodes(KeyRefType.OptionTenor).Where(tn => !option.Tenors.Contains(KeyInfo.GetId(tn.Name))))
				tn.Remove();
		}
		/// <summary>
		/// Same sync as RefreshOptionVersions, but for a tenor's versions against the tenor's
		/// DefaultVersion.
		/// </summary>
		void RefreshOptionTenorVersions(TreeNode parent, OptionTenor tenor) {
			for(int c = 0; c < tenor.Versions.Count; c++) {
				var version = tenor.Versions[c];
				var key = KeyInfo.GetKey(KeyRefType.OptionTenorVersion, version.Id);
				var node = parent.FindNode(key);
				if(node == null) {
					node = parent.Nodes.Insert(c, key, version.Name);
				} else {
					node.Text = version.Name;
				}
				SetVersionStatus(node, version, string.Compare(version.Name, tenor.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
			}
			foreach(var tn in parent.FindNodes(KeyRefType.OptionTenorVersion).Where(tn => !tenor.Versions.Contains(KeyInfo.GetId(tn.Name))))
				tn.Remove();
		}

		/// <summary>
		/// Applies one tenor-version change to the tree. It runs only when tenor versions are shown
		/// and the event item is an OptionTenorVersion.
		/// </summary>
		private void Data_OnOptionTenorVersion(object sender, ExecutionEventArgs e) {
			OptionTenorVersion oav;
			if(!_Options.HasFlag(IdeModelOption.ShowOptionTenorVersions) || (oav = e.Item as OptionTenorVersion) == null)
				return;
			try {
				switch(e.Method) {
					case ExecutionMethod.Created:
						var otn = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionTenor, oav.TenorId), true);
						var ot = FindOptionTenor(oav.TenorId);
						if(otn != null && ot != null) {
							// The sibling versions are re-marked before the new node is added,
							// since their default status is recomputed against the tenor's current
							// DefaultVersion. A node whose version is not found is compared using
							// a new OptionTenorVersion instead.
							foreach(var node in otn.FindNodes(KeyRefType.OptionTenorVersion, false)) {
								var oav2 = FindOptionTenorVersion(KeyInfo.GetId(node.Name)) ?? new OptionTenorVersion();
								SetVersionStatus(node, oav2, string.Compare(oav2.Name, ot.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
							}
							SetVersionStatus(otn.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionTenorVersion, oav.Id), oav.Name), oav, string.Compare(oav.Name, ot.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
						}
						break;
					case ExecutionMethod.Updated:
						// A rename can change which sibling matches DefaultVersion, so the whole
						// sibling set under the node's parent is re-marked.
						var n = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionTenorVersion, oav.Id), true);
						var t = FindOptionTenor(oav.TenorId);
						if(n != null && t != null) {
							n.Text = oav.Name;
							foreach(var node in n.Parent.FindNodes(KeyRefType.OptionTenorVersion, false)) {
								var oav2 = FindOptionTenorVersion(KeyInfo.GetId(node.Name)) ?? new OptionTenorVersion();
								SetVersionStatus(node, oav2, string.Compare(oav2.Name, t.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
							}
						}
						break;
					case ExecutionMethod.Deleted:
						var n2 = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionTenorVersion, oav.Id), true);
						if(n2 != null)
							n2.Remove();
						break;
				}
			} catch { }
		}

		/// <summary>
		/// Same create, update and delete handling as the tenor-version handler, but for versions
		/// under an option date, gated on ShowOptionVersions.
		/// </summary>
		private void Data_OnOptionVersion(object sender, ExecutionEventArgs e) {
			OptionVersion oav;
			if(!_Options.HasFlag(IdeModelOption.ShowOptionVersions) || (oav = e.Item as OptionVersion) == null)
				return;
			try {
				switch(e.Method) {
					case ExecutionMethod.Created:
						var odn = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionDate, oav.OptionDateId), true);
						var od = FindOptionDate(oav.OptionDateId);
						if(odn != null && od != null) {
							foreach(var node in odn.FindNodes(KeyRefType.OptionVersion, false)) {
								var oav2 = FindOptionVersion(KeyInfo.GetId(node.Name)) ?? new OptionVersion();
								SetVersionStatus(node, oav2, string.Compare(oav2.Name, od.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
							}
							SetVersionStatus(odn.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionVersion, oav.Id), oav.Name), oav, string.Compare(oav.Name, od.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
						}
						break;
					case ExecutionMethod.Updated:
						var n = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionVersion, oav.Id), true);
						var o = FindOptionDate(oav.OptionDateId);
						if(n != null && o != null) {
							n.Text = oav.Name;
							foreach(var node in n.Parent.FindNodes(KeyRefType.OptionVersion, false)) {
								var oav2 = FindOptionVersion(KeyInfo.GetId(node.Name)) ?? new OptionVersion();
								SetVersionStatus(node, oav2, string.Compare(oav2.Name, o.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
							}
						}
						break;
					case ExecutionMethod.Deleted:
						var n2 = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionVersion, oav.Id), true);
						if(n2 != null)
							n2.Remove();
						break;
				}
			} catch { }
		}
		/// <summary>
		/// Adds, renames or removes a tenor node. Creation only happens when the option node and
		/// its tenors child are both found.
		/// </summary>
		private void Data_OnOptionTenor(object sender, ExecutionEventArgs e) {
			OptionTenor ot;
			if((ot = e.Item as OptionTenor) == null)
				return;
			try {
				switch(e.Method) {
					case ExecutionMethod.Created:
						var on = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.Option, ot.OptionId), true);
						var tn = on?.FindNode(KeyInfo.GetKey(KeyRefType.OptionTenors, ot.OptionId));
						if(tn == null)
							break;
						tn.Nodes.Add(KeyInfo.GetKey(KeyRefType.OptionTenor, ot.Id), ot.Name, "1289", "1289");
						break;
					case ExecutionMethod.Updated:
						var otn = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionTenor, ot.Id), true);
						if(otn != null) {
							otn.Text = ot.Name;
                            // The tenor holds DefaultVersion, so an update to the tenor re-marks
                            // its version nodes when they are shown.
                            if (_Options.HasFlag(IdeModelOption.ShowOptionTenorVersions)) {
                                foreach (var node in otn.FindNodes(KeyRefType.OptionTenorVersion, false)) {
                                    var oav = FindOptionTenorVersion(KeyInfo.GetId(node.Name)) ?? new OptionTenorVersion();
                                    SetVersionStatus(node, oav, string.Compare(oav.Name, ot.DefaultVersion, StringComparison.OrdinalIgnoreCase) == 0);
                                }
                            }
                        }
						break;
					case ExecutionMethod.Deleted:
						var n = ModelsNode.FindNode(KeyInfo.GetKey(KeyRefType.OptionTenor, ot.Id), true);
						if(n != null)
							n.Remove();
						break;
				}
			} catch { }
		}
	}
}
