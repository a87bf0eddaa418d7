using System; // String

namespace ObteTo.Gcb.ExcelAddIn
{
  using ObteTo.Gdm.Resources;

  /// <summary>
  /// Represents the resource entry-point.
  /// </summary>
  /// <!-- ======================================================================== --> 
  internal static class ResModule
  {
    #region Fields

    /// <summary>
    /// Gets the resource manager.
    /// </summary>
    private static readonly System.Resources.ResourceManager _Resources;

    /// <summary>
    /// The Excel Add-In title.
    /// </summary>
    public const String APP_TITLE = "Veldelia CurveBuilder ExcelAdd-In"; 

		/// <summary>
		/// The product resolver URI.
		/// </summary>
		internal const String PRODUCT_URI = "Product://";

    /// <summary>
    /// The Contract Data resolver URI.
    /// </summary>
    internal const String CONTRACT_DATA_URI = "ContractData://";

    /// <summary>
    /// The Contract Data Series resolver URI.
    /// </summary>
    internal const String CONTRACT_DATA_SERIES_URI = "ContractDataSeries://";

    /// <summary>
    /// Contract Data time series type.
    /// </summary>
    internal const String CONTRACT_DATA = "ContractData";

    /// <summary>
    /// Contract Data Series time series type.
    /// </summary>
    internal const String CONTRACT_DATA_SERIES = "ContractDataSeries";

    /// <summary>
    /// Gets the Forward Curve resolve URI.
    /// </summary>
	  internal const String FORWARD_CURVE_URI = "ForwardCurve://";

    /// <summary>
    /// Gets the Curve resolve URI.
    /// </summary>
    internal const String CURVE_URI = "curve://";

    /// <summary>
    /// Gets the CurveDefinition or Curve resolver URI.
    /// </summary>
    internal const String CURVE_DEFINITION_URI = "curvedefinition://";

		/// <summary>
		/// The tenors column used for Forward Curves.
		/// </summary>
		internal const string TENOR_COLUMN = "Tenors";		

		/// <summary>
		/// The absolute tenors column used for Forward Curves.
		/// </summary>
    internal const string ABSTENOR_COLUMN = "Absolute Tenors";

    /// <summary>
    /// The status information column.
    /// </summary>
    internal const string STATUS_INFO_COLUMN = "Status Information";

    /// <summary>
    /// The status column.
    /// </summary>
    internal const string STATUS_COLUMN = "Status";

    /// <summary>
    /// The expiry date column.
    /// </summary>
    internal const string EXPIRY_COLUMN = "Expiry";

    /// <summary>
    /// The start date column.
    /// </summary>
    internal const string STARTDATE_COLUMN = "Start Date";

    /// <summary>
    /// The end date column.
    /// </summary>
    internal const string ENDDATE_COLUMN = "End Date";

    /// <summary>
    /// The change column.
    /// </summary>
    internal const string CHANGE_COLUMN = "Change";

    /// <summary>
    /// The source column.
    /// </summary>
    internal const string SOURCE_COLUMN = "Source";

    /// <summary>
    /// The compliance column.
    /// </summary>
    internal const string COMPLIANCE_COLUMN = "Compliance";

    /// <summary>
    /// The failed status column.
    /// </summary>
    internal const string FAILED_STATUS_COLUMN = "Failed Status";

    /// <summary>
    /// The plausible status column.
    /// </summary>
    internal const string PLAUSIBLE_STATUS_COLUMN = "Plausible Status";

    /// <summary>
    /// The price type status column.
    /// </summary>
    internal const string PRICETYPE_COLUMN = "Price Type";

		/// <summary>
		/// The Curve Series column.
		/// </summary>
		internal const string CURVE_SERIES = "Series";
		
		/// <summary>
		/// The Curves column.
		/// </summary>
		internal const string CURVES = "Curves";

    /// <summary>
    /// The GcbReadSave column.
    /// </summary>
    internal const string GCBREADSAVE = "GcbReadSave";
    
    /// <summary>
    /// The Gcb Tenors column.
    /// </summary>
    internal const string GCBTENORS = "GcbTenors";

    #endregion Fields

    #region Methods

    /// <summary>
    /// Loads the string
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <returns>The <see cref="string"/> or an empty <see cref="string"/> on failure.</returns>
    public static String LoadResData(String key)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResData(_Resources, key);
    }

    /// <summary>
    /// Loads the string
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="encoding">The encoding.</param>
    /// <returns>The <see cref="string"/> or <see cref="string.Empty"/> on failure.</returns>
    public static String LoadResData(String key, System.Text.Encoding encoding)
    {
      // This differs from the single-argument overload only in passing the caller's encoding
      // through, so the same key can be read with a chosen encoding.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResData(_Resources, key, encoding);
    }

    /// <summary>
    /// Loads the bytes.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <returns>The byte[] or an empty byte[] on failure.</returns>
    public static Byte[] LoadResBytes(String key)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResBytes(_Resources, key);
    }

    /// <summary>
    /// Loads resource data assuming a <see cref="System.IO.UnmanagedMemoryStream"/>.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <returns>Returns a <see cref="System.IO.UnmanagedMemoryStream"/> or <b>null</b>.</returns>
    public static System.IO.UnmanagedMemoryStream LoadResStream(string key)
    {
      // The result may be null, so callers check it before reading. Being a Stream, it is
      // disposable by whoever holds it after the read.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResStream(_Resources, key);
    }

    #region Images (state)

    /// <summary>
    /// Loads an image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="state">The <see cref="ObteTo.Gdm.ImageState"/> value.</param>
    /// <param name="size">The <see cref="ObteTo.Gdm.ImageSize"/> value.</param> 
    /// <returns>Returns an <see cref="System.Drawing.Image"/> object.</returns>
    public static System.Drawing.Image LoadResImage(String key, ObteTo.Gdm.ImageState state, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize.Size16)
    {
      // The state has no default value, so a call that passes only a key cannot bind here. It
      // resolves to the ImageSize overload below, which uses Size16.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResImage(_Resources, key, state, size);
    }


    /// <summary>
    /// Loads an image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="state">The <see cref="ObteTo.Gdm.ImageState"/> value.</param>
    /// <param name="size">The <see cref="ObteTo.Gdm.ImageSize"/> value.</param> 
    /// <returns>Returns an <see cref="System.Drawing.Bitmap"/> object.</returns>
    public static System.Drawing.Bitmap LoadResBitmap(String key, ObteTo.Gdm.ImageState state, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize.Size16)
    {
      // As with LoadResImage, a call that passes only a key skips this overload because state is
      // required, and gets the Size16 bitmap from the overload below.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResBitmap(_Resources, key, state, size);
    }

    #endregion

    #region Images

    /// <summary>
    /// Loads an image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="ObteTo.Gdm.ImageSize"/> value.</param> 
    /// <returns>Returns an <see cref="System.Drawing.Image"/> object.</returns>
    public static System.Drawing.Image LoadResImage(String key, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize.Size16)
    {
      // This is the overload a key-only call resolves to, so Size16 is the effective default size
      // for LoadResImage(key).
      return ObteTo.Gdm.Resources.GlobalResources.LoadResImage(_Resources, key, size);
    }


    /// <summary>
    /// Loads an image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="ObteTo.Gdm.ImageSize"/> value.</param> 
    /// <returns>Returns an <see cref="System.Drawing.Bitmap"/> object.</returns>
    public static System.Drawing.Bitmap LoadResBitmap(String key, ObteTo.Gdm.ImageSize size = ObteTo.Gdm.ImageSize.Size16)
    {
      // This is the overload a key-only call resolves to, so Size16 is the effective default size
      // for LoadResBitmap(key).
      return ObteTo.Gdm.Resources.GlobalResources.LoadResBitmap(_Resources, key, size);
    }

    /// <summary>
    /// Loads an image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="System.Drawing.Size"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Image"/> object.</returns>
    public static System.Drawing.Image LoadResImage(String key, System.Drawing.Size size)
    {
      // This takes an explicit pixel Size instead of one of the ImageSize steps. Callers pick it
      // when the wanted size is not one of those values.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResImage(_Resources, key, size);
    }


    /// <summary>
    /// Loads an image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="System.Drawing.Size"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Bitmap"/> object.</returns>
    public static System.Drawing.Bitmap LoadResBitmap(String key, System.Drawing.Size size)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResBitmap(_Resources, key, size);
    }

    /// <summary>
    /// Loads an Icon image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <returns>Returns an icon image.</returns>
    public static System.Drawing.Image LoadResIconImage(String key)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIconImage(_Resources, key);
    }

    /// <summary>
    /// Loads an Icon image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <returns>Returns an icon image.</returns>
    public static System.Drawing.Bitmap LoadResIconBitmap(String key)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIconBitmap(_Resources, key);
    }

    /// <summary>
    /// Loads an Icon image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="ObteTo.Gdm.ImageSize"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Image"/> object.</returns>
    public static System.Drawing.Image LoadResIconImage(String key, ObteTo.Gdm.ImageSize size)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIconImage(_Resources, key, size);
    }

    /// <summary>
    /// Loads an Icon image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="ObteTo.Gdm.ImageSize"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Bitmap"/> object.</returns>
    public static System.Drawing.Bitmap LoadResIconBitmap(String key, ObteTo.Gdm.ImageSize size)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIconBitmap(_Resources, key, size);
    }

    /// <summary>
    /// Loads an Icon image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="System.Drawing.Size"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Image"/> object.</returns>
    public static System.Drawing.Image LoadResIconImage(String key, System.Drawing.Size size)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIconImage(_Resources, key, size);
    }

    /// <summary>
    /// Loads an Icon image.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="System.Drawing.Size"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Bitmap"/> object.</returns>
    public static System.Drawing.Bitmap LoadResIconBitmap(String key, System.Drawing.Size size)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIconBitmap(_Resources, key, size);
    }

    /// <summary>
    /// Loads an icon.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>    
    /// <returns>Returns an <see cref="System.Drawing.Icon"/> object.</returns>
    public static System.Drawing.Icon LoadResIcon(String key)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIcon(_Resources, key);
    }

    /// <summary>
    /// Loads an icon.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="ObteTo.Gdm.ImageSize"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Icon"/> object.</returns>
    public static System.Drawing.Icon LoadResIcon(String key, ObteTo.Gdm.ImageSize size)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIcon(_Resources, key, size);
    }

    /// <summary>
    /// Loads an icon.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="size">The <see cref="System.Drawing.Size"/> value.</param>      
    /// <returns>Returns an <see cref="System.Drawing.Icon"/> object.</returns>
    public static System.Drawing.Icon LoadResIcon(String key, System.Drawing.Size size)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResIcon(_Resources, key, size);
    }

    /// <summary>
    /// Loads a cursor.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>    
    /// <returns>Returns an <see cref="System.Windows.Forms.Cursor"/> object.</returns>
    public static System.Windows.Forms.Cursor LoadResCursor(String key)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResCursor(_Resources, key);
    }

    #endregion

    #region Strings (Menu*, String*)

    /// <summary>
    /// Loads the resource menu string.
    /// </summary>
    /// <param name="id">The string menu resource identifier.</param>
    /// <returns>Returns the menu string.</returns>
    public static string LoadResMenuString(int id)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, id);
    }

    /// <summary>
    /// Loads the resource menu string.
    /// </summary>
    /// <param name="id">The string menu resource identifier.</param>
    /// <param name="args">Strings of formatted arguments.</param>
    /// <returns>Returns the menu string.</returns>
    public static string LoadResMenuString(int id, params object[] args)
    {
      // A call with only an id binds to the overload above, not to this one with an empty args
      // array, because C# prefers the normal form over the expanded params form. Passing a single
      // null binds args itself to null rather than to an array holding one null.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, id, args);
    }

    /// <summary>
    /// Loads the resource menu string.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="id">The string menu resource identifier.</param>
    /// <returns>Returns the menu string.</returns>
    public static string LoadResMenuString(string key, int id)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, key, id);
    }

    /// <summary>
    /// Loads the resource menu string.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="id">The string menu resource identifier.</param>
    /// <param name="args">Strings of formatted arguments.</param>
    /// <returns>Returns the menu string.</returns>
    public static string LoadResMenuString(string key, int id, params object[] args)
    {
      // The same params rules apply here: a call with only key and id binds to the overload
      // without args, and a lone null argument becomes a null args array.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResMenuString(_Resources, key, id, args);
    }

    /// <summary>
    /// Loads the string resource.
    /// </summary>
    /// <param name="id">The string resource identifier.</param>
    /// <returns>Returns the string.</returns>
    public static string LoadResString(int id)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, id);
    }

    /// <summary>
    /// Loads the string resource.
    /// </summary>
    /// <param name="id">The string resource identifier.</param>
    /// <param name="args">Strings of formatted arguments.</param>
    /// <returns>Returns the string.</returns>
    public static string LoadResString(int id, params object[] args)
    {
      // A call with only an id never reaches this overload. A lone null argument arrives as a null
      // array, not as an array with one null element.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, id, args);
    }

    /// <summary>
    /// Loads the string resource.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <returns>Returns the string.</returns>
    public static string LoadResString(string key)
    {
      return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, key);
    }

    /// <summary>
    /// Loads the string resource.
    /// </summary>
    /// <param name="key">The string resource identifier.</param>
    /// <param name="args">Strings of formatted arguments.</param>
    /// <returns>Returns the string.</returns>
    public static string LoadResString(string key, params object[] args)
    {
      // A second string argument is wrapped into a one-element args array here. A call with only a
      // key binds to the overload above.
      return ObteTo.Gdm.Resources.GlobalResources.LoadResString(_Resources, key, args);
    }
    #endregion

    #endregion

    /// <summary>
    /// Initializes static members of the <see cref="ResModule"/> class.
    /// </summary>
    static ResModule()
    {
      // The base name must match the manifest name of the embedded resources: the root namespace,
      // the Properties folder and the file name without extension. Renaming the namespace or
      // moving Resources.resx breaks every lookup. The break does not show here, because
      // constructing the manager reads nothing; it shows on the first lookup. The string constants
      // above are compiled into callers as literals, so reading them never runs this constructor.
      // It runs on the first call to one of the LoadRes methods.
      _Resources = new System.Resources.ResourceManager("ObteTo.Gcb.ExcelAddIn.Properties.Resources", typeof(ResModule).Assembly);
    }
  } //..class ResModule
} //..namespace ObteTo.Gcb.ExcelAddIn
