using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// A failure reported by the scanner driver; ErrorStatus is the driver's status code.
    /// </summary>
    public class ServiceException : ToolkitException
    {
        public ServiceException(object sourceObject, Exception exception, string errorKey, int errorStatus)
            : base(sourceObject, exception, "{0}", errorKey)
        {
            m_ErrorStatus = errorStatus;
        }

        public int ErrorStatus
        {
            get { return m_ErrorStatus; }
        }

        private int m_ErrorStatus;
    }
}
