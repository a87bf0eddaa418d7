namespace ObteTo.Gdm.Dialogs
{
    using System.Windows.Forms;

    public partial class CommonDialogs
    {
        #region Task List

        /// <summary>
        /// Shows the scheduled tasks this suite manages (modal, or one modeless window).
        /// </summary>
        public DialogResult ShowTaskList(IWin32Window owner = null, bool modeless = false)
            => new TaskList(this).ShowTaskList(owner, modeless);

        public DialogResult ShowAddTask(IWin32Window owner = null)
            => new TaskList(this).ShowAddTask(owner);

        public DialogResult ShowEditTask(string name, IWin32Window owner = null)
            => new TaskList(this).ShowEditTask(name, owner);

        #endregion
    }
}
