/*
 * Exposes Excel worksheet functions that fetch series, curve and property data from a connected
 * data service and return them as cell arrays, plus a few utility functions and a monthly
 * rescaling function. Functions is the add-in module: it registers itself for COM, owns a
 * component container, and in InitializeComponent builds one function category whose descriptors
 * name each worksheet function and its parameters in order. The callable code sits in the nested
 * static class XLLContainer. Most data functions follow one path: a gate on a toolbar control,
 * argument checks that return a one-cell message array instead of throwing, a connection check,
 * normalising of the model and range arguments, a fetch through FormulaHandler or the workbook's
 * cached helper, and shaping of the result. Failures along that path are logged and handed back as
 * cell text, and Monthly dispatches to six private converters that bucket date/value pairs into
 * rows labelled with the first day of each month.
 */
namespace ObteTo.Gdm.ExcelAddIn
{
  using System;
  using System.Collections.Generic;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Text.RegularExpressions;
  using ObroVik.MSO;
  using ObteTo.DataLibrary;
  using ObteTo.Gdm.API;
  using ObteTo.Gdm.Base;
  using ObteTo.Gdm.Core;
  using ObteTo.Gdm.Extensibility;

  /// <summary>
  /// Add-in Express XLL module class.
  /// Contains registration information and XLFunction declarations.
  /// </summary>
  [ComVisible(true)]
  [GuidAttribute("DF03B216-C8E3-4A4E-9E1F-84F6A130BBD8")]
  public class Functions : ObroVik.MSO.ADXXLLModule
  {
    /// <summary>
    /// Text returned by GdmProfileValue, GdmCurveValue and GdmQuote when they cannot produce a
    /// value. Because it is a plain string, the cell shows this text rather than an Excel error
    /// value, so formulas testing for errors with ISERROR will not see it as one.
    /// </summary>
    public const string ERROR = "Error!";
    /// <summary>
    /// Lower year bound used only by GdmProfileValue, which returns ERROR for a date whose year is
    /// below it. The curve functions compare against a literal 1900 instead, so changing this
    /// constant affects GdmProfileValue alone.
    /// </summary>
    public const int MIN_YEAR = 1990;
    /// <summary>
    /// Matches two digits, a slash, two digits, a slash, then any run of digits, including none.
    /// The pattern is not anchored, so a match anywhere inside the tenor string counts.
    /// GdmCurveValue uses it to decide whether a tenor is a date that must be rewritten into
    /// year-M-month form; being static and compiled, one instance serves every call.
    /// </summary>
    private static readonly Regex _TenorDateFormatChecker = new Regex("[0-9]{2}\\/[0-9]{2}\\/[0-9]*", RegexOptions.Compiled);

    /// <summary>
    /// Return the add-in IContainer. Used for the add-in's resource management.
    /// Must be implemented in every add-in to return the components collection.
    /// </summary>
    /// <returns>Returns the container.</returns>
    public override System.ComponentModel.IContainer GetContainer()
    {
      // Creates the container on first request so this method never returns null. The
      // constructor's InitializeComponent also assigns a fresh container to the same field, and
      // every descriptor is built against whatever container the field holds at that moment.
      if (this.components == null)
        this.components = new System.ComponentModel.Container();

      // The same container instance is returned on every later call, so resources added to it are
      // released together in Dispose.
      return this.components;
    }

    /// <summary>
    /// ObroVik.MSO.ADXXLLModule.RegisterXLL is a helper method that perform an
    /// XLL-specific registration required by all XLLs build with Add-in Express.
    /// </summary>
    /// <param name="t">Type of this module.</param>
    [ComRegisterFunction]
    public static void RegisterXLL(Type t)
    {
      // Delegates to the base module's registration helper. The ComRegisterFunction attribute
      // makes COM registration call this method with the module's type, so it runs at registration
      // time, not when Excel loads the add-in.
      ObroVik.MSO.ADXXLLModule.RegisterXLLInternal(t);
    }

    /// <summary>
    /// Runs on COM unregistration and mirrors RegisterXLL through the base module's unregistration
    /// helper; the two methods are meant to stay paired so registration and removal touch the same
    /// entries.
    /// </summary>
    [ComUnregisterFunction]
    public static void UnregisterXLL(Type t)
    {
      ObroVik.MSO.ADXXLLModule.UnregisterXLLInternal(t);
    }

    /// <summary>
    /// Every category, function and parameter descriptor is created in InitializeComponent, so
    /// without that call all the descriptor fields below stay null and no worksheet function is
    /// described to Excel.
    /// </summary>
    public Functions()
    {
      // This call is required by the Designer.
      InitializeComponent();
    }

    /// <summary>
    /// Cleans up any resources being used.
    /// </summary>
    /// <param name="disposing"><b>True</b> if the managed resources should be disposed; otherwise, <b>False</b>.</param>
    protected override void Dispose(bool disposing)
    {
      // Managed components are released only when disposing is true, that is on an explicit
      // Dispose rather than from a finalizer. Disposing the container reaches the descriptors,
      // which were each handed this container in their constructors.
      if (disposing && components != null)
        components.Dispose();

      // The base module's cleanup runs last on both the disposing and the finalizer path.
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #region XLFunction declarations
    /// <summary>
    /// Descriptor fields for the worksheet functions. InitializeComponent creates each against the
    /// components container, sets FunctionName and ParameterName, and adds every function
    /// descriptor to this category in the order the Function Wizard lists them. Each FunctionName
    /// is the same text as a public static method of XLLContainer, and parameters appear in the
    /// order they are added to each descriptor. Several fields carry numbered names;
    /// obdelixExcelFunctionDescriptor3, for example, is the descriptor named GdmHeader, so search
    /// by FunctionName rather than by field name when changing a function.
    /// </summary>
    private OBDELIXExcelFunctionCategory GdmFunctions;
    private OBDELIXExcelFunctionDescriptor GdmProfileArray;
    private OBDELIXExcelParameterDescriptor ProfileArrayModelUri;
    private OBDELIXExcelParameterDescriptor RangeUri;
    private OBDELIXExcelParameterDescriptor Reverse;
    private OBDELIXExcelParameterDescriptor MissingValue;
    private OBDELIXExcelParameterDescriptor Skip;
    private OBDELIXExcelFunctionDescriptor GdmProfile;
    private OBDELIXExcelParameterDescriptor ProfileModelUri;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor2;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor3;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor4;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor5;
    private OBDELIXExcelFunctionDescriptor GdmXLAddInVersion;
    private OBDELIXExcelFunctionDescriptor GdmTime;
    private OBDELIXExcelFunctionDescriptor GdmUri;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor1;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor6;
    private OBDELIXExcelFunctionDescriptor GdmProfileLast;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor7;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor8;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor9;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor10;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor11;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor12;
    private OBDELIXExcelFunctionDescriptor GdmProfileMatrix;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor13;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor14;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor15;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor16;
    private OBDELIXExcelFunctionDescriptor GdmCurveArray;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor17;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor18;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor19;
    private OBDELIXExcelFunctionDescriptor GdmProfileArrayLast;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor20;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor21;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor22;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor23;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor24;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor25;
    private OBDELIXExcelFunctionDescriptor GdmProfileArrayMatrix;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor26;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor27;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor28;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor29;
    private OBDELIXExcelFunctionDescriptor GdmPropertyValue;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor30;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor31;
    private OBDELIXExcelFunctionDescriptor GdmQuote;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor32;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor33;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor34;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor35;
    private OBDELIXExcelFunctionDescriptor GdmProfileValue;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor36;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor37;
    private OBDELIXExcelFunctionDescriptor GdmCurveValue;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor38;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor39;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor40;
    /// <summary>
    /// Descriptor for Monthly, with parameters indexValues and scaleMethod in that order.
    /// </summary>
    private OBDELIXExcelFunctionDescriptor Monthly;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor41;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor42;
    private OBDELIXExcelParameterDescriptor Preferences;
    /// <summary>
    /// Descriptor for GdmDataOptions; its two parameters are the rootValue and pref fields declared
    /// next.
    /// </summary>
    private OBDELIXExcelFunctionDescriptor GdmDataOptions;
    private OBDELIXExcelParameterDescriptor rootValue;
    private OBDELIXExcelParameterDescriptor pref;
    private OBDELIXExcelFunctionDescriptor GdmProfileArrayPref;
    private OBDELIXExcelFunctionDescriptor GdmCurveArrayPref;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor43;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor45;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor47;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor54;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor55;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor56;
    private OBDELIXExcelFunctionDescriptor GdmProfileArrayLastPref;
    private OBDELIXExcelFunctionDescriptor GdmProfileArrayMatrixPref;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor49;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor51;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor53;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor57;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor58;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor59;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor60;
    /// <summary>
    /// Descriptor whose FunctionName is GdmHeader, with a single parameter named uri held in
    /// obdelixExcelParameterDescriptor61.
    /// </summary>
    private OBDELIXExcelFunctionDescriptor obdelixExcelFunctionDescriptor3;
    private OBDELIXExcelParameterDescriptor obdelixExcelParameterDescriptor61;

    /// <summary>
    /// Holds the static entry points Excel calls. No state is stored here: connection state,
    /// settings and data access come from MyApp, OfficeSettings, FormulaHandler and ExcelHandler,
    /// and the only shared field used is the outer class's static tenor regex.
    /// </summary>
    internal static class XLLContainer
    {

      /// <summary>
      /// Yields the running module as a Functions instance, or null when the current instance is of
      /// another type. The data functions go through it to make calls back into the Excel worksheet
      /// function API.
      /// </summary>
      internal static Functions Module
      {
        get { return CurrentInstance as Functions; }
      }

      public static string GdmXLAddInVersion()
      {
        // Reads the version of the assembly that contains this code, not of Excel;
        // Version.ToString gives the dotted components that are defined, such as
        // major.minor.build.revision. No gate or connection check applies.
        return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
      }

      public static object GdmTime()
      {
        // Reads the clock on each call and formats it with the thread's current culture, since no
        // DefaultCulture scope is opened here.
        return DateTime.Now.ToLongTimeString();
      }

      public static object GdmUri(string label, string uri)
      {
        // A null or empty uri yields the mandatory-uri message as a plain string, not as the
        // one-cell array the data functions use; any other uri is echoed back unchanged.
        if (string.IsNullOrEmpty(uri))
        {
          return "Providing a valid model uri is mandatory";
        }

        return uri;
      }

      /// <summary>
      /// Shows the model Uri
      /// </summary>
      public static object GdmHeader(string uri)
      {
        // Unlike GdmUri, an empty uri yields null instead of a message. This method is registered
        // through the descriptor field obdelixExcelFunctionDescriptor3.
        if (string.IsNullOrEmpty(uri))
        {
          return null;
        }

        return uri;
      }

    /// <summary>
    /// Returns the given root value, or the default range uri when it is empty. This is a supporting function to other functions.
    /// </summary>
    public static object GdmDataOptions(string rootValue, object preferences)
    {
      // An empty or null rootValue is replaced by the default range from the Base library; any
      // other value is returned as given.
      if (string.IsNullOrEmpty(rootValue))
      {
        // Fully qualified because the outer class has a descriptor field called RangeUri, and
        // inside the nested class the short name would find that instance field instead of the
        // Base type.
        return ObteTo.Gdm.Base.RangeUri.GetDefault();
      }
      else
      {
        return rootValue;
      }
    }

    /// <summary>
    /// Obsolete, replaced by GdmProfileArray. Returns the function name only.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="reverse">To get the latest value at the first row</param>
    /// <param name="missingValue">This option allows convert the no-data values to a string format if user requires.</param>
    /// <param name="skipnd">This option allows user to skip the no-data values.</param>
    /// <returns>The function name</returns>
    public static string GdmProfile(object modelUri, [Optional] object rangeUri, [Optional] object reverse, [Optional] object missingValue, [Optional] object skipnd)
    {
      // Stub kept so existing formulas still resolve: the cell shows the function name and no
      // argument is read or data fetched.
      return "GdmProfile";
    }

    /// <summary>
    /// Gets Vertical Series. The values will be listed one below another.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="reverse">To get the latest value at the first row</param>
    /// <param name="missingValue">This option allows to place a string value where there is a missing data (instead of #N/A)</param>
    /// <param name="skipnd">This option allows user to skip the missing values when there is a missing data (instead of #N/A)</param>
    /// <returns>Vertical Series</returns>
    public static object[,] GdmProfileArray(object modelUri, [Optional] object rangeUri, [Optional] object reverse, [Optional] object missingValue, [Optional] object skipnd)
    {
      // Asks Excel, through the running module, to treat this function as non-volatile, so it is
      // recalculated when its inputs change rather than on every workbook recalculation. It runs
      // before any check so the setting applies even when an early return follows.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      // When the first control of the Standard command bar is disabled, the function returns null
      // before touching its arguments or the server.
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // A replacement for missing data must be text; a number or boolean here makes the function
      // return null. An omitted argument arrives as Missing.Value and passes.
      if ((missingValue != Missing.Value) && (!(missingValue is string)))
        return null;
      
      // When the model cell holds an Excel error value, the result is one cell holding whatever
      // was passed as rangeUri, which is Missing.Value if that argument was omitted.
      if (modelUri is OBDELIXExcelError)
        return new object[,] { { rangeUri } };

      // Omitted optional or required object arguments arrive as Missing.Value. The string array is
      // returned as object[,] through array covariance, so callers receive a one-cell message
      // instead of data.
      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      // Everything after this point runs inside a DefaultCulture scope; the using block disposes
      // it on every return path, including the early message returns and the catch.
      using (new DefaultCulture())
      {
        try
        {
          // If user disconnected the server using result window of right-panel, we need to break here.
          if (!MyApp.Connected)
          {
            // Reports a lost connection as cell text instead of attempting the fetch.
            object[,] errorMessage = new string[,] { { "Connect to server and retry" } };
            return errorMessage;
          }

          // An omitted range gets the literal default range string; GetNormeZas below can still
          // replace it.
          if (rangeUri is Missing)
          {
            rangeUri = "range://default/default";
          }
          else if (!(rangeUri is string))
          {
            // Any non-string, non-missing range is cast straight to OBDELIXExcelRef. A number or
            // boolean here throws, and the catch below turns that into the exception message in
            // the cell.
            OBDELIXExcelRef rangeRef = (OBDELIXExcelRef)rangeUri;
            // A cast of null yields null, so GetValue is skipped only when rangeUri itself was
            // null.
            if (rangeRef != null)
            {
              // Replaces the reference with the value of the referenced cell, so the rest of the
              // method works with that value; FillArray later receives it through ToString.
              rangeUri = rangeRef.GetValue();
            }
          }

          // A non-string model argument is read through its reference when it is one; anything
          // else, such as a number, is kept and passed on to GetModelUrisFromCell.
          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            // Covers a reference whose value comes back null, which would otherwise reach
            // GetModelUrisFromCell.
            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            // Strips one outer pair of braces from a string typed directly into the formula:
            // "{abc}" becomes "abc" and "{{abc}}" becomes "{abc}". Values read from a referenced
            // cell in the branch above are not stripped.
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          // Options start from defaults with the header format for -1 from the manager; each
          // optional argument below overrides its option only when supplied.
          SelectDataOptions sdOptions = new SelectDataOptions();
          sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          if (reverse != Missing.Value)
          {
            // Convert.ToBoolean turns numbers into true when non-zero and accepts the strings
            // "True" and "False" in any case; other text throws FormatException, which the catch
            // returns as the cell message.
            sdOptions.ReverseOrder = Convert.ToBoolean(reverse);
          }

          if (missingValue != Missing.Value)
          {
            // missingValue is known to be a string here because of the check at the top of the
            // method.
            sdOptions.ReplaceValue = Convert.ToString(missingValue);
          }

          if (skipnd != Missing.Value)
          {
            // The number is cast to SkipOption without a range check, so 1 becomes the enum member
            // with value 1 and an undefined number is still accepted by the cast.
            sdOptions.Skip = (SkipOption)Convert.ToInt32(skipnd);
          }

          string errorMesgFromFilter = string.Empty;
          // Splits the cell content into the collection of model uris that the fetch works on.
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          // rangeUri is passed by ref, so GetNormeZas may rewrite it. FillArray must read
          // rangeUri after this call, not the value resolved above.
          NormeZas normeZas = FormulaHandler.GetNormeZas(modelUris, ref rangeUri, ref errorMesgFromFilter);
          // Any message left by the fetch becomes the only cell of the result, and no data is
          // filled.
          if (errorMesgFromFilter != string.Empty)
          {
            object[,] errorMessage = new string[,] { { errorMesgFromFilter } };
            return errorMessage;
          }
          else
          {
            // FillArray receives the range as text after GetNormeZas may have rewritten it, the
            // function name as a label, -1 as the value count, and the options. The Last variants
            // pass a positive count in the same position.
            object[,] dataArray = FormulaHandler.FillArray(normeZas, rangeUri.ToString(), "GdmProfileArray", -1, sdOptions);
            return dataArray;
          }
        }
        catch (Exception ex)
        {
          // Logged at Error level with the exception; the cell receives only the exception
          // message.
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmProfileArray function");
          object[,] errorMessage = new string[,] { { ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Gets Vertical Series.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="preferences">Preferences name</param>
    /// <returns>Vertical Series</returns>
    public static object[,] GdmProfileArrayPref(object modelUri, [Optional] object rangeUri, [Optional] object preferences)
    {
      // Same volatility call and toolbar gate as GdmProfileArray; this variant has no missingValue
      // argument, so no type check for it follows.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // An error value in the model cell returns one cell holding rangeUri as passed.
      if (modelUri is OBDELIXExcelError)
        return new object[,] { { rangeUri } };

      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      using (new DefaultCulture())
      {
        try
        {
          // If user disconnected the server using result window of right-panel, we need to break here.
          if (!MyApp.Connected)
          {
            object[,] errorMessage = new string[,] { { "Connect to server and retry" } };
            return errorMessage;
          }

          // Range handling matches GdmProfileArray: an omitted range becomes the default literal
          // and a non-string value is cast to a reference and read.
          if (rangeUri is Missing)
          {
            rangeUri = "range://default/default";
          }
          else if (!(rangeUri is string))
          {
            OBDELIXExcelRef rangeRef = (OBDELIXExcelRef)rangeUri;
            if (rangeRef != null)
            {
              rangeUri = rangeRef.GetValue();
            }
          }

          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            // One outer pair of braces is removed from a typed string, as in the other profile
            // functions.
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          string errorMesgFromFilter = string.Empty;
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          // The fetch runs before the preferences are resolved, and the range argument may be
          // rewritten through the ref parameter.
          NormeZas normeZas = FormulaHandler.GetNormeZas(modelUris, ref rangeUri, ref errorMesgFromFilter);

          SelectDataOptions sdOptions;
          // An omitted, null or empty preferences name gives default options with header format
          // -1; the null-conditional keeps a null value from throwing.
          if ((preferences == Missing.Value) || (string.IsNullOrEmpty(preferences?.ToString())))
          {
            sdOptions = new SelectDataOptions();
            sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          }
          else
          {
            // With a name, the whole options object comes from the stored preferences, so the
            // header format and every other option are taken from there rather than from
            // GetHeaderFormat.
            sdOptions = MyApp.Manager.GetPreferences(preferences.ToString());
          }

          // The filter message is checked only after the preferences are loaded, so an exception
          // from GetPreferences reaches the catch first and its message is what the cell shows.
          if (errorMesgFromFilter != string.Empty)
          {
            object[,] errorMessage = new string[,] { { errorMesgFromFilter } };
            return errorMessage;
          }
          else
          {
            // The Pref function name is passed as the label, with -1 as the count, so every value
            // in the range is requested.
            object[,] dataArray = FormulaHandler.FillArray(normeZas, rangeUri.ToString(), "GdmProfileArrayPref", -1, sdOptions);
            return dataArray;
          }
        }
        catch (Exception ex)
        {
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmProfileArray function");
          object[,] errorMessage = new string[,] { { ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Obsolete, replaced by GdmProfileArrayLast. Returns the function name only.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="numberOfValues">Number of values to display</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="reverse">To get the latest value at the first row</param>
    /// <param name="missingValue">This option allows to place a string value where there is a missing data (instead of #N/A)</param>
    /// <param name="skipnd">This option allows user to skip the missing values when there is a missing data (instead of #N/A)</param>
    /// <returns>The function name</returns>
    public static string GdmProfileLast(object modelUri, int numberOfValues, [Optional] object rangeUri, [Optional] object reverse, [Optional] object missingValue, [Optional] object skipnd)
    {
      // Stub kept for existing formulas; it returns only the function name and reads no argument.
      return "GdmProfileLast";
    }

    /// <summary>
    /// Gets Vertical Series with specified amount of values
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="numberOfValues">Number of values to display</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="reverse">To get the latest value at the first row</param>
    /// <param name="missingValue">This option allows to place a string value where there is a missing data (instead of #N/A)</param>
    /// <param name="skipnd">This option allows user to skip the missing values when there is a missing data (instead of #N/A)</param>
    /// <returns>Vertical Series</returns>
    public static object[,] GdmProfileArrayLast(object modelUri, int numberOfValues, [Optional] object rangeUri, [Optional] object reverse, [Optional] object missingValue, [Optional] object skipnd)
    {
      // Same volatility call and toolbar gate as the other profile functions.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // A replacement for missing data must be text; anything else yields null.
      if ((missingValue != Missing.Value) && (!(missingValue is string)))
      {
        return null;
      }

      // The count is checked before the model argument, so 0 or a negative count returns this
      // message even when the model cell is empty or holds an error.
      if (numberOfValues < 1)
      {
        return new object[,] { { "Number of values must be greater than 0" } };
      }

      // An error value in the model cell returns one cell holding rangeUri as passed.
      if (modelUri is OBDELIXExcelError)
        return new object[,] { { rangeUri } };

      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      using (new DefaultCulture())
      {
        try
        {
          // If user disconnected the server using result window of right-panel, we need to break here.
          if (!MyApp.Connected)
          {
            object[,] errorMessage = new string[,] { { "Connect to server and retry" } };
            return errorMessage;
          }

          // An omitted range becomes the default literal; any other non-string value is cast to a
          // reference and read.
          if (rangeUri is Missing)
          {
            rangeUri = "range://default/default";
          }
          else if (!(rangeUri is string))
          {
            OBDELIXExcelRef rangeRef = (OBDELIXExcelRef)rangeUri;
            if (rangeRef != null)
            {
              rangeUri = rangeRef.GetValue();
            }
          }

          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            // One outer pair of braces is removed from a typed model string.
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          // Options are built the same way as in GdmProfileArray, from defaults plus any supplied
          // reverse, missingValue and skipnd arguments.
          SelectDataOptions sdOptions = new SelectDataOptions();
          sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          if (reverse != Missing.Value)
          {
            sdOptions.ReverseOrder = Convert.ToBoolean(reverse);
          }

          if (missingValue != Missing.Value)
          {
            sdOptions.ReplaceValue = Convert.ToString(missingValue);
          }

          if (skipnd != Missing.Value)
          {
            sdOptions.Skip = (SkipOption)Convert.ToInt32(skipnd);
          }

          string errorMesgFromFilter = string.Empty;
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          // GetNormeZas may rewrite rangeUri through its ref parameter, and the text passed to
          // FillArray below is taken after this call.
          NormeZas normeZas = FormulaHandler.GetNormeZas(modelUris, ref rangeUri, ref errorMesgFromFilter);

          if (errorMesgFromFilter != string.Empty)
          {
            object[,] errorMessage = new string[,] { { errorMesgFromFilter } };
            return errorMessage;
          }
          else
          {
            // The requested count goes to FillArray in place of the -1 used by GdmProfileArray,
            // with this function's name as the label.
            object[,] dataArray = FormulaHandler.FillArray(normeZas, rangeUri.ToString(), "GdmProfileArrayLast", numberOfValues, sdOptions);
            return dataArray;
          }
        }
        catch (Exception ex)
        {
          // Logged at Error level; the cell receives only the exception message.
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmProfileArrayLast function");
          object[,] errorMessage = new string[,] { { ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Gets Vertical Series with specified amount of values.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="numberOfValues">Number of values to display</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="preferences">Preferences name</param>
    /// <returns>Vertical Series</returns>
    public static object[,] GdmProfileArrayLastPref(object modelUri, int numberOfValues, [Optional] object rangeUri, [Optional] object preferences)
    {
      // Same volatility call and toolbar gate as the other profile functions.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // The count is validated first, before the error-value and omitted-model checks.
      if (numberOfValues < 1)
      {
        return new object[,] { { "Number of values must be greater than 0" } };
      }

      if (modelUri is OBDELIXExcelError)
        return new object[,] { { rangeUri } };

      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      using (new DefaultCulture())
      {
        try
        {
          // If user disconnected the server using result window of right-panel, we need to break here.
          if (!MyApp.Connected)
          {
            object[,] errorMessage = new string[,] { { "Connect to server and retry" } };
            return errorMessage;
          }

          // An omitted range becomes the default literal; any other non-string value is cast to a
          // reference and read.
          if (rangeUri is Missing)
          {
            rangeUri = "range://default/default";
          }
          else if (!(rangeUri is string))
          {
            OBDELIXExcelRef rangeRef = (OBDELIXExcelRef)rangeUri;
            if (rangeRef != null)
            {
              rangeUri = rangeRef.GetValue();
            }
          }

          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          string errorMesgFromFilter = string.Empty;
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          // The fetch runs before the preferences are resolved, and may rewrite the range.
          NormeZas normeZas = FormulaHandler.GetNormeZas(modelUris, ref rangeUri, ref errorMesgFromFilter);

          SelectDataOptions sdOptions;
          // An omitted, null or empty preferences name gives default options with header format
          // -1; otherwise the stored preferences supply every option.
          if ((preferences == Missing.Value) || (string.IsNullOrEmpty(preferences?.ToString())))
          {
            sdOptions = new SelectDataOptions();
            sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          }
          else
          {
            sdOptions = MyApp.Manager.GetPreferences(preferences.ToString());
          }

          if (errorMesgFromFilter != string.Empty)
          {
            object[,] errorMessage = new string[,] { { errorMesgFromFilter } };
            return errorMessage;
          }
          else
          {
            // The requested count and this function's name go to FillArray with the chosen
            // options.
            object[,] dataArray = FormulaHandler.FillArray(normeZas, rangeUri.ToString(), "GdmProfileArrayLastPref", numberOfValues, sdOptions);
            return dataArray;
          }
        }
        catch (Exception ex)
        {
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmProfileArrayLast function");
          object[,] errorMessage = new string[,] { { ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Obsolete, replaced by GdmProfileArrayMatrix. Returns the function name only.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="reverse">To get the latest value at the first row</param>
    /// <param name="missingValue">This option allows to place a string value where there is a missing data (instead of #N/A)</param>
    /// <returns>The function name</returns> 
    public static string GdmProfileMatrix(object modelUri, [Optional] object rangeUri, [Optional] object reverse, [Optional] object missingValue)
    {
      // Stub kept for existing formulas; it returns only the function name and reads no argument.
      return "GdmProfileMatrix";
    }

    /// <summary>
    /// Gets Hourly Series
    /// The hours will be listed across and the dates will be listed down.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="reverse">To get the latest value at the first row</param>
    /// <param name="missingValue">This option allows to place a string value where there is a missing data (instead of #N/A)</param>
    /// <returns>Hourly Series</returns> 
    public static object[,] GdmProfileArrayMatrix(object modelUri, [Optional] object rangeUri, [Optional] object reverse, [Optional] object missingValue)
    {
      // Same volatility call and toolbar gate as the array functions.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // A replacement for missing data must be text; anything else yields null.
      if ((missingValue != Missing.Value) && (!(missingValue is string)))
      {
        return null;
      }

      if (modelUri is OBDELIXExcelError)
        return new object[,] { { rangeUri } };

      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      using (new DefaultCulture())
      {
        try
        {
          // If user disconnected the server using result window of right-panel, we need to break here.
          if (!MyApp.Connected)
          {
            object[,] errorMessage = new string[,] { { "Connect to server and retry" } };
            return errorMessage;
          }

          if (rangeUri is Missing)
          {
            rangeUri = "range://default/default";
          }
          else if (!(rangeUri is string))
          {
            OBDELIXExcelRef rangeRef = (OBDELIXExcelRef)rangeUri;
            if (rangeRef != null)
            {
              rangeUri = rangeRef.GetValue();
            }

            // Unlike the array functions, a reference whose value comes back null falls back to
            // the default range instead of carrying null forward.
            if (rangeUri == null)
            {
              rangeUri = "range://default/default";
            }
          }

          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          // Options come from defaults plus reverse and missingValue; this function has no skip
          // option.
          SelectDataOptions sdOptions = new SelectDataOptions();
          sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          if (reverse != Missing.Value)
          {
            sdOptions.ReverseOrder = Convert.ToBoolean(reverse);
          }

          if (missingValue != Missing.Value)
          {
            sdOptions.ReplaceValue = Convert.ToString(missingValue);
          }

          string errorMesgFromFilter = string.Empty;
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          NormeZas normeZas = FormulaHandler.GetNormeZas(modelUris, ref rangeUri, ref errorMesgFromFilter);

          if (errorMesgFromFilter != string.Empty)
          {
            object[,] errorMessage = new string[,] { { errorMesgFromFilter } };
            return errorMessage;
          }
          else
          {
            if (normeZas.Count <= 0)
            {
              object[,] hourlyMatrix = FormulaHandler.FillHourlyMatrix(normeZas[0], sdOptions);
              return hourlyMatrix;
            }
            else if (!normeZas[0].HasException)
            {
              // Only the first fetched entry is examined anywhere below, so further model uris in
              // the cell do not affect the output. When that entry has no exception, its own
              // range, which may differ from the argument, is parsed, and a range that is not
              // intraday returns an info message instead of a matrix.
              RangeUri rangeuri = new RangeUri(normeZas[0].RangeUri);
              if (!rangeuri.IsIntraday)
              {
                object[,] info = new string[,] { { "Info:Only hourly series can be displayed using this function" } };
                return info;
              }
            }

            // An exception recorded on the first entry is shown as its text in one cell.
            if (normeZas[0].HasException)
            {
              object[,] error = new string[,] { { normeZas[0].Exception } };
              return error;
            }
            else
            {
              // The matrix is built from the first entry alone; the reverse and missingValue
              // choices reach it only through the options.
              object[,] hourlyMatrix = FormulaHandler.FillHourlyMatrix(normeZas[0], sdOptions);
              return hourlyMatrix;
            }
          }
        }
        catch (Exception ex)
        {
          // Logged at Error level; the cell receives only the exception message.
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmProfileArrayMatrix function");
          object[,] errorMessage = new string[,] { { ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Gets Hourly Series.
    /// The hours will be listed across and the dates will be listed down.
    /// </summary>
    /// <param name="modelUri">Gdm Uri of the series</param>
    /// <param name="rangeUri">Time window for data</param>
    /// <param name="preferences">Preferences name</param>
    /// <returns>Hourly Series</returns> 
    public static object[,] GdmProfileArrayMatrixPref(object modelUri, [Optional] object rangeUri, [Optional] object preferences)
    {
      // Same volatility call and toolbar gate as GdmProfileArrayMatrix.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      if (modelUri is OBDELIXExcelError)
        return new object[,] { { rangeUri } };

      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      using (new DefaultCulture())
      {
        try
        {
          // If user disconnected the server using result window of right-panel, we need to break here.
          if (!MyApp.Connected)
          {
            object[,] errorMessage = new string[,] { { "Connect to server and retry" } };
            return errorMessage;
          }

          if (rangeUri is Missing)
          {
            rangeUri = "range://default/default";
          }
          else if (!(rangeUri is string))
          {
            OBDELIXExcelRef rangeRef = (OBDELIXExcelRef)rangeUri;
            if (rangeRef != null)
            {
              rangeUri = rangeRef.GetValue();
            }

            // A reference whose value comes back null falls back to the default range.
            if (rangeUri == null)
            {
              rangeUri = "range://default/default";
            }
          }

          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          string errorMesgFromFilter = string.Empty;
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          NormeZas normeZas = FormulaHandler.GetNormeZas(modelUris, ref rangeUri, ref errorMesgFromFilter);

          // The filter message returns before any matrix check, so fetch problems are reported
          // ahead of the intraday rule.
          if (errorMesgFromFilter != string.Empty)
          {
            object[,] errorMessage = new string[,] { { errorMesgFromFilter } };
            return errorMessage;
          }

          // With at least one entry, the first one decides: a non-intraday range returns the info
          // message and a recorded exception returns its text.
          if (normeZas.Count > 0)
          {
            if (!normeZas[0].HasException)
            {
              RangeUri rangeuri = new RangeUri(normeZas[0].RangeUri);
              if (!rangeuri.IsIntraday)
              {
                object[,] info = new string[,] { { "Info:Only hourly series can be displayed using this function" } };
                return info;
              }
            }

            if (normeZas[0].HasException)
            {
              object[,] error = new string[,] { { normeZas[0].Exception } };
              return error;
            }
          }

          // Here the preferences are resolved after validation, unlike GdmProfileArrayPref, which
          // loads them before checking the filter message.
          SelectDataOptions sdOptions;
          if ((preferences == Missing.Value) || (string.IsNullOrEmpty(preferences?.ToString())))
          {
            sdOptions = new SelectDataOptions();
            sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          }
          else
          {
            sdOptions = MyApp.Manager.GetPreferences(preferences.ToString());
          }
          // Builds the hourly matrix from the first entry with the chosen options.
          object[,] hourlyMatrix = FormulaHandler.FillHourlyMatrix(normeZas[0], sdOptions);
            return hourlyMatrix;
        }
        catch (Exception ex)
        {
          // Logged at Error level; the cell receives only the exception message.
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmProfileArrayMatrix function");
          object[,] errorMessage = new string[,] { { ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Gets tenorValue for any given onDate. 
    /// </summary>
    /// <param name="modelUri">Model uri of curve</param>
    /// <param name="ondate">Ondate </param>
    /// <param name="type">Display type as maturityDate/tenor</param>
    /// <returns>Array of curve values from a curve model</returns> 
    public static object[,] GdmCurveArray(object modelUri, object ondate, string type)
    {
      // Same volatility call and toolbar gate as the profile functions.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // An error value in the model cell returns one cell holding the type argument as passed.
      if (modelUri is OBDELIXExcelError)
        return new object[,] { { type } };

      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      // If user disconnected the server using result window of right-panel, we need to break here.
      if (!MyApp.Connected)
      {
        // The connection is checked before the culture scope and the try block, unlike the profile
        // functions, which check it inside both.
        string[,] errorMessage = new string[,] { { "Connect to server and retry" } };
        return errorMessage;
      }

      using (new DefaultCulture())
      {
        try
        {
          // MinValue serves as the marker for "no usable date found" and is tested after parsing.
          DateTime dtOndate = DateTime.MinValue;

          // some form of validation for ondate..
          if (!(ondate is string))
          {
            // Any non-string ondate is cast to a cell reference. A number passed directly rather
            // than through a cell fails the cast and reaches the catch as an "Error; ..." message,
            // while a referenced cell holding text leaves the marker in place.
            object ondateUnknown = ((OBDELIXExcelRef)ondate)?.GetValue();
            if (ondateUnknown is double)
            {
              // Excel stores dates as serial day numbers with the time of day in the fraction, so
              // a whole number converts to midnight of that day.
              dtOndate = DateTime.FromOADate((double)ondateUnknown);
            }
          }
          else
          {
            // Text is parsed with the culture in force inside the DefaultCulture scope; text that
            // cannot be parsed throws FormatException, which the catch reports.
            dtOndate = Convert.ToDateTime(ondate);
          }

          // Reached when a referenced cell held something other than a number.
          if (dtOndate == DateTime.MinValue)
          {
            object[,] ondateError = new string[,] { { "Error in the ondate provided" } };
            return ondateError;
          }

          // Serials such as 0 or 1 convert to days before 1900 and are rejected here, as is any
          // earlier parsed date.
          if (modelUri is Missing || dtOndate.Year < 1900)
          {
            object[,] errorMessage = new string[,] { { "Error: Uri and Ondate are mandatory fields" } };
            return errorMessage;
          }

          // A CurveValueMinDate other than MinValue acts as a floor; an earlier ondate returns a
          // message showing the floor formatted by ToGdmDateString, and MinValue means no floor.
          if (OfficeSettings.CurveValueMinDate != DateTime.MinValue && dtOndate < OfficeSettings.CurveValueMinDate)
          {
            object[,] errorMessage = new string[,] { { "Error! Formula contains onDate prior to earliest onDate setting:  " + DataHandler.ToGdmDateString(OfficeSettings.CurveValueMinDate) } };
            return errorMessage;
          }

          // The model argument is normalised only after the date checks, so a bad date is reported
          // before a bad model reference.
          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              // One outer pair of braces is removed from a typed model string.
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          SelectDataOptions sdOptions = new SelectDataOptions();
          sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          string errorMesgFromFilter = string.Empty;
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          // Curve data is fetched for every uri from the cell at the given ondate, with the
          // unseen-tenor setting taken from the global OfficeSettings; the Pref variant takes it
          // from the preferences instead.
          NormeZas normeZas = FormulaHandler.GetVeldeliaCurveDatas(modelUris, dtOndate, ref errorMesgFromFilter, OfficeSettings.IncludeUnseen);

          // Tenors is set before type is parsed, so a null or unrecognised type still produces the
          // tenor layout through the early return below.
          sdOptions.CurveIndexes = CurveIndexesOption.Tenors;
          CurveDataViewType curveDataViewType;
          // The parse ignores case, so "dates" and "DATES" both match, and like any Enum.TryParse
          // it also accepts a numeric string as the underlying enum value.
          if (!Enum.TryParse(type, true, out curveDataViewType))
          {
            object[,] dataArray = FormulaHandler.FillCurveArray(normeZas, "GdmCurveArray", sdOptions);
            return dataArray;
          }

          // Maps the parsed view type to an index option: for example "absolutes" gives
          // AbsoluteTenors, and any parsed value other than Dates, Absolutes and Relatives falls
          // back to Tenors.
          sdOptions.CurveIndexes =
            curveDataViewType == CurveDataViewType.Dates ? CurveIndexesOption.DeliveryDates :
            curveDataViewType == CurveDataViewType.Absolutes ? CurveIndexesOption.AbsoluteTenors :
            curveDataViewType == CurveDataViewType.Relatives ? CurveIndexesOption.RelativeTenors : CurveIndexesOption.Tenors;
          {
            object[,] dataArray = FormulaHandler.FillCurveArray(normeZas, "GdmCurveArray", sdOptions);
            return dataArray;
          }
        }
        catch (Exception ex)
        {
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmCurveArray function");
          // Unlike the profile functions, the message is prefixed with "Error; ", so cells from
          // the two curve functions can be told apart by that prefix.
          object[,] errorMessage = new string[,] { { "Error; " + ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Gets tenorValue for any given onDate. 
    /// </summary>
    /// <param name="modelUri">Model uri of curve</param>
    /// <param name="ondate">Ondate </param>
    /// <param name="preferences">Preferences name</param>
    /// <returns>Array of curve values from a curve model</returns> 
    public static object[,] GdmCurveArrayPref(object modelUri, object ondate, [Optional] object preferences)
    {
      // Same volatility call and toolbar gate as GdmCurveArray.
      XLLContainer.Module.CallWorksheetFunction(OBDELIXExcelWorksheetFunction.Volatile, new object[] { false });
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      if (modelUri == Missing.Value)
      {
        string[,] erroeMessage = new string[,] { { "Providing a valid model uri is mandatory" } };
        return erroeMessage;
      }

      // The connection check runs inside the culture scope but outside the try block.
      using (new DefaultCulture())
      {
        // If user disconnected the server using result window of right-panel, we need to break here.
        if (!MyApp.Connected)
        {
          object[,] errorMessageConnect = new string[,] { { "Connect to server and retry" } };
          return errorMessageConnect;
        }
        try
        {
          DateTime dtOnDate = DateTime.MinValue;

          // some form of validation for ondate..
          if (!(ondate is string))
          {
            // The ondate rules match GdmCurveArray: a non-string is cast to a reference, and only
            // a numeric cell value is converted from an Excel serial.
            object ondateDatetime = ((OBDELIXExcelRef)ondate)?.GetValue();
            if (ondateDatetime is double)
            {
              dtOnDate = DateTime.FromOADate((double)ondateDatetime);
            }
          }
          else
          {
            dtOnDate = Convert.ToDateTime(ondate);
          }

          if (dtOnDate == DateTime.MinValue)
          {
            object[,] ondateError = new string[,] { { "Error in the ondate provided" } };
            return ondateError;
          }

          // Dates before 1900, such as those from serials 0 or 1, are rejected with the
          // mandatory-fields message.
          if ((modelUri is Missing) || (dtOnDate.Year < 1900))
          {
            object[,] errorMessage = new string[,] { { "Error: Uri and Ondate are mandatory fields" } };
            return errorMessage;
          }

          // A configured CurveValueMinDate acts as a floor, as in GdmCurveArray.
          if (OfficeSettings.CurveValueMinDate != DateTime.MinValue && dtOnDate < OfficeSettings.CurveValueMinDate)
          {
            object[,] errorMessage = new string[,] { { "Error! Formula contains onDate prior to earliest onDate setting:  " + DataHandler.ToGdmDateString(OfficeSettings.CurveValueMinDate) } };
            return errorMessage;
          }

          if (!(modelUri is string))
          {
            OBDELIXExcelRef modelUriAsExcelRef = modelUri as OBDELIXExcelRef;
            if (modelUriAsExcelRef != null)
            {
              modelUri = modelUriAsExcelRef.GetValue();
            }

            if (modelUri == null)
            {
              object[,] returnValue = new string[,] { { "Providing a valid model uri is mandatory" } };
              return returnValue;
            }
          }
          else
          {
            if (modelUri.ToString().StartsWith("{", StringComparison.OrdinalIgnoreCase) && modelUri.ToString().EndsWith("}", StringComparison.OrdinalIgnoreCase))
            {
              modelUri = modelUri.ToString().Substring(1, modelUri.ToString().Length - 2);
            }
          }

          string errorMesgFromFilter = string.Empty;
          StringCollection modelUris = FormulaHandler.GetModelUrisFromCell(modelUri);
          SelectDataOptions sdOptions;
          // The preferences are resolved before the fetch here because the fetch needs the
          // options' unseen-tenor flag.
          if ((preferences == Missing.Value) || (string.IsNullOrEmpty(preferences?.ToString())))
          {
            sdOptions = new SelectDataOptions();
            sdOptions.SelHeader = MyApp.Manager.GetHeaderFormat(-1);
          }
          else
          {
            sdOptions = MyApp.Manager.GetPreferences(preferences.ToString());
          }
          // The unseen-tenor choice comes from the options, defaults or stored preferences, rather
          // than from OfficeSettings.
          NormeZas normeZas = FormulaHandler.GetVeldeliaCurveDatas(modelUris, dtOnDate, ref errorMesgFromFilter, sdOptions.UnseenTenors);
          // The curve layout, including the index option, comes entirely from the options.
          object[,] dataArray = FormulaHandler.FillCurveArray(normeZas, "GdmCurveArrayPref", sdOptions);
          return dataArray;

        }
        catch (Exception ex)
        {
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmCurveArray function");
          object[,] errorMessage = new string[,] { { "Error; " + ex.Message } };
          return errorMessage;
        }
      }
    }

    /// <summary>
    /// Gets the value
    /// </summary>
    public static object GdmProfileValue(string modelUri, DateTime date)
    {
      // This part will check whether the Functions is enable or disable while previewing excel for Datasheet view.
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      object quote;
      // The model is typed as a string, so Excel passes text; a null or empty value returns the
      // mandatory message as a one-cell array.
      if (string.IsNullOrEmpty(modelUri))
        return new string[,] { { "Providing a valid model uri is mandatory" } };

      // A lost connection returns a one-cell message; failures further down return the ERROR text
      // instead.
      if (!MyApp.Connected)
        return new string[,] { { "Connect to server and retry" } };

      // The helper is looked up for the active workbook, so the same formula can read through a
      // different cache when another workbook is active.
      GdmCachedHelper gdmCachedHelper = ExcelHandler.GetGdmHelperForActiveWorkbook();

      // A missing or disconnected helper, or a date before MIN_YEAR, returns ERROR. A date that
      // Excel leaves at its default has year 1 and lands here.
      if ((gdmCachedHelper == null) || (gdmCachedHelper.Connected == false) || date.Year < MIN_YEAR)
        return ERROR;
      try
      {
        // The value for the model at the given date comes from the cached helper; this function
        // opens no DefaultCulture scope.
        quote = gdmCachedHelper.GetQuote(modelUri, date);
      }
      catch (Exception ex)
      {
        // Any failure in the lookup becomes ERROR and is logged with the exception.
        quote = ERROR;
        Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmProfileValue function");
      }
      return quote;
    }

    /// <summary>
    /// Gets the curve value
    /// </summary>
    public static object GdmCurveValue(string modelUri, string tenor, DateTime ondate)
    {
      // The toolbar gate applies; unlike the array functions there is no volatility call here.
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // A null or empty model returns the mandatory message as a one-cell array.
      if (string.IsNullOrEmpty(modelUri))
        return new string[,] { { "Providing a valid model uri is mandatory" } };

      if (!MyApp.Connected)
        return new string[,] { { "Connect to server and retry" } };

      using (new DefaultCulture())
      {
        // Checks all inputs together: an empty model or tenor, or a date before 1900, gives one
        // combined message.
        if (string.IsNullOrEmpty(modelUri) || (ondate.Year < 1900) || string.IsNullOrEmpty(tenor))
        {
          return new object[,] { { "Error: Providing all the inputs are mandatory" } };
        }

        // A tenor that looks like a date is parsed with the scope's culture and rewritten as
        // four-digit year, the letter M and two-digit month, so a date in month 3 gives
        // "<year>M03". This parse is outside the try below, so a match that cannot be parsed
        // throws out of the function.
        if (_TenorDateFormatChecker.IsMatch(tenor))
        {
          DateTime inputDate = Convert.ToDateTime(tenor);
          tenor = inputDate.ToString("yyyy") + "M" + inputDate.ToString("MM");
        }

        // A configured CurveValueMinDate acts as a floor; the message is returned as plain text
        // rather than as an array.
        if (OfficeSettings.CurveValueMinDate != DateTime.MinValue && ondate < OfficeSettings.CurveValueMinDate)
        {
          return "Error! Formula contains onDate prior to earliest onDate setting: " + DataHandler.ToGdmDateString(OfficeSettings.CurveValueMinDate);
        }

        // The helper for the active workbook is not null-checked here; a null helper raises an
        // exception inside the try below, which returns ERROR.
        GdmCachedHelper gdmCachedHelper = ExcelHandler.GetGdmHelperForActiveWorkbook();

        // Text that is neither a model uri nor an alias uri returns a plain message before any
        // parsing.
        if (!ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri(modelUri))
          return "Invalid model uri";

        try
        {
          // The uri is parsed, its tenor replaced, and rebuilt by GetUri, so the lookup goes to
          // the tenor-specific uri at the given ondate.
          ModelUri muri = new ModelUri(modelUri);
          muri.Tenor = tenor;
          return gdmCachedHelper.GetTenorValues(muri.GetUri(), ondate);
        }
        catch (Exception ex)
        {
          Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmCurveValue function");
          // Any failure in parsing or lookup becomes ERROR and is logged.
          return ERROR;
        }
      }
    }

    /// <summary>
    /// Gets property value
    /// </summary>
    public static object GdmPropertyValue(string modelUri, string propertyName)
    {
      // This part will check whether the Functions is enable or disable while previewing excel for Datasheet view.
      if (MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return GdmQuote(modelUri, System.DateTime.Now, propertyName, true);
      else
        return null;
    }

    /// <summary>
    /// Gets latest quote
    /// </summary>
    public static object GdmQuote(string modelUri, DateTime observationDate, string quoteRequired, bool isProperty = false)
    {
      // RIA 112820 - Adding try catch for GdmQuote Function
      try
      {
        // This part will check whether the Functions is enable or disable while previewing excel for Datasheet view.
        if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
          return null;

        // Sits inside the try, so failures in the toolbar check above also end up as ERROR; a null
        // or empty model returns the mandatory message as a one-cell array.
        if (string.IsNullOrEmpty(modelUri))
          return new string[,] { { "Providing a valid model uri is mandatory" } };

        // All lookups happen only while connected; otherwise control falls to the plain connection
        // message at the end.
        if (MyApp.Connected)
        {
          using (new DefaultCulture())
          {
            // Text that is neither a model uri nor an alias uri returns a plain message.
            if (!ObteTo.Gdm.Base.UriBase.IsModelOrAliasUri(modelUri))
              return "Invalid model uri";

            GdmCachedHelper gdmCachedHelper = ExcelHandler.GetGdmHelperForActiveWorkbook();

            // The names are matched exactly and case-sensitively; "Description" and "MODELDESC"
            // share one lookup, and "units" in lowercase matches no case and goes to
            // GetModelProperty with that text.
            switch (quoteRequired)
            {
              case "Description":
              case "MODELDESC":
                return gdmCachedHelper.GetModelDescription(modelUri);
              case "Contract Date":
                // Only the contract and expiration lookups use observationDate; GdmPropertyValue
                // passes the current time in that position.
                return gdmCachedHelper.GetAbsoluteOrRelativePeriod(modelUri, observationDate);
              case "Currency":
                return gdmCachedHelper.GetCurrency(modelUri);
              case "Units":
                return gdmCachedHelper.GetUnit(modelUri);
              case "Expiration Date":
                return gdmCachedHelper.GetExpiryDate(modelUri, observationDate);
              case "Last Quoted Date":
                return gdmCachedHelper.GetLastQuotedDate(modelUri);
            }

            // Any name not matched above, including null, since a null string matches no case, is
            // read as a model property.
            return gdmCachedHelper.GetModelProperty(modelUri, quoteRequired);
          }
        }

        // Returned as plain text, not as the one-cell array used for the mandatory-uri message.
        return "Connect to server and retry";
      }
      catch (Exception ex)
      {
        // The log entry includes the requested name; the cell gets ERROR.
        Logger.Add(Base.LoggingLevel.Error, ex, "Error while executing GdmQuote function for getting " + quoteRequired);
        return ERROR;
      }
    }
    
    /// <summary>
    /// Turns date/value pairs into one row per month holding the last valid value seen in that
    /// month, filling skipped months with the earlier value. Column 0 is a label "01/month/year"
    /// and column 1 the value.
    /// </summary>
    private static object[,] Monthly_End(object indexValues)
    {
      // This part will check whether the Functions is enable or disable while previewing excel for Datasheet view.
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      long rows;
      System.Collections.Generic.KeyValuePair<System.DateTime, double> previousrow;
      // GetIndexValues parses the input into a date-to-value dictionary, the number of rows to
      // produce, and the pair that seeds previousrow for the first comparison.
      System.Collections.Generic.Dictionary<System.DateTime, double> dict = FormulaHandler.GetIndexValues(indexValues, out rows, out previousrow);
      // Cursor for the output row being written; it moves forward and sometimes steps back one so
      // the next entry overwrites the last row written.
      int x = 0;
      // Rows 0 through rows are available; the array grows only through ResizeArray in the tail
      // handling below.
      object[,] returnValue = new object[rows + 1, 2];
      foreach (System.Collections.Generic.KeyValuePair<System.DateTime, double> kvp in dict)
      {
        // Stops once the cursor passes the last row; a write beyond the array bounds would throw
        // IndexOutOfRangeException, which Monthly turns into its "correct input" message.
        if (x > rows)
          break;
        int currentMonth = kvp.Key.Month;
        int prevMonth = previousrow.Key.Month;
        int currentYear = kvp.Key.Year;
        int prevYear = previousrow.Key.Year;

        var dateDiff = kvp.Key.Subtract(previousrow.Key);
        // A gap of more than seven days starts a new row labelled with the current entry's month.
        if (dateDiff.Days > 7)
        {
          x++;
          // The month and year are inserted without zero padding, so month 3 of a year Y gives
          // "01/3/Y".
          returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
          returnValue[x, 1] = kvp.Value;
        }
        else if (currentMonth == prevMonth && currentYear == prevYear)
        {
          // Within the same month and year, each valid value overwrites the row, so the last valid
          // one wins: values 5 then 7 leave 7, while 7 then NaN leaves 7. NaN and negative
          // infinity are never written.
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
          {
            if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
              returnValue[x, 1] = kvp.Value;
            }
          }
        }
        else
        {
          // A month change within seven days only advances the cursor; the row is filled by a
          // later write.
          x++;
        }

        // The month difference ignores the year, so it covers gaps inside one year. When the
        // previous month is 2 and the current is 5, rows for months 3 and 4 are written with the
        // previous value.
        if (currentMonth - prevMonth > 1)
        {
          // Except when the cursor sits at row 1, the previous month's own row is written first.
          if (x != 1)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }

          for (int i = 1; i < (currentMonth - prevMonth); i++)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }
          // When the cursor reaches the last row, the current month is written and the array grows
          // by the DateDiff month count minus one; with a count of 3 it gains two rows labelled
          // current month plus 1 and plus 2, both carrying the current value in the current year.
          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            returnValue[x, 1] = kvp.Value;
            long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
            x++;
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (long i = 1; i < differenceMonth; i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              returnValue[x, 1] = kvp.Value;
              x++;
            }
          }
          // Steps back one row so the next same-month value lands on the last row written.
          x--;
        }
        else if (currentYear > prevYear)
        {
          // On a year change the remaining months of the previous year are filled after the
          // previous month's own row, unless the cursor sits at row 1.
          if (x != 1)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }
          // The loop bound allows up to twelve months per year crossed, but the break stops it at
          // month 12, so only months after the previous one in its own year are written: from
          // month 10, rows for 11 and 12.
          for (int i = 1; i < ((currentYear - prevYear) * 12); i++)
          {
            if ((previousrow.Key.Month + i) > 12)
              break;
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }
          // The same tail growth as in the gap case applies when the cursor reaches the last row.
          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            returnValue[x, 1] = kvp.Value;
            long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
            x++;
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (long i = 1; i < differenceMonth; i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              returnValue[x, 1] = kvp.Value;
              x++;
            }
          }
          // An exact seven-day gap across the year while the cursor sits at row 1 writes the
          // current month's row.
          if (dateDiff.Days == 7 && x == 1)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            returnValue[x, 1] = kvp.Value;
            x++;
          }
          x--;
        }
        // The current pair becomes the reference for the next comparison.
        previousrow = kvp;
      }
      // The global ReverseOrder setting flips the finished rows through GetReversedOutput; each of
      // the six converters applies it the same way.
      if (OfficeSettings.ReverseOrder)
      {
        returnValue = FormulaHandler.GetReversedOutput(returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Turns date/value pairs into one row per month holding the first valid value seen in that
    /// month, filling skipped months with the earlier value.
    /// </summary>
    private static object[,] Monthly_Beginning(object indexValues)
    {
      // This part will check whether the Functions is enable or disable while previewing excel for Datasheet view.
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      long rows;
      System.Collections.Generic.KeyValuePair<System.DateTime, double> previousrow;
      System.Collections.Generic.Dictionary<System.DateTime, double> dict = FormulaHandler.GetIndexValues(indexValues, out rows, out previousrow);
      int x = 0;
      object[,] returnValue = new object[rows + 1, 2];
      // Row 0 is written before the loop from the seed pair, so the first month's label and value
      // come from that pair.
      returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
      returnValue[x, 1] = previousrow.Value;
      x++;
      foreach (System.Collections.Generic.KeyValuePair<System.DateTime, double> kvp in dict)
      {
        // Stops once the cursor passes the last row, as in Monthly_End.
        if (x > rows)
          break;
        int currentMonth = kvp.Key.Month;
        int prevMonth = previousrow.Key.Month;
        int currentYear = kvp.Key.Year;
        int prevYear = previousrow.Key.Year;

        // Month gaps within a year are filled with the previous value exactly as in Monthly_End,
        // but without the step-back afterwards.
        if (currentMonth - prevMonth > 1)
        {
          if (x!=1)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }
          for (int i = 1; i < (currentMonth - prevMonth); i++)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }
          // When the cursor reaches the last row, the current month is written and the array grows
          // to hold the months after it, each with the current value.
          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            returnValue[x, 1] = kvp.Value;
            long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
            x++;
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (long i = 1; i < differenceMonth; i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              returnValue[x, 1] = kvp.Value;
              x++;
            }
          }
        }
        else if (currentYear > prevYear)
        {
          // A year change fills the rest of the previous year after writing the previous month's
          // row, unless the cursor sits at row 1.
          if (x != 1)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }
          // The break at month 12 keeps the filled months within the previous year.
          for (int i = 1; i < ((currentYear - prevYear) * 12); i++)
          {
            if ((previousrow.Key.Month + i) > 12)
              break;
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            returnValue[x, 1] = previousrow.Value;
            x++;
          }
          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            returnValue[x, 1] = kvp.Value;
            long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
            x++;
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (long i = 1; i < differenceMonth; i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              returnValue[x, 1] = kvp.Value;
              x++;
            }
          }
        }
        // Excludes values where the current and previous months are the same and the preceding value is valid.
        // Those cases are left out of the output but the loop continues.
        else if ((kvp.Key.Month == previousrow.Key.Month) && ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value) && (previousrow.Value.ToString() != "ND" && !Double.IsNaN(previousrow.Value) && !Double.IsNegativeInfinity(previousrow.Value)))
        {
          // Skipping here keeps the first valid value of the month in its row: values 5 then 7 in
          // one month leave 5.
          previousrow = kvp;
          continue;
        }
        else if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value) && (kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
        {
          // A valid value in a new month starts a new row.
          returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
          returnValue[x, 1] = kvp.Value;
          x++;
        }
        else if((kvp.Key - previousrow.Key).Days > 7)
        {
          // An invalid value still gets a row when more than seven days separate it from the
          // previous entry.
          returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
          returnValue[x, 1] = kvp.Value;
          x++;
        }
        // The current pair becomes the reference for the next comparison.
        previousrow = kvp;
      }
      if (OfficeSettings.ReverseOrder)
      {
        returnValue = FormulaHandler.GetReversedOutput(returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Turns date/value pairs into monthly totals: valid values within one month are added up, and
    /// a value followed by a multi-month gap is spread evenly over those months. No toolbar gate
    /// here; Monthly performs it before dispatching.
    /// </summary>
    private static object[,] Monthly_Summed(object indexValues)
    {
      long rows;
      System.Collections.Generic.KeyValuePair<System.DateTime, double> previousrow;
      System.Collections.Generic.Dictionary<System.DateTime, double> dict = FormulaHandler.GetIndexValues(indexValues, out rows, out previousrow);
      int x = 0;
      object[,] returnValue = new object[rows + 1, 2];
      // Running total and count for the month being accumulated; the count separates a month with
      // no valid values, which is written as NaN text, from a true total of zero.
      double sum = 0;
      int count = 0;
      foreach (System.Collections.Generic.KeyValuePair<System.DateTime, double> kvp in dict)
      {
        if (x > rows)
          break;
        int currentMonth = kvp.Key.Month;
        int prevMonth = previousrow.Key.Month;
        int currentYear = kvp.Key.Year;
        int prevYear = previousrow.Key.Year;
        // Both differences come from the library's DateDiff, in days and in months, between the
        // previous and current entries.
        long differenceDay = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Day, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
            ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        // For a gap of more than one month, unless the entries are consecutive days, the previous
        // value is divided over the months: with a DateDiff of 3 months, a value of 90 fills three
        // rows with 30 each, labelled from the previous month onward.
        if ((differenceMonth > 1) && (differenceDay != 1))
        {
          for (int i = 0; i < differenceMonth; x++, i++)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value / differenceMonth;
                continue;
              }
            }
            // Invalid values are written as the text form of NaN rather than as a number.
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            // At the last row the array grows and the current value is spread over the following
            // months in the same way.
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value / differenceMonth;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if ((currentYear > prevYear) && (differenceDay != 1) && (differenceDay != 7))
        {
          // On a year change, except after a gap of one or seven days, the remaining months of the
          // previous year each get the previous value divided by the DateDiff month count.
          for (int i = 0; i < ((currentYear - prevYear) * 12); x++, i++)
          {
            if ((previousrow.Key.Month + i) > 12)
              break;
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value / differenceMonth;
                continue;
              }
            }
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value / differenceMonth;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if((currentMonth == prevMonth) && (currentYear == prevYear))
        {
          // Same month and year: valid values are added to the running total.
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
          {
            if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
            {
              sum = sum + kvp.Value;
              count = count + 1;
            }
          }
          // At the last row the running total is written immediately, since no later month change
          // will flush it.
          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            if (count != 0)
            {
              returnValue[x, 1] = sum;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else
        {
          // A month change writes the previous month's total, then restarts the total from the
          // current value. Month 4 values 10 and 20 followed by a month-5 value of 3 give a row
          // "01/4/Y" of 30, and the total restarts at 3.
          returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
          if (count != 0)
          {
            returnValue[x, 1] = sum;
            
          }
          else
          {
            returnValue[x, 1] = double.NaN.ToString();
          }
          x++;
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value) && (kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
          {
            sum = kvp.Value;
            count = 1;
          }
          else
          {
            // An invalid first value leaves the new month empty, so a month with no valid values
            // ends as NaN text.
            sum = 0;
            count = 0;
          }

          // At the last row the new month's total is written straight away.
          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            if (count != 0)
            {
              returnValue[x, 1] = sum;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
          
        }
        // The current pair becomes the reference for the next comparison.
        previousrow = kvp;
      }
      if (OfficeSettings.ReverseOrder)
      {
        returnValue = FormulaHandler.GetReversedOutput(returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Turns date/value pairs into monthly averages of the valid values in each month; months
    /// skipped by a gap repeat the previous value unchanged rather than dividing it as
    /// Monthly_Summed does.
    /// </summary>
    private static object[,] Monthly_Averaged(object indexValues)
    {
      long rows;
      System.Collections.Generic.KeyValuePair<System.DateTime, double> previousrow;
      System.Collections.Generic.Dictionary<System.DateTime, double> dict = FormulaHandler.GetIndexValues(indexValues, out rows, out previousrow);
      int x = 0;
      object[,] returnValue = new object[rows + 1, 2];
      // Running total and count for the month in progress; their quotient is the average written
      // when the month is flushed.
      double sum = 0;
      int count = 0;
      foreach (System.Collections.Generic.KeyValuePair<System.DateTime, double> kvp in dict)
      {
        if (x > rows)
          break;
        int currentMonth = kvp.Key.Month;
        int prevMonth = previousrow.Key.Month;
        int currentYear = kvp.Key.Year;
        int prevYear = previousrow.Key.Year;
        long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        long differenceDay = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Day, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        // For a gap of more than one month, unless the entries are consecutive days, each month
        // from the previous one onward gets the previous value as is.
        if ((differenceMonth > 1) && (differenceDay != 1))
        {
          for (int i = 0; i < differenceMonth; x++, i++)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value;
                continue;
              }
            }
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if ((currentYear > prevYear) && (differenceDay != 1) && (differenceDay != 7))
        {
          // On a year change, except after gaps of one or seven days, the rest of the previous
          // year is filled with the previous value.
          for (int i = 0; i < ((currentYear - prevYear) * 12); x++, i++)
          {
            if ((previousrow.Key.Month + i) > 12)
              break;
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year); 
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value;
                continue;
              }
            }
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if ((currentMonth == prevMonth) && (currentYear == prevYear))
        {
          // Same month and year: valid values are added to the total and counted.
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
          {
            if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
            {
              sum = sum + kvp.Value;
              count = count + 1;
            }
          }
          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            if (count != 0)
            {
              // The average divides the total by the count of valid values, so 10, 20 and 30 give
              // 20; NaN entries are left out of both.
              returnValue[x, 1] = sum / count;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else
        {
          // A month change writes the previous month's average and restarts from the current
          // value.
          returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
          if (count != 0)
          {
            returnValue[x, 1] = sum / count;

          }
          else
          {
            returnValue[x, 1] = double.NaN.ToString();
          }
          x++;
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value) && (kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
          {
            sum = kvp.Value;
            count = 1;
          }
          else
          {
            // An invalid first value leaves the new month empty.
            sum = 0;
            count = 0;
          }

          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            if (count != 0)
            {
              returnValue[x, 1] = sum / count;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
          
        }
        // The current pair becomes the reference for the next comparison.
        previousrow = kvp;
      }
      if (OfficeSettings.ReverseOrder)
      {
        returnValue = FormulaHandler.GetReversedOutput(returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Turns date/value pairs into the highest valid value of each month, filling skipped months
    /// with the earlier value.
    /// </summary>
    private static object[,] Monthly_High(object indexValues)
    {
      long rows;
      System.Collections.Generic.KeyValuePair<System.DateTime, double> previousrow;
      System.Collections.Generic.Dictionary<System.DateTime, double> dict = FormulaHandler.GetIndexValues(indexValues, out rows, out previousrow);
      int x = 0;
      object[,] returnValue = new object[rows + 1, 2];
      // Starts at the lowest double so the first valid value always replaces it; the count tells
      // whether any valid value was seen.
      double high = double.MinValue;
      int count = 0;
      foreach (System.Collections.Generic.KeyValuePair<System.DateTime, double> kvp in dict)
      {
        if (x > rows)
          break;
        int currentMonth = kvp.Key.Month;
        int prevMonth = previousrow.Key.Month;
        int currentYear = kvp.Key.Year;
        int prevYear = previousrow.Key.Year;
        long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        long differenceDay = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Day, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        // Gap months from the previous month onward get the previous value, as in
        // Monthly_Averaged.
        if ((differenceMonth > 1) && (differenceDay != 1))
        {
          for (int i = 0; i < differenceMonth; x++, i++)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value;
                continue;
              }
            }
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if ((currentYear > prevYear) && (differenceDay != 1) && (differenceDay != 7))
        {
          for (int i = 0; i < ((currentYear - prevYear) * 12); x++, i++)
          {
            if ((previousrow.Key.Month + i) > 12)
              break;
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year);
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value; 
                continue;
              }
            }
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if ((currentMonth == prevMonth) && (currentYear == prevYear))
        {
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
          {
            if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
            {
              // Keeps the larger of the current maximum and the new valid value.
              if (kvp.Value > high)
              {
                high = kvp.Value;
              }
              count = count + 1;
            }
          }

          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            if (count != 0)
            {
              returnValue[x, 1] = high;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else
        {
          // A month change writes the previous month's maximum, or NaN text when it saw no valid
          // value, before starting the next month.
          returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year);
          if (count != 0)
          {
            returnValue[x, 1] = high;

          }
          else
          {
            returnValue[x, 1] = double.NaN.ToString();
          }
          x++;

          // The new month starts from the current value when valid; otherwise the maximum resets
          // to the lowest double with a count of zero.
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value) && (kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
          {
            high = kvp.Value;
            count = 1;
          }
          else
          {
            high = double.MinValue;
            count = 0;
          }

          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year);
            if (count != 0)
            {
              returnValue[x, 1] = high;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        // The current pair becomes the reference for the next comparison.
        previousrow = kvp;
      }
      if (OfficeSettings.ReverseOrder)
      {
        returnValue = FormulaHandler.GetReversedOutput(returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Turns date/value pairs into the lowest valid value of each month, filling skipped months
    /// with the earlier value.
    /// </summary>
    private static object[,] Monthly_Low(object indexValues)
    {
      long rows;
      System.Collections.Generic.KeyValuePair<System.DateTime, double> previousrow;
      System.Collections.Generic.Dictionary<System.DateTime, double> dict = FormulaHandler.GetIndexValues(indexValues, out rows, out previousrow);
      int x = 0;
      object[,] returnValue = new object[rows + 1, 2];
      // Starts at the highest double so the first valid value always replaces it; the count tells
      // whether any valid value was seen.
      double low = double.MaxValue;
      int count = 0;
      foreach (System.Collections.Generic.KeyValuePair<System.DateTime, double> kvp in dict)
      {
        if (x > rows)
          break;
        int currentMonth = kvp.Key.Month;
        int prevMonth = previousrow.Key.Month;
        int currentYear = kvp.Key.Year;
        int prevYear = previousrow.Key.Year;
        long differenceMonth = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Month, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        long differenceDay = ObteTo.Gdm.Core.DateAndTime.DateDiff(ObteTo.Gdm.Core.DateInterval.Day, previousrow.Key, kvp.Key,
              ObteTo.Gdm.Core.FirstDayOfWeek.System, ObteTo.Gdm.Core.FirstWeekOfYear.System);
        // Gap months from the previous month onward get the previous value, as in Monthly_High.
        if ((differenceMonth > 1) && (differenceDay != 1))
        {
          for (int i = 0; i < differenceMonth; x++, i++)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year); 
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value;
                continue;
              }
            }
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year);
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if ((currentYear > prevYear) && (differenceDay != 1) && (differenceDay != 7))
        {
          for (int i = 0; i < ((currentYear - prevYear) * 12); x++, i++)
          {
            if ((previousrow.Key.Month + i) > 12)
              break;
            returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month + i, previousrow.Key.Year); 
            if (ObteTo.Gdm.Core.Information.IsNumeric(previousrow.Value))
            {
              if ((previousrow.Value.ToString() != "ND") && (!Double.IsNaN(previousrow.Value)) && (!Double.IsNegativeInfinity(previousrow.Value)))
              {
                returnValue[x, 1] = previousrow.Value;
                continue;
              }
            }
            returnValue[x, 1] = double.NaN.ToString();
          }
          if (x == rows)
          {
            FormulaHandler.ResizeArray(ref returnValue, rows + (differenceMonth - 1) + 1);
            for (int i = 0; i < differenceMonth; x++, i++)
            {
              returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month + i, kvp.Key.Year); 
              if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
              {
                if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
                {
                  returnValue[x, 1] = kvp.Value;
                  continue;
                }
              }
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else if ((currentMonth == prevMonth) && (currentYear == prevYear))
        {
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value))
          {
            if ((kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
            {
              // Keeps the smaller of the current minimum and the new valid value.
              if (kvp.Value < low)
              {
                low = kvp.Value;
              }
              count = count + 1;
            }
          }

          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year); 
            if (count != 0)
            {
              returnValue[x, 1] = low;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        else
        {
          // A month change writes the previous month's minimum, or NaN text when it saw no valid
          // value, before starting the next month.
          returnValue[x, 0] = string.Format("01/{0}/{1}", previousrow.Key.Month, previousrow.Key.Year); 
          if (count != 0)
          {
            returnValue[x, 1] = low;

          }
          else
          {
            returnValue[x, 1] = double.NaN.ToString();
          }
          x++;

          // The new month starts from the current value when valid; otherwise the minimum resets
          // to the highest double with a count of zero.
          if (ObteTo.Gdm.Core.Information.IsNumeric(kvp.Value) && (kvp.Value.ToString() != "ND") && (!Double.IsNaN(kvp.Value)) && (!Double.IsNegativeInfinity(kvp.Value)))
          {
            low = kvp.Value;
            count = 1;
          }
          else
          {
            low = double.MaxValue;
            count = 0;
          }

          if (x == rows)
          {
            returnValue[x, 0] = string.Format("01/{0}/{1}", kvp.Key.Month, kvp.Key.Year); 
            if (count != 0)
            {
              returnValue[x, 1] = low;
            }
            else
            {
              returnValue[x, 1] = double.NaN.ToString();
            }
          }
        }
        // The current pair becomes the reference for the next comparison.
        previousrow = kvp;
      }
      if (OfficeSettings.ReverseOrder)
      {
        returnValue = FormulaHandler.GetReversedOutput(returnValue);
      }
      return returnValue;
    }

    /// <summary>
    /// Returns monthly values for the given input list of indexValues
    /// </summary>
    /// <param name="indexValues">List of index values</param>
    /// <param name="scaleMethod">Method of calculating monthly values such as Beginning, End, Summed, Averaged, High and Low</param>
    public static object[,] Monthly(object indexValues, string scaleMethod)
    {
      // This part will check whether the Functions is enable or disable while previewing excel for Datasheet view.
      if (!MyApp.ExcelApp.CommandBars["Standard"].Controls[1].Enabled)
        return null;

      // The culture scope wraps the dispatch, so the converters format and compare under it; the
      // toolbar gate above is the only one the four accumulating converters go through.
      using (new DefaultCulture())
      {
        try
        {
          // The method name is lowercased before matching, so "Summed" and "SUMMED" both select
          // the summed converter; a null method name throws and is returned by the general catch
          // as its message.
          switch (scaleMethod.ToLower())
          {
            case "beginning":
              {
                return Monthly_Beginning(indexValues);
              }
            case "end":
              {
                return Monthly_End(indexValues);
              }
            case "summed":
              {
                return Monthly_Summed(indexValues);
              }
            case "averaged":
              {
                return Monthly_Averaged(indexValues);
              }
            case "high":
              {
                return Monthly_High(indexValues);
              }
            case "low":
              {
                return Monthly_Low(indexValues);
              }
            default:
              {
                // An unrecognised method name returns null rather than a message.
                return null;
              }
          }
        }
        catch (IndexOutOfRangeException)
        {
          // Writes past the sized output array surface here and are replaced by one fixed message.
          return new object[,] { { "Please provide the correct input" } };
        }
        catch (Exception ex)
        {
          // Any other exception is returned as its message, without logging.
          return new object[,] { { ex.Message } };
        }
      }
    }
    }

    #endregion

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - does not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.GdmFunctions = new ObroVik.MSO.OBDELIXExcelFunctionCategory(this.components);
      this.GdmProfileArrayPref = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor43 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor45 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor47 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileArray = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.ProfileArrayModelUri = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.RangeUri = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.Reverse = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.MissingValue = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.Skip = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.Preferences = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfile = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.ProfileModelUri = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor2 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor3 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor4 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor5 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileArrayLastPref = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor49 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor51 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor53 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor57 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileArrayLast = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor20 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor21 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor22 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor23 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor24 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor25 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileLast = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor7 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor8 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor9 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor10 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor11 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor12 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileArrayMatrixPref = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor58 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor59 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor60 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileArrayMatrix = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor26 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor27 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor28 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor29 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileMatrix = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor13 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor14 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor15 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor16 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmCurveArrayPref = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor54 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor55 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor56 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmCurveArray = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor17 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor18 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor19 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmProfileValue = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor36 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor37 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmCurveValue = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor38 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor39 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor40 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmPropertyValue = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor30 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor31 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmQuote = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor32 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor33 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor34 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor35 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmUri = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor1 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor6 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelFunctionDescriptor3 = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor61 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmDataOptions = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.rootValue = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.pref = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.Monthly = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.obdelixExcelParameterDescriptor41 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.obdelixExcelParameterDescriptor42 = new ObroVik.MSO.OBDELIXExcelParameterDescriptor(this.components);
      this.GdmXLAddInVersion = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      this.GdmTime = new ObroVik.MSO.OBDELIXExcelFunctionDescriptor(this.components);
      // 
      // GdmFunctions
      // 
      this.GdmFunctions.CategoryName = "Veldelia ExcelAddIn Functions";
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileArrayPref);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileArray);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfile);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileArrayLastPref);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileArrayLast);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileLast);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileArrayMatrixPref);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileArrayMatrix);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileMatrix);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmCurveArrayPref);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmCurveArray);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmProfileValue);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmCurveValue);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmPropertyValue);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmQuote);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmUri);
      this.GdmFunctions.FunctionDescriptors.Add(this.obdelixExcelFunctionDescriptor3);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmDataOptions);
      this.GdmFunctions.FunctionDescriptors.Add(this.Monthly);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmXLAddInVersion);
      this.GdmFunctions.FunctionDescriptors.Add(this.GdmTime);
      // 
      // GdmProfileArrayPref
      // 
      this.GdmProfileArrayPref.FunctionName = "GdmProfileArrayPref";
      this.GdmProfileArrayPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor43);
      this.GdmProfileArrayPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor45);
      this.GdmProfileArrayPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor47);
      // 
      // obdelixExcelParameterDescriptor43
      // 
      this.obdelixExcelParameterDescriptor43.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor43.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor45
      // 
      this.obdelixExcelParameterDescriptor45.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor45.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor47
      // 
      this.obdelixExcelParameterDescriptor47.ParameterName = "preferences";
      // 
      // GdmProfileArray
      // 
      this.GdmProfileArray.FunctionName = "GdmProfileArray";
      this.GdmProfileArray.ParameterDescriptors.Add(this.ProfileArrayModelUri);
      this.GdmProfileArray.ParameterDescriptors.Add(this.RangeUri);
      this.GdmProfileArray.ParameterDescriptors.Add(this.Reverse);
      this.GdmProfileArray.ParameterDescriptors.Add(this.MissingValue);
      this.GdmProfileArray.ParameterDescriptors.Add(this.Skip);
      this.GdmProfileArray.ParameterDescriptors.Add(this.Preferences);
      // 
      // ProfileArrayModelUri
      // 
      this.ProfileArrayModelUri.AcceptAsArray = false;
      this.ProfileArrayModelUri.ParameterName = "modelUri";
      // 
      // RangeUri
      // 
      this.RangeUri.AcceptAsArray = false;
      this.RangeUri.ParameterName = "rangeUri";
      // 
      // Reverse
      // 
      this.Reverse.ParameterName = "reverse";
      // 
      // MissingValue
      // 
      this.MissingValue.ParameterName = "missingValue";
      // 
      // Skip
      // 
      this.Skip.ParameterName = "skipnd";
      // 
      // Preferences
      // 
      this.Preferences.ParameterName = "preferences";
      // 
      // GdmProfile
      // 
      this.GdmProfile.FunctionName = "GdmProfile";
      this.GdmProfile.ParameterDescriptors.Add(this.ProfileModelUri);
      this.GdmProfile.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor2);
      this.GdmProfile.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor3);
      this.GdmProfile.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor4);
      this.GdmProfile.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor5);
      // 
      // ProfileModelUri
      // 
      this.ProfileModelUri.AcceptAsArray = false;
      this.ProfileModelUri.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor2
      // 
      this.obdelixExcelParameterDescriptor2.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor2.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor3
      // 
      this.obdelixExcelParameterDescriptor3.ParameterName = "reverse";
      // 
      // obdelixExcelParameterDescriptor4
      // 
      this.obdelixExcelParameterDescriptor4.ParameterName = "missingValue";
      // 
      // obdelixExcelParameterDescriptor5
      // 
      this.obdelixExcelParameterDescriptor5.ParameterName = "skipnd";
      // 
      // GdmProfileArrayLastPref
      // 
      this.GdmProfileArrayLastPref.FunctionName = "GdmProfileArrayLastPref";
      this.GdmProfileArrayLastPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor49);
      this.GdmProfileArrayLastPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor51);
      this.GdmProfileArrayLastPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor53);
      this.GdmProfileArrayLastPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor57);
      // 
      // obdelixExcelParameterDescriptor49
      // 
      this.obdelixExcelParameterDescriptor49.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor49.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor51
      // 
      this.obdelixExcelParameterDescriptor51.ParameterName = "numberOfValues";
      // 
      // obdelixExcelParameterDescriptor53
      // 
      this.obdelixExcelParameterDescriptor53.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor53.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor57
      // 
      this.obdelixExcelParameterDescriptor57.ParameterName = "preferences";
      // 
      // GdmProfileArrayLast
      // 
      this.GdmProfileArrayLast.FunctionName = "GdmProfileArrayLast";
      this.GdmProfileArrayLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor20);
      this.GdmProfileArrayLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor21);
      this.GdmProfileArrayLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor22);
      this.GdmProfileArrayLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor23);
      this.GdmProfileArrayLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor24);
      this.GdmProfileArrayLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor25);
      // 
      // obdelixExcelParameterDescriptor20
      // 
      this.obdelixExcelParameterDescriptor20.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor20.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor21
      // 
      this.obdelixExcelParameterDescriptor21.ParameterName = "numberOfValues";
      // 
      // obdelixExcelParameterDescriptor22
      // 
      this.obdelixExcelParameterDescriptor22.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor22.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor23
      // 
      this.obdelixExcelParameterDescriptor23.ParameterName = "reverse";
      // 
      // obdelixExcelParameterDescriptor24
      // 
      this.obdelixExcelParameterDescriptor24.ParameterName = "missingValue";
      // 
      // obdelixExcelParameterDescriptor25
      // 
      this.obdelixExcelParameterDescriptor25.ParameterName = "skipnd";
      // 
      // GdmProfileLast
      // 
      this.GdmProfileLast.FunctionName = "GdmProfileLast";
      this.GdmProfileLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor7);
      this.GdmProfileLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor8);
      this.GdmProfileLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor9);
      this.GdmProfileLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor10);
      this.GdmProfileLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor11);
      this.GdmProfileLast.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor12);
      // 
      // obdelixExcelParameterDescriptor7
      // 
      this.obdelixExcelParameterDescriptor7.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor7.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor8
      // 
      this.obdelixExcelParameterDescriptor8.ParameterName = "numberOfValues";
      // 
      // obdelixExcelParameterDescriptor9
      // 
      this.obdelixExcelParameterDescriptor9.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor9.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor10
      // 
      this.obdelixExcelParameterDescriptor10.ParameterName = "reverse";
      // 
      // obdelixExcelParameterDescriptor11
      // 
      this.obdelixExcelParameterDescriptor11.ParameterName = "missingValue";
      // 
      // obdelixExcelParameterDescriptor12
      // 
      this.obdelixExcelParameterDescriptor12.ParameterName = "skipnd";
      // 
      // GdmProfileArrayMatrixPref
      // 
      this.GdmProfileArrayMatrixPref.FunctionName = "GdmProfileArrayMatrixPref";
      this.GdmProfileArrayMatrixPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor58);
      this.GdmProfileArrayMatrixPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor59);
      this.GdmProfileArrayMatrixPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor60);
      // 
      // obdelixExcelParameterDescriptor58
      // 
      this.obdelixExcelParameterDescriptor58.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor58.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor59
      // 
      this.obdelixExcelParameterDescriptor59.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor59.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor60
      // 
      this.obdelixExcelParameterDescriptor60.ParameterName = "preferences";
      // 
      // GdmProfileArrayMatrix
      // 
      this.GdmProfileArrayMatrix.FunctionName = "GdmProfileArrayMatrix";
      this.GdmProfileArrayMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor26);
      this.GdmProfileArrayMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor27);
      this.GdmProfileArrayMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor28);
      this.GdmProfileArrayMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor29);
      // 
      // obdelixExcelParameterDescriptor26
      // 
      this.obdelixExcelParameterDescriptor26.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor26.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor27
      // 
      this.obdelixExcelParameterDescriptor27.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor27.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor28
      // 
      this.obdelixExcelParameterDescriptor28.ParameterName = "reverse";
      // 
      // obdelixExcelParameterDescriptor29
      // 
      this.obdelixExcelParameterDescriptor29.ParameterName = "missingValue";
      // 
      // GdmProfileMatrix
      // 
      this.GdmProfileMatrix.FunctionName = "GdmProfileMatrix";
      this.GdmProfileMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor13);
      this.GdmProfileMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor14);
      this.GdmProfileMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor15);
      this.GdmProfileMatrix.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor16);
      // 
      // obdelixExcelParameterDescriptor13
      // 
      this.obdelixExcelParameterDescriptor13.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor13.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor14
      // 
      this.obdelixExcelParameterDescriptor14.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor14.ParameterName = "rangeUri";
      // 
      // obdelixExcelParameterDescriptor15
      // 
      this.obdelixExcelParameterDescriptor15.ParameterName = "reverse";
      // 
      // obdelixExcelParameterDescriptor16
      // 
      this.obdelixExcelParameterDescriptor16.ParameterName = "missingValue";
      // 
      // GdmCurveArrayPref
      // 
      this.GdmCurveArrayPref.FunctionName = "GdmCurveArrayPref";
      this.GdmCurveArrayPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor54);
      this.GdmCurveArrayPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor55);
      this.GdmCurveArrayPref.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor56);
      // 
      // obdelixExcelParameterDescriptor54
      // 
      this.obdelixExcelParameterDescriptor54.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor54.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor55
      // 
      this.obdelixExcelParameterDescriptor55.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor55.ParameterName = "ondate";
      // 
      // obdelixExcelParameterDescriptor56
      // 
      this.obdelixExcelParameterDescriptor56.ParameterName = "preferences";
      // 
      // GdmCurveArray
      // 
      this.GdmCurveArray.FunctionName = "GdmCurveArray";
      this.GdmCurveArray.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor17);
      this.GdmCurveArray.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor18);
      this.GdmCurveArray.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor19);
      // 
      // obdelixExcelParameterDescriptor17
      // 
      this.obdelixExcelParameterDescriptor17.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor17.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor18
      // 
      this.obdelixExcelParameterDescriptor18.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor18.ParameterName = "ondate";
      // 
      // obdelixExcelParameterDescriptor19
      // 
      this.obdelixExcelParameterDescriptor19.ParameterName = "type";
      // 
      // GdmProfileValue
      // 
      this.GdmProfileValue.FunctionName = "GdmProfileValue";
      this.GdmProfileValue.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor36);
      this.GdmProfileValue.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor37);
      // 
      // obdelixExcelParameterDescriptor36
      // 
      this.obdelixExcelParameterDescriptor36.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor36.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor37
      // 
      this.obdelixExcelParameterDescriptor37.ParameterName = "date";
      // 
      // GdmCurveValue
      // 
      this.GdmCurveValue.FunctionName = "GdmCurveValue";
      this.GdmCurveValue.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor38);
      this.GdmCurveValue.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor39);
      this.GdmCurveValue.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor40);
      // 
      // obdelixExcelParameterDescriptor38
      // 
      this.obdelixExcelParameterDescriptor38.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor38.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor39
      // 
      this.obdelixExcelParameterDescriptor39.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor39.ParameterName = "tenor";
      // 
      // obdelixExcelParameterDescriptor40
      // 
      this.obdelixExcelParameterDescriptor40.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor40.ParameterName = "ondate";
      // 
      // GdmPropertyValue
      // 
      this.GdmPropertyValue.FunctionName = "GdmPropertyValue";
      this.GdmPropertyValue.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor30);
      this.GdmPropertyValue.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor31);
      // 
      // obdelixExcelParameterDescriptor30
      // 
      this.obdelixExcelParameterDescriptor30.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor30.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor31
      // 
      this.obdelixExcelParameterDescriptor31.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor31.ParameterName = "propertyName";
      // 
      // GdmQuote
      // 
      this.GdmQuote.FunctionName = "GdmQuote";
      this.GdmQuote.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor32);
      this.GdmQuote.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor33);
      this.GdmQuote.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor34);
      this.GdmQuote.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor35);
      // 
      // obdelixExcelParameterDescriptor32
      // 
      this.obdelixExcelParameterDescriptor32.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor32.ParameterName = "modelUri";
      // 
      // obdelixExcelParameterDescriptor33
      // 
      this.obdelixExcelParameterDescriptor33.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor33.ParameterName = "observationDate";
      // 
      // obdelixExcelParameterDescriptor34
      // 
      this.obdelixExcelParameterDescriptor34.ParameterName = "quoteRequired";
      // 
      // obdelixExcelParameterDescriptor35
      // 
      this.obdelixExcelParameterDescriptor35.ParameterName = "isProperty";
      // 
      // GdmUri
      // 
      this.GdmUri.FunctionName = "GdmUri";
      this.GdmUri.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor1);
      this.GdmUri.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor6);
      // 
      // obdelixExcelParameterDescriptor1
      // 
      this.obdelixExcelParameterDescriptor1.ParameterName = "label";
      // 
      // obdelixExcelParameterDescriptor6
      // 
      this.obdelixExcelParameterDescriptor6.ParameterName = "uri";
      // 
      // obdelixExcelFunctionDescriptor3
      // 
      this.obdelixExcelFunctionDescriptor3.FunctionName = "GdmHeader";
      this.obdelixExcelFunctionDescriptor3.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor61);
      // 
      // obdelixExcelParameterDescriptor61
      // 
      this.obdelixExcelParameterDescriptor61.ParameterName = "uri";
      // 
      // GdmDataOptions
      // 
      this.GdmDataOptions.FunctionName = "GdmDataOptions";
      this.GdmDataOptions.ParameterDescriptors.Add(this.rootValue);
      this.GdmDataOptions.ParameterDescriptors.Add(this.pref);
      // 
      // rootValue
      // 
      this.rootValue.ParameterName = "rootValue";
      // 
      // pref
      // 
      this.pref.ParameterName = "preferences";
      // 
      // Monthly
      // 
      this.Monthly.FunctionName = "Monthly";
      this.Monthly.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor41);
      this.Monthly.ParameterDescriptors.Add(this.obdelixExcelParameterDescriptor42);
      // 
      // obdelixExcelParameterDescriptor41
      // 
      this.obdelixExcelParameterDescriptor41.AcceptAsArray = false;
      this.obdelixExcelParameterDescriptor41.ParameterName = "indexValues";
      // 
      // obdelixExcelParameterDescriptor42
      // 
      this.obdelixExcelParameterDescriptor42.ParameterName = "scaleMethod";
      // 
      // GdmXLAddInVersion
      // 
      this.GdmXLAddInVersion.FunctionName = "GdmXLAddInVersion";
      // 
      // GdmTime
      // 
      this.GdmTime.FunctionName = "GdmTime";
      this.AddinName = "GdmFunctions";

    }

    #endregion
  }
}
