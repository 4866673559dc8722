using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SqlRunner
{
    /// <summary>
    /// Asks for the script's parameters, one ParameterUc per marker in the order found.
    /// </summary>
    public partial class ParameterForm : Form
    {
        private readonly List<ParameterUc> _Parameters = new List<ParameterUc>();

        public ParameterForm(List<SQLrunner.SqlRunnerDB.ReplaceSet> replaces)
        {
            InitializeComponent();
            foreach (SQLrunner.SqlRunnerDB.ReplaceSet item in replaces)
            {
                ParameterUc uc = new ParameterUc(item);
                _Parameters.Add(uc);
                parameterpanel.Controls.Add(uc);
            }
            ClientSize = new System.Drawing.Size(ClientSize.Width, Math.Min(_Parameters.Count * 32, 480) + buttonpanel.Height + 10);
        }

        private void OkbtnClick(object sender, EventArgs e)
        {
            try
            {
                foreach (ParameterUc uc in _Parameters)
                    uc.Commit();
            }
            catch (FormatException)
            {
                // A 'dato' value that is not a date keeps the dialog open.
                fejllbl.Text = "Ugyldig dato";
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
