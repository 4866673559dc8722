namespace SqlRunner
{
    partial class ParameterForm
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
            this.parameterpanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonpanel = new System.Windows.Forms.Panel();
            this.fejllbl = new System.Windows.Forms.Label();
            this.okbtn = new System.Windows.Forms.Button();
            this.cancelbtn = new System.Windows.Forms.Button();
            this.buttonpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // parameterpanel
            // 
            this.parameterpanel.AutoScroll = true;
            this.parameterpanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameterpanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.parameterpanel.Location = new System.Drawing.Point(0, 0);
            this.parameterpanel.Name = "parameterpanel";
            this.parameterpanel.Padding = new System.Windows.Forms.Padding(5);
            this.parameterpanel.Size = new System.Drawing.Size(384, 100);
            this.parameterpanel.TabIndex = 0;
            this.parameterpanel.WrapContents = false;
            // 
            // buttonpanel
            // 
            this.buttonpanel.Controls.Add(this.fejllbl);
            this.buttonpanel.Controls.Add(this.okbtn);
            this.buttonpanel.Controls.Add(this.cancelbtn);
            this.buttonpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonpanel.Location = new System.Drawing.Point(0, 100);
            this.buttonpanel.Name = "buttonpanel";
            this.buttonpanel.Size = new System.Drawing.Size(384, 35);
            this.buttonpanel.TabIndex = 1;
            // 
            // fejllbl
            // 
            this.fejllbl.ForeColor = System.Drawing.Color.Red;
            this.fejllbl.Location = new System.Drawing.Point(5, 6);
            this.fejllbl.Name = "fejllbl";
            this.fejllbl.Size = new System.Drawing.Size(205, 26);
            this.fejllbl.TabIndex = 2;
            // 
            // okbtn
            // 
            this.okbtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.okbtn.Location = new System.Drawing.Point(216, 6);
            this.okbtn.Name = "okbtn";
            this.okbtn.Size = new System.Drawing.Size(75, 23);
            this.okbtn.TabIndex = 0;
            this.okbtn.Text = "OK";
            this.okbtn.Click += new System.EventHandler(this.OkbtnClick);
            // 
            // cancelbtn
            // 
            this.cancelbtn.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cancelbtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelbtn.Location = new System.Drawing.Point(297, 6);
            this.cancelbtn.Name = "cancelbtn";
            this.cancelbtn.Size = new System.Drawing.Size(75, 23);
            this.cancelbtn.TabIndex = 1;
            this.cancelbtn.Text = "Cancel";
            // 
            // ParameterForm
            // 
            this.AcceptButton = this.okbtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelbtn;
            this.ClientSize = new System.Drawing.Size(384, 135);
            this.Controls.Add(this.parameterpanel);
            this.Controls.Add(this.buttonpanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parametre";
            this.buttonpanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel parameterpanel;
        private System.Windows.Forms.Panel buttonpanel;
        private System.Windows.Forms.Label fejllbl;
        private System.Windows.Forms.Button okbtn;
        private System.Windows.Forms.Button cancelbtn;
    }
}
