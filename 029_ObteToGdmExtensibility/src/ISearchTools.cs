using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// Search tools interface. The Sel properties hold the outcome of the last search dialog (URIs,
    /// models, groups, templates, criteria and page), so read them after a Show method returns. The
    /// overloads differ only in how much is preset: kind, searchBy, origin and options. ResetSearch
    /// clears the search state between uses.
    /// </summary>
    public interface ISearchTools : IToolsBase
    {
        /// <summary>   (Extension) Gets or sets the selected URIs. </summary>
        /// <value> The selected URIs. </value>
        StringCollection SelUris { get; set; }

        /// <summary>   (Extension) Gets or sets the selected models. </summary>
        /// <value> The selected models. </value>
        ModelInfos SelModels { get; set; }

        /// <summary>   (Extension) Gets or sets the selected groups. </summary>
        /// <value> The selected groups. </value>
        GroupInfos SelGroups { get; set; }

        /// <summary>   (Extension) Gets or sets the selected templates. </summary>
        /// <value> The selected templates. </value>
        TemplateInfos SelTemplates { get; set; }

        /// <summary>   (Extension) Gets or sets the selected criteria. </summary>
        /// <value> The sel criteria. </value>
        SearchCriteria SelCriteria { get; set; }

        /// <summary>   (Extension) Gets or sets the selected page information. </summary>
        /// <value> Information describing the selected page. </value>
        SearchResultPageInfo SelPageInfo { get; set; }

        /// <summary>   (Extension) Shows the search templates. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchTemplates(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search templates. </summary>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchTemplates(SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search templates. </summary>
        /// <param name="searchBy"> The search by. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchTemplates(SearchKind searchBy, SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search groups. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchGroups(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search groups. </summary>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchGroups(SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search groups. </summary>
        /// <param name="searchBy"> The search by. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchGroups(SearchKind searchBy, SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search models. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchModels(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search models. </summary>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchModels(SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search models. </summary>
        /// <param name="searchBy"> The search by. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearchModels(SearchKind searchBy, SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the edit criteria. </summary>
        /// <param name="criteria"> The criteria. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowEditCriteria(SearchCriteria criteria, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the edit criteria. </summary>
        /// <param name="criteria"> The criteria. </param>
        /// <param name="searchBy"> The search by. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowEditCriteria(SearchCriteria criteria, SearchKind searchBy, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the edit criteria. </summary>
        /// <param name="criteria"> The criteria. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowEditCriteria(SearchCriteria criteria, SearchOption options, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the edit criteria. </summary>
        /// <param name="criteria"> The criteria. </param>
        /// <param name="searchBy"> The search by. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowEditCriteria(SearchCriteria criteria, SearchKind searchBy, SearchOption options, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the search. </summary>
        /// <param name="criteria"> The criteria. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearch(SearchCriteria criteria, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search. </summary>
        /// <param name="kind">     The kind. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearch(SearchKind kind, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search. </summary>
        /// <param name="kind">     The kind. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearch(SearchKind kind, SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search. </summary>
        /// <param name="criteria"> The criteria. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearch(SearchCriteria criteria, SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search. </summary>
        /// <param name="kind">     The kind. </param>
        /// <param name="searchBy"> The search by. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearch(SearchKind kind, SearchKind searchBy, SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the search. </summary>
        /// <param name="kind">     The kind. </param>
        /// <param name="searchBy"> The search by. </param>
        /// <param name="origin">   The origin. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSearch(SearchKind kind, SearchKind searchBy, OriginKind origin, SearchOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Resets the search. </summary>
        void ResetSearch();
    }
}
