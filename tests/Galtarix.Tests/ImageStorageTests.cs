using System;
using System.Drawing;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Storage;
using Xunit;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using StorageCompression = Galtarix.Eclipse.Toolkit.Storage.CompressionFormat;

namespace Galtarix.Tests
{
    public class ImageStorageTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "galtarix-storage-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Every Initialize here is paired with the Terminate in Dispose.
        /// </summary>
        public ImageStorageTests()
        {
            Directory.CreateDirectory(m_Folder);
            ImageStorage.Initialize();
        }

        public void Dispose()
        {
            ImageStorage.Terminate();
            Directory.Delete(m_Folder, true);
        }

        /// <summary>A 60x40 BMP, white with a red block at (10,5) of 20x10.</summary>
        private string MakeBitmap()
        {
            // The path is always the same, so a second call overwrites the file.
            // ImageIsConvertedToAnotherCompressionAndClipped moves it away.
            string file = Path.Combine(m_Folder, "scan.bmp");
            using (Bitmap page = new Bitmap(60, 40, PixelFormat.Format24bppRgb))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                {
                    graphics.Clear(Color.White);
                    graphics.FillRectangle(Brushes.Red, 10, 5, 20, 10);
                }
                page.Save(file, ImageFormat.Bmp);
            }
            return file;
        }

        [Fact]
        public void WrittenImageIsReadBackWithItsAttributes()
        {
            string tiff = Path.Combine(m_Folder, "page.tif");
            // OpenImage fills hid through the ref; 0 is only a starting value.
            int hid = 0;
            ImageStorage.OpenImage(MakeBitmap(), ref hid);
            ImageStorage.SetImageAttribute(hid, ImageStorage.ImageAttributesType.KIA_wHDPI, 300);
            ImageStorage.SetImageAttribute(hid, ImageStorage.ImageAttributesType.KIA_wVDPI, 200);
            ImageStorage.SetImageAttribute(hid, ImageStorage.ImageAttributesType.KIA_dwCMPFMT, (int)StorageCompression.LZW);
            // Attributes set on the handle are carried into the written TIFF. A 24bpp RGB source
            // reads back as 3 samples of 8 bits.
            ImageStorage.WriteImage(tiff, hid);
            ImageStorage.CloseImage(hid);

            using (ImageData data = new ImageData(tiff))
            {
                ImageInfo info = data.ImageInfo;
                Assert.Equal(new[] { 60, 40, 300, 200, 3, 8 }, new[] { info.Width, info.Height, info.HorizontalDPI, info.VerticalDPI, info.SamplesPerPixel, info.BitsPerSample });
                Assert.Equal(StorageCompression.LZW, info.CompressionFormat);
            }
            using (Bitmap read = new Bitmap(tiff))
                Assert.Equal(Color.Red.ToArgb(), read.GetPixel(12, 7).ToArgb());
        }

        [Fact]
        public void ImageIsConvertedToAnotherCompressionAndClipped()
        {
            string source = Path.Combine(m_Folder, "input", "scan.bmp");
            Directory.CreateDirectory(Path.GetDirectoryName(source));
            File.Move(MakeBitmap(), source);
            // This folder is not created here, yet the output lands in it.
            string outFolder = Path.Combine(m_Folder, "converted-output");
            int processed;
            string names;
            // Rotate_90 turns the 60x40 source, so the stored width is 40. The output keeps the
            // source's base name with .tif, and names holds that path.
            int status = ImageStorage.ConvertToOutputWithCompr(new[] { source }, outFolder, OutputType.SinglePageTIFF, 0,
                Rotation.Rotate_90, out processed, out names, StorageCompression.JPEG);

            Assert.Equal(0, status);
            Assert.Equal(1, processed);
            Assert.Equal(Path.Combine(outFolder, "scan.tif"), names);
            int hid = 0;
            ImageStorage.OpenImage(names, ref hid);
            Assert.Equal((int)StorageCompression.JPEG, ImageStorage.GetImageAttribute(hid, (int)ImageStorage.ImageAttributesType.KIA_dwCMPFMT));
            Assert.Equal(40, ImageStorage.GetImageAttribute(hid, (int)ImageStorage.ImageAttributesType.KIA_wWIDTH));
            ImageStorage.CloseImage(hid);

            int count;
            Assert.Equal(0, ImageStorage.GetImageCountGivenImageFile(names, out count));
            Assert.Equal(1, count);

            string clip = Path.Combine(m_Folder, "clip.bmp");
            // The clip rectangle is exactly the red block, so (19,9), its last pixel, must still
            // be pure red.
            Assert.Equal(0, ImageStorage.ClipFileToBMP(source, clip, new Rectangle(10, 5, 20, 10)));
            using (Bitmap read = new Bitmap(clip))
            {
                Assert.Equal(new Size(20, 10), read.Size);
                Assert.Equal(Color.Red.ToArgb(), read.GetPixel(19, 9).ToArgb());
            }
        }

        [Fact]
        public void MissingEmptyAndTinyImagesAreReported()
        {
            string missing = Path.Combine(m_Folder, "none.tif");
            string empty = Path.Combine(m_Folder, "empty.tif");
            File.WriteAllBytes(empty, new byte[0]);
            string tiny = Path.Combine(m_Folder, "tiny.bmp");
            using (Bitmap page = new Bitmap(4, 30, PixelFormat.Format24bppRgb))
                page.Save(tiny, ImageFormat.Bmp);
            int count;
            bool tooSmall;

            // Missing and empty files give status codes instead of exceptions. OpenImage, in
            // contrast, throws with the path in its message.
            Assert.Equal(-135, ImageStorage.GetImageCountGivenImageFile(missing, out count));
            Assert.Equal(-136, ImageStorage.CheckImageSizeGivenImage(empty, out tooSmall));
            // Status 0 means the check ran; the verdict is in tooSmall. A 4x30 image is reported
            // as too small.
            Assert.Equal(0, ImageStorage.CheckImageSizeGivenImage(tiny, out tooSmall));
            Assert.True(tooSmall);
            int hid = 0;
            ToolkitException error = Assert.ThrowsAny<ToolkitException>(() => ImageStorage.OpenImage(missing, ref hid));
            Assert.Contains(missing, error.Message);
        }
    }
}
