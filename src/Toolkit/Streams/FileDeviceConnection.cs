using System;
using System.Collections;
using System.IO;
using Toolkit.AppTools;

namespace Toolkit.Streams
{
    /// <summary>
    /// This class is used to search for files within the base path
    /// or the product directories and return a stream.
    /// </summary>
    public class FileDeviceConnection : DeviceConnection
    {
        protected string m_basePath;
        protected string m_path;
        protected ArrayList m_pathList;

        /// <summary>
        /// Constructs a FileDeviceConnection.
        /// </summary>
        public FileDeviceConnection(string address,string path, params object[] pathList)
            : base(address)
        {
            m_basePath = path;
            m_pathList = null;
            if (pathList != null)
                if ((pathList.Length > 0))
                {
                    // Only the first extra argument is used, and it must be an ArrayList of
                    // strings, otherwise the cast throws.
                    m_pathList = (ArrayList)pathList[0];
                }
        }

        /// <summary>
        /// for access to the path element that has been set.
        /// </summary>
        public string Path
        {
            set
            {
                m_path = value;
            }
            get
            {
                if (m_path != null)
                    return m_path;
                // OpenConnection reads this property, so Path must be set before opening.
                throw new NullReferenceException("--> FileDeviceConnection.Path: path is null, it must be set first");
            }
        }


        /// <summary>
        /// Closes this Connection.
        /// </summary>
        public override void CloseConnection()
        {
            // Calling this while closed throws, because m_stream is then null.
            m_stream.Close();
            m_stream = null;
        }

        /// <summary>
        /// This method gets the actual filestream path, either from the base path
        /// or from the first product directory that contains the file.
        /// </summary>
        /// <param name="basePath">the base path</param>
        /// <param name="appendPath">the path to append</param>
        /// <returns>the file path, or null if it is not found</returns>
        protected string GetFileStreamPath(string basePath, string appendPath)
        {
            if (m_pathList == null)
            {
                // Without product directories the two parts are joined with no separator, so
                // basePath must end with one.
                return basePath + appendPath;
            }
            else if(m_pathList.Count == 0)
            {
                return basePath + appendPath;
            }
            else
            {
                // Product directories are searched in list order under the ProductsDirectory
                // preference, and the first existing file wins; basePath is not used on this
                // branch.
                foreach (string relPath in m_pathList)
                {
                    string path = (string)Preferences.GetValue(@"ProductsDirectory") + System.IO.Path.DirectorySeparatorChar + relPath;
                    path += System.IO.Path.DirectorySeparatorChar + appendPath;
                    if (File.Exists( path ))
                    {
                        return path;
                    }
                }
                // If no product directory holds the file, OpenConnection leaves the stream null.
                return null;
            }
        }

        /// <summary>
        /// Checks whether this connection is closed.
        /// </summary>
        /// <returns>true if there is no open stream</returns>
        public override bool IsConnectionClosed()
        {
            return !(m_stream != null);
        }

        /// <summary>
        /// Opens a file stream for the set path if the file is found.
        /// </summary>
        /// <param name="secure">represents if the communication is secure or not</param>
        public override void OpenConnection(bool secure)
        {
            string fileStreamPath = GetFileStreamPath(m_basePath, this.Path);

            if (fileStreamPath != null)
            {
                m_stream = new FileDeviceStream(fileStreamPath);
            }
        }

        /// <summary>
        /// Closes the current stream and opens a file stream for the set path if the file is found.
        /// </summary>
        /// <param name="secure">represents if the communication is secure or not</param>
        public override void ReOpenConnection(bool secure)
        {
            // This throws when the connection is already closed, because m_stream is then null.
            this.m_stream.Close();
            this.m_stream = null;
            
            string fileStreamPath = GetFileStreamPath(m_basePath, this.Path);

            if (fileStreamPath != null)
            {
                m_stream = new FileDeviceStream(fileStreamPath);
            }
        }
    }
}
