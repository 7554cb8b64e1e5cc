using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Toolkit.FrameworkTools
{
    /// <summary>
    /// Prints the rows of a data grid's table in the order its view shows them, one page (the
    /// graphics' visible area) per DrawDataGrid call: a header row with the column styles' header texts, then the cells. Columns
    /// whose mapping names are in columnsToIgnore are left out. RowCount is the first row still to
    /// print, so a printout that spans pages resumes from it.
    /// </summary>
    public class DataGridPrinter
    {
        private const int TopMargin = 40;
        private DataGrid m_dataGrid;
        private PrintDocument m_printDocument;
        private DataGridTableStyle m_tableStyle;
        private DataTable m_table;
        private ArrayList m_columnsToIgnore;
        private int m_pageNumber;
        private int m_rowCount;

        public DataGridPrinter(DataGrid dataGrid, PrintDocument printDocument, DataGridTableStyle tableStyle, DataTable table, ArrayList columnsToIgnore)
        {
            m_dataGrid = dataGrid;
            m_printDocument = printDocument;
            m_tableStyle = tableStyle;
            m_table = table;
            m_columnsToIgnore = columnsToIgnore == null ? new ArrayList() : columnsToIgnore;
        }

        public int PageNumber
        {
            get { return m_pageNumber; }
            set { m_pageNumber = value; }
        }

        public int RowCount
        {
            get { return m_rowCount; }
            set { m_rowCount = value; }
        }

        /// <summary>Draws one page; true while rows remain for another page.</summary>
        public bool DrawDataGrid(Graphics g)
        {
            ArrayList columns = new ArrayList();
            foreach (DataGridColumnStyle style in m_tableStyle.GridColumnStyles)
            {
                if (!m_columnsToIgnore.Contains(style.MappingName) && m_table.Columns.Contains(style.MappingName))
                    columns.Add(style);
            }
            if (columns.Count == 0)
                return false;

            Rectangle page = Rectangle.Truncate(g.VisibleClipBounds);
            bool printer = page.Width <= 0 || page.Height <= 0; // Mono's printer graphics has no visible area
            if (printer) // the printer's paper (Mono's page bounds leave out the margins)
            {
                PaperSize paper = m_printDocument.DefaultPageSettings.PaperSize;
                page = new Rectangle(0, 0, paper.Width, paper.Height);
            }
            int columnWidth = (page.Width - 2 * TopMargin) / columns.Count;
            DataView view = m_dataGrid.DataSource as DataView;
            if (view == null || view.Table != m_table)
                view = m_table.DefaultView;

            using (Font font = new Font(FontFamily.GenericSansSerif, 9))
            using (Font headerFont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Bold))
            {
                int rowHeight = (int)font.GetHeight(g) + 6;
                GraphicsState state = g.Save();
                if (printer) // Mono's printer graphics draws text in points whatever the page unit, but clips it by the page unit: with the page in points, scaled to hundredths of an inch, both agree
                {
                    g.PageUnit = GraphicsUnit.Point;
                    g.ScaleTransform(0.72f, 0.72f);
                }
                int y = TopMargin + 30;
                int x = TopMargin;
                g.FillRectangle(Brushes.LightGray, x, y, columnWidth * columns.Count, rowHeight);
                foreach (DataGridColumnStyle style in columns)
                {
                    g.DrawString(style.HeaderText, headerFont, Brushes.Black, new RectangleF(x + 2, y + 3, columnWidth - 4, rowHeight));
                    x += columnWidth;
                }
                y += rowHeight;

                while (m_rowCount < view.Count)
                {
                    DataRowView row = view[m_rowCount];
                    int height = rowHeight; // tall enough for the lines of its longest cell
                    foreach (DataGridColumnStyle style in columns)
                        height = Math.Max(height, (int)g.MeasureString(Convert.ToString(row[style.MappingName]), font, columnWidth - 4).Height + 6);
                    if (y + height > page.Height - TopMargin)
                        break;
                    x = TopMargin;
                    foreach (DataGridColumnStyle style in columns)
                    {
                        object value = row[style.MappingName];
                        g.DrawString(value == null ? string.Empty : Convert.ToString(value), font, Brushes.Black, new RectangleF(x + 2, y + 3, columnWidth - 4, height));
                        x += columnWidth;
                    }
                    y += height;
                    m_rowCount++;
                }
                g.Restore(state);
            }
            return m_rowCount < view.Count;
        }
    }
}
