using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   Conversion tools interface. </summary>
    public interface IConversionTools : IToolsBase
    {
        /// <summary>   (Extension) Gets or sets the selected conversion URI. </summary>
        /// <value> The selected conversion URI. </value>
        ModelUri SelConversionUri { get; set; }

        /// <summary>   (Extension) Shows the conversions. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowConversions(string uri, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the conversions. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowConversions(ModelUri uri, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the conversions. </summary>
        /// <param name="normeZa">    Information describing the veldelia. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowConversions(NormeZa normeZa, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the conversions. </summary>
        /// <param name="curveData">    Information describing the curve. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowConversions(CurveData curveData, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the conversions. </summary>
        /// <param name="properties">   Information describing the properties. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowConversions(DataProperties properties, IWin32Window owner = null);
    }
}
