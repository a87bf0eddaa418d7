/*
 * Borderless form whose SearchOptions control fills the whole client area, set up with LinkAccess
 * options. Focused is true whenever focus sits anywhere inside that control, not just on the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObteTo.Gdm.Extensibility;


namespace ObteTo.Gdm.Ide;

internal class frmSearchOptions : Form
{
    private IContainer components;
    internal SearchOptions SearchOptions1;
    public override bool Focused => SearchOptions1.ContainsFocus;
    public frmSearchOptions()
    {
        InitializeComponent();
        // Enables double-buffered, self-painted redraw on every resize.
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
        SearchOptions1 = new SearchOptions();
        SuspendLayout();
        SearchOptions1.BackColor = SystemColors.Window;
        SearchOptions1.Dock = DockStyle.Fill;
        SearchOptions1.Location = new Point(0, 0);
        SearchOptions1.MinimumSize = new Size(125, 340);
        SearchOptions1.Name = "SearchOptions1";
        SearchOptions1.Options = SearchOption.LinkAccess;
        SearchOptions1.Size = new Size(230, 769);
        SearchOptions1.TabIndex = 2;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(230, 769);
        Controls.Add(SearchOptions1);
        FormBorderStyle = FormBorderStyle.None;
        Name = "frmSearchOptions";
        Text = "frmSearchOptions";
        ResumeLayout(false);
    }
}
