/*
 * Declares a list-style contract for a collection of DataLoad items: indexed get and set, add,
 * insert, range, swap, reverse and removal operations, sorting, lookup by expression, id listing,
 * array conversion and XML and JSON round-tripping.
 */
namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Interface for the DataLoads class.
  /// </summary>
  /// <remarks>This class is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "B7814158-3694-4664-861B-B4350C84FD7A" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public interface _DataLoads
  {
    /// <summary>
    /// Default argument values, such as Forwards here and int.MinValue and true on Find, are
    /// compiled into each calling assembly, so changing them takes effect only when callers are
    /// rebuilt.
    /// </summary>
    void Sort( ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Forwards );
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataLoad[] ToArray();
    /// <summary>
    /// The array is passed by ref, so an implementation may replace the caller's array reference.
    /// </summary>
    void FromArray( ref DataLoad[] dataLoads );

    DataLoads Clone();
    DataLoad Find( object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
    ObteTo.Gdm.Base.Int32Collection GetIds();

    void Add( DataLoad dataLoad );
    void AddRange( DataLoads dataLoads );
    void Insert( int index, DataLoad dataLoad );
    void InsertRange( int index, DataLoads dataLoads );
    DataLoads GetRange( int index, int count );
    bool Swap( int fromIndex, int toIndex );
    void RemoveRange( int index, int count );
    void Reverse();
    void ReverseRange( int index, int count );

    DataLoad this[ int index ] { get; set; }
    int IndexOf( DataLoad dataLoad );
    void Remove( DataLoad dataLoad );
    bool Contains( DataLoad dataLoad );
    void Clear();
    void RemoveAt( int index );

    System.Collections.IEnumerator GetEnumerator();
    int Count { get; }
    string ToString();
    int GetHashCode();
    bool Equals( object obj );
  }
}
