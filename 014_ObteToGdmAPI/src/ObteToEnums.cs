/*
 * Enumerations shared across the API: job priority, login and server option bit sets, notification
 * and product kinds, and merge, check, clone and socket flags. Enums marked Flags are combined
 * with bitwise OR. Several of them hold multi-bit fields, each addressed by its lowest bit and a
 * Mask, along with named default bundles. The Guid attributes fix each enum's COM identity, and
 * those marked ComVisible(false) are hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API {
    [Serializable]
    [Guid("450ED4DA-3AD0-43E4-8421-02B4ACA6FE1B")]
    public enum JobPriority {
        /// <summary>
        /// The values are declared out of order but compare numerically: Lowest 1 &lt; Low 3 &lt;
        /// Normal 5 &lt; High 7 &lt; Highest 10, and NotSet is the default 0.
        /// </summary>
        NotSet = 0,
        Lowest = 1,
        High = 7,
        Normal = 5,
        Low = 3,
        Highest = 10
    }

    [Serializable]
    [Guid("75C9D51D-AAB3-45ce-8F10-72F4C5449CBE"), Flags]
    public enum LoginOption {
        None = 0,
        /// <summary>
        /// AuthenticationMask covers bits 1, 2 and 4 as one three-bit field starting at
        /// AuthenticationMethod. The flags above it begin at 8, so they never overlap that field.
        /// </summary>
        AuthenticationMethod = 1,
        AuthenticationMask = 1 + 2 + 4, // 7
        ChangePasswordAtNextLogon = 8,
        AllowChangePassword = 16,
        PasswordExpires = 32,
        DisableAudit = 64,
        LicenseAgreement = 128
    }

    [Serializable]
    [Guid("266016E9-D54D-43E8-BF4F-01128BDFB2E2"), Flags]
    public enum NotificationAlertType {
        /// <summary>
        /// Private is 0, meaning no bits are set. Test it with equality, because HasFlag(Private)
        /// is true for any value.
        /// </summary>
        Private = 0,
        Public = 1
    }

    [Serializable]
    [Guid("545CF59A-1447-413E-9F80-9D41662DA29A")]
    public enum StandardJobType {
        /// <summary>
        /// No member is 0, so default(StandardJobType) is not a named value.
        /// </summary>
        BuildCurve = 1,
        BuildMatrix = 2
    }

    [Serializable]
    [Guid("E92FD475-159D-48F8-B649-CD9E71F6B4F2"), Flags]
    public enum NotificationUserType {
        /// <summary>
        /// User is 0, so, as with Private, test it with equality rather than HasFlag.
        /// </summary>
        User = 0,
        Workgroup = 1
    }

    [Serializable]
    [Guid("9C8E480C-3CD4-4ec3-8D07-736AB5A793C0"), Flags]
    public enum ServerOption {
        None = 0,
        UsePolicies = 1,
        ApplyPolicies = 2,
        AutoSyncPolicies = 4,
        EnforceRelations = 8,
        EnforceValidations = 16,
        SuppressExceptions = 32,
        EarlyBinding = 64,
        EnforceRanking = 128,
        AutoSyncCalendars = 256,
        AutoSyncFunctions = 512,
        UseWindowsAuthentication = 1024,
        EnableDecompression = 2048,
        AllowAutoRedirect = 4096,
        PreAuthenticate = 8192,
        /// <summary>
        /// ImpersonationMask spans two bits starting at ImpersonationLevel. Dividing (options &amp;
        /// ImpersonationMask) by ImpersonationLevel gives 0 to 3; for example, 32768 alone gives 2.
        /// </summary>
        ImpersonationLevel = 16384,
        ImpersonationMask = 16384 + 32768, //49152
        BypassDefaultProxy = 65536,
        DisableResponseCache = 131072,
        DisableServiceCache = 262144,
        /// <summary>
        /// AuthenticationMask spans three bits starting at AuthenticationMethod. Dividing (options
        /// &amp; AuthenticationMask) by AuthenticationMethod gives 0 to 7; for example, 1048576
        /// gives 2 and 3670016 gives 7.
        /// </summary>
        AuthenticationMethod = 524288,
        AuthenticationMask = 524288 + 1048576 + 2097152, // 3670016
        /// <summary>
        /// Set once an authentication method is written into the field; then the field counts,
        /// not UseWindowsAuthentication.
        /// </summary>
        UseAuthenticationMethod = 4194304,
        /// <summary>
        /// Preset bundles: Gdm sets ApplyPolicies, AutoSyncPolicies, EnforceRelations,
        /// SuppressExceptions, EarlyBinding, EnforceRanking and PreAuthenticate. Vba drops
        /// ApplyPolicies, AutoSyncPolicies and EarlyBinding, and Excel drops AutoSyncPolicies and
        /// EnforceRanking. None of them includes UsePolicies, and HasFlag with a bundle needs every
        /// one of its bits.
        /// </summary>
        GdmDefaults = 2 + 4 + 8 + 32 + 64 + 128 + 8192, // 8430
        VbaDefaults = 8 + 32 + 128 + 8192, // 8360
        ExcelDefaults = 2 + 8 + 32 + 64 + 8192 // 8298
    }

    [Serializable]
    [Guid("FF8617B0-ECC8-472F-9534-2DCE1A74C148"), Flags]
    public enum ServerSocketOption {
        None = 0,
        IsStomp = 1,
        IgnoreContext = 2
    }

    [Serializable]
    [Guid("D7C50E21-C1F0-4EA2-990B-5170485E2FDD"), Flags]
    public enum ServerMergeOption {
        None = 0,
        Server = 1,
        Proxy = 2,
        User = 4,
        Client = 8,
        Options = 16,
        Port = 32,
        Service = 64,
        Context = 128,
        ServerAndPort = Server | Port, // 33
        ServerPortAndService = Server | Port | Service // 97
    }

    [Serializable]
    [Guid("D5323375-71C6-459D-945F-05FA7602B58C"), Flags]
    public enum ServerCheckOption {
        None = 0,           // 0
        Service = 1,        // 1
        WebRequest = 2,     // 2
        Blocking = 4        // 4
    }

    [Serializable]
    [Guid("1EB993B1-E876-404E-8708-BB8D4369711F")]
    [ComVisible(false)]
    public enum LicenseKind {
        Unknown = 0,
        Fixed = 1
    }

    [Serializable]
    [Guid("BBF3F71D-87D0-4651-8863-A524719498F6")]
    [ComVisible(false)]
    public enum NotificationInjectionMethod {
        Automatic = 0,
        Interval = 1,
        LongPolling = 2,
        WebSocket = 3
    }

    [Serializable]
    [Guid("F5B8B153-4BDF-4B4B-B141-C2816FDDC1FF"), Flags]
    public enum PolicyControlFlags {
        /// <summary>
        /// Each member is one bit, so roles combine; for example, IsAdministrator | IsTenant is 3.
        /// </summary>
        None = 0,
        IsAdministrator = 1,
        IsTenant = 2,
        IsMultiTenant = 4,
        IsReadOnly = 8,
        IsMarketView = 16
    }

    [Serializable]
    [Guid("5910D87D-45B3-4D31-80D1-1E0D7CB4A723"), Flags]
    public enum ServerCloneOption {
        None = 0,
        SkipProxy = 1,
        SkipUser = 2,
        SkipClient = 4,
        SkipLogin = 8,
        SkipVersion = 16,
        SkipHeaders = 32,
    }

    [Serializable]
    [Guid("DA3C6B88-F9A9-4161-A7DE-27ED65221643")]
    [ComVisible(false)]
    public enum ProductKind {
        Custom = 0,
        DataQuality = 1,
        DataGrid = 2,
        DataManager = 3,
        Intelligence = 4,
        CurveBuilder = 5,
        Workflow = 6,
        Dashboard = 7,
        RiskSimulator = 8,
        MatrixBuilder = 9,
        DataContent = 10,
        Notifications = 11,
        ChronosDB = 12,
        QueryReporting = 13,
        GcbRT = 14
    }
}
