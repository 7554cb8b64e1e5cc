using System.Drawing;
using System.Windows.Forms;

namespace Toolkit.AppTools
{
	/// <summary>
	/// The title block printed above a page: a control for a print form's header container, or
	/// drawn straight onto a page's Graphics.
	/// </summary>
	public class PrintHeader : Panel
	{
		private string _title;

		public PrintHeader(string title)
		{
			_title = title;
			Text = title;
			Size = new Size(600, 40);
			BackColor = Color.White;
		}

		public void DrawHeader(Graphics g)
		{
			using (Font font = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold))
			{
				g.DrawString(_title, font, Brushes.Black, 0, 0);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawHeader(e.Graphics);
		}
	}
}
