/*
 * Defines the exception types of the file system items, each deriving from FileSystemException,
 * which carries the item the error is about. Every public constructor chains to the three-argument
 * base constructor, so Item and the inner exception are set in one place. Each type has a
 * protected serialization constructor, and Item is not serialized.
 */
using System;

namespace Xceed.FileSystem
{
  /// <summary>
  /// Base of the exceptions thrown by file system items. Item is the item the error is about, when
  /// known.
  /// </summary>
  [Serializable]
  public class FileSystemException : Exception
  {
    /// <summary>
    /// Chains with a null item and no inner exception.
    /// </summary>
    public FileSystemException( string message ) :
      this( message, null, null )
    {
    }

    public FileSystemException( string message, FileSystemItem item ) :
      this( message, item, null )
    {
    }

    public FileSystemException( string message, FileSystemItem item, Exception inner ) :
      base( message, inner )
    {
      m_item = item;
    }

    /// <summary>
    /// This restores the message and inner exception through Exception; m_item stays null here.
    /// </summary>
    protected FileSystemException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) :
      base( info, context )
    {
    }

    public FileSystemItem Item
    {
      get { return m_item; }
    }

    /// <summary>
    /// NonSerialized leaves the item out of serialized data, so Item is null after deserialization.
    /// </summary>
    [NonSerialized]
    private FileSystemItem m_item;
  }

  [Serializable]
  public class FileSystemIOException : FileSystemException
  {
    public FileSystemIOException( string message, FileSystemItem item, Exception inner ) :
      base( message, item, inner )
    {
    }

    protected FileSystemIOException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) :
      base( info, context )
    {
    }
  }

  [Serializable]
  public class FileSystemNotSupportedException : FileSystemException
  {
    public FileSystemNotSupportedException( string message, FileSystemItem item ) :
      base( message, item )
    {
    }

    protected FileSystemNotSupportedException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) :
      base( info, context )
    {
    }
  }

  [Serializable]
  public class ItemAlreadyExistsException : FileSystemException
  {
    public ItemAlreadyExistsException( string message, FileSystemItem item ) :
      base( message, item )
    {
    }

    protected ItemAlreadyExistsException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) :
      base( info, context )
    {
    }
  }

  [Serializable]
  public class ItemDoesNotExistException : FileSystemException
  {
    public ItemDoesNotExistException( string message, FileSystemItem item ) :
      base( message, item )
    {
    }

    protected ItemDoesNotExistException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) :
      base( info, context )
    {
    }
  }

  /// <summary>
  /// An internal error: a state the components should never reach.
  /// </summary>
  [Serializable]
  public class FileSystemInternalException : FileSystemException
  {
    /// <summary>
    /// Uses a fixed message and no item.
    /// </summary>
    public FileSystemInternalException() :
      this( "An internal error occurred in the file system component.", null )
    {
    }

    public FileSystemInternalException( string message ) :
      this( message, null )
    {
    }

    /// <summary>
    /// The shorter constructors chain here, and this one passes no inner exception.
    /// </summary>
    public FileSystemInternalException( string message, FileSystemItem item ) :
      base( message, item )
    {
    }

    protected FileSystemInternalException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) :
      base( info, context )
    {
    }
  }
}
