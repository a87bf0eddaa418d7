using System;
using System.Collections.Generic;

namespace Xceed.FileSystem
{
  /// <summary>
  /// A folder of some file system.
  /// </summary>
  public abstract class AbstractFolder : FileSystemItem
  {
    protected AbstractFolder()
    {
    }

    /// <summary>
    /// The file of that name in this folder, whether it exists or not.
    /// </summary>
    public abstract AbstractFile GetFile( string fileName );

    /// <summary>
    /// The files of this folder whose names match one of the filters (name masks with * and ?),
    /// and with recursive those of its sub-folders too. No filter keeps every file.
    /// </summary>
    public virtual AbstractFile[] GetFiles( bool recursive, params object[] filters )
    {
      List<AbstractFile> files = new List<AbstractFile>();
      this.CollectFiles( files, recursive, filters );
      return files.ToArray();
    }

    /// <summary>
    /// Creates an empty file with a unique name in this folder.
    /// </summary>
    public AbstractFile CreateTempFile()
    {
      AbstractFile file = this.GetFile( "~xtmp" + Guid.NewGuid().ToString( "N" ) + ".tmp" );
      file.Create();
      return file;
    }

    protected abstract AbstractFile[] DoGetChildFiles();

    protected abstract AbstractFolder[] DoGetChildFolders();

    private void CollectFiles( List<AbstractFile> files, bool recursive, object[] filters )
    {
      foreach( AbstractFile file in this.DoGetChildFiles() )
      {
        if( NameFilter.IsMatch( file.Name, filters ) )
          files.Add( file );
      }

      if( recursive )
      {
        foreach( AbstractFolder folder in this.DoGetChildFolders() )
          folder.CollectFiles( files, true, filters );
      }
    }
  }
}
