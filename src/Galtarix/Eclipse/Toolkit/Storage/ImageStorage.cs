/*
 * Wraps two native imaging libraries, KImagingServices.dll and ImgConv.dll, behind static methods
 * that open, query, write, convert, size-check, count and clip image files. Every wrapper that
 * calls this class's native imports takes the single static Lock, apart from the Rectangle
 * overload of ClipFileToBMP, so those calls from different threads run one at a time. The ImgConv
 * imports are themselves public and can be called directly without the lock. The KIS wrappers
 * report failure by throwing StorageException. The size, page-count and conversion helpers instead
 * return a status integer, and conversion throws only when an exception is raised. Initialize and
 * Terminate call the library's own start and stop entry points under the same lock.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    public class ImageStorage
    {
        /// <summary>
        /// One object is shared by all threads; Monitor locks are reentrant, so code that already
        /// holds Lock can still call the locking wrappers below without deadlocking itself.
        /// </summary>
        static private object m_Lock = new object();
        public static object Lock 
        { 
            get 
            { 
                return m_Lock; 
            } 
        }

        //max image file path
        public static int cImageFilePathLimit = 126; //since version 5.1

        public enum ConvertImageFlagsAttribute
        {
            eHIDTODIB = 1,
            eDIBTOHID = 2,
            eHIDTOCOMPRESSEDHIDLQ = 3,
            eHIDTOCOMPRESSEDHIDMQ = 4,
            eHIDTOCOMPRESSEDHIDHQ = 5,
            eHIDTOCOMPRESSEDHIDMA = 6,
        };

        public enum DocumentTypeFlagsAttribute
        {
            singlePaged = 1,
            multiPaged = 2
        };

        public enum FileTypeFlagsAttribute
        {
            eUnknown = 0,
            eTIFF = 1,
            eIMG = 2,
            ePCX = 3,
            eCALS = 4,
            eEMS = 5,
            eDDIF = 6,
            eASK = 7,
            eBMP = 8,
            eANSI = 9,
            ePCT = 10,
            eRLE = 11,
            eDIB = 12,
            eJFIF = 13,
            eMEM = 14,
            ePDF = 15,
            eFileTypeEnd = 16
        };

        /// <summary>
        /// Members are cast to int and handed unchanged to KISSetImageAttribute by
        /// SetImageAttribute, so each number is exactly the attribute ID the native side receives.
        /// KIA_wWIDTH and KIA_wLENGTH share the values 10 and 11 with CIA_wWIDTH and CIA_wLENGTH
        /// below.
        /// </summary>
        public enum ImageAttributesType
        {
            KIA_wWIDTH = 10,
            KIA_wLENGTH = 11,
            KIA_wHDPI = 15,
            KIA_wVDPI = 16,
            KIA_wSAMPLESPERPIXEL = 25,
            KIA_wBITSPERSAMPLE = 26,
            KIA_dwDATASIZE = 133,
            KIA_dwCMPFMT = 143,
            KIA_dwFMTFLAGS = 144,
            KIA_bFRONTSIDE = 225
        };

        public enum ImageTypeFlagsAttribute
        {
            original = 1,
            outputColor = 2,
            outputGray = 3,
            outputBitonal = 4
        };
        public enum MultiPageFileSaveModeFlagsAttribute
        {
            overWite = 1,
            insert = 2,
            append = 3
        };
        public enum PageTypeFlagsAttribute
        {
            front = 1,
            back = 2
        };

		// Image attributes
		public const int CIA_wWIDTH                 =   10;
		public const int CIA_wLENGTH                =   11;
        /// <summary>
        /// Queried with page number 0 by CheckImageSizeGivenImage and GetImageCountGivenImageFile
        /// to get the page count for the whole file.
        /// </summary>
        public const int CIA_PAGECOUNT              =   -2 ;    // for ICGetImageAttrInt

		// Minimun width and length in pixels for an image
        public const int MIN_IMAGE_WIDTH            = 8 ;
        /// <summary>
        /// A page fails the size check when either dimension is below these minimums, so an 8 by 8
        /// page passes while an 8 by 7 page is flagged too small.
        /// </summary>
        public const int MIN_IMAGE_HEIGHT           = 8 ; 


        #region external functions
        /// <summary>
        /// The int-returning KIS imports report a status that OpenHid, CloseHid, OpenImage,
        /// CloseImage and WriteImage accept only when it is zero; string parameters are marshalled
        /// as wide-character strings.
        /// </summary>
        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private void KISInitialize();

        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private void KISTerminate();

        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private int   KISImageOpen([MarshalAs(UnmanagedType.LPWStr)]string FileName,ref int hID);

        /// <summary>
        /// The handle for the opened file is written into hID by reference.
        /// </summary>
        [DllImport("KImagingServices.dll", 
             CallingConvention=CallingConvention.StdCall)]
        static extern private int KISHidOpen([MarshalAs(UnmanagedType.LPWStr)]string filename,ref int hID);

        [DllImport("KImagingServices.dll", 
             CallingConvention=CallingConvention.StdCall)]
        static extern private int KISHidClose(int hID);

        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private int  KISGetLastErrorCode(out int Value);

        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private int  KISGetImageAttribute(int hIDIn,int Attribute,out int Value);

        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private int  KISSetImageAttribute(int hIDIn,int Attribute,int Value);

        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private int  KISImageClose(int hID);

        [DllImport("KImagingServices.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        static extern private int  KISImageWritePage([MarshalAs(UnmanagedType.LPWStr)]string FileName,int hMem,int hGlobalBag);

        [DllImport(
        "ImgConv.dll", CallingConvention=CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        public static extern int ImgConvSameNameEx(
            [MarshalAs(UnmanagedType.LPWStr)] string strInFilename, 
            [MarshalAs(UnmanagedType.LPWStr)] string strOutDirname, 
            int nOutType, 
            int nCompressionQuality, 
            int nRotType,			
            out int nNumPages,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbOutFileBuf, 
            int nOutFileBufLen,
            int nNameType
            );
    
       /// <summary>
       /// Takes all input names in one ';'-joined string and writes the produced output names into
       /// sbOutFileBuf, whose capacity must be passed as nOutFileBufLen; nNumPages is filled in by
       /// the library.
       /// </summary>
       [DllImport(
        "ImgConv.dll", CallingConvention=CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        public static extern int ImgConvSameNameExWithCompr(
            [MarshalAs(UnmanagedType.LPWStr)] string strInFilename, 
            [MarshalAs(UnmanagedType.LPWStr)] string strOutDirname, 
            int nOutType, 
            int nCompressionQuality, 
            int nRotType,			
            out int nNumPages,
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder sbOutFileBuf, 
            int nOutFileBufLen,
            int nNameType,
            int nCompressionFormat,
            int hGlobalBag
            );

        /// <summary>
        /// ICOpenImage, ICGetImageAttrInt and ICCloseImage take no image handle, so attribute reads
        /// apply to the image most recently opened with ICOpenImage. The helpers below hold Lock
        /// from open to close, so another thread cannot open a different image in between.
        /// </summary>
        [DllImport(
        "ImgConv.dll", CallingConvention=CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        public static extern int ICOpenImage(
            [MarshalAs(UnmanagedType.LPWStr)] string strInFilename);

        [DllImport(
        "ImgConv.dll", CallingConvention=CallingConvention.StdCall)]
        public static extern int ICGetImageAttrInt(
            int		nPageNum, 
            int		nAttrID, 
            out int	pnAttrValue);

        [DllImport(
        "ImgConv.dll", CallingConvention=CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        public static extern int ICCloseImage();

        //Clip image
        [DllImport(
        "ImgConv.dll", CallingConvention=CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)] 
        public static extern int ClipFileToBMP(
            [MarshalAs(UnmanagedType.LPWStr)] string inFilename, 
            [MarshalAs(UnmanagedType.LPWStr)] string outFilename, 
            int top, 
            int left, 
            int width, 
            int height);
  
        #endregion

        //initialize library
        static public void Initialize()
        {
            lock (Lock)
            {
                KISInitialize();
            }
        }

        //terminate library
        static public void Terminate()
        {
            lock (Lock)
            {
                KISTerminate();
            }
        }

        /// <summary>
        ///   Check user's image file path length
        /// </summary>
        ///   On exit:
        ///     returns 0 if success.
        ///     returns the file-name-too-long error code if fails
        internal static int CheckFileNameLength(string         filePath,
                                                bool         bDisplayError)
        {
            int retValue = 0;

            // The limit is inclusive: a path of exactly cImageFilePathLimit characters (126 by
            // default) passes and 127 fails. A null filePath throws NullReferenceException here.
            if (filePath.Length > cImageFilePathLimit)
            {
                // get the local language string and display
                StringBuilder statusText = new StringBuilder("", 999);
                // This one status is both looked up for the message text and returned, so callers
                // get the same code whether or not a message is shown.
                int statusValue = -134;
                if (bDisplayError)
                {
                    // localeID starts at 0 and is passed by reference to the lookup; the builder's
                    // 999-character capacity is passed as the space the text may fill.
                    int localeID = 0;
                    KPM.KCLGetKERRLocalizedStatusText(
                        statusValue, statusText, statusText.Capacity, ref localeID);

                    // The message shows the localized text, a colon and then the offending path.
                    ToolkitMessageBox.Show(statusText.ToString() + ": " + filePath);
                }

                // return error code;
                return statusValue;
            }
            return retValue;
        }

        static public long FileSize(string FileName)
        {
            FileInfo imgSizeInfo = new FileInfo(FileName);
            // A missing file yields 0, the same as an empty file, so callers cannot tell the two
            // apart from the result alone.
            if(imgSizeInfo.Exists == false)
                return 0;

            return imgSizeInfo.Length;
        }
        //open image id file
        static public int OpenHid(string FileName)
        {
            lock (Lock)
            {
                int hID = 0;
                // The handle comes back through hID. A nonzero status throws with both the status
                // and the file name as message arguments.
                int iStat = KISHidOpen(Utils.ToShortPathName(FileName),ref hID);
                if (iStat != 0)
                {
                    throw new StorageException(null, null, Resources.KISHidOpenBadStatusException, iStat, FileName);
                }
                return hID;
            }
        }

        //close image id file
        static public void CloseHid(int hID)
        {
            lock (Lock)
            {
                // A nonzero status throws with the status and the handle value as message
                // arguments.
                int iStat = KISHidClose(hID);
                if (iStat != 0)
                {
                    throw new StorageException(null, null, Resources.KISHidCloseBadStatusException, iStat, hID);
                }
            }
        }

        //open image
        static public void OpenImage(string FileName, ref int hID)
        {
            lock (Lock)
            {
                // Any exception raised inside this try is caught below, including the bad-status
                // StorageException thrown just after the call. It reaches the caller as a
                // StorageException carrying the general open message, with the original as its
                // inner exception.
                try
                {
                    int iStat = KISImageOpen(Utils.ToShortPathName(FileName), ref hID);

                    if (iStat != 0)
                    {
                        throw new StorageException(null, null, Resources.KISImageOpenBadStatusException, iStat, FileName);
                    }
                }
                catch (Exception e)
                {
                    throw new StorageException(null, e, Resources.KISImageOpenException, FileName);
                }
            }
        }
        //get image attribute
        static public int GetImageAttribute(int hIDIn,int Attribute)
        {
            lock (Lock)
            {
                try
                {
                    int Value = 0;
                    // Only the out value is used, and it stays 0 if the library does not write it.
                    // The status the call returns is not examined. Only an exception leads to the
                    // catch, which reads the library's last error code and puts it in the
                    // StorageException with the attribute ID.
                    KISGetImageAttribute(hIDIn, Attribute, out Value);

                    return Value;
                }
                catch (Exception e)
                {
                    int iStat = 0;
                    KISGetLastErrorCode(out iStat);
                    throw new StorageException(null, e, Resources.KISGetImageAttributeException, iStat, Attribute);
                }
            }
        }
        static public void SetImageAttribute(int hIDIn, ImageStorage.ImageAttributesType Attribute, int value)
        {
            lock (Lock)
            {
                try
                {
                    // Like GetImageAttribute, only a thrown exception triggers the last-error
                    // lookup; the returned status is not examined.
                    KISSetImageAttribute(hIDIn, (int)Attribute, value);
                }
                catch (Exception e)
                {
                    int iStat = 0;
                    KISGetLastErrorCode(out iStat);
                    throw new StorageException(null, e, Resources.KISGetImageAttributeException, iStat, Attribute);
                }
            }
        }
        //close image
        static public void CloseImage(int hID)
        {
            lock (Lock)
            {
                try
                {
                    // Error handling matches OpenImage: a bad status and any other exception both
                    // end up wrapped in the close-exception StorageException with the handle.
                    int iStat = KISImageClose(hID);
                    if (iStat != 0)
                    {
                        throw new StorageException(null, null, Resources.KISImageCloseBadStatusException, iStat, hID);
                    }
                }
                catch (Exception e)
                {
                    throw new StorageException(null, e, Resources.KISImageCloseException, hID);
                }
            }
        }
        //write image file
        static public void WriteImage(string FileName,int hID)
        {
            lock (Lock)
            {
                try
                {
                    // FileName goes to the library as given, together with KPM.GlobalBag; failure
                    // handling matches OpenImage.
                    int iStat = KISImageWritePage(FileName, hID, KPM.GlobalBag);

                    if (iStat != 0)
                    {
                        throw new StorageException(null, null, Resources.KISImageWritePageBadStatusException, iStat, FileName);
                    }
                }
                catch (Exception e)
                {
                    throw new StorageException(null, e, Resources.KISImageWritePageException, FileName);
                }
            }
        }

        //check image's size. 
        static public int CheckImageSizeGivenImage(string imageFile,
                                                   out bool bTooSmall)
        {
            lock (Lock)
            {
                // bTooSmall is cleared first, so it reads false on every early return.
                bTooSmall = false;

                //check if image exists
                int retValue = 0;
                // The existence and zero-length checks run before ICOpenImage, so those cases
                // return -135 and -136 without touching the native library. A nonzero ICOpenImage
                // status is returned as is.
                if (!System.IO.File.Exists(imageFile))
                {
                    retValue = -135;
                }
                else if (new System.IO.FileInfo(imageFile).Length == 0)
                {
                    retValue = -136;
                }
                else
                {
                    retValue = ICOpenImage(Utils.ToShortPathName(imageFile));
                }
                if (retValue != 0)
                {
                    return retValue;
                }

                //get page count
                int pageCount = 0;
                retValue = ICGetImageAttrInt(0, CIA_PAGECOUNT, out pageCount);

                //check each page's size
                for (int i = 0; i < pageCount; i++)
                {
                    int width = 0, length = 0;
                    // Each read overwrites retValue, so the method returns the status of the last
                    // attribute read performed rather than the first failure. With zero pages it
                    // returns the page-count status.
                    retValue = ICGetImageAttrInt(i, CIA_wWIDTH, out width);
                    retValue = ICGetImageAttrInt(i, CIA_wLENGTH, out length);
                    // The loop stops at the first page below either minimum. For example, with
                    // pages of 100x100 and 6x40 it sets bTooSmall on the second page and reads no
                    // later pages.
                    if (width < MIN_IMAGE_WIDTH || length < MIN_IMAGE_HEIGHT)
                    {
                        bTooSmall = true;
                        break;
                    }
                }
                //close image
                ICCloseImage();

                return retValue;
            }
        }

        //check image's size for a given page number.
        static public int CheckImageSizeGivenImageAndPageNumber(string imageFile,
                                                                int nPage,
                                                                out bool bTooSmall)
        {
            lock (Lock)
            {
                bTooSmall = false;

                //check if image exists
                int retValue = 0;
                if (!System.IO.File.Exists(imageFile))
                {
                    retValue = -135;
                }
                else if (new System.IO.FileInfo(imageFile).Length == 0)
                {
                    retValue = -136;
                }
                else
                {
                    retValue = ICOpenImage(Utils.ToShortPathName(imageFile));
                }
                if (retValue != 0)
                {
                    return retValue;
                }

                // nPage goes straight to the library and is not checked here against the page
                // count, so callers must pass an index the file has. The method returns the status
                // of the length read.
                int width = 0, length = 0;
                retValue = ICGetImageAttrInt(nPage, CIA_wWIDTH, out width);
                retValue = ICGetImageAttrInt(nPage, CIA_wLENGTH, out length);

                if (width < MIN_IMAGE_WIDTH || length < MIN_IMAGE_HEIGHT)
                {
                    bTooSmall = true;
                }

                //close image
                ICCloseImage();
                return retValue;
            }
        }

        // convert image file to another output file type, common output types include TIFF,PDF. The function will output to 
        // target directory with the same file name but extension changed.
        static public int ConvertToOutput(string[] inputFilenames,
                                          string outputDirectory, 
                                          OutputType outputType,
                                          int compressionQuality, 
                                          Rotation rotation,
                                          out int inputFileProcessed,
                                          out string outputFileNames)
        {
            // Delegates with CompressionFormat.AutoSelect, so both entry points share one lock,
            // one buffer calculation and one error path.
            return ConvertToOutputWithCompr(inputFilenames, outputDirectory, outputType, compressionQuality, rotation, out inputFileProcessed, out outputFileNames, CompressionFormat.AutoSelect);
        }

        // convert image file to another output file type, common output types include TIFF,PDF. The function will output to 
        // target directory with the same file name but extension changed.
        static public int ConvertToOutputWithCompr(string[] inputFilenames,
                                          string outputDirectory, 
                                          OutputType outputType,
                                          int compressionQuality, 
                                          Rotation rotation,
                                          out int inputFileProcessed,
                                          out string outputFileNames,
                                          CompressionFormat compressionFormat)
        {
            lock (Lock)
            {
                int retValue = 0;
                try
                {
                    // calculate the output filenames
                    int longestNameLength = 0;
                    // Multi-page TIFF and PDF produce a single output file from all inputs; other
                    // types produce one output per input, and this count multiplies the buffer
                    // size.
                    int outputFileNum = outputType == OutputType.MultiPageTIFF || outputType == OutputType.PDF ? 1 : inputFilenames.Length;

                    // Worked example: directory C:\out (6 characters), a longest name of 40 and
                    // three single-page TIFF outputs. Since 126 exceeds 40, the capacity is
                    // (6+1+126+1)*3+1 = 403.
                    foreach (string inputFileName in inputFilenames)
                    {
                        if (inputFileName.Length > longestNameLength)
                        {
                            longestNameLength = inputFileName.Length;
                        }
                    }
                    // The buffer capacity allows, for each output, the output directory, a path
                    // separator, the longer of the longest input name and the image path limit,
                    // and a list separator, plus a terminating null.
                    StringBuilder outFileNameBuffer = new StringBuilder(
                        (outputDirectory.Length + 1 + Math.Max(longestNameLength, cImageFilePathLimit) + 1) * outputFileNum + 1);

                    // The output directory, including any missing parent folders, is created
                    // before the library is asked to write into it.
                    if (!Directory.Exists(outputDirectory))
                    {
                        Directory.CreateDirectory(outputDirectory);
                    }

                    // All inputs go in one call as a ';'-joined list, so a.tif and b.tif become
                    // "a.tif;b.tif". The count of files processed comes back in
                    // inputFileProcessed, and the output names are read from the buffer
                    // afterwards.
                    retValue = ImgConvSameNameExWithCompr(
                        String.Join(";", inputFilenames), 
                        outputDirectory,
                        (int)outputType,
                        compressionQuality,
                        (int) ((rotation == Rotation.Rotate_0) ? Rotation.Rotate_0 : rotation), out inputFileProcessed, outFileNameBuffer, outFileNameBuffer.Capacity, 1,
                        (int) compressionFormat, KPM.GlobalBag);
                    outputFileNames = outFileNameBuffer.ToString();
                }
                catch (Exception e)
                {
                    // Any exception, including one from creating the directory, is rethrown with
                    // the status obtained so far. That status is 0 if the library call had not yet
                    // returned.
                    throw new StorageException(null, e, Resources.KISConvertToOutputException, retValue);
                }
                // A nonzero status from the library is returned to the caller, not thrown.
                return retValue;
            }
        }

        //calculate number of output files
        static public int GetImageCountGivenImageFile(string imageFile,
                                                      out int nImageCount)
        {
            lock (Lock)
            {
                // nImageCount is zeroed first, so it is 0 on every early return.
                nImageCount = 0;

                //check if image exists
                int retValue = 0;
                if (!System.IO.File.Exists(imageFile))
                {
                    retValue = -135;
                }
                else if (new System.IO.FileInfo(imageFile).Length == 0)
                {
                    retValue = -136;
                }
                else
                {
                    retValue = ICOpenImage(Utils.ToShortPathName(imageFile));
                    // Unlike the size checks, a failed open here is followed by ICCloseImage
                    // before the status is returned.
                    if (retValue != 0)
                    {
                        ICCloseImage();
                    }
                }
                if (retValue != 0)
                {
                    return retValue;
                }

                // Page 0 with CIA_PAGECOUNT gives the page count for the whole file; the status of
                // this read is the method's result.
                retValue = ICGetImageAttrInt(0, CIA_PAGECOUNT, out nImageCount);

                //close image
                ICCloseImage();

                return retValue;
            }
        }

        // clip the image in image file to the area specified by clipRect, write to output image file
        static public int ClipFileToBMP(string inFilename, string outFilename, System.Drawing.Rectangle clipRect)
        {
            // The native order is top, left, width, height, so Rectangle(10, 20, 100, 50) becomes
            // top 20, left 10, width 100, height 50. This overload does not take Lock.
            return ClipFileToBMP(inFilename, outFilename, clipRect.Top, clipRect.Left, clipRect.Width, clipRect.Height);
        }
    }
}
