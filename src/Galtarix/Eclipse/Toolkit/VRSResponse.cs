using System;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Serializing an instance also serializes its VrsRequest field, so when that field is set its
    /// type must be serializable too, or serialization fails.
    /// </summary>
    [Serializable]
    public class VrsResponse
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="results">Results of the process</param>
        /// <param name="status">Processing status</param>
        public VrsResponse(string results, int status)
        {
            // Only these two fields are set here. VrsRequest stays null and the times and
            // SheetSerialNumber stay zero until the caller assigns them. Null results are stored
            // as given.
            Results = results;
            VrsStatus = status;
        }

        /// <summary>
        /// The results of the process.
        /// </summary>
        public string Results;

        /// <summary>
        /// A status code indicating the processing status.
        /// </summary>
        public int VrsStatus;

        /// <summary>
        /// A copy of the VRS request parameters.
        /// </summary>
        public VrsRequest VrsRequest;

        /// <summary>
        /// The amount of CPU time used to process the image.
        /// </summary>
        public float CPUTime;

        /// <summary>
        /// The elapsed time to process the image.
        /// </summary>
        public float ElapsedTime;

        /// <summary>
        /// The sheet serial number.
        /// </summary>
        public ulong SheetSerialNumber;
    }
}
