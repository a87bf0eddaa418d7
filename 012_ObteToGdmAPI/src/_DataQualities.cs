/*
 * Declares a list-style contract for a collection of DataQuality items: indexed get and set, add,
 * insert, ranges, swap, reverse and removal, sorting, lookup, id and URI lists, array conversion
 * and XML and JSON round-tripping.
 */
namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Interface for the DataQualities class.
  /// </summary>
  /// <remarks>This class is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "E31DD90F-6A92-4980-9FE9-EE17DAE89481" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public interface _DataQualities
  {
    void Sort( ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Forwards );
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataQuality[] ToArray();
    /// <summary>
    /// By ref, so the caller's array variable may point elsewhere once FromArray returns.
    /// </summary>
    void FromArray( ref DataQuality[] dataQualities );

    DataQualities Clone();
    /// <summary>
    /// When omitted, excludeId is int.MinValue and ignoreCase is true, values compiled into each
    /// caller.
    /// </summary>
    DataQuality Find( object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
    ObteTo.Gdm.Base.Int32Collection GetIds();
    ObteTo.Gdm.Base.StringCollection GetUris();

    void Add( DataQuality dataQuality );
    void AddRange( DataQualities dataQualities );
    void Insert( int index, DataQuality dataQuality );
    void InsertRange( int index, DataQualities dataQualities );
    DataQualities GetRange( int index, int count );
    /// <summary>
    /// Swap returns a bool rather than void, unlike the other reordering members.
    /// </summary>
    bool Swap( int fromIndex, int toIndex );
    void RemoveRange( int index, int count );
    void Reverse();
    void ReverseRange( int index, int count );

    DataQuality this[ int index ] { get; set; }
    int IndexOf( DataQuality dataQuality );
    void Remove( DataQuality dataQuality );
    bool Contains( DataQuality dataQuality );
    void Clear();
    void RemoveAt( int index );

    System.Collections.IEnumerator GetEnumerator();
    int Count { get; }
    string ToString();
    int GetHashCode();
    bool Equals( object obj );
  }
}
