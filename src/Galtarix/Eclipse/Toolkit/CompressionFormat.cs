using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Compression formats supported by the ImageConverter class.
    /// </summary>
    [Flags]
    public enum CompressionFormat
    {
        /// <summary>No compression specified.</summary>
        None = 0,
        /// <summary>Group 3 1D compression.</summary>
        GROUP31D = 1 << 0,
        /// <summary>Group 3 2D compression.</summary>
        GROUP32D = 1 << 1,
        /// <summary>TIFF2 compression.</summary>
        TIFF2 = 1 << 2,
        /// <summary>Group 4 compression.</summary>
        GROUP4 = 1 << 3,
        /// <summary>Raw compression.</summary>
        RAW = 1 << 4,
        /// <summary>PackBits compression.</summary>
        PACKBITS = 1 << 5,
        /// <summary>PackBytes compression.</summary>
        PACKBYTES = 1 << 6,
        /// <summary>LZW compression.</summary>
        LZW = 1 << 7,
        /// <summary>Group 4 Raw compression.</summary>
        G4RAW = 1 << 8,
        /// <summary>IBM MMR compression.</summary>
        IBMMMR = 1 << 9,
        /// <summary>REE compression.</summary>
        REE = 1 << 10,
        /// <summary>RLE4 compression.</summary>
        RLE4 = 1 << 11,
        /// <summary>RLE8 compression.</summary>
        RLE8 = 1 << 12,
        /// <summary>JPEG compression.</summary>
        JPEG = 1 << 13,
        /// <summary>PackDIB compression.</summary>
        PACKDIB = 1 << 14,
        /// <summary>RGB compression.</summary>
        RGB = 1 << 15,
        /// <summary>HWREE compression.</summary>
        HWREE = 1 << 16,
        /// <summary>User compression.</summary>
        USER = 1 << 24,
    }
}
