/*
 * Pairs a key name with a default anti-counterfeit link, both held as string constants.
 */
namespace Toolkit.AppConstants
{
	public struct IAntiCounterfeitLinksConstants
	{
        public const string DefaultAntiCounterfeitURLKey	= "defaultAntiCounterfeitURL";
        public const string DefaultAntiCounterfeitURL		= "http://www.vendor.example/go/anticounterfeit";
	}
}
