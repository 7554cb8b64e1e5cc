/*
 * Holds the pixel geometry, resolution, sample layout, data size and compression of one image. It
 * is filled either by querying the image store for an open handle or by copying the fields that an
 * image processing result reports. The handle constructor makes one store query per field, so the
 * image must be open under that handle. The results constructor only copies values and touches no
 * store.
 */
using Galtarix.Eclipse.Toolkit.Storage;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// The size, resolution, sample layout and compression of one image.
    /// </summary>
    public struct ImageInfo
    {
        /// <summary>
        /// All fields are public and writable, and a default ImageInfo has every field,
        /// CompressionFormat included, equal to zero.
        /// </summary>
        public int Width;
        public int Height;
        public int HorizontalDPI;
        public int VerticalDPI;
        public int BitsPerSample;
        public int SamplesPerPixel;
        public int DataSize;
        public Storage.CompressionFormat CompressionFormat;

        /// <summary>
        /// The values of the open image with the given handle.
        /// </summary>
        public ImageInfo(int hid)
        {
            Width = Attribute(hid, ImageStorage.ImageAttributesType.KIA_wWIDTH);
            Height = Attribute(hid, ImageStorage.ImageAttributesType.KIA_wLENGTH);
            HorizontalDPI = Attribute(hid, ImageStorage.ImageAttributesType.KIA_wHDPI);
            VerticalDPI = Attribute(hid, ImageStorage.ImageAttributesType.KIA_wVDPI);
            BitsPerSample = Attribute(hid, ImageStorage.ImageAttributesType.KIA_wBITSPERSAMPLE);
            SamplesPerPixel = Attribute(hid, ImageStorage.ImageAttributesType.KIA_wSAMPLESPERPIXEL);
            DataSize = Attribute(hid, ImageStorage.ImageAttributesType.KIA_dwDATASIZE);
            // The store answers with a plain int, and the cast keeps it as is, even when it
            // matches no CompressionFormat member.
            CompressionFormat = (Storage.CompressionFormat)Attribute(hid, ImageStorage.ImageAttributesType.KIA_dwCMPFMT);
        }

        /// <summary>
        /// The values that image processing reported for its output image (the inverse of
        /// VrsResults.UpdateImageInfo).
        /// </summary>
        public ImageInfo(VrsResults results)
        {
            Width = results.ImageWidth;
            Height = results.ImageHeight;
            HorizontalDPI = results.ImageHDPI;
            VerticalDPI = results.ImageVDPI;
            BitsPerSample = results.ImageBitsPerSample;
            SamplesPerPixel = results.ImageSamplesPerPixel;
            DataSize = results.ImageDataSize;
            CompressionFormat = results.ImageCompressionFormat;
        }

        /// <summary>
        /// Turns the attribute enum into the int the store expects and returns the store's answer
        /// unchanged, so each caller's use or cast decides how it is read.
        /// </summary>
        private static int Attribute(int hid, ImageStorage.ImageAttributesType attribute)
        {
            return ImageStorage.GetImageAttribute(hid, (int)attribute);
        }
    }
}
