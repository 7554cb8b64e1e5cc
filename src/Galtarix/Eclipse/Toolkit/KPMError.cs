/*
 * Turns a numeric status from the KPM layer into a ServiceException. A KPMError only stores the
 * status, module name, description and an auto-text flag until Throw is called. Throw may replace
 * the description with localized text, chooses an error key from the status, and always ends by
 * throwing.
 */
using System.Text;

namespace Galtarix.Eclipse.Toolkit
{
    public class KPMError
    {
        #region Instance Methods

        /// <summary>
        /// Defaults bAutoText to true, so Throw tries to use localized status text instead of
        /// strDescription.
        /// </summary>
        public KPMError(int nStatus, string strModuleName, string strDescription)
            : this(nStatus, strModuleName, strDescription, true)
        {
        }

        public KPMError(int nStatus, string strModuleName, string strDescription, bool bAutoText)
        {
            m_nStatus = nStatus;
            m_strModuleName = strModuleName;
            m_strDescription = strDescription;
            m_bAutoText = bAutoText;
        }

        /// <summary>
        /// Never returns normally. The description, whether localized or given, only reaches the
        /// exception through the default key; the four mapped codes carry only their fixed key and
        /// the status.
        /// </summary>
        public void Throw()
        {
            string errorKey;
            string description = m_strDescription;

            if (m_bAutoText)
            {
                // The builder's capacity of 999 is passed as the buffer size. The localized text
                // replaces the given description only when the lookup leaves lookupResult at 0.
                StringBuilder localizedText = new StringBuilder(string.Empty, 999);
                int lookupResult = 0;
                KPM.KCLGetKERRLocalizedStatusText(m_nStatus, localizedText, localizedText.Capacity, ref lookupResult);
                if (lookupResult == 0)
                    description = localizedText.ToString();
            }

            switch (m_nStatus)
            {
                case -37:
                    errorKey = "Error.ImageService.OutOfPaper";
                    break;
                case -38:
                    errorKey = "Error.ImageService.PaperJam";
                    break;
                case -122:
                    errorKey = "Error.ImageService.CoverOpen";
                    break;
                case -306:
                    errorKey = "Error.ImageService.MultifeedDetected";
                    break;
                default:
                    // The key also carries the details, e.g. status -50 from module "Feeder" with
                    // description "Bad" gives "Error.ImageService.OtherError in Feeder: Bad: -50".
                    errorKey = "Error.ImageService.OtherError in " + m_strModuleName + ": " + description + ": " + m_nStatus.ToString();
                    break;
            }

            throw new ServiceException(this, null, errorKey, m_nStatus);
        }

        #endregion

        #region Instance Properties

        public int Status
        {
            get { return m_nStatus; }
        }

        #endregion

        #region Instance Fields

        private int m_nStatus;
        private string m_strModuleName;
        private string m_strDescription;
        private bool m_bAutoText;

        #endregion
    }
}
