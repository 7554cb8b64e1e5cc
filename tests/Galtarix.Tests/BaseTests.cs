using System;
using System.Collections.Generic;
using System.Drawing;
using ImageFormat = System.Drawing.Imaging.ImageFormat;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using System.IO;
using Galtarix.Eclipse.Toolkit;
using Xunit;

namespace Galtarix.Tests
{
    /// <summary>
    /// Each test instance gets its own folder under the temp path, so tests never see each other's
    /// files. Dispose deletes it.
    /// </summary>
    public class BaseTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "galtarix-base-" + Guid.NewGuid().ToString("N"));

        public BaseTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            // The check is needed because FolderContentsListsFiltersAndSorts deletes the folder
            // itself before Dispose runs.
            if (Directory.Exists(m_Folder))
                Directory.Delete(m_Folder, true);
        }

        [Theory]
        [InlineData("page.tif")]
        [InlineData("page.bmp")]
        [InlineData("page.gif")]
        public void ThumbnailIsMadeFromAnImageFile(string name)
        {
            string file = Path.Combine(m_Folder, name);
            using (Bitmap page = new Bitmap(80, 40, PixelFormat.Format24bppRgb))
            {
                using (Graphics graphics = Graphics.FromImage(page))
                    graphics.Clear(Color.Red);
                // The format is picked from the file extension, so each InlineData case writes a
                // real TIFF, GIF or BMP file.
                page.Save(file, name.EndsWith(".tif") ? ImageFormat.Tiff : name.EndsWith(".gif") ? ImageFormat.Gif : ImageFormat.Bmp);
            }

            using (Bitmap thumbnail = ThumbnailUtility.GetThumbnail(file, 0, 20, 10))
            {
                Assert.Equal(new Size(20, 10), thumbnail.Size);
                // This is the centre of the 20x10 thumbnail. The loose colour bounds allow for GIF
                // palette and scaling drift on the all-red 80x40 page.
                Color pixel = thumbnail.GetPixel(10, 5);
                Assert.True(pixel.R > 200 && pixel.G < 50 && pixel.B < 50);
            }
            // Page index 1 is past the only page, and a missing file also gives null. Neither case
            // throws.
            Assert.Null(ThumbnailUtility.GetThumbnail(file, 1, 20, 10));
            Assert.Null(ThumbnailUtility.GetThumbnail(Path.Combine(m_Folder, "none.tif"), 0, 20, 10));
        }

        [Fact]
        public void FolderContentsListsFiltersAndSorts()
        {
            foreach (string name in new[] { "c.tif", "a.tif", "b.txt" })
                File.WriteAllText(Path.Combine(m_Folder, name), name);

            FolderContents contents = new FolderContents();
            contents.Pathname = m_Folder;
            contents.Filter = name => name.EndsWith(".tif");
            contents.FileComparison = (x, y) => string.CompareOrdinal(x.Name, y.Name);
            Assert.True(contents.Refresh());
            Assert.Equal(new[] { "a.tif", "c.tif" }, contents.FileInfoList.ConvertAll(f => f.Name));
            // A second Refresh with nothing changed on disk returns false.
            Assert.False(contents.Refresh());

            File.WriteAllText(Path.Combine(m_Folder, "b.tif"), "b");
            // The added file goes to its sorted slot, between a.tif and c.tif.
            Assert.Equal(1, contents.Add(Path.Combine(m_Folder, "b.tif")));
            // IndexOf matches names without regard to case.
            Assert.Equal(2, contents.IndexOf("C.TIF"));
            contents.RemoveAt(0);
            Assert.Equal(0, contents.IndexOf("b.tif"));
            Assert.Equal(1, contents.IndexOf("c.tif"));

            contents.Filter = null;
            Assert.True(contents.Refresh());
            Assert.Equal(new[] { "a.tif", "b.tif", "b.txt", "c.tif" }, contents.FileInfoList.ConvertAll(f => f.Name));

            Directory.Delete(m_Folder, true);
            // Refresh on a deleted folder throws, and it leaves the list empty rather than stale.
            Assert.Throws<DirectoryNotFoundException>(() => contents.Refresh());
            Assert.Empty(contents.FileInfoList);
        }

        [Fact]
        public void UtilsListsEnumValuesAndAvailableColors()
        {
            Assert.Equal(new List<ApplMode> { ApplMode.ISISonTop, ApplMode.TWAINonTop, ApplMode.Other }, Utils.AllValues<ApplMode>());

            List<ColorMode> fromGray = Utils.GetAvailableColors(ColorMode.Grayscale);
            Assert.Contains(ColorMode.BW, fromGray);
            Assert.Contains(ColorMode.Grayscale, fromGray);
            Assert.DoesNotContain(ColorMode.Color, fromGray);
            // DefaultColor is not offered as a choice for itself, but Color is.
            Assert.DoesNotContain(ColorMode.DefaultColor, Utils.GetAvailableColors(ColorMode.DefaultColor));
            Assert.Contains(ColorMode.Color, Utils.GetAvailableColors(ColorMode.DefaultColor));
        }
    }
}
