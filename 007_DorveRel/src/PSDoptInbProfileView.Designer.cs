namespace DorveRel
{
    partial class PSDoptInbProfileView
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Distance");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Velocity");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Acceleration");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Jerk");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Time");
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnStartProfilePlayer = new System.Windows.Forms.ToolStripButton();
            this.btnStopMovement = new System.Windows.Forms.ToolStripButton();
            this.scProfileViewer = new System.Windows.Forms.SplitContainer();
            this.tv = new System.Windows.Forms.TreeView();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scProfileViewer)).BeginInit();
            this.scProfileViewer.Panel1.SuspendLayout();
            this.scProfileViewer.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStartProfilePlayer,
            this.btnStopMovement});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(400, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnStartProfilePlayer
            // 
            this.btnStartProfilePlayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStartProfilePlayer.Image = global::DorveRel.Properties.Resources.posr1;
            this.btnStartProfilePlayer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStartProfilePlayer.Name = "btnStartProfilePlayer";
            this.btnStartProfilePlayer.Size = new System.Drawing.Size(23, 22);
            this.btnStartProfilePlayer.Text = "toolStripButton1";
            this.btnStartProfilePlayer.ToolTipText = "Start Profile Test Move";
            this.btnStartProfilePlayer.Click += new System.EventHandler(this.btnStartProfilePlayer_Click);
            // 
            // btnStopMovement
            // 
            this.btnStopMovement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStopMovement.Image = global::DorveRel.Properties.Resources.stop;
            this.btnStopMovement.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStopMovement.Name = "btnStopMovement";
            this.btnStopMovement.Size = new System.Drawing.Size(23, 22);
            this.btnStopMovement.ToolTipText = "Stop Movement";
            this.btnStopMovement.Click += new System.EventHandler(this.btnStopMovement_Click);
            // 
            // scProfileViewer
            // 
            this.scProfileViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scProfileViewer.Location = new System.Drawing.Point(0, 25);
            this.scProfileViewer.Name = "scProfileViewer";
            // 
            // scProfileViewer.Panel1
            // 
            this.scProfileViewer.Panel1.Controls.Add(this.tv);
            // 
            // scProfileViewer.Panel2
            // 
            this.scProfileViewer.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.scProfileViewer_Panel2_Paint);
            this.scProfileViewer.Panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.scProfileViewer_Panel2_MouseMove);
            this.scProfileViewer.Size = new System.Drawing.Size(400, 185);
            this.scProfileViewer.SplitterDistance = 133;
            this.scProfileViewer.TabIndex = 1;
            // 
            // tv
            // 
            this.tv.CheckBoxes = true;
            this.tv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tv.Location = new System.Drawing.Point(0, 0);
            this.tv.Name = "tv";
            treeNode1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            treeNode1.Checked = true;
            treeNode1.Name = "Dis";
            treeNode1.Text = "Distance";
            treeNode2.BackColor = System.Drawing.Color.Cyan;
            treeNode2.Checked = true;
            treeNode2.Name = "Vel";
            treeNode2.Text = "Velocity";
            treeNode3.BackColor = System.Drawing.Color.Red;
            treeNode3.Checked = true;
            treeNode3.Name = "Acc";
            treeNode3.Text = "Acceleration";
            treeNode4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            treeNode4.Checked = true;
            treeNode4.Name = "Jerk";
            treeNode4.Text = "Jerk";
            treeNode5.BackColor = System.Drawing.Color.White;
            treeNode5.Checked = true;
            treeNode5.Name = "Tim";
            treeNode5.Text = "Time";
            this.tv.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5});
            this.tv.Size = new System.Drawing.Size(133, 185);
            this.tv.TabIndex = 1;
            this.tv.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterCheck);
            this.tv.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_AfterSelect);
            // 
            // PSDoptInbProfileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scProfileViewer);
            this.Controls.Add(this.toolStrip1);
            this.Name = "PSDOptInbProfileView";
            this.Size = new System.Drawing.Size(400, 210);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.scProfileViewer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scProfileViewer)).EndInit();
            this.scProfileViewer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SplitContainer scProfileViewer;
        private System.Windows.Forms.ToolStripButton btnStartProfilePlayer;
        private System.Windows.Forms.TreeView tv;
        private System.Windows.Forms.ToolStripButton btnStopMovement;
    }
}
