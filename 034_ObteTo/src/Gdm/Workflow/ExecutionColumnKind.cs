namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Column indexes of the jobs list, in the order GdmPlugin adds its columns.
   /// </summary>
   internal enum ExecutionColumnKind
   {
      Icon,
      Shield,
      WorkflowStatus,
      JobStatus,
      Id,
      Name,
      Category,
      Workflow,
      WorkflowName,
      Schedule
   }
}
