/*
 * Lists the manager's windows by option flag; Activate sets the manager's selected window, while
 * other buttons close forms or arrange MDI children.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmWindows : Form
    {
        #region Declarations

        private readonly IdeWindows _MngRef;
        /// <summary>
        /// May be null; a blank name leaves the item ungrouped, and equal names share one group.
        /// </summary>
        private readonly Func<Form, IdeMsgOption, string> _Grouping;
        private readonly IdeMsgOption _Options;

        #endregion

        #region Constructors and Destructors

        public frmWindows(IdeWindows manager, Func<Form, IdeMsgOption, string> grouping, IdeMsgOption options)
        {
            InitializeComponent();
            _MngRef = manager;
            _Grouping = grouping;
            _Options = options;
        }

        #endregion
    }
}
