using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Names the image-processing profile that a classifier class stands for: the CPS profile
    /// file of the class ("class.cps") in the auto-profile project folder.
    /// </summary>
    public class VrsClassify
    {
        private readonly string m_ProjectFolder;

        public VrsClassify()
        {
            AutoProfileConfig config = new AutoProfileConfig();
            config.load();
            m_ProjectFolder = config.ProjectFolder;
        }

        public string ProfileFileNameFromClass(string className)
        {
            return Path.Combine(m_ProjectFolder, className + ".cps");
        }
    }
}
