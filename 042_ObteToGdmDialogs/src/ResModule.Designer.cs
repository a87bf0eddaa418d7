using System.Resources;
using ObteTo.Gdm.Resources;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;
using Size = System.Drawing.Size;

namespace ObteTo.Gdm.Dialogs
{
	internal static class ResModule
	{
		private static readonly System.Resources.ResourceManager _Resources;

		static ResModule()
		{
			_Resources = new System.Resources.ResourceManager("ObteTo.Gdm.Dialogs.Properties.Resources", typeof(ResModule).Assembly);
		}

		public static string LoadResData(string key)
		{
			return GlobalResources.LoadResData(_Resources, key);
		}
		public static string LoadResData(string key, Encoding encoding)
		{
			return GlobalResources.LoadResData(_Resources, key, encoding);
		}
		public static byte[] LoadResBytes(string key)
		{
			return GlobalResources.LoadResBytes(_Resources, key);
		}
		public static UnmanagedMemoryStream LoadResStream(string key)
		{
			return GlobalResources.LoadResStream(_Resources, key);
		}

		public static Image LoadResImage(string key, ImageState state, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResImage(_Resources, key, state, size);
		}
		public static Bitmap LoadResBitmap(string key, ImageState state, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResBitmap(_Resources, key, state, size);
		}
		public static Image LoadResImage(string key, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResImage(_Resources, key, size);
		}
		public static Bitmap LoadResBitmap(string key, ImageSize size = ImageSize.Small)
		{
			return GlobalResources.LoadResBitmap(_Resources, key, size);
		}
		public static Image LoadResImage(string key, Size size)
		{
			return GlobalResources.LoadResImage(_Resources, key, size);
		}
		public static Bitmap LoadResBitmap(string key, Size size)
		{
			return GlobalResources.LoadResBitmap(_Resources, key, size);
		}

		public static Image LoadResIconImage(string key)
		{
			return GlobalResources.LoadResIconImage(_Resources, key);
		}
		public static Bitmap LoadResIconBitmap(string key)
		{
			return GlobalResources.LoadResIconBitmap(_Resources, key);
		}
		public static Image LoadResIconImage(string key, ImageSize size)
		{
			return GlobalResources.LoadResIconImage(_Resources, key, size);
		}
		public static Bitmap LoadResIconBitmap(string key, ImageSize size)
		{
			return GlobalResources.LoadResIconBitmap(_Resources, key, size);
		}
		public static Image LoadResIconImage(string key, Size size)
		{
			return GlobalResources.LoadResIconImage(_Resources, key, size);
		}
		public static Bitmap LoadResIconBitmap(string key, Size size)
		{
			return GlobalResources.LoadResIconBitmap(_Resources, key, size);
		}
		public static Icon LoadResIcon(string key)
		{
			return GlobalResources.LoadResIcon(_Resources, key);
		}
		public static Icon LoadResIcon(string key, ImageSize size)
		{
			return GlobalResources.LoadResIcon(_Resources, key, size);
		}
		public static Icon LoadResIcon(string key, Size size)
		{
			return GlobalResources.LoadResIcon(_Resources, key, size);
		}

		public static Cursor LoadResCursor(string key)
		{
			return GlobalResources.LoadResCursor(_Resources, key);
		}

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
	}
}
