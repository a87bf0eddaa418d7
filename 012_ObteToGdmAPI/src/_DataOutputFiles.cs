/*
 * Declares a list-style contract for a collection of DataOutputFile items, matching the
 * DataOutputFileInfos contract member for member but typed to DataOutputFile: indexed access,
 * insertion, removal, ranges, swapping, reversing, sorting, lookup, id and URI lists, array
 * conversion and XML and JSON round-tripping.
 */
namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Interface for the DataOutputFiles class.
  /// </summary>
  /// <remarks>This class is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "46281BC1-A183-49FB-8343-63E9E68B3C8C" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public interface _DataOutputFiles
  {
    /// <summary>
    /// Sort defaults to Forwards; a caller compiled without an argument keeps that value until it
    /// is rebuilt.
    /// </summary>
    void Sort( ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Forwards );
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataOutputFile[] ToArray();
    /// <summary>
    /// The ref array lets an implementation hand back a replaced array reference to the caller.
    /// </summary>
    void FromArray( ref DataOutputFile[] outputFiles );

    DataOutputFiles Clone();
    DataOutputFile Find( object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
    ObteTo.Gdm.Base.Int32Collection GetIds();
    ObteTo.Gdm.Base.StringCollection GetUris();

    void Add( DataOutputFile outputFile );
    void AddRange( DataOutputFiles outputFiles );
    void Insert( int index, DataOutputFile outputFile );
    void InsertRange( int index, DataOutputFiles outputFiles );
    DataOutputFiles GetRange( int index, int count );
    bool Swap( int fromIndex, int toIndex );
    void RemoveRange( int index, int count );
    void Reverse();
    void ReverseRange( int index, int count );

    /// <summary>
    /// The indexer has a setter, so callers can replace an item in place as well as read it.
    /// </summary>
    DataOutputFile this[ int index ] { get; set; }
    int IndexOf( DataOutputFile outputFile );
    void Remove( DataOutputFile outputFile );
    bool Contains( DataOutputFile outputFile );
    void Clear();
    void RemoveAt( int index );

    System.Collections.IEnumerator GetEnumerator();
    int Count { get; }
    string ToString();
    int GetHashCode();
    bool Equals( object obj );
  }
}
