using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Attributes used to sort items.
  /// </summary>
  [Serializable]
  [Guid("FC5696AD-CA28-45D4-BB33-27D70CC34F1A")]
  public enum SortByMethod
  {
    /// <summary>
    /// 0 keeps the default sort order.
    /// </summary>
    Default = 0,
    Name = 1,
    Code = 2,
    Category = 3,
    Type = 4,
    Id = 5,
    Uri = 6,
    Value = 7,
    DateTime = 8,
    User = 9,
    Version = 10,
    Status = 11,
    DisplayName = 12,
    Rank = 13,
    Key = 14
  }
}
