using System.Windows.Forms;
using System.Drawing;

namespace Toolkit.FrameworkTools
{
  /// <summary>
  /// Exposes the protected Edit method so a grid can start editing a cell in the fax number column.
  /// </summary>
  public class FaxNumColumnStyle : DataGridTextBoxColumn
  {
    /// <summary>
    /// constructor
    /// </summary>
    public FaxNumColumnStyle() : base() {}

    /// <summary>
    /// Edit the value
    /// </summary>
    public void EditValue(CurrencyManager cm, int row, Rectangle rec, bool ReadOnly)
    {
      this.Edit(cm, row, rec, ReadOnly);
    }
  }
}
