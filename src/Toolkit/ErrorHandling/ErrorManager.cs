/*
 * Shows a localized message box for a numeric error code. The code is padded to three digits and
 * looked up in the error resources. Each semicolon-separated key found there is resolved through
 * the global string factory, and the results are joined with spaces. TestAllErrors walks every
 * registered code and shows each one in turn.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Toolkit.AppTools;
using Toolkit.FrameworkTools;

namespace Toolkit.ErrorHandling
{
	/// <summary>
	/// Shows localized error messages for error codes.
	/// </summary>
	public class ErrorManager
	{
		public static void ShowAndLogError ( int error, string model )
		{

            StringFactory resMgr = (StringFactory)Preferences.GetValue("GlobalStrings");
            // Code 7 becomes the key "007". An unknown code yields null, so the res_err_unknown
            // text is shown instead.
            string err = (string)Preferences.GetErrorResource(error.ToString("000"));
            string errorString = string.Empty;
            if (err != null)
            {
                string[] errText = err.Split(';');
                foreach (string s in errText)
                {
                    errorString += resMgr.GetString(s);
                    errorString += " ";
                }
            }
            else
            {
                errorString += resMgr.GetString("res_err_unknown");
            }
            OOVMessageBox.Show(model, errorString, OOVMessageBoxButtons.Ok, OOVMessageBoxImageType.Error);

		}

		public static void TestAllErrors ()
		{

		    int intErr;
            string model;
            foreach(DictionaryEntry de in Preferences.GetErrorList()) 
            {
                intErr = Int32.Parse((string)de.Key);
                model = "Test Error Code - " + intErr.ToString("000");
                ShowAndLogError(intErr, model );
            }
        }
    }
}
