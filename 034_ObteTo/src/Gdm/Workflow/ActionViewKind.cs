/*
 * Lists three action view kinds: Category, Library and Type.
 */
namespace ObteTo.Gdm.Workflow
{
   internal enum ActionViewKind
   {
      Category,
      Library,
      Type
   }
}
