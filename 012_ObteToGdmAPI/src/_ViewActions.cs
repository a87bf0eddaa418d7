/*
 * Declares the interface COM callers use for read-side queries over a server connection. It has
 * the same connection, lifetime and error-state members as _TypeActions, plus login and logoff,
 * catalogue listings and index and expiry-date lookups keyed by range uri. It also offers paged
 * search and a single bulk write to models.
 */
using System;  
using System.ComponentModel;
using System.Web.Services;
using System.Xml.Serialization;


using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.DataLibrary;




namespace ObteTo.Gdm.API
{
    [Guid("233CA7B4-5099-418F-B951-69C9B69192A8")]
    [CLSCompliant(false)]
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface _ViewActions : IServerConnection, IException, IDisposable
	{
		ServerUri ServerUri { get; }
		
		bool Connected { get; }

		string LoginId { get; }
				
		string Version { get; }
		string TimeZone { get; }

		string BuildVersion { get; }
		DateTime BuildDate { get; }

		bool TestConnection();

		bool HasException { get; }
		void ClearException();

		ExceptionEventArgs Exception { get; }

		void Reset();

		void Abort();
		void Disconnect();
		void Connect(ServerUri serverUri);
		void Reconnect(ServerUri serverUri);		
		void CancelAsync(object userState);		
		
		void Dispose();

		new string ToString();
		new int GetHashCode();
		new bool Equals(object obj);

		/// <summary>
		/// Both take a bool async and return a bool; CancelAsync above accepts a userState object.
		/// </summary>
		bool LogoffUser(bool async);
		bool LoginUser(bool async);

		AccessTypes GetAllAccessTypes();

		StringCollection GetAllTimeZones();

		/// <summary>
		/// Returns NodeItems, whereas _TypeActions.GetAllCurrencyProviders returns a
		/// StringCollection of the same name.
		/// </summary>
		NodeItems GetAllCurrencyProviders();
		StringCollection GetAllPeriodCodes();

		NodeItems GetAllResources();

		StringCollection GetAllCategories();
				
		StringCollection GetAutoCompleteUris(string criteria);

		DateCollection GetIndexes(string rangeUri);
		DateCollection GetRolloverIndexes(string rangeUri);

		/// <summary>
		/// Same range uri as GetIndexes, but the result comes back as strings and takes an extra
		/// timeZone string.
		/// </summary>
		StringCollection GetIndexesAsStrings(string rangeUri, string timeZone);

		ViewPropertyTable GetRolloverExpiryDates(StringCollection uris, string rangeUri);
		NormeZas GetLastNValues(StringCollection uris, string rangeUri, int numOfValues);
		/// <summary>
		/// Takes one onDate and one rolloverCode. The ForOnDates variant below takes a
		/// DateCollection and a StringCollection instead, for several dates in one call.
		/// </summary>
		StringCollection GetAbsoluteOrRelativePeriodCodes(DateTime onDate, string rolloverCode, StringCollection periodCodes);

		StringCollection GetAbsoluteOrRelativePeriodCodesForOnDates(DateCollection onDates, StringCollection rolloverCodes, StringCollection periodCodes);

		DateCollection GetExpiryDates(DateTime onDate, string rolloverCode, StringCollection periodCodes);

		DateCollection GetExpiryDatesForOnDates(DateCollection onDates, StringCollection rolloverCodes, StringCollection periodCodes);

		/// <summary>
		/// Search and SearchUris take the same criteria, page and pageSize; SearchUris returns only
		/// a StringCollection of uris instead of a SearchResult.
		/// </summary>
		SearchResult Search(SearchCriteria criteria, int page, int pageSize);	
		StringCollection SearchUris(SearchCriteria criteria, int page, int pageSize);
		
		Groups GetSharedGroups(string loginId);
		ViewPropertyTable GetTemplatePropertiesTable(int templateId, StringCollection propertyNames);
	    /// <summary>
	    /// The one write in this interface: a bool result for a set of uris and NodeItems values.
	    /// </summary>
	    bool UpdateBulkModels(StringCollection uris, NodeItems values);
	}
}
