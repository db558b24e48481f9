/*
 * A resizable window that shows text lines as top-level nodes of a TreeView and can copy them to
 * the clipboard or save them to a text file. Callers fill it with TV_AddNode or, after the
 * ArrayList constructor, with GUI_ShowArrayListWindow, then show it through a GUI_Show method. A
 * status label can be shown or cleared while the window is open. If HideOnClose is set, closing
 * only hides the window, so the same instance and its nodes can be shown again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DorveRel
{
    public class PSDgui_TreeDlg : Form
    {            
        public string DefaultFileName;

        /// <summary>
        /// This holds the source lines for GUI_ShowArrayListWindow and is set only by the ArrayList
        /// constructor.
        /// </summary>
        ArrayList theAL;
        /// <summary>
        /// When true, FormClosing cancels the close and hides the form instead.
        /// </summary>
        public bool HideOnClose;
        
        public ToolStrip tsTop;
        private ToolStripButton btnCopyToClipboard;
        public TreeView tv;
        ToolStrip toolStrip2;
        ToolStripButton btnClose;
        public ToolStripLabel lblStatus2;
        public ToolStripButton btnSaveContent;
        
        public ToolStripButton btnF1;
        public ToolStripButton btnF2;
        public ToolStripButton btnF3;
        public ToolStripButton btnF4;

        ToolStripLabel lblStatus;
        /// <summary>
        /// This is the composite format for TV_AddNode(text1, text2), and only the parameterless
        /// constructor sets it.
        /// </summary>
        public string tnFormat { get; set; }

        /// <summary> Only if used by Channel ('/Status base) </summary>
        public int CHno { get; set; }

        private System.ComponentModel.IContainer components = null;

        public PSDgui_TreeDlg()
        {
            InitializeComponent();
            this.HideOnClose = false;

            // {0,-30} left-aligns text1 in 30 columns, so ("Speed", "12") gives "Speed", then 25
            // spaces, then ": 12".
            tnFormat = "{0,-30}: {1}";
        }
        public PSDgui_TreeDlg(ArrayList al)
        {
            InitializeComponent();
            this.HideOnClose = false;
            this.theAL = al;
        }
        public void GUI_SetYellowStatus(string text)
        {
            GUI_SetStatus(text, Color.Yellow);
        }
        public void GUI_SetStatus(string text, Color col)
        {
            lblStatus.Text = text;
            lblStatus.BackColor = col;
            lblStatus.Visible = true;
            // Update repaints at once, so the status shows even while the caller keeps the UI
            // thread busy.
            this.Update(); 
        }
        public  void GUI_StatusEmpty()
        {
            lblStatus.Text = "";
            lblStatus.BackColor = this.BackColor;
            lblStatus.Visible = false;
            this.Update();
        }
        public void GUI_ShowCenterMouse()
        {
            // A Manual start position is needed for the Location set below to take effect.
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Point pt = Cursor.Position;
            // The form is centered horizontally on the cursor with its top edge at the cursor:
            // width 790 and cursor (1000, 500) give location (605, 500).
            pt.X -= Width / 2;
            this.Location = pt;

            base.Show();
        }
        public void GUI_ShowCenterParent()
        {
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            base.Show();
        }
        public void GUI_ShowCenterScreen()
        {
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            base.Show();
        }
        /// <summary>
        /// Button Copy to Clipboard - uses plain text
        /// </summary>
        private void btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Text);
            sb.Append(Environment.NewLine);
            // Appending an empty string adds nothing, so the title is followed by one blank line.
            sb.Append(string.Empty); 
            sb.Append(Environment.NewLine);

            string tns;
            // Only top-level nodes are copied; child nodes are left out.
            for (int i = 0; i < tv.Nodes.Count; i++)
            {
                tns = tv.Nodes[i].Text;
                if (tns.Contains("0x4084"))
                {
                    System.Diagnostics.Debug.WriteLine(tns);
                }
                sb.Append(string.Format("{0}{1}", tns, Environment.NewLine));
            }
            System.Windows.Forms.Clipboard.SetText(sb.ToString(), TextDataFormat.Text);
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// create and save a text file of the tree content
        /// </summary>
        private void btnSaveContent_Click(object sender, EventArgs e)
        {
            SaveFileDialog myDialog = new System.Windows.Forms.SaveFileDialog();
            myDialog.Title = "Select textfile to save content";
           
            myDialog.DefaultExt = ".txt";
            if (DefaultFileName != "")
            {
                myDialog.FileName = DefaultFileName;
            }
            if (myDialog.ShowDialog() == DialogResult.OK)
            {
                this.FILE_SaveContent(myDialog.FileName);
            }
        }
        public void FILE_SaveContent(string targetfilepath)
        {
            StringBuilder sb = new StringBuilder();
            foreach (TreeNode tn in this.tv.Nodes)
            {
                // Each top-level node becomes one line; WriteAllText replaces any existing file.
                sb.AppendLine(tn.Text);
            }
            // save to disk 
            System.IO.File.WriteAllText(targetfilepath, sb.ToString());
        }
        public TreeNode TV_AddNode(string text1, string text2)
        {
            return tv.Nodes.Add(string.Format(tnFormat, text1, text2));
        }
        public TreeNode TV_AddNode(string text1)
        {
            return tv.Nodes.Add(text1);
        }
        private void PSDguiTreeDlg_Load(object sender, EventArgs e)
        {
        }
        private void PSDguiTreeDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.HideOnClose)
            { 
                // Setting Cancel keeps the form and its nodes alive; Hide only takes the form off
                // screen.
                e.Cancel = HideOnClose; // this will delay/cancel the close operation
                Hide(); // hide the window
            }
        }
        public void GUI_ShowArrayListWindow()
        { 
            if (this.theAL == null) 
            {
                return;
            }
            // Each call appends again, so a second call duplicates the lines; every element must
            // be a string or the foreach cast throws.
            this.TopMost = true;
            foreach (string tns in this.theAL)
            {
                tv.Nodes.Add(tns);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PSDgui_TreeDlg));
      this.tsTop = new System.Windows.Forms.ToolStrip();
      this.btnCopyToClipboard = new System.Windows.Forms.ToolStripButton();
      this.btnSaveContent = new System.Windows.Forms.ToolStripButton();
      this.lblStatus2 = new System.Windows.Forms.ToolStripLabel();
      this.tv = new System.Windows.Forms.TreeView();
      this.toolStrip2 = new System.Windows.Forms.ToolStrip();
      this.btnClose = new System.Windows.Forms.ToolStripButton();
      this.lblStatus = new System.Windows.Forms.ToolStripLabel();
      this.btnF1 = new System.Windows.Forms.ToolStripButton();
      this.btnF2 = new System.Windows.Forms.ToolStripButton();
      this.btnF3 = new System.Windows.Forms.ToolStripButton();
      this.btnF4 = new System.Windows.Forms.ToolStripButton();
      this.tsTop.SuspendLayout();
      this.toolStrip2.SuspendLayout();
      this.SuspendLayout();
      // 
      // tsTop
      // 
      this.tsTop.ImageScalingSize = new System.Drawing.Size(25, 25);
      this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopyToClipboard,
            this.btnSaveContent,
            this.lblStatus2});
      this.tsTop.Location = new System.Drawing.Point(0, 0);
      this.tsTop.Name = "tsTop";
      this.tsTop.Size = new System.Drawing.Size(790, 32);
      this.tsTop.TabIndex = 0;
      this.tsTop.Text = "toolStrip1";
      // 
      // btnCopyToClipboard
      // 
      this.btnCopyToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnCopyToClipboard.Image = global::DorveRel.Properties.Resources.CopyClip;
      this.btnCopyToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnCopyToClipboard.Name = "btnCopyToClipboard";
      this.btnCopyToClipboard.Size = new System.Drawing.Size(29, 29);
      this.btnCopyToClipboard.Text = "--";
      this.btnCopyToClipboard.ToolTipText = "Copy content to clipboard";
      this.btnCopyToClipboard.Click += new System.EventHandler(this.btnCopyToClipboard_Click);
      // 
      // btnSaveContent
      // 
      this.btnSaveContent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.btnSaveContent.Image = global::DorveRel.Properties.Resources.Load1;
      this.btnSaveContent.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnSaveContent.Name = "btnSaveContent";
      this.btnSaveContent.Size = new System.Drawing.Size(29, 29);
      this.btnSaveContent.ToolTipText = "Save Content to text file";
      this.btnSaveContent.Click += new System.EventHandler(this.btnSaveContent_Click);
      // 
      // lblStatus2
      // 
      this.lblStatus2.Name = "lblStatus2";
      this.lblStatus2.Size = new System.Drawing.Size(0, 29);
      // 
      // tv
      // 
      this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tv.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.tv.FullRowSelect = true;
      this.tv.Location = new System.Drawing.Point(0, 32);
      this.tv.Name = "tv";
      this.tv.Size = new System.Drawing.Size(790, 378);
      this.tv.TabIndex = 1;
      // 
      // toolStrip2
      // 
      this.toolStrip2.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.toolStrip2.ImageScalingSize = new System.Drawing.Size(25, 25);
      this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.lblStatus,
            this.btnF1,
            this.btnF2,
            this.btnF3,
            this.btnF4});
      this.toolStrip2.Location = new System.Drawing.Point(0, 410);
      this.toolStrip2.Name = "toolStrip2";
      this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.toolStrip2.Size = new System.Drawing.Size(790, 32);
      this.toolStrip2.TabIndex = 2;
      this.toolStrip2.Text = "toolStrip2";
      // 
      // btnClose
      // 
      this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.btnClose.Image = global::DorveRel.Properties.Resources.close;
      this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnClose.Name = "btnClose";
      this.btnClose.Size = new System.Drawing.Size(65, 29);
      this.btnClose.Text = "Close";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // lblStatus
      // 
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(17, 29);
      this.lblStatus.Text = "--";
      this.lblStatus.Visible = false;
      // 
      // btnF1
      // 
      this.btnF1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnF1.Image = ((System.Drawing.Image)(resources.GetObject("btnF1.Image")));
      this.btnF1.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnF1.Name = "btnF1";
      this.btnF1.Size = new System.Drawing.Size(23, 29);
      // 
      // btnF2
      // 
      this.btnF2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnF2.Image = ((System.Drawing.Image)(resources.GetObject("btnF2.Image")));
      this.btnF2.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnF2.Name = "btnF2";
      this.btnF2.Size = new System.Drawing.Size(23, 29);
      // 
      // btnF3
      // 
      this.btnF3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnF3.Image = ((System.Drawing.Image)(resources.GetObject("btnF3.Image")));
      this.btnF3.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnF3.Name = "btnF3";
      this.btnF3.Size = new System.Drawing.Size(23, 29);
      // 
      // btnF4
      // 
      this.btnF4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnF4.Image = ((System.Drawing.Image)(resources.GetObject("btnF4.Image")));
      this.btnF4.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.btnF4.Name = "btnF4";
      this.btnF4.Size = new System.Drawing.Size(23, 29);
      // 
      // PSDgui_TreeDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(790, 442);
      this.Controls.Add(this.tv);
      this.Controls.Add(this.toolStrip2);
      this.Controls.Add(this.tsTop);
      this.DoubleBuffered = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "PSDgui_TreeDlg";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "PSDguiTreeDlg";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PSDguiTreeDlg_FormClosing);
      this.Load += new System.EventHandler(this.PSDguiTreeDlg_Load);
      this.MouseLeave += new System.EventHandler(this.PSDgui_TreeDlg_MouseLeave);
      this.tsTop.ResumeLayout(false);
      this.tsTop.PerformLayout();
      this.toolStrip2.ResumeLayout(false);
      this.toolStrip2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
        #endregion

        /// <summary>
        /// Closing on mouse leave goes through FormClosing, so with HideOnClose set the form is
        /// hidden instead.
        /// </summary>
        private void PSDgui_TreeDlg_MouseLeave(object sender, EventArgs e)
        {
            Close();
        }
    }
}
