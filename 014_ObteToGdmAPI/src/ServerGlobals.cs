using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Provides access to server global configuration settings
	/// </summary>
	[ComVisible(false)]
	public static class ServerGlobals
	{
		#region Public Product Keys
		/// <summary>
		/// Gets a constant identifying the user has GDM privileges
		/// </summary>
		public const string GPK_DATAMANAGER = "GDM";

		/// <summary>
		/// Gets a constant identifying the user has GCM privileges
		/// </summary>
		public const string GPK_DATACONTENT = "GCM";

		/// <summary>
		/// Gets a constant identifying the user has GIQ privileges
		/// </summary>
		public const string GPK_INTELLIGENCE = "GIQ";

		/// <summary>
		/// Gets a constant identifying the user has GDQ privileges
		/// </summary>
		public const string GPK_DATAQUALITY = "GDQ";

		/// <summary>
		/// Gets a constant identifying the user has GDG privileges
		/// </summary>
		public const string GPK_DATAGRID = "GDG";

		/// <summary>
		/// Gets a constant identifying the user has GWF privileges
		/// </summary>
		public const string GPK_WORKFLOW = "GWF";

		/// <summary>
		/// Gets a constant identifying the user has GCB privileges
		/// </summary>
		public const string GPK_CURVEBUILDER = "GCB";

		/// <summary>
		/// Gets a constant identifying the user has GDB privileges
		/// </summary>
		public const string GPK_DASHBOARD = "GDB";

		/// <summary>
		/// Gets a constant identifying the user has GQR privileges
		/// </summary>
		public const string GPK_QUERYREPORTING = "GQR";

		/// <summary>
		/// Gets a constant identifying the user has GRS privileges
		/// </summary>
		public const string GPK_RISKSIMULATOR = "GRS";

		/// <summary>
		/// Gets a constant identifying the user has GMB privileges
		/// </summary>
		public const string GPK_MATRIXBUILDER = "GMB";

		/// <summary>
		/// Gets a constant identifying the user has CHRONOSDB privileges
		/// </summary>
		public const string GPK_CHRONOSDB = "CHS";

		/// <summary>
		/// Gets a constant identifying the user has GCB-RT privileges
		/// </summary>
		public const string GPK_CURVEBUILDER_RT = "GCB-RT";
		#endregion

		/// <summary>
		/// These raw bit values are kept as plain integers alongside the ServerOption flags.
		/// </summary>
		internal const int SERVEROPTION_USEWINDOWSAUTHENTICATION = 0x00000400;
		internal const int SERVEROPTION_USEAUTHENTICATIONMETHOD = 0x40000000;

		#region Policy properties
		/// <summary>
		/// One process-wide copy of the policy flags is shared by all readers of the properties
		/// below; it holds None until set and again after a reset.
		/// </summary>
		static PolicyControlFlags _PolicyCtlFlags;

		/// <summary>
		/// Replaces every flag at once, so callers must pass the complete set rather than a single
		/// flag to add.
		/// </summary>
		internal static void SetPolicyControlInfo(PolicyControlFlags flags)
		{
			_PolicyCtlFlags = flags;
		}

		/// <summary>
		/// Clearing to None makes every property below read false, including IsAdministrator.
		/// </summary>
		internal static void ResetPolicyControlInfo()
		{
			_PolicyCtlFlags = PolicyControlFlags.None;
		}

		/// <summary>
		/// Gets whether the user is an administrator
		/// </summary>
		public static bool IsAdministrator { get { return _PolicyCtlFlags.HasFlag(PolicyControlFlags.IsAdministrator); } }

		/// <summary>
		/// Gets whether the user belongs to a multi-tenant database
		/// </summary>
		public static bool IsMultiTenant { get { return _PolicyCtlFlags.HasFlag(PolicyControlFlags.IsMultiTenant); } }

		/// <summary>
		/// Gets whether the user is a tenant
		/// </summary>
		public static bool IsTenant { get { return _PolicyCtlFlags.HasFlag(PolicyControlFlags.IsTenant); } }

		/// <summary>
		/// Gets whether the user has Read-Only access
		/// </summary>
		public static bool IsReadOnly { get { return _PolicyCtlFlags.HasFlag(PolicyControlFlags.IsReadOnly); } }

		/// <summary>
		/// Gets whether the user has Market-View access
		/// </summary>
		public static bool IsMarketView { get { return _PolicyCtlFlags.HasFlag(PolicyControlFlags.IsMarketView); } }
		#endregion
	}
}
