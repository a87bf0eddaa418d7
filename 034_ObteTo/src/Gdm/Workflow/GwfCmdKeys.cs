/*
 * Holds string forms of five GwfCmdIds values, each equal to the decimal text of the same-named
 * integer constant.
 */
namespace ObteTo.Gdm.Workflow
{
	sealed class GwfCmdKeys
	{
		internal const string Workflows = "101000";
		internal const string Jobs = "101001";
		internal const string JobCategory = "101030";
		internal const string Tasks = "101031";
		internal const string Deployments = "101023";
	}
}
