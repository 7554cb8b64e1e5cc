/*
 * Holds PCL font and form settings as public fields that XmlSerializer maps to a root element
 * named Pcl with no namespace; warning 1591 about missing XML doc comments is turned off.
 */
#pragma warning disable 1591

using System.Xml.Serialization;

namespace Toolkit.EWS.Xml {
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Pcl {
        
        public sbyte FontSource;
        
        public sbyte FontNumber;
        
        public decimal FontPitch;
        
        public decimal FontPointSize;
        
        public sbyte SymbolSet;
        
        public sbyte LineTermination;
        
        public short FormLines;
    }
}
