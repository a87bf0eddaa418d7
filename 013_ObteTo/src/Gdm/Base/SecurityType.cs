using System;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of security and auditing objects.
  /// </summary>
  [Serializable]
  [System.Runtime.InteropServices.ComVisible(false)]
  [Flags]
  public enum SecurityType
  {
    /// <summary>
    /// Flags enum. Bit 64 is not used by any member.
    /// </summary>
    None = 0,
    Policies = 1,
    PolicyGroups = 2,
    Users = 4,
    Workgroups = 8,
    AuditEvents = 16,
    AuditPolicies = 32,
    AuditActionKinds = 128,
    AuditEventCategories = 256,
    ServerSettings = 512,
    Companies = 1024,
    /// <summary>
    /// AllSecurity is 1551, which is
    /// Policies|PolicyGroups|Users|Workgroups|ServerSettings|Companies.
    /// </summary>
    AllSecurity = 1551,
    /// <summary>
    /// AllAuditing is 433, which is
    /// Policies|AuditEvents|AuditPolicies|AuditActionKinds|AuditEventCategories. Policies is in
    /// both sets.
    /// </summary>
    AllAuditing = 433,
    /// <summary>
    /// All is 1983, which is AllSecurity|AllAuditing.
    /// </summary>
    All = 1983,
    /// <summary>
    /// Client-side only: further sections and list kinds of the security manager, each a bit of
    /// its own above Companies (not in All; GetUri gives them the plain uri scheme).
    /// </summary>
    Folder = 2048,
    Session = 4096,
    Server = 8192,
    EssentialSections = 16384,
    ManagerSections = 32768,
    UserMapping = 65536,
    ServerSCM = 131072
  }
}
