namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toppanel = new System.Windows.Forms.Panel();
            this.openbtn = new System.Windows.Forms.Button();
            this.stdListeRapportUC1 = new Valdafen.SqlRunnner.XmlDatasetReader.StdListeRapportUC();
            this.viewSaveUc1 = new Valdafen.SqlRunnner.XmlDatasetReader.ViewSaveUc();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.listepage = new System.Windows.Forms.TabPage();
            this.sqlListeUc1 = new Valdafen.SqlRunnner.XmlDatasetReader.SqlListeUc();
            this.traepage = new System.Windows.Forms.TabPage();
            this.treeUc1 = new Valdafen.SqlRunnner.XmlDatasetReader.TreeUc();
            this.filterpanel = new System.Windows.Forms.Panel();
            this.filtertb = new System.Windows.Forms.TextBox();
            this.filterlbl = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toppanel.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.listepage.SuspendLayout();
            this.traepage.SuspendLayout();
            this.filterpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toppanel
            // 
            this.toppanel.Controls.Add(this.openbtn);
            this.toppanel.Controls.Add(this.stdListeRapportUC1);
            this.toppanel.Controls.Add(this.viewSaveUc1);
            this.toppanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.toppanel.Location = new System.Drawing.Point(0, 0);
            this.toppanel.Name = "toppanel";
            this.toppanel.Size = new System.Drawing.Size(784, 45);
            this.toppanel.TabIndex = 0;
            // 
            // openbtn
            // 
            this.openbtn.Location = new System.Drawing.Point(6, 12);
            this.openbtn.Name = "openbtn";
            this.openbtn.Size = new System.Drawing.Size(75, 23);
            this.openbtn.TabIndex = 0;
            this.openbtn.Text = "&Åbn...";
            this.openbtn.Click += new System.EventHandler(this.OpenbtnClick);
            // 
            // stdListeRapportUC1
            // 
            this.stdListeRapportUC1.Location = new System.Drawing.Point(87, 2);
            this.stdListeRapportUC1.Name = "stdListeRapportUC1";
            this.stdListeRapportUC1.Size = new System.Drawing.Size(355, 41);
            this.stdListeRapportUC1.TabIndex = 1;
            // 
            // viewSaveUc1
            // 
            this.viewSaveUc1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.viewSaveUc1.Location = new System.Drawing.Point(448, 2);
            this.viewSaveUc1.Name = "viewSaveUc1";
            this.viewSaveUc1.Size = new System.Drawing.Size(330, 41);
            this.viewSaveUc1.TabIndex = 2;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.listepage);
            this.tabControl1.Controls.Add(this.traepage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 45);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(784, 516);
            this.tabControl1.TabIndex = 3;
            // 
            // listepage
            // 
            this.listepage.Controls.Add(this.sqlListeUc1);
            this.listepage.Name = "listepage";
            this.listepage.Text = "Liste";
            // 
            // sqlListeUc1
            // 
            this.sqlListeUc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlListeUc1.Name = "sqlListeUc1";
            this.sqlListeUc1.TabIndex = 0;
            // 
            // traepage
            // 
            this.traepage.Controls.Add(this.treeUc1);
            this.traepage.Controls.Add(this.filterpanel);
            this.traepage.Name = "traepage";
            this.traepage.Text = "Træ";
            // 
            // treeUc1
            // 
            this.treeUc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeUc1.Name = "treeUc1";
            this.treeUc1.TabIndex = 1;
            // 
            // filterpanel
            // 
            this.filterpanel.Controls.Add(this.filtertb);
            this.filterpanel.Controls.Add(this.filterlbl);
            this.filterpanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.filterpanel.Name = "filterpanel";
            this.filterpanel.Size = new System.Drawing.Size(776, 28);
            this.filterpanel.TabIndex = 0;
            // 
            // filtertb
            // 
            this.filtertb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.filtertb.Location = new System.Drawing.Point(70, 4);
            this.filtertb.Name = "filtertb";
            this.filtertb.Size = new System.Drawing.Size(700, 20);
            this.filtertb.TabIndex = 1;
            this.filtertb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FiltertbKeyDown);
            // 
            // filterlbl
            // 
            this.filterlbl.AutoSize = true;
            this.filterlbl.Location = new System.Drawing.Point(8, 7);
            this.filterlbl.Name = "filterlbl";
            this.filterlbl.TabIndex = 0;
            this.filterlbl.Text = "Filter";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "XML (*.xml)|*.xml";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toppanel);
            this.Name = "MainForm";
            this.Text = "XmlDatasetReader";
            this.toppanel.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.listepage.ResumeLayout(false);
            this.traepage.ResumeLayout(false);
            this.filterpanel.ResumeLayout(false);
            this.filterpanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel toppanel;
        private System.Windows.Forms.Button openbtn;
        private StdListeRapportUC stdListeRapportUC1;
        private ViewSaveUc viewSaveUc1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage listepage;
        private SqlListeUc sqlListeUc1;
        private System.Windows.Forms.TabPage traepage;
        private TreeUc treeUc1;
        private System.Windows.Forms.Panel filterpanel;
        private System.Windows.Forms.TextBox filtertb;
        private System.Windows.Forms.Label filterlbl;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
    }
}
