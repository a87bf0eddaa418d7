/*
 * Holds quick-lookup lists. Each list is fetched from the API on first read, sorted and cached.
 * The forward-contract table and the currency providers, period codes, categories, time zones and
 * Java time-zone ids follow this pattern. Categories can also be added locally without a server
 * call. They are kept in step with data content set events and their importance values. The type
 * picker returns Cancel for a type with no known flags. The property-editor overloads all pass
 * through to ShowEditProperties with an OriginKind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Controls;
using TimeZone = ObteTo.Gdm.Base.TimeZone;

namespace ObteTo.Gdm.Types
{
	public partial class TypesManager
	{
		// Forward Contracts {FWD_CONTRACT, ...}
		// Automatically created self reference used as ComboBox DataSource
		//
		
		public DataTable ForwardContracts
		{
			get
			{
				// The table is built only once; later reads return it as it is, including when it
				// was left empty.
				if (_ForwardContracts != null) return _ForwardContracts;
				//=====================================================================
				_ForwardContracts = new DataTable();
				_ForwardContracts.Columns.Add(
				                              new DataColumn("COMMODITY", typeof(string)) { Caption = "Commodities" });
				_ForwardContracts.Columns.Add(
				                              new DataColumn("PRODUCT", typeof(string)) { Caption = "Products" });
				_ForwardContracts.Columns.Add(
				                              new DataColumn("MARKETBASIS", typeof(string)) { Caption = "Locations" });
				_ForwardContracts.Columns.Add(
				                              new DataColumn("SUPPLIERCD", typeof(string)) { Caption = "Vendors" });
				
				// Asks the FWD_CONTRACT template for the four columns defined above; a null result
				// leaves the cached table empty, and it is not queried again.
				var t = API.GetTemplatePropertiesTable(TemplateViews.GetId("FWD_CONTRACT"),
				                                       new StringCollection { "COMMODITY", "PRODUCT", "MARKETBASIS", "SUPPLIERCD" });
				if (t == null) return _ForwardContracts;
				
				foreach (ViewPropertyRow r in t.Rows)
				{
					// Values are added by position, so each row must come back in the same order
					// as the four columns.
					_ForwardContracts.Rows.Add(r.Values);
				}
				return _ForwardContracts;
			}
		}
		
		public NodeItems GetCurrencyProviders(string provider)
		{
			// Looks up provider in CurrencyProviders, which loads that list if needed, and returns
			// the found item's ChildItems.
			return CurrencyProviders.Find(provider). ChildItems;
		}
		
		NodeItems IQuickLists.CurrencyProviders
		{
			get { return CurrencyProviders; }
			
			set { CurrencyProviders = value; }
		}
		
		public NodeItems CurrencyProviders
		{ // List<NodeItem> {Name, Alias, Value, Description, Expanded, ChildItems}
			get
			{
				// Populate when first called
				//
				if (_CurrencyProviders != null) return _CurrencyProviders;
				
				using (new WaitCursor())
				{
					_CurrencyProviders = API.GetAllCurrencyProviders();
					
					_CurrencyProviders.Sort();
				}
				// Cataloged is raised once, when the list first loads.
				RaiseOnCurrencyProvider(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
				
				return _CurrencyProviders;
			}
			
			protected internal set { _CurrencyProviders = value; }
		}
		
		public event ExecutionEventHandler OnCurrencyProvider
		{
			add { (e_OnCurrencyProvider ?? (e_OnCurrencyProvider = new List<ExecutionEventHandler>())).Add(value); }
			
			remove { e_OnCurrencyProvider?.Remove(value); }
		}
		
		protected internal void RaiseOnCurrencyProvider(object sender, ExecutionEventArgs e)
		{
			e_OnCurrencyProvider?.ForEach(h => h?.Invoke(sender, e));
		}
		
		StringCollection IQuickLists.PeriodCodes
		{
			get { return PeriodCodes; }
			
			set { PeriodCodes = value; }
		}
		
		public StringCollection PeriodCodes
		{ // List<string>{...}
			get
			{
				// Populate when first called
				//
				if (_PeriodCodes != null) return _PeriodCodes;
				
				using (new WaitCursor())
				{
					// Unlike the other lists, period codes raise no Cataloged event when they
					// load.
					_PeriodCodes = API.GetAllPeriodCodes();
					
					_PeriodCodes.Sort();
				}
				
				return _PeriodCodes;
			}
			
			protected internal set { _PeriodCodes = value; }
		}
		
		public event ExecutionEventHandler OnPeriodCode
		{
			add { (e_OnPeriodCode ?? (e_OnPeriodCode = new List<ExecutionEventHandler>())).Add(value); }
			
			remove { e_OnPeriodCode?.Remove(value); }
		}
		
		protected internal void RaiseOnPeriodCode(object sender, ExecutionEventArgs e)
		{
			e_OnPeriodCode?.ForEach(h => h?.Invoke(sender, e));
		}
		
		CategoryInfos IQuickLists.Categories
		{
			get { return Categories; }
			
			set { Categories = value; }
		}
		
		public CategoryInfos Categories
		{ // List<CategoryNode> {Id, Code, Name, Importance, Count, Updated, Accessed}
			get
			{
				// Populate when first called
				//
				if (_Categories != null) return _Categories;
				
				using (new WaitCursor())
				{
					_Categories = API.GetAllCategoryInfos();
					
					_Categories.Sort();
				}
				RaiseOnCategory(this, new ExecutionEventArgs(ExecutionMethod.Cataloged));
				
				return _Categories;
			}
			
			protected internal set { _Categories = value; }
		}
		
		public CategoryInfo SelCategory
		{ // Temporary value used by MetaSelector Components
			get { return _SelCategory; }
			
			protected internal set { _SelCategory = value; }
		}
		
		/// <summary>
		/// Passes a null name, so the new category has only a code.
		/// </summary>
		public bool AddCategory(string code)
		{ // Add new Category to List but does not create on server
			// Forms.frmAddCategory uses this method Add New Category
			//
			return AddCategory(code, null);
		}
		
		public bool AddCategory(string code, string name)
		{ // Add new Category to List but does not create on Server
			// Options.frmOptions uses this method Add New Category
			//
			var categories = Categories;
			
			// The code goes through UCase before the uniqueness check and is stored in that form,
			// so codes that differ only by letter case count as duplicates.
			code = code.UCase();
			
			// Verify Code is unique for new one only
			//
			if (categories.Contains(code)) return false;
			
			// The Id is the current count plus one; with 5 cached categories the new one gets Id
			// 6.
			var ci = new CategoryInfo(categories.Count + 1, code, name);
			
			categories.Add(ci);
			
			// Only the local list changes; subscribers get a Created event but nothing is sent to
			// the server.
			RaiseOnCategory(this, new ExecutionEventArgs(ci, ExecutionMethod.Created));
			
			return true;
		}
		
		/// <summary>
		/// Copies data content set changes into the category list, matched by set Code; items that
		/// are not DataContentSet, and any other method, are ignored.
		/// </summary>
		private void SyncCategory(ExecutionEventArgs e)
		{
			var cs = e.Item as DataContentSet;
			if (cs == null) return;
			
			var categories = Categories;
			
			switch (e.Method)
			{
				case ExecutionMethod.Created:
				{
					// Created adds the set as a new category with the same count-plus-one Id but
					// without the Contains check that AddCategory makes.
					var ci = new CategoryInfo(categories.Count + 1, cs.Code, cs.Name);
					
					categories.Add(ci);
					
					RaiseOnCategory(this, new ExecutionEventArgs(ci, ExecutionMethod.Created));
				}
				break;
				
				case ExecutionMethod.Updated:
				{
					// An update copies only the name; a code not in the list is ignored with no
					// event.
					var ci = categories.Find(cs.Code);
					
					if (ci != null)
					{
						ci.Name = cs.Name;
						
						RaiseOnCategory(this, new ExecutionEventArgs(ci, ExecutionMethod.Updated));
					}
				}
				break;
				
				case ExecutionMethod.Deleted:
				{
					var ci = categories.Find(cs.Code);
					
					if (ci != null)
					{
						categories.Remove(ci.Code);
						
						RaiseOnCategory(this, new ExecutionEventArgs(ci, ExecutionMethod.Deleted));
					}
				}
				break;
			}
		}
		
		/// <summary>
		/// Each cached category whose code is in content.Sets takes the content's Importance; the
		/// other categories stay unchanged.
		/// </summary>
		private void SyncCategoryImportance(DataContent content)
		{ // Make sure Importance for Categories is accurate
			//
			if (content == null || content.HasSets == false) return;
			
			foreach (var c in Categories)
			{
				if (content.Sets.Contains(c.Code))
				{
					c.Importance = content.Importance;
				}
			}
		}
		
		public event ExecutionEventHandler OnCategory
		{
			add { (e_OnCategory ?? (e_OnCategory = new List<ExecutionEventHandler>())).Add(value); }
			
			remove { e_OnCategory?.Remove(value); }
		}
		
		protected internal void RaiseOnCategory(object sender, ExecutionEventArgs e)
		{
			e_OnCategory?.ForEach(h => h?.Invoke(sender, e));
		}
		
		public DialogResult ShowSelectType(QuickType type, IWin32Window owner = null)
		{
			return ShowSelectType(type, null, owner);
		}
		
		public DialogResult ShowSelectType(QuickType type, object filter, IWin32Window owner = null)
		{
			// Preset to Cancel, so a type with no QuickType.All bits returns Cancel without
			// opening a dialog.
			DialogResult = DialogResult.Cancel; // Failed to find show method for specified type
			
			// For example, a type value with none of the All bits masks to 0 and fails this check,
			// while any matching bit lets the picker open.
			if ((type & QuickType.All) <= 0) return DialogResult;
			//=====================================================================
			WaitCursor.Show();
			
			if (owner == null) owner = Form.ActiveForm;
			
			using (var f1 = new frmTypePkr(this, type, filter))
			{
				return DialogResult = f1.ShowDialog(owner);
			}
		}
		
		StringCollection IQuickLists.TimeZones
		{
			get { return TimeZones; }
			
			set { TimeZones = value; }
		}
		
		public StringCollection TimeZones
		{ // List<string>{...}
			get
			{
				// Populate when first called
				//
				if (_TimeZones != null) return _TimeZones;
				
				using (new WaitCursor())
				{
					_TimeZones = API.GetAllTimeZones();
					
					_TimeZones.Sort();
				}
				
				return _TimeZones;
			}
			
			protected internal set { _TimeZones = value; }
		}
		
		// Java TimeZone Ids required for AuditDb to be stored as UTC time in the database
		//
		
		internal StringCollection JavaTimeZoneIds
		{ // List<string>{...}
			get
			{
				// Populate when first called
				//
				if (_JavaTimeZoneIds != null) return _JavaTimeZoneIds;
				
				using (new WaitCursor())
				{
					// Server ids are requested only from version 4.4.3 on; an older server, or a
					// null or empty result, falls back to the built-in list from
					// TimeZone.GetJavaIds.
					if (VersionInfo.IsGreaterThanEqualTo("4.4.3"))
					{
						_JavaTimeZoneIds = API.GetTimeZoneIds();
					}
					if (_JavaTimeZoneIds == null || _JavaTimeZoneIds.Count == 0)
					{ // Known Id values that are consistent between .NET and Java DTZ class
						//
						_JavaTimeZoneIds = new StringCollection(TimeZone.GetJavaIds().ToArray());
					}
					// Both the server list and the fallback list are sorted before caching.
					_JavaTimeZoneIds.Sort();
				}
				
				return _JavaTimeZoneIds;
			}
			
			// Unlike the other lists, this setter is not protected, so code that can reach this
			// internal property may replace the cache.
			set { _JavaTimeZoneIds = value; }
		}
		
		#region Properties (Editor)
		
		/// <summary>
		/// Adding means editing an empty PropertyItems collection in the same editor.
		/// </summary>
		public override DialogResult ShowAddProperties(IWin32Window owner = null)
		{
			return ShowEditProperties(new PropertyItems(), owner);
		}
		
		public DialogResult ShowAddProperties(OriginKind origin, IWin32Window owner = null)
		{
			return ShowEditProperties(new PropertyItems(), origin, owner);
		}
		
		public override DialogResult ShowEditProperties(PropertyItems properties, IWin32Window owner = null)
		{
			// Without an origin, OriginKind.None is used.
			return ShowEditProperties(properties, OriginKind.None, owner);
		}
		
		#endregion Properties (Editor)
	}
}
