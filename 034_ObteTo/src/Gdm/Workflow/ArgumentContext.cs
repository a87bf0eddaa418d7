using System;

namespace ObteTo.Gdm.Workflow
{
   /// <summary>
   /// Flag values can be combined, for example RunWith | ReadOnly = 0x05.
   /// </summary>
   [Flags]
   internal enum ArgumentContext
   {
      Default = 0x00,    // default context
      RunWith = 0x01,    // used when running a workflow
      Schedule = 0x02,   // used when scheduling a workflow
      ReadOnly = 0x04    // used when viewing a workflow
   }
}
