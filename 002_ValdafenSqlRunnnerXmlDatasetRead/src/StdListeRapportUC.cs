/*
 * Provides a button bar that prints, previews or runs page setup for a linked SqlListeUc grid
 * through a StdListeRapport helper. Every button does nothing while no grid is linked. The
 * expand-groups check box state is passed to both preview and print.
 */
using System;
using System.Windows.Forms;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    public partial class StdListeRapportUC : UserControl
    {
        /// <summary>
        /// Created on first button use and bound to the SqlListe set at that moment; assigning
        /// another SqlListe drops it, so the next use binds that one.
        /// </summary>
        private StdListeRapport _StdListeRapport;

        public StdListeRapportUC()
        {
            InitializeComponent();
        }
        public bool ShowPrintButton
        {
            get { return udskrivbtn.Visible; }
            set { udskrivbtn.Visible = value; }
        }
        public bool ShowPreviewButton
        {
            get { return visudskriftbtn.Visible; }
            set { visudskriftbtn.Visible = value; }
        }
        public bool ShowSetupButton
        {
            get { return opsaetningbtn.Visible; }
            set { opsaetningbtn.Visible = value; }
        }
        public bool ShowExpandGrp
        {
            get { return udvidgrp.Visible; }
            set { udvidgrp.Visible = value; }
        }
        /// <summary>
        /// Read back by each button handler, which returns early while this is null.
        /// </summary>
        public SqlListeUc SqlListe
        {
            get { return sqlListe; }
            set { sqlListe = value; _StdListeRapport = null; }
        }
        /// <summary>
        /// Runs in every handler after its null check, so the helper is always built from the grid
        /// linked at that moment, as its constructor receives SqlListe.
        /// </summary>
        private void EnsureStdListeRapport()
        {
            if (_StdListeRapport == null)
                _StdListeRapport = new StdListeRapport(SqlListe);
        }

        private void visudskriftbtn_Click(object sender, EventArgs e)
        {
            if (SqlListe == null) return;
            EnsureStdListeRapport();
            _StdListeRapport.Preview(udvidgrp.Checked);
            // Switches row auto-height off on the linked grid once Preview returns; print does the
            // same, page setup does not.
            SqlListe.DataGridView.OptionsView.RowAutoHeight = false;
        }
        private void udskrivbtn_Click(object sender, EventArgs e)
        {
            if (SqlListe == null) return;
            EnsureStdListeRapport();
            _StdListeRapport.Print(udvidgrp.Checked);
            SqlListe.DataGridView.OptionsView.RowAutoHeight = false;
        }
        private void opsaetningbtn_Click(object sender, EventArgs e)
        {
            if (SqlListe == null) return;
            EnsureStdListeRapport();
            // Page setup takes no expand-groups flag and leaves the grid's row options as they
            // are.
            _StdListeRapport.PageSetup();
        }
    }
}
