namespace Galtarix.Eclipse.Toolkit.ScannerSetting
{
    /// <summary>
    /// <para>
    /// Represents a paper size and whether or not landscape is supported for that paper 
    /// size. In order to specify that a scanner/scan profile supports a particular paper 
    /// size, add an instance of this class to the array of objects returned by the 
    /// PaperSizePlusLandscapeList property, e.g. scannerSetting.PaperSizePlusLandscapeList 
    /// = new PaperSizePlusLandscape[]{new PaperSizePlusLandscape(PaperSize.Letter, true)}.
    /// </para>
    /// </summary>
    public class PaperSizePlusLandscape : ISerialize
    {
        public PaperSize PaperSize;
        public bool LandscapeCapable;

        public PaperSizePlusLandscape(PaperSize paperSize, bool landscapeCapable)
        {
            PaperSize = paperSize;
            LandscapeCapable = landscapeCapable;
        }

        public PaperSizePlusLandscape()
        {
            // The parameterless constructor is what deserialization can use; Letter with landscape
            // allowed is the default until Deserialize overwrites both fields.
            PaperSize = PaperSize.Letter;
            LandscapeCapable = true;
        }

        //========================================================
        // ISerialize Members
        //========================================================
        // See Serialization doc in the Support Library for more detail.
        //-------------------------------------------------------
        public int ClassVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Field names written here must match the names read in Deserialize, or restored objects
        /// fall back to whatever the reader yields for a missing key.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("PaperSize", PaperSize);
            serializer.Write("LandscapeCapable", LandscapeCapable);
        }

        /// <summary>
        /// Only class version 1 exists, so classVersion is not consulted; a new field would need a
        /// version bump and a guarded read.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            PaperSize = deserializer.Read<PaperSize>("PaperSize");
            LandscapeCapable = deserializer.Read<bool>("LandscapeCapable");
        }
    }
}
