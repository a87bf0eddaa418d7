using System;
using System.IO;
using System.Reflection;

using Xceed.FileSystem;
using Xceed.Utils.Streams;

namespace Xceed.Utils.Storage
{
  /// <summary>
  /// Wraps m_matchingFile so writes go to a separate file that replaces it only when the write
  /// stream closes; every other member forwards to m_matchingFile.
  /// </summary>
  internal class CommitFile: AbstractFile
  {
    public CommitFile( AbstractFile matchingFile ): this( matchingFile, null )
    {
    }

    public CommitFile( AbstractFile matchingFile, AbstractFolder alternateWorkingFolder )
    {
      if( matchingFile == null )
        throw new ArgumentNullException( "matchingFile" );

      m_matchingFile = matchingFile;
      m_alternateWorkingFolder = alternateWorkingFolder;

      // The "BatchUpdateable" property is not public, so get its getter through reflection.
      try
      {
        MethodInfo batchUpdateableGetter = m_matchingFile.GetType().GetProperty(
          "BatchUpdateable", BindingFlags.Instance | BindingFlags.NonPublic ).GetGetMethod( true );

        // GetProperty returns null when the property is missing, so the chained GetGetMethod
        // throws and the catch handles that case.
        if( batchUpdateableGetter != null )
        {
          m_batchUpdateable = batchUpdateableGetter.Invoke(
            m_matchingFile, null ) as IBatchUpdateable;
        }
      }
      catch
      {
        // The property is not available; fall back on the root folder below.
      }

      // Otherwise, ask the root folder for a batch updateable instance.
      if( m_batchUpdateable == null )
      {
        // The cast throws if m_matchingFile is not a FileSystemItem.
        m_batchUpdateable = ((FileSystemItem)m_matchingFile).RootFolder as IBatchUpdateable;
      }
    }

    protected override Xceed.FileSystem.IBatchUpdateable BatchUpdateable
    {
      get { return m_batchUpdateable; }
    }

    protected override bool DoHasAttributes
    {
      get { return m_matchingFile.HasAttributes; }
    }

    protected override FileAttributes DoAttributes
    {
      get { return m_matchingFile.Attributes; }
      set { m_matchingFile.Attributes = value; }
    }

    protected override bool DoHasLastWriteDateTime
    {
      get { return m_matchingFile.HasLastWriteDateTime; }
    }

    protected override DateTime DoLastWriteDateTime
    {
      get { return m_matchingFile.LastWriteDateTime; }
      set { m_matchingFile.LastWriteDateTime = value; }
    }

    protected override bool DoHasLastAccessDateTime
    {
      get { return m_matchingFile.HasLastAccessDateTime; }
    }

    protected override DateTime DoLastAccessDateTime
    {
      get { return m_matchingFile.LastAccessDateTime; }
      set { m_matchingFile.LastAccessDateTime = value; }
    }

    protected override bool DoHasCreationDateTime
    {
      get { return m_matchingFile.HasCreationDateTime; }
    }

    protected override DateTime DoCreationDateTime
    {
      get { return m_matchingFile.CreationDateTime; }
      set { m_matchingFile.CreationDateTime = value; }
    }

    protected override bool DoExists
    {
      get { return m_matchingFile.Exists; }
    }

    protected override string DoFullName
    {
      get { return m_matchingFile.FullName; }
    }

    protected override string DoName
    {
      get { return m_matchingFile.Name; }
      set { m_matchingFile.Name = value; }
    }

    protected override AbstractFolder DoParentFolder
    {
      get { return m_matchingFile.ParentFolder; }
    }

    protected override AbstractFolder DoRootFolder
    {
      get { return m_matchingFile.RootFolder; }
    }

    protected override Int64 DoSize
    {
      get { return m_matchingFile.Size; }
    }

    protected override void DoRefresh( FileSystemEventsSession session )
    {
      session.Events.BeginSubOperation();
      try
      {
        m_matchingFile.Refresh( session.Events, session.UserData );
      }
      finally
      {
        session.Events.EndSubOperation();
      }
    }

    protected override void DoCreate( FileSystemEventsSession session )
    {
      session.Events.BeginSubOperation();
      try
      {
        m_matchingFile.Create( session.Events, session.UserData );
      }
      finally
      {
        session.Events.EndSubOperation();
      }
    }

    protected override void DoDelete( FileSystemEventsSession session )
    {
      session.Events.BeginSubOperation();
      try
      {
        m_matchingFile.Delete( session.Events, session.UserData );
      }
      finally
      {
        session.Events.EndSubOperation();
      }
    }

    public override bool IsSameAs( FileSystemItem target )
    {
      // The "IsSameAs" method is private, so call it through reflection.
      MethodInfo isSameAsMethod = target.GetType().GetMethod( "IsSameAs",
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );

      if( isSameAsMethod == null )
        return false;

      return (bool)isSameAsMethod.Invoke( target, new object[] { m_matchingFile } );
    }

    protected override bool IsPathRooted( string path )
    {
      // The "IsPathRooted" method is protected, so it is not accessible from another
      // instance; call it through reflection.

      MethodInfo originalFileFullPathMethod = m_matchingFile.GetType().GetMethod(
        "IsPathRooted", BindingFlags.Instance | BindingFlags.NonPublic );

      if( originalFileFullPathMethod == null )
        return false;

      return (bool)originalFileFullPathMethod.Invoke( m_matchingFile, new object[] { path } );
    }

    protected override Stream DoOpenRead( FileSystemEventsSession session, FileShare share )
    {
      // EndSubOperation runs even if BeginSubOperation throws, since both are inside the try.
      try
      {
        session.Events.BeginSubOperation();
        return m_matchingFile.OpenRead( session.Events, session.UserData, share );
      }
      finally
      {
        session.Events.EndSubOperation();
      }
    }

    protected override Stream DoOpenWrite(
      FileSystemEventsSession session, bool overwrite, FileShare share )
    {
      // Content always goes to a fresh file, so appending to the existing content is not possible.
      if( !overwrite )
        throw new FileSystemNotSupportedException(
          "Cannot open a CommitFile for appending.", null );

      // Only one writer is allowed, because a single m_writingFile and one renamed original exist
      // at a time.
      if( (share & FileShare.Write) == FileShare.Write )
        throw new FileSystemNotSupportedException(
          "Cannot open a CommitFile more than once for writing.", null );

      // The reference is taken before wrapping so a close of the wrapper can be paired with one
      // release.
      Stream internalStream = AddWriteReference();
      try
      {
        NotifyStream notifyWriteStream = new NotifyStream( internalStream, null );
        notifyWriteStream.ClosingStream +=
          new ClosingStreamEventHandler( NotifyStream_ClosingWriteStream );

        return notifyWriteStream;
      }
      catch
      {
        // The stream is still not usable yet.
        internalStream.Close();

        // The reference has no associated stream.
        ReleaseWriteReference( false );
        throw;
      }
    }

    private Stream AddWriteReference()
    {
      lock( m_lock )
      {
        // checked makes a wrapped reference count throw instead of silently going negative; the
        // catch below then releases the count it just added.
        m_writingRef = checked( m_writingRef + 1 );
        try
        {
          // Anticipate a name change to speed the accompanying Commit...
          if( m_writingFile == null )
          {
            // Save the original name for quick restore after Commit...
            if( m_matchingFile.HostFile == null )
            {
              m_originalName = m_matchingFile.Name;
              // The original is renamed out of the way so the new content can be written under the
              // original name in the same folder; committing then only deletes the renamed
              // original.
              m_matchingFile.Name += ".original";

              m_writingFile = m_matchingFile.ParentFolder.GetFile( m_originalName );
              m_sameParent = true;

              // A file already holding the original name would be overwritten by the new content,
              // so this refuses instead of overwriting it.
              if( m_writingFile.Exists )
                throw new ItemAlreadyExistsException( "The output file already exists.", m_writingFile );

              try
              {
                Stream createWriteStream = m_writingFile.CreateWrite( FileShare.None );
                return createWriteStream;
              }
              catch
              {
                // Undo the rename so the original keeps its name, then fall through to the
                // temporary-file path below.
                if( m_writingFile.Exists )
                  m_writingFile.Delete();

                m_matchingFile.Name = m_originalName;
                m_originalName = string.Empty;
                m_writingFile = null;
                m_sameParent = false;
              }
            }

            // Reached either when the original has a HostFile or when the rename path failed and
            // reset m_writingFile to null.
            if( m_writingFile == null )
            {
              // We cannot rename the original file. Let's create a temp file alongside it and hope the caller
              // will finish by a CommitWrite...
              AbstractFolder workingFolder = ( m_alternateWorkingFolder != null )
                ? m_alternateWorkingFolder
                : m_matchingFile.ParentFolder;
              m_writingFile = workingFolder.CreateTempFile();
              Stream openWriteStream = m_writingFile.OpenWrite( true, FileShare.None );
              return openWriteStream;
            }
          }

          // Well, we already have a writing file.
          throw new FileSystemInternalException( "A CommitFile cannot be open for writing more than once.", this );
        }
        catch
        {
          // Drop the reference we just added as there is no supporting stream and we are leaving with an exception
          // anyway...
          ReleaseWriteReference( false );
          throw;
        }
      }
    }

    private void ReleaseWriteReference( bool commit )
    {
      lock( m_lock )
      {
        // Only the last release commits or reverts; the counter is decremented before the check,
        // so a release without a matching add drives it negative and nothing is done.
        if( (m_writingRef = checked( m_writingRef - 1 )) == 0 )
        {
          try
          {
            if( m_writingFile != null )
            {
              // We have an open writing file...
              if( commit )
              {
                // Same-folder case: the new content already carries the original name, so removing
                // the renamed original and taking over the name completes the commit.
                if( m_sameParent )
                {
                  try
                  {
                    if( m_matchingFile.Exists )
                      m_matchingFile.Delete();

                    m_matchingFile.Name = m_writingFile.Name;
                  }
                  catch
                  {
                    // The changes are saved, but the original file is not named 'as expected'. It can't be helped...
                  }
                }
                else
                {
                  try
                  {
                    m_writingFile.MoveTo( m_matchingFile, true );
                  }
                  catch( Exception e )
                  {
                    // Kept to tell, if deleting the temporary file also fails, whether the move
                    // failed only at its final delete, meaning the content may already be in
                    // place.
                    FileSystemException fse = e as FileSystemException;

                    // Try to delete the temp file...
                    try
                    {
                      m_writingFile.Delete();
                    }
                    catch
                    {
                      // We have an unrecoverable error...
                      if( fse != null && fse.Item == m_writingFile )
                      {
                        // If item for the Commit failure was m_writingFile, it means the Commit (which does a
                        // Copy + Delete) had its changes (the Copy) saved, but it failed to delete the temp
                        // file, m_writingFile...
                        throw new FileSystemIOException(
                          "Though the changes may have been committed, the temporary file could not be "
                          + "deleted.",
                          m_writingFile,
                          e );
                      }
                    }
                    // Report the Commit error...
                    throw new FileSystemIOException(
                      "The temporary file could not be copied over its destination file.",
                      m_writingFile,
                      e );
                  }
                }
              }
              else
              {
                // With a temporary file in another folder the original was never renamed, so
                // deleting the temporary file is the only revert step and the short message is
                // accurate.
                bool wouldHaveSucceeded = !m_sameParent;

                try
                {
                  m_writingFile.Delete();

                  if( m_sameParent )
                  {
                    m_matchingFile.Name = m_originalName;
                    m_originalName = string.Empty;
                  }
                }
                catch( Exception e )
                {
                  try
                  {
                    // The new file holds the original name, so it is moved aside first to free
                    // that name for the renamed original.
                    if( m_sameParent )
                    {
                      // Last effort...
                      m_writingFile.Name = m_writingFile.Name + ".discarded";
                      m_matchingFile.Name = m_originalName;
                      wouldHaveSucceeded = true;
                    }
                  }
                  catch
                  {
                    // The original error is reported below.
                  }

                  // True when the original ended up back under its name, or was never renamed, so
                  // only the leftover temporary file is reported.
                  if( wouldHaveSucceeded )
                    throw new FileSystemIOException(
                      "Could not delete the temporary file while reverting changes.",
                      m_writingFile,
                      e );

                  throw new FileSystemIOException(
                    "Could not delete the temporary file while reverting changes. "
                    + "The original file could not be renamed to its original name.",
                    m_writingFile,
                    e );
                }
              }
            }
          }
          finally
          {
            // Make sure to restore our state (no open file).
            m_writingFile = null;
          }
        }
      }
    }

    /// <summary>
    /// Closing the returned stream always commits; an abandoned stream that is never closed keeps
    /// the reference and leaves the original renamed.
    /// </summary>
    private void NotifyStream_ClosingWriteStream( object sender, NotifyStreamArgs args )
    {
      this.ReleaseWriteReference( true );
    }

    private object m_lock = new object();

    private AbstractFile m_matchingFile;
    private AbstractFolder m_alternateWorkingFolder;

    private AbstractFile m_writingFile;
    private int m_writingRef;

    private bool m_sameParent;
    private string m_originalName = string.Empty;

    // Sometimes, the matching file has the same root folder (which is a batch updateable),
    // sometimes not. It depends on the type of commit.
    private IBatchUpdateable m_batchUpdateable;
  }
}
