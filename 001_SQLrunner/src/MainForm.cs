using System;
using System.Windows.Forms;
using SQLrunner;

namespace SqlRunner
{
    /// <summary>
    /// Shows the script's connection and SQL and runs it. With /noui no window appears: the
    /// script runs as loaded, the log goes to stdout and the form closes.
    /// </summary>
    public partial class MainForm : Form
    {
        private SqlRunnerDB _Db;

        public MainForm()
        {
            InitializeComponent();
        }

        public Params Params { get; set; }

        /// <summary>
        /// 0 when everything succeeded, 2 when the script failed or its parameters were
        /// cancelled, 3 when the constraint check found violations.
        /// </summary>
        public int ExitCode { get; private set; }

        public bool NoUI()
        {
            return Params != null && Params.NoUI;
        }

        /// <summary>
        /// Loads the script when Application.Run shows the form, so that an exception from the
        /// file or the run leaves Application.Run.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && _Db == null)
            {
                _Db = Params != null && Params.FileName != null ? new SqlRunnerDB(Params.FileName) : new SqlRunnerDB();
                _Db.Writetoeventlog = Params != null && Params.EventLog;
                _Db.OnAddText += AddLog;
                if (NoUI())
                {
                    Run();
                    Console.Write(_Db.Messages);
                    // Closing a form that was never shown ends Application.Run only once it has
                    // a handle.
                    CreateHandle();
                    Close();
                    return;
                }
                servertb.Text = _Db.Server;
                databasetb.Text = _Db.Database;
                trustedchk.Checked = _Db.Trusted;
                usertb.Text = _Db.Dbuser;
                passwordtb.Text = _Db.Dbpassword;
                additionaltb.Text = _Db.Additional;
                sqltb.Text = _Db.Sql;
            }
            base.SetVisibleCore(NoUI() ? false : value);
        }

        private void Run()
        {
            if (!_Db.Execute())
                ExitCode = 2;
            else if (Params != null && Params.Check && !_Db.ExecuteCheckConstraints())
                ExitCode = 3;
            else
                ExitCode = 0;
        }

        private void AddLog(string aText)
        {
            logtb.AppendText(aText + Environment.NewLine);
        }

        private void RunbtnClick(object sender, EventArgs e)
        {
            _Db.Server = servertb.Text;
            _Db.Database = databasetb.Text;
            _Db.Trusted = trustedchk.Checked;
            _Db.Dbuser = usertb.Text;
            _Db.Dbpassword = passwordtb.Text;
            _Db.Additional = additionaltb.Text;
            _Db.Sql = sqltb.Text;
            logtb.Clear();
            Cursor = Cursors.WaitCursor;
            try
            {
                Run();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
    }
}
