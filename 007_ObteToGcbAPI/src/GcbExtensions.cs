using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;

namespace ObteTo.Gcb.API {

	/// <summary>
	/// Utility methods for extending common Gcb entity functionality.
	/// </summary>
	[ComVisible(false)]
	public static class GcbExtensions {

		/// <summary>
		/// Acquires the flag mapping for the quality status.
		/// </summary>
		/// <param name="status">The quality status to map</param>
		/// <returns>The respective flag enum</returns>
		public static QualityStatusFlags AsStatusFlag(this QualityStatus status) {
			// Only the four named statuses map across; any other value, including a combined or
			// undefined one, falls through to None rather than throwing.
			switch (status) {
				case QualityStatus.Valid: return QualityStatusFlags.Valid;
				case QualityStatus.Failed: return QualityStatusFlags.Failed;
				case QualityStatus.Plausible: return QualityStatusFlags.Plausible;
				case QualityStatus.Unchecked: return QualityStatusFlags.Unchecked;
				default: return QualityStatusFlags.None;
			}
		}

		/// <summary>
		/// Acquires the flag mapping for the curve status.
		/// </summary>
		/// <param name="status">The curve status to map</param>
		/// <returns>The respective flag enum</returns>
		public static CurveStatusFlags AsStatusFlag(this CurveStatus status) {
			// Only the seven named statuses map across; any other value falls through to None, so
			// a new CurveStatus member maps to None until a case is added here.
			switch (status) {
				case CurveStatus.Success: return CurveStatusFlags.Success;
				case CurveStatus.Failed: return CurveStatusFlags.Failed;
				case CurveStatus.Holiday: return CurveStatusFlags.Holiday;
				case CurveStatus.NoData: return CurveStatusFlags.NoData;
				case CurveStatus.Warnings: return CurveStatusFlags.Warnings;
				case CurveStatus.Waiting: return CurveStatusFlags.Waiting;
				case CurveStatus.Stale: return CurveStatusFlags.Stale;
				default: return CurveStatusFlags.None;
			}
		}

		/// <summary>
		/// Checks if the control has permission to delete Shapes.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteShapes(this PolicyControl control) => GetShapePermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to update Shapes.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateShapes(this PolicyControl control) => GetShapePermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create Shapes.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateShapes(this PolicyControl control) => GetShapePermissions(control).HasFlag(Permission.Create);

		#region GetShapePermissions ////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the Shape permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The Shape permissions of the session</returns>
		private static Permission GetShapePermissions(this PolicyControl control) => control.GetPermission("shape://*", true);

		#endregion ////////////////////////////////////////////////////////////////////////////////// GetShapePermissions

		/// <summary>
		/// Checks if the control has permission to delete Shape definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteShapeDefinitions(this PolicyControl control) => GetShapeDefinitionPermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to rollback Shape definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if rollback is permitted, false otherwise</returns>
		public static bool CanRollbackShapeDefinitions(this PolicyControl control) => CanDeleteShapeDefinitions(control);

		/// <summary>
		/// Checks if the control has permission to update Shape definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateShapeDefinitions(this PolicyControl control) => GetShapeDefinitionPermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create Shape definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateShapeDefinitions(this PolicyControl control) => GetShapeDefinitionPermissions(control).HasFlag(Permission.Create);

		#region GetShapeDefinitionPermissions //////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// Gets the Shape definition permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The Shape definition permissions of the session</returns>
		private static Permission GetShapeDefinitionPermissions(this PolicyControl control) => control.GetPermission("shapedefinition://*", true);

		#endregion ////////////////////////////////////////////////////////////////////////////// GetShapeDefinitionPermissions

		/// <summary>
		/// Checks if the control has permission to delete ScriptSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteScripts(this PolicyControl control) => GetScriptPermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to rollback ScriptSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if rollback is permitted, false otherwise</returns>
		public static bool CanRollbackScripts(this PolicyControl control) => CanDeleteScripts(control);

		/// <summary>
		/// Checks if the control has permission to update ScriptSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateScripts(this PolicyControl control) => GetScriptPermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create ScriptSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateScripts(this PolicyControl control) => GetScriptPermissions(control).HasFlag(Permission.Create);

		#region GetScriptPermissions ///////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the ScriptSet permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The ScriptSet permissions of the session</returns>
		private static Permission GetScriptPermissions(this PolicyControl control) => control.GetPermission("script://*", true);

		#endregion ////////////////////////////////////////////////////////////////////////////// GetScriptPermissions

		/// <summary>
		/// Checks if the control has permission to delete curves.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteCurves(this PolicyControl control) => GetCurvePermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to update curves.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateCurves(this PolicyControl control) => GetCurvePermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create curves.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateCurves(this PolicyControl control) => GetCurvePermissions(control).HasFlag(Permission.Create);

		#region GetCurvePermissions ////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the curve permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The Curves permissions of the session</returns>
		private static Permission GetCurvePermissions(this PolicyControl control) => control.GetPermission("curve://*", true);

		#endregion ////////////////////////////////////////////////////////////////////////////// GetCurvePermissions

		/// <summary>
		/// Checks if the control has permission to delete products.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteProducts(this PolicyControl control) => GetProductPermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to update products.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateProducts(this PolicyControl control) => GetProductPermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create products.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateProducts(this PolicyControl control) => GetProductPermissions(control).HasFlag(Permission.Create);

		#region GetProductPermissions ///////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the product permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The product permissions of the session</returns>
		private static Permission GetProductPermissions(this PolicyControl control) => control.GetPermission("model://*", true);

		#endregion ////////////////////////////////////////////////////////////////////////////// GetProductPermissions

		/// <summary>
		/// Checks if the control has permission to delete CurveFolderSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteCurveFolders(this PolicyControl control) => GetCurveFolderPermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to update CurveFolderSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateCurveFolders(this PolicyControl control) => GetCurveFolderPermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create CurveFolderSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateCurveFolders(this PolicyControl control) => GetCurveFolderPermissions(control).HasFlag(Permission.Create);

		#region GetCurveFolderPermissions //////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the CurveFolderSet permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The CurveFolderSet permissions of the session</returns>
		private static Permission GetCurveFolderPermissions(this PolicyControl control) => control.GetPermission("curvefolder://*", true);

		#endregion ////////////////////////////////////////////////////////////////////////////// GetCurveFolderPermissions          ///

		/// <summary>
		/// Checks if the control has permission to delete CurveGroupSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteCurveGroups(this PolicyControl control) => GetCurveGroupPermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to update CurveGroupSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateCurveGroups(this PolicyControl control) => GetCurveGroupPermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create CurveGroupSet.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateCurveGroups(this PolicyControl control) => GetCurveGroupPermissions(control).HasFlag(Permission.Create);

		#region GetCurveGroupPermissions ///////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the CurveGroupSet permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The CurveGroupSet permissions of the session</returns>
		private static Permission GetCurveGroupPermissions(this PolicyControl control) => control.GetPermission("curvegroup://*", true);
		#endregion ////////////////////////////////////////////////////////////////////////////// GetCurveGroupPermissions

		/// <summary>
		/// Checks if the control has permission to delete curve definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteCurveDefinitions(this PolicyControl control) => GetCurveDefinitionPermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to rollback curve definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if rollback is permitted, false otherwise</returns>
		public static bool CanRollbackCurveDefinitions(this PolicyControl control) => CanDeleteCurveDefinitions(control);

		/// <summary>
		/// Checks if the control has permission to update curve definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateCurveDefinitions(this PolicyControl control) => GetCurveDefinitionPermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create curve definitions.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateCurveDefinitions(this PolicyControl control) => GetCurveDefinitionPermissions(control).HasFlag(Permission.Create);

		#region GetCurveDefinitionPermissions //////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Gets the Curve definition permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The Curve definition permissions of the session</returns>
		private static Permission GetCurveDefinitionPermissions(this PolicyControl control) => control.GetPermission("curvedefinition://*", true);

		#endregion ////////////////////////////////////////////////////////////////////////// GetCurveDefinitionPermissions

		/// <summary>
		/// Checks if the control has permission to delete rules or rule packages.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if deletion is permitted, false otherwise</returns>
		public static bool CanDeleteRulePackages(this PolicyControl control) => GetRulePermissions(control).HasFlag(Permission.Delete);

		/// <summary>
		/// Checks if the control has permission to rollback rules or rule packages.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if rollback is permitted, false otherwise</returns>
		public static bool CanRollbackRulePackages(this PolicyControl control) => CanDeleteRulePackages(control);

		/// <summary>
		/// Checks if the control has permission to update rules or rule packages.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if update is permitted, false otherwise</returns>
		public static bool CanUpdateRulePackages(this PolicyControl control) => GetRulePermissions(control).HasFlag(Permission.Write);

		/// <summary>
		/// Checks if the control has permission to create rules or rule packages.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>True if creation is permitted, false otherwise</returns>
		public static bool CanCreateRulePackages(this PolicyControl control) => GetRulePermissions(control).HasFlag(Permission.Create);

		/// <summary>
		/// Gets the rule permissions from the policy control of the session.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <returns>The rule permissions of the session</returns>
		private static Permission GetRulePermissions(this PolicyControl control) => control.GetPermission("rule://*", true);

		#region NotificationAlert Methods //////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Applies a GDM permission for a given notification alert.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The notification alert object from which the permission shall be processed</param>
		public static void ApplyPermission(this PolicyControl control, NotificationAlert type) {
			// Base.API's NotificationAlertType has no URI kind (only Private and Public), so the
			// URI branch can't be taken; it is kept as a comment.
			((IPermission)type).Permission = /*type.Type == NotificationAlertType.URI ? control.GetPermission(type.Uri) :*/ Permission.FullControl;
		}

		/// <summary>
		/// Applies a GDM permission for each of the given notification alerts.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="types">The notification alerts for which the permissions shall be processed</param>
		public static void ApplyPermissions(this PolicyControl control, IEnumerable<NotificationAlert> types) {
			// A null sequence throws here. Each alert is changed in place, so the caller's
			// instances carry the new permission afterwards.
			foreach (var alert in types) ApplyPermission(control, alert);
		}

		/// <summary>
		/// Acquires the first result as <see cref="NotificationAlert"/> or <see cref="NotificationAlert"/>
		/// array and process Gdm permissions when the result is not null. 
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="e">The InvokeEventArgs containing the results for which permissions should be processed</param>
		/// <returns>True if the permission was processed, false otherwise</returns>
		internal static bool ApplyMetaTypePolicies(this PolicyControl control, InvokeEventArgs e) {
			// Only the first result parameter is examined; any further results are left without
			// permissions applied.
			if (!e.HasResParameters) return false;
			var alert = e.GetResParameter(0);
			if (alert == null) return false;

			// A single alert is tested before the array form because the result is either one
			// object or an array, never both.
			if (alert is NotificationAlert single) {
				ApplyPermission(control, single);
				return true;
			}

			// A result of any other type, such as a list of alerts, is not handled and yields
			// false.
			if (alert is NotificationAlert[] multiple) {
				ApplyPermissions(control, multiple);
				return true;
			}
			// False here means the first result was neither a single alert nor an alert array, so
			// nothing was applied.
			return false;
		}
		#endregion             ////////////////////////////////////////////////////////////////// NotificationAlert Methods

		#region MetaType Methods ///////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Checks whether execute permission is granted for one or more meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The combined meta types to examine</param>
		/// <returns>True if the permission flag is set, false otherwise</returns>
		public static bool CanExecute(this PolicyControl control, MetaType type) => HasPermission(control, type, Permission.Execute);

		/// <summary>
		/// Checks whether delete permission is granted for one or more meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The combined meta types to examine</param>
		/// <returns>True if the permission flag is set, false otherwise</returns>
		public static bool CanDelete(this PolicyControl control, MetaType type) => HasPermission(control, type, Permission.Delete);

		/// <summary>
		/// Checks whether create permission is granted for one or more meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The combined meta types to examine</param>
		/// <returns>True if the permission flag is set, false otherwise</returns>
		public static bool CanCreate(this PolicyControl control, MetaType type) => HasPermission(control, type, Permission.Create);

		/// <summary>
		/// Checks whether update permission is granted for one or more meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The combined meta types to examine</param>
		/// <returns>True if the permission flag is set, false otherwise</returns>
		public static bool CanUpdate(this PolicyControl control, MetaType type) => HasPermission(control, type, Permission.Write);

		/// <summary>
		/// Checks whether read permission is granted for one or more meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The combined meta types to examine</param>
		/// <returns>True if the permission flag is set, false otherwise</returns>
		public static bool CanRead(this PolicyControl control, MetaType type) => HasPermission(control, type, Permission.Read);

		/// <summary>
		/// Checks whether the session has full control permissions for one or more meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The combined meta types to examine</param>
		/// <returns>True if full control is granted for all given meta types, false otherwise</returns>
		public static bool HasFullControl(this PolicyControl control, MetaType type) {
			// Administrators short-circuit before any policy lookup, so no policy is needed for
			// them.
			if (control.IsAdministrator) return true;
			// A lone CalendarType or Units flag is the recursion's base case; without it the flag
			// branch below would call back into this method forever.
			if (type == MetaType.CalendarTypes) return control.HasFullControl(control.GetPolicy("calendartype://*"));
			if (type == MetaType.Units) return control.HasFullControl(control.GetPolicy("unit://*"));
			// Each required flag is checked on its own and collected in full; the first flag that
			// lacks full control returns false at once.
			var full = MetaType.None;
			if (type.HasFlag(MetaType.CalendarTypes)) {
				if (HasFullControl(control, MetaType.CalendarTypes)) full |= MetaType.CalendarTypes;
				else return false;
			}
			// A lone Units flag has its base case above as well, so the recursion stays finite.
			if (type.HasFlag(MetaType.Units)) {
				if (HasFullControl(control, MetaType.Units)) full |= MetaType.Units;
				else return false;
			}
			// Flags other than CalendarType and DataUnit never enter full, so a request containing
			// them returns false. MetaType.None gives 0 == 0 and returns true.
			return type == (type & full);
		}

		/// <summary>
		/// Checks whether the session has a given permission for one or more meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">The combined meta types to examine</param>
		/// <param name="permission">The permissions to examine</param>
		/// <returns>True if the set permission flags are set completely, false otherwise</returns>
		public static bool HasPermission(this PolicyControl control, MetaType type, Permission permission) {
			// Administrators get true for every type and permission, even types that GetPermission
			// would map to None.
			if (control.IsAdministrator) return true;
			switch (type) {
				// Every requested bit must be present. For example, asking for Create|Update when
				// only Create is granted returns false.
				case MetaType.CalendarTypes: return (GetPermission(control, MetaType.CalendarTypes) & permission) == permission;
				case MetaType.Units: return (GetPermission(control, MetaType.Units) & permission) == permission;
				// For a combined type, each known flag is checked separately and every flag must
				// pass. Unknown flags never enter has, so they make the result false.
				default:
					var has = MetaType.None;
					if (type.HasFlag(MetaType.CalendarTypes)) {
						if (HasPermission(control, MetaType.CalendarTypes, permission)) has |= MetaType.CalendarTypes;
					}
					if (type.HasFlag(MetaType.Units)) {
						if (HasPermission(control, MetaType.Units, permission)) has |= MetaType.Units;
					}
					// MetaType.None satisfies this check trivially and returns true without any
					// lookup.
					return type == (type & has);
			}
		}

		/// <summary>
		/// Acquires the correct GDM permission mask for any gcb meta type.
		/// </summary>
		/// <param name="control">The PolicyControl to process</param>
		/// <param name="type">One or more meta types</param>
		/// <returns>The correct GDM permission mask for the specified meta types</returns>
		public static Permission GetPermission(this PolicyControl control, MetaType type) {
			// For an administrator this returns FullControl for any type, including combined or
			// unknown ones, so the None fallback below never applies to them.
			if (control.IsAdministrator) return Permission.FullControl;
			switch (type) {
				case MetaType.CalendarTypes: return control.GetPermission("calendartype://*", true);
				case MetaType.Units: return control.GetPermission("unit://*", true);
				// Combined flags fall through to None. Callers with several types must go through
				// HasPermission, which splits the flags first.
				default: return Permission.None;
			}
		}
		#endregion ///////////////////////////////////////////////////////////////////////////////////// MetaType Methods
	}
}
