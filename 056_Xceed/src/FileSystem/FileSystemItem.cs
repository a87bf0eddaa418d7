/*
 * Defines the common face of a file or folder on any file system: most public members forward to a
 * protected Do* member that a derived class supplies, adding only checks such as a non-empty name,
 * no create over an existing item and no delete of a missing one. Optional facts, the attributes
 * and the three dates, come in pairs: a Has* property, false by default, tells whether the
 * matching value may be read or set, since the default value members throw
 * FileSystemNotSupportedException. Refresh, Create and Delete wrap the events and user data in a
 * new FileSystemEventsSession for each call, and the overloads without them pass null for both.
 */
using System;
using System.IO;

namespace Xceed.FileSystem
{
  /// <summary>
  /// A file or folder of some file system (disk, zip archive...). The public members check and
  /// forward to the protected Do* members that each file system implements.
  /// </summary>
  public abstract class FileSystemItem
  {
    protected FileSystemItem()
    {
    }

    #region Public properties

    public string Name
    {
      get { return this.DoName; }
      set
      {
        // An empty name is refused with ArgumentNullException just like null, so DoName's setter
        // never receives an empty string through this property.
        if( string.IsNullOrEmpty( value ) )
          throw new ArgumentNullException( "value" );

        this.DoName = value;
      }
    }

    public string FullName
    {
      get { return this.DoFullName; }
    }

    public bool Exists
    {
      get { return this.DoExists; }
    }

    public bool HasAttributes
    {
      get { return this.DoHasAttributes; }
    }

    /// <summary>
    /// Check HasAttributes first: unless a derived class overrides DoAttributes, both reading and
    /// writing this throw FileSystemNotSupportedException, and the same holds for each date with
    /// its Has* property.
    /// </summary>
    public FileAttributes Attributes
    {
      get { return this.DoAttributes; }
      set { this.DoAttributes = value; }
    }

    public bool HasLastWriteDateTime
    {
      get { return this.DoHasLastWriteDateTime; }
    }

    public DateTime LastWriteDateTime
    {
      get { return this.DoLastWriteDateTime; }
      set { this.DoLastWriteDateTime = value; }
    }

    public bool HasLastAccessDateTime
    {
      get { return this.DoHasLastAccessDateTime; }
    }

    public DateTime LastAccessDateTime
    {
      get { return this.DoLastAccessDateTime; }
      set { this.DoLastAccessDateTime = value; }
    }

    public bool HasCreationDateTime
    {
      get { return this.DoHasCreationDateTime; }
    }

    public DateTime CreationDateTime
    {
      get { return this.DoCreationDateTime; }
      set { this.DoCreationDateTime = value; }
    }

    public AbstractFolder ParentFolder
    {
      get { return this.DoParentFolder; }
    }

    public AbstractFolder RootFolder
    {
      get { return this.DoRootFolder; }
    }

    /// <summary>
    /// The file that holds this item's file system, e.g. the zip file of a zipped item; null for
    /// an item that stands on its own, such as a disk file.
    /// </summary>
    public virtual AbstractFile HostFile
    {
      get { return null; }
    }

    #endregion

    #region Public methods

    public void Refresh()
    {
      this.Refresh( null, null );
    }

    public void Refresh( FileSystemEvents events, object userData )
    {
      this.DoRefresh( new FileSystemEventsSession( events, userData ) );
    }

    public void Create()
    {
      this.Create( null, null );
    }

    /// <summary>
    /// Throws ItemAlreadyExistsException when the item already exists.
    /// </summary>
    public void Create( FileSystemEvents events, object userData )
    {
      // Existence is checked through DoExists before any session is built, so on this path
      // DoCreate is reached only for a missing item.
      if( this.Exists )
        throw new ItemAlreadyExistsException( "The item already exists.", this );

      this.DoCreate( new FileSystemEventsSession( events, userData ) );
    }

    public void Delete()
    {
      this.Delete( null, null );
    }

    /// <summary>
    /// Deleting an item that does not exist does nothing.
    /// </summary>
    public void Delete( FileSystemEvents events, object userData )
    {
      // A missing item returns quietly before a session is built, so DoDelete is not called and
      // its implementation can assume the item exists.
      if( !this.Exists )
        return;

      this.DoDelete( new FileSystemEventsSession( events, userData ) );
    }

    /// <summary>
    /// Two items are the same when they are of the same kind and have the same full name.
    /// </summary>
    public virtual bool IsSameAs( FileSystemItem target )
    {
      // A null target is never the same item.
      if( target == null )
        return false;

      // Both the runtime type and the full name must match, and the name comparison ignores case:
      // "C:\A.txt" and "c:\a.txt" of the same item type are the same, while a file and a folder of
      // one full name differ when their types differ.
      return ( target.GetType() == this.GetType() )
        && string.Equals( target.FullName, this.FullName, StringComparison.OrdinalIgnoreCase );
    }

    public override string ToString()
    {
      return this.FullName;
    }

    #endregion

    #region Implementation members

    protected virtual IBatchUpdateable BatchUpdateable
    {
      get { return null; }
    }

    /// <summary>
    /// A derived class may override this for its own path syntax; by default the rooting rules of
    /// System.IO.Path apply.
    /// </summary>
    protected virtual bool IsPathRooted( string path )
    {
      return Path.IsPathRooted( path );
    }

    protected virtual bool DoHasAttributes
    {
      get { return false; }
    }

    protected virtual FileAttributes DoAttributes
    {
      get { throw new FileSystemNotSupportedException( "The item has no attributes.", this ); }
      set { throw new FileSystemNotSupportedException( "The item has no attributes.", this ); }
    }

    protected virtual bool DoHasLastWriteDateTime
    {
      get { return false; }
    }

    protected virtual DateTime DoLastWriteDateTime
    {
      get { throw new FileSystemNotSupportedException( "The item has no last write date.", this ); }
      set { throw new FileSystemNotSupportedException( "The item has no last write date.", this ); }
    }

    protected virtual bool DoHasLastAccessDateTime
    {
      get { return false; }
    }

    protected virtual DateTime DoLastAccessDateTime
    {
      get { throw new FileSystemNotSupportedException( "The item has no last access date.", this ); }
      set { throw new FileSystemNotSupportedException( "The item has no last access date.", this ); }
    }

    protected virtual bool DoHasCreationDateTime
    {
      get { return false; }
    }

    protected virtual DateTime DoCreationDateTime
    {
      get { throw new FileSystemNotSupportedException( "The item has no creation date.", this ); }
      set { throw new FileSystemNotSupportedException( "The item has no creation date.", this ); }
    }

    /// <summary>
    /// The abstract members below must be supplied by every derived class; DoExists also decides
    /// whether Create throws and whether Delete does anything.
    /// </summary>
    protected abstract bool DoExists { get; }

    protected abstract string DoFullName { get; }

    protected abstract string DoName { get; set; }

    protected abstract AbstractFolder DoParentFolder { get; }

    protected abstract AbstractFolder DoRootFolder { get; }

    protected abstract void DoRefresh( FileSystemEventsSession session );

    protected abstract void DoCreate( FileSystemEventsSession session );

    protected abstract void DoDelete( FileSystemEventsSession session );

    #endregion
  }
}
