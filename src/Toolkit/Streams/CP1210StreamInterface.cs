/*
 * Wraps native port routines as a StreamInterface and adds printing of internal pages. Open
 * returns a native handle that the caller then passes to Write, Read, GetTimeout, SetTimeout and
 * finally Close, which shuts the session and then the port; a zero handle means the open failed.
 * SupportPage says which application page types are allowed, and InternalPage turns one into a
 * native numeric code and sends it with the printer name.
 */
namespace Toolkit.Streams
{
	using System;
	using System.Runtime.InteropServices;
	using AppTools = Toolkit.AppTools;

	public class CP1210StreamInterface : StreamInterface
	{
		#region Unmanaged DLL Interface

		[DllImport("CP1215EWS.DLL", SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="EWSOpenPort", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern IntPtr EWSOpenPort([MarshalAs(UnmanagedType.LPStr)] string szPort, uint dwFlags);

		[DllImport("CP1215EWS.DLL", SetLastError=true, CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Ansi, ExactSpelling=true, EntryPoint="EWSOpenSession", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern uint EWSOpenSession(IntPtr handle, uint dwWait);

		[DllImport("CP1215EWS.DLL", EntryPoint="EWSWriteData", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern uint EWSWriteData(IntPtr handle, byte[] pData, uint dwLength);

		[DllImport("CP1215EWS.DLL", EntryPoint="EWSReadData", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern uint EWSReadData(IntPtr handle, byte[] pData, uint dwSize, ref uint dwReturned);

		[DllImport("CP1215EWS.DLL", EntryPoint="EWSCloseSession", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern uint EWSCloseSession(IntPtr handle);

		[DllImport("CP1215EWS.DLL", EntryPoint="EWSClosePort", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern uint EWSClosePort(IntPtr handle);

		[DllImport("CP1215EWS.DLL", EntryPoint="EWSGetTimeout", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern uint EWSGetTimeout(IntPtr handle, ref uint dwTimeout);

		[DllImport("CP1215EWS.DLL", EntryPoint="EWSSetTimeout", BestFitMapping=false, ThrowOnUnmappableChar=false)]
		public static extern uint EWSSetTimeout(IntPtr handle, uint dwTimeout);

		[DllImport("HPIPMX.dll", EntryPoint="PrintInternalPages", CallingConvention=CallingConvention.Cdecl)]
		private static extern bool PrintInternalPages(IntPtr szPrinters, uint dwPageType);
		#endregion
		#region Overriden Methods

		/// <summary>
		/// Opening takes two steps, the port and then a session on it, so a usable handle needs
		/// both to succeed.
		/// </summary>
		public override IntPtr Open(string szPort, uint dwFlags, uint dwWait)
		{
			IntPtr handle = EWSOpenPort(szPort, dwFlags);
			if (handle != IntPtr.Zero)
				if (EWSOpenSession(handle, dwWait) == 0)
				{
					// A session result of 0 counts as failure, so the port is closed again and
					// zero returned, and the caller never gets a port without a session.
					EWSClosePort(handle);
					handle = IntPtr.Zero;
				}
			// returns a valid or invalid handle
			return handle;
		}

		public override uint Write(IntPtr handle, byte[] pData, uint dwLength)
		{
			return EWSWriteData(handle, pData, dwLength);
		}

		/// <summary>
		/// The return value comes straight from the native call, and dwReturned is written through
		/// ref with the number of bytes the native side reports.
		/// </summary>
		public override uint Read(IntPtr handle, byte[] pData, uint dwSize, ref uint dwReturned)
		{
			return EWSReadData(handle, pData, dwSize, ref dwReturned);
		}

		/// <summary>
		/// The session is closed before the port; the session close result is dropped, so only the
		/// port close result reaches the caller.
		/// </summary>
		public override uint Close(IntPtr handle)
		{
			EWSCloseSession(handle);
			return EWSClosePort(handle);
		}

		public override uint GetTimeout(IntPtr handle, ref uint dwTimeout)
		{
			return EWSGetTimeout(handle, ref dwTimeout);
		}

		public override uint SetTimeout(IntPtr handle, uint dwTimeout)
		{
			return EWSSetTimeout(handle, dwTimeout);
		}

		/// <summary>
		/// Only these five types return true; every other value, CLEANING included, falls through
		/// and returns false.
		/// </summary>
		public override bool SupportPage(AppTools.AppUtilities.INTERNAL_PAGE_TYPES pageType)
		{
			bool bResult = false;
			switch (pageType)
			{
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.DEMO:
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.PQ_TROUBLESHOOTING:
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.BASIC_COLOR:
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.SUPPLY:
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.CONFIG:
					bResult = true;
					break;
			}
			return bResult;
		}

		/// <summary>
		/// Each supported type is mapped to an LM_PAGE_TYPES code, for example CONFIG becomes 0x05,
		/// and any unmapped type returns false before any memory is allocated.
		/// </summary>
		public override bool InternalPage(string szPrinter, AppTools.AppUtilities.INTERNAL_PAGE_TYPES pageType)
		{
			bool result = false;
			uint type = 0;
			IntPtr t = IntPtr.Zero;
			switch (pageType)
			{
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.BASIC_COLOR:
					type = (uint)CP1210StreamInterface.LM_PAGE_TYPES.HP_PAGE_BASIC_COLOR;
					break;
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.CLEANING:
					type = (uint)CP1210StreamInterface.LM_PAGE_TYPES.HP_PAGE_CLEAN;
					break;
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.CONFIG:
					type = (uint)CP1210StreamInterface.LM_PAGE_TYPES.HP_PAGE_CONFIG_SELFTEST;
					break;
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.DEMO:
					type = (uint)CP1210StreamInterface.LM_PAGE_TYPES.HP_PAGE_DEMO;
					break;
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.PQ_TROUBLESHOOTING:
					type = (uint)CP1210StreamInterface.LM_PAGE_TYPES.HP_PAGE_PQ_TROUBLESHOOTING;
					break;
				case AppTools.AppUtilities.INTERNAL_PAGE_TYPES.SUPPLY:
					type = (uint)CP1210StreamInterface.LM_PAGE_TYPES.HP_PAGE_SUPPLY_STATUS;
					break;
				default:
					return false;
			}

			// The printer name is copied to unmanaged memory as UTF-16 and freed right after the
			// call; if the pointer is zero, as for a null name, the page is not printed and false
			// is returned.
			t = Marshal.StringToHGlobalUni(szPrinter);
			if (t != IntPtr.Zero)
			{
				result = PrintInternalPages(t, type);
				Marshal.FreeHGlobal(t);
			}

			return result;
		}

		#endregion
		/// <summary>
		/// These values are the page codes passed to PrintInternalPages; InternalPage never chooses
		/// CUSTOM_TEST_PAGE or CALIBRATION.
		/// </summary>
		public enum LM_PAGE_TYPES
		{
			HP_PAGE_DEMO = 0x00,
			HP_PAGE_CLEAN = 0x01,
			HP_PAGE_PQ_TROUBLESHOOTING = 0x02,
			HP_PAGE_BASIC_COLOR = 0x03,
			HP_PAGE_SUPPLY_STATUS = 0x04,
			HP_PAGE_CONFIG_SELFTEST = 0x05,
			HP_PAGE_CUSTOM_TEST_PAGE = 0x06,
			HP_PAGE_CALIBRATION = 0x07
		}
	}
}
