namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Column indexes of the tasks list, in the order GdmPlugin adds its columns.
   /// </summary>
   internal enum TaskColumnKind
   {
      Icon,
      Id,
      ExecutionId,
      Name,
      Workflow,
      Job,
      Description,
      Priority,
      AssignedTo,
      AssignedDate,
      DueDate
   }
}
