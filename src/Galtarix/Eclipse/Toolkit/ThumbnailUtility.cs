using System;
using System.Drawing;
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{

    /// <summary>
    /// Represents a ThumbnailUtility object containing static methods used to launch common 
    /// operations with documents and document images in different image formats.
    /// </summary>
    public sealed class ThumbnailUtility
    {
        #region Loading and Converting Document Images to the Bitmap Objects

        /// <summary>
        /// Gets a value indicating whether the utility has been initialized.
        /// </summary>
        public static bool Initialized
        {
            get { return m_initialized; }
        }

        /// <summary>
        /// Marks the utility as initialized.
        /// </summary>
        private static void Initialize()
        {
            m_initialized = true;
        }

        /// <summary>
        /// Marks the utility as no longer initialized.
        /// </summary>
        public static void Close()
        {
            m_initialized = false;
        }

        /// <summary>
        /// Returns the number of image pages in a file; always one.
        /// </summary>
        /// <param name="filename">The path and name of a file.</param>
        public static int GetPageCount(string filename)
        {
            // One is returned for every file, even when GetBitmapPage would find more frames.
            return 1;
        }

        /// <summary>
        /// Obtains a bitmap of an image converted to a Bitmap object and returns its thumbnail.
        /// </summary>
        /// <param name="filename">The path and name of a file.</param>
        /// <param name="page">The zero-based image page index.</param>
        /// <param name="width">The width of the Bitmap object containing a thumbnail to be returned.</param>
        /// <param name="height">The height of the Bitmap object containing a thumbnail to be returned.</param>
        public static Bitmap GetThumbnail(string filename, int page, int width, int height)
        {
            // Sets only the Initialized flag; nothing else is prepared here.
            Initialize();
            Bitmap bmp = null;

            // Null is returned for a missing file or an out-of-range page, and no thumbnail is
            // made.
            Bitmap image = GetBitmapPage(filename, page);
            if(image != null)
            {
                // The full-size page is disposed once the thumbnail has been taken; the caller
                // owns the returned bitmap.
                using(image)
                {
                    // Callback always returns false,
                    // i.e. the thumbnail is never aborted.
                    Image.GetThumbnailImageAbort callback = ThumbnailCallback;

                    // The image is scaled to exactly width by height with no aspect correction,
                    // e.g. 1000x2000 to 100x100 squashes it.
                    bmp = (Bitmap)image.GetThumbnailImage(width, height, callback, System.IntPtr.Zero);

                }
            }
            return bmp;
        }

        /// <summary>
        /// Always returns false.
        /// Provided as an Image.GetThumbnailImageAbort callback.
        /// Indicates that thumbnail generation should not be prematurely aborted.
        /// </summary>
        private static bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Obtains a specified page from a page collection and converts it to a Bitmap object.
        /// </summary>
        /// <param name="filename">The path and name of a file.</param>
        /// <param name="page">The zero-based image page index.</param>
        /// <returns>A Bitmap object.</returns>
        public static Bitmap GetBitmapPage(string filename, int page)
        {
            Initialize();
            Bitmap bmpPage = null;

            // A missing file gives null rather than an exception; Image.FromFile can still throw
            // for an unreadable file.
            if(File.Exists(filename))
            {
                using(Image fullsizeImage = Image.FromFile(filename))
                {
                    int count = fullsizeImage.GetFrameCount(System.Drawing.Imaging.FrameDimension.Page);

                    // The page is zero-based; a negative or too-large index gives null.
                    if(0 <= page && page < count)
                    {
                        fullsizeImage.SelectActiveFrame(System.Drawing.Imaging.FrameDimension.Page, page);

                        using(MemoryStream memoryStream = new MemoryStream())
                        {
                            // Saving the active frame into memory and reloading it gives a
                            // single-frame image that no longer depends on the open file.
                            fullsizeImage.Save(memoryStream, fullsizeImage.RawFormat);

                            using(Image image = Image.FromStream(memoryStream))
                            {
                                // A new bitmap of the same size and pixel format (32bpp ARGB for an
                                // indexed format) is drawn to, so the result holds no lock on the
                                // source file.
                                bmpPage = new Bitmap(image.Width, image.Height,
                                    (image.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0
                                        ? System.Drawing.Imaging.PixelFormat.Format32bppArgb
                                        : image.PixelFormat);

                                using(Graphics graphics = Graphics.FromImage(bmpPage))
                                {
                                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                                    graphics.DrawImage(image, 0, 0, bmpPage.Width, bmpPage.Height);
                                }
                            }
                        }
                    }
                }
            }
            return bmpPage;
        }
        #endregion

        #region Saving Resampled Images
        public static string SaveThumbnailAsJpeg(Bitmap bmp, string bmpFilename)
        {
            // The thumbnail goes beside the source with its extension replaced, overwriting any
            // file of that name, e.g. a.tif becomes a.jpg.
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "jpg");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Jpeg);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsGif(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "gif");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Gif);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsEmf(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "emf");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Emf);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsExif(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "exif");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Exif);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsIcon(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "ico");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Icon);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsPng(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "png");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Png);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsTiff(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "tif");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Tiff);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsWmf(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "wmf");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Wmf);
            return thumbnailPathAndFilename;
        }

        public static string SaveThumbnailAsBmp(Bitmap bmp, string bmpFilename)
        {
            string thumbnailPathAndFilename = Path.ChangeExtension(bmpFilename, "bmp");
            bmp.Save(thumbnailPathAndFilename, System.Drawing.Imaging.ImageFormat.Bmp);
            return thumbnailPathAndFilename;
        }
        #endregion

        /// <summary>
        /// Represents a wrapper for a device context handle.
        /// </summary>
        private static IntPtr m_hDC;

        /// <summary>
        /// Indicates whether the utility has been initialized.
        /// </summary>
        private static bool m_initialized = false;
    }
}
