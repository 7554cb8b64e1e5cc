/*
 * Holds the string keys, format patterns and small static helpers that the rest of the toolkit
 * shares. Most of the class is compile-time constants: XML element and settings key names,
 * registry paths, file names and extensions, and composite-format patterns for aligned GUI text.
 * The helpers are independent static methods: enum listing, color-mode filtering
 * (GetAvailableColors asks IsAvailableFromColor about each mode), short and long path conversion
 * through the Kernel32 wrapper, mapping a scanner name to a file name, ordered list comparison,
 * and a version lookup through a configuration reader. There is no mutable state, so no call order
 * is required.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Several constants share one value: c_IsBlank and c_pageisblank, c_VRSUI and
    /// c_VIVApplication, c_LevelHighVolume and c_LevelHighPerformance, c_FolderScan and
    /// c_DefaultFolderScanPath. They compare equal, so two of them cannot both be case labels in
    /// one switch. Other pairs differ only in letter case, such as c_BarcodeNumFound and
    /// c_barcodenumfound, c_IsBackgroundColor and c_IsBackGroundColor, c_PatchCode and c_patchcode,
    /// c_ScannerName and c_scannerName. Ordinal comparison keeps these apart, while a
    /// case-insensitive comparison merges them.
    /// </summary>
    public static class Utils
    {
        #region constants

        /// <summary>
        /// A decimal gigabyte of 10^9 bytes, not 2^30 = 1,073,741,824. For example, an Int64 byte
        /// count of 2,500,000,000 divided by it gives 2. The value fits in Int32, whose maximum is
        /// 2,147,483,647, but twice it does not. Like every const in this class, the value is
        /// copied into each calling assembly at compile time, so a change here reaches a caller
        /// only after that caller is rebuilt.
        /// </summary>
        public const Int32
            c_Gigabyte = 1000000000;

        /// <summary>
        /// The first six values are String.Format patterns in which the number after the comma is a
        /// minimum width (negative means left-aligned); longer text is never cut. For example,
        /// c_LineFormat with ("Pages", 42) gives "Pages" padded to 20 characters, a tab, "    42"
        /// and CRLF. c_PerMinuteFormat turns 12.6 into "  13", c_SecondsPerFormat turns 0.25 into
        /// "0.250", and c_PercentFormat turns 42.5 into "  42.5%". Its percent sign sits outside
        /// the braces, so the value is not multiplied by 100. The d specifier in c_CountFormat
        /// accepts only integral arguments, and a double raises FormatException.
        /// </summary>
        public const String
            
            // for GUIs

            c_LineFormat = "{0,-20}\t{1,6}\r\n",
            c_CountFormat = "{0,4:d}",
            c_PerMinuteFormat = "{0,4:f0}",
            c_SecondsPerFormat = "{0,5:f3}",
            c_TimeFormat = "{0,6:f1}",
            c_PercentFormat = "{0,6:f1}%",

            c_TwoLines = "\n\n",

            // for XML

            c_SerializedRoot = "SerializedRoot",    // use in Persist, but can't include SoapFormatter in Utl
            c_Collection = "Collection",            // use in VrsSerializer
            c_Items = "Items",                      // use in VrsSerializer
            c_null = "null",                        // use in VrsCmdSettingsDataSet, but can't include SoapFormatter in Utl

            c_Class = "Class",
            c_Version = "Version",
            c_Members = "Members",
            c_Location = "Location",
            c_Size = "Size",
            c_Name = "Name",
            c_Style = "Style",
            c_Unit = "Unit",
            c_GdiCharSet = "GdiCharSet",
            c_GdiVerticalFont = "GdiVerticalFont",
            c_Category = "Category",
            c_Bold = "Bold",
            c_Italic = "Italic",

            c_Scanning = "Scanning",
            c_SheetCount = "SheetCount",
            c_PageCount = "PageCount",
            c_Duplex = "Duplex",
            c_TotalTime = "TotalTime",
            c_TotalCpuTime = "TotalCpuTime",
            c_ServerTotalTime = "ServerTotalTime",
            c_ServerTotalCpuTime = "ServerTotalCpuTime",

            c_RawDPI = "RawDPI",
            c_ColorMode = "ColorMode",
            c_UserColorMode = "UserColorMode",
            c_ImageInfo = "ImageInfo",
            c_IsSaved = "IsSaved",
            c_PathPrefix = "PathPrefix",
            c_Filename = "Filename",
            c_SizeInPixels = "SizeInPixels",

            c_LicenseValidator = "LicenseValidator",
            c_EclipseLicenseLevel = "EclpseLicenseLevel",
            c_Width = "Width",
            c_Height = "Height",
            c_HorizontalDPI = "HorizontalDPI",
            c_VerticalDPI = "VerticalDPI",
            c_SamplesPerPixel = "SamplesPerPixel",
            c_BitsPerSample = "BitsPerSample",
            c_CompressionFormat = "CompressionFormat",
            c_DataSize = "DataSize",

            c_HVRSScanResult = "HVRSScanResult",    // use in Eclipse; nested table, not tuple, can't use BckgrdOp.Finished
            c_MultiCoreHVRSScanResult = "MultiCoreHVRSScanResult",    // use in Eclipse; nested table, not tuple, can't use BckgrdOp.Finished
            c_IsBlank = "pageisblank",
            c_MasterImage = "MasterImage",
            c_OutputImage = "OutputImage",
            c_ScannerName = "ScannerName",          // use in IScannerDriver
            c_ScannerModel = "ScannerModel",        // use in Eclipse
            c_SheetNumber = "SheetNumber",

            c_ThumbnailImage = "ThumbnailImage",
            c_TypeOf = "TypeOf",
            c_VrsCmdSettings = "VrsCmdSettings",
            c_OriginalVrsCmdSettings = "OriginalVrsCmdSettings",
            c_VrsResults = "VrsResults",

            // also in processing queue (BckgrdOp.Finished)

            c_InputFilePath = "InputFilePath",
            c_InputFilePageNumber = "InputFilePageNumber",
            c_InputFilePageCount = "InputFilePageCount",
            c_InputFolderLastPage = "InputFolderLastPage",
            c_IsPassThrough = "IsPassThrough",

            c_Status = "Status",                    // also in CEclipseMultiCoreVRSFramework.cpp
            c_StatusMessage = "StatusMessage",
            c_Number = "Number",                    // use in VrsTableElement
            c_Front = "Front",                      // use in VrsCmdSettingsDataSet
            c_Back = "Back",                        // use in VrsCmdSettingsDataSet

            // also in settings file

            c_RegistrationInfo = "RegistrationInfo",
            c_Registered = "Registered",
            c_LastNagTime = "LastNagTime",

            c_NoInternetConnection = "NoInternetConnection",

            // also in CEclipseScanningApp.h

            c_HardwareKeySN = "HardwareKeySN",

            c_AutoCropFailedActions = "AutoCropFailedActions",
            c_AutoDeskewFailedActions = "AutoDeskewFailedActions",
            c_BackgroundSmoothingCap = "BackgroundSmoothingCap",
            c_BWColorDropoutCaps = "BWColorDropoutCaps",

            c_ColorModeCaps = "ColorModeCaps",  // use in VRS - DSMInterface
            c_ColorDetectionCap = "ColorDetectionCap",

            c_ColorDPICaps = "ColorDPICaps",
            c_ColorSamplingCaps = "ColorSamplingCaps",

            c_ContinuousPaperCap = "ContinuousPaperCap",

            c_CoverOpenActions = "CoverOpenActions",
            c_DriverDialogCap = "DriverDialogCap",
            c_EndorserCountLengthCap = "EndorserCountLengthCap",
            c_FeederCaps = "FeederCaps",
            c_FeederModeCaps = "FeederModeCaps",
            c_FeederSensitivityCaps = "FeederSensitivityCaps",
            c_FeederSpeedCaps = "FeederSpeedCaps",
            c_GrayColorDropoutCaps = "GrayColorDropoutCaps",


            c_HasHVRS = "HasHVRS",
            c_HasBlackBackground = "HasBlackBackground",

            c_ImprinterAvailCap = "ImprinterAvailCap",
            c_ImprinterCountLengthCap = "ImprinterCountLengthCap",
            c_JPEGCap = "JPEGCap",
            c_LongPaperCap = "LongPaperCap",

            c_MasterImageColorModeCaps = "MasterImageColorModeCaps",
            c_MultiFeedActions = "MultiFeedActions",
            c_MultiFeedDetectCap = "MultiFeedDetectCap",

            c_MultiFeedDetectHVRSConfigureCap = "MultiFeedDetectHVRSConfigureCap",

            c_NonColorDPICaps = "NonColorDPICaps",
            c_OutOfPaperActions = "OutOfPaperActions",
            c_PaperJamActions = "PaperJamActions",
            c_PaperOrientationCaps = "PaperOrientationCaps",
            c_PaperSizeCaps = "PaperSizeCaps",
            c_PaperSizeLandscapeCaps = "PaperSizeLandscapeCaps",
            c_SaveMasterImageCaps = "SaveMasterImageCaps",
            c_ScannerMultiFeedActions = "ScannerMultiFeedActions",
            c_SidesCaps = "SidesCaps",

            // use in MultiPageTiffSaver

            c_RotationCap = "RotationCap",

            // use in Scan GUI Driver Selection tab

            c_PaperSize = "PaperSize",
            c_LandscapeCapable = "LandscapeCapable",
            c_ScannerSettings = "ScannerSettings",
            c_ScannerCapabilities = "ScannerCapabilities",

            c_ScanDPI = "ScanDPI",
            c_SavedBWContrast = "SavedBWContrast",
            c_PaperOrientation = "PaperOrientation",
            c_ContentOrientation = "ContentOrientation",

            c_BarcodeType = "BarcodeType",      // co-called: used in Eclipse; used in CVRSPatchBarcodeParam for C++
            c_Direction = "Direction",          // co-called: used in Eclipse; used in CVRSPatchBarcodeParam for C++
            c_Value = "Value",                        // co-called: used in Eclipse; used in OIS driver
            
            c_X = "X",                        // co-called: used in Eclipse; used in OIS driver
            c_Y = "Y",                        // co-called: used in Eclipse; used in OIS driver


            // calling HVRS PI functions
            // Function parameters

            c_BackgroundColorConfidence = "BackgroundColorConfidence",
            c_BarcodeNumFound = "BarcodeNumFound",
            c_BarcodesDetected = "BarcodesDetected",
            c_ColorConfidence = "ColorConfidence",
            c_ColorDetectIsColor = "ColorDetectIsColor",
            c_DetectedBrightness = "DetectedBrightness",
            c_DetectedContrast = "DetectedContrast",
            c_DetectedOrientation = "DetectedOrientation",
            c_DetectedOrientationConfidence = "DetectedOrientationConfidence",
            c_ImageBitsPerSample = "ImageBitsPerSample",
            c_ImageCompressionFormat = "ImageCompressionFormat",
            c_ImageDataSize = "ImageDataSize",
            c_ImageHDPI = "ImageHDPI",
            c_ImageHeight = "ImageHeight",
            c_ImageSamplesPerPixel = "ImageSamplesPerPixel",
            c_ImageVDPI = "ImageVDPI",
            c_ImageWidth = "ImageWidth",
            c_ImprintedText = "ImprintedText",
            c_IsBackgroundColor = "IsBackgroundColor",
            c_NumHolesDetected = "NumHolesDetected",
            c_NumSpecklesRemoved = "NumSpecklesRemoved",
            c_OptimizedBrightness = "OptimizedBrightness",
            c_OptimizedContrast = "OptimizedContrast",
            c_PatchCode = "PatchCode",
            c_Rotation = "Rotation",
            c_SkewAngleDetected = "SkewAngleDetected",
            c_TrapError = "TrapError",
            c_TrapTable = "TrapTable",
            c_CHealthFoundTarget = "CHealthFoundTarget",
            c_CHealthAnalysisStatus = "CHealthAnalysisStatus",
            c_CHealthDataValidStatus = "CHealthDataValidStatus",
            c_CHealthUniformity = "CHealthUniformity",
            c_CHealthClarity = "CHealthClarity",
            c_CHealthRollers = "CHealthRollers",

            c_SidesMerged = "SidesMerged",

            c_DeleteThisImage = "DeleteThisImage",
            c_KfxSCSIVLDEnable = "KfxSCSIVLDEnable",

            // VrsDialog does not implement IVrsWorkspace.Subscriber

            c_DeleteFiles = "DeleteFiles",
            c_DuplexImages = "DuplexImages",
            c_FileOrdering = "FileOrdering",
            c_FolderPath = "FolderPath",

            // VrsMainForm does not implement IVrsWorkspace.Subscriber

            c_BookmarkName = "BookmarkName",
            c_BookmarkLastWriteTime = "BookmarkLastWriteTime",
            c_BookmarkPassed = "BookmarkPassed",

            // VrsMainForm does not implement IVrsWorkspace.Subscriber

            c_DefaultScannerName = "DefaultScannerName",
            c_SortOrder = "SortOrder",
            c_StopOnError = "StopOnError",
            c_WaitForFiles = "WaitForFiles",

            // VrsPIOptionsForm does not implement IVrsWorkspace.Subscriber

            c_ImageFileTypes = "ImageFileTypes",

            // VrsFilesDialog does not implement IVrsWorkspace.Subscriber

            c_Active = "Active",
            c_FilePassThrough = "FilePassThrough",
            c_NewSheetPerFile = "NewSheetPerFile",
            c_ShowWarningMessage = "ShowWarningMessage",

            // shared between VrsScannerDriverSelector.UpdateScannerList and VRSDeviceDriverRegistrySettings.RegistrationCheck

            c_ScannerDriverName = "ScannerDriverName",
            c_ScannerNameByWindowsDeviceManager = "ScannerNameByWindowsDeviceManager",
            c_DriverType = "DriverType",
            c_Cerified = "Cerified",
            c_CertifiedStar = "CertifiedStar",
            c_Compatible = "Compatible",
            c_DriverInstalled = "DriverInstalled",

            // used by VRSSCanner.CScannerName to back up for VrsVerifyScannerName in VrsServerScannerDriver
            c_State = "m_State",

            // used by CAPIAcceptableScanner
            c_scannerName = "scannerName",
            c_scannerDriverName = "scannerDriverName",
            c_driverType = "driverType",
            c_certified = "certified",
            c_certifiedStar = "certified*",
            c_compatible = "compatible",
            c_driverInstalled = "driverInstalled",

            // used by image file save
            c_Image = "Image",

            // used by several images handlers
            c_Extension_tif = "tif",
            c_Extension_tiff = "tiff",
            c_Extension_jpg = "jpg",
            c_Extension_jpeg = "jpeg",
            c_Extension_bmp = "bmp",
            c_Extension_png = "png",
            c_Extension_gif = "gif",
            c_Extension_emf = "emf",
            c_Extension_exif = "exif",
            c_Extension_ico = "ico",
            c_Extension_wmf = "wmf",
            c_Extension_pdf = "pdf",

            // MS unmanaged Office format
            c_Extension_docx = "docx",
            c_Extension_pptx = "pptx",

            // Excel MS unmanaged Office format
            c_Extension_xlsx = "xlsx",

            // used by VrsSetScanUtility
            c_TestOutput_tif = "TestOutput.tif",
            c_LastPageMaster_tif = "LastPageMaster.tif",
            c_LastPageOutput_tif = "LastPageOutput.tif",
            c_TempImages = "T",

            // used by CEclipseExpressApp
            c_DefaultScannerProfile_cps = "DefaultScannerProfile.cps",
            c_DefaultSource32 = "DefaultSource32",

            // used by CheckPendingVrsSettings
            c_Swrscn32_kpm = "swrscn32.kpm",
            c_Condor_kpm = "Condor.kpm",
            c_Kpmsrscn_ini = "kpmsrscn.ini",

            c_CERTIFIED = " CERTIFIED",
            c_FILE_SCAN = "FILE_SCAN",

            // used by CheckEndOfScan
            c_Kpm310_dll = "kpm310.dll",
            c_fi5120c_pxn = "fi5120c.pxn",
            c_DR9080C_pxn = "DR9080C.pxn",
            c_ExpressSource = "Galtarix Source",

            c_ScannerName_txt = "ScannerName.txt",
            c_SourceName_txt = "SourceName.txt",

            // used by CheckEndOfScan

            c_ImageImport = "ImageImport",
            c_master = "_master",

            // used by CCleanExpressResultsFolder
            c_Kodak_i600 = "Kodak i600",
            c_Kodak_i1860 = "Kodak i1860",
            c_Kodak_i1840 = "Kodak i1840",
            c_Kodak_7xx = "Kodak i7",
            c_BBH8000 = "Bell & Howell 8000",
            c_HP700 = "HP Scanjet 7000",
            c_InoTec4xx = "InoTec scamax 4",
            c_Epson_GT_S80 = "Epson GT-S80",

            // obsolete
            // VrsCmdGuiDriver

            c_AutoCropFailedAction = "AutoCropFailedAction",
            c_AutoDeskewFailedAction = "AutoDeskewFailedAction",
            c_BWColorDropout = "BWColorDropout",
            c_ColorCompressQuality = "ColorCompressQuality",
            c_ColorDPI = "ColorDPI",
            c_ColorSampling = "ColorSampling",
            c_ContinuousPaper = "ContinuousPaper",
            c_CoverOpenAction = "CoverOpenAction",
            c_DriverDialog = "DriverDialog",
            c_DriverSettings = "DriverSettings",
            c_DriverSettingsTooltip = "Scanner driver settings string",
            c_Feeder = "Feeder",
            c_FeederMode = "FeederMode",
            c_FeederSpeed = "FeederSpeed",
            c_GrayColorDropout = "GrayColorDropout",
            c_GrayCompressionQuality = "GrayCompressionQuality",
            c_ImprinterEnable = "ImprinterEnable",

            c_ImprinterCounterLengthR = "ImprinterCounterLengthR",
            c_ImprinterCounterLengthRCap = "ImprinterCounterLengthRCap",
            c_ImprinterCounterStartR = "ImprinterCounterStartR",
            c_ImprinterCounterStartRCap = "ImprinterCounterStartRCap",
            c_ImprinterCounterStep = "ImprinterCounterStep",
            c_ImprinterCounterStepCap = "ImprinterCounterStepCap",
            c_ImprinterFontSizeR = "ImprinterFontSizeR",
            c_ImprinterFontSizeRCap = "ImprinterFontSizeRCap",
            c_ImprinterLeftOffsetR = "ImprinterLeftOffsetR",
            c_ImprinterLeftOffsetRCap = "ImprinterLeftOffsetRCap",
            c_ImprinterPrefix = "ImprinterPrefix",
            c_ImprinterPrefixMaxLength = "ImprinterPrefixMaxLength",
            c_ImprinterPrefixMaxLengthCap = "ImprinterPrefixMaxLengthCap",
            c_ImprinterTextOrientationR = "ImprinterTextOrientationR",
            c_ImprinterTextOrientationRCap = "ImprinterTextOrientationRCap",
            c_ImprinterTopOffsetR = "ImprinterTopOffsetR",
            c_ImprinterTopOffsetRCap = "ImprinterTopOffsetRCap",

            c_JPEGCompression = "JPEGCompression",
            c_LongPaper = "LongPaper",
            c_MasterImageColorMode = "MasterImageColorMode",
            c_MultiFeedAction = "MultiFeedAction",
            c_MultiFeedDetect = "MultiFeedDetect",
            c_MultiFeedSensitivity = "MultiFeedSensitivity",
            c_NonColorDPI = "NonColorDPI",
            c_OutOfPaperAction = "OutOfPaperAction",
            c_OutputColorMode = "OutputColorMode",
            c_PaperJamAction = "PaperJamAction",
            c_SaveMasterImage = "SaveMasterImage",
            c_ScannerMultiFeedAction = "ScannerMultiFeedAction",
            c_ScannerMultiFeedActionCaps = "ScannerMultiFeedActionCaps",
            c_Sides = "Sides",
            c_SidesADF = "SidesADF",
            c_VrsProcessing = "VrsProcessing",

            // obsolete v1.3
            // KFX::VRS::AdvancedClarity
            c_AdvancedClarity = "AdvancedClarity",
            c_AdvancedThresholdEnable = "AdvancedThresholdEnable",

            // obsolete v1.2.1
            // KFX::VRS::AdvancedClarityPerf
            c_AdvancedClarityPerf = "AdvancedClarityPerf",
            c_AdvancedThresholdPerformance = "AdvancedThresholdPerformance",

            // obsolete v1.2 ... 1.3
            // KFX::VRS::IgnorePictures
            c_AnalyzeColor = "AnalyzeColor",
            c_IgnorePictures = "IgnorePictures",

            // v1.2
            // KFX::VRS::Annotate
            // Note: only AnnotationString is called
            //       AnnotateEnable and AnnotationLeft/TopOffset are derived
            // Note: AnnotateEnable is not obsolete: it controls whether the ABA
            //       is called by VrsSetScanSupervisor
            // Note: AnnotationTopOffset is also used in i600MultiCore to pass a
            //       string to suppress annotations in ImageArea.Bottom
            // Note: instead of AnnotationRotation and AnnotationUnits,
            //       ImprinterTextOrientation and ImprinterTextOrientationUnit are
            //       no longer called; ImprinterTextOrientation, though still
            //       configured, is overridden my AnnotationRotation; there is no
            //       ImprinterTextOrientationUnit
            // Note: AnnotationOffsetUnits exists in CVRSWorkspace but is never
            //       exercised
            // Note: AnnotationFont gets default system font parameters in VrsSetScanDlg,
            //       but is added to VrsSetScanSupervisor as an artifact
            c_AnnotateEnable = "AnnotateEnable",
            c_AnnotationFont = "AnnotationFont",
            c_AnnotationLeftOffset = "AnnotationLeftOffset",
            c_AnnotationOffsetUnits = "AnnotationOffsetUnits",
            c_AnnotationRotation = "AnnotationRotation",
            c_AnnotationString = "AnnotationString",
            c_ImageAddressString = "ImageAddressString",
            c_IsScannerEBCPermitted = "IsScannerEBCPermitted",
            c_AnnotationTopOffset = "AnnotationTopOffset",
            c_AnnotationPageIndexStartValue = "AnnotationPageIndexStartValue",

            // v1.2
            // KFX::VRS::AutoBrightness
            c_AutoBrightness = "AutoBrightness",
            c_AutoBrightnessEnable = "AutoBrightnessEnable",

            // v1.0 -> 1.2
            // KFX::VRS::AutoCrop
            c_AutoCrop = "AutoCrop",
            c_CropEnable = "CropEnable",

            // v1.0 -> 1.2
            // KFX::VRS::AutoDeskew
            c_AutoDeskew = "AutoDeskew",
            c_GrayscaleDeskew = "GrayscaleDeskew",

            // v1.2
            // KFX::VRS::AutoOrientation
            c_AutoOrientation = "AutoOrientation",
            c_AutoOrientationEnable = "AutoOrientationEnable",

            // v1.0 -> 1.2
            // KFX::VRS::Background
            c_BGSmoothing = "BGSmoothing",
            c_BackgroundBleachEnable = "BackgroundBleachEnable",
            c_BGSmoothing_HW = "BGSmoothing_HW",

            c_BackgroundSaturationEnable = "BackgroundSaturationEnable",
            c_BGSmoothingAggr = "BGSmoothingAggr",
            c_BackgroundBleachAggressiveness = "BackgroundBleachAggressiveness",
            c_BGSmoothingAggr_HW = "BGSmoothingAggr_HW",
            c_ColorSaturationAggressiveness = "ColorSaturationAggressiveness",

            c_BGSmoothingColor = "BGSmoothingColor",
            c_BackgroundBleachChoice = "BackgroundBleachChoice",
            c_BGSmoothingColor_HW = "BGSmoothingColor_HW",
            c_ColorBackgroundChoice = "ColorBackgroundChoice",

            // v1.0 -> 1.2
            // KFX::VRS::BarCodes
            // Note: If both versions of BarCodes are called simultaneously BarType
            //       is derived from the v1.2 struct and configures the ImageServer
            //       "bftype" parameter.  However, the only callers of the v1.0
            //       struct are in the VRSX, where it is immediately overridden by
            //       the v1.2 struct.  The BarType members are therefore preserved
            //       in VrsServerConfig::CConfiguration for V1.2 compatibility,
            //       both kinds of struct are called, and the v1.2 struct
            //       determines whether barcodes are detected.  In this mode (not
            //       run by GUIs), the v1.0 struct could even be empty, but it is
            //       nevertheless called to ensure that the configuration
            //       parameters are sent to the VRS condition checking software.
            c_BarAlg = "BarAlg",        // barcode algorithms
            c_BarQualifiers = "BarQualifiers",      // v1.2
            c_BarHeight = "BarHeight",      // height around 0.1
            c_BarLength = "BarLength",      // zone length units (e.g. inch) around 1.0
            c_BarMaxPerLine = "BarMaxPerLine",      // v1.2
            c_BarMaxPerPage = "BarMaxPerPage",      // v1.2
            c_BarQuality = "BarQuality",        // quality zero .. nine
            c_BarEnable = "BarEnable",      // v1.2
            c_BarSearchDirection = "BarSearchDirection",    // v1.2 barcode search direction (horiz, vert, both)
            c_BarType = "BarType",      // only in v1.0
            c_BarWidth = "BarWidth",        // width 0.5 for 3 of 8

            c_BarTextBase64 = "BarTextBase64",  // v1.2 this field is base64 encoded

            // v1.0 -> 1.2
            // KFX::VRS::BlankPageDetection
            c_BlnkPgDeletion = "BlnkPgDeletion",
            c_BlnkPgDetection = "BlnkPgDetection",
            c_BlnkPgDetectOnly = "BlnkPgDetectOnly",

            c_BlankPageDeletionEnable = "BlankPageDeletionEnable",
            c_BlnkPgCtntSensitivity = "BlnkPgCtntSensitivity",
            c_BlankPageContentSensitivity = "BlankPageContentSensitivity",

            // v1.2
            // KFX::VRS::Trap
            // Note: for most of these parameters, there are separate modifiable
            //       and non-modifiable copies so that settings can be returned to
            //       their original values.
            // Note: MultiFeedTrap gets default values in the control settings box
            //       but is only added to VrsSetScanSupervisor as an artifact.
            // Note: I600Multicore gets default values in the control settings box
            //       but is only added to VrsSetScanSupervisor as an artifact.  It
            //       is only used in VrsPreviewImageSaver as a hook through which
            //       the multicore flag is passed to HVRS for the cases when the
            //       result is first run through Condor.
            // see also KfxScsiErrRecEnable below

            c_MultiFeedTrap = "MultiFeedTrap",
            c_I600Multicore = "I600Multicore",

            c_KfxScsiErrRecEnable = "KfxScsiErrRecEnable",

            // see also MultiFeedDetect

            c_MultiFeedTrapModeCap = "MultiFeedTrapModeCap",

            c_BOORTrapEnable = "BOORTrapEnable",
            c_BOORTrapThreshold = "BOORTrapThreshold",
            c_COORTrapEnable = "COORTrapEnable",
            c_COORTrapThreshold = "COORTrapThreshold",
            c_ColorConfTrapEnable = "ColorConfTrapEnable",
            c_ColorConfTrapThreshold = "ColorConfTrapThreshold",
            c_IgnoreHoles = "IgnoreHoles",
            c_IgnoreHolesEnable = "IgnoreHolesEnable",

            // v1.2
            // KFX::VRS::ImageRetouch, but also ImageAcquire (4 incarnations)
            c_BWBrightness = "BWBrightness",
            c_GlobalThreshold = "GlobalThreshold",
            c_GrayBrightness = "GrayBrightness",
            c_GLUT_Brightness = "GLUT_Brightness",
            c_ColorBrightness = "ColorBrightness",
            c_CLUT_Brightness = "CLUT_Brightness",

            // v1.0 -> 1.2
            // KFX::VRS::ColorDetect
            c_ColorDetect = "ColorDetect",
            c_ColorDetect_HW = "ColorDetect_HW",

            c_ColorSwitchingEnable = "ColorSwitchingEnable",
            c_ColorDetectEnable = "ColorDetectEnable",
            c_ColorContentAggr = "ColorContentAggr",
            c_ColorDetectContentAggressiveness = "ColorDetectContentAggressiveness",
            c_ColorContentAggr_HW = "ColorContentAggr_HW",
            c_ColorContentAggressiveness = "ColorContentAggressiveness",

            c_ColorDetectColorChoice = "ColorDetectColorChoice",
            c_ColorDetectColorChoice_HW = "ColorDetectColorChoice_HW",

            c_IgnoreBackgroundColor = "IgnoreBackgroundColor",      // v1.2 only

            // v1.2
            // KFX::VRS::DropBGColorForBitonalFG
            c_DropBGColorForBitonalFG = "DropBGColorForBitonalFG",

            // v1.0 -> 1.2
            // KFX::VRS::ColorSmallObject
            c_ColorSmallObject = "ColorSmallObject",
            c_ColorDetectSmallObjEnable = "ColorDetectSmallObjEnable",

            c_ColorSmallObject_HW = "ColorSmallObject_HW",
            c_ColorObjectSizeEnable = "ColorObjectSizeEnable",
            c_ColorSmallObjectAggr = "ColorSmallObjectAggr",
            c_AutoContrast = "AutoContrast",                            // v1.2 only
            c_AutoContrastEnable = "AutoContrastEnable",
            c_AutoContrastSensitivity = "AutoContrastSensitivity",
            c_AutoProfileEnable = "AutoProfileEnable",
            c_AutoProfileConfidenceThreshold = "AutoProfileConfidenceThreshold",

            c_ColorDetectSmallObjAggressiveness = "ColorDetectSmallObjAggressiveness",
            c_ColorSmallObjectAggr_HW = "ColorSmallObjectAggr_HW",
            c_ColorSizeAggressiveness = "ColorSizeAggressiveness",

            // v1.2
            // KFX::VRS::ImageRetouch
            c_BWContrast = "BWContrast",
            c_EdgeThreshold = "EdgeThreshold",
            c_ColorContrast = "ColorContrast",
            c_CLUT_Contrast = "CLUT_Contrast",
            c_GrayContrast = "GrayContrast",
            c_GLUT_Contrast = "GLUT_Contrast",

            // v1.0 -> 1.2
            // KFX::VRS::BarCodes
            c_IsBlankPage = "IsBlankPage",      // ok in v1.0, obsoleted in v1.2

            // alias of ImageCmpFormat
            c_CompressionQuality = "CompressionQuality",

            c_ContrastTooLow = "ContrastTooLow",    // v1.2 only

            // v1.0 -> 1.2
            // KFX::VRS::Despeckle
            c_DespeckleEnable = "DespeckleEnable",
            c_DespecEnable = "DespecEnable",

            c_DespeckleAggr = "DespeckleAggr",
            c_Despec = "Despec",
            c_DespeckleHeight = "DespeckleHeight",
            c_DespeckleWidth = "DespeckleWidth",

            // v1.2
            // KFX::VRS::EdgeCleanup
            c_EdgeAggr = "EdgeAggr",
            c_EdgeCleanup = "EdgeCleanup",
            c_BlackBorder = "BlackBorder",

            // v1.0 -> 1.2
            // KFX::VRS::FilterFine
            // Note: FillHoles is only added to table in VrsGenericSetup
            c_LineWeight = "LineWeight",
            c_Dilate = "Dilate",
            c_FilterAlg = "FilterAlg",

            c_FillHoles = "FillHoles",
            c_FillHolesEnable = "FillHolesEnable",
            c_Filter = "Filter",
            c_DilateEnable = "DilateEnable",

            // v1.2
            // KFX::VRS::Gamma
            c_GrayGamma = "GrayGamma",
            c_GLUT_Gamma = "GLUT_Gamma",

            c_ColorGamma = "ColorGamma",
            c_CLUT_Gamma = "CLUT_Gamma",

            // v1.2 (Eclipse app 3.0), but referenced by AutoBrightnessColor controls
            c_InvertBrightness = "InvertBrightness",

            // v1.2
            // KFX::VRS::PatchCode
            c_PatchEnable = "PatchEnable",
            c_PatchSearchDirection = "PatchSearchDirection",
            c_PatchCodeTypes = "PatchCodeTypes",

            // v1.2
            // KFX::VRS::RawColor
            // Note: this parameter is a dummy supplied as a background value to
            //       BckgrdSaturation.
            c_RawColor = "RawColor",        // v1.2 only?

            // v1.0 -> 1.2
            // KFX::VRS::Rotate
            // Note: By convention, fromBack does what you might think it does: front side = 1
            //       The convention is the opposite in this GUI (front side = 2)
            c_RotateFront = "RotateFront",
            c_RotateBack = "RotateBack",

            // v1.2
            // KFX::VRS::RGBToGrayscale
            c_BGSnapToWhite = "BGSnapToWhite",
            c_ContrastSensitivity = "ContrastSensitivity",

            // v1.0 -> 1.2
            // KFX::VRS::Straighten
            c_CropRectangle = "CropRectangle",
            c_DeskewContent = "DeskewContent",

            c_DeskewContentEnable = "DeskewContentEnable",
            c_DeskewEdges = "DeskewEdges",

            c_DeskewEdgesEnable = "DeskewEdgesEnable",
            c_EdgeFill = "EdgeFill",

            c_EdgeFillEnable = "EdgeFillEnable",
            c_IntelligentCleanup = "IntelligentCleanup",

            c_IntelligentCleanupEnable = "IntelligentCleanupEnable",
            c_MergeSides = "MergeSides",

            c_MergeSideEnable = "MergeSideEnable",
            c_MergeMaxSize = "MergeMaxSize",
            c_MergeMaxPaperSize = "MergeMaxPaperSize",

            c_NoiseSensitivity = "NoiseSensitivity",

            c_PageDeleted = "PageDeleted",

            // v1.2
            // KFX::VRS::RotateCondor
            c_RotateEnableCondor = "RotateEnableCondor",
            c_RotateAngleCondor = "RotateAngleCondor",

            c_RotatePolarEnableCondor = "RotatePolarEnableCondor",
            c_RotatePolarCondor = "RotatePolarCondor",

            c_RotateAngle = "RotateAngle",      // also in PickingInfo

            // v1.2
            // KFX::VRS::Background
            c_BackgroundBleachSnapToWhiteEnable = "BackgroundBleachSnapToWhiteEnable",
            c_BGSnapToWhite_HW = "BGSnapToWhite_HW",
            c_ColorSnapToWhiteEnable = "ColorSnapToWhiteEnable",

            c_BlackBG = "BlackBG",  // this is a signal, not a setting, but has a function in ImageRetouch

            // v1.2
            // KFX::VRS::ClipImage
            c_ClipEnable = "ClipEnable",
            c_ClipTop = "ClipTop",
            c_ClipLeft = "ClipLeft",
            c_ClipHeight = "ClipHeight",
            c_ClipWidth = "ClipWidth",

            // v1.2
            // KFX::VRS::PickingInfo2
            c_PickingEnableF = "PickingEnableF",
            c_PickingTopF = "PickingTopF",
            c_PickingLeftF = "PickingLeftF",
            c_PickingHeightF = "PickingHeightF",
            c_PickingWidthF = "PickingWidthF",
            c_PickingUnitF = "PickingUnitF",

            c_PickingEnableB = "PickingEnableB",
            c_PickingTopB = "PickingTopB",
            c_PickingLeftB = "PickingLeftB",
            c_PickingHeightB = "PickingHeightB",
            c_PickingWidthB = "PickingWidthB",
            c_PickingUnitB = "PickingUnitB",

            c_PickingDPISetting = "PickingDPISetting",
            c_DDPIV = "DDPIV",
            c_DDPIH = "DDPIH",

            // v1.0 -> 1.2
            // KFX::VRS::UISettings
            // Note: UISettings -> SettingsMode was deprecated early in v1.2 developement.
            // Note: obsolete
            c_UISettings = "UI Settings",
            c_SettingsMode = "SettingsMode",

            // v1.2
            // KFX::VRS::KfxSCSI_C
            c_KfxSCSIScanner = "KfxSCSIScanner",
            c_KfxScsiImageID = "KfxScsiImageID",
            c_KfxScsiMultiBitImageRequired = "KfxScsiMultiBitImageRequired",

            c_HvrsActiveOperatingMode = "HvrsActiveOperatingMode",

            c_Halftone = "Halftone",    // vestigial

            // v1.2 but not applicable??
            c_HalftoneDensity = "HalftoneDensity",      // vestigial
            c_HalftoneEnable = "HalftoneEnable",        // vestigial

            c_CHealthEnable = "CHealthEnable",

            c_CDumpImgDumpSrcImages = "CDumpImgDumpSrcImages",
            c_CDumpImgDumpedImgPath = "CDumpImgDumpedImgPath",
            c_CDumpImgDumpedImgSequence = "CDumpImgDumpedImgSequence",

            c_WhiteBGThreshold = "WhiteBGThreshold",

            // new VRS2 return value names

            c_barcodenumfound = "barcodenumfound",
            c_barcoordinatesfound = "BarCoordinatesFound",
            c_barcode = "barcode",
            c_DespecRemoved = "DespecRemoved",
            c_errinfoerrno = "errinfo>errno",
            c_ImageCmpFormat = "ImageCmpFormat",
            c_ImageLength = "ImageLength",
            c_IsBackGroundColor = "IsBackGroundColor",
            c_pageisblank = "pageisblank",
            c_patchcode = "patchcode",
            c_patchorient = "patchorient",
            c_FinalRotation = "FinalRotation",

            // unknown usage?
            c_NoVRSProcessing = "NoVRSProcessing",          // ??? used in CVrsQueueProcessor
            c_PortVrs = "PortVrs",                          // ??? used in vrsVisionTextUsage

            c_VrsQueue = "VrsQueue",                        // section header in queue file
            c_VrsServerExe = "VrsServer.exe",
            c_Path = "Path",
            c_VrsServers = "VrsServers",                    // section header in server state file
            c_Visible = "Visible",

            // needed for DSM replacement driver

            c_ImageSourceComponent = "ImageSourceComponent",
            c_GetSheet = "GetSheet",

            // obsolete ?
            c_LicenseScrambler = "LICENSE_SCRAMBLER_PLACEHOLDER",
            c_Galtarix = "Galtarix",

            c_ImageSaverComponent = "ImageSaverComponent",
            c_SaveImage = "SaveImage",

            c_DISPLAY = "DISPLAY",                              // use with Environment.GetEnvironmentVariable
            c_EclipseLogging = "EclipseLogging",
            c_Eclipse = "Eclipse",
            c_OEMSUBCODE = "OEMSUBCODE",

            // registry keys
            c_regKeySoftware_Galtarix = "Software\\Galtarix",
            c_regKeySoftware_Galtarix_64bit = "Software\\WOW6432Node\\Galtarix",
            c_regKeySoftware_Galtarix_Condor = "Software\\Galtarix\\Condor",
            c_regKeySoftware_Galtarix_Condor_V10_ErrPath = "Software\\Galtarix\\Condor\\V1.0\\ErrorAppPath",
            c_regKeySoftware_Galtarix_Condor_V10_HelpPath = "Software\\Galtarix\\Condor\\V1.0\\HelpPath",
            c_regKeySoftware_Galtarix_VRSServer = "Software\\Galtarix\\VRS Server",
            c_regKeySoftware_Galtarix_GaltarixExpress = "Software\\Galtarix\\Galtarix Express",
            c_regKeySoftware_Galtarix_VirtualReScan = "Software\\Galtarix\\VirtualRescan",
            c_regKeySoftware_GaltarixImgProd_VirtualReScan = "Software\\Galtarix Image Products\\VirtualReScan",

            c_HKEY_LOCAL_MACHINE = "HKEY_LOCAL_MACHINE",

            c_Product_Code = "Product Code",
            c_ApplicationPath = "ApplicationPath",
            c_InstallDirectory = "InstallDirectory",
            c_Default = "Default",

            c_FileAccessTimeout = "FileAccessTimeout",
            c_ImageProcessorTimeout = "ImageProcessorTimeout",

            c_ProgramFilesX86 = "ProgramFiles(x86)",
            c_Windows = "Windows",

            c_SetScanIni = "SetScan.ini",           // Express only
            c_BinProfiles = "bin\\Profiles",         // Express only
            c_Express = "Express",
            c_GaltarixExpress = "Galtarix Express",
            c_Galtarix_GaltarixExpress = "Galtarix\\Galtarix Express",
            c_Galtarix_GaltarixExpress20 = "Galtarix\\Galtarix Express 2.0",
            c_Galtarix_GaltarixExpressLicensing = "Galtarix\\Galtarix Express Licensing",
            c_GaltarixVRSServer = "Galtarix VRS Server",
            c_FolderScan = "FolderScan",
            c_DefaultFolderScanPath = "FolderScan",

            c_System = "System",
            c_Idle = "Idle",
            c_IdleVista = "System Idle Process",

            c_VrsServer = "VrsServer",
            c_GaltarixDesktopTray = "GaltarixDesktopTray",
            c_VRSProScan = "VRSProScan",
            c_devenv = "devenv",
            c_VrsEclipseApp = "VrsEclipseApp",
            c_GaltarixDesktop = "GaltarixDesktop",

            c_HVRSDoneRotation = "KfxScsi.HW.Rotation.Complete Attribute.Value 0 1",

            c_GaltarixExpressCertified = "GaltarixExpressCertified",
            c_GaltarixDesktopCertified = "GaltarixDesktopCertified",

            c_KfxVrsServer = "VRSServer",

            c_VRSUI = "VRSUI",

            c_METHOD_IOSCANNERDESERIALIZE = "KPM_METHOD_IOSCANNERDESERIALIZE",
            c_METHOD_IOSCANNERSERIALIZE = "KPM_METHOD_IOSCANNERSERIALIZE",

            c_GaltarixExpressBackgroundExport = "GaltarixExpressBackgroundExport",

            c_Resolve = "Resolve",

            c_VIVApplication = "VRSUI",
            c_MulticoreHandler = "McVrsIPHndlr",
            c_DeviceHealth = "kfxDevHealth",
            c_VRSAdministrationConsole = "VRSAdministrationConsole",

            c_AllowFolderScan = "ALLOWFOLDERSCAN",
            c_AutoProfileDPI = "AUTOPROFILEDPI",

            // license

            c_LicenseManager = "GaltarixLicenseManager",
            c_LicensingStorage = "LicensingStorage",
            c_CurrentLicense = "CurrentLicense",
            c_Activate = "Activate",
            c_Deactivate = "Deactivate",
            c_TrialLicense = "TrialLicense",
            c_InProcessLicense = "InProcessLicense",

            // for G650 arrival and removal
            c_ExpressPrefix = "KX",
            c_VRSServerPrefix = "KS",

            c_Wireless = "wireless",
            c_Bluetooth = "bluetooth",
            c_LocalConnection = "local area connection",
            c_LicenseFileText = "GaltarixExpressLicenseFile",

            c_LevelDesktop = "D",
            c_LevelWorkgroup = "W",
            c_LevelLowVolume = "L",
            c_LevelMediumVolume = "M",
            c_LevelHighVolume = "H",
            c_LevelSuperHighVolume = "S",
            c_LevelBasic = "B",
            c_LevelHighPerformance = "H",

            // internal names are camel cased; resource names are concatenated

            c_UserName = "UserName",        // .ea file
            c_CompanyName = "CompanyName",        // .ea file
            c_Email = "Email",        // .ea file

            c_PartNumber = "PartNumber",
            c_SerialNumber = "SerialNumber",

            c_ProductCode = "ProductCode",
            c_LicenseCode = "LicenseCode",
            c_DeactivationCode = "DeactivationCode",
            c_LicenseVersion = "LicenseVersion",
            c_LicenseLevel = "LicenseLevel",
            c_LicenseState = "LicenseState",
            c_MachineID = "MachineID",

            c_ProductName = "ProductName",
            c_ProductVersion = "ProductVersion",  // Must match resources
            c_VrsVersion = "VrsVersion",

            c_Scanner = "Scanner",

            c_TimeLastSaved = "TimeLastSaved",
            c_LastActivateReminder = "LastActivateReminder",
            c_NextActivateReminder = "NextActivateReminder",


            c_TrialPeriodStart = "TrialPeriodStart",
            c_TrialPeriodEnd = "TrialPeriodEnd",
            c_GracePeriodStart = "GracePeriodStart",
            c_GracePeriodEnd = "GracePeriodEnd",

            c_ActivationDate = "ActivationDate",
            c_DeactivationDate = "DeactivationDate";


        #endregion      // constants

        #region data

        /// <summary>
        /// vrsResultsStart/End and vrsResultsPageStart/End form tag pairs. vrsResultsPageStart is a
        /// format pattern, so String.Format(vrsResultsPageStart, 3) yields "&lt;page id='3'&gt;"
        /// with a single-quoted attribute. vrsResultsForDefaultOutputImage is concatenated at
        /// compile time into a run of sibling elements with no root of its own, so it is
        /// well-formed XML only once it is wrapped, for example between a page start and end tag.
        /// Its element names match the values of c_ImageWidth, c_ImageLength, c_ImageCmpFormat,
        /// c_ImageDataSize, c_DespecRemoved, c_FinalRotation and similar keys above, so those
        /// constants can name its entries.
        /// </summary>
        public const String

            //////////////////////
            // shared constants //
            //////////////////////

            defaultOutputImage = "DefaultOutputImage.tif",
            c_DefaultImage = "DefaultImage",

            // See User Interface v1.2 Guidelines document
            vrsResultsStart = "<VRS_results>",
            vrsResultsEnd = "</VRS_results>",

            vrsResultsPageStart = "<page id='{0}'>",
            vrsResultsPageEnd = "</page>",

            vrsResultsForDefaultOutputImage =
                    "<ImageWidth>1750</ImageWidth>" +
                    "<ImageLength>2200</ImageLength>" +
                    "<ImageCmpFormat>16</ImageCmpFormat>" +
                    "<ImageDataSize>448102</ImageDataSize>" +
                    "<ImageHDPI>300</ImageHDPI>" +
                    "<ImageVDPI>300</ImageVDPI>" +
                    "<ImageSamplesPerPixel>3</ImageSamplesPerPixel>" +
                    "<ImageBitsPerSample>8</ImageBitsPerSample>" +
                    "<DetectedBrightness>115</DetectedBrightness>" +
                    "<DetectedContrast>128</DetectedContrast>" +
                    "<OptimizedBrightness>128</OptimizedBrightness>" +
                    "<OptimizedContrast>128</OptimizedContrast>" +
                    "<DespecRemoved>0</DespecRemoved>" +
                    "<NumHolesDetected>0</NumHolesDetected>" +
                    "<FinalRotation>1</FinalRotation>";

        /// <summary>
        /// A path-length limit of 255 characters. The path helpers below do not use it; they size
        /// their buffers at 260 characters, so a path they return can be longer than this limit.
        /// </summary>
        public const Int32
            KFX_MAX_PATH_LENGTH = 255;

        #endregion  // data

        #region general methods

        /// <summary>
        /// Returns every declared value of T_Enum as a new, mutable list, in the order
        /// Enum.GetValues gives, which is sorted by underlying value. T_Enum has no enum
        /// constraint, so a non-enum type argument still compiles, but Enum.GetValues then throws
        /// ArgumentException at run time.
        /// </summary>
        static public List<T_Enum> AllValues<T_Enum>()
        {
            // For an enum type, Enum.GetValues returns an Array whose runtime type is T_Enum[],
            // which lets the cast succeed. The List constructor copies the elements, so one caller
            // changing its list does not affect what other callers get.
            return new List<T_Enum>((T_Enum[])Enum.GetValues(typeof(T_Enum)));
        }

        #endregion  // general methods


        /// <summary>
        /// Passes each ColorMode member through IsAvailableFromColor. The result holds the modes
        /// whose underlying value is at most that of baseColor, except DefaultColor, in ascending
        /// enum order. With hypothetical member values 0, 1, 2 and 3 and a base of 2, members 0 to
        /// 2 remain, unless one of them is DefaultColor. A new list is built on each call, and it
        /// can be empty.
        /// </summary>
        static public List<ColorMode> GetAvailableColors(
                ColorMode baseColor)
        {
            List<ColorMode>
                available = new List<ColorMode>();

            // Reads the members from the enum itself rather than from a stored table, so a member
            // added to ColorMode becomes a candidate here at once, placed by its numeric value.
            foreach (ColorMode
                    testColor in (ColorMode[])Enum.GetValues(typeof(ColorMode)))
            {
                // The whole inclusion rule lives in IsAvailableFromColor. Changing that method
                // changes this list without any edit here.
                if (IsAvailableFromColor(testColor, baseColor))
                {
                    available.Add(testColor);
                }
            }

            // Holds only the passing members, in enum order; it is empty when no member passes.
            return available;
        }

        /// <summary>
        /// Treats ColorMode as ordered by numeric value: a mode is available from baseColor when it
        /// is not higher than baseColor. DefaultColor is rejected in every case, even when it
        /// equals baseColor or sorts below it. Because of that, passing DefaultColor as the base
        /// yields only the members that sort below it.
        /// </summary>
        static public Boolean IsAvailableFromColor(
                ColorMode color,
                ColorMode baseColor)
        {
            // The comparison uses the members' underlying integers, not their names. Renumbering
            // or reordering ColorMode therefore changes which modes count as available, both here
            // and in GetAvailableColors.
            return color <= baseColor && color != ColorMode.DefaultColor;
        }

        /// <summary>
        /// Converts a path to its short form by calling GetShortPathName on the Kernel32 wrapper
        /// with a 260-character buffer. A zero return for a non-empty input counts as failure and
        /// becomes a ToolkitException that carries the system error message. For an empty input, a
        /// zero return is accepted and the result is an empty string.
        /// </summary>
        static public String ToShortPathName(
                String longName)
        {
            // StringBuilder(260) sets the capacity, and the capacity, not the current length,
            // tells the native call how much room it has to write into.
            StringBuilder
                shortNameBuffer = new StringBuilder(260);

            // The size is read back from the builder, so the count passed to the native call
            // always matches the buffer that was allocated.
            UInt32
                bufferCapacity = (UInt32)shortNameBuffer.Capacity;

            // The wrapper writes the result into shortNameBuffer in place. Its UInt32 return is
            // used only to detect failure: the code tests it against zero and nothing else.
            UInt32
                returned = GaltarixVrs.PInvoke.Windows.Kernel32.GetShortPathName(
                    longName, shortNameBuffer, bufferCapacity);

            // Both tests are needed: an empty path can legitimately produce nothing, so only a
            // zero return together with a non-empty path is an error. If longName is null and the
            // call returns zero, reading its Length here throws NullReferenceException.
            if ((0 == returned) && (0 < longName.Length))
            {
                // Marshal.GetLastWin32Error reads the last error the interop layer recorded for
                // this thread, so it must run before any other native call can overwrite it.
                // Win32Exception(int) turns that code into the system's message text.
                Win32Exception e = new Win32Exception(Marshal.GetLastWin32Error());

                // Gives ToolkitException a null first argument, the system message, and an object
                // array holding the Win32Exception itself, so a handler that reads the array can
                // still reach the native error code.
                throw new ToolkitException(
                    null,
                    e.Message,
                    new Object[] { e });
            }

            // Returns what the native call wrote. The builder starts empty, so an accepted empty
            // input comes back as an empty string.
            return shortNameBuffer.ToString();
        }

        /// <summary>
        /// Works in the opposite direction to ToShortPathName, expanding short (8.3) path
        /// components back to full names through GetLongPathName. It uses the same 260-character
        /// buffer, the same rule that only a zero return for a non-empty input is an error, and the
        /// same ToolkitException wrapping, so both methods fail under matching conditions.
        /// </summary>
        static public String ToLongPathName(
                String shortName)
        {
            // Same 260-character size as in ToShortPathName; a change to one buffer size should be
            // mirrored in the other to keep the two conversions symmetric.
            StringBuilder
                longNameBuffer = new StringBuilder(260);

            UInt32
                bufferCapacity = (UInt32)longNameBuffer.Capacity;

            // The native call fills longNameBuffer in place; only a zero return is treated as a
            // signal.
            UInt32
                returned = GaltarixVrs.PInvoke.Windows.Kernel32.GetLongPathName(
                    shortName, longNameBuffer, bufferCapacity);

            // An empty shortName that yields zero is not an error and returns an empty string. A
            // null shortName with a zero return throws NullReferenceException on Length.
            if ((0 == returned) && (0 < shortName.Length))
            {
                Win32Exception e = new Win32Exception(Marshal.GetLastWin32Error());

                // The last error was read just above, before any other native call, so the message
                // matches this failure.
                throw new ToolkitException(
                    null,
                    e.Message,
                    new Object[] { e });
            }

            // The builder's contents after the call are the expanded path.
            return longNameBuffer.ToString();
        }

        /// <summary>
        /// Turns a scanner name into a file name by replacing each '/' with '%'; for example,
        /// "Model/Duplex" becomes "Model%Duplex". Only the forward slash is replaced, so
        /// backslashes, colons and other characters are left as they are. A name that already has
        /// '%' where another has '/' maps to the same file name.
        /// </summary>
        static public String ScannerNameToFileName(
                String scannerName)
        {
            // String.Replace returns a new string and leaves the input unchanged. A name with no
            // '/' comes back with the same text, and a null scannerName throws
            // NullReferenceException.
            return scannerName.Replace('/', '%');
        }

        /// <summary>
        /// Compares two lists in order: they are equal only when their counts match and each pair
        /// of elements at the same index is Equals. So [1, 2] and [2, 1] are not equal, while two
        /// empty lists are. A null list throws NullReferenceException, and so does a null element
        /// in list1, because Equals is called on it.
        /// </summary>
        static public Boolean ListsEqual<T>(
                List<T> list1,
                List<T> list2)
        {
            // Done first, so the loop can index list2 within list1's bounds without running past
            // its end.
            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (Int32 i = 0; i < list1.Count; i++)
            {
                // Calls the virtual Object.Equals, so reference types without an override compare
                // by identity, while value types and overriding types use their own Equals. The
                // first mismatch ends the scan.
                if (!list1[i].Equals(list2[i]))
                {
                    return false;
                }
            }

            // Reached only when every index matched, which includes the case where both lists are
            // empty.
            return true;
        }

        /// <summary>
        /// Reads the c_Version entry under a fixed configuration path through KfxConfigIO. It
        /// returns that text when it is non-empty, and String.Empty when the read gives null or an
        /// empty string. Callers therefore never receive null, and an empty result means no version
        /// text was found.
        /// </summary>
        public static string GetVersionInfo()
        {
            // This is a verbatim string, so each backslash is a literal separator. The path is not
            // one of the c_regKey constants: it puts a KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE
            // prefix in front of a Software key path that one of those constants also names.
            string subKey = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor";
            // The entry name is the shared c_Version constant, so changing that constant's text
            // changes which entry is read here, as well as every XML key that uses it.
            string version = KfxConfigIO.KCIOConfigParam.GetConfigParamStr(subKey, c_Version);
            // IsNullOrEmpty sends both null and "" to the fallback. Text made only of whitespace
            // is not empty, so it is returned as the version unchanged.
            if (!String.IsNullOrEmpty(version))
            {
                return version;
            }

            // Turns a missing version into empty text instead of null, so callers can display or
            // compare the result without a null check.
            return String.Empty;
        }
    }
}
