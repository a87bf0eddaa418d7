/*
 * Drives a search area made of either a command bar toolbar or a ribbon tab, with three combo
 * boxes exposed as SearchExp, SearchFor and SearchBy. Initialize must run with an IdeMenus before
 * the combo boxes can be used. It takes them from the menus object once, and Uninitialize drops
 * them so the bar can be attached again. Search contexts are kept in an IdeSearchContexts
 * collection and mirrored as SearchFor items, with each context id stored as the item data that
 * the select and remove methods look up. Combo items are indexed from 1, and ListIndex 0 counts as
 * no selection.
 */
using System;

using XtremeCommandBars;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
	[CLSCompliant(false)]
	public abstract class IdeSearchBar
	{
        #region InstanceFieldsMethods
        private IdeMenus _Menus;

        private CommandBar _SearchToolBar;
        private RibbonTab _SearchTab;
        private CommandBarComboBox _SearchExp;
        private CommandBarComboBox _SearchFor;
        private CommandBarComboBox _SearchBy;

		private IdeSearchContexts _SearchContexts;

        private bool _Initialized;
        #endregion InstanceFieldsMethods

        #region InstancePropertiesMethods
        /// <summary>
        /// Returns false for null and for a context whose id is already present. The context is
        /// stored even when no SearchFor combo is attached, but in that case it gets no combo item,
        /// because items are added only here.
        /// </summary>
        public bool AddSearchContext(IdeSearchContext context)
		{
			if (context == null || SearchContexts.Contains(context.Id))
			{
				return false;
			}

			_SearchFor?.AddItemEx(Strings.Trim(context.SearchFor), context.Id);

			SearchContexts.Add(context);

			return true;
		}

		public bool RemoveSearchContext(int id)
		{
		    IdeSearchContext info = SearchContexts.Find(id);
		    if (info == null)
			{
				return false;
			}

			// Items are 1-based, so the loop runs from 1 to ListCount. It removes only the first
			// item whose data equals the id.
			for (var ii = 1; _SearchFor != null && ii < _SearchFor.ListCount + 1; ii++)
			{
				if (_SearchFor.get_ItemData(ii).Equals(info.Id))
				{
					_SearchFor.RemoveItem(ii);
					break;
				}
			}
			SearchContexts.Remove(info);

			return true;
		}

	    public bool RemoveSearchContext(IdeSearchContext context)
		{
	        return context != null && RemoveSearchContext(context.Id);
	    }

	    public IdeSearchContexts SearchContexts => _SearchContexts ?? (_SearchContexts = new IdeSearchContexts());

        /// <summary>
        /// Leaves the selection unchanged when no item carries the data. For example, with items
        /// carrying 3, 7 and 9, data 7 selects index 2.
        /// </summary>
        public void SelectSearchByItem(int data)
		{
			if (!HasMenus)
			{
				return;
			}

			var item = -1;

			for (var ii = 1; ii <= _SearchBy.ListCount; ii++)
			{
				if (_SearchBy.get_ItemData(ii) == data)
				{
					item = ii;
					break;
				}
			}

			if (item > 0)
			{
				_SearchBy.ListIndex = item;
			}
		}

		public void SelectSearchForItem(int data)
		{
			if (!HasMenus)
			{
				return;
			}

			var item = -1;

			for (var ii = 1; ii <= _SearchFor.ListCount; ii++)
			{
				if (_SearchFor.get_ItemData(ii) == data)
				{
					item = ii;
					break;
				}
			}

			if (item > 0)
			{
				_SearchFor.ListIndex = item;
			}
		}

		/// <summary>
		/// Returns -1 when menus are missing or nothing is selected (ListIndex 0).
		/// </summary>
		public int SelSearchByData => HasMenus && _SearchBy.ListIndex > 0? _SearchBy.get_ItemData(_SearchBy.ListIndex) : -1;

	    public int SelSearchByIndex => HasMenus ? _SearchBy.ListIndex : -1;

	    public int SelSearchForData => HasMenus && _SearchFor.ListIndex > 0? _SearchFor.get_ItemData(_SearchFor.ListIndex) : -1;

	    public int SelSearchForIndex => HasMenus ? _SearchFor.ListIndex : -1;

	    public virtual void ResetSelection()
		{
			ResetText();
		}

		public virtual void ResetText()
		{
            if (_SearchExp != null)
            {
            	_SearchExp.Text = String.Empty;
            }
		}

		/// <summary>
		/// Selects the first item of both combo boxes and clears the expression text.
		/// </summary>
		public virtual void Reset()
		{
			if (_SearchFor != null)
			{
				_SearchFor.ListIndex = 1;
			}
			if (_SearchBy != null)
			{
				_SearchBy.ListIndex = 1;
			}

			ResetText();
		}

		/// <summary>
		/// The toolbar takes precedence: the tab is hidden only when no toolbar is attached.
		/// </summary>
		public virtual void Hide()
		{
			if (_SearchToolBar != null)
			{
				_SearchToolBar.Visible = false;
			}
			else
			{
				if (_SearchTab != null)
				{
					_SearchTab.Visible = false;
				}
			}
		}

		public virtual void Show()
		{
			if (_SearchToolBar != null)
			{
				_SearchToolBar.Visible = true;
			}
			else
			{
				if (_SearchTab != null)
				{
					_SearchTab.Visible = true;
				}
			}
		}

		/// <summary>
		/// ListIndex 0 means the text was typed rather than picked from the list. Only then is the
		/// trimmed text added as a new item, and blank text is ignored.
		/// </summary>
		public virtual void AddSearchExp()
		{
			if (_SearchExp.ListIndex == 0 && !String.IsNullOrEmpty(Strings.Trim(_SearchExp.Text)))
			{
				_SearchExp.AddItem(Strings.Trim(_SearchExp.Text));
			}
		}

		public virtual string Expression
		{
			get
			{
			    return _SearchExp?.Text ?? String.Empty;
			}
		    set
            {
                if (_SearchExp != null)
                {
                    _SearchExp.Text = Strings.Trim(value);
                }
            }
        }

        public bool IsVisible => (_SearchToolBar != null && _SearchToolBar.Visible) || 
                                 (_SearchTab != null && _SearchTab.Visible);

	    public CommandBarComboBox SearchFor => _SearchFor;

	    public CommandBarComboBox SearchBy => _SearchBy;

	    public CommandBarComboBox SearchExp => _SearchExp;

	    public CommandBar SearchToolBar => _SearchToolBar;

	    /// <summary>
	    /// True only after Initialize received menus that supplied a toolbar or a tab. The select
	    /// and SelSearch members check this before touching the combo boxes.
	    /// </summary>
	    protected bool HasMenus => _Menus != null && (_SearchToolBar != null || _SearchTab != null);

	    protected IdeMenus Menus => _Menus;

	    /// <summary>
	    /// Ignored when menus is null or menus are already attached, so a second call has no effect
	    /// until Uninitialize runs.
	    /// </summary>
	    protected internal void Initialize(IdeMenus menus)
        {
			if (menus == null || _Menus != null)
			{
				return;
			}

	        _Menus = menus;
			_SearchToolBar = _Menus.SearchToolBar;
	        _SearchTab = _Menus.SearchTab;
			_SearchFor = _Menus.SearchFor;
			_SearchBy = _Menus.SearchBy;
			_SearchExp = _Menus.SearchExp;

	        _Initialized = true;
        }

		protected internal void Uninitialize()
        {
	        _SearchToolBar = null;
	        _SearchTab = null;
            _SearchFor = null;
            _SearchBy = null;
            _SearchExp = null;

            _Menus = null;

	        _Initialized = false;
        }

	    public bool Initialized => _Initialized;
		/// <summary>
		/// A null menus leaves the bar uninitialized; Initialize can still be called later.
		/// </summary>
		protected IdeSearchBar(IdeMenus menus)
		{
			Initialize(menus);
		}
        #endregion InstancePropertiesMethods
    }
}
