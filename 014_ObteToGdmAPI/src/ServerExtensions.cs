using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using Microsoft.Web.Services3.Security.Tokens;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Provides additional functionality to server objects
	/// </summary>
	[ComVisible(false)]
	public static class ServerExtensions
	{
		/// <summary>
		/// Converts a set of PropertyItems to a set of StandardProperties
		/// </summary>
		/// <param name="items">A collection of <see cref="PropertyItem"/></param>
		/// <returns>A collection of <see cref="StandardProperty"/></returns>
		public static StandardProperties ToStandardProperties(this PropertyItems items)
		{
			var metaProperties = new StandardProperties();

			foreach (var item in items)
			{
				metaProperties.Add(new StandardProperty(item));
			}

			return metaProperties;
		}

		#region Notification Alert Extensions

		/// <summary>
		/// Get the combined set of proccesing flags
		/// </summary>
		/// <param name="notifications">The set of notifications</param>
		/// <returns>The combined ProcessStatusFlags</returns>
		public static ProcessStatusFlags GetProcessStatuses(this IEnumerable<Notification> notifications)
		{
			// Folds every notification's status into one flag set starting from None; an empty
			// sequence yields None.
			return notifications.Aggregate(ProcessStatusFlags.None, (result, flags) => result | flags.Status.AsStatusFlag());
		}
		#endregion

		/// <summary>
		/// Determines if a <see cref="BaseType" /> is supported for a specific version of the Data Manager
		/// </summary>
		/// <param name="type">The containing <see cref="BaseType" />we wish to check</param>
		/// <param name="version">The version in X.X.X format.</param>
		/// <returns>True if the <see cref="BaseType" /> supported by the Data Manager version</returns>
		public static bool IsSupported(this BaseType type, string version)
		{
			return type.IsSupported(new Version(version));
		}

		/// <summary>
		/// Determines if a <see cref="BaseType" /> is supported for a specific version of the Data Manager
		/// </summary>
		/// <param name="type">The containing <see cref="BaseType" />we wish to check</param>
		/// <param name="version">The version.</param>
		/// <returns>True if the <see cref="BaseType" /> supported by the Data Manager version</returns>
		public static bool IsSupported(this BaseType type, Version version)
		{
			// Deprecated types are never supported, and types without CustomRegister are supported
			// on every version, so the version rules below only apply to custom registrations.
			var attributes = type.GetAttributes();
			if (attributes.HasFlag(BaseTypeAttribute.Deprecated)) return false;
			if (!attributes.HasFlag(BaseTypeAttribute.CustomRegister)) return true;

			if (version.IsLessThan("4.2.0")) return false; // All custom registrations introduced in 4.2.0
			// BaseType.Provider and BaseType.Scenario are not in 013 (server numbers unknown), so these checks cannot be true:
			// if (type == BaseType.Provider && version.IsLessThan("4.2.2")) return false; // Provider not supported until DM 4.2.2
			// if (type == BaseType.Scenario && version.IsLessThan("5.1.0")) return false; // Scenario not supported until DM 5.1

			return true;
		}

		#region PolicyControl
		/// <summary>
		/// Looks at only the first result parameter and applies permissions when its runtime type
		/// is a known record kind. Returns false when there are no results, the first is null, or
		/// the type is not handled, so the caller can tell whether anything was applied.
		/// </summary>
		internal static bool ApplyMetaTypePolicies(this PolicyControl control, InvokeEventArgs e)
		{
			if (!e.HasResParameters || e.GetResParameter(0) == null)
				return false;

			var item = e.GetResParameter(0);
			// Exact type comparison is used for alerts, events and transforms, so derived types of
			// these are not matched; formulas use "is", so subclasses of Formula are handled too.
			if (item.GetType() == typeof(NotificationAlert))
			{
				control.ApplyPermission((NotificationAlert)item);
				return true;
			}
			if (item.GetType() == typeof(NotificationAlert[]))
			{
				control.ApplyPermissions((NotificationAlert[])item);
				return true;
			}
			if (item.GetType() == typeof(NotificationEvent))
			{
				control.ApplyPermission((NotificationEvent)item);
				return true;
			}
			if (item.GetType() == typeof(NotificationEvent[]))
			{
				control.ApplyPermissions((NotificationEvent[])item);
				return true;
			}
			if (item.GetType() == typeof(TransformInfo))
			{
				control.ApplyPermission((TransformInfo)item);
				return true;
			}
			if (item.GetType() == typeof(TransformInfo[]))
			{
				control.ApplyPermissions((TransformInfo[])item);
				return true;
			}
			if (item is Formula)
			{
				control.ApplyPermission((Formula)item);
				return true;
			}
			if (item is Formula[])
			{
				control.ApplyPermissions((Formula[])item);
				return true;
			}

			return false;
		}

		/// <summary>
		/// Assembles the notification permissions for a notification type
		/// </summary>
		/// <param name="control">The <see cref="PolicyControl"/> providing the permission information</param>
		/// <param name="type">The NotificationAlertType wish to check the permissions against</param>
		public static void ApplyPermission(this PolicyControl control, NotificationAlert type)
		{
			((Base.IPermission)type).Permission = type.Type == NotificationAlertType.Public ? control.GetPermission(type.Uri) : Permission.FullControl;
		}

		/// <summary>
		/// Assembles the notification permissions for a collection of NotificationAlertTypes
		/// </summary>
		/// <param name="control">The <see cref="PolicyControl"/> providing the permission information</param>
		/// <param name="types">A collection of NotificationAlertTypes wish to check the permissions against</param>
		public static void ApplyPermissions(this PolicyControl control, NotificationAlert[] types)
		{
			foreach (var type in types) ApplyPermission(control, type);
		}

		public static bool CanDeleteFormulas(this PolicyControl control)
		{
			return control.GetPermission("formula://*").HasFlag(Permission.Delete);
		}

		public static bool CanUpdateFormulas(this PolicyControl control)
		{
			return control.GetPermission("formula://*").HasFlag(Permission.Write);
		}

		public static bool CanCreateFormulas(this PolicyControl control)
		{
			return control.GetPermission("formula://*").HasFlag(Permission.Create);
		}

		#endregion

		#region LoginOptions and ServerOptions
		public static AuthenticationMethod GetAuthenticationMethod(this LoginOption options)
		{
			// The authentication method is a multi-bit field inside the flags; masking it out and
			// dividing by its lowest bit (AuthenticationMethod) shifts it down so that bit reads as 1.
			// Only bits inside LoginOption.AuthenticationMask count, so other login flags never
			// leak into the result.
			return (AuthenticationMethod)(((int)options & (int)LoginOption.AuthenticationMask) / (int)LoginOption.AuthenticationMethod);
		}

		public static LoginOption SetAuthenticationMethod(this LoginOption options, AuthenticationMethod method)
		{
			// An undefined method value falls back to Windows, so the field never holds a value
			// the getter could not map back.
			if (!Enum.IsDefined(typeof(AuthenticationMethod), method))
				method = AuthenticationMethod.Windows;

			// The enum value is OR-ed in unshifted, while the getter divides by
			// AuthenticationMethod, so a round trip only returns the same method if that
			// flag's value is 1. Clearing the whole field first keeps a previous method's bits
			// from combining with the new one.
			return (options & ~LoginOption.AuthenticationMask) | (LoginOption)method;
		}

		public static AuthenticationMethod GetAuthenticationMethod(this ServerOption options)
		{
			// The server field starts at 0x80000, so the masked value divided by 0x80000 gives the
			// method; for example a field value of 0x100000 reads back as method 2.
			return (AuthenticationMethod)(((int)options & (int)ServerOption.AuthenticationMask) / 0x80000);
		}

		public static ServerOption SetAuthenticationMethod(this ServerOption options, AuthenticationMethod method)
		{
			if (!Enum.IsDefined(typeof(AuthenticationMethod), method))
				method = AuthenticationMethod.Windows;

			// Both the old Windows flag and the method field are cleared, the method is shifted up
			// by 0x80000, and UseAuthenticationMethod is always set, so after this call the method
			// field is what counts rather than the legacy Windows bit.
			return (options & ~(ServerOption.UseWindowsAuthentication | ServerOption.AuthenticationMask)) | (ServerOption)((int)method * 0x80000) | ServerOption.UseAuthenticationMethod;
		}

		public static string GetDescription(this AuthenticationMethod value)
		{
			switch (value)
			{
				case AuthenticationMethod.Veldelia: return "Veldelia Authentication";
				case AuthenticationMethod.IpAddress: return "IP Authentication";
				case AuthenticationMethod.OpenId: return "Federated Authentication";
				case AuthenticationMethod.Ixdevia: return "Ixdevia Authentication";
				default: return "Windows Authentication";
			}
		}

		public static bool IsFederated(this AuthenticationMethod value)
		{
			return value == AuthenticationMethod.OpenId || value == AuthenticationMethod.Ixdevia;
		}

		public static ImpersonationLevel GetImpersonationLevel(this ServerOption options)
		{
			// The impersonation level sits in its own bit range; dividing by ImpersonationLevel, the
			// lowest bit of that range, turns the masked bits into the level number.
			return (ImpersonationLevel)(((int)options & (int)ServerOption.ImpersonationMask) / (int)ServerOption.ImpersonationLevel);
		}

		public static ServerOption SetImpersonationLevel(this ServerOption options, ImpersonationLevel level)
		{
			if (!Enum.IsDefined(typeof(ImpersonationLevel), level))
				level = default(ImpersonationLevel);

			// An undefined level becomes the default level before it is shifted into place, and
			// the old level bits are cleared first so the two values never merge.
			return (options & ~ServerOption.ImpersonationMask) | (ServerOption)((int)level * (int)ServerOption.ImpersonationLevel);
		}


		#endregion
		#region CanExecute
		public static bool CanExecute(this PolicyControl control, SecurityType type)
		{
			return control.HasPermission(type, Permission.Execute);
		}

		public static bool CanDelete(this PolicyControl control, SecurityType type)
		{
			return control.HasPermission(type, Permission.Delete);
		}

		public static bool CanCreate(this PolicyControl control, SecurityType type)
		{
			return control.HasPermission(type, Permission.Create);
		}

		public static bool CanUpdate(this PolicyControl control, SecurityType type)
		{
			return control.HasPermission(type, Permission.Write);
		}

		public static bool CanRead(this PolicyControl control, SecurityType type)
		{
			return control.HasPermission(type, Permission.Read);
		}

		public static bool HasFullControl(this PolicyControl control, SecurityType type)
		{

			// Administrators have full control of every security type, so no policy lookup is made
			// for them.
			if (control.IsAdministrator) return true;

			switch (type)
			{
				case SecurityType.Users:
					return control.HasFullControl(control.GetPolicy("user://*"));
				case SecurityType.PolicyGroups:
					return control.HasFullControl(control.GetPolicy("policygroup://*"));
				case SecurityType.Workgroups:
					return control.HasFullControl(control.GetPolicy("workgroup://*"));
				case SecurityType.Companies:
					// Full control of Edit depends only on the multi-tenant flag, not on any
					// policy.
					return control.IsMultiTenant;
				case SecurityType.ServerSettings:
					return control.HasFullControl(control.GetPolicy("setting://*"));
				// For a combination of flags, each part is checked in turn and the first part that
				// is not fully controlled ends the check with false.
				default: // Composite
					var result = SecurityType.None;

					if (type.HasFlag(SecurityType.Users))
					{
						if (HasFullControl(control, SecurityType.Users))
							result |= SecurityType.Users;
						else
							return false;
					}
					if (type.HasFlag(SecurityType.PolicyGroups))
					{
						if (HasFullControl(control, SecurityType.PolicyGroups))
							result |= SecurityType.PolicyGroups;
						else
							return false;
					}
					if (type.HasFlag(SecurityType.Workgroups))
					{
						if (HasFullControl(control, SecurityType.Workgroups))
							result |= SecurityType.Workgroups;
						else
							return false;
					}
					if (type.HasFlag(SecurityType.Companies))
					{
						if (control.IsMultiTenant)
							result |= SecurityType.Companies;
						else
							return false;
					}
					if (type.HasFlag(SecurityType.ServerSettings))
					{
						if (HasFullControl(control, SecurityType.ServerSettings))
							result |= SecurityType.ServerSettings;
						else
							return false;
					}

					// Every set bit must have been granted; a bit the checks above do not cover
					// stays unset in result and makes the comparison fail.
					return (type & result) == type;
			}
		}

		public static bool HasPermission(this PolicyControl control, SecurityType type, Permission permission)
		{
			if (control.IsAdministrator) return true;

			switch (type)
			{
				case SecurityType.Users:
					// Every bit of the requested permission must be present; asking for
					// Read|Update with only Read granted gives false.
					return (control.GetPermission(SecurityType.Users) & permission) == permission;
				case SecurityType.PolicyGroups:
					return (control.GetPermission(SecurityType.PolicyGroups) & permission) == permission;
				case SecurityType.Workgroups:
					return (control.GetPermission(SecurityType.Workgroups) & permission) == permission;
				case SecurityType.Companies:
					return (control.GetPermission(SecurityType.Companies) & permission) == permission;
				case SecurityType.ServerSettings:
					return (control.GetPermission(SecurityType.ServerSettings) & permission) == permission;
				default: // Composite
					var result = SecurityType.None;

					// Unlike HasFullControl, parts without permission are skipped instead of
					// returning early, and the final comparison rejects the type if any requested
					// bit is missing.
					if (type.HasFlag(SecurityType.Users) && HasPermission(control, SecurityType.Users, permission))
						result |= SecurityType.Users;
					if (type.HasFlag(SecurityType.PolicyGroups) && HasPermission(control, SecurityType.PolicyGroups, permission))
						result |= SecurityType.PolicyGroups;
					if (type.HasFlag(SecurityType.PolicyGroups) && HasPermission(control, SecurityType.PolicyGroups, permission))
						result |= SecurityType.PolicyGroups;
					if (type.HasFlag(SecurityType.Workgroups) && HasPermission(control, SecurityType.Workgroups, permission))
						result |= SecurityType.Workgroups;
					if (type.HasFlag(SecurityType.Companies) && HasPermission(control, SecurityType.Companies, permission))
						result |= SecurityType.Companies;
					if (type.HasFlag(SecurityType.ServerSettings) && HasPermission(control, SecurityType.ServerSettings, permission))
						result |= SecurityType.ServerSettings;

					return (type & result) == type;
			}
		}

		public static Permission GetPermission(this PolicyControl control, SecurityType type)
		{
			if (control.IsAdministrator) return Permission.FullControl;

			switch (type)
			{
				case SecurityType.Users:
					return control.GetPermission("user://*", true);
				case SecurityType.Companies:
					return control.GetPermission("company://*", true);
				case SecurityType.ServerSettings:
					return control.GetPermission("setting://*", true);
				case SecurityType.PolicyGroups:
					return control.GetPermission("policygroup://*", true);
				case SecurityType.Workgroups:
					return control.GetPermission("workgroup://*", true);
				// None or an unknown combination gives no permission, so composite types should be
				// checked through HasPermission, which splits them.
				default: // SecurityType.None or invalid
					return Permission.None;
			}
		}

		public static bool CanExecute(this PolicyControl control, Type type)
		{
			return control.HasPermission(type, Permission.Execute);
		}

		public static bool CanDelete(this PolicyControl control, Type type)
		{
			return control.HasPermission(type, Permission.Delete);
		}

		public static bool CanCreate(this PolicyControl control, Type type)
		{
			return control.HasPermission(type, Permission.Create);
		}

		public static bool CanUpdate(this PolicyControl control, Type type)
		{
			return control.HasPermission(type, Permission.Write);
		}

		public static bool CanRead(this PolicyControl control, Type type)
		{
			return control.HasPermission(type, Permission.Read);
		}

		public static bool HasFullControl(this PolicyControl control, Type type)
		{
			return control.IsAdministrator || control.HasFullControl(Strings.LCase(type.Name) + "://*");
		}

		public static bool HasPermission(this PolicyControl control, Type type, Permission permission)
		{
			if (control.IsAdministrator) return true;

			return (control.GetPermission(type) & permission) == permission;
		}

		public static Permission GetPermission(this PolicyControl control, Type type)
		{
			return control.IsAdministrator ? Permission.FullControl : control.GetPermission(Strings.LCase(type.Name) + "://*", true);
		}
		#endregion

		public static APIErrors GetAPIError(this Exception exception)
		{
			// A numeric error carried by the exception takes precedence; the message text is
			// matched only when that number maps to None.
			var result = (APIErrors)exception.GetErrorNo();
			// An HResult that is no API error (any .NET exception carries one) counts as None.
			if (!Enum.IsDefined(typeof(APIErrors), result)) result = APIErrors.UNKNOWN;
			if (result != APIErrors.UNKNOWN)
				return result;

			var message = exception.Message;
			// A missing or blank message cannot be matched, so it is reported as UNKNOWN rather
			// than None.
			if (String.IsNullOrWhiteSpace(message))
				return APIErrors.UNKNOWN;

			// Matches are case-insensitive substring tests checked in this order, so a message
			// containing several phrases gets the code of the first match.
			if (Strings.InStr(1, message, "Unable to connect to the remote server", true) > 0 ||
			    Strings.InStr(1, message, "HTTP status 502", true) > 0 ||
			    Strings.InStr(1, message, "underlying connection was closed", true) > 0 ||
				Strings.InStr(1, message, "connection was closed unexpectedly", true) > 0)
				return APIErrors.SERVER_NOT_FOUND;

			if (Strings.InStr(1, message, "remote name could not be resolved", true) > 0)
				return APIErrors.CANNOT_RESOLVE_REMOTE_NAME;

			if (Strings.InStr(1, message, "request failed with HTTP status 404: Not Found", true) > 0 ||
			    Strings.InStr(1, message, "HTTP status 404", true) > 0)
				return APIErrors.HTTP_PAGE_NOT_FOUND;

			if (Strings.InStr(1, message, "request failed with an empty response", true) > 0)
				return APIErrors.REQUEST_FAILED_EMPTY_RESPONSE;

			if (Strings.InStr(1, message, "Error loading discovery document", true) > 0)
				return APIErrors.ERROR_LOADING_DISCOVERY_DOCUMENT;

			if (Strings.InStr(1, message, "Http Error", true) > 0 || Strings.InStr(1, message, "HttpError", true) > 0)
				return APIErrors.HTTP_ERROR;

			if (Strings.InStr(1, message, "windows token error", true) > 0)
				return APIErrors.WINDOWS_TOKEN_ERROR;

			if (Strings.InStr(1, message, "root element missing", true) > 0)
				return APIErrors.ROOT_ELEMENT_MISSING;

			if (Strings.InStr(1, message, "Authentication Failed: User", true) > 0)
				return APIErrors.AUTHENTICATION_FAILED;

			if (Strings.InStr(1, message, "User does not have privileges to perform", true) > 0)
				return APIErrors.ACCESS_ERROR;

			if (Strings.InStr(1, message, "AppSetRollbackOnlyException", true) > 0)
				return APIErrors.CONSTRAINT_VIOLATION;

			if (Strings.InStr(1, message, "No matching username found in Principals", true) > 0)
				return APIErrors.CANNOT_LOGIN_NO_USER;

			// A null password argument counts only when both the null-value text and the password
			// parameter name are present.
			if (Strings.InStr(1, message, "Password Incorrect/Password Required", true) > 0 ||
			    ((Strings.InStr(1, message, "Value cannot be null", true) > 0) && (Strings.InStr(1, message, "Parameter name: password", true) > 0)))
				return APIErrors.CANNOT_LOGIN_NO_PASSWORD;

			if (Strings.InStr(1, message, "operation has timed out", true) > 0)
				return APIErrors.OPERATION_TIME_OUT;

			if (Strings.InStr(1, message, "No Model found for Uri", true) > 0)
				return APIErrors.MODEL_NOT_FOUND;

			if (Strings.InStr(1, message, "LicenseError: Product license has expired", true) > 0)
				return APIErrors.LICENSE_EXPIRED;

			if (Strings.InStr(1, message, "LicenseError: Maximum licenses reached", true) > 0)
				return APIErrors.LICENSE_MAX_CONNECTIONS;

			if (Strings.InStr(1, message, "LicenseError: Product does not have a valid license", true) > 0)
				return APIErrors.LICENSE_PRODUCT_ACCESS;

			if (Strings.InStr(1, message, "LicenseError: User does not have valid license", true) > 0)
				return APIErrors.LICENSE_USER_ACCESS;

			if (Strings.InStr(1, message, "Data truncation", true) > 0)
				return APIErrors.DATA_TRUNCATION;

			if (Strings.InStr(1, message, "Models are associated", true) > 0)
				return APIErrors.MODELS_ASSOCIATED;

			if (Strings.InStr(1, message, "Cannot insert duplicate key in object", true) > 0)
				return APIErrors.DUPLICATE_KEY;

			if (Strings.InStr(1, message, "request was aborted", true) > 0 || Strings.InStr(1, message, "request was canceled", true) > 0)
				return APIErrors.REQUEST_ABORTED_CANCELED;

			// Here result is still None, meaning the exception matched no known code.
			return result;
		}
	}
}
