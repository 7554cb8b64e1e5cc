/*
 * Holds per-image result values. BarcodeDetected describes one barcode, and VrsResults carries
 * image metrics, detection outcomes and an array of those barcodes. Both types implement
 * ISerialize by writing a subset of their fields under string keys and reading the same keys back,
 * so any field that is not written keeps its prior value after Deserialize. UpdateImageInfo fills
 * the image metadata from a Pages.Image, and the read-only ColorMode is derived from two of those
 * values. Clone returns a copy whose barcode array is independent of the original.
 */
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Pages;


namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Value type for one barcode: position, size, four extreme points, orientation and decoded
    /// text. Because it is a struct, every copy, including the elements of a cloned array,
    /// duplicates each field.
    /// </summary>
    public struct BarcodeDetected : ISerialize
    {
        BarcodeTypeFlags m_BarcodeType;
        Orientation m_Direction;
        string m_Value;
        int m_X;
        int m_Y;
        /// <summary>
        /// The four extreme points are held only in memory; Serialize and Deserialize skip them, so
        /// a round trip does not carry them.
        /// </summary>
        int m_XTopMost;
        int m_YTopMost;
        int m_XLeftMost;
        int m_YLeftMost;
        int m_XBottomMost;
        int m_YBottomMost;
        int m_XRightMost;
        int m_YRightMost;
        int m_Width;
        int m_Height;

        public BarcodeTypeFlags BarcodeType
        {
            get { return m_BarcodeType;  }
            set { m_BarcodeType = value; }
        }

        public Orientation Direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        public string Value
        {
            get { return m_Value;  }
            set { m_Value = value; }
        }

        public int X
        {
            get { return m_X;  }
            set { m_X = value; }
        }

        public int Y
        {
            get { return m_Y;  }
            set { m_Y = value; }
        }

        public int XTopMost
        {
            get { return m_XTopMost; }
            set { m_XTopMost = value; }
        }

        public int YTopMost
        {
            get { return m_YTopMost; }
            set { m_YTopMost = value; }
        }

        public int XLeftMost
        {
            get { return m_XLeftMost; }
            set { m_XLeftMost = value; }
        }

        public int YLeftMost
        {
            get { return m_YLeftMost; }
            set { m_YLeftMost = value; }
        }

        public int XBottomMost
        {
            get { return m_XBottomMost; }
            set { m_XBottomMost = value; }
        }

        public int YBottomMost
        {
            get { return m_YBottomMost; }
            set { m_YBottomMost = value; }
        }

        public int XRightMost
        {
            get { return m_XRightMost; }
            set { m_XRightMost = value; }
        }

        public int YRightMost
        {
            get { return m_YRightMost; }
            set { m_YRightMost = value; }
        }

        public int Width 
        {
            get { return m_Width;  }
            set { m_Width = value; } 
        }

        public int Height 
        {
            get { return m_Height;  }
            set { m_Height = value; } 
        }

        #region ISerialize Members

        /// <summary>
        /// Reports version 1; Deserialize receives a version but does not branch on it.
        /// </summary>
        public int ClassVersion { get { return 1; } }

        /// <summary>
        /// Writes type, direction, text, position and size under fixed keys; Deserialize must read
        /// the same keys for these values to survive.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("BarcodeType", m_BarcodeType);
            serializer.Write("Direction", m_Direction);
            serializer.Write("Value", m_Value);
            serializer.Write("X", m_X);
            serializer.Write("Y", m_Y);
            serializer.Write("Width", m_Width);
            serializer.Write("Height", m_Height);
        }

        /// <summary>
        /// Reads back exactly the seven keys that Serialize writes, whatever classVersion is.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_BarcodeType = deserializer.Read<BarcodeTypeFlags>("BarcodeType");
            m_Direction = deserializer.Read<Orientation>("Direction");
            m_Value = deserializer.Read<string>("Value");
            m_X = deserializer.Read<int>("X");
            m_Y = deserializer.Read<int>("Y");
            m_Width = deserializer.Read<int>("Width");
            m_Height = deserializer.Read<int>("Height");
        }
        #endregion
    }

    /// <summary>
    /// Result record for an image. Fields start at zero, false or null, except Rotation, which is
    /// initialized to Rotate_0.
    /// </summary>
    public class VrsResults: ISerialize
    {
        bool m_AutoProfiled;
        int m_AutoProfileConfidence;
        int m_BackgroundColorConfidence;
        int m_BarcodeNumFound;
        int m_BarCoordinatesFound;
        /// <summary>
        /// Null until BarcodeNumFound is set or Deserialize runs; Clone keeps a null array null.
        /// </summary>
        BarcodeDetected[] m_BarcodesDetected;
        int m_ColorConfidence;
        bool m_ColorDetectIsColor;
        int m_DetectedBrightness;
        int m_DetectedContrast;
        int m_DetectedOrientation;
        int m_DetectedOrientationConfidence;
        int m_ImageBitsPerSample;
        Storage.CompressionFormat m_ImageCompressionFormat;
        int m_ImageDataSize;
        int m_ImageHeight;
        int m_ImageHDPI;
        int m_ImageSamplesPerPixel;
        int m_ImageVDPI;
        int m_ImageWidth;
        string m_ImprintedText;
        bool m_IsBackgroundColor;
        bool m_IsBlank;
        bool m_IsFrontSide;
        int m_NumHolesDetected;
        int m_NumSpecklesRemoved;
        int m_OptimizedBrightness;
        int m_OptimizedContrast;
        PatchCodeType m_PatchCode;
        Orientation m_PatchCodeOrientation;
        string m_ResultsXML;
        /// <summary>
        /// Explicitly initialized; Deserialize replaces it with the stored value.
        /// </summary>
        Rotation m_Rotation = Rotation.Rotate_0;
        int m_RotateAngle;
        double m_SkewAngleDetected;
        int m_CHealthFoundTarget;
        int m_CHealthAnalysisStatus;
        int m_CHealthDataValidStatus;
        int m_CHealthClarity;
        int m_CHealthUniformity;
        int m_CHealthRollers;
        int m_TrapError;
        int m_DeleteThisImage;
        string m_TrapTable;
        string m_ImageAddressString;
        int m_IsScannerEBCPermitted;
        string m_AnnotationString;
        int m_AnnotationPageIndexStartValue;
        int m_NoVRSProcessing;
        int m_SidesMerged;

        #region Properties
        /// <summary>
        /// AutoProfiled and AutoProfileConfidence are not serialized, so they exist only on this
        /// object and its clones.
        /// </summary>
        public bool AutoProfiled
        {
            get { return m_AutoProfiled; }
            set { m_AutoProfiled = value; }
        }

        public int AutoProfileConfidence
        {
            get { return m_AutoProfileConfidence;  }
            set { m_AutoProfileConfidence = value; }
        }

        public int BackgroundColorConfidence
        {
            get { return m_BackgroundColorConfidence; }
            set { m_BackgroundColorConfidence = value; }
        }

        public int BarcodeNumFound
        {
            get { return m_BarcodeNumFound;  }
            set 
            { 
                // Setting the count reallocates the array with that many default entries and
                // discards any barcodes stored before, so the count must be set before entries are
                // filled. A negative count makes the allocation throw.
                m_BarcodeNumFound = value;
                m_BarcodesDetected = new BarcodeDetected[value];
            }
        }

        /// <summary>
        /// Separate from BarcodeNumFound and from the array length, with nothing here keeping them
        /// equal; it is also not serialized.
        /// </summary>
        public int BarCoordinatesFound
        {
            get { return m_BarCoordinatesFound;  }
            set { m_BarCoordinatesFound = value; }
        }

        public BarcodeDetected[] BarcodesDetected
        {
            get { return m_BarcodesDetected; }
            // Only subclasses and Clone replace the array wholesale. Other code edits entries by
            // index after BarcodeNumFound has sized the array, which works because array elements
            // of a struct type are variables.
            protected set { m_BarcodesDetected = value; }
        }

        public int ColorConfidence
        {
            get { return m_ColorConfidence;  }
            set { m_ColorConfidence = value; }
        }

        public bool ColorDetectIsColor
        {
            get { return m_ColorDetectIsColor; }
            set { m_ColorDetectIsColor = value; }
        }

        public ColorMode ColorMode
        {
            // Derived, not stored. One bit per sample means BW whatever the samples per pixel;
            // otherwise one sample per pixel means Grayscale; anything else is Color. Example: 8
            // bits and 3 samples gives Color, 8 bits and 1 sample gives Grayscale, and a new
            // object with both values at zero gives Color.
            get
            {
                if (m_ImageBitsPerSample == 1)
                    return ColorMode.BW;
                if (m_ImageSamplesPerPixel == 1)
                    return ColorMode.Grayscale;
                return ColorMode.Color;
            }
        }

        public int DetectedBrightness
        {
            get { return m_DetectedBrightness;  }
            set { m_DetectedBrightness = value; }
        }

        public int DetectedContrast
        {
            get { return m_DetectedContrast;  }
            set { m_DetectedContrast = value; }
        }

        public int DetectedOrientation
        {
            get { return m_DetectedOrientation;  }
            set { m_DetectedOrientation = value; }
        }

        public int DetectedOrientationConfidence
        {
            get { return m_DetectedOrientationConfidence; }
            set { m_DetectedOrientationConfidence = value; }
        }

        /// <summary>
        /// ImageBitsPerSample and ImageSamplesPerPixel drive ColorMode, so setting either one
        /// changes what ColorMode returns.
        /// </summary>
        public int ImageBitsPerSample
        {
            get { return m_ImageBitsPerSample; }
            set { m_ImageBitsPerSample = value; }
        }

        public Storage.CompressionFormat ImageCompressionFormat
        {
            get { return m_ImageCompressionFormat; }
            set { m_ImageCompressionFormat = value; }
        }

        public int ImageDataSize
        {
            get { return m_ImageDataSize; }
            set { m_ImageDataSize = value; }
        }

        public int ImageHeight
        {
            get { return m_ImageHeight; }
            set { m_ImageHeight = value; }
        }

        public int ImageHDPI
        {
            get { return m_ImageHDPI; }
            set { m_ImageHDPI = value; }
        }

        public int ImageSamplesPerPixel
        {
            get { return m_ImageSamplesPerPixel; }
            set { m_ImageSamplesPerPixel = value; }
        }

        public int ImageVDPI
        {
            get { return m_ImageVDPI; }
            set { m_ImageVDPI = value; }
        }

        public int ImageWidth
        {
            get { return m_ImageWidth; }
            set { m_ImageWidth = value; }
        }

        public string ImprintedText
        {
            get { return m_ImprintedText;  }
            set { m_ImprintedText = value; }
        }

        public bool IsBackgroundColor
        {
            get { return m_IsBackgroundColor; }
            set { m_IsBackgroundColor = value; }
        }

        public bool IsBlank
        {
            get { return m_IsBlank; }
            set { m_IsBlank = value; }
        }

        public bool IsFrontSide
        {
            get { return m_IsFrontSide; }
            set { m_IsFrontSide = value; }
        }

        public int NumHolesDetected
        {
            get { return m_NumHolesDetected; }
            set { m_NumHolesDetected = value; }
        }

        public int NumSpecklesRemoved
        {
            get { return m_NumSpecklesRemoved; }
            set { m_NumSpecklesRemoved = value; }
        }

        public int OptimizedBrightness
        {
            get { return m_OptimizedBrightness;  }
            set { m_OptimizedBrightness = value; }
        }

        public int OptimizedContrast
        {
            get { return m_OptimizedContrast;  }
            set { m_OptimizedContrast = value; }
        }

        public PatchCodeType PatchCode
        {
            get { return m_PatchCode;  }
            set { m_PatchCode = value; }
        }

        /// <summary>
        /// Unlike PatchCode, PatchCodeOrientation is not among the serialized values.
        /// </summary>
        public Orientation PatchCodeOrientation
        {
            get { return m_PatchCodeOrientation;  }
            set { m_PatchCodeOrientation = value; }
        }

        public string ResultsXML
        {
            get { return m_ResultsXML; }
            set { m_ResultsXML = value; }
        }

        /// <summary>
        /// Rotation is serialized but RotateAngle is not, so only the enum survives a round trip.
        /// </summary>
        public Rotation Rotation
        {
            get { return m_Rotation;  }
            set { m_Rotation = value; }
        }

        public int RotateAngle
        {
            get { return m_RotateAngle; }
            set { m_RotateAngle = value; }
        }


        /// <summary>
        /// The only floating-point result; it is written and read as a double.
        /// </summary>
        public double SkewAngleDetected
        {
            get { return m_SkewAngleDetected;  }
            set { m_SkewAngleDetected = value; }
        }

        /// <summary>
        /// The CHealth values and every property after them are kept in memory only; Serialize and
        /// Deserialize skip them.
        /// </summary>
        public int CHealthFoundTarget
        {
            get { return m_CHealthFoundTarget; }
            set { m_CHealthFoundTarget = value; }
        }

        public int CHealthAnalysisStatus
        {
            get { return m_CHealthAnalysisStatus;  }
            set { m_CHealthAnalysisStatus = value; }
        }

        public int CHealthDataValidStatus
        {
            get { return m_CHealthDataValidStatus;  }
            set { m_CHealthDataValidStatus = value; }
        }

        public int CHealthClarity
        {
            get { return m_CHealthClarity; }
            set { m_CHealthClarity = value; }
        }

        public int CHealthUniformity
        {
            get { return m_CHealthUniformity;  }
            set { m_CHealthUniformity = value; }
        }

        public int CHealthRollers
        {
            get { return m_CHealthRollers;  }
            set { m_CHealthRollers = value; }
        }

        public int TrapError
        {
            get { return m_TrapError;  }
            set { m_TrapError = value; }
        }

        public int DeleteThisImage
        {
            get { return m_DeleteThisImage; }
            set { m_DeleteThisImage = value; }
        }

        public string TrapTable
        {
            get { return m_TrapTable; }
            set { m_TrapTable = value; }
        }

        public string ImageAddressString
        {
            get { return m_ImageAddressString;  }
            set { m_ImageAddressString = value; }
        }

        public int IsScannerEBCPermitted
        {
            get { return m_IsScannerEBCPermitted;  }
            set { m_IsScannerEBCPermitted = value; }
        }

        public string AnnotationString
        {
            get { return m_AnnotationString; }
            set { m_AnnotationString = value; }
        }

        public int AnnotationPageIndexStartValue
        {
            get { return m_AnnotationPageIndexStartValue; }
            set { m_AnnotationPageIndexStartValue = value; }
        }

        public int NoVRSProcessing
        {
            get { return m_NoVRSProcessing; }
            set { m_NoVRSProcessing = value; }
        }

        public int SidesMerged
        {
            get { return m_SidesMerged; }
            set { m_SidesMerged = value; }
        }
        #endregion

        /// <summary>
        /// MemberwiseClone copies every field, and the only mutable field shared by reference is
        /// the barcode array.
        /// </summary>
        public VrsResults Clone()
        {
            VrsResults clone = (VrsResults)MemberwiseClone();
            if (BarcodesDetected != null)
            {
                // Needed because MemberwiseClone alone would leave both objects pointing at one
                // array. Since BarcodeDetected is a struct, the cloned array holds separate
                // copies, so editing clone.BarcodesDetected[0] leaves the original unchanged.
                clone.BarcodesDetected = (BarcodeDetected[]) BarcodesDetected.Clone();
            }
            return clone;
        }

        #region ISerialize Members

        public int ClassVersion { get { return 1; } }

        /// <summary>
        /// Writes only part of the state under string keys. AutoProfiled, AutoProfileConfidence,
        /// BarCoordinatesFound, IsFrontSide, PatchCodeOrientation, ResultsXML, RotateAngle and the
        /// fields from CHealthFoundTarget onward are not written.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("BackgroundColorConfidence", m_BackgroundColorConfidence);
            serializer.Write("BarcodeNumFound", m_BarcodeNumFound);
            // A null array is written as an empty list, so after a round trip the array is empty
            // rather than null.
            serializer.WriteList<BarcodeDetected>("BarcodesDetected", m_BarcodesDetected != null ? new List<BarcodeDetected>(m_BarcodesDetected) : new List<BarcodeDetected>());
            serializer.Write("ColorConfidence", m_ColorConfidence);
            serializer.Write("ColorDetectIsColor", m_ColorDetectIsColor);
            serializer.Write("DetectedBrightness", m_DetectedBrightness);
            serializer.Write("DetectedContrast", m_DetectedContrast);
            serializer.Write("DetectedOrientation", m_DetectedOrientation);
            serializer.Write("DetectedOrientationConfidence", m_DetectedOrientationConfidence);
            serializer.Write("ImageBitsPerSample", m_ImageBitsPerSample);
            serializer.Write("ImageCompressionFormat", m_ImageCompressionFormat);
            serializer.Write("ImageDataSize", m_ImageDataSize);
            serializer.Write("ImageHDPI", m_ImageHDPI);
            serializer.Write("ImageHeight", m_ImageHeight);
            serializer.Write("ImageSamplesPerPixel", m_ImageSamplesPerPixel);
            serializer.Write("ImageVDPI", m_ImageVDPI);
            serializer.Write("ImageWidth", m_ImageWidth);
            serializer.Write("ImprintedText", m_ImprintedText);
            serializer.Write("IsBackgroundColor", m_IsBackgroundColor);
            // IsBlank is stored under "pageisblank" rather than its property name; the key read in
            // Deserialize must change together with this one.
            serializer.Write("pageisblank", m_IsBlank);
            serializer.Write("NumHolesDetected", m_NumHolesDetected);
            serializer.Write("NumSpecklesRemoved", m_NumSpecklesRemoved);
            serializer.Write("OptimizedBrightness", m_OptimizedBrightness);
            serializer.Write("OptimizedContrast", m_OptimizedContrast);
            serializer.Write("PatchCode", m_PatchCode);
            serializer.Write("Rotation", m_Rotation);
            serializer.Write("SkewAngleDetected", m_SkewAngleDetected);
        }

        /// <summary>
        /// Reads back the keys that Serialize writes; any field it does not read keeps whatever the
        /// target object already held.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_BackgroundColorConfidence = deserializer.Read<int>("BackgroundColorConfidence");
            // The count and the array come from separate keys and are assigned to the fields
            // directly, bypassing the BarcodeNumFound setter. The array is therefore not
            // reallocated, and its length is that of the stored list rather than the count.
            m_BarcodeNumFound = deserializer.Read<int>("BarcodeNumFound");
            m_BarcodesDetected = deserializer.ReadList<BarcodeDetected>("BarcodesDetected").ToArray();
            m_ColorConfidence = deserializer.Read<int>("ColorConfidence");
            m_ColorDetectIsColor = deserializer.Read<bool>("ColorDetectIsColor");
            m_DetectedBrightness = deserializer.Read<int>("DetectedBrightness");
            m_DetectedContrast = deserializer.Read<int>("DetectedContrast");
            m_DetectedOrientation = deserializer.Read<int>("DetectedOrientation");
            m_DetectedOrientationConfidence = deserializer.Read<int>("DetectedOrientationConfidence");
            m_ImageBitsPerSample = deserializer.Read<int>("ImageBitsPerSample");
            m_ImageCompressionFormat = deserializer.Read<Storage.CompressionFormat>("ImageCompressionFormat");
            m_ImageDataSize = deserializer.Read<int>("ImageDataSize");
            m_ImageHDPI = deserializer.Read<int>("ImageHDPI");
            m_ImageHeight = deserializer.Read<int>("ImageHeight");
            m_ImageSamplesPerPixel = deserializer.Read<int>("ImageSamplesPerPixel");
            m_ImageVDPI = deserializer.Read<int>("ImageVDPI");
            m_ImageWidth = deserializer.Read<int>("ImageWidth");
            m_ImprintedText = deserializer.Read<string>("ImprintedText");
            m_IsBackgroundColor = deserializer.Read<bool>("IsBackgroundColor");
            m_IsBlank = deserializer.Read<bool>("pageisblank");
            m_NumHolesDetected = deserializer.Read<int>("NumHolesDetected");
            m_NumSpecklesRemoved = deserializer.Read<int>("NumSpecklesRemoved");
            m_OptimizedBrightness = deserializer.Read<int>("OptimizedBrightness");
            m_OptimizedContrast = deserializer.Read<int>("OptimizedContrast");
            m_PatchCode = deserializer.Read<PatchCodeType>("PatchCode");
            m_Rotation = deserializer.Read<Rotation>("Rotation");
            m_SkewAngleDetected = deserializer.Read<double>("SkewAngleDetected");
        }

        /// <summary>
        /// Copies size, resolution, sample layout, compression and data size from the image's
        /// ImageInfo. ColorMode depends on bits and samples, so after this call it follows the new
        /// image; a 1-bit image with one sample then yields BW.
        /// </summary>
        internal void UpdateImageInfo(Toolkit.Pages.Image image)
        {
            ImageBitsPerSample = image.ImageInfo.BitsPerSample;
            ImageSamplesPerPixel = image.ImageInfo.SamplesPerPixel;
            ImageCompressionFormat = image.ImageInfo.CompressionFormat;
            ImageDataSize = image.ImageInfo.DataSize;
            ImageHDPI = image.ImageInfo.HorizontalDPI;
            ImageVDPI = image.ImageInfo.VerticalDPI;
            ImageWidth = image.ImageInfo.Width;
            ImageHeight = image.ImageInfo.Height;
        } 
        #endregion
    }
}
