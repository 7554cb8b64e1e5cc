// Stand-in for the maker's shared library: Tools.XMLConfig.XmlConfig, the reader of the
// program's XML configuration files (only the members the program calls).
// GetNode(xpath) evaluates the path against the root element first (so "ValueList" finds
// <Root><ValueList/></Root>), then against the document (so "ModuleList" finds the root
// element <ModuleList> itself). A missing or unreadable file gives a null node.
using System.Xml;

namespace Tools.XMLConfig
{
    public class XmlConfig
    {
        private XmlDocument _document;

        public string ConfigFileName;

        public XmlConfig(string fileName)
        {
            ConfigFileName = fileName;
            _document = new XmlDocument();
            _document.Load(fileName);
        }

        public XmlNode GetRootNode()
        {
            return _document.DocumentElement;
        }

        public XmlNode GetNode(string xpath)
        {
            XmlNode root = _document.DocumentElement;
            if (root == null)
            {
                return null;
            }
            return root.SelectSingleNode(xpath) ?? _document.SelectSingleNode(xpath);
        }
    }
}
