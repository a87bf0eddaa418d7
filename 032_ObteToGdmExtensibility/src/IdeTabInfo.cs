/*
 * Describes a tab by name, description, layout, option flags and target screen, and can fill these
 * from a StoreData record. When the tab is built from StoreData, the stored name, description and
 * options replace the defaults, and the record is kept until ReleaseData. For tabs flagged
 * External, SetDesktop places a form at the top left of the chosen screen's working area, and that
 * screen defaults to the primary screen. PopulateScreenNames fills a combo box with all screens so
 * one can be picked.
 */
using System;
using System.Windows.Forms;

using XtremeDockingPane;

using Ixbetia.WinACL;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
    public class IdeTabInfo
	{
		#region InstanceFieldsMethods
		private string _Name;
		private string _Description;
		private PaneTabLayout _Layout;
		private Screen _DisplayScreen;

		private StoreData _Data;

		private IdeTabOption _Options;
		#endregion InstanceFieldsMethods

		#region InstancePropertiesMethods
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}

		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
			}
		}

		public PaneTabLayout Layout
		{
			get
			{
				return _Layout;
			}
			set
			{
				_Layout = value;
			}
		}

		public IdeTabOption Options
		{
			get
			{
				return _Options;
			}
			set
			{
				_Options = value;
			}
		}
	    public bool IsExternal => _Options.HasFlag(IdeTabOption.External);
	    public void ReleaseData()
		{
			_Data = null;
		}

        public StoreData Data => _Data;

	    public bool HasData => _Data != null;

        private void InitData()
		{
			if (_Data == null)
			{
				return;
			}

			_Name = _Data.Name;
			_Description = _Data.Description;

			// A stored value of 0, meaning no flags, becomes External.
			_Options = (IdeTabOption)_Data.Properties.GetValueAsInteger("TabOptions");

			if (_Options == 0)
			{
				_Options = IdeTabOption.External;
			}
		}

		/// <summary>
		/// Does nothing for a null form or a tab without the External flag. Otherwise it switches
		/// the form to a manual start position so that the location set next is honoured.
		/// </summary>
		public void SetDesktop(Form form)
		{
			if (form == null || !IsExternal || DisplayScreen == null)
			{
				return;
			}

			form.StartPosition = FormStartPosition.Manual;
			form.SetDesktopLocation(DisplayScreen.WorkingArea.X, DisplayScreen.WorkingArea.Y);
		}

		public Screen DisplayScreen
		{
			get
			{
                return _DisplayScreen ?? (_DisplayScreen = Screen.PrimaryScreen);
			}
			set
			{
				_DisplayScreen = value;
			}
		}

		/// <summary>
		/// Adds one ItemData per screen, marking the primary one, and selects the screen the form
		/// is on. If no screen matches, SelectedIndex is set to -1, which clears the selection.
		/// </summary>
		public static void PopulateScreenNames(ComboBox control, Form form)
		{
			var ii = 0;
			int item;

            item = -1;

			control.Items.Clear();
			foreach (var screen in Screen.AllScreens)
			{
				control.Items.Add(screen.Primary ? new ItemData(screen.DeviceName.Mid(5) + " (Primary)", screen) : new ItemData(screen.DeviceName.Mid(5), screen));
				if (screen.Equals(Screen.FromControl(form)))
				{
					item = ii;
				}
				ii++;
			}

			control.SelectedIndex = item;
		}

		public static string DefaultName => "New Tab";
	    #endregion InstancePropertiesMethods

		#region ConstructorsMethods
		public IdeTabInfo() : this(DefaultName)
		{}

		public IdeTabInfo(string name) : this(name, IdeTabOption.None)
		{}

		public IdeTabInfo(string name, IdeTabOption options) : this(name, null, options)
		{}

		public IdeTabInfo(string name, string description, IdeTabOption options)
		{
			_Name = name;
			_Description = description;
            _Options = options;
		}

		/// <summary>
		/// Starts from the default name with no options. If data is null those values stay;
		/// otherwise InitData overwrites them from the record.
		/// </summary>
		public IdeTabInfo(StoreData data) : this(DefaultName)
		{
			_Data = data;

			InitData();
		}
        #endregion ConstructorsMethods
    }
}
