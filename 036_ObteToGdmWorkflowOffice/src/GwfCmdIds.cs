/*
 * Holds the run-workflow command id both as an int and as an image-list string key.
 */
namespace ObteTo.Gdm.Workflow.Office
{

	internal sealed class GwfOffCmdIds
	{
		internal const int RunWorkflow = 101025;

	}

	internal sealed class WorkflowCommandKeys
	{

		internal const string RunWorkflow = "101025";

	}

}
