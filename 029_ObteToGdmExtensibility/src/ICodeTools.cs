using System.Collections.Generic;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   Code tools. </summary>
    public interface ICodeTools : IToolsBase, IEditorTools
    {
        /// <summary>   (Extension) Gets or sets the selected formula. </summary>
        /// <value> The selected formula. </value>
        string SelFormula { get; set; }

        /// <summary>   (Extension) Gets or sets the selected range. </summary>
        /// <value> The sel range. </value>
        RangeUri SelRange { get; set; }

        /// <summary>   (Extension) Gets or sets the type of the selected formula. </summary>
        /// <value> The type of the sel formula. </value>
        BaseType SelFormulaType { get; set; }

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(IWin32Window owner = null);

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(EditorOption options, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="formula">  The formula. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(string formula, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="formula">  The formula. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(string formula, EditorOption options, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="uri">          URI of the resource. </param>
        /// <param name="functionName"> Name of the function. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(string uri, string functionName, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="uri">          URI of the resource. </param>
        /// <param name="functionName"> Name of the function. </param>
        /// <param name="options">      Optional options. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(string uri, string functionName, EditorOption options, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="uris">         The URIs. </param>
        /// <param name="functionName"> Name of the function. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(IEnumerable<string> uris, string functionName, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the formula editor. </summary>
        /// <param name="uris">         The URIs. </param>
        /// <param name="functionName"> Name of the function. </param>
        /// <param name="options">      Optional options. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaEditor(IEnumerable<string> uris, string functionName, EditorOption options, IWin32Window owner = null);


        /// <summary>   (Extension) Shows the formula viewer. </summary>
        /// <param name="formula">  The formula. </param>
        /// <param name="type">     The type. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaViewer(string formula, BaseType type, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the formula viewer. </summary>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaViewer(SelectOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the formula viewer. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaViewer(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the formula viewer. </summary>
        /// <param name="formula">  The formula. </param>
        /// <param name="type">     The type. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowFormulaViewer(string formula, BaseType type, SelectOption options, IWin32Window owner = null, bool modeless = false);


        /// <summary>   (Extension) Shows the metadata editor. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowMetadataEditor(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the metadata editor. </summary>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowMetadataEditor(EditorOption options, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the metadata editor. </summary>
        /// <param name="text">     The text. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowMetadataEditor(string text, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the metadata editor. </summary>
        /// <param name="text">     The text. </param>
        /// <param name="options">  Optional options. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowMetadataEditor(string text, EditorOption options, IWin32Window owner = null, bool modeless = false);
    }
}
