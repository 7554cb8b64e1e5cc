using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

namespace Toolkit.Tests
{
	/// <summary>
	/// Prints a document as the print dialog's OK leaves it, but to a PostScript file, so on Mono's
	/// printer graphics (it needs the print queue that build.sh sets up), and reads back the text
	/// of the printout with ghostscript.
	/// </summary>
	internal static class Printout
	{
		public static string Text(PrintDocument document, out int pages)
		{
			string file = Path.GetTempFileName();
			try
			{
				document.PrintController = new StandardPrintController();
				document.PrinterSettings.PrintToFile = true;
				document.PrinterSettings.PrintFileName = file;
				document.Print();
				pages = File.ReadLines(file).Count(line => line.StartsWith("%%Page:"));
				ProcessStartInfo start = new ProcessStartInfo("gs", "-q -dNOPAUSE -dBATCH -sDEVICE=txtwrite -sOutputFile=- \"" + file + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
				using (Process gs = Process.Start(start))
				{
					string text = gs.StandardOutput.ReadToEnd();
					gs.WaitForExit();
					return text;
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
