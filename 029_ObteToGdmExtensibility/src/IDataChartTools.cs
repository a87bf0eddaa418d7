using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   Data chart tools interface. </summary>
    public interface IDataChartTools : IToolsBase
    {

        /// <summary>   (Extension) Shows the series viewer. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSeriesViewer(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the series viewer. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSeriesViewer(string uri, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the series viewer. </summary>
        /// <param name="uris">     The URIs. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSeriesViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the series viewer. </summary>
        /// <param name="normeZa">    Information describing the veldelia. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSeriesViewer(NormeZa normeZa, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the series viewer. </summary>
        /// <param name="normeZas">   Information describing the veldelia datas. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowSeriesViewer(NormeZas normeZas, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the vector viewer. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowVectorViewer(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the vector viewer. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowVectorViewer(string uri, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the vector viewer. </summary>
        /// <param name="uris">     The URIs. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowVectorViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the vector viewer. </summary>
        /// <param name="normeZa">    Information describing the veldelia. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowVectorViewer(NormeZa normeZa, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the vector viewer. </summary>
        /// <param name="normeZas">   Information describing the veldelia datas. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowVectorViewer(NormeZas normeZas, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the curve viewer. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowCurveViewer(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the curve viewer. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowCurveViewer(string uri, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the curve viewer. </summary>
        /// <param name="uris">     The URIs. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowCurveViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the curve viewer. </summary>
        /// <param name="normeZa">    Information describing the veldelia. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowCurveViewer(NormeZa normeZa, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the curve viewer. </summary>
        /// <param name="normeZas">   Information describing the veldelia datas. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowCurveViewer(NormeZas normeZas, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the curve viewer. </summary>
        /// <param name="curveData">    Information describing the curve. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowCurveViewer(CurveData curveData, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the curve viewer. </summary>
        /// <param name="curveDatas">   Information describing the curve datas. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <param name="modeless">     (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowCurveViewer(CurveDatas curveDatas, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the aggregated curve viewer. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowAggregatedCurveViewer(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the aggregated curve viewer. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowAggregatedCurveViewer(string uri, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the aggregated curve viewer. </summary>
        /// <param name="uris">     The URIs. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowAggregatedCurveViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the matrix viewer. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowMatrixViewer(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the matrix viewer. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowMatrixViewer(string uri, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the matrix viewer. </summary>
        /// <param name="uris">     The URIs. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowMatrixViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the structure viewer. </summary>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowStructureViewer(IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the structure viewer. </summary>
        /// <param name="uri">      URI of the resource. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowStructureViewer(string uri, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the structure viewer. </summary>
        /// <param name="uris">     The URIs. </param>
        /// <param name="owner">    (Optional) The owner. </param>
        /// <param name="modeless"> (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowStructureViewer(IEnumerable<string> uris, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the structure viewer. </summary>
        /// <param name="structuredSeries"> The structured series. </param>
        /// <param name="owner">            (Optional) The owner. </param>
        /// <param name="modeless">         (Optional) If true, modeless. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowStructureViewer(StructuredSeries structuredSeries, IWin32Window owner = null, bool modeless = false);

        /// <summary>   (Extension) Shows the properties. </summary>
        /// <param name="normeZa">    Information describing the veldelia. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowProperties(NormeZa normeZa, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the properties. </summary>
        /// <param name="properties">   Information describing the properties. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowProperties(DataProperties properties, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the properties. </summary>
        /// <param name="curveData">    Information describing the curve. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowProperties(CurveData curveData, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the properties. </summary>
        /// <param name="matrixData">   Information describing the matrix. </param>
        /// <param name="owner">        (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowProperties(MatrixData matrixData, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the properties. </summary>
        /// <param name="aggregatedCurveData">  Information describing the aggregated curve. </param>
        /// <param name="owner">                (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowProperties(AggregatedCurveData aggregatedCurveData, IWin32Window owner = null);

        /// <summary>   (Extension) Shows the properties. </summary>
        /// <param name="structuredSeries"> The structured series. </param>
        /// <param name="owner">            (Optional) The owner. </param>
        /// <returns>   A DialogResult. </returns>
        DialogResult ShowProperties(StructuredSeries structuredSeries, IWin32Window owner = null);
    }
}
