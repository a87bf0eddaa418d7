/*
 * IdeTaskPanel implements it: clicks raise IdeTaskExecute and UpdateActions raises IdeTaskUpdate.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
    [System.CLSCompliant(false)]
    public interface ITaskPanel
    {

        event IdeTaskCmdEventHandler IdeTaskUpdate;
        event IdeTaskCmdEventHandler IdeTaskExecute;

    }
}
