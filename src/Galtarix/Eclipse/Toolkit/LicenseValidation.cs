/*
 * Builds a base64 SHA-1 digest that ties an image's size, resolution and sample format to a
 * license level. All callers share one hash object, so ComputeHash runs under a lock because a
 * single HashAlgorithm instance cannot hash on several threads at once.
 */
using System;
using System.Text;
using Galtarix.Eclipse.Toolkit.Pages;
using System.Windows.Forms;
using System.Security.Cryptography;

#pragma warning disable CA1303 // Do not pass literals as localized parameters
#pragma warning disable CA1310 // Specify a StringComparison for correctness

namespace Galtarix.Eclipse.Toolkit
{
	// NOTE: All the public methods in this class are thread safe

    static class LicenseValidation
    {
        static System.Security.Cryptography.HashAlgorithm m_CryptoSP = new SHA1CryptoServiceProvider();

        static object m_Lock = new object();

        internal static string GetImageValidator(ImageInfo imageInfo, EclipseLicenseLevel eclipseLicenseLevel)
        {
            StringBuilder sb = new StringBuilder(@"<IMAGE_VALIDATOR_SALT>");

            // Uses the enum member's name, not its number, so renaming a level changes every
            // validator produced for it.
            sb.Append(eclipseLicenseLevel.ToString());
            sb.Append(imageInfo.Width.ToString());
            sb.Append(imageInfo.Height.ToString());
            sb.Append(imageInfo.VerticalDPI.ToString());
            sb.Append(imageInfo.HorizontalDPI.ToString());
            sb.Append(imageInfo.BitsPerSample.ToString());
            sb.Append(imageInfo.SamplesPerPixel.ToString());

            // UTF-16 little-endian bytes with no byte-order mark, so the same text always hashes
            // to the same digest.
            byte[] input = new UnicodeEncoding().GetBytes(sb.ToString());

            byte[] hash;

            lock (m_Lock)
            {
                hash = m_CryptoSP.ComputeHash(input);
            }

            return Convert.ToBase64String(hash);
        }
    }
}
