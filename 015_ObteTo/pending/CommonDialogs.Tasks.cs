namespace ObteTo.Gdm.Dialogs
{
    using AxXtremeCommandBars;
    using AxXtremeReportControl;

    using ObteTo.Gdm.Base;

    using Ixbetia.WinACL;

    using XtremeCommandBars;
    using XtremeReportControl;

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    public partial class CommonDialogs
    {
        #region Task List

        public DialogResult ShowTaskList(IWin32Window owner = null, bool modeless = false)
            => new TaskList(this).ShowTaskList(owner, modeless);

        public DialogResult ShowAddTask(IWin32Window owner = null)
            => new TaskList(this).ShowAddTask(owner);

        public DialogResult ShowEditTask(string name, IWin32Window owner = null)
            => new TaskList(this).ShowEditTask(name, owner);

        #endregion
    }
}
