/*
 * Declares the contract for a data package record: identity and description fields, a package
 * type, commodity and market text, a system flag, properties, read-only permission members and a
 * nested DatasetPackages collection, with XML and JSON round-tripping, cloning and copying.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "39DC269A-163A-4A44-81EF-70B6058158DB" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataPackage
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataPackage Clone();
    void CopyFrom( DataPackage package );
    void CopyTo( DataPackage package );

    DatasetPackages DatasetPackages { get; set; }
    bool HasDatasetPackages { get; }
    int Id { get; set; }
    string Code { get; set; }
    string Name { get; set; }
    string Details { get; set; }
    /// <summary>
    /// The type is exposed both as the plain int TypeAsInt and as the DataPackageType enum in Type,
    /// each with a setter.
    /// </summary>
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
  }
}
