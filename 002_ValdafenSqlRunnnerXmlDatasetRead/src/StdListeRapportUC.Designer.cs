using DevExpress.XtraEditors;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    partial class StdListeRapportUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.udvidgrp = new CheckEdit();
            this.udskrivbtn = new SimpleButton();
            this.opsaetningbtn = new SimpleButton();
            this.visudskriftbtn = new SimpleButton();
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udvidgrp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.udvidgrp);
            this.groupBox10.Controls.Add(this.udskrivbtn);
            this.groupBox10.Controls.Add(this.opsaetningbtn);
            this.groupBox10.Controls.Add(this.visudskriftbtn);
            this.groupBox10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox10.ForeColor = System.Drawing.Color.Black;
            this.groupBox10.Location = new System.Drawing.Point(0, 0);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(355, 41);
            this.groupBox10.TabIndex = 9;
            this.groupBox10.TabStop = false;
            // 
            // udvidgrp
            // 
            this.udvidgrp.Location = new System.Drawing.Point(255, 14);
            this.udvidgrp.Name = "udvidgrp";
            this.udvidgrp.Properties.Caption = "Udvid &grupper";
            this.udvidgrp.Size = new System.Drawing.Size(93, 19);
            this.udvidgrp.TabIndex = 3;
            // 
            // udskrivbtn
            // 
            this.udskrivbtn.Location = new System.Drawing.Point(6, 10);
            this.udskrivbtn.Name = "udskrivbtn";
            this.udskrivbtn.Size = new System.Drawing.Size(75, 23);
            this.udskrivbtn.TabIndex = 0;
            this.udskrivbtn.Text = "&Udskriv";
            this.udskrivbtn.Click += new System.EventHandler(this.udskrivbtn_Click);
            // 
            // opsaetningbtn
            // 
            this.opsaetningbtn.Location = new System.Drawing.Point(168, 10);
            this.opsaetningbtn.Name = "opsaetningbtn";
            this.opsaetningbtn.Size = new System.Drawing.Size(75, 23);
            this.opsaetningbtn.TabIndex = 2;
            this.opsaetningbtn.Text = "S&etup";
            this.opsaetningbtn.Click += new System.EventHandler(this.opsaetningbtn_Click);
            // 
            // visudskriftbtn
            // 
            this.visudskriftbtn.Location = new System.Drawing.Point(87, 10);
            this.visudskriftbtn.Name = "visudskriftbtn";
            this.visudskriftbtn.Size = new System.Drawing.Size(75, 23);
            this.visudskriftbtn.TabIndex = 1;
            this.visudskriftbtn.Text = "&Vis udskrift";
            this.visudskriftbtn.Click += new System.EventHandler(this.visudskriftbtn_Click);
            // 
            // StdListeRapportUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox10);
            this.Name = "StdListeRapportUC";
            this.Size = new System.Drawing.Size(355, 41);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.udvidgrp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox10;
        private CheckEdit udvidgrp;
        private SimpleButton udskrivbtn;
        private SimpleButton opsaetningbtn;
        private SimpleButton visudskriftbtn;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private SqlListeUc sqlListe;
    }
}
