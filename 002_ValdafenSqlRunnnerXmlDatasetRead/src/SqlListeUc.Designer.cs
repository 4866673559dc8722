using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    partial class SqlListeUc
    {
        private GridControl dataGC;
        private GridColumn gridColumn1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dataGC = new GridControl();
            this.gridDataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGC
            // 
            this.dataGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGC.Location = new System.Drawing.Point(0, 0);
            this.dataGC.LookAndFeel.SkinName = "Blue";
            this.dataGC.MainView = this.gridDataView;
            this.dataGC.Name = "dataGC";
            this.dataGC.ServerMode = true;
            this.dataGC.Size = new System.Drawing.Size(685, 359);
            this.dataGC.TabIndex = 3;
            this.dataGC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridDataView});
            // 
            // gridDataView
            // 
            this.gridDataView.Columns.AddRange(new GridColumn[] {
            this.gridColumn1});
            this.gridDataView.GridControl = this.dataGC;
            this.gridDataView.GroupSummary.AddRange(new GridSummaryItem[] {
            new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "Antal {0}", null, "Antal {0}")});
            this.gridDataView.Name = "gridDataView";
            this.gridDataView.OptionsBehavior.Editable = false;
            this.gridDataView.OptionsCustomization.AllowRowSizing = true;
            this.gridDataView.OptionsLayout.Columns.StoreAllOptions = true;
            this.gridDataView.OptionsLayout.Columns.StoreAppearance = true;
            this.gridDataView.OptionsLayout.StoreAllOptions = true;
            this.gridDataView.OptionsLayout.StoreAppearance = true;
            this.gridDataView.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridDataView.OptionsPrint.ExpandAllGroups = false;
            this.gridDataView.OptionsPrint.PrintPreview = true;
            this.gridDataView.OptionsView.EnableAppearanceEvenRow = true;
            this.gridDataView.OptionsView.ShowAutoFilterRow = true;
            this.gridDataView.OptionsView.ShowChildrenInGroupPanel = true;
            this.gridDataView.OptionsView.ShowFooter = true;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "gridColumn1";
            this.gridColumn1.DisplayFormat.FormatString = "HH:mm";
            this.gridColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // SqlListeUc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGC);
            this.Name = "SqlListeUc";
            this.Size = new System.Drawing.Size(685, 359);
            ((System.ComponentModel.ISupportInitialize)(this.dataGC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDataView)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
