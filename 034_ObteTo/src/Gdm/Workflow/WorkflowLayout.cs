namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Layout choices for arranging the diagram.
   /// </summary>
   internal enum WorkflowLayout
   {
      Flow,
      FlowChart,
      Anneal,
      Circular,
      Grid,
      Layered,
      Orthogonal,
      Spring,
      Topological,
      Tree
   }
}
