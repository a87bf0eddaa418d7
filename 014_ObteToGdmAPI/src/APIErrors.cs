/*
 * Defines the error numbers the API uses to report failures, each paired through a
 * DescriptionAttribute with its message text, plus a flags enum of connection states and three
 * event delegate types for connection, connection-status and discard notifications. APIErrors is
 * an int enum, so any int can be cast to it without a check, and Enum.IsDefined tells whether a
 * received number has a name here. Members are not in numeric order, and many numbers carry two or
 * three names. A code must therefore be looked up by its value, not by its place in the list.
 */
namespace ObteTo.Gdm.API
{
	using System;
	using System.ComponentModel;
	using System.Web.Services;
	using System.Web.Services.Protocols;
	using ObteTo.Gdm.OpenID;
	
	/// <summary>
	/// Indicates the error code.
	/// </summary>
	[System.Runtime.InteropServices.Guid("62F6A467-38D2-42a3-8245-66F3C8B3B95E")]
	[Serializable]	
	public enum APIErrors
	{
        // 0 for unknown
        [Description("There was an unknown error performing the current operation.")]
		UNKNOWN = 0,

		// 1-100 for generic errors
        [Description("There was an error performing the current operation.")]
		GENERIC_FAILURE = 1,
        [Description("There was an exception performing the current operation.")]
		GENERIC_EXCEPTION = 2,
        [Description("The current operation is not supported.")]
		UNSUPPORTED_OPERATION = 3,

		// 300-309 generic errors
        [Description("Id not set or null.")]
		NULL_ID = 301,
        [Description("There was a constraint violation performing the current operation.")]
		CONSTRAINT_VIOLATION = 302,
        [Description("Entity not set or null.")]
		NULL_ENTITY = 303,
        [Description("The criteria did not yield any results.")]
		NOT_FOUND_CRITERIA = 304,
        [Description("Id not found.")]
		NOT_FOUND_ID = 305,
        [Description("Cannot add to JMS queue. Payload is not String, Byte[] or Serializable")]
		INVALID_PAYLOAD = 306,
        [Description("Unable to type-cast.")]
		UNKNOWN_CLASS = 307,
        [Description("Cannot read from JMS queue. Message is not String, Byte[] or Serializable")]
		UNKNOWN_MESSAGE_TYPE = 308,
        [Description("There was a database exception performing the current operation.")]
		DATABASE_EXCEPTION = 309,
        /// <summary>
        /// The run continues to 320: 310 is a credentials failure, and 311 to 320 each stand for
        /// one directory login outcome, from user not found to a general LDAP error.
        /// </summary>
        [Description("Insufficient user credentials.")]
		INSUFFICIENT_CREDENTIALS = 310,
        [Description("User cannot be found.")]
		LDAP_USER_NOT_FOUND = 311,
        [Description("User credentials is invalid.")]
		LDAP_INVALID_CREDENTIALS = 312,
        [Description("User not permitted to logon at this time.")]
		LDAP_DENIED_LOGIN_CURR_TIME = 313,
        [Description("User not permitted to logon from this workstation.")]
		LDAP_DENIED_LOGIN_CURR_PC = 314,
        [Description("Password has expired.")]
		LDAP_PASSWORD_EXPIRED = 315,
        [Description("User account is disabled.")]
		LDAP_ACCOUNT_DISABLED = 316,
        [Description("User account has expired.")]
		LDAP_ACCOUNT_EXPIRED = 317,
        [Description("User must reset password.")]
		LDAP_RESET_PASSWORD = 318,
        [Description("User account is locked.")]
		LDAP_ACCOUNT_LOCKED = 319,
        [Description("There was an error accessing Active Directory Services (LDAP).")]
		LDAP_ERROR = 320,
        /// <summary>
        /// 1200 to 1203 are the license refusals, one value each with no shared numbers, so a
        /// receiver can tell them apart by number alone.
        /// </summary>
        [Description("The license for the server has expired.")]
        LICENSE_EXPIRED = 1200,
        [Description("The server you are trying to access has reached the maximum number of licensed connections.")]
        LICENSE_MAX_CONNECTIONS = 1201,
        [Description("The server you are trying to connect does not have a license for this product.")]
        LICENSE_PRODUCT_ACCESS = 1202,
        [Description("The server you are trying to connect does not have a license to perform this operation.")]
		LICENSE_USER_ACCESS = 1203,
        /// <summary>
        /// 20001 lies outside every other range here, and only AUTHENTICATION_FAILED (90304) is a
        /// larger positive value.
        /// </summary>
        [Description("Unknown subscriber.")]
        UNKNOWN_SUBSCRIBER = 20001,
        
        /// <summary>
        /// This block reuses the numbers of the access-denied block below, and 1301 is also
        /// DENIED_ADMIN_UPDATE and NO_DATA_CONTENT. An enum value has no identity beyond its
        /// number, so (APIErrors)1301 equals all three names. A switch cannot list two of them as
        /// separate cases, because C# rejects duplicate case constants, and Enum.ToString may
        /// return any of them.
        /// </summary>
        [Description("Access denied. Cannot modify Administrators.")]
		ADMIN_RESOURCEGROUP_UPDATE = 1301,
		[Description("Access denied. Cannot delete Administrators.")]
		ADMIN_RESOURCEGROUP_DELETE = 1302,
		/// <summary>
		/// 1304 is shared with DENIED_USER_DELETE and NO_DATA_SUPPLIER, and their texts differ from
		/// this one, so a lookup that goes from number to name and then to the DescriptionAttribute
		/// may show any of the three messages.
		/// </summary>
		[Description("The Windows user does not exist.")]
		MISSING_ADMIN_USER  = 1304,
		/// <summary>
		/// Same number as DUPLICATE_USER and NO_DATA_PACKAGE_ID; 1306 just below likewise matches
		/// DUPLICATE_WORKGROUP_USER and DUPLICATE_SETCODE.
		/// </summary>
		[Description("Access denied. Cannot modify Administrators.")]
		ADMIN_WORKGROUP_UPDATE = 1305,
		[Description("Access denied. Cannot delete Administrators.")]
		ADMIN_WORKGROUP_DELETE = 1306,
		/// <summary>
		/// 1308 also names DENIED_WORKGROUP_UPDATE and NO_DATASOURCE_SET. The text here matches
		/// DENIED_USER_DELETE, which is 1304, so equal messages do not imply equal numbers.
		/// </summary>
		[Description("Access denied. Cannot delete the logged in user.")]
		USER_DELETE = 1308,
		
		// security errors means that logged on user does not have right privileges
        [Description("Access denied. User does not have privileges to perform the current operation.")]
		ACCESS_ERROR = 1300,   
        /// <summary>
        /// Name and text match ADMIN_RESOURCEGROUP_UPDATE above at 1301, and the delete pair
        /// matches at 1302, so comparing a code against either name gives the same result.
        /// </summary>
        [Description("Access denied. Cannot modify Administrators.")]
		DENIED_ADMIN_UPDATE = 1301,
		[Description("Access denied. Cannot delete Administrators.")]
		DENIED_ADMIN_DELETE = 1302,
        [Description("Access denied. Cannot delete the logged in user.")]
		DENIED_USER_DELETE = 1304,
        [Description("User already exists.")]
		DUPLICATE_USER = 1305,
        [Description("The workgroup/user mapping already exists.")]
		DUPLICATE_WORKGROUP_USER = 1306,
        /// <summary>
        /// 1307 is also DUPLICATE_PACKAGECODE; the mapping codes 1306 and 1307 differ only in which
        /// side of the mapping is named first.
        /// </summary>
        [Description("The user/workgroup mapping already exists.")]
		DUPLICATE_USER_WORKGROUP = 1307,
        [Description("Access denied. Cannot modify workgroup name.")]
		DENIED_WORKGROUP_UPDATE = 1308,
        /// <summary>
        /// 1309 is also DATASETPACKAGE_NOT_FOUND, and 1310 just below is also
        /// INVALID_MODEL_PROPERTY_VALUE, so the security codes overlap the data package and model
        /// codes.
        /// </summary>
        [Description("Password does match.")]
		OLD_PASSWORD_MISMATCH = 1309,
        [Description("User does not have privileges to reset password.")]
		DENIED_RESET_PASSWORD	 = 1310,
        [Description("User does not have privileges to change statuses.")]
		DENIED_STATUSES  = 1311,
        [Description("The Windows user does not exist.")]
		MISSING_WINDOWS_USER      = 1312,
        [Description("Unable to authenticate windows token.")]
		WINDOWS_AUTHENTICATE_ERROR     = 1313,
		/// <summary>
		/// Although it begins with the same digits, 13032 is a separate value from RULES_NOT_SET
		/// (1303) and from the 13006 to 13008 login codes.
		/// </summary>
		[Description("Administrators policy group not found.")]
		MISSING_ADMIN_RESOURCEGROUP = 13032,		
		/// <summary>
		/// This is the only negative server code; the client-side codes at the end are negative too. Anything
		/// that treats the error number as unsigned, or checks that it is greater than zero, must
		/// allow for it.
		/// </summary>
		[Description("Cannot insert duplicate key in object.")]
		DUPLICATE_KEY = -565,
        /// <summary>
        /// The 5xx codes from here cover uris, models, templates, properties and versions. They are
        /// listed out of order, for example 515 before 514 and 518 again after 532, and the block
        /// after the curve builder codes fills several of the gaps.
        /// </summary>
        [Description("The specified uri is invalid.")]
		INVALID_URI = 501,
        [Description("No data available for the specified uri.")]
		NO_DATA = 504,
        [Description("Criteria is not set or null.")]
		EMPTY_CRITERIA = 505,
        [Description("Profile not found.")]
		PROFILE_NOT_FOUND = 507,
        [Description("Version not found.")]
		VERSION_NOT_FOUND = 509,
        [Description("Model id not specified.")]
		NO_MODEL = 510,		
		[Description("Version already exists.")]
		VERSION_FOUND = 512,
		/// <summary>
		/// 515 is also NO_SEQUENCE, declared near the end of the enum.
		/// </summary>
		[Description("Access denied. The system type is reserved.")]
		DENIED_SYSTEM_TYPE = 515,	
		[Description("Collection property cannot be nested.")]
		NO_COLLECTION_PROPERTY = 514,
		[Description("The template table already exists.")]
		TABLE_EXISTS = 516,
		/// <summary>
		/// 517 is also DUPLICATE_PROPERTY_TYPE_CHANGE. The 518 just below also names
		/// INVALID_PROPERTY_DATATYPE and COLLECTION_PROPERTY_TIMESERIES, which puts three different
		/// messages on one number.
		/// </summary>
		[Description("Th template property already exists.")]
		DUPLICATE_PROPERTY = 517,
		[Description("Template property type cannot be changed.")]
		PROPERTY_DATATYPE_CHANGE = 518,
		[Description("The template code cannot be changed.")]
		TEMPLATE_CODE_CHANGED = 519,
		[Description("Invalid property name as database column/identifier.")]
		INVALID_IDENTIER = 520,
		[Description("Property by the specified name does not exist.")]
		NO_MODEL_PROPERTY = 522,
		[Description("Property name not specified in the uri.")]
		MISSING_PROPERTY = 523,
		[Description("No unique results found for the identity type.")]
		MULTIPLE_IDENTITY_TYPE = 525,	
		[Description("Template code is too long as database column/identifier.")]
		TEMPLATE_CODE_LENGTH_EXCEEDED = 526,
		[Description("Template code with collection property name is too long as database column/identifier.")]
		TEMPLATE_COLLECTION_LENGTH_EXCEEDED = 527,
		[Description("Identities must be unique for the identity type.")]
		IDENTITY_TYPE_ISUNIQUE = 528,
        [Description("Default version not found.")]
		DEFAULT_VERSION_NOT_FOUND = 530,
        [Description("Range uri is invalid.")]
		INVALID_RANGE = 531,
        /// <summary>
        /// 532 is declared twice in a row, here and for TABLE_DOESNOT_EXISTS, so a caller cannot
        /// tell an unreadable uri from a missing table by the number.
        /// </summary>
        [Description("Cannot read data for the uri.")]
		CANNOT_READ = 532,
        [Description("Table does not exist.")]
		TABLE_DOESNOT_EXISTS = 532,
		[Description("The propery type is invalid.")]
		INVALID_PROPERTY_DATATYPE = 518,
		[Description("Collection property members cannot be of type accessor")]
		COLLECTION_PROPERTY_TIMESERIES = 518,
		/// <summary>
		/// Although it is listed with the 5xx model codes, this is 1310, the same value as
		/// DENIED_RESET_PASSWORD.
		/// </summary>
		[Description("Invalid model property value")]
		INVALID_MODEL_PROPERTY_VALUE = 1310,
		[Description("Identity type is already associated.")]
		IDENTITY_EXIST = 533,
		[Description("No model found for the uri.")]
		MODEL_NOT_FOUND = 534,
		[Description("Model code not set or null.")]
		NO_DATASOURCE_CODE = 535,
		[Description("No Unit found for the specified code.")]
		UNIT_NOT_FOUND = 536,
		[Description("Changes to dated-copy is not allowed.")]
		DATEDCOPY_UPDATE_NOTALLOWED = 537,
		[Description("No parent group found.")]
		NO_PARENT_GROUP = 538,
		[Description("Not a dynamic group.")]
		NOT_DYNAMIC_GROUP = 539,
		[Description("Cannot delete. Template is associated to models.")]
		HAS_ASSOCIATED_TEMPLATES = 540,
		[Description("Model template not found.")]
		MISSING_MODEL_TEMPLATE = 541,
		[Description("Model type does not match the template type.")]
		MODEL_TYPE_MISMATCH = 542,
		[Description("Cannot modify. Template property is associated to models.")]
		TEMPLATE_PROFILE_ASSOCIATED = 543,
		[Description("Template view should have at least one property defined.")]
		NO_VIEW_PROPERTIES = 544,
		[Description("Collection properties are not allowed under template views.")]
		NO_COLLECTION_PROPERTY_INVIEW = 545,
		[Description("Cannot delete all properties.")]
		CANNOT_DELETE_ALL_PROPERTIES = 546,
		[Description("Invalid template code. Template code can be only [a-zA-Z0-9_$#]")]
		INVALID_TEMPLATE_CODE = 547,
        [Description("Invalid path or path not found.")]
		INVALID_PATH = 548,
		[Description("Cannot copy version. The destination profile type is different from the source profile type.")]
		CANNOT_COPY_VERSION = 550,
		[Description("Invalid search criteria.")]
		INVALID_SEARCH_CRITERIA = 551,
		[Description("Invalid base type.")]
		INVALID_BASE_TYPE = 552,
		/// <summary>
		/// 14008 sits among the 55x template codes but belongs to no range here; no other name uses
		/// it, so it can be matched by number.
		/// </summary>
		[Description("There was data truncation error while committing to the database.")]
		DATA_TRUNCATION = 14008,
		[Description("Model cannot be created from abstract template.")]
		ABSTRACT_TEMPLATE = 553,
		[Description("View property type cannot be changed.")]
		TEMPLATE_VIEW_PROPERTYTYPE_MISMATCH = 554,
		[Description("View property already exists.")]
		TEMPLATE_VIEW_PROPERTY_DUPLICATE = 555,
		[Description("Template property already exists.")]		
		TEMPLATE_PROPERTY_DUPLICATE = 556,
		[Description("Cannot modify template property that is associaed with models.")]
		TEMPLATE_PROFILE_ASSOCIATED_INHIERARCHY = 557,
		[Description("Property type cannot be changed")]
		DUPLICATE_PROPERTY_TYPE_CHANGE = 517,
		[Description("Collection property already exists.")]
		DUPLICATE_PROPERTY_COLLECTION = 558,
		[Description("Template code already exists.")]
		DUPLICATE_TEMPLATE = 559,
		[Description("View code already exists.")]
		DUPLICATE_TEMPLATE_VIEW = 560,
		[Description("Model must be associated to a template.")]
		TEMPLATE_NOT_ASSOCIATED = 561,
		[Description("Group identity already exists.")]
		GROUP_IDENTITY_EXIST = 562,
		[Description("Invalid holiday calendar code.")]
		INVALID_HOLIDAY_CALENDAR_CODE = 563,
		[Description("Template associated to the model does not exist.")]
		TEMPLATE_MISSING = 564,
		/// <summary>
		/// 565 and DUPLICATE_KEY (-565) differ only in sign, so code that takes the absolute value
		/// of an error number would confuse a duplicate database key with a duplicate model.
		/// </summary>
		[Description("Model already exists with the same category and code.")]			
		DUPLICATE_MODEL = 565,
		/// <summary>
		/// 566 is also TEMPLATE_ASSOCIATED near the end, with nearly the same text, while
		/// HAS_ASSOCIATED_TEMPLATES (540) carries this exact message under another number.
		/// </summary>
		[Description("Cannot delete. Template is associated to models.")]
		MODELS_ASSOCIATED = 566,
		[Description("Template property cannot be found.")]
		PROPERTY_MISSING = 567,
		[Description("Colum already exist.")]
		COLUMN_EXISTS = 568,
		/// <summary>
		/// DUPLICATE_COLUMN and MISSING_COLUMN both use 569, so a column that already exists and
		/// one that is absent report the same number.
		/// </summary>
		[Description("Duplicate column.")]
		DUPLICATE_COLUMN = 569,
		[Description("Column cannot be found.")]
		MISSING_COLUMN = 569,
		[Description("Formula cannot be found for version.")]		
		MISSING_FORMULA = 570,
		[Description("Cannot modify structure. It is associated with models.")]
		STRUCTURE_SERIES_MODIFIED = 571,
		/// <summary>
		/// 700 to 720 form the curve, tenor, formula and matrix range. 708 to 715 are each declared
		/// twice, as the curve codes here and as the formula and matrix codes further down. As a
		/// result, 708 alone is CURVE_VERSION_NOT_FOUND, AGGCURVE_HOUR_NOT_FOUND and
		/// NO_AGGCURVE_HOUR.
		/// </summary>
		[Description("Tenor not found.")]
		TENOR_NOT_FOUND = 700,
		[Description("Tenor version not found.")]
		TENOR_VERSION_NOT_FOUND = 701,
		[Description("Id is not set or null.")]
		ID_NOT_FOUND = 702,
		[Description("Curve date not found.")]
		CURVEDATE_NOT_FOUND = 703,
		[Description("Curve not found.")]
		CURVE_NOT_FOUND = 704,
		[Description("Curve id is not set or null.")]
		CURVEID_REQUIRED = 705,
		[Description("Invalid curve date.")]
		INVALID_CURVEDATE = 706,
		[Description("Curve date is locked.")]
		CURVE_LOCKED = 707,
        [Description("Curve version not found.")]
		CURVE_VERSION_NOT_FOUND = 708,
		[Description("Curve status cannot be modified for failed curve.")]
		CURVE_FAILED = 709,
		[Description("Rollover calendar not set or null.")]
		CURVE_ROLLOVER_EMPTY = 710,
        [Description("Error while populating curve daycount.")]
		CURVE_DATA_CONVERSION = 711,
		[Description("Invalid rollover calendar.")]
		CURVE_ROLLOVER_INVALID = 712,
		[Description("Invalid absolute period code.")]
		ABSOLUTE_PERIODCODE_INVALID = 713, 
		[Description("Invalid relative period code.")]
		RELATIVE_PERIODCODE_INVALID = 714,
		[Description("Invalid range uri.")]
		RANGE_INVALID = 715,
		/// <summary>
		/// 1102 to 1105 overlap the resource lookups further down: 1102 is also NO_PROFILE, 1103
		/// NO_CURVE_VERSION, 1104 NO_TENOR_VERSION and 1105 NO_TENOR.
		/// </summary>
		[Description("Invalid resource name.")]
		INVALID_RESOURCE_NAME = 1102,
		[Description("Invalid data type.")]
		DATATYPE_MISMATCH = 1103,
		[Description("Template not found.")]
		TEMPLATE_NOT_FOUND = 1104,
		[Description("Group not found.")]
		GROUP_NOT_FOUND = 1105,
		/// <summary>
		/// From here to 1309, the data package codes reuse the values of the security block above
		/// one for one, except 1303, which only RULES_NOT_SET holds.
		/// </summary>
		[Description("Data content id is not set or null.")]  		
        NO_DATA_CONTENT = 1301,
    	[Description("Update rejected.")]
        UPDATE_REJECTED = 1302,
       [Description("Rules not defined for holiday calendar.")]
        RULES_NOT_SET = 1303,
		[Description("Data supplier id is not set or null.")]
		NO_DATA_SUPPLIER = 1304,
		[Description("Data package id is not set or null.")]
		NO_DATA_PACKAGE_ID = 1305,
		[Description("Dataset code alread exists.")]
		DUPLICATE_SETCODE = 1306,
		[Description("Data package code already exists.")]
		DUPLICATE_PACKAGECODE = 1307,
		[Description("Data source not set or null.")]
		NO_DATASOURCE_SET = 1308,
		[Description("Dataset package not found.")]
		DATASETPACKAGE_NOT_FOUND = 1309,
		/// <summary>
		/// Same value and text as NO_AGGCURVE_HOUR below, and the same value as
		/// CURVE_VERSION_NOT_FOUND.
		/// </summary>
		[Description("Aggregated curve version not found for the hour.")]
		AGGCURVE_HOUR_NOT_FOUND = 708,
		/// <summary>
		/// Of 1100 to 1107, only 1100, 1101, 1106 and 1107 belong to a single name; 1102 to 1105
		/// are shared with the resource and template codes above.
		/// </summary>
		[Description("Data cannot be found for the resource.")]
		NO_DATA_FOR_RESOURCE = 1100,
		[Description("Version cannot be found under the profile.")]
		NO_VERSION = 1101,
		[Description("Profile cannot be found under the model.")]
		NO_PROFILE = 1102,
		[Description("Version cannot be found under the curve.")]
		NO_CURVE_VERSION = 1103,
		[Description("Version cannot be found under the tenor.")]
		NO_TENOR_VERSION = 1104,
		[Description("Tenor cannot be found under the curve.")]
		NO_TENOR = 1105,
		[Description("Curve date cannot be found under the curve")]
		NO_CURVEDATE = 1106,		
		[Description("No data is available for the model.")]
		NO_MODEL_DATA = 1107,
		[Description("Aggregated curve version not found for the hour.")]
		NO_AGGCURVE_HOUR = 708,
		/// <summary>
		/// 709 to 715 here repeat the numbers of CURVE_FAILED through RANGE_INVALID above, while
		/// 716 to 720 are unique.
		/// </summary>
		[Description("Cannot convert curve to series.")]
		CURVE_SERIES_ERROR = 709,
		[Description("Error executing the formula.")]
		ERROR_EXECUTING_FUNCTION= 710,
		[Description("No data is available for the formula.")]
		NO_FORMULA_DATA = 711, 
		[Description("Error while rescaling.")]
		RESCALE_ERROR= 712,
		[Description("Cannot apply conversion.")]
		CONVERSION_ERROR = 713,
		[Description("Cannot modify the column.")]
		COLUMN_RENAME_ERROR = 714,
		[Description("Version cannot be found under the matrix.")]
		NO_MATRIX_VERSION = 715,
		/// <summary>
		/// The pairs 715/716 and 717/718 carry identical messages under different numbers, the
		/// reverse of the shared-number cases, so matching on message text would merge them.
		/// </summary>
		[Description("Version cannot be found under the matrix.")]
		MATRIX_VERSION_NOT_FOUND = 716,
		[Description("Matrix date cannot be found under the matrix.")]
		NO_MATRIXDATE = 717,
		[Description("Matrix date cannot be found under the matrix.")]
		MATRIXDATE_NOT_FOUND = 718,
		[Description("Matrices are not supported within formulas.")]
		MATRIXDATA_NOTSUPPORTED = 719,
		[Description("Data is locked and cannot be overwritten.")]
		DATA_LOCKED = 720,

		//GIQ
		[Description("Rule package is locked by another user.")]
		GIQ_RULE_PACKAGE_LOCKED = 800,

		//Common
		[Description("Resource not empty.")]
		RESOURCE_NOT_EMPTY = 801,

		//Workflow
		[Description("Workflow definition not found.")]
        GWF_MISSING_PROCESS = 1801,
        /// <summary>
        /// 1801 and 1802 carry the same message, so only the number tells these two failures apart.
        /// </summary>
        [Description("Workflow definition not found.")]
        GWF_MISSING_PROCESS_ID =  1802,
        [Description("Workflow instance not found.")]
        GWF_MISSING_INSTANCE_ID = 1803,
        [Description("Invalid workflow definition.")]
        GWF_INVALID_PROCESS_DEFINITION = 1804,
        [Description("Failed pre-execution validation.")]
        GWF_ACTION_VALIDATION_ERROR = 1805,
        [Description("Unknown JBPM engine.")]
        GWF_UNKNOWN_JBPM_VERSION = 1806,
        [Description("Resource not found for workflow.")]
        GWF_MISSING_RESOURCE =  1807,
        [Description("Deployment not found.")]
        GWF_MISSING_JARFILE= 1808,
        [Description("Failed to deploy workflow definition.")]
        GWF_FAILED_TO_DEPLOY = 1809,
        [Description("Failed to validate the workflow.")]
        GWF_VALIDATION_ERROR = 1810,
        [Description("Failed to initialize trigger.")]
        GWF_FAILED_TO_INITIALIZE = 1811,
        [Description("Invalid cron expression.")]
        GWF_INVALID_CRON_EXPRESSION = 1812,
        /// <summary>
        /// Shares 1812 with GWF_INVALID_CRON_EXPRESSION, so a bad cron expression and a bad timer
        /// arrive as the same code; the workflow numbers after it stay one apart up to 1817.
        /// </summary>
        [Description("Invalid timer.")]
        GWF_INVALID_TIMER = 1812,
        [Description("Failed to serialize.")]
        GWF_FAILED_TO_SERIALIZE = 1813,
        [Description("Failed to deserialize")]
        GWF_FAILED_TO_DESERIALIZE = 1814,
        [Description("Invalid password.")]
        GWF_INVALID_PASSWORD =1815,
        [Description("Cannot delete deployment.")]
        GWF_EXISTING_WORKFLOWS = 1816,
        [Description("Failed validating conditions.")]
        GWF_FAILED_TO_VALIDATE_CONDITIONS = 1817,

        //Global Curve Builder
		[Description("Rollover calendar is not set or null.")]
		GCB_NO_ROLLOVER_CAL = 8601,
		/// <summary>
		/// The curve builder codes run from 8601 to 8611 without gaps or shared values.
		/// </summary>
		[Description("Holiday calendar not set or null.")]
		GCB_NO_HOLIDAY_CAL = 8602,
		[Description("Invalid rollover calendar.")]
		GCB_INVALID_ROLLOVER_CAL = 8603,
		[Description("Invalid holiday calendar.")]
		GCB_INVALID_HOLIDAY_CAL = 8604,
		[Description("Primary vendor not set or null.")]
		GCB_NO_PRIMARY_VENDOR = 8605,
		[Description("Primary product not set or null.")]
		GCB_NO_PRIMARY_PRODUCT = 8606,
		[Description("Profile name not set or null.")]
		GCB_NO_PROFILE_NAME = 8607,
		[Description("Curve definition not found.")]
		GCB_NO_DEFINITION = 8608,
		[Description("Forward contract view does not exist.")]
		GCB_NO_FWD_CONTRACT = 8609,
		[Description("Curve view does not exist.")]
		GCB_NO_CURVE = 8610,
		[Description("Tenor already exists.")]
		GCB_TENOR_EXISTS = 8611,

		/// <summary>
		/// These fill numbers left open in the 5xx run above (502, 503, 506, 508, 511, 513, 521,
		/// 529). NO_SEQUENCE, TEMPLATE_ASSOCIATED and ACCESS_LOCKED reuse 515, 566 and 800, the
		/// last being GIQ_RULE_PACKAGE_LOCKED.
		/// </summary>
		[Description("No data source found.")]
		NO_DATASOURCE = 502,
		[Description("No users found.")]
		NO_USERS = 503,
		[Description("No groups found for group list.")]
		NO_GROUPS_FOR_LIST = 506,
		[Description("Profile is not set or null.")]
		NULL_PROFILE_TYPE = 508,
		[Description("No data resources found.")]
		NO_DATA_RESOURCES = 511,
		[Description("Invalid configuration model.")]
		INVALID_CONFIG_MODEL = 513,
		[Description("No database sequence found.")]
		NO_SEQUENCE = 515,
		[Description("Template not found.")]
		NO_TEMPLATE = 521,
		[Description("Multiple versions found.")]
		MULTIPLE_VERSIONS = 529,
		[Description("Cannot delete. Template associated to models.")]
		TEMPLATE_ASSOCIATED = 566,
		[Description("Access to the resource is locked.")]
		ACCESS_LOCKED = 800,
		/// <summary>
		/// The 12xxx and 13006 to 13008 codes are transport and login conditions, numbered apart
		/// from the server ranges. 404, 401 and 407 match the HTTP status codes.
		/// </summary>
		[Description("Http page not found.")]
		HTTP_PAGE_NOT_FOUND = 404,
		[Description("The server requires authentication.")]
		InternetAuthenticationRequired = 401,
		[Description("The proxy server requires authentication.")]
		InternetProxyAuthenticationRequired = 407,
		/// <summary>
		/// 12001 to 12007 run without gaps and cover resolving, reaching and reading from the
		/// server, including a response with no XML root element (12006) and a Windows token
		/// failure (12007).
		/// </summary>
		[Description("Server not found.")]
		SERVER_NOT_FOUND = 12001,
		[Description("The operation has timed out.")]
		OPERATION_TIME_OUT = 12002,
		[Description("Service not found.")]
		SERVICE_NOT_FOUND = 12003,
		[Description("Request failed with empty response.")]
		REQUEST_FAILED_EMPTY_RESPONSE = 12004,
		[Description("Cannot resolve remote name.")]
		CANNOT_RESOLVE_REMOTE_NAME = 12005,
		[Description("Root element is missing.")]
		ROOT_ELEMENT_MISSING = 12006,
		[Description("Windows token error.")]
		WINDOWS_TOKEN_ERROR = 12007,
		/// <summary>
		/// 90304 is the largest positive value in the enum and sits apart from the 13006 to 13008
		/// login failures that follow.
		/// </summary>
		[Description("Authentication failed.")]
		AUTHENTICATION_FAILED = 90304,
		[Description("Invalid user or user does not exist.")]
		CANNOT_LOGIN_NO_USER = 13006,
		[Description("Invalid password.")]
		CANNOT_LOGIN_NO_PASSWORD = 13007,
		[Description("The request was aborted: The request was canceled.")]
		REQUEST_ABORTED_CANCELED = 13008,
		/// <summary>
		/// As negative numbers, these and DUPLICATE_KEY can be told apart from every positive code
		/// by sign alone. The HRESULTs below are negative too, though, so sign does not separate
		/// transport failures from COM failures.
		/// </summary>
		[Description("Error loading discovery document.")]
		ERROR_LOADING_DISCOVERY_DOCUMENT = -987651,
		[Description("Http Status Error.")]
		HTTP_ERROR = -987652,
		/// <summary>
		/// 1702 and 1707 are single-name values outside the other ranges.
		/// </summary>
		[Description("Restricted Operation")]
		RESTRICTED_OPERATION = 1702,
		[Description("Cannot import calendars.")]
		CANNOT_IMPORT_CALENDARS = 1707,
		/// <summary>
		/// COM HRESULTs, as GetErrorNo gives them for an exception that carries one.
		/// </summary>
		[Description("Invalid pointer.")]
		E_POINTER = unchecked((int)0x80004003),
		/// <summary>
		/// The unchecked cast is needed because hex literals such as 0x80004003 and 0x80070005
		/// exceed int.MaxValue. Reinterpreted as int they become -2147467261 and -2147024891, the
		/// values stored in the enum.
		/// </summary>
		[Description("Access denied.")]
		E_ACCESSDENIED = unchecked((int)0x80070005),
		/// <summary>
		/// 0x80004005 becomes -2147467259, two above E_POINTER, since the two differ only in their
		/// low bits (5 against 3).
		/// </summary>
		[Description("Unspecified failure.")]
		E_FAIL = unchecked((int)0x80004005)
	}

    /// <summary>
    /// Bit flags for a connection's state, so one value can hold several states at once, as in
    /// OnlineAndReady = Online | Ready = 0x4001.
    /// </summary>
    [Flags]
    [Serializable]   
    [System.Runtime.InteropServices.Guid("CA116D27-F80D-40C1-9D01-255FA863994B")]
    public enum ConnectionStatus
    {
        /// <summary>
        /// None, Offline and Disconnected are all 0, so they are one value and a status of 0 prints
        /// as one of these names. Because any value ANDed with 0 gives 0, HasFlag(Offline) is true
        /// for every status. Offline can only be detected by comparing the whole value to 0 or by
        /// finding the Online bit clear.
        /// </summary>
        None = 0x0,
        /// <summary>
        /// Offline state
        /// </summary>
        Offline = 0x0,
        /// <summary>
        /// Online state
        /// </summary>
        Online = 0x1,
        /// <summary>
        /// Busy state
        /// </summary>
        Busy = 0x2,
        /// <summary>
        /// Idle state
        /// </summary>
        Idle = 0x4,
        /// <summary>
        /// From Error to Ready each member takes the next bit, 0x8 up to 0x4000; no member uses the
        /// bits from 0x8000 to 0x20000000.
        /// </summary>
        Error = 0x8,
        Receiving = 0x10,
        Sending = 0x20,
        Alternate = 0x40,
        Retrying = 0x80,
        Aborting = 0x100,
        Connecting = 0x200,
        Disconnecting = 0x400,
        Executing = 0x800,
        Fetching = 0x1000,
        Reconnected = 0x2000,
        Ready = 0x4000,
        /// <summary>
        /// Connected and Disconnected are aliases with the same values as Online (1) and Offline
        /// (0), not extra bits.
        /// </summary>
        Connected = Online,
        Disconnected = Offline,
        /// <summary>
        /// A test such as (status &amp; OnlineAndReady) == OnlineAndReady needs both 0x1 and 0x4000
        /// set; either bit alone fails it.
        /// </summary>
        OnlineAndReady = Online | Ready,
        /// <summary>
        /// Timeout uses bit 30, the highest bit an int flag can take while staying positive.
        /// </summary>
        Timeout = 0x40000000,
        /// <summary>
        /// -1 has every bit set, so Unknown contains every flag, and a mask or HasFlag test for
        /// Online, Busy or any other member returns true on it. Unknown is recognised only by
        /// equality, checked before any bit test.
        /// </summary>
        Unknown = -1,
    }

	/// <summary>
	/// Represents connection event delegate.
	/// </summary>
	/// <remarks>None.</remarks>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void ConnectionEventHandler( System.Object sender, ObteTo.Gdm.API.ConnectionEventArgs e );

    /// <summary>
    /// ComVisible(false) keeps these delegate types hidden from COM, while the enums in this file
    /// carry Guid attributes that fix their COM identity.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void ConnectionStatusEventHandler(Object sender, ConnectionStatusEventArgs e);

	/// <summary>
	/// Represents discarding event delegate.
	/// </summary>
	/// <remarks>None.</remarks>
	[System.Runtime.InteropServices.ComVisible(false)]
	public delegate void DiscardEventHandler( System.Object sender, ObteTo.Gdm.API.DiscardEventArgs e );
	
}
