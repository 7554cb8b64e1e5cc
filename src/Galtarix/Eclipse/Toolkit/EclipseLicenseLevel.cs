namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Licence tiers, lowest first: the code compares them with &gt;= and &lt;, so the order is the
    /// order of what each tier allows; Import is the highest. Demo is 0, so a driver reporting no
    /// licence (0) gives Demo. The VRS tiers are those of the image-processing licence, used when
    /// the driver holds the licence; they are compared only among themselves. Stored by name.
    /// </summary>
    public enum EclipseLicenseLevel
    {
        Unknown = -1,
        Demo = 0,
        Evaluation,
        Basic,
        Desktop,
        Workgroup,
        LV,
        MV,
        HV,
        KEXHV,
        Enterprise,
        HighPerformance,
        SHV,
        Import,
        VRSDemo,
        VRSBasic,
        VRSDesktop,
        VRSWorkgroup,
        VRSProduction,
        VRSImport,
    }
}
