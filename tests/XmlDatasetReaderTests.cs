/*
 * Drives the XmlDatasetReader MainForm in process on XML files: one written by SqlRunner.exe
 * through the fixture, and others built here from a DataSet. Open shows a form and loads a file,
 * and ShowTree turns the loaded rows into a master/slave tree. Shown and Tree flatten the grid and
 * the tree into arrays and strings that the asserts compare. The tests cover the grid, the tree
 * and its field panel, filtering, saved layouts and printing to the CUPS PDF printer.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Valdafen.SqlRunnner.XmlDatasetReader;
using Xunit;

namespace Tests
{
    public class XmlDatasetReaderTests : IClassFixture<SqlRunnerFixture>
    {
        private readonly SqlRunnerFixture _Fixture;

        public XmlDatasetReaderTests(SqlRunnerFixture fixture)
        {
            _Fixture = fixture;
        }

        private static MainForm Open(string file)
        {
            var form = new MainForm();
            // The form is shown before the file is loaded, and DoEvents then lets queued messages
            // be handled before the asserts.
            form.Show();
            form.OpenFile(file);
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// A result file written by SqlRunner.exe itself (ResultInXml, no schema).
        /// </summary>
        private string SqlRunnerResult()
        {
            // Within this class the database reader is reused, so the table is emptied before Anna
            // and Bo go in.
            string script = _Fixture.Script("reader", "CREATE TABLE IF NOT EXISTS Users (Id INTEGER PRIMARY KEY, Name NVARCHAR(50));\nDELETE FROM Users;\n"
                + "INSERT INTO Users (Name) VALUES ('Anna');\nINSERT INTO Users (Name) VALUES ('Bo');\n--split--\n--name--ReaderInput\nSELECT Id, Name FROM Users ORDER BY Id;\n", "ResultInXml=\"True\"");
            Assert.Equal(0, SqlRunnerFixture.Run(script, "/noui").Item1);
            // The result file takes the step name ReaderInput and lies beside SqlRunner.exe.
            return Path.Combine(SqlRunnerFixture.BinDir, "ReaderInput.xml");
        }

        private static string[][] Shown(GridControl grid)
        {
            // Only visible columns are kept.
            var columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            // The first row holds the headers, followed by every data row as strings in the same
            // column order; a null cell becomes "".
            return new[] { columns.Select(c => c.HeaderText).ToArray() }
                .Concat(grid.Rows.Cast<DataGridViewRow>().Select(r => columns.Select(c => Convert.ToString(r.Cells[c.Index].Value)).ToArray())).ToArray();
        }

        [Fact]
        public void OpenShowsTheRowsOfASqlRunnerResult()
        {
            using (MainForm form = Open(SqlRunnerResult()))
            {
                Assert.Equal(new[] { new[] { "Id", "Name" }, new[] { "1", "Anna" }, new[] { "2", "Bo" } }, Shown(SqlRunnerFixture.Find<GridControl>(form, "dataGC")));
            }
        }

        private static string TreeFile(params string[] rows)
        {
            var data = new DataSet();
            DataTable table = data.Tables.Add("Table");
            table.Columns.Add("Chef");
            table.Columns.Add("Ansat");
            table.Columns.Add("Info");
            // Each row string gives Chef its first letter, Ansat its second and Info the whole
            // text, e.g. "AB" becomes A, B, AB.
            foreach (string row in rows) table.Rows.Add(row[0].ToString(), row[1].ToString(), row);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // The schema is written along with the rows.
            data.WriteXml(file, XmlWriteMode.WriteSchema);
            return file;
        }

        private static string Tree(TreeNodeCollection nodes)
        {
            // Each node prints as its text followed by its children in parentheses, e.g. A with
            // children B (holding C) and D gives A(B(C),D).
            return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 ? "(" + Tree(n.Nodes) + ")" : "")));
        }

        private static TreeView ShowTree(MainForm form)
        {
            // Tab 1 holds the tree controls; Chef becomes the master column and Ansat the slave,
            // and button1 builds the tree.
            SqlRunnerFixture.Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
            SqlRunnerFixture.Find<CheckBox>(form, "visfeltchk").Checked = true;
            SqlRunnerFixture.Find<ComboBox>(form, "mastercb").Text = "Chef";
            SqlRunnerFixture.Find<ComboBox>(form, "slavecb").Text = "Ansat";
            SqlRunnerFixture.Find<Button>(form, "button1").PerformClick();
            Application.DoEvents();
            return SqlRunnerFixture.Find<TreeView>(form, "datatree");
        }

        [Fact]
        public void TreeFromMasterAndSlaveWithFieldPanelFollowingTheSelection()
        {
            using (MainForm form = Open(TreeFile("AB", "BC", "AD")))
            {
                TreeView tree = ShowTree(form);
                // A never appears as an Ansat and ends up as the sole root; B hangs under A via
                // AB, C under B via BC, and D under A via AD.
                Assert.Equal("A(B(C),D)", Tree(tree.Nodes));

                // A leaf is found on the slave column, any other node on the master column.
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // D is a leaf, so it is matched on Ansat = D, the row AD.
                Assert.Equal("AD", SqlRunnerFixture.Find<RichTextBox>(form, "Info").Text);
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                // B has a child, so it is matched on Chef = B, the row BC.
                Assert.Equal("BC", SqlRunnerFixture.Find<RichTextBox>(form, "Info").Text);
            }
        }

        [Fact]
        public void TreeOfACycleGetsAForcedRoot()
        {
            using (MainForm form = Open(TreeFile("XY", "YX")))
            {
                // X and Y are each other's Chef, so no value lacks a parent; the expected text
                // starts at X and shows X once more below Y, not expanded further.
                Assert.Equal("X(Y(X))", Tree(ShowTree(form).Nodes));
            }
        }

        [Fact]
        public void FilterWithHashQuotesNarrowsTheRows()
        {
            using (MainForm form = Open(TreeFile("AB", "BC", "AD")))
            {
                TextBox filter = SqlRunnerFixture.Find<TextBox>(form, "filtertb");
                ShowTree(form);
                // #A# quotes the value A; only AB and AD keep Chef A, so C drops out of the tree.
                filter.Text = "Chef = #A#";
                // SendKeys reaches no window under Mono here, so the key press is raised directly.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(filter, new object[] { new KeyEventArgs(Keys.Return) });
                // ShowTree is run again so the tree is rebuilt from the filtered rows.
                Assert.Equal("A(B,D)", Tree(ShowTree(form).Nodes));
            }
        }

        [Fact]
        public void LayoutIsSavedAppliedOfferedAfterRestartAndDeleted()
        {
            // A unique layout name keeps the saved file in BinDir/Layouts from clashing with other
            // runs.
            string name = "layout" + Guid.NewGuid().ToString("N");
            string file = Path.Combine(SqlRunnerFixture.BinDir, "Layouts", name + ".xml");
            string input = SqlRunnerResult();
            using (MainForm form = Open(input))
            {
                var grid = SqlRunnerFixture.Find<GridControl>(form, "dataGC");
                var view = (DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView;
                // Moves Name to the front and widens it to 150 before saving under name.
                view.Columns[1].VisibleIndex = 0;
                view.Columns[1].Width = 150;
                SqlRunnerFixture.Find<ComboBox>(form, "opscb").Text = name;
                SqlRunnerFixture.Find<Button>(form, "savebtn").PerformClick();
                Assert.True(File.Exists(file));

                // The order and width are changed again, so choosebtn must restore the saved order
                // and the width of 150.
                view.Columns[0].VisibleIndex = 0;
                view.Columns[1].Width = 60;
                SqlRunnerFixture.Find<Button>(form, "choosebtn").PerformClick();
                Assert.Equal(new[] { "Name", "Id" }, Shown(grid)[0]);
                Assert.Equal(150, view.Columns[1].Width);
            }

            // A second form acts as a restart: the saved name must be offered again from the file.
            using (MainForm form = Open(input))
            {
                var names = SqlRunnerFixture.Find<ComboBox>(form, "opscb");
                Assert.Contains(name, names.Items.Cast<string>());
                names.Text = name;
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // Confirms the "Slet" question.
                    timer.Tick += (s, e) =>
                    {
                        // Ticks that find no form titled Slet do nothing; the timer runs until it
                        // is disposed.
                        Form question = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Slet");
                        // Setting DialogResult on the shown question closes it with OK.
                        if (question != null) question.DialogResult = DialogResult.OK;
                    };
                    timer.Start();
                    SqlRunnerFixture.Find<Button>(form, "deletebtn").PerformClick();
                }
                Assert.False(File.Exists(file));
                Assert.DoesNotContain(name, names.Items.Cast<string>());
            }
        }

        [Fact]
        public void PrintGivesPagesHoldingTheRows()
        {
            string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            // The start time is set one second before now, so a PDF stamped within the same second
            // still counts.
            DateTime started = DateTime.Now.AddSeconds(-1);
            using (MainForm form = Open(SqlRunnerResult()))
            {
                SqlRunnerFixture.Find<Button>(form, "udskrivbtn").PerformClick();
            }

            // The CUPS PDF printer writes the job into ~/PDF.
            string text = "";
            // Polls up to 60 times at 500 ms, 30 seconds in all, until Anna shows up; each pass
            // reads every new PDF again and appends its text.
            for (int i = 0; i < 60 && !text.Contains("Anna"); i++)
            {
                Thread.Sleep(500);
                // The "-" argument makes pdftotext write the text to stdout, which is read here.
                foreach (string pdf in Directory.Exists(pdfDir) ? Directory.GetFiles(pdfDir, "*.pdf").Where(f => File.GetLastWriteTime(f) >= started) : new string[0])
                    using (Process process = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true }))
                        text += process.StandardOutput.ReadToEnd();
            }
            Assert.Contains("Name", text);
            Assert.Contains("Anna", text);
            Assert.Contains("Bo", text);
        }
    }
}
