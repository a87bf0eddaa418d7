/*
 * Declares a list-style contract for a collection of DataOutputFileInfo items: indexed access,
 * add, insert, range, swap, reverse and removal operations, sorting, lookup, array conversion, XML
 * and JSON round-tripping, and extraction of ids and URIs.
 */
namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Interface for the DataOutputFileInfos class.
  /// </summary>
  /// <remarks>This class is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "D96B4504-65CE-4245-A761-B083A5F1D87B" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public interface _DataOutputFileInfos
  {
    void Sort( ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Forwards );
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataOutputFileInfo[] ToArray();
    /// <summary>
    /// Passed by ref, so an implementation may swap in a different array as well as read the one
    /// given.
    /// </summary>
    void FromArray( ref DataOutputFileInfo[] outputFiles );

    DataOutputFileInfos Clone();
    /// <summary>
    /// When omitted, excludeId is int.MinValue and ignoreCase is true; these defaults are fixed
    /// into callers when they compile.
    /// </summary>
    DataOutputFileInfo Find( object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
    ObteTo.Gdm.Base.Int32Collection GetIds();
    /// <summary>
    /// GetUris returns a StringCollection next to the Int32Collection of GetIds.
    /// </summary>
    ObteTo.Gdm.Base.StringCollection GetUris();

    void Add( DataOutputFileInfo outputFile );
    void AddRange( DataOutputFileInfos outputFiles );
    void Insert( int index, DataOutputFileInfo outputFile );
    void InsertRange( int index, DataOutputFileInfos outputFiles );
    DataOutputFileInfos GetRange( int index, int count );
    bool Swap( int fromIndex, int toIndex );
    void RemoveRange( int index, int count );
    void Reverse();
    void ReverseRange( int index, int count );

    DataOutputFileInfo this[ int index ] { get; set; }
    int IndexOf( DataOutputFileInfo outputFile );
    void Remove( DataOutputFileInfo outputFile );
    bool Contains( DataOutputFileInfo outputFile );
    void Clear();
    void RemoveAt( int index );

    System.Collections.IEnumerator GetEnumerator();
    int Count { get; }
    string ToString();
    int GetHashCode();
    bool Equals( object obj );
  }
}
