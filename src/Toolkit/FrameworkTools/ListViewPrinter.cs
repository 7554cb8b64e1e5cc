using System;
using Tools.Utilities;

namespace Toolkit.FrameworkTools
{
   /// <summary>
   /// Prints one page of a ListView per PrintPage event. rowCount is the index of the first row
   /// still to print, so a printout that spans pages resumes from it.
   /// </summary>
   public class ListViewPrinter
    {
      #region Private Instance Variables
      private System.Drawing.Printing.PrintDocument _thePrintDocument;
      private int _rowCount = 0;
      private string _listViewName = null;
      private System.Windows.Forms.ListView _currentListView = null;


      //header text declaration
      private string _headerText = null;

      //local declarations
      private int _CurrentPrinterYLocation = 0;
      private int _PageWidth = 0;
      private int _PageHeight = 0;
      private int _TopMargin = 0;
      private int _BottomMargin = 50;
      private int _PrintableHeight = 0;
      private int _rowHeight = 0;

      //Event Arguments
      private System.Drawing.Printing.PrintPageEventArgs _eventArgs = null;
      #endregion
      #region Constructor
      /// <summary>
      /// default constructor for ListViewPrinter
      /// </summary>
      /// <param name="listView">The ListView control to print out</param>
      /// <param name="aPrintDocument">The document in which to send the InRowItems to be printed</param>
      /// <param name="rowCount">The count of the rows to print</param>
      public ListViewPrinter(System.Windows.Forms.ListView listView, System.Drawing.Printing.PrintDocument aPrintDocument, int rowCount, string headerText, System.Drawing.Printing.PrintPageEventArgs e, int TopLocation)
		{
			_thePrintDocument = aPrintDocument;
			_currentListView = listView;
			_rowCount = rowCount;
			_headerText = headerText;
			_eventArgs = e;
			_TopMargin = TopLocation;

         // Page size comes from the printer's default page settings, not from the page settings of
         // the current event.
         _PageWidth = _thePrintDocument.PrinterSettings.DefaultPageSettings.Bounds.Width;
         _PageHeight = _thePrintDocument.PrinterSettings.DefaultPageSettings.Bounds.Height;
         _BottomMargin = 50;
         // For example, a 1100-high page with a 100 top location and the fixed 50 bottom margin
         // leaves 950 usable.
         _PrintableHeight = _PageHeight - _TopMargin - _BottomMargin;  // our useable height to print

         // The row height is taken from the first item's font measured on this page's Graphics.
         // The list must hold at least one item when this is built.
         _rowHeight = (int)_currentListView.Items[0].Font.GetHeight(_eventArgs.Graphics);

			_listViewName = _currentListView.Name;
      }
      #endregion
      #region Public Instance Properties
      /// <summary>
      /// Gets or sets the name of the ListView to print
      /// </summary>
      public string listViewName
      {
         get
         {
            return _listViewName;
         }
         set
         {
            _listViewName = value;
         }
      }

      /// <summary>
      /// Gets or sets the count of the rows on the ListView. 
      /// </summary>
      public int rowCount
      {
         get
         {
            return _rowCount;
         }
         set
         {
            _rowCount = value;
         }
      }

      /// <summary>
      /// Gets or sets the current location of the Y axis in the printed page.
      /// </summary>
      public int currentPrinterLineLocation
      {
         get
         {
            return _CurrentPrinterYLocation;
         }
         set
         {
            _CurrentPrinterYLocation = value;
         }
      }

      /// <summary>
      /// Prints out the ListView
      /// </summary>
      /// <returns>true if successfully printed, else false</returns>
      public bool DrawListView()
      {
         // False means either a page break or a logged error. Callers tell the two apart through
         // HasMorePages on the event args.
         bool returnValue = false;
         try
         {
            returnValue = DrawListViewHeader();
            if (returnValue)
               returnValue = DrawListViewRows();
         }
         catch (Exception e)
         {
            Tools.Utilities.ErrorLog.WriteEvent("SollaZo_ErrorVer", "ListView Error",
                "ListViewPrinter error: {0}", e.Message);
         }
         return returnValue;
      }

      #endregion
      #region Private Methods
      /// <summary>
      /// Draws the ListView header
      /// </summary>
      /// <returns>true if successfully printed, else false</returns>
      private bool DrawListViewHeader()
      {
         try
         {
            int offset = _TopMargin; //The offset for the heading label print area
            _CurrentPrinterYLocation = offset;

            // The check uses one row height, although the band drawn below is 10 pixels taller.
            if ((_CurrentPrinterYLocation + _rowHeight) > (_TopMargin + _PrintableHeight))
            {
               Tools.Utilities.DebugOutput.WriteLine("ListViewPrinter.DrawListViewHeader(): ListView header will not fit on this page, returning false to print next page.",
                                   LoggingLevels.ApplicationMessage);

               // Leaving _rowCount unchanged makes the next page start again with the header.
               _eventArgs.HasMorePages = true;

               return false;
            }


            //Draw rectangle for header
			   System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, _CurrentPrinterYLocation,
										 _PageWidth, _rowHeight + 10);
			   System.Drawing.SolidBrush brushR = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
			   _eventArgs.Graphics.FillRectangle(brushR, rect);
               System.Drawing.SolidBrush aBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
			   // The header band is 10 pixels taller than a row, and rows start right under it.
			   _CurrentPrinterYLocation += _rowHeight + 10;

              //using {} will handle calling the .Dispose() method to
               //release unmanged resource.
               using (System.Drawing.Font aFont = new System.Drawing.Font("Arial", 12, System.Drawing.FontStyle.Bold))
               {
                  System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
                  strFormat.LineAlignment = System.Drawing.StringAlignment.Center;

                  _eventArgs.Graphics.DrawString(_headerText, aFont, aBrush, rect, strFormat);
               }


            return true;
         }
         catch (Exception e)
         {
            Tools.Utilities.ErrorLog.WriteEvent("SollaZo_ErrorVer", "ListView Row Error",
                "ListViewPrinter error: {0}", e.Message);
            return false;
         }
      }

      /// <summary>
      /// Draws the ListView rows
      /// </summary>
      /// <returns>true if successfully printed, else false</returns>
      private bool DrawListViewRows()
      {
         int leftMargin = 0;

         using (System.Drawing.Font aFont = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular))
         {
            // Starting at _rowCount lets a later page carry on where the previous one stopped.
            for (int i = _rowCount; i < _currentListView.Items.Count; i++)
            {
               // The left edge follows the ListView's X position on its form, and each cell is
               // drawn 3 pixels inside its column.
               leftMargin = _currentListView.Bounds.X; //give 3 pixels left margin space

               //Condition to always make sure that it is within the printable area
               if ((_CurrentPrinterYLocation + _rowHeight) > (_TopMargin + _PrintableHeight))
               {
                  Tools.Utilities.DebugOutput.WriteLine("ListViewPrinter.DrawListViewRows(): in the middle of printing rows, returning false to print next page.",
                                         LoggingLevels.ApplicationMessage);

                  _eventArgs.HasMorePages = true;
                  // Records the first unprinted row, so the next page starts with it.
                  _rowCount = i;

                  return false;
               }

               for (int j = 0; j < _currentListView.Items[i].SubItems.Count; j++)
               {
                  _eventArgs.Graphics.DrawString(_currentListView.Items[i].SubItems[j].Text, aFont, System.Drawing.Brushes.Black,
                               leftMargin + 3, _CurrentPrinterYLocation, new System.Drawing.StringFormat());

                  // Column widths are in screen pixels, and each sub-item needs a column with the
                  // same index.
                  leftMargin += _currentListView.Columns[j].Width;
               }

               // Rows advance by the first item's font height, whatever font this row is drawn in.
               _CurrentPrinterYLocation = _CurrentPrinterYLocation + _rowHeight;
            }
         }

         Tools.Utilities.DebugOutput.WriteLine("ListViewPrinter.DrawListViewRows(): finished printing, returning true",
                                LoggingLevels.ApplicationMessage);

         return true;
      }
      #endregion
   }
}
