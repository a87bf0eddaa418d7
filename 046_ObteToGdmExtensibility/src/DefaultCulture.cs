/*
 * Switches the current thread's culture to a named culture (default "en-US") but keeps the date
 * and number formats captured from the thread that first touched this type. The static constructor
 * records that culture once, and disposing the instance puts it back only if the constructor
 * actually changed the culture.
 */
using System;
using System.Globalization;
using System.Threading;


namespace ObteTo.Gdm.Extensibility {
  // =======================================================================
  public class DefaultCulture
    : IDisposable {
    // ---------------------------------------------------------------------
    private static readonly CultureInfo _OriginalCulture;

    public static CultureInfo OriginalCulture {
      get { return _OriginalCulture; }
    }

    private readonly bool _Status;
    // ---------------------------------------------------------------------

    public DefaultCulture()
      : this("en-US") { }

    public DefaultCulture(string name) {
      try {
        // The early return leaves _Status false, so Dispose does nothing.
        if (Thread.CurrentThread.CurrentCulture.Name.Equals(name))
          return;

        // An unknown name or any other failure here is swallowed and _Status stays false.
        Thread.CurrentThread.CurrentCulture = new CultureInfo(name) {
          DateTimeFormat = _OriginalCulture.DateTimeFormat,
          NumberFormat   = _OriginalCulture.NumberFormat
        };
        this._Status = true;
      } catch { } // ignore--this is a non-essential feature
    }

    static DefaultCulture() { _OriginalCulture = Thread.CurrentThread.CurrentCulture; }

    /// <summary>
    /// This restores the culture captured by the static constructor, not the thread's culture from
    /// just before construction.
    /// </summary>
    void IDisposable.Dispose() {
      if (this._Status)
        Thread.CurrentThread.CurrentCulture = _OriginalCulture;
    }
  }
}
