using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    /// <summary>
    /// Shows a dataset XML file written by SQLrunner as a list and as a tree, with print and
    /// named grid layouts saved in the folder Layouts beside the program.
    /// </summary>
    public partial class MainForm : Form
    {
        private static readonly string LayoutDir = Path.Combine(Application.StartupPath, "Layouts");
        private DataSet _Data;

        public MainForm()
        {
            InitializeComponent();
            stdListeRapportUC1.SqlListe = sqlListeUc1;
            viewSaveUc1.OnSave += ViewSaveUcOnSave;
            viewSaveUc1.OnActivate += ViewSaveUcOnActivate;
            viewSaveUc1.OnDelete += ViewSaveUcOnDelete;
            if (Directory.Exists(LayoutDir))
                foreach (string file in Directory.GetFiles(LayoutDir, "*.xml"))
                    viewSaveUc1.Items.Add(Path.GetFileNameWithoutExtension(file));
        }

        /// <summary>
        /// Reads the file, with or without an inline schema, and shows its table "Table".
        /// </summary>
        public void OpenFile(string fileName)
        {
            _Data = new DataSet();
            _Data.ReadXml(fileName);
            DataTable table = _Data.Tables["Table"];
            sqlListeUc1.DataGridControl.DataSource = table;
            sqlListeUc1.DataGridView.PopulateColumns();
            treeUc1.Felter = table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            treeUc1.Data = _Data;
            treeUc1.Filter = filtertb.Text;
            treeUc1.Init();
            Text = "XmlDatasetReader - " + Path.GetFileName(fileName);
        }

        private string LayoutFile
        {
            get { return Path.Combine(LayoutDir, viewSaveUc1.Valgt + ".xml"); }
        }

        private void ViewSaveUcOnSave()
        {
            Directory.CreateDirectory(LayoutDir);
            sqlListeUc1.DataGridView.SaveLayoutToXml(LayoutFile);
            if (!viewSaveUc1.Items.Contains(viewSaveUc1.Valgt))
                viewSaveUc1.Items.Add(viewSaveUc1.Valgt);
        }

        private void ViewSaveUcOnActivate()
        {
            if (File.Exists(LayoutFile))
                sqlListeUc1.DataGridView.RestoreLayoutFromXml(LayoutFile);
        }

        private void ViewSaveUcOnDelete()
        {
            File.Delete(LayoutFile);
            viewSaveUc1.Items.Remove(viewSaveUc1.Valgt);
        }

        private void OpenbtnClick(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                OpenFile(openFileDialog1.FileName);
        }

        /// <summary>
        /// Enter in the filter box applies the filter to the tree.
        /// </summary>
        private void FiltertbKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || _Data == null) return;
            treeUc1.Filter = filtertb.Text;
            treeUc1.Init();
        }
    }
}
