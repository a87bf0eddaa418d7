using MindFusion.Diagramming;

using System.Drawing;
using System.Windows.Forms;

namespace ObteTo.Gdm.Workflow
{
    partial class frmDesigner
    {
        private System.ComponentModel.IContainer components = null;
        private Diagram diagram1;
        private MindFusion.Diagramming.WinForms.DiagramView diagramView1;
        private ObteTo.Gdm.Controls.CaptionBar cbWorkflow;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDesigner));
            diagramView1 = new MindFusion.Diagramming.WinForms.DiagramView();
            diagram1 = new MindFusion.Diagramming.Diagram();
            cbWorkflow = new ObteTo.Gdm.Controls.CaptionBar();
            SuspendLayout();
            // 
            // diagramView1
            // 
            diagramView1.AllowDrop = true;
            diagramView1.Behavior = MindFusion.Diagramming.Behavior.DrawLinks;
            diagramView1.Diagram = diagram1;
            diagramView1.Dock = System.Windows.Forms.DockStyle.Fill;
            diagramView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 3F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            diagramView1.Location = new System.Drawing.Point(1, 26);
            diagramView1.Name = "diagramView1";
            diagramView1.Size = new System.Drawing.Size(1262, 959);
            diagramView1.TabIndex = 1;
            diagramView1.Text = "diagramView1";
            diagramView1.ZoomFactor = 80;
            diagramView1.DragDrop += diagramView1_DragDrop;
            diagramView1.DragEnter += diagramView1_DragEnter;
            // 
            // diagram1
            // 
            diagram1.AllowUnanchoredLinks = false;
            diagram1.BackBrush = new MindFusion.Drawing.SolidBrush("#FFFFFFFF");
            diagram1.LinkStyle = MindFusion.Diagramming.LinkStyle.Bezier;
            diagram1.ShowAnchors = MindFusion.Diagramming.ShowAnchors.RectShapes;
            diagram1.SnapToAnchor = MindFusion.Diagramming.SnapToAnchor.OnCreateOrModify;
            diagram1.LinkCreated += diagram1_LinkCreated;
            diagram1.LinkCreating += diagram1_LinkCreating;
            diagram1.NodeCreated += diagram1_NodeCreated;
            diagram1.NodeModifying += diagram1_NodeModifying;
            diagram1.LinkModified += diagram1_LinkModified;
            diagram1.NodeModified += diagram1_NodeModified;
            diagram1.LinkClicked += diagram1_LinkClicked;
            diagram1.NodeClicked += diagram1_NodeClicked;
            diagram1.LinkSelected += diagram1_LinkSelected;
            diagram1.NodeSelected += diagram1_NodeSelected;
            diagram1.LinkDeselected += diagram1_LinkDeselected;
            diagram1.NodeDeselected += diagram1_NodeDeselected;
            diagram1.NodeDeleting += diagram1_NodeDeleting;
            diagram1.LinkDeleted += diagram1_LinkDeleted;
            diagram1.NodeDeleted += diagram1_NodeDeleted;
            diagram1.DrawNode += diagram1_DrawNode;
            diagram1.DrawCell += diagram1_DrawCell;
            diagram1.Clicked += diagram1_Clicked;
            // 
            // cbWorkflow
            // 
            cbWorkflow.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            cbWorkflow.Dock = System.Windows.Forms.DockStyle.Top;
            cbWorkflow.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            cbWorkflow.Image = null;
            cbWorkflow.InfoText = null;
            cbWorkflow.InfoTextVisible = true;
            cbWorkflow.Location = new System.Drawing.Point(1, 0);
            cbWorkflow.Name = "cbWorkflow";
            cbWorkflow.Size = new System.Drawing.Size(1262, 26);
            cbWorkflow.StartColor = System.Drawing.Color.White;
            cbWorkflow.TabIndex = 3;
            cbWorkflow.Text = "Workflow";
            cbWorkflow.TopBorderColor = System.Drawing.Color.White;
            // 
            // frmDesigner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            ClientSize = new System.Drawing.Size(1264, 986);
            Controls.Add(diagramView1);
            Controls.Add(cbWorkflow);
            DoubleBuffered = true;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "frmDesigner";
            Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            ShowInTaskbar = false;
            Text = "Designer";
            WindowState = System.Windows.Forms.FormWindowState.Maximized;
            IdeCmdUpdate += frmDesigner_IdeCmdUpdate;
            IdeCmdExecute += frmDesigner_IdeCmdExecute;
            IdeInitiate += frmDesigner_IdeInitiate;
            IdeChildActivate += frmDesigner_IdeChildActivate;
            FormClosing += frmDesigner_FormClosing;
            FormClosed += frmDesigner_FormClosed;
            Load += frmDesigner_Load;
            Shown += frmDesigner_Shown;
            Paint += frmDesigner_Paint;
            SystemColorsChanged += frmDesigner_SystemColorsChanged;
            ResumeLayout(false);

        }
        #endregion
    }
}
