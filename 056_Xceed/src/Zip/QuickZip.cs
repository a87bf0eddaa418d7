using System;
using System.Collections.Generic;
using System.IO;
using Xceed.FileSystem;
using SysZip = System.IO.Compression;

namespace Xceed.Zip
{
  /// <summary>
  /// Zips, unzips, lists and removes files in one call, on zip files on disk. Every call needs a
  /// valid license key in Licenser.LicenseKey, otherwise it throws a LicenseException.
  /// </summary>
  /// <remarks>
  /// A mask without a folder (e.g. "*.txt") is matched against item names, in every folder with
  /// recursive and at the top only without it; a mask with a folder ("docs\*.txt") is matched
  /// against the full path in the archive. "*.*" matches every name.
  /// </remarks>
  public static class QuickZip
  {
    /// <summary>
    /// Adds files to the zip file, which is created when missing. Each entry of filesToZip is a
    /// file, a folder (all its files) or a folder with a mask ("C:\data\*.csv"). With recursive,
    /// the files of sub-folders are added too; with preservePaths, the path below the given
    /// folder is kept (a folder keeps its own name), otherwise only the file name. An entry
    /// already in the archive is replaced only with overwriteFiles.
    /// </summary>
    public static void Zip( string zipFileName, bool overwriteFiles, bool recursive, bool preservePaths, params string[] filesToZip )
    {
      Licenser.VerifyLicense();
      QuickZip.CheckArguments( zipFileName, filesToZip, "filesToZip" );

      string zipFullName = Path.GetFullPath( zipFileName );
      string zipFolder = Path.GetDirectoryName( zipFullName );
      if( !string.IsNullOrEmpty( zipFolder ) )
        Directory.CreateDirectory( zipFolder );

      using( SysZip.ZipArchive archive = SysZip.ZipFile.Open( zipFullName, SysZip.ZipArchiveMode.Update ) )
      {
        foreach( string spec in filesToZip )
        {
          foreach( KeyValuePair<string, string> source in QuickZip.GetSourceFiles( spec, recursive, preservePaths ) )
          {
            // The zip file itself is never added to itself.
            if( string.Equals( source.Key, zipFullName, StringComparison.OrdinalIgnoreCase ) )
              continue;

            SysZip.ZipArchiveEntry existing = ZipArchive.FindEntry( archive, source.Value );
            if( existing != null )
            {
              if( !overwriteFiles )
                continue;

              existing.Delete();
            }

            SysZip.ZipFileExtensions.CreateEntryFromFile( archive, source.Key, source.Value, SysZip.CompressionLevel.Optimal );
          }
        }
      }
    }

    /// <summary>
    /// Extracts the items matching filesToUnzip into destFolder, which is created when missing.
    /// With preservePaths the folders of the archive are recreated, otherwise every file goes
    /// straight into destFolder. An existing file is replaced only with overwriteFiles.
    /// </summary>
    public static void Unzip( string zipFileName, string destFolder, bool overwriteFiles, bool recursive, bool preservePaths, params string[] filesToUnzip )
    {
      Licenser.VerifyLicense();
      QuickZip.CheckArguments( zipFileName, filesToUnzip, "filesToUnzip" );

      if( string.IsNullOrEmpty( destFolder ) )
        throw new ArgumentNullException( "destFolder" );

      string destFullName = Path.GetFullPath( destFolder );
      Directory.CreateDirectory( destFullName );

      using( SysZip.ZipArchive archive = SysZip.ZipFile.OpenRead( zipFileName ) )
      {
        foreach( SysZip.ZipArchiveEntry entry in archive.Entries )
        {
          string entryName = entry.FullName.Replace( '\\', '/' );

          // Folder entries only matter when paths are kept; their files bring them anyway.
          if( entryName.EndsWith( "/" ) || !QuickZip.IsSelected( entryName, recursive, filesToUnzip ) )
            continue;

          string target = preservePaths
            ? Path.GetFullPath( Path.Combine( destFullName, entryName.Replace( '/', Path.DirectorySeparatorChar ) ) )
            : Path.Combine( destFullName, entry.Name );

          // An entry name such as "../x" must not lead out of the destination folder.
          if( !target.StartsWith( destFullName.TrimEnd( Path.DirectorySeparatorChar ) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase ) )
            throw new FileSystemIOException( "The zipped item \"" + entry.FullName + "\" would be extracted outside the destination folder.", null, null );

          if( File.Exists( target ) && !overwriteFiles )
            continue;

          Directory.CreateDirectory( Path.GetDirectoryName( target ) );
          SysZip.ZipFileExtensions.ExtractToFile( entry, target, true );
        }
      }
    }

    /// <summary>
    /// The files of the zip file matching filesToList, in archive order.
    /// </summary>
    public static QuickZipItem[] GetZipContents( string zipFileName, bool recursive, params string[] filesToList )
    {
      Licenser.VerifyLicense();
      QuickZip.CheckArguments( zipFileName, filesToList, "filesToList" );

      List<QuickZipItem> items = new List<QuickZipItem>();

      using( SysZip.ZipArchive archive = SysZip.ZipFile.OpenRead( zipFileName ) )
      {
        foreach( SysZip.ZipArchiveEntry entry in archive.Entries )
        {
          string entryName = entry.FullName.Replace( '\\', '/' );

          if( !entryName.EndsWith( "/" ) && QuickZip.IsSelected( entryName, recursive, filesToList ) )
            items.Add( new QuickZipItem( entryName.Replace( '/', '\\' ) ) );
        }
      }

      return items.ToArray();
    }

    /// <summary>
    /// Removes the items matching filesToRemove from the zip file, which must exist.
    /// </summary>
    public static void Remove( string zipFileName, bool recursive, params string[] filesToRemove )
    {
      Licenser.VerifyLicense();
      QuickZip.CheckArguments( zipFileName, filesToRemove, "filesToRemove" );

      if( !File.Exists( zipFileName ) )
        throw new FileNotFoundException( "The zip file does not exist.", zipFileName );

      using( SysZip.ZipArchive archive = SysZip.ZipFile.Open( zipFileName, SysZip.ZipArchiveMode.Update ) )
      {
        List<SysZip.ZipArchiveEntry> entries = new List<SysZip.ZipArchiveEntry>( archive.Entries );
        foreach( SysZip.ZipArchiveEntry entry in entries )
        {
          if( QuickZip.IsSelected( entry.FullName.Replace( '\\', '/' ).TrimEnd( '/' ), recursive, filesToRemove ) )
            entry.Delete();
        }
      }
    }

    private static void CheckArguments( string zipFileName, string[] masks, string masksName )
    {
      if( string.IsNullOrEmpty( zipFileName ) )
        throw new ArgumentNullException( "zipFileName" );

      if( masks == null || masks.Length == 0 )
        throw new ArgumentNullException( masksName );
    }

    /// <summary>
    /// True when the entry ("folder/file.txt") matches one of the masks.
    /// </summary>
    private static bool IsSelected( string entryName, bool recursive, string[] masks )
    {
      string name = entryName.Substring( entryName.LastIndexOf( '/' ) + 1 );
      bool inFolder = ( entryName.IndexOf( '/' ) >= 0 );

      foreach( string mask in masks )
      {
        if( string.IsNullOrEmpty( mask ) )
          continue;

        string entryMask = mask.Replace( '\\', '/' ).TrimStart( '/' );

        if( entryMask.IndexOf( '/' ) >= 0 )
        {
          if( NameFilter.IsMatch( entryName, entryMask ) )
            return true;
        }
        else if( ( recursive || !inFolder ) && NameFilter.IsMatch( name, entryMask ) )
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// The disk files an entry of filesToZip stands for, each with its name in the archive.
    /// </summary>
    private static List<KeyValuePair<string, string>> GetSourceFiles( string spec, bool recursive, bool preservePaths )
    {
      List<KeyValuePair<string, string>> sources = new List<KeyValuePair<string, string>>();

      if( string.IsNullOrEmpty( spec ) )
        return sources;

      string folder;
      string mask;
      string baseFolder;

      if( Directory.Exists( spec ) )
      {
        // A folder is zipped whole and keeps its own name in the archive.
        folder = Path.GetFullPath( spec ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );
        mask = "*";
        baseFolder = Path.GetDirectoryName( folder ) ?? folder;
      }
      else
      {
        folder = Path.GetDirectoryName( spec );
        folder = Path.GetFullPath( string.IsNullOrEmpty( folder ) ? "." : folder );
        mask = Path.GetFileName( spec );
        baseFolder = folder;

        if( !Directory.Exists( folder ) )
          throw new DirectoryNotFoundException( "The folder \"" + folder + "\" does not exist." );
      }

      foreach( string file in Directory.GetFiles( folder, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly ) )
      {
        if( !NameFilter.IsMatch( Path.GetFileName( file ), mask ) )
          continue;

        string entryName = preservePaths
          ? file.Substring( baseFolder.Length ).TrimStart( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar )
          : Path.GetFileName( file );

        sources.Add( new KeyValuePair<string, string>( file, ZipArchive.ToEntryName( entryName ) ) );
      }

      return sources;
    }
  }
}
