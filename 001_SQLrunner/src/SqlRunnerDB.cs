/*
 * Runs a SQL Server script as a series of separately executed pieces. Settings and script text
 * come from an XML file read by the filename constructor, or from the public properties. Execute
 * first resolves inline parameter markers through a dialog into RunSql, then splits RunSql on
 * "--split--" and runs each piece on a fresh connection. Each piece can run in its own
 * transaction, and its results can be saved as XML. Progress goes through AddText to OnAddText
 * subscribers and the Messages buffer, and through WriteToEventLog to the event log and stderr.
 * ExecuteCheckConstraints is a separate check that reports constraint violations on stderr.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using SqlRunner;


namespace SQLrunner
{
    public class SqlRunnerDB
    {
        public delegate void OnAddTextEvent(string aText);
        /// <summary>
        /// Filled by ParSplit with one ReplaceSet per marked line and cleared at the start of every
        /// run.
        /// </summary>
        List<ReplaceSet> _Replaces = new List<ReplaceSet>();
        /// <summary>
        /// Subscribers receive the raw text; the timestamped form goes only into Messages.
        /// </summary>
        public event OnAddTextEvent OnAddText;

        public string Server { get; set;}
        public string Database { get; set; }
        public bool Trusted { get; set; }
        public string Dbuser { get; set; }
        public string Dbpassword { get; set; }
        public string Additional { get; set; }
        public string Sql { get; set; }
        public System.Text.StringBuilder Messages { get; set; }
        public bool Writetoeventlog { get; set; }
        /// <summary>
        /// These four flags are set only by LoadFile; otherwise they stay false.
        /// </summary>
        bool StopOnError { get; set; }
        bool UseTransaction { get; set; }
        bool ResultInXml { get; set; }
        bool SchemaDefinXml { get; set; }
        /// <summary>
        /// Sql after parameter substitution; this, not Sql, is what Execute splits and runs.
        /// </summary>
        string RunSql = "";


        public SqlRunnerDB()
        {
        }

        /// <summary>
        /// Settings load only if the file exists; otherwise every property keeps its default.
        /// </summary>
        public SqlRunnerDB(string afilename)
        {
            if (System.IO.File.Exists(afilename))  LoadFile(afilename);
        }

        private string ConnectionString
        {
            get
            {
                // For trusted mode the literal "Trusted" is passed as the user, which
                // GetConnectionString recognises as the signal to use the integrated-security
                // template.
                return Trusted ? GetConnectionString(Server, Database, "Trusted", "", Additional) : GetConnectionString(Server, Database, Dbuser, Dbpassword, Additional);
            }
        }

        private void LoadFile(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);
            if (doc.DocumentElement != null)
            {
                // Server, Database, DBUser and DBPassword fill only properties that are still null
                // or empty, so values set before loading win. The boolean flags and Additional
                // always overwrite, and Convert.ToBoolean throws on any text other than true or
                // false.
                XmlNode node = doc.DocumentElement.SelectSingleNode("/SQLrunner/Connection");
                foreach (XmlAttribute attr in node.Attributes)
                {
                    switch (attr.Name)
                    {
                        case "Server":
                            if (String.IsNullOrEmpty(Server)) Server = attr.Value;
                            break;
                        case "Database":
                            if (String.IsNullOrEmpty(Database)) Database = attr.Value;
                            break;
                        case "Trusted":
                            Trusted = Convert.ToBoolean(attr.Value);
                            break;
                        case "DBUser":
                            if (String.IsNullOrEmpty(Dbuser)) Dbuser = attr.Value;
                            break;
                        case "DBPassword":
                            if (String.IsNullOrEmpty(Dbpassword)) Dbpassword = Security.Decrypt(attr.Value);
                            break;
                        case "StopOnError":
                            StopOnError = Convert.ToBoolean(attr.Value);
                            break;
                        case "UseTransaction":
                            UseTransaction = Convert.ToBoolean(attr.Value);
                            break;
                        case "ResultInXml":
                            ResultInXml = Convert.ToBoolean(attr.Value);
                            break;
                        // The XML attribute is spelled SchemaDefiXml and maps to SchemaDefinXml.
                        case "SchemaDefiXml":
                            SchemaDefinXml = Convert.ToBoolean(attr.Value);
                            break;


                        case "Additional":
                            Additional = attr.Value;
                            break;
                    }

                }
                // The whole inner text of the SQL element becomes the script.
                node = doc.DocumentElement.SelectSingleNode("/SQLrunner/SQL");
                Sql = node.InnerText;
            }
        }

        private void WriteToEventLog(string log, EventLogEntryType type)
        {
            // Writing to the event log is optional, but errors are always echoed to stderr below.
            if (Writetoeventlog)
            {
                if (!EventLog.SourceExists("SQLRunner"))
                    EventLog.CreateEventSource("SQLRunner", "Application");

                EventLog.WriteEntry("SQLRunner", log, type);
            }
            if (type == System.Diagnostics.EventLogEntryType.Error) Console.Error.WriteLine(log);
        }

        public static string GetConnectionString(string aServer, string aDatabase, string aUser, string aPassword,string add)
        {
            // Placeholders ¤1 to ¤4 take server, database, user and password. For example, ("srv",
            // "db", "Trusted", "", null) yields "Data Source=srv;Initial
            // Catalog=db;Trusted_Connection=Yes;Pooling='false'". With pooling off, each Close
            // ends the physical connection.
            string connStr = "Data Source=¤1;Initial Catalog=¤2;User ID=¤3;Password=¤4;Pooling='false'";
            if (aUser.Equals("Trusted")) connStr = "Data Source=¤1;Initial Catalog=¤2;Trusted_Connection=Yes;Pooling='false'";

            // Extra options are appended before substitution, so any placeholder text in them is
            // filled too.
            if (!String.IsNullOrEmpty(add)) connStr += ";"+add;

            if (connStr.Length > 0)
            {
                connStr = connStr.Replace("¤1", aServer);
                connStr = connStr.Replace("¤2", aDatabase);
                connStr = connStr.Replace("¤3", aUser);
                connStr = connStr.Replace("¤4", aPassword);
            }
            return connStr;
        }

        private void AddText(string text)
        {
            if (OnAddText != null) OnAddText(text);
            // Messages is created by Execute; AddText relies on that.
            Messages.AppendLine(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + ": " + text);
        }


        /// <summary>
        /// For every non-empty line holding "--#[", the last space-separated token before the
        /// marker is taken as the default value. That token plus the rest of the line forms the
        /// replace key. For example, "WHERE id = 42 --#['Id'|'int']" gives the key
        /// "42--#['Id'|'int']". Returns false on dialog cancel or on an exception, and true with no
        /// dialog when nothing is marked.
        /// </summary>
        private bool ParSplit()
        {
            try
            {
                RunSql = Sql;

                string[] Lines = Sql.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                _Replaces.Clear();

                // Locate Parameters name -> --#['Name'|'type'|'nodef']
                foreach (string item in Lines)
                {
                    int asp = item.IndexOf("--#[");
                    if (asp > 0)
                    {
                        string part1 = item.Substring(0, asp);
                        string part2 = item.Substring(asp, item.Length - asp);

                        string[] parts = part1.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        string org = part1;
                        // If the text before the marker is only spaces, the whole of it is used as
                        // the key prefix.
                        if (parts.Length > 0) org = parts[parts.Length - 1];

                        _Replaces.Add(new ReplaceSet(org + part2));
                    }
                }

                if (_Replaces.Count > 0)
                {
                    ParameterForm form = new ParameterForm(_Replaces);

                    if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        foreach (ReplaceSet item in _Replaces)
                        {
                            // Each key, including its marker comment, is replaced by the user's
                            // value in list order, so only that exact token-plus-marker text
                            // changes.
                            RunSql = RunSql.Replace(item.Org, item.Value);
                        }
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                AddText("Error: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns false on parameter cancel, on a failing piece when StopOnError is set, or on an
        /// outer exception. It returns true when pieces failed but StopOnError is off.
        /// </summary>
        public bool Execute()
        {
            Messages = new System.Text.StringBuilder();

            string name = "";

            if (!ParSplit()){
                AddText("Parameters cancel");
                return false;
            }

            WriteToEventLog("SQL execution started", EventLogEntryType.Information);

           try
           {
                // Empty pieces are dropped, so the default names "SQL 1", "SQL 2", … count only
                // non-empty pieces.
                string[] terms = RunSql.Split(new string[] {"--split--"}, StringSplitOptions.RemoveEmptyEntries);
                int counter = 1;
                foreach (string item in terms)
                {
                    name = "SQL " + (counter++);

                    #region search for --name--
                    // The rest of the first line containing "--name--", after its 8 characters,
                    // replaces the default name; for example, "--name--Load users" gives "Load
                    // users".
                    if (item.IndexOf("--name--") >= 0)
                    {
                        bool found = false;
                        string[] newlines = item.Split(new string[] { Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        do
                        {
                            if (newlines[i].IndexOf("--name--") >= 0)
                            {
                                name = newlines[i].Substring(newlines[i].IndexOf("--name--") + 8, newlines[i].Length - newlines[i].IndexOf("--name--") - 8);
                                found = true;
                            }
                            if (++i > newlines.Length) found = true;
                        } while (!found);
                    }
                    #endregion

                    AddText("Name : "+name);

                    // Every piece gets its own connection, so session state such as temporary
                    // tables does not carry over to the next piece.
                    using (SqlConnection conn = new SqlConnection())
                    {
                        conn.ConnectionString = ConnectionString;
                        conn.Open();
                        SqlCommand cmd = new SqlCommand();
                        cmd.Connection = conn;
                        cmd.CommandText = item;

                        // Start a local transaction.
                        SqlTransaction sqlTran = null;
                        // A transaction covers only this piece: it is committed after success and
                        // rolled back on an exception.
                        if (UseTransaction) sqlTran = conn.BeginTransaction();
                        // Enlist a command in the current transaction.
                        try
                        {
                            if (UseTransaction) cmd.Transaction = sqlTran;
                            // Execute the command.
                            if (ResultInXml)
                            {
                                // Results are written to <startup folder>\<name>.xml, replacing
                                // any file of that name; SchemaDefinXml adds the inline schema.
                                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                                using (DataSet ds = new DataSet())
                                {
                                    da.Fill(ds);
                                    if (SchemaDefinXml)
                                            ds.WriteXml(Application.StartupPath + "\\" + name + ".xml", XmlWriteMode.WriteSchema);
                                    else
                                        ds.WriteXml(Application.StartupPath + "\\" + name + ".xml", XmlWriteMode.IgnoreSchema);
                                }
                            }
                            else
                                cmd.ExecuteNonQuery();
                            if (UseTransaction && sqlTran != null) sqlTran.Commit();
                            AddText("Command completed succesfully");
                            WriteToEventLog("SQL execution: "+Environment.NewLine+"Name : "+name+Environment.NewLine+"Command completed succesfully", EventLogEntryType.Information);
                       }
                        catch (Exception ex)
                        {
                            if (UseTransaction && sqlTran!=null) sqlTran.Rollback();
                            AddText("Error: "+ex.Message);
                            WriteToEventLog("SQL execution failed:"+Environment.NewLine+"Name : " + name + Environment.NewLine + ex.Message, EventLogEntryType.Error);
                            // Returning here still runs the finally and disposes the connection;
                            // without StopOnError the loop goes on to the next piece.
                            if (StopOnError) return false;
                        }
                        finally
                        {
                            conn.Close();
                        }
                    }
                }

                // Logged even when some pieces failed, as long as StopOnError was off.
                WriteToEventLog("SQL execution ended", EventLogEntryType.Information);
            }
            catch (Exception e)
            {
                AddText("Error: " + e.Message);
                WriteToEventLog("SQL execution failed:" + Environment.NewLine + "Name : " + name + Environment.NewLine + e.Message, EventLogEntryType.Error);
                return false;
            }
            return true;

        }

        /// <summary>
        /// The DBCC command returns one row per violated constraint. Each row is written to stderr
        /// with its fields separated by spaces, and any row makes the result false. Messages and
        /// OnAddText are not used.
        /// </summary>
        public bool ExecuteCheckConstraints()
        {
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = ConnectionString;
                conn.Open();

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = "DBCC CHECKCONSTRAINTS WITH ALL_CONSTRAINTS";

                SqlDataReader dreader = cmd.ExecuteReader();
                bool WithErrors = false;
                while (dreader != null && dreader.Read())
                {
                    WithErrors = true;
                    for (int i = 0; i < dreader.FieldCount; i++)
                        Console.Error.Write(dreader.GetString(i) + " ");
                    Console.Error.WriteLine();
                }

                if (WithErrors) return false;

            }
            return true;
        }

        /// <summary>
        /// One parameter taken from a marked line: Org is the exact text to replace, Value starts
        /// as the default token, and Quest, Type and ShowDefault come from the marker.
        /// </summary>
        public class ReplaceSet
        {
            public string Org { get; private set; }
            public ReplaceSet(string aOrg)
            {
                Org = aOrg;
                ShowDefault = true;
                Split();
            }

            public string Quest { get; set; }
            public string Type { get; set; }
            public string Value { get; set; }
            public bool ShowDefault { get; set; }

            /// <summary>
            /// Splits -> NAME,TYPE,SHOW
            /// </summary>
            private void Split()
            {
                // Value is the text before the marker. parString drops "--#[" and the last
                // character. Each part then loses its first and last character (the quotes). For
                // example, "42--#['Id'|'int'|'nodef']" gives Value "42", Quest "Id", Type "int"
                // and ShowDefault false.
                int arg = Org.IndexOf("--#[");
                Value = Org.Substring(0, arg);

                string parString = Org.Substring(arg + 4, Org.Length - arg-5);
                string[] pars = parString.Split('|');

                if (pars.Length > 0) Quest = pars[0].Substring(1, pars[0].Length - 2);
                if (pars.Length > 1) Type = pars[1].Substring(1, pars[1].Length - 2);
                // ShowDefault stays true unless the third part equals nodef, ignoring case.
                if (pars.Length > 2) ShowDefault = pars[2].Substring(1, pars[2].Length - 2).ToLower()!="nodef";

            }
        }
    }
}
