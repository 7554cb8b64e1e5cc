/*
 * Holds what is known about one scanned side of a sheet: its input source, its scanner settings
 * before and after processing, its scan results and status, its classifier output and up to four
 * images. Every image property goes through SetImage, which keeps each image's OfPage pointing
 * back at the page that owns it. The ImageType indexer and the Images list build on those
 * properties, so ReleaseData and DeleteData reach the master, output and thumbnail images but not
 * the classifier image. Clone returns a deep copy detached from its sheet. Serialize and
 * Deserialize store a fixed set of keys under class version 3 and still read versions 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    //========================================================
    // The Page class contains information about an individual page scanned by KSA.  
    // The Sheets collection contains one Page object for each side of each sheet of paper scanned,
    // regardless of whether Duplex or Simplex scanning is defined for the ScanProfile.
    //========================================================
    public class Page : ISerialize
    {
        //========================================================
        // Public types
        //========================================================
        public enum AutoProfileState
        {
            Default,
            Binarize,
            Classify,
            LoadProfile
        }

        // Specific types of image objects created by a page.
        // These are flags so they can be "or'ed" together and tested with "and".
        public enum ImageType
        {
            /// <summary>
            /// The values are powers of two, but the indexer accepts only single members, so a
            /// combination such as Master|Output (3) is rejected; the classifier image has no
            /// member here.
            /// </summary>
            None            = 0,
            Master          = 1,
            Output          = 2,
            Thumbnail       = 4
        }

        // Types of pages.
        public enum Type
        {
            /// <summary>
            /// None is the value a page has until TypeOf is set or read back from storage.
            /// </summary>
            None,
            Front,
            Back
        }

        private int      m_ClassifierScore;
        private string   m_ClassifierClassName;
        private AutoProfileState m_AutoProfileState;
        //========================================================
        // Constructors
        //========================================================
        // Initialize in default constructor, because that's what's called from C#
        public Page()
        {
            // The static counter is post-incremented, so the first page gets id 0 and the next
            // gets 1; clones copy the id, and deserialization leaves it as set here.
            m_MyInstanceId = m_numInstances++;
        }

        public Page(Image image, ImageType imageType)
        {
            m_MyInstanceId = m_numInstances++;
            // This goes through the indexer, so ImageType.None or a combined value throws
            // UnexpectedValueException, and the image's OfPage is set to this page.
            this[imageType] = image;
        }

        // Scan results. Populated after the scan.
        public int ClassifierScore
        {
            get
            {
                return m_ClassifierScore;
            }
            set
            {
                m_ClassifierScore = value;
            }
        }

        public string ClassifierClassName
        {
            get
            {
                return m_ClassifierClassName;
            }
            set
            {
                m_ClassifierClassName = value;
            }
        }

        public AutoProfileState AutoProfileStateOf
        {
            get
            {
                return m_AutoProfileState;
            }
            set
            {
                m_AutoProfileState = value;
            }
        }
        //========================================================
        // Public Properties
        //========================================================
        public string ScannerName
        {
            get
            {
                // The settings from before processing are preferred, so a scanner name changed
                // later in VrsCmdSettings is not reported when both exist; with neither set the
                // result is null.
                if (OriginalVrsCmdSettings != null)
                    return OriginalVrsCmdSettings.ScannerName;
                else if (VrsCmdSettings != null)
                    return VrsCmdSettings.ScannerName;
                else
                    return null;
            }
        }

        public FolderScan InputFolderScan
        {
            get { return m_InputFolderScan;  }
            set { m_InputFolderScan = value; }
        }

        public string InputFilePath
        {
            get { return m_InputFilePath;  }
            set { m_InputFilePath = value; }
        }

        public string RawImageFileName
        {
            get { return m_RawImageFileName; }
            set { m_RawImageFileName = value; }
        }

        public int InputFilePageNumber
        {
            get { return m_InputFilePageNumber;  }
            set { m_InputFilePageNumber = value; }
        }

        public int InputFilePageCount
        {
            get { return m_InputFilePageCount;  }
            set { m_InputFilePageCount = value; }
        }

        public bool InputFolderLastPage
        {
            get { return m_InputFolderLastPage;  }
            set { m_InputFolderLastPage = value; }
        }

        public bool IsPassThrough
        {
            get { return m_IsPassThrough;  }
            set { m_IsPassThrough = value; }
        }

        public VrsCmdSettings VrsCmdSettings
        {
            get { return m_VrsCmdSettings;  }
            set { m_VrsCmdSettings = value; }
        }

        /// <summary>
        /// Original settings before any processing changed anything.
        /// </summary>
        public VrsCmdSettings OriginalVrsCmdSettings
        {
            get { return m_OriginalVrsCmdSettings;  }
            set { m_OriginalVrsCmdSettings = value; }
        }

        /// <summary>
        /// VRS ScanImage results.
        /// </summary>
        public VrsResults VrsResults
        {
            get { return m_VrsResults;  }
            set
            {
                m_VrsResults = value;
                // The output image gets an ImageInfo built from the results only when both exist;
                // setting results before OutputImage, or setting null, leaves the output image's
                // info untouched.
                if (m_VrsResults != null && this.OutputImage != null)
                    this.OutputImage.ImageInfo = new ImageInfo(m_VrsResults);
            }
        }

        public int Status
        {
            get { return m_Status;  }
            set { m_Status = value; }
        }

        public string StatusMessage
        {
            get
            {
                // A status of 0 hides any stored message and returns an empty string; the stored
                // text itself is kept and serialized unchanged.
                if (m_Status == 0)
                    return "";
                else
                    return m_StatusMessage;
            }
            set { m_StatusMessage = value; }
        }

        public string HVRSScanResult
        {
            get { return m_HVRSScanResult; }
            set { m_HVRSScanResult = value; }
        }

        public EclipseLicenseLevel EclipseLicenseLevel
        {
            get { return m_EclipseLicenseLevel; }
            set { m_EclipseLicenseLevel = value; }
        }

        /// <summary>
        /// XmlSerializer skips this back-reference; Serialize does not write it either, Clone
        /// clears it, and the internal setter lets only this assembly attach a page to a sheet.
        /// </summary>
        [ XmlIgnore]
        public Sheet OfSheet
        {
            get { return m_OfSheet; }
            internal set { m_OfSheet = value; }

        }

        public Type TypeOf
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public bool IsBlank
        {
            get
            {
                // VrsResults is read without a null check, so a page with no results throws
                // NullReferenceException here.
                return VrsResults.IsBlank; 
            }
        }

        public Image MasterImage
        {
            get { return m_MasterImage; }
            // Every image setter goes through SetImage so that the old image is detached and the
            // new one points back at this page.
            set { SetImage(value, ref m_MasterImage); }
        }

        public Image OutputImage
        {
            get { return m_OutputImage; }
            set { SetImage(value, ref m_OutputImage); }
        }

        public Image ClassifierImage
        {
            get { return m_ClassifierImage; }
            set { SetImage(value, ref m_ClassifierImage); }
        }

        public Image ThumbnailImage
        {
            get { return m_ThumbnailImage; }
            set { SetImage(value, ref m_ThumbnailImage); }
        }

        public List<Image> Images
        {
            get
            {
                // The list is rebuilt on each read in enum order, which gives master, output and
                // then thumbnail images, and only non-null images are added.
                List<Image> images = new List<Image>();
                foreach (ImageType type in Enum.GetValues(typeof(ImageType)))
                    if (type != ImageType.None && this[type] != null)
                        images.Add(this[type]);

                return images;
            }
        }

        public int SheetNumber
        {
            get { return m_SheetNumber; }
            set { m_SheetNumber = value; }
        }

        public Image this[ImageType type] 
        { 
            // The getter returns null for None but throws for any value outside the listed
            // members; the setter below also throws for None.
            get 
            {
                switch (type)
                {
                    case ImageType.None:
                        return null;
                    case ImageType.Master:
                        return MasterImage;
                    case ImageType.Output:
                        return OutputImage;
                    case ImageType.Thumbnail:
                        return ThumbnailImage;
                    default:
                        throw new UnexpectedValueException(this, type);
                }
            }
            set
            {
                switch (type)
                {
                    case ImageType.Master:
                        MasterImage = value;
                        break;
                    case ImageType.Output:
                        OutputImage = value;
                        break;
                    case ImageType.Thumbnail:
                        ThumbnailImage = value;
                        break;
                    default:
                        throw new UnexpectedValueException(this, type);
                }
            }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }


        //========================================================
        // Public methods
        //========================================================
        public Image CreateThumbnail(int width, int height)
        {
            // The new empty image is attached to this page through the ThumbnailImage setter.
            if (ThumbnailImage == null)
                ThumbnailImage = new Image();

            // Only builds a bitmap when the thumbnail is neither in memory nor on disk; requires
            // OutputImage to be set, since its path is the source; the thumbnail is of its first
            // page (index 0).
            if (!ThumbnailImage.IsLoaded && !ThumbnailImage.IsSaved)
                ThumbnailImage.Bitmap = ThumbnailUtility.GetThumbnail(OutputImage.Pathname, 0, width, height);

            return ThumbnailImage;
        }

        public void ReleaseData()
        {
            // Image.ReleaseData is called on each image from the Images list, so a classifier
            // image set on this page is not included.
            foreach (Image image in Images)
            {
                image.ReleaseData();
            }
        }

        public void DeleteData()
        {
            // Like ReleaseData, this skips the classifier image because Images does not list it.
            foreach (Image image in Images)
            {
                image.DeleteData();
            }
        }
        //========================================================
        //========================================================

        //========================================================
        // Protected methods
        //========================================================
        private void SetImage(Image image, ref Image imageVar)
        {
            // Detaches the old image from this page before replacing it, so an image swapped out
            // no longer points back here; an image of another page (a clone's copied field) keeps
            // its page.
            if (imageVar != null && imageVar.OfPage == this)
                imageVar.OfPage = null;

            // Assigning the image the slot already holds first detaches it and then attaches it
            // again, so it still ends up pointing at this page.
            imageVar = image;
            if (imageVar != null)
                imageVar.OfPage = this;
        }

        public Page Clone()
        {
            // MemberwiseClone copies every field, so the copy shares Tag, InputFolderScan, the
            // classifier image and the instance id with this page until the lines below replace
            // the deep-copied parts.
            Page page = (Page)MemberwiseClone();
            // The copy belongs to no sheet until one attaches it.
            page.OfSheet = null;

            // The setters see the shared original images, which point at this page rather than the
            // copy, so the originals keep their OfPage while the clones attach to the copy.
            if (MasterImage != null)    page.MasterImage = MasterImage.Clone();
            if (OutputImage != null)    page.OutputImage = OutputImage.Clone();
            if (ThumbnailImage != null) page.ThumbnailImage = ThumbnailImage.Clone();

            if (VrsCmdSettings != null)
                page.VrsCmdSettings = VrsCmdSettings.Clone();

            if (OriginalVrsCmdSettings != null)
                page.OriginalVrsCmdSettings = OriginalVrsCmdSettings.Clone();

            // This goes through the VrsResults setter, so the cloned output image gets an
            // ImageInfo rebuilt from the cloned results.
            if (VrsResults != null)
                page.VrsResults = VrsResults.Clone();
            return page;
        }

        //========================================================
        // ISerialize Members
        //========================================================
        // See Serialization doc in the Support Library for more detail.
        //-------------------------------------------------------
        public int ClassVersion
        {
            // Deserialize branches on this value: streams below 2 lack the input-file and status
            // keys, and streams below 3 still carry "pageisblank".
            get { return 3; }
        }

        public void Serialize(Serializer serializer)
        {
            // Keys must match those read in Deserialize exactly, including this spelling; a
            // changed key stops stored pages from reading back. The classifier image, classifier
            // score and name, AutoProfileState, RawImageFileName, InputFolderScan, Tag and OfSheet
            // are not written.
            serializer.Write("EclpseLicenseLevel", m_EclipseLicenseLevel);
            serializer.Write("HVRSScanResult", m_HVRSScanResult);
            serializer.Write("MasterImage", m_MasterImage);
            serializer.Write("OutputImage", m_OutputImage);
            serializer.Write("ScannerName", m_ScannerName);
            serializer.Write("SheetNumber", m_SheetNumber);
            serializer.Write("ThumbnailImage", m_ThumbnailImage);
            serializer.Write("TypeOf", m_Type);
            serializer.Write("VrsCmdSettings", m_VrsCmdSettings);
            serializer.Write("OriginalVrsCmdSettings", m_OriginalVrsCmdSettings);
            serializer.Write("VrsResults", m_VrsResults);

            serializer.Write("InputFilePath", m_InputFilePath);
            serializer.Write("InputFilePageNumber", m_InputFilePageNumber);
            serializer.Write("InputFilePageCount", m_InputFilePageCount);
            serializer.Write("InputFolderLastPage", m_InputFolderLastPage);
            serializer.Write("IsPassThrough", m_IsPassThrough);
            serializer.Write("Status", m_Status);
            serializer.Write("StatusMessage", m_StatusMessage);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_EclipseLicenseLevel = deserializer.Read<EclipseLicenseLevel>("EclpseLicenseLevel");
            m_HVRSScanResult = deserializer.Read<string>("HVRSScanResult");

            // Track breaking change: "pageisblank" signals that page is blank.
            if (classVersion < 3)
            {
                // Older streams hold a blank flag that is read and discarded; blankness now comes
                // only from VrsResults.IsBlank.
                bool unused = deserializer.Read<bool>("pageisblank");
            }
            m_MasterImage = deserializer.Read<Image>("MasterImage");
            // Fields are assigned directly rather than through SetImage, so each restored image
            // has to be linked back to this page by hand.
            if (m_MasterImage != null)
                m_MasterImage.OfPage = this;

            m_OutputImage = deserializer.Read<Image>("OutputImage");
            if (m_OutputImage != null)
                m_OutputImage.OfPage = this;

            m_ScannerName = deserializer.Read<string>("ScannerName");
            m_SheetNumber = deserializer.Read<int>("SheetNumber");

            m_ThumbnailImage = deserializer.Read<Image>("ThumbnailImage");
            if (m_ThumbnailImage != null)
                m_ThumbnailImage.OfPage = this;

            m_Type = deserializer.Read<Type>("TypeOf");

            m_VrsCmdSettings = deserializer.Read<VrsCmdSettings>("VrsCmdSettings");
            m_OriginalVrsCmdSettings = deserializer.Read<VrsCmdSettings>("OriginalVrsCmdSettings");
            // Setting the field directly skips the property setter, so the output image's
            // ImageInfo is not rebuilt from these results.
            m_VrsResults = deserializer.Read<VrsResults>("VrsResults");

            // A version 1 stream leaves these fields at their current values; on a new page Status
            // stays 0, so StatusMessage returns an empty string.
            if (classVersion >= 2)
            {
                m_InputFilePath = deserializer.Read<string>("InputFilePath");
                m_InputFilePageNumber = deserializer.Read<int>("InputFilePageNumber");
                m_InputFilePageCount = deserializer.Read<int>("InputFilePageCount");
                m_InputFolderLastPage = deserializer.Read<bool>("InputFolderLastPage");
                m_IsPassThrough = deserializer.Read<bool>("IsPassThrough");
                m_Status = deserializer.Read<int>("Status");
                m_StatusMessage = deserializer.Read<string>("StatusMessage");
            }
        }

        //========================================================
        // Protected data
        //========================================================
        protected static int m_numInstances;
        protected int m_MyInstanceId;

        private Sheet     m_OfSheet;          // What sheet this page is part of.
        private int       m_SheetNumber;      // what number sheet this page is part of.
        private Type      m_Type;

        private object    m_Tag;

        private string        m_ScannerName;

        private FolderScan m_InputFolderScan;
        private string     m_InputFilePath;
        private string     m_RawImageFileName;
        private int        m_InputFilePageNumber;
        private int        m_InputFilePageCount;
        private bool       m_InputFolderLastPage;
        private bool       m_IsPassThrough;

        private VrsCmdSettings m_VrsCmdSettings;          // settings sent to ScanImage.
        private VrsCmdSettings m_OriginalVrsCmdSettings;  // settings before changes by VRS callback.
        private VrsResults     m_VrsResults;              // results from ScanImage.

        /// <summary>
        /// A nonzero value here makes StatusMessage return the stored text.
        /// </summary>
        private int       m_Status;
        private string    m_StatusMessage;
        private string    m_HVRSScanResult;
        private EclipseLicenseLevel m_EclipseLicenseLevel;

        private Image     m_MasterImage;
        private Image     m_OutputImage;
        /// <summary>
        /// This image has no ImageType member, so the indexer, Images, Clone's deep copy and
        /// serialization all leave it out.
        /// </summary>
        private Image     m_ClassifierImage;
        private Image     m_ThumbnailImage;
     }
}
