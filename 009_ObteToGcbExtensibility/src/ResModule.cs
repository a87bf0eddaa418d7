using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.UI;
using ObteTo.Gcb;
using ObteTo.Gcb.API;

using Editors = ObteTo.Gdm.Editors;

using XtremeReportControl;

namespace ObteTo.Gcb.Extensibility
	{
	// Central place for module wide variables and methodds. ResModule is name that designer is using
	// and will be in all other modules ResourceManager property
	internal static class ResModule
		{
		/// <summary>
		/// Every loader below passes this manager to GlobalResources, so keys resolve only against
		/// this assembly's Properties.Resources; a renamed resource file or namespace breaks every
		/// lookup at run time, not at compile time.
		/// </summary>
		private static readonly System.Resources.ResourceManager _Resources = new System.Resources.ResourceManager(
			"ObteTo.Gcb.Extensibility.Properties.Resources",
			typeof(ResModule).Assembly
			);

		/// <summary>
		/// Sets icon, tooltip and value together so the grid row shows and sorts by the deploy
		/// state; the raw enum value is stored even when no icon is shown.
		/// </summary>
		public static void SetVersionState(ReportRecordItem item, DeployState state)
			{
			switch (state)
				{
				case DeployState.Test:
					// Icon numbers are indexes into the report control's image list, so they must
					// stay in step with whatever images that list holds.
					item.Icon = 1744;
					item.Tooltip = "Testing";
					break;
				case DeployState.Production:
					item.Icon = 1742;
					item.Tooltip = "Production";
					break;
				default:
					// Any state other than Test or Production clears icon and tooltip, so a reused
					// item does not keep the previous state's look.
					item.Icon = 0;
					item.Tooltip = string.Empty;
					break;
				}

			// Stored as int, so sorting and grouping follow the enum's numeric order, not the
			// tooltip text.
			item.Value = (int)state;
			}

		#region CurveStatusFlags color, brush and pen helpers

		/// <summary>
		/// GetColor, GetBrush and GetPen must map each flag to the same named colour; a change to
		/// one of the three mappings must be made in the other two as well.
		/// </summary>
		public static System.Drawing.Color GetColor(this CurveStatusFlags value)
			{
			switch (value)
				{
				case CurveStatusFlags.Failed:
					return System.Drawing.Color.Red;
				case CurveStatusFlags.Stale:
					return System.Drawing.Color.Thistle;
				case CurveStatusFlags.Waiting:
					return System.Drawing.Color.Orange;
				// The switch matches exact values only, so a combination of several flags falls
				// through to light gray just like Normal.
				default:
					return System.Drawing.Color.LightGray;
				}
			}

		public static System.Drawing.Brush GetBrush(this CurveStatusFlags value)
			{
			switch (value)
				{
				case CurveStatusFlags.Failed:
					return System.Drawing.Brushes.Red;
				case CurveStatusFlags.Stale:
					return System.Drawing.Brushes.Thistle;
				case CurveStatusFlags.Waiting:
					return System.Drawing.Brushes.Orange;
				default:
					return System.Drawing.Brushes.LightGray;
				}
			}

		public static System.Drawing.Pen GetPen(this CurveStatusFlags value)
			{
			switch (value)
				{
				case CurveStatusFlags.Failed:
					return System.Drawing.Pens.Red;
				case CurveStatusFlags.Stale:
					return System.Drawing.Pens.Thistle;
				case CurveStatusFlags.Waiting:
					return System.Drawing.Pens.Orange;
				default: //CurveStatusFlags.None
					return System.Drawing.Pens.LightGray;
				}
			}
		#endregion

		#region QualityStatusFlags color, brush and pen helpers

		/// <summary>
		/// Same colour scheme for quality states; the three methods below must stay in step, and
		/// unknown or combined values fall back to light gray.
		/// </summary>
		public static System.Drawing.Color GetColor(this QualityStatusFlags value)
			{
			switch (value)
				{
				case QualityStatusFlags.Valid: return System.Drawing.Color.LightGreen;
				case QualityStatusFlags.Plausible: return System.Drawing.Color.PaleGoldenrod;
				case QualityStatusFlags.Failed: return System.Drawing.Color.Red;
				default: return System.Drawing.Color.LightGray;
				}
			}

		public static System.Drawing.Brush GetBrush(this QualityStatusFlags value)
			{
			switch (value)
				{
				case QualityStatusFlags.Valid: return System.Drawing.Brushes.LightGreen;
				case QualityStatusFlags.Plausible: return System.Drawing.Brushes.PaleGoldenrod;
				case QualityStatusFlags.Failed: return System.Drawing.Brushes.Red;
				default: return System.Drawing.Brushes.LightGray;
				}
			}

		public static System.Drawing.Pen GetPen(this QualityStatusFlags value)
			{
			switch (value)
				{
				case QualityStatusFlags.Valid: return System.Drawing.Pens.LightGreen;
				case QualityStatusFlags.Plausible: return System.Drawing.Pens.PaleGoldenrod;
				case QualityStatusFlags.Failed: return System.Drawing.Pens.Red;
				default: //QualityStatusFlags.Unchecked:
					return System.Drawing.Pens.LightGray;
				}
			}
		#endregion


		#region Public "Loaders", that may contain (external) exception handling, or others..

		/// <summary>
		/// Loads the string named data into an string variable.
		/// The string must be encoded in UTF-8.
		/// </summary>
		/// <param name="key">the name of the embedeed string resource</param>
		/// <returns>the loaded string data</returns>
		public static string LoadResData(string key)
			{
			// Always decoded as UTF-8; use the overload with an encoding for text saved any other
			// way.
			return GlobalResources.LoadResData(_Resources, key);
			}

		/// <summary>
		/// Loads the string named data into an string variable.
		/// </summary>
		/// <param name="key">the name of the embedeed string resource</param>
		/// <param name="encoding">the encoding for the result string</param>
		/// <returns>the loaded string data</returns>
		public static string LoadResData(string key, System.Text.Encoding encoding)
			{
			return GlobalResources.LoadResData(_Resources, key, encoding);
			}

		/// <summary>
		/// Loads the byte typed data into a byte array variable.
		/// </summary>
		/// <param name="key">the name of the embedeed byte resource</param>
		/// <returns>the loaded byte array</returns>
		public static byte[] LoadResBytes(string key)
			{
			return GlobalResources.LoadResBytes(_Resources, key);
			}

		/// <summary>
		/// Loads a file/data embedded into assembly as stream
		/// </summary>
		/// <param name="key">the name of the resource</param>
		/// <returns>the data as a stream.</returns>
		public static System.IO.UnmanagedMemoryStream LoadResStream(string key)
			{
			// Returned as a stream over the embedded data; the caller is responsible for disposing
			// it.
			return GlobalResources.LoadResStream(_Resources, key);
			}

		#region for Image

		/// <summary>
		/// Loads a button image from resource, using java.NetBeans naming convention.
		/// </summary>
		/// <param name="state"></param>
		/// <param name="size">pixel size of the image (width==height assumed)</param>
		/// <returns>the loaded system image</returns>
		public static System.Drawing.Image LoadResImage(string key, ObteTo.Gdm.ImageState state, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize._016x16)
			{
			// Image and Bitmap overloads all take the default 16x16 size unless a size is given.
			return GlobalResources.LoadResImage(_Resources, key, state, size);
			}

		public static System.Drawing.Bitmap LoadResBitmap(string key, ObteTo.Gdm.ImageState state, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize._016x16)
			{
			return GlobalResources.LoadResBitmap(_Resources, key, state, size);
			}
		#endregion

		public static System.Drawing.Image LoadResImage(string key, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize._016x16)
			{
			return GlobalResources.LoadResImage(_Resources, key, size);
			}

		public static System.Drawing.Bitmap LoadResBitmap(string key, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize._016x16)
			{
			return GlobalResources.LoadResBitmap(_Resources, key, size);
			}

		/// <summary>
		/// This overload takes an explicit pixel Size instead of one of the ImageSize steps.
		/// </summary>
		public static System.Drawing.Image LoadResImage(string key, System.Drawing.Size size)
			{
			return GlobalResources.LoadResImage(_Resources, key, size);
			}

		public static System.Drawing.Bitmap LoadResBitmap(string key, System.Drawing.Size size)
			{
			return GlobalResources.LoadResBitmap(_Resources, key, size);
			}


		/// <summary>
		/// The LoadResIcon* overloads read icon resources and return them as Image or Bitmap, for
		/// controls that need an image rather than an Icon.
		/// </summary>
		public static System.Drawing.Image LoadResIconImage(string key)
			{
			return GlobalResources.LoadResIconImage(_Resources, key);
			}

		public static System.Drawing.Bitmap LoadResIconBitmap(string key)
			{
			return GlobalResources.LoadResIconBitmap(_Resources, key);
			}


		public static System.Drawing.Image LoadResIconImage(string key, ObteTo.Gdm.ImageSize size)
			{
			return GlobalResources.LoadResIconImage(_Resources, key, size);
			}

		public static System.Drawing.Bitmap LoadResIconBitmap(string key, ObteTo.Gdm.ImageSize size)
			{
			return GlobalResources.LoadResIconBitmap(_Resources, key, size);
			}


		public static System.Drawing.Image LoadResIconImage(string key, System.Drawing.Size size)
			{
			return GlobalResources.LoadResIconImage(_Resources, key, size);
			}

		public static System.Drawing.Bitmap LoadResIconBitmap(string key, System.Drawing.Size size)
			{
			return GlobalResources.LoadResIconBitmap(_Resources, key, size);
			}


		/// <summary>
		/// Loads a button icon from resource, using java.NetBeans naming convention,
		/// using the proposed ImageSize
		/// </summary>
		/// <param name="key">the name of the resource</param>
		/// <returns>the loaded system Icon</returns>
		public static System.Drawing.Icon LoadResIcon(string key)
			{
			// The result is a new Icon object that the caller owns, so it should be disposed when
			// no longer used.
			return GlobalResources.LoadResIcon(_Resources, key);
			}

		public static System.Drawing.Icon LoadResIcon(string key, ObteTo.Gdm.ImageSize size)
			{
			return GlobalResources.LoadResIcon(_Resources, key, size);
			}

		public static System.Drawing.Icon LoadResIcon(string key, System.Drawing.Size size)
			{
			return GlobalResources.LoadResIcon(_Resources, key, size);
			}


		public static System.Windows.Forms.Cursor LoadResCursor(string key)
			{
			return GlobalResources.LoadResCursor(_Resources, key);
			}

		/// <summary>
		/// Overloads with args format the loaded text with those arguments; overloads without args
		/// return it as stored.
		/// </summary>
		public static string LoadResMenuString(int id)
			{
			return GlobalResources.LoadResMenuString(_Resources, id);
			}

		public static string LoadResMenuString(int id, params object[] args)
			{
			return GlobalResources.LoadResMenuString(_Resources, id, args);
			}

		public static string LoadResMenuString(string key, int id)
			{
			return GlobalResources.LoadResMenuString(_Resources, key, id);
			}

		public static string LoadResMenuString(string key, int id, params object[] args)
			{
			return GlobalResources.LoadResMenuString(_Resources, key, id, args);
			}


		public static string LoadResString(int id)
			{
			return GlobalResources.LoadResString(_Resources, id);
			}

		public static string LoadResString(int id, params object[] args)
			{
			return GlobalResources.LoadResString(_Resources, id, args);
			}

		public static string LoadResString(string key)
			{
			return GlobalResources.LoadResString(_Resources, key);
			}

		public static string LoadResString(string key, params object[] args)
			{
			return GlobalResources.LoadResString(_Resources, key, args);
			}

		#endregion

		/// <summary>
		/// Matches the text between "when [{" and "}] then [{" and the closing "}]", with any run
		/// of whitespace or line breaks allowed around each keyword; the brace and bracket pairs
		/// are escaped because they are regex metacharacters.
		/// </summary>
		internal const string REGEX_READONLY_REGION = @"[\r\n\s]*when[\r\n\s]*\[\{|\}\][\r\n\s]*then[\r\n\s]*\[\{|\}\]";
		}
	}
