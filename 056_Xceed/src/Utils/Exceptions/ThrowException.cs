using System;

namespace Xceed.Utils.Exceptions
{
  /// <summary>
  /// Builds and throws the exceptions the components report for bad arguments.
  /// </summary>
  internal static class ThrowException
  {
    public static void ThrowArgumentOutOfRangeException( string paramName, object actualValue, string message )
    {
      throw new ArgumentOutOfRangeException( paramName, actualValue, message );
    }
  }
}
