/*
 * Declares the same record members as the DataOutputFile contract except Subscriptions and
 * HasSubscriptions, plus a read-only DisplayName, with XML and JSON round-tripping, cloning and
 * copying.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "DF0D9940-F22E-4190-B9CD-EBA648D2BD4C" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataOutputFileInfo
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    /// <summary>
    /// Clone, CopyFrom and CopyTo take and return the concrete DataOutputFileInfo class, not this
    /// interface.
    /// </summary>
    DataOutputFileInfo Clone();
    void CopyFrom( DataOutputFileInfo outputFile );
    void CopyTo( DataOutputFileInfo outputFile );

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
    ObteTo.Gdm.Base.Permission Permission { get; }
    string PermissionText { get; }
    string Uri { get; set; }
    bool HasProperties { get; }
    object Tag { get; set; }

    bool HasPermission( ObteTo.Gdm.Base.Permission permission );

    /// <summary>
    /// DisplayName has no setter, so its text comes from the implementing class.
    /// </summary>
    string DisplayName { get; }
  }
}
