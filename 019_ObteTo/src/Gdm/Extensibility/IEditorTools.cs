using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>
    /// The last result of each editor dialog: the edited script, diff criteria, rich text and
    /// plain text, and the editor kind chosen. The editors manager and the tools managers built on
    /// it implement this.
    /// </summary>
    public interface IEditorTools
    {
        ScriptBase SelScript { get; set; }

        DiffCriteria SelDiffCriteria { get; set; }

        string SelRtfText { get; set; }

        string SelText { get; set; }

        EditorKind SelEditor { get; set; }

        /// <summary>The edited text comes back in SelText.</summary>
        DialogResult ShowXmlEditor(SchemaResolverKind schema, string text, EditorOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>The edited text comes back in SelText.</summary>
        DialogResult ShowTextEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false);

        DialogResult ShowDiffEditor(DiffCriteria criteria, IWin32Window owner = null, bool modeless = false);

        /// <summary>The action loads a set's text when the set is picked while its Text is still null.</summary>
        DialogResult ShowDiffEditor(DiffCriteria criteria, Action<DiffCriteria.DiffSet> action, IWin32Window owner = null, bool modeless = false);
    }
}
