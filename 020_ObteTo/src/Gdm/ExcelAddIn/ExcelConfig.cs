/*
 * Holds one workbook's add-in settings in memory and copies them to and from the workbook's named
 * settings: ReadConfig loads them (the constructor calls it) and SaveConfig writes them back under
 * the same keys. The option flags and the refresh interval are stored as numbers. The sheet
 * selection is kept as a list of index strings and stored as one comma-joined string, where "-1"
 * stands for all sheets. The boolean properties and the sheet methods all change these same
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Extensibility;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;

namespace ObteTo.Gdm.ExcelAddIn
{
	internal class ExcelConfig
	{
		[Flags]
		[ComVisible(false)]
		public enum ConfigOption
		{
			AutoRefresh = 0x1,
			WorkSheets = 0x2,
			Properties = 0x4
		}

		private ConfigOption _Options;
		private string _ServerUri;
		private readonly List<string> _Sheets = new List<string>();
		private int _RefreshInterval;
		private RefreshDataKind _DataKind;

		public ExcelConfig(Workbook wb)
		{
			ReadConfig(wb);
		}

		public void ReadConfig(Workbook wb)
		{
			// OptionsValue and SheetsValue go through their setters, so the flags are cast from
			// the int and the sheet string is parsed here.
			OptionsValue = wb.GetSettingValueAsInt("GdmOptions");
			SheetsValue = wb.GetSettingValueAsString("GdmSheets");
			ServerUri = wb.GetSettingValueAsString("GdmServerUri");
			RefreshIntervalValue = wb.GetSettingValueAsInt("GdmRefreshInterval");
			DataKind = (RefreshDataKind)wb.GetSettingValueAsInt("GdmDataKind");
		}

		public void SaveConfig(Workbook wb)
		{
			wb.SetSettingValue("GdmOptions", MsoDocProperties.msoPropertyTypeNumber, OptionsValue);
			wb.SetSettingValue("GdmSheets", MsoDocProperties.msoPropertyTypeString, SheetsValue);
			wb.SetSettingValue("GdmServerUri", MsoDocProperties.msoPropertyTypeString, ServerUri);
			wb.SetSettingValue("GdmRefreshInterval", MsoDocProperties.msoPropertyTypeNumber, RefreshIntervalValue);
			wb.SetSettingValue("GdmDataKind", MsoDocProperties.msoPropertyTypeString, DataKind);
		}

		public string ServerUri
		{
			get => _ServerUri;
			set => _ServerUri = value;
		}

		public RefreshDataKind DataKind
		{
			get => _DataKind;
			set => _DataKind = value;
		}

		public ConfigOption Options
		{
			get => _Options;
			set => _Options = value;
		}

		/// <summary>
		/// The cast does not check bits, so any undefined bits read from the workbook stay in
		/// _Options and are saved back unchanged.
		/// </summary>
		public int OptionsValue
		{
			get => (int)_Options;
			set => _Options = (ConfigOption)value;
		}

		public int RefreshIntervalValue
		{
			get => _RefreshInterval;
			set => _RefreshInterval = value;
		}

		public bool WorkSheets
		{
			get => _Options.HasFlag(ConfigOption.WorkSheets);
			set => _Options = value ? _Options | ConfigOption.WorkSheets : _Options & ~ConfigOption.WorkSheets;
		}

		public bool AutoRefresh
		{
			get => _Options.HasFlag(ConfigOption.AutoRefresh);
			set => _Options = value ? _Options | ConfigOption.AutoRefresh : _Options & ~ConfigOption.AutoRefresh;
		}

		public bool Properties
		{
			get => _Options.HasFlag(ConfigOption.Properties);
			set => _Options = value ? _Options | ConfigOption.Properties : _Options & ~ConfigOption.Properties;
		}

		public bool AllSheets
		{
			// "-1" is the marker for all sheets and is the only entry when AllSheets is set to
			// true.
			get => _Sheets.Contains("-1");
			set
			{
				if (value)
				{
					_Sheets.Clear();
					_Sheets.Add("-1");
				}
				else
				{
					// Setting false only drops the marker and leaves the list empty, so no sheet
					// is selected afterwards.
					if (_Sheets.Contains("-1"))
					{
						_Sheets.Remove("-1");
					}
				}
			}
		}

		public bool GetSheetState(string index)
		{
			// The marker makes every index count as selected.
			return _Sheets.Contains("-1")
					 || _Sheets.Contains(index);
		}

		public void SetSheetState(string index, bool state)
		{
			if (state)
			{
				if (index.Equals("-1"))
				{
					AllSheets = true;
				}
				else
				{
					// Selecting one sheet while all are selected first removes the marker, so only
					// that sheet stays selected. A null index throws here when state is true.
					AllSheets = false;
					if (!_Sheets.Contains(index))
					{
						_Sheets.Add(index);
					}
				}
			}
			else
			{
				if (_Sheets.Contains(index))
				{
					_Sheets.Remove(index);
				}
			}
		}

		public string SheetsValue
		{
			get
			{
				// Any other entries are ignored while the marker is present, so this saves just
				// "-1".
				if (_Sheets.Contains("-1"))
				{
					return "-1";
				}
				else
				{
					var buffer = new System.Text.StringBuilder(512);
					foreach (string token in _Sheets)
					{
						buffer.Append(token + ",");
					}

					if (buffer.Length > 0) buffer.Remove(buffer.Length - 1, 1);
					return buffer.ToString();
				}
			}
			set
			{
				_Sheets.Clear();
				if (value == null)
				{
					return;
				}

				// Empty tokens are dropped and duplicates are skipped. Sort compares strings, so
				// "3,1,,3" becomes ["1","3"], but "10" would sort before "2".
				var tokens = value.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
				foreach (string index in tokens)
				{
					if (!_Sheets.Contains(index))
					{
						_Sheets.Add(index);
					}
				}

				_Sheets.Sort();
			}
		}
	}
}
