using System;

namespace Xceed.FileSystem
{
  /// <summary>
  /// Carries the progress events of file system operations. An operation made of other operations
  /// marks them as sub-operations, so their own progress is reported as part of it.
  /// </summary>
  public class FileSystemEvents
  {
    public FileSystemEvents()
    {
    }

    /// <summary>
    /// Depth of nested sub-operations; zero when no operation is running inside another.
    /// </summary>
    public int SubOperationLevel
    {
      get { return m_subOperationLevel; }
    }

    public void BeginSubOperation()
    {
      m_subOperationLevel++;
    }

    public void EndSubOperation()
    {
      if( m_subOperationLevel == 0 )
        throw new InvalidOperationException( "EndSubOperation was called without a matching BeginSubOperation." );

      m_subOperationLevel--;
    }

    private int m_subOperationLevel;
  }

  /// <summary>
  /// The events object and user data of one operation. Events is never null: a session started
  /// without events gets its own.
  /// </summary>
  public class FileSystemEventsSession
  {
    public FileSystemEventsSession( FileSystemEvents events, object userData )
    {
      m_events = ( events == null ) ? new FileSystemEvents() : events;
      m_userData = userData;
    }

    public FileSystemEvents Events
    {
      get { return m_events; }
    }

    public object UserData
    {
      get { return m_userData; }
    }

    private FileSystemEvents m_events;
    private object m_userData;
  }

  /// <summary>
  /// A file system that can gather several changes and apply them at once in EndUpdate.
  /// </summary>
  public interface IBatchUpdateable
  {
    void BeginUpdate();
    void BeginUpdate( FileSystemEvents events, object userData );
    void EndUpdate();
    void EndUpdate( FileSystemEvents events, object userData );
  }
}
