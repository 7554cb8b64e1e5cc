namespace Toolkit.EWS.Xml {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class SuppliesStatusPage {
        
        /// <remarks/>
        public SuppliesStatusPageBlackSupply BlackSupply;
        
        /// <remarks/>
        public SuppliesStatusPageCyanSupply CyanSupply;
        
        /// <remarks/>
        public SuppliesStatusPageMagentaSupply MagentaSupply;
        
        /// <remarks/>
        public SuppliesStatusPageYellowSupply YellowSupply;
        
        /// <remarks/>
        public SuppliesStatusPageImageDrumSupply ImageDrumSupply;
    }
    
    /// <remarks/>
    public partial class SuppliesStatusPageBlackSupply {
        
        /// <remarks/>
        public sbyte SuppliesStatus;
        
        /// <remarks/>
        public string Brand;
        
        /// <remarks/>
        public string ConsumableState;
        
        /// <remarks/>
        public int ErrorCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        /// <remarks/>
        public string PartNumber;
        
        /// <remarks/>
        public decimal PercentRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentRemainingSpecified;
        
        /// <remarks/>
        public ushort PagesRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagesRemainingSpecified;
        
        /// <remarks/>
        public bool LowReached;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowReachedSpecified;
        
        /// <remarks/>
        public uint SerialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SerialNumberSpecified;
        
        /// <remarks/>
        public ushort PageCount;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageCountSpecified;
        
        /// <remarks/>
        public string InstallDate;
        
        /// <remarks/>
        public string LastUseDate;
        
        /// <remarks/>
        public string Manufacture_Date;
        
        /// <remarks/>
        public string Capacity_Units;
        
        /// <remarks/>
        public string Total_Capacity;
        
        /// <remarks/>
        public bool CartridgeOutOverrideActive;

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CartridgeOutOverrideActiveSpecified;
    }
    
    /// <remarks/>
    public partial class SuppliesStatusPageImageDrumSupply {
        
        /// <remarks/>
        public sbyte SuppliesStatus;
        
        /// <remarks/>
        public string Brand;
        
        /// <remarks/>
        public string ConsumableState;
        
        /// <remarks/>
        public int ErrorCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        /// <remarks/>
        public string PartNumber;
        
        /// <remarks/>
        public decimal PercentRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentRemainingSpecified;
        
        /// <remarks/>
        public ushort PagesRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagesRemainingSpecified;
        
        /// <remarks/>
        public bool LowReached;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowReachedSpecified;
        
        /// <remarks/>
        public uint SerialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SerialNumberSpecified;
        
        /// <remarks/>
        public ushort PageCount;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageCountSpecified;
        
        /// <remarks/>
        public string InstallDate;
        
        /// <remarks/>
        public string LastUseDate;
    }
    
    /// <remarks/>
    public partial class SuppliesStatusPageYellowSupply {
        
        /// <remarks/>
        public sbyte SuppliesStatus;
        
        /// <remarks/>
        public string Brand;
        
        /// <remarks/>
        public string ConsumableState;
        
        /// <remarks/>
        public int ErrorCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        /// <remarks/>
        public string PartNumber;
        
        /// <remarks/>
        public decimal PercentRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentRemainingSpecified;
        
        /// <remarks/>
        public ushort PagesRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagesRemainingSpecified;
        
        /// <remarks/>
        public bool LowReached;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowReachedSpecified;
        
        /// <remarks/>
        public uint SerialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SerialNumberSpecified;
        
        /// <remarks/>
        public ushort PageCount;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageCountSpecified;
        
        /// <remarks/>
        public string InstallDate;
        
        /// <remarks/>
        public string LastUseDate;
        
        /// <remarks/>
        public string Manufacture_Date;
        
        /// <remarks/>
        public string Capacity_Units;
        
        /// <remarks/>
        public string Total_Capacity;
        
        /// <remarks/>
        public bool CartridgeOutOverrideActive;

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CartridgeOutOverrideActiveSpecified;
    }
    
    /// <remarks/>
    public partial class SuppliesStatusPageMagentaSupply {
        
        /// <remarks/>
        public sbyte SuppliesStatus;
        
        /// <remarks/>
        public string Brand;
        
        /// <remarks/>
        public string ConsumableState;
        
        /// <remarks/>
        public int ErrorCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        /// <remarks/>
        public string PartNumber;
        
        /// <remarks/>
        public decimal PercentRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentRemainingSpecified;
        
        /// <remarks/>
        public ushort PagesRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagesRemainingSpecified;
        
        /// <remarks/>
        public bool LowReached;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowReachedSpecified;
        
        /// <remarks/>
        public uint SerialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SerialNumberSpecified;
        
        /// <remarks/>
        public ushort PageCount;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageCountSpecified;
        
        /// <remarks/>
        public string InstallDate;
        
        /// <remarks/>
        public string LastUseDate;
        
        /// <remarks/>
        public string Manufacture_Date;
        
        /// <remarks/>
        public string Capacity_Units;
        
        /// <remarks/>
        public string Total_Capacity;
        
        /// <remarks/>
        public bool CartridgeOutOverrideActive;

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CartridgeOutOverrideActiveSpecified;
    }
    
    /// <remarks/>
    public partial class SuppliesStatusPageCyanSupply {
        
        /// <remarks/>
        public sbyte SuppliesStatus;
        
        /// <remarks/>
        public string Brand;
        
        /// <remarks/>
        public string ConsumableState;
        
        /// <remarks/>
        public int ErrorCode;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrorCodeSpecified;
        
        /// <remarks/>
        public string PartNumber;
        
        /// <remarks/>
        public decimal PercentRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentRemainingSpecified;
        
        /// <remarks/>
        public ushort PagesRemaining;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PagesRemainingSpecified;
        
        /// <remarks/>
        public bool LowReached;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowReachedSpecified;
        
        /// <remarks/>
        public uint SerialNumber;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SerialNumberSpecified;
        
        /// <remarks/>
        public ushort PageCount;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageCountSpecified;
        
        /// <remarks/>
        public string InstallDate;
        
        /// <remarks/>
        public string LastUseDate;
        
        /// <remarks/>
        public string Manufacture_Date;
        
        /// <remarks/>
        public string Capacity_Units;
        
        /// <remarks/>
        public string Total_Capacity;
        
        /// <remarks/>
        public bool CartridgeOutOverrideActive;

        ///<remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CartridgeOutOverrideActiveSpecified;
    }
}
