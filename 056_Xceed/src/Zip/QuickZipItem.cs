using System;
using Xceed.FileSystem.Quick;

namespace Xceed.Zip
{
  /// <summary>
  /// A file listed by QuickZip.GetZipContents; FullName is its path in the archive, e.g.
  /// "docs\readme.txt".
  /// </summary>
  public class QuickZipItem : QuickItem
  {
    internal QuickZipItem( string fullName ) :
      base( fullName )
    {
    }
  }
}
