/*
 * Turns a GenericError value into a task dialog by choosing a heading, a body message and, unless
 * the caller supplies one, an icon, then passing them to a string-based Show overload. The public
 * Show overloads funnel into two workers that differ only in whether an exception is forwarded.
 * GetString supplies the body text: it maps each error to a resource identifier and loads the
 * string through ResModule, switching to a formatted variant when arguments are present. Errors
 * without their own case fall back to a single generic resource.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using Ixbetia.WinACL;

// ReSharper disable RedundantStringFormatCall
// ReSharper disable ConditionIsAlwaysTrueOrFalse

namespace ObteTo.Gdm
{
  /// <summary>
  ///   Task Dialog modification for displaying Kit ObteTo.Gdm Error(s).
  /// </summary>
  public class ErrorDialog : TaskDialog
  {
    /// <summary>
    /// Resource identifiers passed to ResModule.LoadResString; the names ending in X are the
    /// variants GetString loads when formatting arguments are present.
    /// </summary>
    const int RESIDERR_LICENSE_EXPIRED = 1200;
    const int RESIDERR_LICENSE_MAX_CONNECTIONS = 1201;
    const int RESIDERR_LICENSE_PRODUCT_ACCESS = 1202;
    const int RESIDERR_LICENSE_USER_ACCESS = 1203;
    const int RESIDERR_UNKNOWN_ACCESSOR = 1305;
    const int RESIDERR_CREATE_CONSTRAINT = 1306;
    const int RESIDERR_UPDATE_CONSTRAINT = 1306;
    const int RESIDERR_DELETE_CONSTRAINT = 1307;
    const int RESIDERR_MULTIDELETE_CONSTRAINT = 1309;
    const int RESIDERR_UNKNOWN_ERROR = 1308;
    const int RESIDERR_DATA_TRUNCATION = 1332;
    const int RESIDERR_ACCESSDENIED_GENERIC = 1300;
    const int RESIDERR_ACCESSDENIED_CREATE = 1301;
    const int RESIDERR_ACCESSDENIED_UPDATE = 1302;
    const int RESIDERR_ACCESSDENIED_DELETE = 1303;
    const int RESIDERR_ACCESSDENIED_READ = 1304;
    const int RESIDERR_ACCESSDENIED_UPDATEX = 1310;
    const int RESIDERR_ACCESSDENIED_DELETEX = 1311;
    const int RESIDERR_ACCESSDENIED_READX = 1312;
    const int RESIDERR_ACCESSDENIED_DELETERANGE = 1313;
    const int RESIDERR_ACCESSDENIED_COPY = 1314;
    const int RESIDERR_ACCESSDENIED_MOVE = 1315;
    const int RESIDERR_ACCESSDENIED_COPYX = 1316;
    const int RESIDERR_ACCESSDENIED_MOVEX = 1317;
    const int RESIDERR_ACCESSDENIED_CLONE = 1318;
    const int RESIDERR_ACCESSDENIED_CLONEX = 1319;
    const int RESIDERR_ACCESSDENIED_IMPORT = 1320;
    const int RESIDERR_ACCESSDENIED_CREATEX = 1321;
    const int RESIDERR_ACCESSDENIED_EXPORT = 1322;
    const int RESIDERR_ACCESSDENIED_EXPORTX = 1323;
    const int RESIDERR_ACCESSDENIED_IMPORTX = 1324;
    const int RESIDERR_ACCESSDENIED_UPDATERANGE = 1325;
    const int RESIDERR_ACCESSDENIED_EXECUTE = 1326;
    const int RESIDERR_ACCESSDENIED_EXECUTERANGE = 1327;
    const int RESIDERR_ACCESSDENIED_EXECUTEX = 1328;
    const int RESIDERR_ACCESSDENIED_EXPORTRANGE = 1329;
    const int RESIDERR_ACCESSDENIED_IMPORTRANGE = 1330;
    const int RESIDERR_ACCESSDENIED_CUSTOMX = 1331;
    const int RESIDERR_FEATUREDENIED_GENERIC = 1333;
    const int RESIDERR_ACCESSLOCKED_UPDATE = 1334;
    const int RESIDERR_ACCESSLOCKED_DELETE = 1335;
    const int RESIDERR_ACCESSLOCKED_UPDATEX = 1336;
    const int RESIDERR_ACCESSLOCKED_DELETEX = 1337;
    const int RESIDERR_ACCESSDENIED_NOTADMIN = 1338;
    const int RESIDERR_ACCESSDENIED_ROLLBACK = 1339;
    const int RESIDERR_ACCESSDENIED_ROLLBACKX = 1340;

    /// <summary>
    ///   Displays a ObteTo.Gdm error(s) task dialog.
    /// </summary>
    public static TaskDialogButton Show(GenericError error,
        TaskDialogIcon icon = TaskDialogIcon.Default,
        TaskDialogButton buttons = TaskDialogButton.OK,
        string title = null, IWin32Window owner = null)
    {
      // The string cast is required because a bare null would match the text, IException and
      // Exception overloads alike and fail as ambiguous; this selects the text overload with no
      // text.
      return Show(error, (string)null, icon, buttons, title, owner);
    }

    /// <summary>
    ///   Displays a ObteTo.Gdm error(s) task dialog.
    /// </summary>
    public static TaskDialogButton Show(GenericError error, string text,
        TaskDialogIcon icon = TaskDialogIcon.Default,
        TaskDialogButton buttons = TaskDialogButton.OK,
        string title = null, IWin32Window owner = null)
    {
      // Default means the icon is inferred from the enum member's name using an ordinal,
      // case-sensitive suffix test: CreateDenied or AccessDenied get Warning, while
      // LicenseExpired, DeleteLocked and AccessDeniedNotAdmin, where Denied is not at the end, get
      // Error.
      if (icon == TaskDialogIcon.Default)
        icon = error.ToString().EndsWith("Denied", StringComparison.Ordinal) ? TaskDialogIcon.Warning : TaskDialogIcon.Error;

      // The heading comes from GetDescription, given the member name passed through AsBrokenWords;
      // a non-null text becomes the single formatting argument, so Show(DeleteDenied, "Invoice")
      // loads the DELETEX resource with args {"Invoice"}, while null text loads the plain DELETE
      // resource.
      return Show(error.GetDescription(error.ToString().AsBrokenWords()),
          (text != null) ? GetString(error, text) : GetString(error),
          icon, buttons, title, owner);
    }

    /// <summary>
    ///   Displays a ObteTo.Gdm error(s) task dialog.
    /// </summary>
    public static TaskDialogButton Show(GenericError error, IException exception,
        TaskDialogIcon icon = TaskDialogIcon.Default,
        TaskDialogButton buttons = TaskDialogButton.OK,
        string title = null, IWin32Window owner = null)
    {
      // A null IException yields a null Exception rather than throwing, and the call lands on the
      // worker that takes text plus an Exception.
      return Show(error, (string)null, exception?.Exception, icon, buttons, title, owner);
    }

    /// <summary>
    ///   Displays a ObteTo.Gdm error(s) task dialog.
    /// </summary>
    public static TaskDialogButton Show(GenericError error, Exception exception,
        TaskDialogIcon icon = TaskDialogIcon.Default,
        TaskDialogButton buttons = TaskDialogButton.OK,
        string title = null, IWin32Window owner = null)
    {
      // With no text, the body is the argument-free resource for the error.
      return Show(error, (string)null, exception, icon, buttons, title, owner);
    }

    /// <summary>
    ///   Displays a ObteTo.Gdm error(s) task dialog.
    /// </summary>
    public static TaskDialogButton Show(GenericError error, string text, IException exception,
        TaskDialogIcon icon = TaskDialogIcon.Default,
        TaskDialogButton buttons = TaskDialogButton.OK,
        string title = null, IWin32Window owner = null)
    {
      // Differs from the next overload only in unwrapping the IException.
      return Show(error, text, exception?.Exception, icon, buttons, title, owner);
    }

    /// <summary>
    ///   Displays a ObteTo.Gdm error(s) task dialog.
    /// </summary>
    public static TaskDialogButton Show(GenericError error, string text, Exception exception,
        TaskDialogIcon icon = TaskDialogIcon.Default,
        TaskDialogButton buttons = TaskDialogButton.OK,
        string title = null, IWin32Window owner = null)
    {
      // Uses the same icon inference as the text-only worker; keep the two in step if the rule
      // changes.
      if (icon == TaskDialogIcon.Default)
        icon = error.ToString().EndsWith("Denied", StringComparison.Ordinal) ? TaskDialogIcon.Warning : TaskDialogIcon.Error;

      // Matches the text-only worker except that the exception is forwarded after the body text.
      return Show(error.GetDescription(error.ToString().AsBrokenWords()),
          (text != null) ? GetString(error, text) : GetString(error),
          exception, icon, buttons, title, owner);
    }

    /// <summary>
    ///   Gets the string representation of a ObteTo.Gdm Error.
    /// </summary>
    /// <param name="error">The Error.</param>
    public static string GetString(GenericError error)
    {
      // A null literal given to a params array binds as a null array, not as an array holding
      // null, so argc below is false.
      return GetString(error, null);
    }

    /// <summary>
    ///   Gets the string representation of a ObteTo.Gdm Error.
    /// </summary>
    /// <param name="error">The Error.</param>
    /// <param name="args">Additional arguments.</param>
    public static string GetString(GenericError error, params object[] args)
    {
      // argc is true only when at least one argument is supplied; null and empty arrays both
      // select the plain resources.
      var argc = args != null && args.Length > 0;
      string result;
      // Cases fall into three groups: fixed resources that ignore args; pairs that switch to the X
      // resource and pass args when argc is true; and a few that pass args to LoadResString
      // unconditionally.
      switch (error)
      {
        case GenericError.LicenseExpired:
          result = ResModule.LoadResString(RESIDERR_LICENSE_EXPIRED);
          break;
        case GenericError.MaxConnections:
          result = ResModule.LoadResString(RESIDERR_LICENSE_MAX_CONNECTIONS);
          break;
        case GenericError.ProductAccess:
          result = ResModule.LoadResString(RESIDERR_LICENSE_PRODUCT_ACCESS);
          break;
        case GenericError.UserAccess:
          result = ResModule.LoadResString(RESIDERR_LICENSE_USER_ACCESS);
          break;
        case GenericError.AccessDenied:
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_GENERIC);
          break;
        case GenericError.AccessDeniedNotAdmin:
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_NOTADMIN);
          break;
        case GenericError.CreateDenied:
          // For example, CreateDenied with args {"Order"} loads RESIDERR_ACCESSDENIED_CREATEX
          // formatted with "Order", while with no args it loads RESIDERR_ACCESSDENIED_CREATE.
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_CREATEX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_CREATE);
          break;
        case GenericError.UpdateDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_UPDATEX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_UPDATE);
          break;
        case GenericError.ExecuteDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_EXECUTEX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_EXECUTE);
          break;
        case GenericError.DeleteDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_DELETEX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_DELETE);
          break;
        case GenericError.RollbackDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_ROLLBACKX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_ROLLBACK);
          break;
        case GenericError.CopyDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_COPYX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_COPY);
          break;
        case GenericError.MoveDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_MOVEX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_MOVE);
          break;
        case GenericError.CloneDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_CLONEX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_CLONE);
          break;
        case GenericError.ReadDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_READX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_READ);
          break;
        case GenericError.ExportDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_EXPORTX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_EXPORT);
          break;
        case GenericError.ImportDenied:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSDENIED_IMPORTX, args) : ResModule.LoadResString(RESIDERR_ACCESSDENIED_IMPORT);
          break;
        // Locked cases use the same plain-or-X pairing, but because their names do not end in
        // Denied, Show gives them the Error icon by default.
        case GenericError.UpdateLocked:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSLOCKED_UPDATEX, args) : ResModule.LoadResString(RESIDERR_ACCESSLOCKED_UPDATE);
          break;
        case GenericError.DeleteLocked:
          result = argc ? ResModule.LoadResString(RESIDERR_ACCESSLOCKED_DELETEX, args) : ResModule.LoadResString(RESIDERR_ACCESSLOCKED_DELETE);
          break;
        case GenericError.CreateConstraint:
          result = ResModule.LoadResString(RESIDERR_CREATE_CONSTRAINT);
          break;
        case GenericError.UpdateConstraint:
          result = ResModule.LoadResString(RESIDERR_UPDATE_CONSTRAINT);
          break;
        // Unlike its neighbours, this case forwards args as they are, including null or empty,
        // with no argc check.
        case GenericError.DeleteConstraint:
          result = ResModule.LoadResString(RESIDERR_DELETE_CONSTRAINT, args);
          break;
        case GenericError.MultiDeleteConstraint:
          result = ResModule.LoadResString(RESIDERR_MULTIDELETE_CONSTRAINT);
          break;
        // Range denials load a fixed resource and ignore any supplied args.
        case GenericError.DeleteRangeDenied:
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_DELETERANGE);
          break;
        case GenericError.UpdateRangeDenied:
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_UPDATERANGE);
          break;
        case GenericError.ExecuteRangeDenied:
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_EXECUTERANGE);
          break;
        case GenericError.ExportRangeDenied:
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_EXPORTRANGE);
          break;
        case GenericError.ImportRangeDenied:
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_IMPORTRANGE);
          break;
        case GenericError.UnknownAccessor:
          result = ResModule.LoadResString(RESIDERR_UNKNOWN_ACCESSOR);
          break;
        case GenericError.DataTruncation:
          result = ResModule.LoadResString(RESIDERR_DATA_TRUNCATION);
          break;
        case GenericError.FeatureDenied:
          result = ResModule.LoadResString(RESIDERR_FEATUREDENIED_GENERIC);
          break;
        case GenericError.CustomDenied:
          // When args is null this substitutes a single empty string; an empty but non-null array
          // is passed through unchanged.
          result = ResModule.LoadResString(RESIDERR_ACCESSDENIED_CUSTOMX, args ?? new object[] { string.Empty });
          break;
        // Any GenericError value without its own case gets the unknown-error resource, so result
        // is always assigned.
        default:
          result = ResModule.LoadResString(RESIDERR_UNKNOWN_ERROR);
          break;
      }
      return result;
    }
  }
}
