using System;

namespace Xceed.FileSystem.Quick
{
  /// <summary>
  /// An item listed by the Quick classes: its name with the path inside its container.
  /// </summary>
  public class QuickItem
  {
    protected QuickItem( string fullName )
    {
      m_fullName = fullName;
    }

    public string FullName
    {
      get { return m_fullName; }
    }

    private string m_fullName;
  }
}
