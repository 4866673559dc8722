namespace SqlRunner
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
            this.settingspanel = new System.Windows.Forms.Panel();
            this.serverlbl = new System.Windows.Forms.Label();
            this.servertb = new System.Windows.Forms.TextBox();
            this.databaselbl = new System.Windows.Forms.Label();
            this.databasetb = new System.Windows.Forms.TextBox();
            this.trustedchk = new System.Windows.Forms.CheckBox();
            this.userlbl = new System.Windows.Forms.Label();
            this.usertb = new System.Windows.Forms.TextBox();
            this.passwordlbl = new System.Windows.Forms.Label();
            this.passwordtb = new System.Windows.Forms.TextBox();
            this.additionallbl = new System.Windows.Forms.Label();
            this.additionaltb = new System.Windows.Forms.TextBox();
            this.runbtn = new System.Windows.Forms.Button();
            this.sqltb = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.logtb = new System.Windows.Forms.TextBox();
            this.settingspanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingspanel
            // 
            this.settingspanel.Controls.Add(this.serverlbl);
            this.settingspanel.Controls.Add(this.servertb);
            this.settingspanel.Controls.Add(this.databaselbl);
            this.settingspanel.Controls.Add(this.databasetb);
            this.settingspanel.Controls.Add(this.trustedchk);
            this.settingspanel.Controls.Add(this.userlbl);
            this.settingspanel.Controls.Add(this.usertb);
            this.settingspanel.Controls.Add(this.passwordlbl);
            this.settingspanel.Controls.Add(this.passwordtb);
            this.settingspanel.Controls.Add(this.additionallbl);
            this.settingspanel.Controls.Add(this.additionaltb);
            this.settingspanel.Controls.Add(this.runbtn);
            this.settingspanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.settingspanel.Location = new System.Drawing.Point(0, 0);
            this.settingspanel.Name = "settingspanel";
            this.settingspanel.Size = new System.Drawing.Size(584, 200);
            this.settingspanel.TabIndex = 0;
            // 
            // serverlbl
            // 
            this.serverlbl.AutoSize = true;
            this.serverlbl.Location = new System.Drawing.Point(8, 15);
            this.serverlbl.Name = "serverlbl";
            this.serverlbl.Size = new System.Drawing.Size(60, 13);
            this.serverlbl.TabIndex = 0;
            this.serverlbl.Text = "Server";
            // 
            // servertb
            // 
            this.servertb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.servertb.Location = new System.Drawing.Point(80, 12);
            this.servertb.Name = "servertb";
            this.servertb.Size = new System.Drawing.Size(400, 20);
            this.servertb.TabIndex = 1;
            // 
            // databaselbl
            // 
            this.databaselbl.AutoSize = true;
            this.databaselbl.Location = new System.Drawing.Point(8, 41);
            this.databaselbl.Name = "databaselbl";
            this.databaselbl.Size = new System.Drawing.Size(60, 13);
            this.databaselbl.TabIndex = 2;
            this.databaselbl.Text = "Database";
            // 
            // databasetb
            // 
            this.databasetb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.databasetb.Location = new System.Drawing.Point(80, 38);
            this.databasetb.Name = "databasetb";
            this.databasetb.Size = new System.Drawing.Size(400, 20);
            this.databasetb.TabIndex = 3;
            // 
            // trustedchk
            // 
            this.trustedchk.AutoSize = true;
            this.trustedchk.Location = new System.Drawing.Point(80, 64);
            this.trustedchk.Name = "trustedchk";
            this.trustedchk.Size = new System.Drawing.Size(62, 17);
            this.trustedchk.TabIndex = 4;
            this.trustedchk.Text = "Trusted";
            // 
            // userlbl
            // 
            this.userlbl.AutoSize = true;
            this.userlbl.Location = new System.Drawing.Point(8, 91);
            this.userlbl.Name = "userlbl";
            this.userlbl.Size = new System.Drawing.Size(60, 13);
            this.userlbl.TabIndex = 5;
            this.userlbl.Text = "User";
            // 
            // usertb
            // 
            this.usertb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.usertb.Location = new System.Drawing.Point(80, 88);
            this.usertb.Name = "usertb";
            this.usertb.Size = new System.Drawing.Size(400, 20);
            this.usertb.TabIndex = 6;
            // 
            // passwordlbl
            // 
            this.passwordlbl.AutoSize = true;
            this.passwordlbl.Location = new System.Drawing.Point(8, 117);
            this.passwordlbl.Name = "passwordlbl";
            this.passwordlbl.Size = new System.Drawing.Size(60, 13);
            this.passwordlbl.TabIndex = 7;
            this.passwordlbl.Text = "Password";
            // 
            // passwordtb
            // 
            this.passwordtb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.passwordtb.Location = new System.Drawing.Point(80, 114);
            this.passwordtb.Name = "passwordtb";
            this.passwordtb.Size = new System.Drawing.Size(400, 20);
            this.passwordtb.TabIndex = 8;
            this.passwordtb.UseSystemPasswordChar = true;
            // 
            // additionallbl
            // 
            this.additionallbl.AutoSize = true;
            this.additionallbl.Location = new System.Drawing.Point(8, 143);
            this.additionallbl.Name = "additionallbl";
            this.additionallbl.Size = new System.Drawing.Size(60, 13);
            this.additionallbl.TabIndex = 9;
            this.additionallbl.Text = "Additional";
            // 
            // additionaltb
            // 
            this.additionaltb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.additionaltb.Location = new System.Drawing.Point(80, 140);
            this.additionaltb.Name = "additionaltb";
            this.additionaltb.Size = new System.Drawing.Size(400, 20);
            this.additionaltb.TabIndex = 10;
            // 
            // runbtn
            // 
            this.runbtn.Location = new System.Drawing.Point(80, 168);
            this.runbtn.Name = "runbtn";
            this.runbtn.Size = new System.Drawing.Size(75, 23);
            this.runbtn.TabIndex = 11;
            this.runbtn.Text = "&Run";
            this.runbtn.Click += new System.EventHandler(this.RunbtnClick);
            // 
            // sqltb
            // 
            this.sqltb.AcceptsReturn = true;
            this.sqltb.AcceptsTab = true;
            this.sqltb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqltb.Font = new System.Drawing.Font("Courier New", 9F);
            this.sqltb.Location = new System.Drawing.Point(0, 200);
            this.sqltb.Multiline = true;
            this.sqltb.Name = "sqltb";
            this.sqltb.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.sqltb.Size = new System.Drawing.Size(584, 137);
            this.sqltb.TabIndex = 1;
            this.sqltb.WordWrap = false;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 337);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(584, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // logtb
            // 
            this.logtb.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.logtb.Location = new System.Drawing.Point(0, 340);
            this.logtb.Multiline = true;
            this.logtb.Name = "logtb";
            this.logtb.ReadOnly = true;
            this.logtb.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logtb.Size = new System.Drawing.Size(584, 120);
            this.logtb.TabIndex = 3;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 460);
            this.Controls.Add(this.sqltb);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.logtb);
            this.Controls.Add(this.settingspanel);
            this.Name = "MainForm";
            this.Text = "SQLrunner";
            this.settingspanel.ResumeLayout(false);
            this.settingspanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel settingspanel;
        private System.Windows.Forms.Label serverlbl;
        private System.Windows.Forms.TextBox servertb;
        private System.Windows.Forms.Label databaselbl;
        private System.Windows.Forms.TextBox databasetb;
        private System.Windows.Forms.CheckBox trustedchk;
        private System.Windows.Forms.Label userlbl;
        private System.Windows.Forms.TextBox usertb;
        private System.Windows.Forms.Label passwordlbl;
        private System.Windows.Forms.TextBox passwordtb;
        private System.Windows.Forms.Label additionallbl;
        private System.Windows.Forms.TextBox additionaltb;
        private System.Windows.Forms.Button runbtn;
        private System.Windows.Forms.TextBox sqltb;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.TextBox logtb;
    }
}
