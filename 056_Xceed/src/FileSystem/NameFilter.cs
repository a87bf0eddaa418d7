using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Xceed.FileSystem
{
  /// <summary>
  /// Matches names against masks with * (any run of characters) and ? (one character), without
  /// regard to case. As on Windows, "*.*" also matches names without a dot.
  /// </summary>
  internal static class NameFilter
  {
    /// <summary>
    /// True when the name matches one of the string filters, or when there is no string filter.
    /// </summary>
    public static bool IsMatch( string name, object[] filters )
    {
      bool anyFilter = false;

      if( filters != null )
      {
        foreach( object filter in filters )
        {
          string mask = filter as string;
          if( mask == null )
            continue;

          anyFilter = true;
          if( NameFilter.IsMatch( name, mask ) )
            return true;
        }
      }

      return !anyFilter;
    }

    public static bool IsMatch( string name, string mask )
    {
      if( mask == "*.*" )
        mask = "*";

      StringBuilder pattern = new StringBuilder( "^" );
      foreach( char c in mask )
      {
        if( c == '*' )
          pattern.Append( ".*" );
        else if( c == '?' )
          pattern.Append( "." );
        else
          pattern.Append( Regex.Escape( c.ToString() ) );
      }
      pattern.Append( "$" );

      return Regex.IsMatch( name, pattern.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline );
    }
  }
}
