/*
 * Declares the contract for a data subscription record: identity and description fields, email and
 * message text, action settings, notification and active flags, properties, read-only permission
 * members and a read-only DisplayName, with XML and JSON round-tripping, cloning and copying.
 */
namespace ObteTo.Gdm.API
{
  [System.Runtime.InteropServices.Guid( "D636C53E-E72B-4DBF-B12C-F77F8D265E3A" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataSubscription
  {
    string ToXml();
    void FromXml( string xml );

    string ToJson();
    void FromJson( string json );

    DataSubscription Clone();
    void CopyFrom( DataSubscription subscription );
    void CopyTo( DataSubscription subscription );

    int Id { get; set; }
    string Code { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    string Email { get; set; }
    string MessageLocation { get; set; }
    string Message { get; set; }
    // action
    string ActionGroup { get; set; }
    /// <summary>
    /// Notification and OutputFileId are plain ints; no enum or object type is declared for them
    /// here.
    /// </summary>
    int Notification { get; set; }
    int OutputFileId { get; set; }
    // status
    bool SendNotification { get; set; }
    bool IsActive { get; set; }
    bool IsSystem { get; set; }
    ObteTo.Gdm.Base.PropertyItems Properties { get; set; }
    bool HasProperties { get; }
    ObteTo.Gdm.Base.Permission Permission { get; }
    string PermissionText { get; }
    string Uri { get; set; }
    object Tag { get; set; }

    bool HasPermission( ObteTo.Gdm.Base.Permission permission );

    string DisplayName { get; }
  }
}
