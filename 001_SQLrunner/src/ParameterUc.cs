/*
 * A WinForms control that shows one query parameter as a question label beside an editable text
 * box, filled from a ReplaceSet. The constructor can prefill the box with the stored default. For
 * "streng" and "dato" defaults it strips the surrounding quotes so only the bare value is edited.
 * Commit turns the box text back into an SQL literal chosen by the parameter type and writes it to
 * Value. Reading Replace copies the raw box text into Value, so reading it after Commit replaces
 * the formatted literal with unformatted text.
 */
namespace SqlRunner
{
    using System;
    using System.Windows.Forms;

    public class ParameterUc : System.Windows.Forms.UserControl
    {
        private SQLrunner.SqlRunnerDB.ReplaceSet _Replace;

        private System.Windows.Forms.Label Questlbl;
        private System.Windows.Forms.TextBox valuetb;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public ParameterUc(SQLrunner.SqlRunnerDB.ReplaceSet replaceSet)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this._Replace = replaceSet;
            this.Questlbl.Text = replaceSet.Quest;
            if( replaceSet.ShowDefault )
            {
                // Type is matched case-insensitively; any type other than the three listed keeps
                // the stored value as it is.
                switch( this._Replace.Type.ToLower() )
                {
                    case "tal":
                        this.valuetb.Text = replaceSet.Value ;
                        break;
                    case "streng":
                    case "dato":
                        // Only a leading quote is checked, then the first and last characters are
                        // both dropped: "'abc'" shows as abc. Two-character values such as "''"
                        // are left whole.
                        if( replaceSet.Value.Length > 2 && ( replaceSet.Value.IndexOf("'") == 0 ) ) 
                            this.valuetb.Text = replaceSet.Value.Substring(1,replaceSet.Value.Length-2);
                        else
                            this.valuetb.Text = replaceSet.Value;
                        break;
                    default:
                        this.valuetb.Text = replaceSet.Value;
                        break;
                }
            }
        }

        public SQLrunner.SqlRunnerDB.ReplaceSet Replace
        {
            get
            {
                _Replace.Value = valuetb.Text;
                return _Replace;
            }
            set{ _Replace = value;}
        }

        public static string StrtoDBStr( string astr) 
        {
            // Empty input yields the bare SQL keyword null, not an empty quoted string.
            if( astr.Length <= 0 ) return "null";
            // Each quote character is doubled so it survives inside the literal: O'Neil becomes
            // 'O''Neil'.
            return "'" + astr.Replace("'", "''").Replace("´", "´´").Replace("`", "``") + "'";
        }

        public static string MakeDbDateStr( DateTime aDato, bool fra )
        {
            string sTid;
            // With fra true the range starts at midnight; with false it ends at the last second of
            // the day.
            if ( fra ) sTid=" 00:00:00.000";
            else       sTid=" 23:59:59.000";

            string monthStr=aDato.Month.ToString();
            if (monthStr.Length==1) monthStr="0"+monthStr;
            string dStr=aDato.Day.ToString();
            if (dStr.Length==1) dStr="0"+dStr;

            // Month and day are zero-padded so style 121 can parse them: day 5 of month 3 gives
            // "-03-05".
            return "convert(DateTime, '" + aDato.Year + "-" + monthStr + "-" + dStr + sTid + "', 121)";
        }

        public static string MakeDbDateTimeStr( DateTime aDato )
        {
            string hStr=aDato.Hour.ToString();
            if ( hStr.Length < 2 ) hStr= "0" + hStr;
            string mStr=aDato.Minute.ToString();
            if ( mStr.Length < 2 ) mStr= "0" + mStr;
            string sTid=  " " + hStr + ":" + mStr + ":00.000";

            string monthStr=aDato.Month.ToString();
            if (monthStr.Length==1) monthStr="0"+monthStr;
            string dStr=aDato.Day.ToString();
            if (dStr.Length==1) dStr="0"+dStr;
            string aar= aDato.Year.ToString();
            // Years before 1899 are clamped to 1899. Seconds are always written as 00, so any
            // seconds in aDato are dropped.
            if ( aDato.Year < 1899 ) aar="1899";  // Min SqlDato
            while ( aar.Length < 4 ) aar = "0" + aar;

            return "convert(DateTime, '" + aar + "-" + monthStr + "-" + dStr + sTid + "', 121)";

        }
        public void Commit()
        {
            switch( this._Replace.Type.ToLower() )
            {
                    // Numbers go into the SQL unquoted, exactly as typed.
                    case "tal":
                        this._Replace.Value= valuetb.Text;
                        break;
                    case "dato":
                        // Convert.ToDateTime parses with the current culture and throws
                        // FormatException on text it cannot read, leaving Value unchanged.
                        this._Replace.Value= MakeDbDateTimeStr(System.Convert.ToDateTime(valuetb.Text));
                        break;
                    case "streng":
                        // Empty text becomes null through StrtoDBStr.
                        this._Replace.Value= StrtoDBStr(valuetb.Text);
                        break;
                    default:
                        this._Replace.Value= valuetb.Text;
                        break;
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Questlbl = new System.Windows.Forms.Label();
            this.valuetb = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // Questlbl
            // 
            this.Questlbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Questlbl.Location = new System.Drawing.Point(18, 0);
            this.Questlbl.Name = "Questlbl";
            this.Questlbl.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.Questlbl.Size = new System.Drawing.Size(159, 21);
            this.Questlbl.TabIndex = 0;
            // 
            // valuetb
            // 
            this.valuetb.Dock = System.Windows.Forms.DockStyle.Right;
            this.valuetb.Location = new System.Drawing.Point(177, 0);
            this.valuetb.Name = "valuetb";
            this.valuetb.Size = new System.Drawing.Size(156, 20);
            this.valuetb.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(18, 21);
            this.panel1.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(333, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(15, 21);
            this.panel2.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 21);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(348, 5);
            this.panel3.TabIndex = 4;
            // 
            // ParameterUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.Questlbl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.valuetb);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Name = "ParameterUc";
            this.Size = new System.Drawing.Size(348, 26);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        }
    }
