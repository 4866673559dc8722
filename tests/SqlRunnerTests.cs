/*
 * Runs SqlRunner end to end against the fixture's server. It runs it as a separate mono process
 * with /noui to check exit codes, stdout and stderr, and in process through SqlRunnerDB and
 * MainForm to check messages, the window and the parameter dialog. Each test uses its own database
 * name, so rows left by one test cannot affect another, and Table is created with IF NOT EXISTS so
 * it can run again in the same database. After a run the tests read the outcome back with the
 * fixture's Scalar. Parameter dialogs are answered by a WinForms timer while Execute waits.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SqlRunner;
using SQLrunner;
using Xunit;

namespace Tests
{
    public class SqlRunnerTests : IClassFixture<SqlRunnerFixture>
    {
        private const string Table = "CREATE TABLE IF NOT EXISTS Users (Id INTEGER PRIMARY KEY, Name NVARCHAR(50));\n";
        private readonly SqlRunnerFixture _Fixture;

        public SqlRunnerTests(SqlRunnerFixture fixture)
        {
            _Fixture = fixture;
        }

        [Fact]
        public void NoUiRunsNamedStepsAndEndsWithZero()
        {
            // Steps are separated by --split-- and named by a --name-- line, and each name shows
            // up in stdout as "Name : ...".
            string script = _Fixture.Script("steps", "--name--Create table\n" + Table + "--split--\n--name--Load users\nINSERT INTO Users (Name) VALUES ('Anna');\nINSERT INTO Users (Name) VALUES ('Bo');\n", "StopOnError=\"True\"");

            var result = SqlRunnerFixture.Run(script, "/NOUI");

            Assert.Equal(0, result.Item1);
            Assert.Contains("Name : Create table", result.Item2);
            Assert.Contains("Name : Load users", result.Item2);
            // There is one success line per step: two steps, two lines.
            Assert.Equal(2, result.Item2.Split('\n').Count(l => l.Contains("Command completed succesfully")));
            // Both inserts of the second step must have landed.
            Assert.Equal("Anna,Bo", _Fixture.Scalar("steps", "SELECT group_concat(Name) FROM Users"));
        }

        [Fact]
        public void NoUiExitCodesForMissingAndBrokenFiles()
        {
            // A file that does not exist ends with exit code 2 and the same cancel message as a
            // cancelled parameter dialog.
            var missing = SqlRunnerFixture.Run(Path.Combine(SqlRunnerFixture.BinDir, "missing.xml"), "-noui");
            Assert.Equal(2, missing.Item1);
            Assert.Contains("Parameters cancel", missing.Item2);

            // An exception from loading the file leaves Application.Run: stderr and exit code 1.
            string broken = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // Unlike the missing file, this one exists, so the failure comes from loading its
            // content.
            File.WriteAllText(broken, "<SQLrunner><Connection Trusted=\"maybe\" /><SQL>SELECT 1</SQL></SQLrunner>");
            var result = SqlRunnerFixture.Run(broken, "/noui");
            Assert.Equal(1, result.Item1);
            Assert.NotEqual("", result.Item3.Trim());
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FailingStepIsRolledBackAndStopOnErrorDecides(bool stopOnError)
        {
            // The bool is part of the name, so the two theory cases get separate databases, e.g.
            // rollbackTrue and rollbackFalse.
            string database = "rollback" + stopOnError;
            // Step two inserts Lost and then fails on the table Nowhere; with UseTransaction the
            // insert of Lost is undone, so Lost never appears below.
            string script = _Fixture.Script(database, Table + "--split--\nINSERT INTO Users (Name) VALUES ('Lost');\nINSERT INTO Nowhere VALUES (1);\n--split--\nINSERT INTO Users (Name) VALUES ('After');\n",
                "UseTransaction=\"True\" StopOnError=\"" + stopOnError + "\"");

            var result = SqlRunnerFixture.Run(script, "/noui");

            // The error line goes to stdout, and its details, naming Nowhere, go to stderr.
            Assert.Contains("Error: ", result.Item2);
            Assert.Contains("Nowhere", result.Item3);
            // With StopOnError true the run exits with 2, step three is skipped and the table
            // stays empty, so Scalar gives ""; with false it exits with 0 and only After remains.
            Assert.Equal(stopOnError ? 2 : 0, result.Item1);
            Assert.Equal(stopOnError ? "" : "After", _Fixture.Scalar(database, "SELECT group_concat(Name) FROM Users"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ResultInXmlWritesEachStepBesideTheProgram(bool schema)
        {
            string name = "Result" + schema;
            // The result file sits beside SqlRunner.exe and is named after the step, e.g.
            // ResultTrue.xml; it is deleted first so a file from an earlier run cannot pass the
            // test.
            string file = Path.Combine(SqlRunnerFixture.BinDir, name + ".xml");
            File.Delete(file);
            // Both cases share the database xml, so the table is emptied before Anna is inserted,
            // leaving one row.
            string script = _Fixture.Script("xml", Table + "DELETE FROM Users;\nINSERT INTO Users (Name) VALUES ('Anna');\n--split--\n--name--" + name + "\nSELECT Id, Name FROM Users;\n",
                "ResultInXml=\"True\" UseTransaction=\"True\" SchemaDefiXml=\"" + schema + "\"");

            Assert.Equal(0, SqlRunnerFixture.Run(script, "/noui").Item1);

            string xml = File.ReadAllText(file);
            Assert.Contains("<Name>Anna</Name>", xml);
            // SchemaDefiXml decides whether an inline xs:schema is written.
            Assert.Equal(schema, xml.Contains("xs:schema"));
        }

        [Fact]
        public void CheckGivesThreeOnlyForForeignKeyViolations()
        {
            // Child.ParentId references Parent.Id, and Parent holds only the row 1.
            const string tables = "CREATE TABLE Parent (Id INTEGER PRIMARY KEY);\nCREATE TABLE Child (Id INTEGER PRIMARY KEY, ParentId INTEGER REFERENCES Parent(Id));\nINSERT INTO Parent VALUES (1);\n";
            // With a valid reference, /check still ends with 0.
            Assert.Equal(0, SqlRunnerFixture.Run(_Fixture.Script("fkok", tables + "INSERT INTO Child (ParentId) VALUES (1);\n"), "/noui", "/check").Item1);

            // ParentId 7 has no parent row; with /check this gives exit code 3, and stderr names
            // the table as [Child].
            var result = SqlRunnerFixture.Run(_Fixture.Script("fkbad", tables + "INSERT INTO Child (ParentId) VALUES (7);\n"), "/noui", "/check");

            Assert.Equal(3, result.Item1);
            Assert.Contains("[Child]", result.Item3);
        }

        [Fact]
        public void EventlogSwitchWritesEntries()
        {
            string setting = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            // MONO_EVENTLOG_TYPE must already be set to a local: store; Substring(6) below cuts
            // off that six-character prefix to get the folder.
            Assert.StartsWith("local:", setting);
            string script = _Fixture.Script("eventlog", "--name--Logged step\nSELECT 1;\n");

            Assert.Equal(0, SqlRunnerFixture.Run(script, "/noui", "/eventlog").Item1);

            // Entries of the Application log are read from every *.log file in its subfolder and
            // joined.
            string entries = string.Join("\n", Directory.GetFiles(Path.Combine(setting.Substring(6), "Application"), "*.log").Select(File.ReadAllText));
            Assert.Contains("Name : Logged step", entries);
            Assert.Contains("SQL execution ended", entries);
        }

        [Fact]
        public void WrongPasswordFailsTheLogin()
        {
            // The script carries the password wrong, so the login as sa is refused.
            var db = new SqlRunnerDB(_Fixture.Script("login", "SELECT 1;\n", "StopOnError=\"True\"", "wrong"));

            // Execute runs in this process and reports failure as false, with the server's message
            // in Messages.
            Assert.False(db.Execute());
            Assert.Contains("Login failed for user 'sa'.", db.Messages.ToString());
        }

        [Fact]
        public void WindowIsFilledFromTheFile()
        {
            string script = _Fixture.Script("window", "SELECT 1;\n");
            // Params is set before Show; the asserts show the boxes are filled by the time Show
            // returns, with the password in clear text.
            using (var form = new MainForm { Params = new Params(new[] { script }) })
            {
                form.Show();
                Assert.Equal(_Fixture.ServerName, SqlRunnerFixture.Find<TextBox>(form, "servertb").Text);
                Assert.Equal("window", SqlRunnerFixture.Find<TextBox>(form, "databasetb").Text);
                Assert.Equal(SqlRunnerFixture.User, SqlRunnerFixture.Find<TextBox>(form, "usertb").Text);
                Assert.Equal(SqlRunnerFixture.Password, SqlRunnerFixture.Find<TextBox>(form, "passwordtb").Text);
                Assert.Equal("SELECT 1;\n", SqlRunnerFixture.Find<TextBox>(form, "sqltb").Text);
            }
        }

        [Fact]
        public void WindowWithoutFileRunsTypedSql()
        {
            // No arguments means no file, so every box starts empty.
            using (var form = new MainForm { Params = new Params(new string[0]) })
            {
                form.Show();
                Assert.Equal("", SqlRunnerFixture.Find<TextBox>(form, "servertb").Text);
                SqlRunnerFixture.Find<TextBox>(form, "servertb").Text = _Fixture.ServerName;
                SqlRunnerFixture.Find<TextBox>(form, "databasetb").Text = "typed";
                SqlRunnerFixture.Find<TextBox>(form, "usertb").Text = SqlRunnerFixture.User;
                SqlRunnerFixture.Find<TextBox>(form, "passwordtb").Text = SqlRunnerFixture.Password;
                SqlRunnerFixture.Find<TextBox>(form, "sqltb").Text = Table + "INSERT INTO Users (Name) VALUES ('Typed');";

                // PerformClick runs the script before returning, so the log and ExitCode can be
                // checked right after.
                SqlRunnerFixture.Find<Button>(form, "runbtn").PerformClick();

                Assert.Contains("Command completed succesfully", SqlRunnerFixture.Find<TextBox>(form, "logtb").Text);
                Assert.Equal(0, form.ExitCode);
            }
            // This is read after the form is disposed, through a separate connection.
            Assert.Equal("Typed", _Fixture.Scalar("typed", "SELECT Name FROM Users"));
        }

        /// <summary>
        /// Runs the script while a timer answers the parameter dialog: values typed in order,
        /// then OK, or Cancel when values is null.
        /// </summary>
        private static bool ExecuteAnswering(SqlRunnerDB db, string[] values, Action<Form> afterOk = null)
        {
            // A WinForms timer ticks on this thread only while a message loop runs, here the one
            // of the parameter dialog opened inside Execute.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.OfType<ParameterForm>().FirstOrDefault();
                    // Ticks before the dialog is shown do nothing and leave the timer running.
                    if (dialog == null || !dialog.Visible) return;
                    // The timer is stopped first so later ticks cannot answer the dialog a second
                    // time, e.g. while afterOk still holds it open.
                    timer.Stop();
                    if (values == null)
                    {
                        SqlRunnerFixture.Find<Button>(dialog, "cancelbtn").PerformClick();
                        return;
                    }
                    // Boxes are filled in the order Controls.Find returns them, which the tests
                    // take as parameter order; boxes beyond values keep their contents.
                    TextBox[] boxes = dialog.Controls.Find("valuetb", true).Cast<TextBox>().ToArray();
                    for (int i = 0; i < values.Length; i++) boxes[i].Text = values[i];
                    SqlRunnerFixture.Find<Button>(dialog, "okbtn").PerformClick();
                    // afterOk runs in the same tick, after OK, so it sees the dialog still open
                    // when the values were refused.
                    if (afterOk != null) afterOk(dialog);
                };
                timer.Start();
                return db.Execute();
            }
        }

        [Fact]
        public void ParameterValuesOfEachTypeReachTheSql()
        {
            // Three markers, of the types streng, tal and dato; the third uses nodef.
            var db = new SqlRunnerDB(_Fixture.Script("parameters", "CREATE TABLE Log (Name NVARCHAR(50), Amount INT, Day DATETIME);\nINSERT INTO Log VALUES (\n'x'--#['Name'|'streng'|'def']\n, 1--#['Amount'|'tal'|'def']\n, '2000-01-01'--#['Day'|'dato'|'nodef']\n);\n"));
            string message = null;

            // A 'dato' that is not a date keeps the dialog open with a message.
            Assert.True(ExecuteAnswering(db, new[] { "O'Neil", "42", "no date" }, dialog =>
            {
                message = SqlRunnerFixture.Find<Label>(dialog, "fejllbl").Text;
                Assert.True(dialog.Visible);
                // The third box is the Day parameter, and a valid date now lets OK close the
                // dialog.
                dialog.Controls.Find("valuetb", true)[2].Text = "2026-03-04 13:45";
                SqlRunnerFixture.Find<Button>(dialog, "okbtn").PerformClick();
            }));

            Assert.NotEqual("", message);
            // O'Neil arrives with its quote intact, and 13:45 is stored with zero seconds.
            Assert.Equal("O'Neil|42|2026-03-04 13:45:00.000", _Fixture.Scalar("parameters", "SELECT Name || '|' || Amount || '|' || Day FROM Log"));
        }

        [Fact]
        public void CancelledParametersStopTheRun()
        {
            // There is one tal parameter, so the dialog opens before anything runs.
            var db = new SqlRunnerDB(_Fixture.Script("cancel", "SELECT 1--#['One'|'tal'|'def'];\n"));

            // null values make the timer press Cancel.
            Assert.False(ExecuteAnswering(db, null));
            Assert.Contains("Parameters cancel", db.Messages.ToString());
        }
    }
}
