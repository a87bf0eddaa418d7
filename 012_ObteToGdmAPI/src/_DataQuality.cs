/*
 * Declares the contract for a data quality check record: every DataQualityInfo member plus
 * Property, IsStringStatusEnabled, TransitionStatus, FailedType, TestNames, a Rules string
 * collection and properties with their Has flags, with XML and JSON round-tripping, cloning and
 * copying.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "CA13B223-3FC1-4088-B79D-43043BE4ADBD" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataQuality
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataQuality Clone();
    void CopyFrom( DataQuality dataQuality );
    void CopyTo( DataQuality dataQuality );

    string Property { get; set; }
    bool IsStringStatusEnabled { get; set; }
    int TransitionStatus { get; set; }
    int FailedType { get; set; }
    string TestNames { get; set; }
    ObteTo.Gdm.Base.StringCollection Rules { get; set; }
    ObteTo.Gdm.Base.PropertyItems Properties { get; set; }
    bool HasRules { get; }
    bool HasProperties { get; }
    int Id { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    string AllocateTo { get; set; }
    /// <summary>
    /// Type has no setter while TriggerType does, so the check type cannot be assigned through this
    /// interface.
    /// </summary>
    ObteTo.Gdm.Base.QualityCheckType Type { get; }
    int TriggerType { get; set; }
    string Dataset { get; set; }
    /// <summary>
    /// Dataset and DataPackage are plain strings here, not the DataPackage class.
    /// </summary>
    string DataPackage { get; set; }
    int GroupId { get; set; }
    int PrimaryDatasetPackageId { get; set; }
    int SecondaryDatasetPackageId { get; set; }
    bool IsDisabled { get; set; }
    int Version { get; set; }
    /// <summary>
    /// Version state is exposed both as the plain int VersionStateAsInt and as the DeployState
    /// enum, each settable.
    /// </summary>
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
