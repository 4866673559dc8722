// Stand-in for DevExpress XtraPrinting: prints a GridControl's visible columns and rows through
// System.Drawing.Printing, with a print preview and a page setup dialog.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : Component, ISupportInitialize
    {
        public PrintingSystem()
        {
            PageSettings = new PageSettings();
        }

        public PrintingSystem(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// The page settings of every document printed on this system.
        /// </summary>
        public PageSettings PageSettings { get; private set; }

        public void PageSetup()
        {
            using (var dialog = new PageSetupDialog { PageSettings = PageSettings })
                dialog.ShowDialog();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// The document of its Component, a GridControl: the visible columns' captions and every
    /// row's cell texts in the grid's order, wrapped when the view has RowAutoHeight on.
    /// </summary>
    public class PrintableComponentLink
    {
        private readonly PrintingSystem _PrintingSystem;
        private List<string[]> _Rows;
        private float[] _Widths;
        private bool _Wrap;
        private int _NextRow;

        public PrintableComponentLink(PrintingSystem printingSystem)
        {
            _PrintingSystem = printingSystem;
        }

        public object Component { get; set; }

        public void CreateDocument()
        {
            var grid = (GridControl)Component;
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            _Rows = new List<string[]> { columns.Select(c => c.HeaderText).ToArray() };
            foreach (DataGridViewRow row in grid.Rows)
                _Rows.Add(columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray());
            _Widths = columns.Select(c => (float)c.Width).ToArray();
            var view = grid.MainView as GridView;
            _Wrap = view != null && view.OptionsView.RowAutoHeight;
        }

        public void ShowPreviewDialog()
        {
            using (PrintDocument document = Document())
            using (var dialog = new PrintPreviewDialog { Document = document, Width = 800, Height = 600 })
                dialog.ShowDialog();
        }

        /// <summary>
        /// An empty printer name prints on the default printer.
        /// </summary>
        public void Print(string printerName)
        {
            using (PrintDocument document = Document())
            {
                if (printerName.Length > 0) document.PrinterSettings.PrinterName = printerName;
                document.Print();
            }
        }

        private PrintDocument Document()
        {
            var document = new PrintDocument { DefaultPageSettings = (PageSettings)_PrintingSystem.PageSettings.Clone() };
            document.BeginPrint += (s, e) => _NextRow = 1;
            document.PrintPage += PrintPage;
            return document;
        }

        /// <summary>
        /// Prints the caption row and then as many rows as fit on the page.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;
            float scale = bounds.Width / Math.Max(1f, _Widths.Sum());
            float y = bounds.Top;
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            using (var bold = new Font(font, FontStyle.Bold))
            // Under Mono, text clipped to its cell on a printer page is not printed at all.
            using (var format = new StringFormat(_Wrap ? StringFormatFlags.NoClip : StringFormatFlags.NoClip | StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter })
            {
                float height = RowHeight(e.Graphics, _Rows[0], bold, format, scale);
                PrintRow(e.Graphics, _Rows[0], bold, format, bounds.Left, y, height, scale);
                y += height;
                while (_NextRow < _Rows.Count)
                {
                    height = RowHeight(e.Graphics, _Rows[_NextRow], font, format, scale);
                    if (y + height > bounds.Bottom && y > bounds.Top + height) break;
                    PrintRow(e.Graphics, _Rows[_NextRow++], font, format, bounds.Left, y, height, scale);
                    y += height;
                }
            }
            e.HasMorePages = _NextRow < _Rows.Count;
        }

        private float RowHeight(Graphics g, string[] cells, Font font, StringFormat format, float scale)
        {
            float height = font.GetHeight(g);
            for (int i = 0; i < cells.Length && _Wrap; i++)
                height = Math.Max(height, g.MeasureString(cells[i], font, (int)(_Widths[i] * scale), format).Height);
            return height + 2;
        }

        private void PrintRow(Graphics g, string[] cells, Font font, StringFormat format, float x, float y, float height, float scale)
        {
            for (int i = 0; i < cells.Length; i++)
            {
                g.DrawString(cells[i], font, Brushes.Black, new RectangleF(x, y, _Widths[i] * scale, height), format);
                x += _Widths[i] * scale;
            }
        }
    }
}
