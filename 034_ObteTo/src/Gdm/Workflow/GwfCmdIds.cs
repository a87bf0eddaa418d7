/*
 * Integer command identifiers for the workflow module. Their values run from 101000 to 101047 with
 * 101004 absent, so no two constants share a value. Five of them are mirrored as strings in
 * GwfCmdKeys, and those strings must stay in step with the values here. When adding a command,
 * pick a value not already listed so the new id stays distinct.
 */
namespace ObteTo.Gdm.Workflow
{
	sealed class GwfCmdIds
	{
		/// <summary>
		/// Base of the range; GwfCmdKeys.Workflows holds the same number as text.
		/// </summary>
		internal const int Workflows = 101000;
		internal const int Jobs = 101001;
		internal const int Workflow = 101002;
		/// <summary>
		/// NewWorkflow and NewJob sit one apart, with 101004 between them unused.
		/// </summary>
		internal const int NewWorkflow = 101003;
		internal const int NewJob = 101005;
		internal const int WorkflowManager = 101006;
		internal const int OpenDesigner = 101007;
		internal const int DesignLayout = 101008;
		internal const int ReverseAnchors = 101009;
		internal const int LayoutFlow = 101010;
		internal const int LayoutFlowChart = 101011;
		internal const int LayoutAnneal = 101012;
		internal const int LayoutCircular = 101013;
		internal const int LayoutGrid = 101014;
		internal const int LayoutLayered = 101015;
		internal const int LayoutOrthogonal = 101016;
		internal const int LayoutSpring = 101017;
		internal const int LayoutTopological = 101018;
		internal const int LayoutTree = 101019;
		internal const int LayoutReroute = 101020;
		internal const int LayoutAutoRoute = 101021;
		internal const int ToolBox = 101022;
		/// <summary>
		/// Deployments, JobCategory and Tasks also appear as strings in GwfCmdKeys, so changing a
		/// value here means changing it there too.
		/// </summary>
		internal const int Deployments = 101023;
		internal const int CloneWorkflow = 101024;
		internal const int RunWorkflow = 101025;
		internal const int Job = 101026;
		internal const int JobScheduler = 101027;
		internal const int CloneJob = 101028;
		internal const int JobState = 101029;
		internal const int JobCategory = 101030;
		internal const int Tasks = 101031;
		internal const int MyTasks = 101032;
		internal const int TeamTasks = 101033;
		internal const int OpenTask = 101034;
		internal const int CloseTask = 101035;
		internal const int MuSelf = 101036;
		internal const int RunWith = 101037;
		internal const int Deployment = 101038;
		internal const int Configure = 101039;
		internal const int ActionView = 101040;
		internal const int ActionCategoryView = 101041;
		internal const int ActionLibraryView = 101042;
		internal const int ActionTypeView = 101043;
		internal const int AssignTo = 101044;
		internal const int Test = 101045;
		internal const int TestWith = 101046;
		internal const int ExecHistory = 101047;
	}
}
