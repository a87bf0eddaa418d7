using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.DataLibrary;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaTools interface definition.
	/// </summary>
	[Guid("7C9BC18F-905D-4000-AB44-F9C2709F1FEC")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaTools
	{
		/// <summary>
		///  Shows the formula editor.
		/// </summary>
		VbaDialogResult ShowFormulaEditor(string formula = null);

		/// <summary>
		///  Gets the selected formula string.
		/// </summary>
		string SelFormula { get; }

		/// <summary>
		///  Gets the selected conversion uri.
		/// </summary>
		ModelUri SelConversionUri { get; }

		/// <summary>
		///  Gets the selected groups.
		/// </summary>
		GroupInfos SelGroups { get; }

		/// <summary>
		///  Gets the selected templates.
		/// </summary>
		TemplateInfos SelTemplates { get; }

		/// <summary>
		///  Gets the selected models.
		/// </summary>
		ModelInfos SelModels { get; }

		/// <summary>
		///  Gets or sets the title.
		/// </summary>
		string Title { get; set; }

		/// <summary>
		///  Gets or sets the description.
		/// </summary>
		string Description { get; set; }

		/// <summary>
		///  Gets whether the dialog has been canceled or not.
		/// </summary>
		bool Canceled { get; }

		/// <summary>
		///  Gets the dialog result.
		/// </summary>
		VbaDialogResult DialogResult { get; }

		/// <summary>
		///  Shows the properties.
		/// </summary>
		VbaDialogResult ShowProperties(DataProperties properties);

		/// <summary>
		///  Shows the conversions.
		/// </summary>
		VbaDialogResult ShowConversions(DataProperties properties);

		/// <summary>
		///  Shows the curve viewer.
		/// </summary>
		VbaDialogResult ShowCurveViewer(StringCollection uris);

		/// <summary>
		///  Shows the vector viewer.
		/// </summary>
		VbaDialogResult ShowVectorViewer(StringCollection uris);

		/// <summary>
		///  Shows the aggregated curve viewer.
		/// </summary>
		VbaDialogResult ShowAggregatedCurveViewer(string uri);

		/// <summary>
		///  Shows the matrix viewer.
		/// </summary>
		VbaDialogResult ShowMatrixViewer(string uri);

		/// <summary>
		///  Shows the structure viewer.
		/// </summary>
		VbaDialogResult ShowStructureViewer(string uri);

		/// <summary>
		///  Shows the series viewer.
		/// </summary>
		VbaDialogResult ShowSeriesViewer(StringCollection uris);
		
		/// <summary>
		///  Shows the group selector.
		/// </summary>
		VbaDialogResult ShowSearchGroups();

		/// <summary>
		///  Shows the template selector.
		/// </summary>
		VbaDialogResult ShowSearchTemplates();

		/// <summary>
		///  Shows the model selector.
		/// </summary>
		VbaDialogResult ShowSearchModels();

		/// <summary>
		///  Resets all memories and cache ptrs, etc..
		/// </summary>
		void Reset();
	}
}
