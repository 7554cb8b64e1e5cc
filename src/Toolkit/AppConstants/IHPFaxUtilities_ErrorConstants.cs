/*
 * Fixed text labels for fax utility errors; the last three have the same values as the framework
 * UI set.
 */
using System;

namespace Toolkit.AppConstants
{
    public struct IHPFaxUtilities_ErrorConstants
    {
        public const string Read_Fax_Upload_Data_Error = "Read Fax Upload Data Error";
        public const string Animation_CreatePage_Exception = "Animation CreatePage Exception";
        public const string Non_Error_Event = "Non-Error Event";
        public const string HTML_Template_Missing = "HTML Template Missing";
    }
}
