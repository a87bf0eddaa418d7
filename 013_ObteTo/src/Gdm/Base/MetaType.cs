/*
 * One bit per kind of meta type definition, so a single value can name several kinds at once by
 * or-ing them; None names none.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Kinds of meta type definitions.
  /// </summary>
  [Serializable]
  [Flags]
  [Guid("FB180084-E6D0-44ab-8B50-2096AEDE1DC1")]
  public enum MetaType
  {
    None = 0,
    BaseTypes = 1,
    AccessTypes = 2,
    DataTypes = 4,
    GroupTypes = 8,
    ModelTypes = 16,
    IdentityTypes = 32,
    EventTypes = 64,
    EventStatusTypes = 128,
    CalendarTypes = 256,
    Units = 512,
    Transforms = 1024,
    Templates = 2048,
    TemplateViews = 4096,
    NotificationEvents = 8192,
    DataSuppliers = 16384,
    DataPackages = 32768,
    LinkTypes = 65536,
    DataSubscriptions = 131072,
    DataOutputFiles = 262144,
    ReasonTypes = 524288,
    TimeZoneTypes = 1048576,
    NotificationAlerts = 2097152,
    /// <summary>
    /// All is 4194300, every bit from DataTypes up to NotificationAlerts; BaseTypes (1) and
    /// AccessTypes (2) are left out, since all bits together would be 4194303.
    /// </summary>
    All = 4194300
  }
}
