/*
 * Abstract task-panel base that only forwards the given AxTaskPanel control to the IdeTaskPanel
 * constructor.
 */
namespace ObteTo.Gdm.Extensibility
{
    using System;
    using AxXtremeTaskPanel;
    using ObteTo.Gdm;
    using ObteTo.Gdm.Extensibility;

    [CLSCompliant(false)]
    public abstract class IdeTaskPanelExt : IdeTaskPanel
    {
        protected IdeTaskPanelExt(AxTaskPanel taskPanel) : base(taskPanel)
        {
        }
    }
}
