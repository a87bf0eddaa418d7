/*
 * Declares the contract for search criteria over data loads: From and To date bounds for load
 * start, load end, file load start and file load end, text filters on content, supplier, file and
 * set, boolean flags, an expression, custom criteria and a sort order, with XML and JSON
 * round-tripping, cloning and copying. The Guid attribute fixes its COM identifier, and
 * EditorBrowsable hides it from editor member lists.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "D69EFF44-F45A-45E7-BB67-0CEE45D09DF7" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataLoadSearchCriteria
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    /// <summary>
    /// Clone, CopyFrom and CopyTo take and return the concrete DataLoadSearchCriteria class rather
    /// than this interface.
    /// </summary>
    DataLoadSearchCriteria Clone();
    void CopyFrom( DataLoadSearchCriteria criteria );
    void CopyTo( DataLoadSearchCriteria criteria );

    System.DateTime StartLoadFrom { get; set; }
    System.DateTime StartLoadTo { get; set; }
    System.DateTime EndLoadFrom { get; set; }
    System.DateTime EndLoadTo { get; set; }
    bool Status { get; set; }
    bool ModelCount { get; set; }
    bool ProfileCount { get; set; }
    bool FileSize { get; set; }
    string LoadName { get; set; }
    ObteTo.Gdm.Base.PropertyItems Properties { get; set; }
    System.DateTime FileLoadStartFrom { get; set; }
    System.DateTime FileLoadStartTo { get; set; }
    System.DateTime FileLoadEndFrom { get; set; }
    System.DateTime FileLoadEndTo { get; set; }
    bool HasProperties { get; }
    string ContentCode { get; set; }
    string ContentName { get; set; }
    string ContentDetails { get; set; }
    string SupplierCode { get; set; }
    string SupplierName { get; set; }
    string ContentFileCode { get; set; }
    string ContentFilename { get; set; }
    string ContentSetCode { get; set; }
    string ContentSetName { get; set; }
    string Expression { get; set; }
    bool Custom { get; set; }
    ObteTo.Gdm.Base.PropertyItems CustomCriteria { get; set; }
    ObteTo.Gdm.Base.SortColumns SortOrder { get; set; }
    bool StrictMatch { get; set; }
    object Tag { get; set; }
    bool HasExpression { get; }
    bool HasCustomCriteria { get; }
    bool HasSortOrder { get; }

    /// <summary>
    /// The three Reset methods take no arguments, so what each one clears is decided by the
    /// implementing class.
    /// </summary>
    bool IsEmpty();
    void Reset();
    void ResetRange();
    void ResetSortOrder();
  }
}
