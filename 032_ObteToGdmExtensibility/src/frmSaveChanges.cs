/*
 * Lists the manager's changed forms and asks whether to save them, with Yes, No and Cancel as
 * dialog results. The constructor stores the manager, filter and options that the Load handler
 * reads.
 */
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Settings;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm.Extensibility
{
    internal partial class frmSaveChanges : Form
    {
        #region Declarations

        private readonly IdeWindows _MngRef;
        /// <summary>
        /// Default lists every changed form; True lists only forms that close on disconnect, False
        /// only the others.
        /// </summary>
        private readonly TriState _State;
        private readonly IdeMsgOption _Options;

        #endregion

        #region Constructors and Destructors

        public frmSaveChanges(IdeWindows manager, TriState state, IdeMsgOption options)
        {
            InitializeComponent();
            _MngRef = manager;
            _State = state;
            _Options = options;
        }

        #endregion
    }
}
