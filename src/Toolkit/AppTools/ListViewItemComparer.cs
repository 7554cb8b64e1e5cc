using System;
using System.Collections;
using System.Windows.Forms;

namespace Toolkit.AppTools
{
	/// <summary>
	/// ListViewItemComparer implements IComparer in order to notify the ListView
	/// how to sort the collection of list view items.
	/// </summary>
	internal class ListViewItemComparer : IComparer
	{
		private int col;
		public ListViewItemComparer()
		{
			col = 0;
		}

		public ListViewItemComparer(int column)
		{
			col = column;
		}

		public int Compare(object x, object y)
		{
			// Expects each item's text to be an integer; other text throws FormatException. The
			// column passed to the constructor is never used.
			int one = Int32.Parse(((ListViewItem)x).Text);
			int two = Int32.Parse(((ListViewItem)y).Text);

			// Compares numerically, so "10" sorts after "9".
			if(one<two)
			{
				return -1;
			}
			else if(one>two)
			{
				return 1;
			}
			else
			{
				return 0;
			}
		}
	} //end class ListViewItemComparer
}
