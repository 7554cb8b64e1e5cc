using System.Net.NetworkInformation;

namespace Pritebex.Toolkit
{
	/// <summary>
	/// Provides helper functions to format <see cref="PhysicalAddress"/> instances.
	/// </summary>
	public static class PhysicalAddressFormatter
	{
		/// <summary>
		/// Converts a <see cref="PhysicalAddress"/> to a hex string with bytes separated by dashes.
		/// </summary>
		/// <remarks>
		/// Example output: "00-90-F5-24-81-C2"
		/// </remarks>
		/// <param name="address">The source <see cref="PhysicalAddress"/>.</param>
		/// <returns>A string containing all bytes in <paramref name="address"/> separated by dashes.</returns>
		public static string ToFriendlyString(this PhysicalAddress address)
		{
			var addressBytes = address.GetAddressBytes();
			var hexBytes = new string[addressBytes.Length];
			for(int i = 0; i < addressBytes.Length; i++)
			{
				// X2 pads to two uppercase digits, so byte 10 becomes "0A". An address with no
				// bytes gives an empty string.
				hexBytes[i] = addressBytes[i].ToString("X2");
			}

			return string.Join("-", hexBytes);
		}
	}
}
