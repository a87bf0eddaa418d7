/*
 * Declares a list-style contract for a collection of DataQualityInfo items, with the same members
 * as the DataQualities contract but typed to DataQualityInfo.
 */
namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Interface for the DataQualityInfos class.
  /// </summary>
  /// <remarks>This class is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "5DFD7BB1-5385-48F5-9F56-509AC4C7F5E4" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
  public interface _DataQualityInfos
  {
    /// <summary>
    /// Called with no argument, Sort uses Forwards; that default is fixed into the caller at
    /// compile time.
    /// </summary>
    void Sort( ObteTo.Gdm.Base.SortByMethod sortBy = ObteTo.Gdm.Base.SortByMethod.Forwards );
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataQualityInfo[] ToArray();
    /// <summary>
    /// The ref array lets an implementation replace the reference the caller holds.
    /// </summary>
    void FromArray( ref DataQualityInfo[] dataQualities );

    DataQualityInfos Clone();
    /// <summary>
    /// The search value is an object, so the compiler does not check it against findBy; excludeId
    /// defaults to int.MinValue and ignoreCase to true.
    /// </summary>
    DataQualityInfo Find( object expression, ObteTo.Gdm.Base.FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true );
    ObteTo.Gdm.Base.Int32Collection GetIds();
    ObteTo.Gdm.Base.StringCollection GetUris();

    void Add( DataQualityInfo dataQuality );
    void AddRange( DataQualityInfos dataQualities );
    void Insert( int index, DataQualityInfo dataQuality );
    void InsertRange( int index, DataQualityInfos dataQualities );
    DataQualityInfos GetRange( int index, int count );
    bool Swap( int fromIndex, int toIndex );
    void RemoveRange( int index, int count );
    void Reverse();
    void ReverseRange( int index, int count );

    DataQualityInfo this[ int index ] { get; set; }
    int IndexOf( DataQualityInfo dataQuality );
    void Remove( DataQualityInfo dataQuality );
    bool Contains( DataQualityInfo dataQuality );
    void Clear();
    void RemoveAt( int index );

    /// <summary>
    /// The enumerator is the non-generic IEnumerator, so foreach yields object unless the loop
    /// variable is given a type.
    /// </summary>
    System.Collections.IEnumerator GetEnumerator();
    int Count { get; }
    string ToString();
    int GetHashCode();
    bool Equals( object obj );
  }
}
