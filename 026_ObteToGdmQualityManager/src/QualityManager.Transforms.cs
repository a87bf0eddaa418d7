using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;
using ObteTo.Gdm.Controls;

namespace ObteTo.Gdm.QualityManager
{
	partial class QualityManager
	{
		/// <summary>
		/// Shows the quality check process log in the Error List viewer.
		/// </summary>
		/// <param name="checkId">The id of a quality check whose log is to show.</param>
		internal void ShowProcessLog(int checkId)
		{
			WaitCursor.Show();

			// A null check from the lookup is ignored by the overload.
			ShowProcessLog(API.GetQualityCheck(checkId));
		}

		/// <summary>
		/// Shows the quality check process log in the Error List viewer.
		/// </summary>
		/// <param name="check">The quality check whose log is to show.</param>
		internal void ShowProcessLog(QualityCheck check)
		{
			if (check == null)
				return;

			// Any failure in the viewer is swallowed; if it throws, the title is not restored to
			// null.
			try
			{
				// Title is shared dialog state, so it is set just for this viewer and then
				// cleared.
				Dialogs.Title = "Process Log Viewer";
				Dialogs.ShowErrorList(ErrorListView.GetProcessLog(check.ProcessLog), null, false);
				Dialogs.Title = null;
			}
			catch { }
		}

		/// <summary>
		/// Shows the quality check process log report.
		/// </summary>
		/// <param name="checkId">The id of a quality check whose log is to show as a report.</param>
		internal void ShowProcessLogReport(int checkId)
		{
			WaitCursor.Show();

			ShowProcessLogReport(API.GetQualityCheck(checkId));
		}

		/// <summary>
		/// Shows the quality check process log report.
		/// </summary>
		/// <param name="check">The quality check whose log is to show as a report.</param>
		internal void ShowProcessLogReport(QualityCheck check)
		{
			if (check == null)
				return;

			Transforms.ShowProcessLogReport(new ProcessLogReportHandler.ReportData(check.QualityName, check.SearchDescription, check.EndTime, check.ProcessLog), null, false);
		}
	}
}
