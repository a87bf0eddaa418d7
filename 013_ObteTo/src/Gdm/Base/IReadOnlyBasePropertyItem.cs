namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Exposes a read-only interface to the name and value of a property item.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IReadOnlyBasePropertyItem
  {
    /// <summary>
    /// Name of the property item.
    /// </summary>
    string Name { get; }
    /// <summary>
    /// Value of the property item as a string.
    /// </summary>
    string Value { get; }
  }
}
