using DevExpress.XtraPrinting;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    /// <summary>
    /// Prints the grid of a SqlListeUc on its own PrintingSystem, which keeps the page settings
    /// between preview, print and page setup.
    /// </summary>
    public class StdListeRapport
    {
        private readonly SqlListeUc _SqlListe;
        private readonly PrintingSystem _PrintingSystem = new PrintingSystem();
        private readonly PrintableComponentLink _Link;

        public StdListeRapport(SqlListeUc sqlListe)
        {
            _SqlListe = sqlListe;
            _Link = new PrintableComponentLink(_PrintingSystem) { Component = sqlListe.DataGridControl };
        }

        /// <summary>
        /// Rows are printed as tall as their wrapped text; StdListeRapportUC switches
        /// RowAutoHeight off again afterwards.
        /// </summary>
        private void CreateDocument(bool udvidGrupper)
        {
            _SqlListe.DataGridView.OptionsPrint.ExpandAllGroups = udvidGrupper;
            _SqlListe.DataGridView.OptionsView.RowAutoHeight = true;
            _Link.CreateDocument();
        }

        public void Preview(bool udvidGrupper)
        {
            CreateDocument(udvidGrupper);
            _Link.ShowPreviewDialog();
        }

        public void Print(bool udvidGrupper)
        {
            CreateDocument(udvidGrupper);
            _Link.Print("");
        }

        public void PageSetup()
        {
            _PrintingSystem.PageSetup();
        }
    }
}
