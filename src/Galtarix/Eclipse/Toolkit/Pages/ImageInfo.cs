namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// The size, resolution, sample layout and compression of one image.
    /// </summary>
    public struct ImageInfo
    {
        public int Width;
        public int Height;
        public int HorizontalDPI;
        public int VerticalDPI;
        public int BitsPerSample;
        public int SamplesPerPixel;
        public int DataSize;
        public Storage.CompressionFormat CompressionFormat;
    }
}
