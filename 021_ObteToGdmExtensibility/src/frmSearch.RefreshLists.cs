/*
 * Keeps the tvFolders tree in step with freshly reloaded lists of groups, categories, data
 * suppliers, data packages, formulas, template views and templates. Each Refresh method finds its
 * root folder node by a key from KeyInfo.GetKey, resets the cached data, then reconciles the
 * children. Under an expanded node it updates or adds matching children and drops stale ones. A
 * collapsed node is cleared and given a partial node, and a node that is already partial is left
 * as it is. Keys carry a ref type with an id and code, which GetId and GetCode read back from
 * TreeNode.Name when matching. Further helpers flatten template and group hierarchies into lists
 * and build a one-root tree for a quick template search.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Types;
using ObteTo.Gdm.UI;
namespace ObteTo.Gdm.Extensibility
{
	internal partial class frmSearch : Form, IAppExt, IApp, IGdmAPI, IGdmBaseAPI
	{
		/// <summary>
		/// Reconciles the child nodes of parentNode with groups, recursing only into branches the
		/// user has open. A dynamic group gets image 714 and any other group gets 702; for an
		/// existing node both the name and the image are rewritten, because either may have
		/// changed. A new node gets a partial child only when the group has children, so childless
		/// groups show no expander.
		/// </summary>
		private void RefreshGroups(Groups groups, TreeNode parentNode, KeyRefType refType)
		{
			foreach (var g in groups)
			{
				var key = KeyInfo.GetKey(refType, g.Id, g.Code);
				
				var tn = parentNode.FindNode(key);
				
				if (tn != null)
				{
					tn.Text = g.Name;
					
					if (g.IsDynamic)
					{
						tn.ImageKey = "714";
						tn.SelectedImageKey = "714";
					}
					else
					{
						tn.ImageKey = "702";
						tn.SelectedImageKey = "702";
					}
					
					if (g.ChildGroups.Count > 0)
					{
						// A partial node has no real children yet, so there is nothing below it to
						// reconcile.
						if (!tn.IsPartialNode())
						{
							if (tn.IsExpanded)
							{
								RefreshGroups(g.ChildGroups, tn, refType);
							}
							else
							{
								tn.Nodes.Clear();
								
								tn.AddPartialNode();
							}
						}
					}
					else
					{
						// The group has lost all its children, so any loaded children or partial
						// node are removed.
						tn.Nodes.Clear();
					}
				}
				else
				{
					var n = g.IsDynamic ? parentNode.Nodes.Add(key, g.Name, "714", "714"):
						parentNode.Nodes.Add(key, g.Name, "702", "702");
					
					if (g.ChildGroups.Count > 0) n.AddPartialNode();
				}
			}
			
			// Matching counts are taken as meaning no stale nodes remain. For example, with 3
			// groups and 4 child nodes, removal runs until the count is back to 3.
			if (parentNode.Nodes.Count == groups.Count) return;
			
			// Stale nodes are found by the id stored in their key, not by their text, so renamed
			// groups keep their nodes.
			foreach (var tn in parentNode.FindNodes(refType, false).Where(tn => !groups.Contains(KeyInfo.GetId(tn.Name))))
			{
				tn.Remove();
				
				if (parentNode.Nodes.Count == groups.Count) break;
			}
		}

		/// <summary>
		/// Refreshes the flat category list under the Categories root. Existing category nodes keep
		/// their text: only missing ones are added, and stale ones are matched by code rather than
		/// id.
		/// </summary>
		private void RefreshCategories()
		{
			var node = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Categories));
			
			if (node == null) return;
			
			// Reset comes before reading Data.Categories so that the list read on the next line
			// reflects current data.
			Data.ResetQuickLists(QuickType.Categories);
			
			var lst = Data.Categories;
			
			if (lst.Count > 0)
			{
				if (node.IsPartialNode()) return;
		
				if (node.IsExpanded)
				{
					foreach (var c in lst)
					{
						var key = KeyInfo.GetKey(KeyRefType.Category, c.Code);
						
						if (node.FindNode(key) == null)
						{
							node.Nodes.Add(key, c.DisplayName, "1120", "1120");
						}
					}
					
					if (node.Nodes.Count == lst.Count) return;
					
					foreach (var tn in node.FindNodes(KeyRefType.Category, false).Where(tn => !lst.Contains(KeyInfo.GetCode(tn.Name))))
					{
						tn.Remove();
						
						if (node.Nodes.Count == lst.Count) break;
					}
				}
				else
				{
					node.Nodes.Clear();
					
					node.AddPartialNode();
				}
			}
			else
			{
				// An empty list clears the root without adding a partial node, so the folder shows
				// as having no children.
				node.Nodes.Clear();
			}
		}

		/// <summary>
		/// Refreshes three levels: data suppliers (image 1146), their contents (1119, keyed as
		/// Categories) and each content's sets (1120, keyed as Category). Only suppliers with sets
		/// and contents whose HasSets is true are added, so empty branches stay hidden.
		/// </summary>
		private void RefreshSuppliers()
		{
			var node = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.DataSuppliers), true);
			
			if (node == null) return;
			
			Data.ResetTypes(MetaType.DataSuppliers);
			
			var ps = Types.DataSuppliers;
			
			// A supplier list where no entry has sets is handled like an empty list and clears the
			// root.
			if (ps.Count > 0 && ps.HasSets())
			{
				if (node.IsPartialNode()) return;
		
				if (node.IsExpanded)
				{
					foreach (var p in ps.Where(p => p.HasSets()))
					{
						var key = KeyInfo.GetKey(KeyRefType.DataSupplier, p.Id, p.Code);
						
						TreeNode n;
						
						var tn = node.FindNode(key);
						
						if (tn != null)
						{
							tn.Text = p.Name;
							
							if (!tn.IsPartialNode())
							{
								if (tn.IsExpanded)
								{
									foreach (var dc in p.Contents.Where(c => c.HasSets))
									{
										key = KeyInfo.GetKey(KeyRefType.Categories, dc.Id, dc.Code);
									
										var cn = tn.FindNode(key);
									
										if (cn != null)
										{
											cn.Text = dc.Name;
											
											if (!cn.IsPartialNode())
											{
												if (cn.IsExpanded)
												{
													foreach (var s in dc.Sets)
													{
														key = KeyInfo.GetKey(KeyRefType.Category, s.Id, s.Code);
													
														var sn = cn.FindNode(key);
													
														if (sn != null)
														{
															sn.Text = s.Name;
														}
														else
														{
															cn.Nodes.Add(key, s.Name, "1120", "1120");
														}
													}
													
													// remove any nodes which do NOT exist in group
													
													if (cn.Nodes.Count != dc.Sets.Count)
													{
														foreach (var cn1 in cn.FindNodes(KeyRefType.Category, false).Where(x => !dc.Sets.Contains(KeyInfo.GetId(x.Name))))
														{
															cn1.Remove();
															
															if (cn.Nodes.Count == dc.Sets.Count) break;
														}
													}
												}
												else
												{
													cn.Nodes.Clear();
													
													cn.AddPartialNode();
												}
											}
										}
										else
										{
											// A new content node starts partial, so its sets are
											// not loaded until later.
											cn = tn.Nodes.Add(key, dc.Name, "1119", "1119");
											
											cn.AddPartialNode();
										}
									}
									
									// This count includes contents without sets, which are never
									// shown, so the comparison can differ even when the tree is
									// correct; the loop then removes only nodes whose content is
									// missing or has no sets.
									if (tn.Nodes.Count != p.Contents.Count)
									{
										foreach (var cn in tn.FindNodes(KeyRefType.Categories, false))
										{
											var dc = p.Contents.Find(KeyInfo.GetId(cn.Name));
											
											if (dc == null || !dc.HasSets)
											{
												cn.Remove();
												
												if (tn.Nodes.Count == p.Contents.Count) break;
											}
										}
									}
								}
								else
								{
									tn.Nodes.Clear();
									
									tn.AddPartialNode();
								}
							}
						}
						else
						{
							n = node.Nodes.Add(key, p.Name, "1146", "1146");
							
							n.AddPartialNode();
						}
					}
					
					if (node.Nodes.Count == ps.Count) return;
					
					// A supplier node is removed when its id is no longer found or the supplier
					// has no sets; the null-coalescing false makes a missing supplier count as
					// removable.
					foreach (var tn in node.FindNodes(KeyRefType.DataSupplier, false).Where(tn => !(ps.Find(KeyInfo.GetId(tn.Name))?.HasSets() ?? false)))
					{
						tn.Remove();
						
						if (node.Nodes.Count == ps.Count) break;
					}
				}
				else
				{
					node.Nodes.Clear();
					
					node.AddPartialNode();
				}
			}
			else
			{
				node.Nodes.Clear();
			}
		}

		/// <summary>
		/// Refreshes data packages in three levels: package (image 1149), commodity schema (920)
		/// and item (1120), with the list converted by ToCommodities. These items use Name as the
		/// key code and Value as the display text. Only packages with children are added or updated
		/// here.
		/// </summary>
		private void RefreshPackages()
		{
			var node = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.DataPackages), true);
			
			if (node == null) return;
			
			Data.ResetTypes(MetaType.DataPackages);
			
			var ps = Types.DataPackages.ToCommodities();
			
			if (ps.Count > 0)
			{
				if (node.IsPartialNode()) return;
		
				if (node.IsExpanded)
				{
					foreach (var p in ps.Where(p => p.HasChildren))
					{
						var key = KeyInfo.GetKey(KeyRefType.DataPackage, p.Id, p.Name);
						
						TreeNode n;
						
						var tn = node.FindNode(key);
						
						if (tn != null)
						{
							tn.Text = p.Value;
							
							if (!tn.IsPartialNode())
							{
								if (tn.IsExpanded)
								{
									foreach (var cp in p.ChildItems)
									{
										key = KeyInfo.GetKey(KeyRefType.DataCommoditySchema, cp.Id, cp.Name);
										
										var cpn = tn.FindNode(key);
										
										if (cpn != null)
										{
											cpn.Text = cp.Value;
											
											if (!cpn.IsPartialNode())
											{
												if (cpn.IsExpanded)
												{
													foreach (var s in cp.ChildItems)
													{
														key = KeyInfo.GetKey(KeyRefType.NodeItem, s.Id, s.Name);
													
														var sn = cpn.FindNode(key);
													
														if (sn != null)
														{
															sn.Text = s.Value;
														}
														else
														{
															cpn.Nodes.Add(KeyInfo.GetKey(KeyRefType.NodeItem, s.Id, s.Name), s.Value, "1120", "1120");
														}
													}
													
													// remove any nodes which do NOT exist in group
													
													if (cpn.Nodes.Count != cp.ChildItems.Count)
													{
														foreach (var cpn1 in cpn.FindNodes(KeyRefType.NodeItem, false))
														{
															if (cp.ChildItems.Find(KeyInfo.GetId(cpn1.Name)) == null)
															{
																cpn1.Remove();
															
																if (cpn.Nodes.Count == cp.ChildItems.Count) break;
															}
														}
													}
												}
												else
												{
													cpn.Nodes.Clear();
													
													cpn.AddPartialNode();
												}
											}
										}
										else
										{
											cpn = tn.Nodes.Add(KeyInfo.GetKey(KeyRefType.DataCommoditySchema, cp.Id, cp.Name), cp.Value, "920", "920");
											
											cpn.AddPartialNode();
										}
									}
									
									if (tn.Nodes.Count != p.ChildItems.Count)
									{
										foreach (var cpn in tn.FindNodes(KeyRefType.DataCommoditySchema, false))
										{
											if (p.ChildItems.Find(KeyInfo.GetId(cpn.Name)) == null)
											{
												cpn.Remove();
												
												if (tn.Nodes.Count == p.ChildItems.Count) break;
											}
										}
									}
								}
								else
								{
									tn.Nodes.Clear();
									
									tn.AddPartialNode();
								}
							}
						}
						else
						{
							n = node.Nodes.Add(key, p.Value, "1149", "1149");
							
							n.AddPartialNode();
						}
					}
					
					if (node.Nodes.Count == ps.Count) return;
					
					// Unlike the supplier case, a package node stays as long as its id is still
					// present, even if it has no children.
					foreach (var tn in node.FindNodes(KeyRefType.DataPackage, false).Where(tn => ps.Find(KeyInfo.GetId(tn.Name)) == null))
					{
						tn.Remove();
						
						if (node.Nodes.Count == ps.Count) break;
					}
				}
				else
				{
					node.Nodes.Clear();
					
					node.AddPartialNode();
				}
			}
			else
			{
				node.Nodes.Clear();
			}
		}

		/// <summary>
		/// Refreshes the flat formula list the same way as categories, reloading through
		/// Types.ResetFormulas and matching stale nodes by the code in their key.
		/// </summary>
		private void RefreshFormulas()
		{
			var node = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Formulas));
			
			if (node == null) return;
			
			Types.ResetFormulas();
			
			var lst = Types.Formulas;
			
			if (lst.Count > 0)
			{
				if (node.IsPartialNode()) return;
		
				if (node.IsExpanded)
				{
					foreach (var f in lst)
					{
						var key = KeyInfo.GetKey(KeyRefType.FormulaView, f.Id, f.Name);
						
						if (node.FindNode(key) == null)
						{
							node.Nodes.Add(key, f.Name, "1511", "1511");
						}
					}
					
					if (node.Nodes.Count == lst.Count) return;
					
					foreach (var tn in node.FindNodes(KeyRefType.FormulaView, false).Where(tn => !lst.Contains(KeyInfo.GetCode(tn.Name))))
					{
						tn.Remove();
						
						if (node.Nodes.Count == lst.Count) break;
					}
				}
				else
				{
					node.Nodes.Clear();
					
					node.AddPartialNode();
				}
			}
			else
			{
				node.Nodes.Clear();
			}
		}

		/// <summary>
		/// Refreshes both the Views root and the Templates root after a single ResetTemplates call.
		/// The early return skips the reset when neither root is in the tree.
		/// </summary>
		private void RefreshTemplates()
		{
			if (tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Views), true) == null && tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Templates), true) == null) return;
			
			Data.ResetTemplates();
			
			var node = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Views), true);
			
			if (node != null)
			{
				var tvs = Data.TemplateViews;
			
				if (tvs.Count > 0)
				{
					// The views branch does not return on a partial node, which would otherwise
					// skip the templates refresh that follows.
					if (!node.IsPartialNode())
					{
						if (node.IsExpanded)
						{
							foreach(var tv in tvs)
							{
								var key = KeyInfo.GetKey(KeyRefType.TemplateView, tv.Id, tv.Code);
								
								var tn = node.FindNode(key);
								
								if (tn != null)
								{
									tn.Text = tv.Name;
								}
								else
								{
									node.Nodes.Add(key, tv.Name, "1228", "1228");
								}
							}
							
							// remove any nodes which do NOT exist in group
							
							if (node.Nodes.Count != tvs.Count)
							{
								foreach (var tn in node.FindNodes(KeyRefType.TemplateView, false).Where(tn => !tvs.Contains(KeyInfo.GetId(tn.Name))))
								{
									tn.Remove();
									
									if (node.Nodes.Count == tvs.Count) break;
								}
							}
						}
						else
						{
							node.Nodes.Clear();
							
							node.AddPartialNode();
						}
					}
				}
				else
				{
					node.Nodes.Clear();
				}
			}
		
			node = tvFolders.Nodes.FindNode(KeyInfo.GetKey(KeyRefType.Templates), true);
			
			// Without a Templates root there is nothing more to refresh; the views part has
			// already run.
			if (node == null) return;
			
			{
				var ts = Data.Templates;
				
				if (ts.Count > 0)
				{
					if (node.IsPartialNode()) return;
				
					if (node.IsExpanded)
					{
						// Template hierarchies are nested, so the recursive overload handles them
						// level by level.
						RefreshTemplates(ts, node);
					}
					else
					{
						node.Nodes.Clear();
						
						node.AddPartialNode();
					}
				}
				else
				{
					node.Nodes.Clear();
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as RefreshGroups for nested templates, with a single image
		/// (1202), and recurses into ChildTemplates only under expanded, fully loaded nodes.
		/// </summary>
		private void RefreshTemplates(Templates templates, TreeNode parentNode)
		{
			foreach (var t in templates)
			{
				var key = KeyInfo.GetKey(KeyRefType.Template, t.Id, t.Code);
				
				var tn = parentNode.FindNode(key);
				
				if (tn != null)
				{
					tn.Text = t.Name;
					
					if (t.ChildTemplates.Count > 0)
					{
						if (!tn.IsPartialNode())
						{
							if (tn.IsExpanded)
							{
								RefreshTemplates(t.ChildTemplates, tn);
							}
							else
							{
								tn.Nodes.Clear();
								
								tn.AddPartialNode();
							}
						}
					}
					else
					{
						tn.Nodes.Clear();
					}
				}
				else
				{
					var n = parentNode.Nodes.Add(key, t.Name, "1202", "1202");
					
					if (t.ChildTemplates.Count > 0) n.AddPartialNode();
				}
			}
			
			if (parentNode.Nodes.Count == templates.Count) return;
			
			// Stale templates are matched by the id in the node key and removed until the counts
			// match.
			foreach (var tn in parentNode.FindNodes(KeyRefType.Template, false).Where(tn => !templates.Contains(KeyInfo.GetId(tn.Name))))
			{
				tn.Remove();
				
				if (parentNode.Nodes.Count == templates.Count) break;
			}
		}

		/// <summary>
		/// Flattens the template tree depth-first, adding each node before its children and cloning
		/// each one into the list. For A with children B(child D) and C, the list becomes A, B, D,
		/// C.
		/// </summary>
		private void GetTemplateList(Templates templates, TemplateInfos list)
		{
			foreach (var t in templates)
			{
				list.Add(t.Clone());
				
				if (t.ChildTemplates.Count > 0) GetTemplateList(t.ChildTemplates, list);
			}
		}
		
		/// <summary>
		/// Flattens groups in the same depth-first, parent-first order, cloning each group before
		/// it is added.
		/// </summary>
		private void GetGroupList(Groups groups, GroupInfos list)
		{
			foreach (var t in groups)
			{
				list.Add(t.Clone());
				
				if (t.ChildGroups.Count > 0) GetGroupList(t.ChildGroups, list);
			}
		}
		
		/// <summary>
		/// Builds the tree for a quick search on one code. The code is first looked up as a child
		/// template and otherwise as a template view. The image list is set before any node is
		/// added so that the image keys resolve, and the adds run between BeginUpdate and
		/// EndUpdate.
		/// </summary>
		private void InitQuickTemplateSearch(string code)
		{
			tvFolders.ImageList = Resources.ResourceManager.SmallImageList;
			
			tvFolders.BeginUpdate();
			
			var t = _MngRef.Types.Templates.FindChild(code);
			
			if (t != null)
			{
				var tn = tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.Template, t.Id, t.Code), t.Name, "1202", "1202");
				
				// Only a template can have children; the template-view node is added without a
				// partial node.
				if (t.ChildTemplates.Count > 0) tn.AddPartialNode();
			}
			else
			{
				var tv = _MngRef.Types.TemplateViews.Find(code);
				
				tvFolders.Nodes.Add(KeyInfo.GetKey(KeyRefType.TemplateView, tv.Id, tv.Code), tv.Name, "1228", "1228");
			}
			
			// Expands only when the tree holds exactly this one root.
			if (tvFolders.Nodes.Count == 1) tvFolders.Nodes[0].Expand();
			
			tvFolders.EndUpdate();
		}
	}
}
