namespace Valdafen.SqlRunnner.XmlDatasetReader
{
	partial class TreeUc
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.visfeltchk = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.slavecb = new System.Windows.Forms.ComboBox();
            this.mastercb = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.treegb = new System.Windows.Forms.GroupBox();
            this.datatree = new System.Windows.Forms.TreeView();
            this.datagb = new System.Windows.Forms.GroupBox();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.groupBox1.SuspendLayout();
            this.treegb.SuspendLayout();
            this.datagb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.visfeltchk);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.slavecb);
            this.groupBox1.Controls.Add(this.mastercb);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(527, 72);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tree ID\'s";
            // 
            // visfeltchk
            // 
            this.visfeltchk.AutoSize = true;
            this.visfeltchk.Location = new System.Drawing.Point(285, 17);
            this.visfeltchk.Name = "visfeltchk";
            this.visfeltchk.Size = new System.Drawing.Size(83, 17);
            this.visfeltchk.TabIndex = 5;
            this.visfeltchk.Text = "Vis feltpanel";
            this.visfeltchk.UseVisualStyleBackColor = true;
            this.visfeltchk.CheckedChanged += new System.EventHandler(this.VisfeltchkCheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(285, 43);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Show";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.Button1Click);
            // 
            // slavecb
            // 
            this.slavecb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.slavecb.FormattingEnabled = true;
            this.slavecb.Location = new System.Drawing.Point(70, 42);
            this.slavecb.Name = "slavecb";
            this.slavecb.Size = new System.Drawing.Size(206, 21);
            this.slavecb.TabIndex = 3;
            // 
            // mastercb
            // 
            this.mastercb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mastercb.FormattingEnabled = true;
            this.mastercb.Location = new System.Drawing.Point(70, 15);
            this.mastercb.Name = "mastercb";
            this.mastercb.Size = new System.Drawing.Size(206, 21);
            this.mastercb.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Slave";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Master";
            // 
            // treegb
            // 
            this.treegb.Controls.Add(this.datatree);
            this.treegb.Dock = System.Windows.Forms.DockStyle.Left;
            this.treegb.Location = new System.Drawing.Point(0, 75);
            this.treegb.Name = "treegb";
            this.treegb.Size = new System.Drawing.Size(143, 426);
            this.treegb.TabIndex = 2;
            this.treegb.TabStop = false;
            this.treegb.Text = "Tree";
            // 
            // datatree
            // 
            this.datatree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datatree.Location = new System.Drawing.Point(3, 16);
            this.datatree.Name = "datatree";
            this.datatree.Size = new System.Drawing.Size(137, 407);
            this.datatree.TabIndex = 0;
            this.datatree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DatatreeAfterSelect);
            // 
            // datagb
            // 
            this.datagb.Controls.Add(this.layoutControl1);
            this.datagb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.datagb.Location = new System.Drawing.Point(143, 75);
            this.datagb.Name = "datagb";
            this.datagb.Size = new System.Drawing.Size(384, 426);
            this.datagb.TabIndex = 3;
            this.datagb.TabStop = false;
            this.datagb.Text = "Data";
            this.datagb.Visible = false;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(3, 16);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(378, 407);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(378, 407);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(143, 75);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 426);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 72);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(527, 3);
            this.splitter2.TabIndex = 5;
            this.splitter2.TabStop = false;
            // 
            // TreeUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.datagb);
            this.Controls.Add(this.treegb);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.groupBox1);
            this.Name = "TreeUc";
            this.Size = new System.Drawing.Size(527, 501);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.treegb.ResumeLayout(false);
            this.datagb.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            this.ResumeLayout(false);
            
        }
		#endregion

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox treegb;
		private System.Windows.Forms.ComboBox slavecb;
		private System.Windows.Forms.ComboBox mastercb;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TreeView datatree;
		private System.Windows.Forms.GroupBox datagb;
		private DevExpress.XtraLayout.LayoutControl layoutControl1;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.CheckBox visfeltchk;
	}
}
