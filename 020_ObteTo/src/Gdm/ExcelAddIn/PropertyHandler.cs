using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Extensibility;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.ExcelAddIn
{
	/// <summary>
	/// Properties regions (written from GdmAddInActions, InternalDataHandler, OfficeManager and
	/// frmSelectData, its callers). A region's root cell holds a template uri (what ExcelHandler
	/// knows it by); the model uris run right of it in the root row and the property names down
	/// from it in the root column (as InternalDataHandler.ConstructModels reads them); each value
	/// sits where a model's column meets a property's row.
	/// </summary>
	internal static class PropertyHandler
	{
		/// <summary>A cell left empty takes the property's default value.</summary>
		internal static string GetPropertyValue(string defaultValue, string value, PropertyKind kind)
		{
			return string.IsNullOrEmpty(value) ? defaultValue : value;
		}

		/// <summary>The stock attributes of models or profiles, as the attribute pickers list them.</summary>
		internal static IEnumerable<PropertyItem> GetAttributes(PropertyKind kind)
		{
			return Globals.GetStockProperties(kind == PropertyKind.ProfileAttributes ? OriginKind.Profile : OriginKind.Model, null);
		}

		/// <summary>A new region at the given cell, for the models and properties the user picks.</summary>
		internal static void CreateProperties(Range range)
		{
			if (MyApp.Manager.ShowSelectProperties() != DialogResult.OK)
				return;
			WriteRegion(range, MyApp.Manager.SelUris, MyApp.Manager.SelProperties?.Select(p => p.Name));
		}

		/// <summary>The region again, for the models and properties picked starting from the ones it shows.</summary>
		internal static void CreatePropertiesForUris(Range root)
		{
			var uris = GetUris(root);
			if (MyApp.Manager.ShowSelectProperties(uris) != DialogResult.OK)
				return;
			ClearRegion(root, uris.Count, GetNames(root).Count);
			WriteRegion(root, MyApp.Manager.SelUris, MyApp.Manager.SelProperties?.Select(p => p.Name));
		}

		/// <summary>Reads the region's values again from the server; true when the server reported an error.</summary>
		internal static bool RefreshSheets(bool selection, Range root)
		{
			var uris = GetUris(root);
			var names = GetNames(root);
			if (uris.Count == 0 || names.Count == 0)
				return false;

			var values = MyApp.API.GetModelProperties(uris);
			if (MyApp.API.HasException || values == null)
			{
				root.AddCellComment(MyApp.API.Exception?.Message);
				return true;
			}
			WriteValues(root, uris, names, values);
			return false;
		}

		/// <summary>Sends the region's values to the server, model by model; stops at the first error.</summary>
		internal static void SaveProperties(Range root)
		{
			var uris = GetUris(root);
			var names = GetNames(root);
			for (int j = 0; j < uris.Count; j++)
			{
				var values = new ModelPropertyValues();
				for (int i = 0; i < names.Count; i++)
				{
					object cell = root.Offset[i + 1, j + 1].Value2;
					values.Add(new ModelPropertyValue(0, names[i], cell == null ? null : Convert.ToString(cell)));
				}
				if (!MyApp.API.UpdateModelProperties(uris[j], ref values) || MyApp.API.HasException)
				{
					TaskDialog.Show(ResModule.LoadResString(151, uris[j]), MyApp.API.Exception, TaskDialogIcon.Error);
					return;
				}
			}
		}

		internal static StringCollection GetUris(Range root)
		{
			var uris = new StringCollection();
			for (int j = 1; root.Offset[0, j].Value2 != null; j++)
			{
				string uri = Convert.ToString(root.Offset[0, j].Value2).Trim();
				if (uri.Length == 0) break;
				uris.Add(uri);
			}
			return uris;
		}

		internal static StringCollection GetNames(Range root)
		{
			var names = new StringCollection();
			for (int i = 1; root.Offset[i, 0].Value2 != null; i++)
			{
				string name = Convert.ToString(root.Offset[i, 0].Value2).Trim();
				if (name.Length == 0) break;
				names.Add(name);
			}
			return names;
		}

		static void WriteRegion(Range root, StringCollection uris, IEnumerable<string> properties)
		{
			if (uris == null || uris.Count == 0)
				return;

			var names = new StringCollection(properties ?? Enumerable.Empty<string>());
			string code = MyApp.Manager.SelDataOptions?.TemplateCode;
			root.Value2 = new TemplateUri(string.IsNullOrEmpty(code) ? "*" : code, null).GetUri();
			for (int j = 0; j < uris.Count; j++)
				root.Offset[0, j + 1].Value2 = uris[j];
			for (int i = 0; i < names.Count; i++)
				root.Offset[i + 1, 0].Value2 = names[i];

			var values = MyApp.API.GetModelProperties(uris);
			if (!MyApp.API.HasException && values != null)
				WriteValues(root, uris, names, values);
		}

		static void WriteValues(Range root, StringCollection uris, StringCollection names, ModelPropertyValues values)
		{
			for (int j = 0; j < uris.Count; j++)
			{
				string info = InfoUri(uris[j]);
				for (int i = 0; i < names.Count; i++)
				{
					var value = values.FirstOrDefault(v => string.Equals(v.Name, names[i], StringComparison.OrdinalIgnoreCase)
						&& (string.Equals(v.Uri, uris[j], StringComparison.OrdinalIgnoreCase) || string.Equals(InfoUri(v.Uri), info, StringComparison.OrdinalIgnoreCase)));
					root.Offset[i + 1, j + 1].Value2 = value?.Value;
				}
			}
		}

		static string InfoUri(string uri) => uri == null ? null : ModelUri.GetModelInfoUris(new[] { uri }).FirstOrDefault();

		static void ClearRegion(Range root, int uriCount, int nameCount)
		{
			root.Resize[nameCount + 1, uriCount + 1].ClearContents();
		}
	}
}
