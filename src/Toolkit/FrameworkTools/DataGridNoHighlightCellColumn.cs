using System;
using System.Drawing;
using System.Windows.Forms;

namespace Toolkit.FrameworkTools
{
    /// <summary>
    /// A read-only text column that neither shows an editor nor highlights the current row: every
    /// cell is painted with the row's own colours.
    /// </summary>
    public class DataGridNoHighlightCellColumn : DataGridTextBoxColumn
    {
        protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            g.FillRectangle(backBrush, bounds);
            string text = GetText(GetColumnValueAtRow(source, rowNum));
            Font font = DataGridTableStyle.DataGrid.Font;
            if (alignToRight)
            {
                using (StringFormat format = new StringFormat())
                {
                    format.Alignment = StringAlignment.Far;
                    g.DrawString(text, font, foreBrush, bounds, format);
                }
            }
            else
            {
                g.DrawString(text, font, foreBrush, bounds.X + 2, bounds.Y + 2);
            }
        }

        private string GetText(object value)
        {
            if (value == null || value == DBNull.Value)
                return NullText;
            if (value is IFormattable && Format != null && Format.Length > 0)
                return ((IFormattable)value).ToString(Format, FormatInfo);
            return Convert.ToString(value);
        }
    }
}
