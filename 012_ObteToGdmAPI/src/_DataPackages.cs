/*
 * Declares a list-style contract for a collection of DataPackage items, with the same members as
 * the DataPackageInfos contract but typed to DataPackage.
 */
namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Interface for the DataPackages class.
  /// </summary>
  /// <remarks>This class is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "1611D96B-26D2-45CF-90ED-D24D7A9FDCE5" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public interface _DataPackages
  {
    /// <summary>
    /// The Forwards default, like the Find defaults, is compiled into each caller, so changing it
    /// here reaches callers only after they rebuild.
    /// </summary>
    void Sort( ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Forwards );
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataPackage[] ToArray();
    /// <summary>
    /// The ref parameter lets an implementation replace the caller's array reference.
    /// </summary>
    void FromArray( ref DataPackage[] packages );

    DataPackages Clone();
    DataPackage Find( object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
    ObteTo.Gdm.Base.Int32Collection GetIds();
    ObteTo.Gdm.Base.StringCollection GetUris();

    void Add( DataPackage package );
    void AddRange( DataPackages packages );
    void Insert( int index, DataPackage package );
    void InsertRange( int index, DataPackages packages );
    /// <summary>
    /// GetRange, RemoveRange and ReverseRange take a start index and a count, while InsertRange and
    /// AddRange take a whole DataPackages collection.
    /// </summary>
    DataPackages GetRange( int index, int count );
    bool Swap( int fromIndex, int toIndex );
    void RemoveRange( int index, int count );
    void Reverse();
    void ReverseRange( int index, int count );

    DataPackage this[ int index ] { get; set; }
    int IndexOf( DataPackage package );
    void Remove( DataPackage package );
    bool Contains( DataPackage package );
    void Clear();
    void RemoveAt( int index );

    System.Collections.IEnumerator GetEnumerator();
    int Count { get; }
    string ToString();
    int GetHashCode();
    bool Equals( object obj );
  }
}
