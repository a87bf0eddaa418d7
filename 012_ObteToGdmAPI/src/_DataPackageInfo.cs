/*
 * Declares the DataPackage record members except DatasetPackages and HasDatasetPackages, adding a
 * read-only DisplayName, with XML and JSON round-tripping, cloning and copying.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "136FB354-051C-4B5B-AD83-B31C5E47AE61" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataPackageInfo
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    /// <summary>
    /// Clone, CopyFrom and CopyTo are typed to the concrete DataPackageInfo class, so an
    /// implementer of this interface is tied to that class.
    /// </summary>
    DataPackageInfo Clone();
    void CopyFrom( DataPackageInfo package );
    void CopyTo( DataPackageInfo package );

    int Id { get; set; }
    string Code { get; set; }
    string Name { get; set; }
    string Details { get; set; }
    int TypeAsInt { get; set; }
    ObteTo.Gdm.API.DataPackageType Type { get; set; }
    string Commodity { get; set; }
    string Market { get; set; }
    bool IsSystem { get; set; }
    ObteTo.Gdm.Base.PropertyItems Properties { get; set; }
    bool HasProperties { get; }
    object Tag { get; set; }
    ObteTo.Gdm.Base.Permission Permission { get; }
    string PermissionText { get; }
    string Uri { get; set; }

    bool HasPermission( ObteTo.Gdm.Base.Permission permission );

    string DisplayName { get; }
  }
}
