using System;
using System.Windows.Forms; 
using System.Drawing;  
using System.Collections;
//Display a text link in a cell of a datagrid.
//The Hashtable contains all the links in the Table
 
namespace Toolkit.FrameworkTools
{
	/// <summary>
	/// Grid column that draws each cell as centred, underlined text. It is blue, or grey once its
	/// fax is marked read.
	/// </summary>
	public class DataGridLinkCellColumn : DataGridTextBoxColumn
	{
		private Hashtable links; 
		private Hashtable linksRead;
		public DataGridLinkCellColumn() 
		{
			links = new Hashtable();
			linksRead = new Hashtable();
		}  
		/// <summary>
		/// Overwrites any earlier text for the same ID.
		/// </summary>
		public void addFaxLink(string ID, string text)
		{
			links[ID] = text;
		}  

		/// <summary>
		/// Left empty so clicking a cell never opens a text box editor.
		/// </summary>
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible) 
		{ } 


		//Get access to the link that is stored in the Hashtable 
		public string getFaxLink(string ID)
		{ 
			// An unknown ID yields an empty string rather than null.
			if (links[ID] == null)
			{ return ""; }
			else
			{ return (string)links[ID]; }
		} 

		//rewrite the cell's Paint method
		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) 
		{ 
		    //get the value of the cell, store it in a local variable 
			object val = (object)GetColumnValueAtRow(source, rowNum); 
			//get the date at the first column of the row
			DateTime faxdate = (DateTime)this.DataGridTableStyle.DataGrid[rowNum,0];
			//erase the background of the rectangle.
			g.FillRectangle(backBrush, bounds);   

			//draw the text, underlined
			
			Font newfont = new Font(this.DataGridTableStyle.DataGrid.Font.Name,this.DataGridTableStyle.DataGrid.Font.Size,FontStyle.Underline); 
			    SizeF sf; 
				
			sf = new SizeF();
			sf = g.MeasureString(Convert.ToString(val), newfont); 
			
			float mysize = newfont.Size;
			float halfFontSize = mysize/2;
			// Centre point of the cell; e.g. a cell with Top 20 and Bottom 40 gives yvert 30. Half
			// the text width and half the font size are subtracted from it to centre the string.
			int yvert = ((bounds.Bottom - bounds.Top)/2)+bounds.Top;
			int xhoriz = ((bounds.Right-bounds.Left)/2)+bounds.Left;
			float normalize = sf.Width/2;
			//brush for text color
			
			SolidBrush mybrush = new SolidBrush(Color.Blue);
			// The read-state key is built from the DateTime in column 0. setFaxLinkRead must be
			// called with a string in exactly this long-date plus space plus long-time format, in
			// the current culture, or the cell stays blue.
			string faxid = faxdate.ToLongDateString() +" "+ faxdate.ToLongTimeString();
			if ((linksRead[faxid] != null) && ((string)linksRead[faxid]=="faxRead"))
			{ mybrush = new SolidBrush(Color.Gray); }
			g.DrawString(Convert.ToString(val), newfont, mybrush, (xhoriz-normalize), (yvert - halfFontSize)); 
		
		}  

		public void setFaxLinkRead(string ID)
		{
			
			linksRead[ID] = "faxRead";
		}
	}
}
