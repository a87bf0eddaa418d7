/*
 * Orders for sorting tenors, one value at a time.
 */
using System;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Orders in which tenors are sorted.
  /// </summary>
  [Serializable]
  [Guid("DB9BB282-E350-4D06-9244-FA86975F36D7")]
  public enum TenorSortOrder
  {
    None = 0,
    /// <summary>
    /// The member named Default is 1, but default(TenorSortOrder) is None (0), so an unset field
    /// does not get Default.
    /// </summary>
    Default = 1,
    Maturity = 2,
    Clusters = 3,
    Labels = 4,
    Reversed = 5,
    Reversed_DeliveryDates = 6,
    Standard = 7,
    Standard_DeliveryDates = 8,
    Ascending = 9,
    Descending = 10,
    AbsoluteChronological = 11,
    Ascending_from_past = 12,
    Ascending_to_future = 13,
    Chronological = 14,
    Descending_to_future = 15,
    ReverseAbsoluteChronological = 16,
    ReverseChronological = 17,
    /// <summary>
    /// ChronologicalOrder (18) and Chronological (14) are separate values; a test for one never
    /// matches the other.
    /// </summary>
    ChronologicalOrder = 18,
  }
}
