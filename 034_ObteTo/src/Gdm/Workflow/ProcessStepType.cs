/*
 * Lists process step kinds, with None as the zero default.
 */
namespace ObteTo.Gdm.Workflow
{
   internal enum ProcessStepType
   {
      None,
      Section,
      Start,
      Step,
      End
   }
}
