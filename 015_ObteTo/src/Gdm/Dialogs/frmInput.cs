/*
 * Builds a modal input form around the caller's controls, sizes itself to fit them and places OK
 * and Cancel below them. OK runs the callback taken from the manager at construction, and the form
 * closes with OK only when the callback neither cancels nor handles the action.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ixbetia.WinACL;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Asks for input in the controls the caller gives, laid where the caller placed them, under
    /// an image and an instruction. On OK the manager's callback gets the default action with the
    /// form's controls (to find its inputs by name); cancelling it keeps the dialog open.
    /// </summary>
    internal class frmInput : Form
    {
        private readonly CommonDialogs _MngRef;
        private readonly DialogActionEventHandler _Callback;

        private PictureBox imgIcon;
        private Label lblInstruction;
        private Button btnOK;
        private Button btnCancel;

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_Callback is not null)
            {
                var args = new DialogActionEventArgs(DialogAction.DefaultAction, Controls);
                _Callback(this, args);
                if (args.Cancel)
                    return;
                // A handled action closes the form without reporting OK.
                if (args.Handled)
                {
                    DialogResult = DialogResult.None;
                    Close();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The first selectable control that isn't a button, by tab order, takes the focus; the
        /// label and the picture can't be selected.
        /// </summary>
        private void frmInput_Shown(object sender, EventArgs e)
        {
            // The first input control the caller gave takes the focus.
            Controls.Cast<Control>().Where(c => c.CanSelect && c is not Button).OrderBy(c => c.TabIndex).FirstOrDefault()?.Select();
        }

        private void frmInput_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Gives activation back to the owner once the dialog is gone.
            Owner?.Activate();
        }

        private void InitializeComponent()
        {
            imgIcon = new PictureBox();
            lblInstruction = new Label();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            imgIcon.Location = new Point(8, 8);
            imgIcon.Name = "imgIcon";
            imgIcon.Size = new Size(32, 32);
            imgIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            lblInstruction.Location = new Point(48, 8);
            lblInstruction.Name = "lblInstruction";
            lblInstruction.Size = new Size(280, 40);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.Text = "OK";
            btnOK.Click += btnOK_Click;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.Text = "Cancel";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { imgIcon, lblInstruction });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmInput";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Shown += frmInput_Shown;
            FormClosed += frmInput_FormClosed;
            ResumeLayout(false);
        }

        public frmInput(CommonDialogs manager, Control[] controls, string title, string instruction, Image image)
        {
            InitializeComponent();
            _MngRef = manager;
            _Callback = manager.AcquireCallback();
            Text = title;
            lblInstruction.Text = instruction;
            imgIcon.Image = image;
            imgIcon.Visible = image is not null;
            // Without an image, the instruction moves left into the image's place.
            if (image is null)
                lblInstruction.Left = imgIcon.Left;
            Controls.AddRange(controls);
            // The buttons go under the lowest control, the form as wide as the widest.
            var bottom = Controls.Cast<Control>().Max(c => c.Bottom);
            // The instruction label counts too, so with an image the right edge is at least 328.
            // For example, caller controls ending at 300 put Cancel at x 253 and OK at 172, with a
            // client width of 336; the buttons sit 12 below the lowest control.
            var right = Math.Max(Controls.Cast<Control>().Max(c => c.Right), 2 * btnOK.Width + 14);
            btnCancel.Location = new Point(right - btnCancel.Width, bottom + 12);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 6, bottom + 12);
            Controls.AddRange(new Control[] { btnOK, btnCancel });
            ClientSize = new Size(right + 8, btnOK.Bottom + 8);
        }
    }
}
