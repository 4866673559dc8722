namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    partial class ViewSaveUc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox layoutgb;
        private DevExpress.XtraEditors.SimpleButton deletebtn;
        private DevExpress.XtraEditors.SimpleButton choosebtn;
        private DevExpress.XtraEditors.SimpleButton savebtn;
        private System.Windows.Forms.ComboBox opscb;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer timer1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewSaveUc));
            this.layoutgb = new System.Windows.Forms.GroupBox();
            this.deletebtn = new DevExpress.XtraEditors.SimpleButton();
            this.choosebtn = new DevExpress.XtraEditors.SimpleButton();
            this.savebtn = new DevExpress.XtraEditors.SimpleButton();
            this.opscb = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.layoutgb.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutgb
            // 
            this.layoutgb.Controls.Add(this.deletebtn);
            this.layoutgb.Controls.Add(this.choosebtn);
            this.layoutgb.Controls.Add(this.savebtn);
            this.layoutgb.Controls.Add(this.opscb);
            this.layoutgb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutgb.ForeColor = System.Drawing.Color.Black;
            this.layoutgb.Location = new System.Drawing.Point(0, 0);
            this.layoutgb.Name = "layoutgb";
            this.layoutgb.Size = new System.Drawing.Size(255, 41);
            this.layoutgb.TabIndex = 3;
            this.layoutgb.TabStop = false;
            this.layoutgb.Text = Titel;
            // 
            // deletebtn
            // 
            this.deletebtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.deletebtn.Image = (System.Drawing.Image)resources.GetObject("deletebtn.Image");
            this.deletebtn.Location = new System.Drawing.Point(197, 14);
            this.deletebtn.Name = "deletebtn";
            this.deletebtn.Size = new System.Drawing.Size(25, 21);
            this.deletebtn.TabIndex = 2;
            this.toolTip1.SetToolTip(this.deletebtn, "Slet");
            this.deletebtn.Click += new System.EventHandler(this.DeletebtnClick);
            // 
            // choosebtn
            // 
            this.choosebtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.choosebtn.Image = (System.Drawing.Image)resources.GetObject("choosebtn.Image");
            this.choosebtn.Location = new System.Drawing.Point(223, 14);
            this.choosebtn.Name = "choosebtn";
            this.choosebtn.Size = new System.Drawing.Size(25, 21);
            this.choosebtn.TabIndex = 3;
            this.toolTip1.SetToolTip(this.choosebtn, "Udfør");
            this.choosebtn.Click += new System.EventHandler(this.ChoosebtnClick);
            // 
            // savebtn
            // 
            this.savebtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.savebtn.Image = (System.Drawing.Image)resources.GetObject("savebtn.Image");
            this.savebtn.Location = new System.Drawing.Point(171, 14);
            this.savebtn.Name = "savebtn";
            this.savebtn.Size = new System.Drawing.Size(25, 21);
            this.savebtn.TabIndex = 1;
            this.toolTip1.SetToolTip(this.savebtn, "Gem");
            this.savebtn.Click += new System.EventHandler(this.SavebtnClick);
            // 
            // opscb
            // 
            this.opscb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.opscb.FormattingEnabled = true;
            this.opscb.Location = new System.Drawing.Point(6, 14);
            this.opscb.Name = "opscb";
            this.opscb.Size = new System.Drawing.Size(162, 21);
            this.opscb.TabIndex = 0;
            this.toolTip1.SetToolTip(this.opscb, "Vælg layout");
            this.opscb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OpscbKeyDown);
            // 
            // timer1
            // 
            this.timer1.Interval = 5000;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // ViewSaveUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutgb);
            this.Name = "ViewSaveUc";
            this.Size = new System.Drawing.Size(255, 41);
            this.layoutgb.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
