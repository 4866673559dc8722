// Stand-in for the DevExpress WinForms grid: GridControl is a DataGridView whose columns are the
// GridView's GridColumns. Only the members the project calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private BaseView _MainView;
        private DataGridViewColumn _Dragged;

        public GridControl()
        {
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ViewCollection = new List<BaseView>();
            LookAndFeel = new LookAndFeel.UserLookAndFeel();
        }

        /// <summary>
        /// LookAndFeel and ServerMode are only stored; the DataGridView keeps its own look and
        /// loads all rows.
        /// </summary>
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }
        public bool ServerMode { get; set; }
        public List<BaseView> ViewCollection { get; private set; }

        public BaseView MainView
        {
            get { return _MainView; }
            set
            {
                _MainView = value;
                value.GridControl = this;
            }
        }

        /// <summary>
        /// Mono's DataGridView ignores DisplayIndex on bound columns, so a column moves by its
        /// place in Columns; dragging a column header onto another moves it there.
        /// </summary>
        internal void MoveColumn(DataGridViewColumn column, int index)
        {
            Columns.Remove(column);
            Columns.Insert(Math.Min(index, Columns.Count), column);
            foreach (DataGridViewColumn c in Columns) c.DisplayIndex = c.Index;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e.X, e.Y);
            _Dragged = hit.Type == DataGridViewHitTestType.ColumnHeader ? Columns[hit.ColumnIndex] : null;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (_Dragged != null && hit.Type == DataGridViewHitTestType.ColumnHeader && hit.ColumnIndex != _Dragged.Index)
                MoveColumn(_Dragged, hit.ColumnIndex);
            _Dragged = null;
        }
    }

    public class GridSummaryItem
    {
        public Data.SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(Data.SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            ShowInColumn = showInColumn;
            DisplayFormat = displayFormat;
        }

        public GridColumn ShowInColumn { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A grid column; what the user changes in the grid (order, width) is read back from it.
    /// </summary>
    public class GridColumn
    {
        private int _VisibleIndex = -1;

        public GridColumn()
        {
            Column = new DataGridViewTextBoxColumn { SortMode = DataGridViewColumnSortMode.Automatic };
            DisplayFormat = new Utils.FormatInfo();
        }

        internal DataGridViewTextBoxColumn Column { get; private set; }
        public string Name { get; set; }
        public Utils.FormatInfo DisplayFormat { get; private set; }
        public string FieldName { get { return Column.DataPropertyName; } set { Column.DataPropertyName = value; } }
        public string Caption { get { return Column.HeaderText; } set { Column.HeaderText = value; } }
        public bool Visible { get { return Column.Visible; } set { Column.Visible = value; } }
        public int Width { get { return Column.Width; } set { Column.Width = value; } }

        public int VisibleIndex
        {
            // Once attached, the index is the column's place among all of the grid's columns,
            // hidden ones included; DevExpress counts only visible columns.
            get { return !Visible ? -1 : Column.DataGridView != null ? Column.Index : _VisibleIndex; }
            set
            {
                _VisibleIndex = value;
                // A negative value neither moves nor hides the column here, while in DevExpress a
                // VisibleIndex of -1 hides it.
                if (Column.DataGridView != null && value >= 0) ((GridControl)Column.DataGridView).MoveColumn(Column, value);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl _GridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return _GridControl; }
            set
            {
                _GridControl = value;
                Apply();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Apply();
        }

        /// <summary>
        /// Passes the view's columns and options on to its GridControl.
        /// </summary>
        internal virtual void Apply()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : BaseView
    {
        public GridView()
        {
            Columns = new List<GridColumn>();
            GroupSummary = new List<GridSummaryItem>();
            OptionsBehavior = new GridOptionsBehavior(this);
            OptionsCustomization = new GridOptionsCustomization(this);
            OptionsView = new GridOptionsView(this);
            OptionsLayout = new OptionsLayoutGrid();
            OptionsPrint = new GridOptionsPrint();
        }

        public List<GridColumn> Columns { get; private set; }
        /// <summary>
        /// GroupSummary items are only stored; this grid has no grouping, so no group or summary is
        /// ever shown.
        /// </summary>
        public List<GridSummaryItem> GroupSummary { get; private set; }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public OptionsLayoutGrid OptionsLayout { get; private set; }
        public GridOptionsPrint OptionsPrint { get; private set; }

        /// <summary>
        /// One column per field of the GridControl's DataSource.
        /// </summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor field in ListBindingHelper.GetListItemProperties(GridControl.DataSource))
                Columns.Add(new GridColumn { Name = "col" + field.Name, FieldName = field.Name, Caption = field.DisplayName, Visible = true, VisibleIndex = Columns.Count });
            Apply();
        }

        public void SaveLayoutToXml(string xmlFile)
        {
            // Writes its own small XML with only FieldName, Visible, VisibleIndex and Width per
            // column, not DevExpress's layout format, and OptionsLayout is not read.
            new XElement("Layout", Columns.Select(c => new XElement("Column", new XAttribute("FieldName", c.FieldName),
                new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)))).Save(xmlFile);
        }

        public void RestoreLayoutFromXml(string xmlFile)
        {
            // In ascending order, so that each column moves to its place without pushing an earlier one.
            foreach (XElement element in XElement.Load(xmlFile).Elements("Column").OrderBy(e => (int)e.Attribute("VisibleIndex")))
            {
                // Columns that the file does not name keep their current settings.
                GridColumn column = Columns.FirstOrDefault(c => c.FieldName == (string)element.Attribute("FieldName"));
                if (column == null) continue;
                column.Visible = (bool)element.Attribute("Visible");
                column.VisibleIndex = (int)element.Attribute("VisibleIndex");
                column.Width = (int)element.Attribute("Width");
            }
            Apply();
        }

        internal override void Apply()
        {
            if (GridControl == null) return;
            GridControl.ReadOnly = !OptionsBehavior.Editable;
            GridControl.AllowUserToResizeRows = OptionsCustomization.AllowRowSizing;
            GridControl.DefaultCellStyle.WrapMode = OptionsView.RowAutoHeight ? DataGridViewTriState.True : DataGridViewTriState.False;
            GridControl.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            // Columns are rebuilt only when the view's list and the grid's differ in count or in
            // owner, so a column moved by dragging keeps its place.
            if (GridControl.Columns.Count != Columns.Count || Columns.Any(c => c.Column.DataGridView != GridControl))
            {
                // Visible columns in VisibleIndex order, hidden ones after them.
                GridControl.Columns.Clear();
                GridControl.Columns.AddRange(Columns.OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).Select(c => c.Column).ToArray());
            }
        }
    }

    public class GridOptionsBehavior
    {
        private readonly GridView _View;
        private bool _Editable = true;

        internal GridOptionsBehavior(GridView view)
        {
            _View = view;
        }

        public bool Editable { get { return _Editable; } set { _Editable = value; _View.Apply(); } }
    }

    public class GridOptionsCustomization
    {
        private readonly GridView _View;
        private bool _AllowRowSizing;

        internal GridOptionsCustomization(GridView view)
        {
            _View = view;
        }

        public bool AllowRowSizing { get { return _AllowRowSizing; } set { _AllowRowSizing = value; _View.Apply(); } }
    }

    public class GridOptionsView
    {
        private readonly GridView _View;
        private bool _RowAutoHeight;

        internal GridOptionsView(GridView view)
        {
            _View = view;
        }

        /// <summary>
        /// Rows as tall as their wrapped text.
        /// </summary>
        public bool RowAutoHeight { get { return _RowAutoHeight; } set { _RowAutoHeight = value; _View.Apply(); } }
        /// <summary>
        /// These four options are only stored; the grid shows no even-row colouring, auto filter
        /// row, group panel or footer.
        /// </summary>
        public bool EnableAppearanceEvenRow { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowChildrenInGroupPanel { get; set; }
        public bool ShowFooter { get; set; }
    }

    public class OptionsLayoutGrid
    {
        public OptionsLayoutGrid()
        {
            Columns = new OptionsColumnLayout();
        }

        public OptionsColumnLayout Columns { get; private set; }
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }

    public class OptionsColumnLayout
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool EnableAppearanceEvenRow { get; set; }
        /// <summary>
        /// Stored only; with no grouping in this grid, printing never expands groups.
        /// </summary>
        public bool ExpandAllGroups { get; set; }
        public bool PrintPreview { get; set; }
    }
}
