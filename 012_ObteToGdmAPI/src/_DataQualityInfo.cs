/*
 * Declares the contract for a lighter data quality record: identity, allocation, trigger, dataset
 * and package references, group and dataset package ids, a disabled flag, versioning and
 * modification details and read-only permission members, without the rule members or Properties
 * found in the DataQuality contract.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "F5AE0009-DB3B-4862-83D0-FC75D20BBB5D" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataQualityInfo
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataQualityInfo Clone();
    void CopyFrom( DataQualityInfo dataQuality );
    void CopyTo( DataQualityInfo dataQuality );

    int Id { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    string AllocateTo { get; set; }
    ObteTo.Gdm.Base.QualityCheckType Type { get; }
    int TriggerType { get; set; }
    string Dataset { get; set; }
    string DataPackage { get; set; }
    int GroupId { get; set; }
    int PrimaryDatasetPackageId { get; set; }
    int SecondaryDatasetPackageId { get; set; }
    bool IsDisabled { get; set; }
    /// <summary>
    /// Version is a plain int, while its state is held twice, as VersionStateAsInt and as the
    /// DeployState enum.
    /// </summary>
    int Version { get; set; }
    int VersionStateAsInt { get; set; }
    ObteTo.Gdm.Base.DeployState VersionState { get; set; }
    string ModifiedBy { get; set; }
    string ModifiedReason { get; set; }
    System.DateTime ModifiedDate { get; set; }
    ObteTo.Gdm.Base.Permission Permission { get; }
    string PermissionText { get; }
    string Uri { get; set; }
    object Tag { get; set; }

    bool HasPermission( ObteTo.Gdm.Base.Permission permission );
    string ToString();
  }
}
