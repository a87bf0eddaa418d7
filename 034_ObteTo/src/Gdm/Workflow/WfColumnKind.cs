namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Column indexes of the workflows list, in the order GdmPlugin adds its columns.
   /// </summary>
   internal enum WfColumnKind
   {
      Icon,
      Shield,
      VersionStatus,
      Id,
      Name,
      Category,
      Description,
      Uri,
      ModifiedDate,
      ModifiedBy
   }
}
