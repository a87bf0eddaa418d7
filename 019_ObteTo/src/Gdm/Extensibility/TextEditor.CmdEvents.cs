/*
 * Implements the CmdExecute and CmdUpdate events with handler lists created on first subscription,
 * like the change events. ExecCommand and UpdateCommand raise these before their own built-in
 * handling, so a subscriber can take a command over by setting Handled.
 */
using System;
using System.Collections.Generic;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Extensibility {

    public partial class TextEditor {
        //-----------------------------------------------------------------------------
        [System.CLSCompliant(false)]
        public event IdeCmdExecuteEventHandler CmdExecute {
            add {
                if (e_CmdExecute == null)
                    e_CmdExecute = new List<IdeCmdExecuteEventHandler>();
                e_CmdExecute.Add(value);
            }
            remove {
                if (e_CmdExecute != null)
                    e_CmdExecute.Remove(value);
            }
        }

        [System.CLSCompliant(false)]
        protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
        {
            // The list is read into a local once and then handed, together with the event args, to
            // CoreExtensions.ForEach with a callback that invokes each non-null handler.
            var handlers = e_CmdExecute;
            if (handlers != null)
                CoreExtensions.ForEach(handlers, e, h => { if (h != null) h(sender, e); }); 
        }

        //-----------------------------------------------------------------------------
        [System.CLSCompliant(false)]
        public event IdeCmdUpdateEventHandler CmdUpdate {
            add {
                if (e_CmdUpdate == null)
                    e_CmdUpdate = new List<IdeCmdUpdateEventHandler>();
                e_CmdUpdate.Add(value);
            }
            remove {
                if (e_CmdUpdate != null)
                    e_CmdUpdate.Remove(value);
            }
        }

        [System.CLSCompliant(false)]
        protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
        {
            // Same pattern as RaiseCmdExecute; UpdateCommand uses it to let subscribers set
            // Enabled before the built-in defaults apply.
            var handlers = e_CmdUpdate;
            if (handlers != null)
                CoreExtensions.ForEach(handlers, e, h => { if (h != null) h(sender, e); }); 
        }
    }
}
