using System;

namespace ObteTo.Gdm
{
    /// <summary>
    /// Paging figures of a search result: page size, total size and pages, the page range shown
    /// and the time the search took.
    /// </summary>
    public interface ISearchResultPageInfo
    {
        int FromPage { get; set; }
        int ToPage { get; set; }
        int PageSize { get; set; }
        int TotalPages { get; set; }
        int TotalSize { get; set; }
        TimeSpan Time { get; set; }
    }
}
