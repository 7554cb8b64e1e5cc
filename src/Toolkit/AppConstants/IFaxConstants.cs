/*
 * Shared constants for the fax features: log and image file names, registry value names, a
 * persistence key, fax log result codes and sort keys, upload paths and field names, and contact
 * import positions. Other code compares or joins these exact strings, so changing a value breaks
 * stored data or device exchanges that already use it.
 */
namespace Toolkit.AppConstants
{
    public struct IFaxConstants
    {
        /*** Sending Faxes ***/

        // fax log file
        public const string FaxLogFileName              = "FaxLog.xml";
        /// <summary>
        /// Upper case with no dot, unlike FaxUploadFilenamePostfix, so a file name built from this
        /// needs its own dot.
        /// </summary>
        public const string FaxImageExtension           = "TIF";
        public const string FaxLogSendType              = "Send";
        public const string FaxLogReceiveType           = "Receive";

        /*** Fax Settings Registry ***/
        public const string FaxRegDisplayMsgWhenFaxPrinted		= "PrintMessage";
        /// <summary>
        /// This and the value name above sit under a device's faxTaskSettingsREG registry key;
        /// GetLocalStoredSettings reads them as booleans, defaulting to the flags already loaded,
        /// and SetDeviceSettings writes them.
        /// </summary>
        public const string FaxRegDisplayMsgWhenFaxUploaded		= "ReceiveMessage";
        public const string FaxRegStorageLocation               = "StorageLocation";
        public const string FaxRegNumLimit                      = "NumLimit";
        public const string FaxRegSizeLimit                     = "SizeLimit";

        // for the fax log
        public const string FaxLogNoStatusResultCode            = "NoStatus";
        public const string FaxLogPhoneLineUnavailableResultCode= "PhoneLineUnavailable";
        public const string FaxLogNoAnswerResultCode            = "NoAnswer";
        public const string FaxLogOKResultCode                  = "OK";
        public const string FaxLogNoDialToneResultCode          = "NoDialTone";
        public const string FaxLogPartialFaxDetectedResultCode  = "PartialFaxDetected";
        public const string FaxLogNoFaxDetectedResultCode       = "NoFaxDetected";
        public const string FaxLogBusyResultCode                = "Busy";
        public const string FaxLogCommunicationErrorResultCode  = "CommunicationError";
        public const string FaxLogStorageFullResultCode         = "StorageFull";
        public const string FaxLogPendingResultCode             = "Pending";
        public const string FaxLogBlacklistResultCode           = "Blacklist";
        public const string FaxLogStopResultCode                = "Stop";

        /// <summary>
        /// Separate keys let the send and receive views of the log keep different sort orders.
        /// </summary>
        public const string FaxLogSendSortOrder                 = "sendSortOrder";
        public const string FaxLogReceiveSortOrder              = "receiveSortOrder";

        // for the column sorting in the fax log dialog
        public const string FaxLogSortOrder                     = "sortOrder";			// asc or dec
        public const string FaxLogSortOrderAsc                  = "asc";
        public const string FaxLogSortOrderDec                  = "dec";

        /// <summary>
        /// The value stored under sortColumn is one of the six column names that follow.
        /// </summary>
        public const string FaxLogSortColumn                    = "sortColumn";			// what fax log column to sort by
        public const string FaxLogSortColumnDateTime            = "dateTime";
        public const string FaxLogSortColumnJobNum              = "jobNum";
        public const string FaxLogSortColumnFaxNum              = "faxNum";
        public const string FaxLogSortColumnPages               = "pages";
        public const string FaxLogSortColumnResult              = "result";
        public const string FaxLogSortColumnFaxRead             = "faxRead";

        public const string FaxLogDefaultSortField              = "defaultSortField";
        public const string FaxLogDefaultSortOrder              = "defaultSortOrder";


        // fax log scrubber
        public const string FaxLogDaysDelete                    = "Max_Data_Days";
        /// <summary>
        /// With Max_Data_Days above, these name the scrubber's age and size limits, in days and
        /// megabytes by their names.
        /// </summary>
        public const string FaxLogBytesToDelete                 = "Max_Data_MB";
        public const string FaxLogScrubber                      = "faxLogScrubber";
        public const string FaxLogScrubberResponse              = "faxLogScrubberResponse";
        public const string FaxLogPolling                       = "faxLogPolling";
        public const string FaxLogFaxDataSentDir                = "sent";
        public const string FaxLogFaxDataReceivedDir            = "received";

        /// <summary>
        /// FaxReceiveSettingsModule saves and loads each device's receive settings under this key
        /// together with the device's port name.
        /// </summary>
        public const string FaxReceiveSettings                  = "FaxReceiveSettings";
        /// <summary>
        /// Down to FaxUploadDevicePath these describe uploads from the device: a confirmation page
        /// path, names for the upload state, uploaded fax ID and uploaded page, and the device
        /// folder of received files.
        /// </summary>
        public const string FaxUploadConfirmLocation            = "/ssi/set_config.html";
        public const string FaxUploadState                      = "FaxUpload";
        public const string FaxUploadConfirmID                  = "FaxUploaded";
        public const string FaxUploadConfirmPageNum             = "PageUploaded";
        /// <summary>
        /// Lower case with a leading dot, unlike FaxImageExtension, so it can be appended straight
        /// to a base name.
        /// </summary>
        public const string FaxUploadFilenamePostfix            = ".tif";
        public const string FaxUploadDevicePath                 = "/RFA/RCV_FAX/";

        public const string FaxImageConvertTypePDF              = "146";
        /// <summary>
        /// Same text as FaxViewerThumbPrefix, so page files and thumbnails differ only by what
        /// follows, such as the .jpg postfix.
        /// </summary>
        public const string FaxPagePrefix                       = "faxPage";
        public const string FaxViewerParam                      = "viewer";
        public const string FaxViewerPDFFileName                = "faxPage.pdf";
        public const string FaxViewerThumbPrefix                = "faxPage";
        public const string FaxViewerThumbPostfix               = ".jpg";
        public const string FaxViewerThumbWidth                 = "200";

        // for import feature - use Microsoft Outlook 2002 format values
        public const int FaxFirstName                           = 1;
        public const int FaxMiddleName                          = 2;
        public const int FaxLastName                            = 3;
        public const int FaxBusinessFax                         = 30;
        public const int FaxHomeFax                             = 36;
        public const int FaxOtherFax                            = 41;
        /// <summary>
        /// Named as the delimiter count per import line, so a full line split on the comma below
        /// yields 92 fields.
        /// </summary>
        public const int FaxOutlookNumDelimitersPerLine         = 91;    
        public const int FaxNumMaxFieldLength                   = 51;  // max length number
        /// <summary>
        /// A char, not a string, so it can be passed straight to String.Split.
        /// </summary>
        public const char FaxImportFileDelimiter                = ',';

        // fields for Display Name
        public const string FullName                            = "FullName";
        public const string FirstName                           = "FirstName";
        public const string MiddleInitial                       = "MiddleInitial";
        public const string LastName                            = "LastName";

        // fax numbers
        public const string HomeFaxNumber                       = "HomeFAXPhoneNumber";
        public const string OfficeFaxNumber                     = "OfficeFAXPhoneNumber";

        // fields for Fax Numbers
        public const string FaxName                             = "Name";
        /// <summary>
        /// Unlike the HomeFAXPhoneNumber-style keys above, these values are readable labels with
        /// spaces, so the two sets never match each other.
        /// </summary>
        public const string FaxOfficeFaxNumber                  = "Office fax";
        public const string FaxHomeFaxNumber                    = "Home fax";
        public const string FaxOtherFaxNumber                   = "Other fax";
    }
}
