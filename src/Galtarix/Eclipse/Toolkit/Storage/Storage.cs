using System;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    /// <summary>
    /// Output Mode
    /// </summary>
    public enum OutputMode
    {
        /// <summary>
        /// Default
        /// </summary>
        Default         = 0,

        /// <summary>
        /// Name from input
        /// </summary>
        NameFromInput   = 1
    }

    /// <summary>
    /// Compression format
    /// no compression give the fastest possible IO but may increase network traffic
    /// </summary>
    [Flags]
    public enum CompressionFormat
    {
        /// <summary>
        /// Auto select
        /// </summary>
        AutoSelect              = 0x00000000,

        /// <summary>
        /// No compression (Default)
        /// </summary>
        None                    = 0x00000000,

        /// <summary>
        /// Group 3 1D
        /// </summary>
        GROUP31D                = 0x00000001,

        /// <summary>
        /// Group 3 2D
        /// </summary>
        GROUP32D                = 0x00000002,

        /// <summary>
        /// TIFF 2
        /// </summary>
        TIFF2                   = 0x00000004,

        /// <summary>
        /// Group 4
        /// </summary>
        GROUP4                  = 0x00000008,

        /// <summary>
        /// Raw format
        /// </summary>
        RAW                     = 0x00000010,

        /// <summary>
        /// Pack bits
        /// </summary>
        PACKBITS                = 0x00000020,

        /// <summary>
        /// Pack bytes
        /// </summary>
        PACKBYTES               = 0x00000040,

        /// <summary>
        /// LZW
        /// </summary>
        LZW                     = 0x00000080,

        /// <summary>
        /// G4 raw
        /// </summary>
        G4RAW                   = 0x00000100,

        /// <summary>
        /// IBM MMR
        /// </summary>
        IBMMMR                  = 0x00000200,

        /// <summary>
        /// The product internal raster format
        /// </summary>
        REE                     = 0x00000400,

        /// <summary>
        /// RLE4
        /// </summary>
        RLE4                    = 0x00000800,

        /// <summary>
        /// RLE8
        /// </summary>
        RLE8                    = 0x00001000,

        /// <summary>
        /// JPEG
        /// </summary>
        JPEG                    = 0x00002000,

        /// <summary>
        /// Pack DIB
        /// </summary>
        PACKDIB                 = 0x00004000,

        /// <summary>
        /// RGB
        /// </summary>
        RGB                     = 0x00008000,

        /// <summary>
        /// Hardware REE
        /// </summary>
        HWREE                   = 0x00010000,

        /// <summary>
        /// ZLIB (DEFLATE) added for Capture SV 6.1
        /// Not supported in the VRS module. 
        /// </summary>
        ZLIB                    = 0x00020000,

        /// <summary>
        /// JPEG - Galtarix classic format
        /// </summary>
        JPEG_GALTARIX_CLASSIC      = 0x00040000,

        /// <summary>
        /// JPEG - Galtarix revised format New in Capture SV 6.1
        /// </summary>
        JPEG_TECH_NOTE_2        = 0x00080000,

        /// <summary>
        /// User defined format
        /// </summary>
        USER                    = 0x01000000
    }

    /// <summary>
    /// Output Type
    /// </summary>
    public enum OutputType
    {
        /// <summary>
        /// Single page TIFF image
        /// </summary>
        SinglePageTIFF        = 1,

        /// <summary>
        /// JPEG image
        /// </summary>
        JPEG                = 2,

        /// <summary>
        /// Multi Page TIFF image
        /// </summary>
        MultiPageTIFF       = 3,

        /// <summary>
        /// PDF image
        /// </summary>
        PDF                 = 4,

        /// <summary>
        /// BMP image
        /// </summary>
        BMP                 = 5,

        /// <summary>
        /// PNG image
        /// </summary>
        PNG                 = 6,

        /// <summary>
        /// GIF image
        /// </summary>
        GIF                 = 7,

        /// <summary>
        /// DOCX image
        /// </summary>
        DOCX                = 8,

        /// <summary>
        /// PPTX image
        /// </summary>
        PPTX                = 9,

        /// <summary>
        /// XLSX image
        /// </summary>
        XLSX                = 10
    }
}
