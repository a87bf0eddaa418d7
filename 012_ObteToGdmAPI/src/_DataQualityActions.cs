namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Class of all QualityAction methods, used for all data quality actions. This interface should not be directly used.
  /// Instead, a Record Manager class should inherit this interface and include it as a variable for its queries and actions.
  /// </summary>
  /// <remarks>This interface is designed to be inherited.</remarks>
  [System.Runtime.InteropServices.Guid( "8E80C23E-A2AA-488D-BBED-86902C9BEC43" )]
  [System.CLSCompliant( false )]
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  public interface _DataQualityActions : ObteTo.Gdm.API.IServerConnection, ObteTo.Gdm.Core.IException, System.IDisposable
  {
    #region Connection properties

    /// <summary>
    /// Gets the Server Uri.
    /// </summary>
    ObteTo.Gdm.API.ServerUri ServerUri { get; }

    /// <summary>
    /// Gets the connection status. If true, this instance is connected to server.
    /// </summary>
    bool Connected { get; }

    /// <summary>
    /// Gets the current logged in User ID name.
    /// </summary>
    string LoginId { get; }

    /// <summary>
    /// Gets the software version.
    /// </summary>
    string Version { get; }

    /// <summary>
    /// Gets the time zone.
    /// </summary>
    string TimeZone { get; }

    /// <summary>
    /// Gets the build version.
    /// </summary>
    string BuildVersion { get; }

    /// <summary>
    /// Gets the build date.
    /// </summary>
    System.DateTime BuildDate { get; }

    #endregion Connection properties

    #region Connection methods

    /// <summary>
    /// Tests the connection and login settings entered from the Connect or Reconnect methods. Throws an exception if failed.
    /// </summary>
    /// <returns>True if success.</returns>
    /// <remarks>This method will not test the entire connection process but will for accuracy in Login ID and Password
    /// and that the Server Uri is correct and is accessible.</remarks>
    bool TestConnection();

    #endregion Connection methods

    #region Exception methods and properties

    /// <summary>
    /// Gets the exception status. If true, an exception has been thrown.
    /// </summary>
    bool HasException { get; }

    /// <summary>
    /// Clears the Exception Event Arg.
    /// </summary>
    void ClearException();

    /// <summary>
    /// Gets the exception details. Please look up results in an error table for a human readable reason.
    /// </summary>
    ObteTo.Gdm.Base.ExceptionEventArgs Exception { get; }

    #endregion Exception methods and properties

    #region Re-usable methods

    /// <summary>
    /// Convenience method. Resets all internal objects to create a new cleared lists.
    /// </summary>
    /// <remarks>Use this call to prevent any ghost data being generated or re-used.</remarks>
    void Reset();

    /// <summary>
    /// Closes the connection and abort all processing.
    /// </summary>
    void Abort();

    /// <summary>
    /// Closes the connection.
    /// </summary>
    void Disconnect();

    /// <summary>
    /// Connect to a Server Uri
    /// </summary>
    /// <param name="serverUri">Server Uri</param>.
    void Connect( ObteTo.Gdm.API.ServerUri serverUri );

    /// <summary>
    /// Reconnect to a Server Uri
    /// </summary>
    /// <param name="serverUri">Server Uri</param>
    void Reconnect( ObteTo.Gdm.API.ServerUri serverUri );

    /// <summary>
    /// Cancels the actions based on Tag information.
    /// </summary>
    /// <param name="userState">Tag data to cancel</param>
    void CancelAsync( object userState );
    /// <summary>
    /// Dispose is declared again even though System.IDisposable is inherited; both refer to the
    /// same member.
    /// </summary>
    void Dispose();

    string ToString();
    int GetHashCode();
    bool Equals( object obj );

    #endregion Re-usable methods

    #region Data Quality

    /// <summary>
    /// Gets all data quality infos. This will not include tests from other Dqms.
    /// </summary>
    /// <returns>DataQualityInfos</returns>
    DataQualityInfos GetAllDataQualityInfos();

    /// <summary>
    /// Gets the data qualities.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>DataQualityInfos</returns>
    DataQualityInfos GetDataQualityInfos( string name );

    /// <summary>
    /// Gets all automatic DQCs using default outputs in draft state.
    /// </summary>
    /// <returns>AutomaticDataQualities</returns>
    AutomaticDataQualities GetAllAutomaticDataQualities();

    /// <summary>
    /// Gets the automatic DQC using default outputs in the latest version and either draft or latest state with the specified name.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>AutomaticDataQualities</returns>
    AutomaticDataQualities GetAutomaticDataQualities( string name );

    /// <summary>
    /// Gets the latest automatic data quality.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>AutomaticDataQuality</returns>
    AutomaticDataQuality GetLatestAutomaticDataQuality( string name );

    /// <summary>
    /// Gets the automatic DQC using default outputs in the latest, draft or previous version states with the specified Id.
    /// </summary>
    /// <param name="id">The Id.</param>
    /// <returns>AutomaticDataQuality</returns>
    AutomaticDataQuality GetAutomaticDataQuality( int id );

    /// <summary>
    /// Checks the DQC against a history of values.
    /// </summary>
    /// <param name="dataQuality">The data quality.</param>
    /// <param name="periodCode">The period code.</param>
    /// <param name="range">The range.</param>
    /// <param name="asTest">if set to <c>true</c> [as test].</param>
    /// <returns>QualityCheck</returns>
    QualityCheck CheckHistory( AutomaticDataQuality dataQuality, string periodCode, string range, bool asTest );

    /// <summary>
    /// Deletes the quality check version if owner or super user.
    /// </summary>
    /// <param name="id">The data quality unique id.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteQualityCheckVersion( int id );

    /// <summary>
    /// Deletes the quality checks if owner or super user.
    /// </summary>
    /// <param name="ids">The data quality ids.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteQualityCheckVersions( ObteTo.Gdm.Base.Int32Collection ids );

    /// <summary>
    /// Sets the automatic data quality state.
    /// </summary>
    /// <param name="id">The unique id.</param>
    /// <param name="state">The state.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool SetAutoQualityCheckVersionState( int id, ObteTo.Gdm.Base.DeployState state );

    /// <summary>
    /// Rolls back the automatic data quality to the previous version.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool RollbackAutomaticDataQuality( string name );

    /// <summary>
    /// Enables the automatic quality checks.
    /// </summary>
    /// <param name="ids">The ids.</param>
    /// <param name="isEnabled">if set to <c>True</c> is enabled.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool EnableAutoQualityChecks( ObteTo.Gdm.Base.Int32Collection ids, bool isEnabled );

    /// <summary>
    /// Deletes the automatic data quality. This will remove the DQC.
    /// </summary>
    /// <param name="id">The unique id.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteAutomaticDataQuality( int id );

    /// <summary>
    /// Deletes the automatic data qualities. This will remove the DQCs.
    /// </summary>
    /// <param name="ids">The unique ids.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteAutomaticDataQualities( ObteTo.Gdm.Base.Int32Collection ids );

    /// <summary>
    /// Updates the DQCs using default outputs.
    /// </summary>
    /// <param name="dataQualities">The data qualities.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateAutomaticDataQualities( ref AutomaticDataQualities dataQualities );

    /// <summary>
    /// Updates the DQC using default outputs.
    /// </summary>
    /// <param name="dataQuality">The data quality.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateAutomaticDataQuality( ref AutomaticDataQuality dataQuality );

    /// <summary>
    /// Creates the DQCs using default outputs.
    /// </summary>
    /// <param name="dataQualities">The data qualities.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool CreateAutomaticDataQualities( ref AutomaticDataQualities dataQualities );

    /// <summary>
    /// Creates the DQC using default outputs.
    /// </summary>
    /// <param name="dataQuality">The data quality.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool CreateAutomaticDataQuality( ref AutomaticDataQuality dataQuality );

    /// <summary>
    /// Searches the DQC data suspects.
    /// </summary>
    /// <param name="criteria">The criteria.</param>
    /// <param name="page">The page.</param>
    /// <param name="pageSize">Size of the page.</param>
    /// <returns>DataSuspects</returns>
    DataSuspects SearchDataSuspects( ObteTo.Gdm.API.DataSuspectCriteria criteria, int page, int pageSize );

    /// <summary>
    /// Searches the DQC data suspects count.
    /// </summary>
    /// <param name="criteria">The criteria.</param>
    /// <returns>The count result.</returns>
    int SearchDataSuspectsCount( ObteTo.Gdm.API.DataSuspectCriteria criteria );

    /// <summary>
    /// Gets the data suspect filter view property.
    /// </summary>
    /// <param name="checkId">The check id.</param>
    /// <returns>ViewPropertyTable</returns>
    ViewPropertyTable GetDataSuspectFilterTable( int checkId );
    /// <summary>
    /// Gets the data suspects for the content file sample address uris.
    /// </summary>
    /// <param name="uris">The uris.</param>
    /// <returns>DataSuspects</returns>
    DataSuspects GetDataSuspectsForUris( ObteTo.Gdm.Base.StringCollection uris );

    /// <summary>
    /// Gets the data suspects for the content file sample address uri.
    /// </summary>
    /// <param name="uri">The uri.</param>
    /// <returns>DataSuspects</returns>
    DataSuspects GetDataSuspectsForUri( string uri );

    /// <summary>
    /// Gets all summarized data suspects list items for a specified field name.
    /// </summary>
    /// <param name="fieldName">The field name.</param>
    /// <returns>StringCollection</returns>
    ObteTo.Gdm.Base.StringCollection FilterDataSuspects( string fieldName );

    /// <summary>
    /// Gets the data suspect.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <returns>DataSuspect</returns>
    DataSuspect GetDataSuspect( int id );

    /// <summary>
    /// Deletes the suspect action.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteSuspectAction( int id );

    /// <summary>
    /// Deletes the data suspect.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteDataSuspect( int id );

    /// <summary>
    /// Updates the suspect statuses.
    /// </summary>
    /// <param name="uris">The uris.</param>
    /// <param name="rangeUri">The range uri.</param>
    /// <param name="value">The updated value to the data.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateSuspectStatuses( ObteTo.Gdm.Base.StringCollection uris, string rangeUri, double value );

    /// <summary>
    /// Updates the suspect status.
    /// </summary>
    /// <param name="uri">The uri.</param>
    /// <param name="rangeUri">The range uri.</param>
    /// <param name="value">The updated value to the data.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateSuspectStatus( string uri, string rangeUri, double value );

    /// <summary>
    /// Updates the suspect actions.
    /// </summary>
    /// <param name="actions">The actions.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateSuspectActions( ref SuspectActions actions );

    /// <summary>
    /// Updates the suspect action.
    /// </summary>
    /// <param name="action">The action.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateSuspectAction( ref SuspectAction action );

    /// <summary>
    /// Creates the suspect actions.
    /// </summary>
    /// <param name="actions">The actions.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool CreateSuspectActions( ref SuspectActions actions );

    /// <summary>
    /// Creates the suspect action.
    /// </summary>
    /// <param name="action">The action.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool CreateSuspectAction( ref SuspectAction action );

    /// <summary>
    /// Updates the data suspects.
    /// </summary>
    /// <param name="suspects">The suspects.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateDataSuspects( ref DataSuspects suspects );

    /// <summary>
    /// Updates the data suspect.
    /// </summary>
    /// <param name="suspect">The suspect.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool UpdateDataSuspect( ref DataSuspect suspect );

    /// <summary>
    /// Creates the data suspects.
    /// </summary>
    /// <param name="suspects">The suspects.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool CreateDataSuspects( ref DataSuspects suspects );

    /// <summary>
    /// Creates the data suspect.
    /// </summary>
    /// <param name="suspect">The suspect.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool CreateDataSuspect( ref DataSuspect suspect );
    /// <summary>
    /// Searches the group period code.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <param name="periodCode">The period code.</param>
    ObteTo.Gdm.Base.StringCollection SearchGroupPeriodCode(int groupId, string periodCode);
    #endregion Data Quality

    #region Quality Check Report

    /// <summary>
    /// Searches the quality checks that match the criteria from a specific page using the specified step size. Use for pagination.
    /// </summary>
    /// <param name="criteria">The criteria.</param>
    /// <param name="page">The page.</param>
    /// <param name="pageSize">Size of the page.</param>
    /// <returns>QualityChecks</returns>
    /// <remarks>To improve performance, the serialized CheckResult and CheckScript property values are not retrieved unless set.</remarks>
    QualityChecks SearchQualityChecks( ObteTo.Gdm.API.QualityCheckSearchCriteria criteria, int page, int pageSize );

    /// <summary>
    /// Searches the quality checks count that match the criteria from a specific page using the specified step size. Used to paginate queries.
    /// </summary>
    /// <param name="criteria">The criteria.</param>
    /// <returns>The count result.</returns>
    int SearchQualityChecksCount( ObteTo.Gdm.API.QualityCheckSearchCriteria criteria );

    /// <summary>
    /// Gets the data quality checks for the list of specified unique ids.
    /// </summary>
    /// <param name="ids">The unique identifiers.</param>
    /// <returns>QualityChecks</returns>
    QualityChecks GetQualityChecks( ObteTo.Gdm.Base.Int32Collection ids );

    /// <summary>
    /// Gets the data quality filter table.
    /// </summary>
    /// <returns>ViewPropertyTable</returns>
    ViewPropertyTable GetQualityCheckFilterTable();

    /// <summary>
    /// Gets all standard quality checks.
    /// </summary>
    /// <returns>StandardChecks</returns>
    StandardChecks GetAllStandardChecks();

    /// <summary>
    /// Gets all quality checks between a specified data range.
    /// </summary>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    /// <returns>QualityChecks</returns>
    QualityChecks GetQualityChecksForRange( System.DateTime from, System.DateTime to );

    /// <summary>
    /// Gets all quality checks.
    /// </summary>
    /// <returns>QualityChecks</returns>
    QualityChecks GetAllQualityChecks();

    /// <summary>
    /// Gets the data quality check.
    /// </summary>
    /// <param name="id">The unique identifier.</param>
    /// <returns>QualityCheck</returns>
    QualityCheck GetQualityCheck( int id );

    /// <summary>
    /// Deletes the quality check if owner or super user.
    /// </summary>
    /// <param name="id">The unique id.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteQualityCheck( int id );

    /// <summary>
    /// Deletes the quality checks if owner or super user.
    /// </summary>
    /// <param name="ids">The unique ids.</param>
    /// <returns>True if success, otherwise False.</returns>
    bool DeleteQualityChecks( ObteTo.Gdm.Base.Int32Collection ids );

    /// <summary>
    /// Checks if the uris are in the database.
    /// </summary>
    /// <param name="uris">The uris.</param>
    /// <returns>True if correct, otherwise False.</returns>
    bool CheckDataCompleteness( ObteTo.Gdm.Base.StringCollection uris );
    #endregion Quality Check Report
  }
}
