/*
 * Hosts a DevExpress grid that fills the control and exposes its GridControl and main GridView
 * read-only, so other controls can print or adjust it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    public partial class SqlListeUc : UserControl
    {
        private IContainer components = null;
        /// <summary>
        /// Declared here but created and attached to the grid in InitializeComponent.
        /// </summary>
        private GridView gridDataView;

        public SqlListeUc()
        {
            InitializeComponent();
        }

        public DevExpress.XtraGrid.GridControl DataGridControl
        {
            get { return dataGC; }
        }

        public GridView DataGridView
        {
            get { return gridDataView; }
        }
    }
}
