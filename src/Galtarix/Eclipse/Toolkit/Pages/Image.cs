using System.Drawing;
using System.IO;

using Galtarix.Eclipse.Toolkit.Storage;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// One image of a page: its data in memory (an open image handle), its file, or both, with the
    /// licence validator stamped on it when it was scanned.
    /// </summary>
    public class Image : ISerialize
    {
        public Image()
        { }

        public Image(ImageData data)
        {
            m_Data = data;
        }

        /// <summary>
        /// The image of a file, loaded into memory; throws when the file cannot be read.
        /// </summary>
        public Image(string filename)
        {
            m_Filename = filename;
            m_IsSaved = true;
            Load();
        }

        public string Filename
        {
            get { return m_Filename; }
            set { m_Filename = value; }
        }

        public string Pathname
        {
            get { return m_Filename; }
        }

        public ImageData Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }

        /// <summary>
        /// The values given, else those of the data in memory, else those read from the file.
        /// </summary>
        public ImageInfo ImageInfo
        {
            get
            {
                if (m_ImageInfo == null && m_Data != null && m_Data.HID != 0)
                    m_ImageInfo = m_Data.ImageInfo;
                if (m_ImageInfo == null && m_Filename != null && File.Exists(m_Filename))
                {
                    using (ImageData data = new ImageData(m_Filename))
                        m_ImageInfo = data.ImageInfo;
                }
                return m_ImageInfo.GetValueOrDefault();
            }
            set { m_ImageInfo = value; }
        }

        /// <summary>
        /// Black and white for one bit a pixel, greyscale for one sample of more bits, else colour.
        /// </summary>
        public ColorMode ColorMode
        {
            get
            {
                ImageInfo info = ImageInfo;
                if (info.SamplesPerPixel > 1)
                    return ColorMode.Color;
                return info.BitsPerSample > 1 ? ColorMode.Grayscale : ColorMode.BlackAndWhite;
            }
        }

        public bool IsLoaded
        {
            get { return (m_Data != null && m_Data.HID != 0) || m_Bitmap != null; }
        }

        public bool IsSaved
        {
            get { return m_IsSaved; }
            set { m_IsSaved = value; }
        }

        public Bitmap Bitmap
        {
            get { return m_Bitmap; }
            set { m_Bitmap = value; }
        }

        public Page OfPage
        {
            get { return m_OfPage; }
            internal set { m_OfPage = value; }
        }

        public string LicenseValidator
        {
            get { return m_LicenseValidator; }
        }

        /// <summary>
        /// Stamps the image with the validator of its size and format under the licence level.
        /// </summary>
        public void SetLicenseValidator(EclipseLicenseLevel level)
        {
            m_LicenseValidator = LicenseValidation.GetImageValidator(ImageInfo, level);
        }

        /// <summary>
        /// Writes the image in memory to its file.
        /// </summary>
        public void Save()
        {
            if (m_Filename == null)
                throw new FilenameNotSpecifiedException(this);
            if (m_Data != null && m_Data.HID != 0)
                m_Data.Save(m_Filename, m_Data.Format);
            else if (m_Bitmap != null)
                m_Bitmap.Save(m_Filename);
            m_IsSaved = true;
        }

        /// <summary>
        /// Reads the file into memory unless it is there already.
        /// </summary>
        public void Load()
        {
            if (m_Data == null || m_Data.HID == 0)
                m_Data = new ImageData(m_Filename);
        }

        /// <summary>
        /// Lets go of the data in memory without closing its handle, which another owner (a copy
        /// of this image, or the driver it was handed to) still holds.
        /// </summary>
        public void ReleaseData()
        {
            if (m_Data != null)
                m_Data.ReleaseHID();
            m_Data = null;
            m_Bitmap = null;
        }

        /// <summary>
        /// Frees the data in memory: the handle is closed.
        /// </summary>
        public void DeleteData()
        {
            if (m_Data != null)
                m_Data.Dispose();
            m_Data = null;
            if (m_Bitmap != null)
                m_Bitmap.Dispose();
            m_Bitmap = null;
        }

        public void DeleteFile()
        {
            if (m_Filename != null && File.Exists(m_Filename))
                File.Delete(m_Filename);
            m_IsSaved = false;
        }

        /// <summary>
        /// Moves the file to the new path, replacing what is there.
        /// </summary>
        public void Rename(string pathname)
        {
            if (File.Exists(pathname))
                File.Delete(pathname);
            File.Move(m_Filename, pathname);
            m_Filename = pathname;
        }

        public Image Clone()
        {
            Image image = (Image)MemberwiseClone();
            image.m_OfPage = null;
            if (m_Data != null)
                image.m_Data = m_Data.Clone();
            return image;
        }

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Filename", m_Filename);
            serializer.Write("IsSaved", m_IsSaved);
            serializer.Write("LicenseValidator", m_LicenseValidator);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Filename = deserializer.Read<string>("Filename");
            m_IsSaved = deserializer.Read<bool>("IsSaved");
            m_LicenseValidator = deserializer.Read<string>("LicenseValidator");
        }

        private string m_Filename;
        private ImageData m_Data;
        private ImageInfo? m_ImageInfo;
        private bool m_IsSaved;
        private Bitmap m_Bitmap;
        private Page m_OfPage;
        private string m_LicenseValidator;
    }
}
