namespace ObteTo.Gdm
{
    /// <summary>
    /// Moves through the pages of a search result (see <see cref="SearchResultNavigator"/>) and
    /// times the search.
    /// </summary>
    public interface ISearchResultNavigator
    {
        int CurrentPage { get; set; }
        string PageText { get; }
        bool HasPages { get; }
        bool IsAll { get; }
        bool IsRange { get; }
        bool IsFirst { get; }
        bool IsLast { get; }

        void MoveFirst();
        void MoveLast();
        void MoveNext();
        void MovePrevious();
        bool MoveTo(int page);
        bool SetAllPages();
        bool SetPage(string page);

        void StartTimer();
        void StopTimer();
        void ResumeTimer();
        void ResetTimer();

        void Reset();
        void ResetRange();
        void SetInfo(int pageSize);
        void SetInfo(int pageSize, int totalSize);
    }
}
