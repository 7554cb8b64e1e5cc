using System;
using System.Linq;
using Galtarix.Eclipse.Toolkit.Pages;
using System.IO;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    /// <summary>
    /// This module defines a class that generates filenames for image files that are being saved
    /// to storage.  Here is the pattern that is used to from the file name:  Prefix + Index + <A or B if 
    /// duplex mode> + "." + FileExtension
    /// </summary>
    public class ImageFileNamer
    {
        private string                      m_Prefix                = "Image";
        private uint                        m_Index                 = 0;
        private uint                        m_Increment             = 1;
        private string                      m_fileExtension         = "tif";
        private Pages.Page.Type             m_Page                  = Page.Type.Front;
        private bool                        m_Duplex                = false;
        private string                      m_Folder                = String.Empty;

        /// <summary>
        /// Gets or sets the prefix that will be used to create the image file name.
        /// </summary>
        public string Prefix
        {
            get
            {
                return m_Prefix;
            }
            set
            {
                m_Prefix = value;
            }
        }
        /// <summary>
        /// Gets or sets the index that will be used to create the image file name.
        /// </summary>
        public uint Index
        {
            get 
            { 
                return m_Index; 
            }
            set 
            { 
                m_Index = value;    
                // Setting the index always restarts on the front side, so the next name never
                // carries a stale back marker.
                m_Page = Page.Type.Front;
            }
        }
        /// <summary>
        /// Gets or sets the index increment value that will be used to create the image file name.
        /// </summary>
        public uint Increment
        {
            get 
            {
                return m_Increment; 
            }
            set 
            {
                m_Increment = value; 
            }
        }
        /// <summary>
        /// Gets or sets the file extension that will be used to create the image file name.
        /// </summary>
        public string FileExtension
        {
            get
            {
                return m_fileExtension; 
            }
            set
            {
                m_fileExtension = value; 
            }
        }
        /// <summary>
        /// Gets or sets the folder where the image files will be saved to.
        /// </summary>
        public string Folder
        {
            get
            {
                return m_Folder; 
            }
            set
            {
                m_Folder = value; 
            }
        }
        /// <summary>
        /// Gets or sets the page type
        /// </summary>
        public Pages.Page.Type PageType
        {
            get
            {
                return m_Page; 
            }
            set
            {
                m_Page = value;
            }
        }
        /// <summary>
        /// Gets or sets the duplex mode value.
        /// </summary>
        public bool Duplex
        {
            get
            {
                return m_Duplex;
            }
            set 
            {
                m_Duplex = value; 
            }
        }
        /// <summary>
        /// Gets the image file name, given the index and back page marker setting.
        /// </summary>
        public string GetImageFilename(string prefix)
        {
            string fileName = string.Empty;
            string pageMarker = string.Empty;
            if (m_Duplex == true)
            {
                // The A/B marker is added only in duplex mode; simplex names have no side letter.
                pageMarker = (m_Page == Page.Type.Front ? "A" : "B");
            }
            
            // The index is padded to at least four digits. For example, prefix "Image", index 7,
            // back page in duplex mode and extension "tif" give "Image0007B.tif". Indexes above
            // 9999 simply take more digits.
            fileName = string.Format("{0}{1}{2}.{3}", prefix, m_Index.ToString("0000"), pageMarker, m_fileExtension);
            // Path.Combine with an empty folder returns the bare file name, so the result is then
            // relative to the current directory.
            return Path.Combine(m_Folder, fileName);
        }

        /// <summary>
        /// Uses the Prefix property. The overload above lets a caller override the prefix for one
        /// name without changing the stored one.
        /// </summary>
        public string GetImageFilename()
        {
            return GetImageFilename(Prefix);
        }

        /// <summary>
        /// Steps the filename generator so that it will be ready to generate the next file name.
        /// </summary>
        public void Next()
        {
            // In duplex mode the side alternates front, back, front, and the index advances only
            // when a new front begins. For example, with Increment 1 the sequence is 0000A, 0000B,
            // 0001A, 0001B. In simplex mode every call advances the index.
            if (Duplex == true)
            {
                if (m_Page == Page.Type.Front)
                {
                    m_Page = Page.Type.Back;
                }
                else
                {
                    m_Page = Page.Type.Front;
                }
            }
            else
            {
                m_Page = Page.Type.Front;
            }

            if (m_Page == Page.Type.Front)
            {
                // The index is an unsigned integer, so stepping past uint.MaxValue wraps to a
                // small value in the default unchecked context.
                m_Index += Increment;
            }
        }
    }
}
