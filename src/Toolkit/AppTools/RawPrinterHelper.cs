using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Tools.Utilities;

namespace Toolkit.AppTools
{
	/// <summary>
	/// Sends bytes as one raw job to a named system printer through the print spooler
	/// (winspool): open the printer, start a RAW document named DocName, write, end, close.
	/// Each call answers false when the printer, the spooler or the file cannot be had.
	/// </summary>
	public class RawPrinterHelper
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class DOCINFOA
		{
			[MarshalAs(UnmanagedType.LPStr)] public string pDocName;
			[MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
			[MarshalAs(UnmanagedType.LPStr)] public string pDataType;
		}

		[DllImport("winspool.Drv", EntryPoint = "OpenPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, IntPtr pd);

		[DllImport("winspool.Drv", EntryPoint = "ClosePrinter", SetLastError = true)]
		private static extern bool ClosePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "StartDocPrinterA", SetLastError = true, CharSet = CharSet.Ansi)]
		private static extern bool StartDocPrinter(IntPtr hPrinter, int level, [In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

		[DllImport("winspool.Drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
		private static extern bool EndDocPrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
		private static extern bool StartPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
		private static extern bool EndPagePrinter(IntPtr hPrinter);

		[DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true)]
		private static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, int dwCount, out int dwWritten);

		/// <summary>
		/// The document name of the jobs sent from now on.
		/// </summary>
		public static string DocName = "Toolbox Document";

		/// <summary>
		/// Sends the given unmanaged bytes to the printer; true when all were written.
		/// </summary>
		public static bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, int dwCount)
		{
			IntPtr hPrinter;
			int dwWritten = 0;
			bool success = false;
			DOCINFOA di = new DOCINFOA();
			di.pDocName = DocName;
			di.pDataType = "RAW";

			try
			{
				if (OpenPrinter(szPrinterName, out hPrinter, IntPtr.Zero))
				{
					if (StartDocPrinter(hPrinter, 1, di))
					{
						if (StartPagePrinter(hPrinter))
						{
							success = WritePrinter(hPrinter, pBytes, dwCount, out dwWritten) && dwWritten == dwCount;
							EndPagePrinter(hPrinter);
						}
						EndDocPrinter(hPrinter);
					}
					ClosePrinter(hPrinter);
				}
				if (!success)
					DebugOutput.WriteLine("RawPrinterHelper: printing to {0} failed, error {1}", 3, szPrinterName, Marshal.GetLastWin32Error());
			}
			catch (Exception ex)
			{
				// No spooler on this system (winspool missing).
				DebugOutput.WriteLine("RawPrinterHelper: no print spooler for {0}: {1}", 3, szPrinterName, ex.Message);
				success = false;
			}
			return success;
		}

		/// <summary>
		/// Sends the bytes of a file to the printer; false when the file cannot be read.
		/// </summary>
		public static bool SendFileToPrinter(string szPrinterName, string szFileName)
		{
			byte[] bytes;
			try
			{
				bytes = File.ReadAllBytes(szFileName);
			}
			catch (Exception ex)
			{
				DebugOutput.WriteLine("RawPrinterHelper: cannot read {0}: {1}", 3, szFileName, ex.Message);
				return false;
			}
			return SendManagedBytes(szPrinterName, bytes);
		}

		/// <summary>
		/// Sends a string to the printer as ANSI bytes.
		/// </summary>
		public static bool SendStringToPrinter(string szPrinterName, string szString)
		{
			return SendManagedBytes(szPrinterName, Encoding.Default.GetBytes(szString));
		}

		private static bool SendManagedBytes(string szPrinterName, byte[] bytes)
		{
			IntPtr pUnmanagedBytes = Marshal.AllocCoTaskMem(bytes.Length);
			try
			{
				Marshal.Copy(bytes, 0, pUnmanagedBytes, bytes.Length);
				return SendBytesToPrinter(szPrinterName, pUnmanagedBytes, bytes.Length);
			}
			finally
			{
				Marshal.FreeCoTaskMem(pUnmanagedBytes);
			}
		}
	}
}
