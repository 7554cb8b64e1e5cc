/*
 * Fixed text labels for list view, view processor, data grid and key-value file errors.
 */
using System;

namespace Toolkit.AppConstants
{
	public struct ISollaZo_ErrorConstants
	{
		public const string Exception_Error                             = "Exception Error";
		public const string ListView_Error                              = "ListView Error";
		public const string View_Processor_Class_Type_Error             = "View Processor Class Type Error";
		public const string View_Processor_No_Instance_Error            = "View Processor No Instance Error";
		public const string Draw_Data_Grid_Row_Error                    = "Draw Data Grid Row Error";
		public const string Draw_Data_Grid_Error                        = "Draw Data Grid Error";
		public const string ListView_Row_Error                          = "ListView Row Error";
		/// <summary>
		/// Spelled without the hyphen used by the framework UI and fax utility sets, so these
		/// labels do not compare equal as strings.
		/// </summary>
		public const string Non_Error_Event                             = "Non Error Event";
		public const string Read_Key_Value_File_Error                   = "Read Key Value File Error";
	}
}
