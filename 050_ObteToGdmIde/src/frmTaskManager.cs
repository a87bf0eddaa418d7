/*
 * Borderless form filled by an ActiveX task panel whose initial state is loaded from the form's
 * resources. Focused reports the panel's own focus.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gdm.Core;


namespace ObteTo.Gdm.Ide;

internal class frmTaskManager : Form
{
    private IContainer components;
    internal AxXtremeTaskPanel.AxTaskPanel TskMngr1;
    public override bool Focused => TskMngr1.Focused;
    public frmTaskManager()
    {
        InitializeComponent();
        SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
    }
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        finally
        {
            base.Dispose(disposing);
        }
    }
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTaskManager));
        TskMngr1 = new AxXtremeTaskPanel.AxTaskPanel();
        ((ISupportInitialize)TskMngr1).BeginInit();
        SuspendLayout();
        TskMngr1.Dock = DockStyle.Fill;
        TskMngr1.Location = new Point(0, 0);
        TskMngr1.Name = "TskMngr1";
        TskMngr1.OcxState = (AxHost.State)resources.GetObject("TskMngr1.OcxState");
        TskMngr1.Size = new Size(228, 768);
        TskMngr1.TabIndex = 1;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(228, 768);
        Controls.Add(TskMngr1);
        FormBorderStyle = FormBorderStyle.None;
        Name = "frmTaskManager";
        Text = "frmTaskManager";
        ((ISupportInitialize)TskMngr1).EndInit();
        ResumeLayout(false);
    }
}
