using System;
using ObteTo.Gdm;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Settings;

namespace ObteTo.Gcb.ExcelAddIn
{
    /// <summary>
    ///     Manages the set of settings for the add in.
    /// </summary>
    internal static class OfficeSettings
    {
        #region Fields

        /// <summary>
        /// Each field holds one setting loaded by Initialize. Until Initialize runs, every bool
        /// reads false and every int reads 0.
        /// </summary>
        private static bool _Tenor;
        private static bool _AbsTenor;
        private static bool _Expiry;
        private static bool _Start;
        private static bool _End;
        private static bool _Change;
        private static bool _Source;
        /// <summary>
        /// This field and _Compliance are independent flags, each with its own property and stored
        /// key.
        /// </summary>
        private static bool _ComplianceColumn;
        private static bool _PriceType;
        private static bool _QualityStatus;
        private static bool _StatusInfo;
        private static bool _FailedInfo;
        private static bool _PlausibleInfo;
        private static bool _Approved;
        private static bool _Category;
        private static bool _Code;
        private static bool _Compliance;
        private static bool _Description;
        private static bool _Locked;
        private static bool _Profile;
        private static bool _Status;
        private static bool _TimeStamp;
        private static bool _Units;
        private static bool _Uri;
        private static bool _Version;
        private static bool _Currency;
        private static bool _ShowUnchecked;
        private static bool _ShowValid;
        private static bool _ShowPlausible;
        private static bool _ShowFailed;
        /// <summary>
        /// The colour values are stored as integers exactly as read from the settings, with no
        /// range check or conversion here.
        /// </summary>
        private static int _UncheckedColor;
        private static int _ValidColor;
        private static int _PlausibleColor;
        private static int _FailedColor;
        private static bool _ShowSaveDialog;
        private static bool _ShowDisconnectWarning;

    #endregion

        #region Properties
        /// <summary>
        /// The property setters change only the in-memory value. Nothing in this class writes a
        /// value back to stored settings, so a change lasts only until the next Initialize call or
        /// the end of the session.
        /// </summary>
        internal static bool ShowUnchecked
        {
            get { return _ShowUnchecked; }
            set { _ShowUnchecked = value; }
        }
        internal static bool ShowValid
        {
            get { return _ShowValid; }
            set { _ShowValid = value; }
        }
        internal static bool ShowPlausible
        {
            get { return _ShowPlausible; }
            set { _ShowPlausible = value; }
        }
        internal static bool ShowFailed
        {
            get { return _ShowFailed; }
            set { _ShowFailed = value; }
        }
        /// <summary>
        /// The colour setters accept any integer, so a value set here is not checked against any
        /// colour range.
        /// </summary>
        internal static int UncheckedColor
        {
            get { return _UncheckedColor; }
            set { _UncheckedColor = value; }
        }
        internal static int ValidColor
        {
            get { return _ValidColor; }
            set { _ValidColor = value; }
        }
        internal static int PlausibleColor
        {
            get { return _PlausibleColor; }
            set { _PlausibleColor = value; }
        }
        internal static int FailedColor
        {
            get { return _FailedColor; }
            set { _FailedColor = value; }
        }
        
        #region CellFields

        /// <summary>
        ///     Determines if the Tenor column is visible in the element sheet for VEs and for SEs. This field is stored in the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Tenor
        {
            get { return _Tenor; }
            set { _Tenor = value; }
        }

        /// <summary>
        ///     Determines if the Absoulte Tenor column is visible in the element sheet for VEs and for SEs. This field is
        ///     stored in the Windows Registry for the user
        /// </summary>
        internal static bool AbsTenor
        {
            get { return _AbsTenor; }
            set { _AbsTenor = value; }
        }

        /// <summary>
        ///     Determines if the Expiry column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Expiry
        {
            get { return _Expiry; }
            set { _Expiry = value; }
        }

        /// <summary>
        ///     Determines if the Start column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        /// <summary>
        ///     Determines if the End column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool End
        {
            get { return _End; }
            set { _End = value; }
        }

        /// <summary>
        ///     Determines if the Change column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Change
        {
            get { return _Change; }
            set { _Change = value; }
        }

        /// <summary>
        ///     Determines if the Source column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Source
        {
            get { return _Source; }
            set { _Source = value; }
        }

        /// <summary>
        ///     Determines if the Compliance column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool ComplianceColumn
        {
            // This flag is read from "XlaComplianceColumn". The Compliance property below reads
            // "XlaCompliance", so the two can hold different values.
            get { return _ComplianceColumn; }
            set { _ComplianceColumn = value; }
        }

        /// <summary>
        ///     Determines if the PriceType column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool PriceType
        {
            get { return _PriceType; }
            set { _PriceType = value; }
        }

        /// <summary>
        ///     Determines if the QualityStatus column is visible in the element sheet for VEs and for SEs. This field is stored
        ///     in the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool QualityStatus
        {
            get { return _QualityStatus; }
            set { _QualityStatus = value; }
        }

        /// <summary>
        ///     Determines if the Status Info column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool StatusInfo
        {
            get { return _StatusInfo; }
            set { _StatusInfo = value; }
        }

        /// <summary>
        ///     Determines if the FailedInfo column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool FailedInfo
        {
            get { return _FailedInfo; }
            set { _FailedInfo = value; }
        }

        /// <summary>
        ///     Determines if the PlausibleInfo column is visible in the element sheet for VEs and for SEs. This field is stored
        ///     in the Windows Registry for the user
        /// </summary>
        internal static bool PlausibleInfo
        {
            get { return _PlausibleInfo; }
            set { _PlausibleInfo = value; }
        }

        /// <summary>
        ///     Determines if the Approved column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool Approved
        {
            get { return _Approved; }
            set { _Approved = value; }
        }

        /// <summary>
        ///     Determines if the Category column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        /// <summary>
        ///     Determines if the Code column is visible in the element sheet for VEs and for SEs. This field is stored in the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        ///     Determines if the Compliance column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool Compliance
        {
            // This flag is read from "XlaCompliance", which is a different key from the one behind
            // ComplianceColumn.
            get { return _Compliance; }
            set { _Compliance = value; }
        }

        /// <summary>
        ///     Determines if the Description column is visible in the element sheet for VEs and for SEs. This field is stored
        ///     in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        ///     Determines if the Locked column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Locked
        {
            get { return _Locked; }
            set { _Locked = value; }
        }

        /// <summary>
        ///     Determines if the Profile column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool Profile
        {
            get { return _Profile; }
            set { _Profile = value; }
        }

        /// <summary>
        ///     Determines if the Status column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        ///     Determines if the TimeStamp column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool TimeStamp
        {
            get { return _TimeStamp; }
            set { _TimeStamp = value; }
        }

        /// <summary>
        ///     Determines if the Units column is visible in the element sheet for VEs and for SEs. This field is stored in the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Units
        {
            get { return _Units; }
            set { _Units = value; }
        }

        /// <summary>
        ///     Determines if the URI column is visible in the element sheet for VEs and for SEs. This field is stored in the
        ///     Windows Registry for the user
        /// </summary>
        internal static bool Uri
        {
            get { return _Uri; }
            set { _Uri = value; }
        }

        /// <summary>
        ///     Determines if the Version column is visible in the element sheet for VEs and for SEs. This field is stored in
        ///     the Windows Registry for the user
        /// </summary>
        internal static bool Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        ///     Determines if the Currency column is visible in the element sheet for VEs. This field is stored in the Windows
        ///     Registry for the user
        /// </summary>
        /// <value>
        ///     True if the Currency column is visible in the element sheet for VEs, otherwise false.
        /// </value>
        internal static bool Currency
        {
            // Loaded from "XlaCurrency". Unlike the other column flags, its summary covers the VE
            // sheet only.
            get { return _Currency; }
            set { _Currency = value; }
        }

        #endregion

        /// <summary>
        /// Loaded from the "XlaShowSave" key. When that read fails or is never reached, this stays
        /// false.
        /// </summary>
        internal static bool ShowSaveDialog
        {
            get { return _ShowSaveDialog; }
            set { _ShowSaveDialog = value; }
        }

        /// <summary>
        /// Loaded from the "ShowDisconnectWarning" key, which is the last read in Initialize. Any
        /// failure earlier in the load leaves this at its previous value.
        /// </summary>
        public static bool ShowDisconnectWarning
        {
            get { return _ShowDisconnectWarning; }
            set { _ShowDisconnectWarning = value; }
        }

        #endregion

        #region Constructors

        #endregion

        #region Methods

        /// <summary>
        ///     Loads the user settings for the add in.
        /// </summary>
        public static void Initialize()
        {
            // One try block covers every read, so a throw partway through stops the loading at
            // that key. Fields assigned before it keep their new values. Fields after it keep
            // their previous values, which are false and 0 if this is the first call. Moving a
            // line therefore changes which settings survive a failed load.
            try
            {
                // Each stored key is a fixed string, and several differ from their field names.
                // Renaming a key here reads a different stored entry, so values users saved under
                // the old key are no longer picked up.
                _Tenor = SettingsManager.GetValueAsBoolean("XlaTenor", false);
                _AbsTenor = SettingsManager.GetValueAsBoolean("XlaAbsTenor", false);
                _Change = SettingsManager.GetValueAsBoolean("XlaChange", false);
                // ComplianceColumn and Compliance are separate settings read from separate keys.
                // Changing one never affects the other.
                _ComplianceColumn = SettingsManager.GetValueAsBoolean("XlaComplianceColumn", false);
                _PriceType = SettingsManager.GetValueAsBoolean("XlaPriceType", false);
                // Start, End and Expiry are read from keys ending in "Date", not from keys
                // matching their field names.
                _Start = SettingsManager.GetValueAsBoolean("XlaStartDate", false);
                _End = SettingsManager.GetValueAsBoolean("XlaEndDate", false);
                _Expiry = SettingsManager.GetValueAsBoolean("XlaExpiryDate", false);
                _Source = SettingsManager.GetValueAsBoolean("XlaSource", false);
                _QualityStatus = SettingsManager.GetValueAsBoolean("XlaQualityStatus", false);
                _StatusInfo = SettingsManager.GetValueAsBoolean("XlaStatusInfo", false);
                _PlausibleInfo = SettingsManager.GetValueAsBoolean("XlaPlausibleInfo", false);
                _FailedInfo = SettingsManager.GetValueAsBoolean("XlaFailedInfo", false);
                _Approved = SettingsManager.GetValueAsBoolean("XlaApproved", false);
                _Category = SettingsManager.GetValueAsBoolean("XlaCategory", false);
                _Code = SettingsManager.GetValueAsBoolean("XlaCode", false);
                _Compliance = SettingsManager.GetValueAsBoolean("XlaCompliance", false);
                _Description = SettingsManager.GetValueAsBoolean("XlaDescription", false);
                _Locked = SettingsManager.GetValueAsBoolean("XlaLocked", false);
                _Profile = SettingsManager.GetValueAsBoolean("XlaProfile", false);
                _Status = SettingsManager.GetValueAsBoolean("XlaStatus", false);
                // The key is spelled "XlaTimestamp" with a lower-case s, unlike the TimeStamp
                // property. The key string must stay as written to match the stored entry.
                _TimeStamp = SettingsManager.GetValueAsBoolean("XlaTimestamp", false);
                _Units = SettingsManager.GetValueAsBoolean("XlaUnits", false);
                _Uri = SettingsManager.GetValueAsBoolean("XlaUri", false);
                _Version = SettingsManager.GetValueAsBoolean("XlaVersion", false);
                _Currency = SettingsManager.GetValueAsBoolean("XlaCurrency", false);
                // The data-status visibility and colour keys use a "DataStatus" prefix instead of
                // the "Xla" prefix used for the column keys.
                _ShowUnchecked = SettingsManager.GetValueAsBoolean("DataStatusUncheckedVisible", false);
                _ShowValid = SettingsManager.GetValueAsBoolean("DataStatusValidVisible", false);
                _ShowPlausible = SettingsManager.GetValueAsBoolean("DataStatusPlausibleVisible", false);
                _ShowFailed = SettingsManager.GetValueAsBoolean("DataStatusFailedVisible", false);
                // The colours are read as plain integers with 0 passed as the second argument.
                // This class does not interpret the number; it hands it back unchanged through the
                // colour properties.
                _UncheckedColor = SettingsManager.GetValueAsInteger("DataStatusUncheckedColor", 0);
                _ValidColor = SettingsManager.GetValueAsInteger("DataStatusValidColor", 0);
                _PlausibleColor = SettingsManager.GetValueAsInteger("DataStatusPlausibleColor", 0);
                _FailedColor = SettingsManager.GetValueAsInteger("DataStatusFailedColor", 0);
                // The save-dialog option is read from "XlaShowSave", not from a key named after
                // the property.
                _ShowSaveDialog = SettingsManager.GetValueAsBoolean("XlaShowSave", false);
                // This key has no "Xla" prefix, unlike the other add-in options above.
                _ShowDisconnectWarning = SettingsManager.GetValueAsBoolean("ShowDisconnectWarning", false);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so callers of Initialize cannot tell that
                // the load failed. They go on with whatever mix of loaded and unloaded values the
                // try block left.
                Logger.Add(LoggingLevel.Critical, ex, ResModule.LoadResString(149,
                    "initializing user settings for the application"));
            }
        }

        #endregion
    }
}
