/*
 * Carries system setup settings for XmlSerializer as public fields, each paired with a bool
 * XxxSpecified flag that the serializer uses to decide which elements are written and to record
 * which were read.
 */
using Tools.Utilities;

namespace Toolkit.EWS.Xml
{
    /// <summary>
    /// System Setup
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class SystemSetup {
        
        public sbyte JamRecovery;
        
        /// <summary>
        /// XmlSerializer links this flag to JamRecovery by name: while it is false the element is
        /// left out on write, and reading sets it true only when the element is present. Every
        /// later pair works the same way.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool JamRecoverySpecified;
        
        public sbyte AutoContinue;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoContinueSpecified;
        
        /// <summary>
        /// Stored as a short, so an XML value outside -32768 to 32767 fails to deserialize.
        /// </summary>
        public short SleepTimeout;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SleepTimeoutSpecified;
        
        /// <summary>
        /// connection timeout
        /// </summary>
        public short ConnectionTimeout;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConnectionTimeoutSpecified;
        
        public sbyte FastFirstPageOut;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FastFirstPageOutSpecified;
        
        public sbyte CartridgeOutOverride;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CartridgeOutOverrideSpecified;
        
        /// <summary>
        /// Cartridge Low Threshold
        /// </summary>
        public sbyte CartridgeLowThreshold;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CartridgeLowThresholdSpecified;
        
        public sbyte AutoResolutionReduction;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoResolutionReductionSpecified;
        
        public short Location;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocationSpecified;
    }
}
