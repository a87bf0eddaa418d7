using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   Tools manager. </summary>
    public interface IToolsManager : ISearchTools, ICodeTools, IDataChartTools, IConversionTools
    {
        /// <summary>   (Extension) Shows the properties. </summary>
        /// <param name="source">   Source for the. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowProperties(object source, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the relationships. </summary>
        /// <param name="source">   Source for the. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowRelationships(object source, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the relationships. </summary>
        /// <param name="source">   Source for the. </param>
        /// <param name="view">     The view. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowRelationships(object source, RelationshipView view, IWin32Window owner = null, bool modeless = false);
    }
}
