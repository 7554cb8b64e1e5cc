/*
 * A grid text column that never opens an editor and paints its own cells. The row matching the
 * grid's current row index gets the table style's selection colors; other rows use the brushes
 * passed in. Right-aligned text is laid out in the cell bounds with far alignment on both axes.
 * Otherwise it is drawn from a point 2 pixels in from the top-left corner.
 */
using System;
using System.Windows.Forms; // DataGridTextBoxColumn
using System.Drawing; // for Graphics, Rectangle, Brush

namespace Toolkit.FrameworkTools
{
    /// <summary>
    /// Subclassed DataGridTextBoxColumn that doesn't display the cursor when the cell has focus.  Perhaps
    /// it would be possible to subclass DataGrid and make the CurrentCell readonly, but you can't trash
    /// the CurrentCell like you can with DataGridColumnStyle.
    /// </summary>
    public class DataGridNoHighlightCellColumn : DataGridTextBoxColumn
    {
	    /// <summary>
	    /// An empty override means focusing or clicking a cell never shows a text box or caret, so
	    /// no cell in this column can be typed into.
	    /// </summary>
	    protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
	    {
		    // nothing
	    }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            object cellValue = GetColumnValueAtRow(source, rowNum);

            // The test is on the row index alone, so every cell in the current row is highlighted,
            // whichever column holds focus.
            if (DataGridTableStyle.DataGrid.CurrentRowIndex == rowNum)
            {
                g.FillRectangle(new SolidBrush(DataGridTableStyle.SelectionBackColor), bounds);

                if (alignToRight)
                {
                    StringFormat strFmt = new StringFormat();
                    strFmt.Alignment = StringAlignment.Far;
                    // Far line alignment puts the text at the bottom of the cell, not centered
                    // vertically.
                    strFmt.LineAlignment = StringAlignment.Far;

                    g.DrawString(Convert.ToString(cellValue), DataGridTableStyle.DataGrid.Font, new SolidBrush(DataGridTableStyle.SelectionForeColor), bounds, strFmt);
                }
                else
                {
                    // Drawing at a point gives no layout rectangle, so long text is not wrapped to
                    // the cell width.
                    g.DrawString(Convert.ToString(cellValue), DataGridTableStyle.DataGrid.Font, new SolidBrush(DataGridTableStyle.SelectionForeColor), bounds.X + 2, bounds.Y + 2);
                }
            }
            else
            {
                g.FillRectangle(backBrush, bounds);

                if (alignToRight)
                {
                    StringFormat strFmt = new StringFormat();
                    strFmt.Alignment = StringAlignment.Far;
                    strFmt.LineAlignment = StringAlignment.Far;

                    g.DrawString(Convert.ToString(cellValue), DataGridTableStyle.DataGrid.Font, foreBrush, bounds, strFmt);
                }
                else
                {
                    // Same 2-pixel offset as the selected row, so text doesn't shift when the
                    // row's selection changes.
                    g.DrawString(Convert.ToString(cellValue), DataGridTableStyle.DataGrid.Font, foreBrush, bounds.X + 2, bounds.Y + 2);
                }
            }
        }
    }
}
