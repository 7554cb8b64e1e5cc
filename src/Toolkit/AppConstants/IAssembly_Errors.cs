/*
 * Three error-version key strings; the third's value differs from its member name.
 */
namespace Toolkit.AppConstants
{
	public struct IAssembly_Errors
	{
		public const string FrameworkUI_ErrorVer = "FrameworkUI_ErrorVer";
		public const string SollaZo_ErrorVer = "SollaZo_ErrorVer";
		public const string HPFaxUtilities_ErrorVer = "HPFax_ErrorVer";
	}
}
