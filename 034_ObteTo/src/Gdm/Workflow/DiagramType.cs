/*
 * Distinguishes three diagram kinds: workflow, workflow path and workflow trace.
 */
namespace ObteTo.Gdm.Workflow
{
   internal enum DiagramType
   {
      Workflow,
      WorkflowPath,
      WorkflowTrace
   }
}
