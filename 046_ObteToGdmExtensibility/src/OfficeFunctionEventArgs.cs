/*
 * Carries a named function call and its positional arguments to handlers, which write their answer
 * into the settable Result.
 */
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility {
  // =======================================================================
  public class OfficeFunctionEventArgs
    : HandleableEventArgs {
    // ---------------------------------------------------------------------
    private readonly string   _Name;
    private readonly object[] _Parameters;
    private object       _Result;

    public string   Name          { get { return this._Name; } }
    public object[] Parameters    { get { return this._Parameters; } }
    /// <summary>
    /// This is false when params receives an explicit null array or no arguments.
    /// </summary>
    public bool     HasParameters { get { return this._Parameters != null && this._Parameters.Length > 0; } }

    public object Result {
      get { return this._Result; }
      set { this._Result = value; }
    }
    // ---------------------------------------------------------------------

    public OfficeFunctionEventArgs(string name, params object[] parameters) {
      this._Name       = name;
      this._Parameters = parameters;
    }

    /// <summary>
    /// This overload gets null whenever the typed lookup falls back.
    /// </summary>
    public object GetParameter(int index) { return this.GetParameter<object>(index); }

    public T GetParameter<T>(int index, T @default = default(T)) {
      // With no parameters, p is null without touching the array.
      object p = this.HasParameters && CoreExtensions.IsBetween(index, 0d, this._Parameters.Length - 1) ? this._Parameters[index] : null;

      // A null entry or one of another type yields @default, e.g. an int 5 requested as string
      // returns null.
      return p is T p2 ? p2 : @default;
    }
  }
}
