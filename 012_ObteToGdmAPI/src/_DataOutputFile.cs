/*
 * Declares the contract for a data output file record: identity and description fields, file type,
 * delivery calendar, as-of date, content, transformer and range URIs, enable and system flags,
 * properties and a nested DataSubscriptions collection, with XML and JSON round-tripping, cloning
 * and copying.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "66701D63-C1B0-46CB-A938-4C73C4B12B50" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataOutputFile
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataOutputFile Clone();
    void CopyFrom( DataOutputFile outputFile );
    void CopyTo( DataOutputFile outputFile );

    DataSubscriptions Subscriptions { get; set; }
    bool HasSubscriptions { get; }
    int Id { get; set; }
    string Code { get; set; }
    string Name { get; set; }
    string Details { get; set; }
    string FileType { get; set; }
    string DeliveryCal { get; set; }
    System.DateTime AsOfDate { get; set; }
    string ContentUri { get; set; }
    string TransformerUri { get; set; }
    string RangeUri { get; set; }
    bool IsEnabled { get; set; }
    bool IsSystem { get; set; }
    ObteTo.Gdm.Base.PropertyItems Properties { get; set; }
    /// <summary>
    /// Permission and PermissionText have getters only, so through this interface access is read or
    /// tested with HasPermission, never assigned.
    /// </summary>
    ObteTo.Gdm.Base.Permission Permission { get; }
    string PermissionText { get; }
    string Uri { get; set; }
    bool HasProperties { get; }
    object Tag { get; set; }

    bool HasPermission( ObteTo.Gdm.Base.Permission permission );
  }
}
