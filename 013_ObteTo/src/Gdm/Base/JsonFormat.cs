namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Formatting applied when writing JSON.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public enum JsonFormat
  {
    /// <summary>
    /// Writes JSON without extra whitespace.
    /// </summary>
    None = 0,
    /// <summary>
    /// Writes JSON with line breaks and indentation for readability.
    /// </summary>
    Indented = 1
  }
}
