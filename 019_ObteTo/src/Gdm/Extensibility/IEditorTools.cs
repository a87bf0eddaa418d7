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
    }
}
