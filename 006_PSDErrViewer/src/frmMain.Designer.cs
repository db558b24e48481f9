namespace PSDErrViewer
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnCsv = new System.Windows.Forms.ToolStripButton();
            this.btnRtf = new System.Windows.Forms.ToolStripButton();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pb = new System.Windows.Forms.ToolStripProgressBar();
            this.split = new System.Windows.Forms.SplitContainer();
            this.lvErr = new System.Windows.Forms.ListView();
            this.rtf = new System.Windows.Forms.RichTextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.lblEventID = new System.Windows.Forms.Label();
            this.lblInfo3 = new System.Windows.Forms.Label();
            this.lblInfo2 = new System.Windows.Forms.Label();
            this.lblInfo1 = new System.Windows.Forms.Label();
            this.split.Panel1.SuspendLayout();
            this.split.Panel2.SuspendLayout();
            this.split.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnCopy, this.btnCsv, this.btnRtf });
            this.btnCopy.Text = "Copy list";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnCsv.Text = "Export CSV";
            this.btnCsv.Click += new System.EventHandler(this.btnCsv_Click);
            this.btnRtf.Text = "Export RTF description";
            this.btnRtf.Click += new System.EventHandler(this.btnRtf_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.pb, this.lblStatus });
            // 
            // split
            // 
            this.split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.split.Size = new System.Drawing.Size(960, 550);
            this.split.SplitterDistance = 340;
            this.split.Panel1.Controls.Add(this.lvErr);
            this.split.Panel2.Controls.Add(this.rtf);
            this.split.Panel2.Controls.Add(this.lblError);
            this.split.Panel2.Controls.Add(this.lblEventID);
            this.split.Panel2.Controls.Add(this.lblInfo3);
            this.split.Panel2.Controls.Add(this.lblInfo2);
            this.split.Panel2.Controls.Add(this.lblInfo1);
            // 
            // lvErr
            // 
            this.lvErr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvErr.View = System.Windows.Forms.View.Details;
            this.lvErr.MultiSelect = false;
            this.lvErr.HideSelection = false;
            this.lvErr.SelectedIndexChanged += new System.EventHandler(this.lvErr_SelectedIndexChanged);
            // 
            // labels and rtf
            // 
            this.lblInfo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo1.Height = 22;
            this.lblInfo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo2.Height = 22;
            this.lblInfo3.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblInfo3.Height = 36;
            this.lblEventID.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEventID.Height = 36;
            this.lblError.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblError.Height = 22;
            this.rtf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtf.ReadOnly = true;
            this.rtf.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rtf_MouseDown);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(960, 600);
            this.Controls.Add(this.split);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Name = "frmMain";
            this.Text = "PSD Error-/Warning- Viewer";
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.split.Panel1.ResumeLayout(false);
            this.split.Panel2.ResumeLayout(false);
            this.split.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnCsv;
        private System.Windows.Forms.ToolStripButton btnRtf;
        private System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripProgressBar pb;
        private System.Windows.Forms.SplitContainer split;
        public System.Windows.Forms.ListView lvErr;
        public System.Windows.Forms.RichTextBox rtf;
        public System.Windows.Forms.Label lblError;
        public System.Windows.Forms.Label lblEventID;
        public System.Windows.Forms.Label lblInfo3;
        public System.Windows.Forms.Label lblInfo2;
        public System.Windows.Forms.Label lblInfo1;
    }
}
