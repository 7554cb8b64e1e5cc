/*
 * Wraps device stream I/O behind an abstract interface for open, read, write, close and timeouts,
 * so callers hold a StreamInterface and an IntPtr handle. USBBulkStreamInterface fills that
 * interface by forwarding each call unchanged to the HPEWSMX.DLL exports. A handle from Open is
 * passed to the later calls and released with Close. The internal-page hooks are virtual and
 * default to false, and the USB class also answers false.
 */
using System;
using System.Runtime.InteropServices;

namespace Toolkit.Streams
{
	public abstract class StreamInterface
	{
		/// <summary>
		/// Status values shared by implementations; the uint results of the native wrappers are
		/// handed back untranslated, so any comparison with these is left to the caller.
		/// </summary>
		public const int STATUS_ERROR	= 0;		
		public const int STATUS_SUCCESS = 1;

		/// <summary>
		/// Abstract Open Method
		/// </summary>
		public abstract IntPtr Open(string szPort, uint dwFlags, uint dwWait);
		
		/// <summary>
		/// Abstract Write Method
		/// </summary>
		public abstract uint Write(IntPtr handle, byte[] pData, uint dwLength);
		
		/// <summary>
		/// Abstract Read Method
		/// </summary>
		public abstract uint Read(IntPtr handle, byte[] pData, uint dwSize, ref uint dwReturned);

		/// <summary>
		/// Abstract Close Method
		/// </summary>
		public abstract uint Close(IntPtr handle);

		/// <summary>
		/// Abstract GetTimeout Method
		/// </summary>
		public abstract uint GetTimeout(IntPtr handle, ref uint dwTimeout);
        
		/// <summary>
		/// Abstract SetTimeout Method
		/// </summary>
		public abstract uint SetTimeout(IntPtr handle, uint dwTimeout);

        /// <summary>
        /// Default for implementations that print no internal pages: every page type reports
        /// unsupported.
        /// </summary>
        public virtual bool SupportPage(Toolkit.AppTools.AppUtilities.INTERNAL_PAGE_TYPES pageType )
        {
            return false;
        }

        /// <summary>
        /// Default does nothing and returns false, matching SupportPage.
        /// </summary>
        public virtual bool InternalPage(string szPrinter, Toolkit.AppTools.AppUtilities.INTERNAL_PAGE_TYPES pageType )
        {
            return false;
        }
    }

	public class USBBulkStreamInterface : StreamInterface
	{
		/// <summary>
		/// EWSOpen DLL Call
		/// </summary>
		[DllImport("HPEWSMX.DLL", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern IntPtr EWSOpen([MarshalAs(UnmanagedType.LPStr)] String szPort, uint dwFlags, uint dwWait);
		
		/// <summary>
		/// Unlike EWSOpen, these imports set no SetLastError, so Marshal.GetLastWin32Error says
		/// nothing about them.
		/// </summary>
		[DllImport("HPEWSMX.DLL")]
		public static extern uint EWSWrite(IntPtr handle, byte[] pData, uint dwLength);

		[DllImport("HPEWSMX.DLL")]
		public static extern uint EWSRead(IntPtr handle, byte[] pData, uint dwSize, ref uint dwReturned); 

		[DllImport("HPEWSMX.DLL")]
		public static extern uint EWSClose(IntPtr handle);

		[DllImport("HPEWSMX.DLL")]
		public static extern uint EWSGetTimeout(IntPtr handle, ref uint dwTimeout);

		[DllImport("HPEWSMX.DLL")]
		public static extern uint EWSSetTimeout(IntPtr handle, uint dwTimeout);

		public override IntPtr Open(string szPort, uint dwFlags, uint dwWait)
		{
			return EWSOpen(szPort, dwFlags, dwWait);
		}

		public override uint Write(IntPtr handle, byte[] pData, uint dwLength)
		{
			return EWSWrite(handle, pData, dwLength);
		}

		public override uint Read(IntPtr handle, byte[] pData, uint dwSize, ref uint dwReturned) 
		{
			return EWSRead(handle, pData, dwSize, ref dwReturned);
		}

		public override uint Close(IntPtr handle)
		{
			return EWSClose(handle);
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
        /// The switch has only a default arm, so every page type yields false; a supported type
        /// would need its own case.
        /// </summary>
        public override bool SupportPage(Toolkit.AppTools.AppUtilities.INTERNAL_PAGE_TYPES pageType)
        {
            bool ret = false;

            switch (pageType)
            {
                default:
                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns false for any printer and page type without calling the native library.
        /// </summary>
        public override bool InternalPage(string szPrinter, Toolkit.AppTools.AppUtilities.INTERNAL_PAGE_TYPES pageType)
        {
            bool ret = false;

            return ret;
        }

	}
}
