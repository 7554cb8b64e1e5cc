namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Application mode
    /// </summary>
    public enum ApplMode
    {
        #region Public
        /// <summary>
        /// receiving data. ISIS scanner has priority.
        /// </summary>
        ISISonTop = 0,

        /// <summary>
        /// Receiving data. TWAIN scanner has priority.
        /// </summary>
        TWAINonTop,

        /// <summary>
        /// Not receiving data. Other apllication has priority.
        /// </summary>
        Other,

        #endregion
    }
}
