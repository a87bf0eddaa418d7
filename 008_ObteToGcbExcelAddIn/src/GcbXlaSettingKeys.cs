/// <summary>
/// The Settings object model.
/// </summary>
namespace ObteTo.Gcb.ExcelAddIn
{
  using System;

  /// <summary>
  /// Represents the Gcb Excel Add-in setting keys.
  /// </summary>
  /// <!-- ======================================================================== --> 
  [System.Runtime.InteropServices.ComVisible(false)]
  public sealed class GcbXlaSettingKeys
  {
    /// <summary>
    /// The tenor setting key.
    /// </summary>
    public const String Tenor = "XlaTenor";

    /// <summary>
    /// The absolute tenors setting key.
    /// </summary>
    public const String AbsTenor = "XlaAbsTenor";

    /// <summary>
    /// The change setting key.
    /// </summary>
    public const String Change = "XlaChange";

    /// <summary>
    /// The complianceColumn setting key.
    /// </summary>
    public const String ComplianceColumn = "XlaComplianceColumn";
    
    /// <summary>
    /// The priceType setting key.
    /// </summary>
    public const String PriceType = "XlaPriceType";

    /// <summary>
    /// The startDate setting key.
    /// </summary>
    public const String StartDate = "XlaStartDate";

    /// <summary>
    /// The endDate setting key.
    /// </summary>
    public const String EndDate = "XlaEndDate";

    /// <summary>
    /// The expiryDate setting key.
    /// </summary>
    public const String ExpiryDate = "XlaExpiryDate";

    /// <summary>
    /// The source setting key.
    /// </summary>
    public const String Source = "XlaSource";

    /// <summary>
    /// The quality status setting key.
    /// </summary>
    public const String QualityStatus = "XlaQualityStatus";

    /// <summary>
    /// The status information setting key.
    /// </summary>
    public const String StatusInfo = "XlaStatusInfo";

    /// <summary>
    /// The plausible information setting key.
    /// </summary>
    public const String PlausibleInfo = "XlaPlausibleInfo";

    /// <summary>
    /// The failed information setting key.
    /// </summary>
    public const String FailedInfo = "XlaFailedInfo";

    #region Metadata (Attributes)

    /// <summary>
    /// The Approved setting key.
    /// </summary>
    public const String Approved = "XlaApproved";

    /// <summary>
    /// The Category setting key.
    /// </summary>
    public const String Category = "XlaCategory";

    /// <summary>
    /// The Code setting key.
    /// </summary>
    public const String Code = "XlaCode";

    /// <summary>
    /// The Compliance setting key.
    /// </summary>
    public const String Compliance = "XlaCompliance";

    /// <summary>
    /// The Description setting key.
    /// </summary>
    public const String Description = "XlaDescription";

    /// <summary>
    /// The Locked setting key.
    /// </summary>
    public const String Locked = "XlaLocked";

    /// <summary>
    /// The Profile setting key.
    /// </summary>
    public const String Profile = "XlaProfile";

    /// <summary>
    /// The Status setting key.
    /// </summary>
    public const String Status = "XlaStatus";

    /// <summary>
    /// The Timestamp setting key.
    /// </summary>
    public const String Timestamp = "XlaTimestamp";

    /// <summary>
    /// The Currency (ISO code) setting key.
    /// </summary>
    public const String Currency = "XlaCurrency";

    /// <summary>
    /// The Units (ISO code) setting key.
    /// </summary>
    public const String Units = "XlaUnits";

    /// <summary>
    /// The Uri setting key.
    /// </summary>
    public const String Uri = "XlaUri";

    /// <summary>
    /// The Version setting key.
    /// </summary>
    public const String Version = "XlaVersion";

    #endregion Metadata (Attributes)

		/// <summary>
		/// The Show Save Dialog after save sub-system setting key.
		/// </summary>
		public const String ShowSaveDialog = "XlaShowSave";
  }
}
