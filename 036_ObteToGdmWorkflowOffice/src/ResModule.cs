/*
 * Loads strings, images, bitmaps, icons, cursors and raw data from this assembly's embedded
 * resources. A single ResourceManager is created by the static constructor. Every method passes
 * that manager with its own arguments to the matching GlobalResources method and returns that
 * method's result. Callers such as the ribbon setup use these static methods directly without
 * creating an instance.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using ObteTo.Gdm.Resources;
using System.IO;
using System.Text;
using ObteTo.Gdm;


namespace ObteTo.Gdm.Workflow.Office
{
	class ResModule
	{
		#region Private Fields

		/// <summary>
		/// Shared by all methods; it is readonly and set only in the static constructor, which the
		/// runtime runs once before the first static call.
		/// </summary>
		static readonly System.Resources.ResourceManager _Resources;

		#endregion

		#region Constructors

		static ResModule()
		{
			// The base name must match the embedded resources' manifest name in this assembly, or
			// lookups through this manager fail.
			_Resources = new System.Resources.ResourceManager( "ObteTo.Gdm.Workflow.Office.Properties.Resources", typeof( ResModule ).Assembly );
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// The overloads differ only in which GlobalResources overload they reach; none adds checks
		/// or caching, so null or unknown keys behave as GlobalResources makes them.
		/// </summary>
		public static string LoadResData( string key )
		{
			return GlobalResources.LoadResData( _Resources, key );
		}

		public static string LoadResData( string key, Encoding encoding )
		{
			return GlobalResources.LoadResData( _Resources, key, encoding );
		}

		public static byte[] LoadResBytes( string key )
		{
			return GlobalResources.LoadResBytes( _Resources, key );
		}

		public static UnmanagedMemoryStream LoadResStream( string key )
		{
			return GlobalResources.LoadResStream( _Resources, key );
		}

		public static Image LoadResImage( string key, ImageState state, ImageSize size = ImageSize.ImageSize16 )
		{
			return GlobalResources.LoadResImage( _Resources, key, state, size );
		}

		public static Bitmap LoadResBitmap( string key, ImageState state, ImageSize size = ImageSize.ImageSize16 )
		{
			return GlobalResources.LoadResBitmap( _Resources, key, state, size );
		}

		/// <summary>
		/// Calls that pass a key and an ImageSize bind to this overload, such as
		/// LoadResImage("RunWorkflow", ImageSize.ImageSize32) in the plugin; with only a key, the
		/// size defaults to ImageSize16.
		/// </summary>
		public static Image LoadResImage( string key, ImageSize size = ImageSize.ImageSize16 )
		{
			return GlobalResources.LoadResImage( _Resources, key, size );
		}

		public static Bitmap LoadResBitmap( string key, ImageSize size = ImageSize.ImageSize16 )
		{
			return GlobalResources.LoadResBitmap( _Resources, key, size );
		}

		/// <summary>
		/// Takes an explicit System.Drawing.Size instead of an ImageSize step.
		/// </summary>
		public static Image LoadResImage( string key, Size size )
		{
			return GlobalResources.LoadResImage( _Resources, key, size );
		}

		public static Bitmap LoadResBitmap( string key, Size size )
		{
			return GlobalResources.LoadResBitmap( _Resources, key, size );
		}

		public static Image LoadResIconImage( string key )
		{
			return GlobalResources.LoadResIconImage( _Resources, key );
		}

		public static Bitmap LoadResIconBitmap( string key )
		{
			return GlobalResources.LoadResIconBitmap( _Resources, key );
		}

		public static Image LoadResIconImage( string key, ImageSize size )
		{
			return GlobalResources.LoadResIconImage( _Resources, key, size );
		}

		public static Bitmap LoadResIconBitmap( string key, ImageSize size )
		{
			return GlobalResources.LoadResIconBitmap( _Resources, key, size );
		}

		public static Image LoadResIconImage( string key, Size size )
		{
			return GlobalResources.LoadResIconImage( _Resources, key, size );
		}

		public static Bitmap LoadResIconBitmap( string key, Size size )
		{
			return GlobalResources.LoadResIconBitmap( _Resources, key, size );
		}

		public static Icon LoadResIcon( string key )
		{
			return GlobalResources.LoadResIcon( _Resources, key );
		}

		public static Icon LoadResIcon( string key, ImageSize size )
		{
			return GlobalResources.LoadResIcon( _Resources, key, size );
		}

		public static Icon LoadResIcon( string key, Size size )
		{
			return GlobalResources.LoadResIcon( _Resources, key, size );
		}

		public static Cursor LoadResCursor( string key )
		{
			return GlobalResources.LoadResCursor( _Resources, key );
		}

		/// <summary>
		/// Menu-string overloads resolve by argument order: an int first reaches the id-only forms,
		/// and a string first reaches the key-and-id forms.
		/// </summary>
		public static string LoadResMenuString( int id )
		{
			return GlobalResources.LoadResMenuString( _Resources, id );
		}

		/// <summary>
		/// For a call such as LoadResMenuString(5), the compiler prefers the overload without
		/// params, so this one runs only when format arguments are passed.
		/// </summary>
		public static string LoadResMenuString( int id, params object[] args )
		{
			return GlobalResources.LoadResMenuString( _Resources, id, args );
		}

		public static string LoadResMenuString( string key, int id )
		{
			return GlobalResources.LoadResMenuString( _Resources, key, id );
		}

		public static string LoadResMenuString( string key, int id, params object[] args )
		{
			return GlobalResources.LoadResMenuString( _Resources, key, id, args );
		}

		public static string LoadResString( int id )
		{
			return GlobalResources.LoadResString( _Resources, id );
		}

		public static string LoadResString( int id, params object[] args )
		{
			return GlobalResources.LoadResString( _Resources, id, args );
		}

		public static string LoadResString( string key )
		{
			return GlobalResources.LoadResString( _Resources, key );
		}

		/// <summary>
		/// A call with a key and arguments binds here and passes the args array on to
		/// GlobalResources.
		/// </summary>
		public static string LoadResString( string key, params object[] args )
		{
			return GlobalResources.LoadResString( _Resources, key, args );
		}

		#endregion
	}
}
