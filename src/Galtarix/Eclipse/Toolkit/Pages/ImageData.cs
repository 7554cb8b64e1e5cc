/*
 * Wraps an integer image handle from ImageStorage, where 0 means no image is held. Loading by
 * filename opens the image while holding the shared ImageStorage lock and keeps the handle in
 * m_hid. Dispose closes a nonzero handle and zeroes it, and ReleaseHID gives the handle up without
 * closing it, leaving the caller to close it. ImageInfo is built from the handle on first read and
 * then cached, and Clone copies the handle value rather than opening a second image.
 */
using System;

using Galtarix.Eclipse.Toolkit.Storage;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    /// <summary>
    /// Contains image information, provides for storage and retrieval of image files.
    /// </summary>
    public class ImageData: IDisposable
    {
        //========================================================
        // Constructors
        //========================================================

        public ImageData()
        { }

        /// <summary>
        /// Construct an ImageData that references an already-open image.
        /// </summary>
        /// <param name="hid"></param>
        public ImageData(int hid) : this()
        {
            // The handle is taken as already open, and this object now closes it in Dispose unless
            // ReleaseHID is called first.
            m_hid = hid;
        }

        /// <summary>
        /// Construct an ImageData by loading an image from a file.
        /// </summary>
        /// <param name="filename"></param>
        public ImageData(string filename)
        {
            // Either exception from Load leaves the constructor, so a failed load never yields a
            // half-built instance.
            Load(filename);
        }

        //========================================================
        // Public properties
        //========================================================
        public ImageInfo ImageInfo
        {
            get
            {
                // The info is built only once and is not refreshed if HID later changes; with HID
                // 0 and nothing cached, reading Value on the empty nullable throws
                // InvalidOperationException.
                if (m_ImageInfo == null && m_hid != 0)
                    m_ImageInfo = new ImageInfo(m_hid);

                return m_ImageInfo.Value;
            }
            // A value assigned here is cached, so the handle is no longer queried for info.
            set { m_ImageInfo = value; }
        }
        //========================================================
        // Public methods
        //========================================================
        private void Load(string filename)
        {
            if (filename == null)
                throw new FilenameNotSpecifiedException(this);

            // Holding ImageStorage.Lock lets only one thread at a time open an image through this
            // path.
            lock (ImageStorage.Lock)
            {
                try
                {
                    ImageStorage.OpenImage(filename, ref m_hid);
                }
                catch (Exception exception)
                {
                    // The handle is reset so Dispose will not try to close anything left by the
                    // failed open; the storage exception is kept as the inner exception.
                    m_hid = 0;
                    throw new LoadImageFailedException(this, exception, filename);
                }
            }
        }

        public ImageFormat Format
        {
            get { return m_Format; }
            set { m_Format = value; }
        }

        public int HID
        {
            get { return m_hid; }
            // Assigning a new handle does not close the one held before.
            set { m_hid = value; }
        }

        public void ReleaseHID()
        {
            // After this call Dispose does nothing, so whoever holds the old handle must close it.
            m_hid = 0; // not to be destroyed.
        }

        public void Save(string filename, ImageFormat format)
        {
            ImageStorage.WriteImage(filename, m_hid);
        }

        public ImageData Clone()
        {
            // The copy holds the same handle value, so disposing either object closes the image
            // the other still refers to unless one of them calls ReleaseHID first.
            return (ImageData)MemberwiseClone();
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Zeroing the handle after closing makes a second Dispose a no-op.
            if (m_hid != 0)
                ImageStorage.CloseImage(m_hid);

            m_hid = 0;
        }

        #endregion

        private int m_hid;
        private ImageInfo? m_ImageInfo;
        private ImageFormat m_Format;
    }
}
