using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility
{
	/// <summary>
	/// Why a URI was left out when items were added to a chart, workspace or browser.
	/// </summary>
	public enum SkippedReason
	{
		AccessDenied,
		BaseType,
		Data,
		DatePickerNotApplicable,
		Denied,
		DuplicateModel,
		Existing,
		IncorrectUriPolicy,
		Invalid,
		ModelReadAccess,
		NoPermission,
		NoValidDataFound,
		Rights,
		Security,
		Unreferenced,
		UnsupportedModel,
		UnsupportedURI
	}

	public delegate void OnSkippedUrisEventHandler(object sender, SkippedUrisEventArgs e);

	/// <summary>
	/// The URIs skipped by an add, each with its reason; Notify asks the receiver to report them,
	/// Succeeded tells whether anything was added.
	/// </summary>
	public class SkippedUrisEventArgs : HandleableEventArgs
	{
		private readonly List<KeyValuePair<SkippedReason, string>> _Uris;

		public bool Notify { get; }
		public bool Succeeded { get; }

		public IEnumerable<KeyValuePair<SkippedReason, string>> Uris => _Uris;

		public SkippedUrisEventArgs(IEnumerable<KeyValuePair<SkippedReason, string>> uris, bool notify, bool succeeded)
		{
			_Uris = uris?.ToList() ?? new List<KeyValuePair<SkippedReason, string>>();
			Notify = notify;
			Succeeded = succeeded;
		}

		public static KeyValuePair<SkippedReason, string> NewKeyValue(SkippedReason reason, string uri)
		{
			return new KeyValuePair<SkippedReason, string>(reason, uri);
		}

		public bool HasUris(SkippedReason reason)
		{
			return _Uris.Any(kv => kv.Key == reason);
		}

		public string[] GetUris(SkippedReason reason)
		{
			return _Uris.Where(kv => kv.Key == reason).Select(kv => kv.Value).ToArray();
		}
	}

	public delegate void SearchResultEventHandler(object sender, SearchResultEventArgs e);

	/// <summary>
	/// A page of search results: the navigator over the pages, the page's data and whether it
	/// starts a new search (IsNew) or moves within the current one.
	/// </summary>
	public class SearchResultEventArgs : HandleableEventArgs
	{
		public SearchResultNavigator Navigator { get; }
		public object Data { get; }
		public bool IsNew { get; }
		public bool HasData => Data != null;

		public SearchResultEventArgs(SearchResultNavigator navigator, bool isNew)
			: this(navigator, null, isNew)
		{
		}
		public SearchResultEventArgs(SearchResultNavigator navigator, object data)
			: this(navigator, data, false)
		{
		}
		public SearchResultEventArgs(SearchResultNavigator navigator, object data, bool isNew)
		{
			Navigator = navigator;
			Data = data;
			IsNew = isNew;
		}
	}
}
