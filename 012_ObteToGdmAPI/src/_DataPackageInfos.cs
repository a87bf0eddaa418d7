/*
 * Declares a list-style contract for a collection of DataPackageInfo items: indexed get and set,
 * add, insert, ranges, swap, reverse and removal, sorting, lookup by expression, id and URI lists,
 * array conversion and XML and JSON round-tripping.
 */
namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Interface for the DataPackageInfos class.
  /// </summary>
  /// <remarks>This class is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "6C5DB056-9591-40E0-88F2-31CFB89FCB02" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public interface _DataPackageInfos
  {
    void Sort( ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Forwards );
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataPackageInfo[] ToArray();
    /// <summary>
    /// FromArray takes the array by ref, so the caller's variable may refer to a different array
    /// after the call.
    /// </summary>
    void FromArray( ref DataPackageInfo[] packages );

    DataPackageInfos Clone();
    /// <summary>
    /// Find takes the search value as object, so the compiler does not check its type against
    /// findBy; excludeId defaults to int.MinValue and ignoreCase to true.
    /// </summary>
    DataPackageInfo Find( object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
    ObteTo.Gdm.Base.Int32Collection GetIds();
    ObteTo.Gdm.Base.StringCollection GetUris();

    void Add( DataPackageInfo package );
    void AddRange( DataPackageInfos packages );
    void Insert( int index, DataPackageInfo package );
    void InsertRange( int index, DataPackageInfos packages );
    DataPackageInfos GetRange( int index, int count );
    bool Swap( int fromIndex, int toIndex );
    void RemoveRange( int index, int count );
    void Reverse();
    void ReverseRange( int index, int count );

    DataPackageInfo this[ int index ] { get; set; }
    int IndexOf( DataPackageInfo package );
    void Remove( DataPackageInfo package );
    bool Contains( DataPackageInfo package );
    void Clear();
    void RemoveAt( int index );

    System.Collections.IEnumerator GetEnumerator();
    int Count { get; }
    string ToString();
    int GetHashCode();
    bool Equals( object obj );
  }
}
