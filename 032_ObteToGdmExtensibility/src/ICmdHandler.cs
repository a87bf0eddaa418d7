/*
 * Contract for objects that run commands from generic, menu or task panel args, update command
 * state, and raise CmdUpdate and CmdExecute.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public interface ICmdHandler
    {
        void ExecCommand(IdeCmdExecuteEventArgs e);
        void ExecCommand(IdeMenuCmdEventArgs e);
        void ExecCommand(IdeTaskCmdEventArgs e);
        void UpdateCommand(IdeCmdUpdateEventArgs e);

        event IdeCmdUpdateEventHandler CmdUpdate;
        event IdeCmdExecuteEventHandler CmdExecute;
    }
}
