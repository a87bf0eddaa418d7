using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Defines an interface to data for an exception event.
  /// </summary>
  [Guid("93B7F578-FF4B-4823-81FE-92744DEF79A3")]
  [CLSCompliant(false)]
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface _ExceptionEventArgs
  {
    /// <summary>
    /// Gets a message that describes the error.
    /// </summary>
    string Message { get; }
    /// <summary>
    /// Gets the error number of the error.
    /// </summary>
    int Number { get; }
    /// <summary>
    /// Gets a number that identifies a specific exception.
    /// </summary>
    int HResult { get; }
    /// <summary>
    /// Gets the source of the exception.
    /// </summary>
    string Source { get; }
    /// <summary>
    /// Gets a string representation of the immediate frames on the call stack.
    /// </summary>
    string StackTrace { get; }
    /// <summary>
    /// Gets a formatted version of the error message. Used to display the exception in a message box.
    /// </summary>
    string FormattedMessage { get; }

    /// <summary>
    /// Listed so these object members are part of the COM-visible interface for the exception event
    /// data.
    /// </summary>
    string ToString();
    int GetHashCode();
    bool Equals(object obj);
  }
}
