namespace Galtarix.Eclipse.Toolkit.Licensing
{
    /// <summary>
    /// Where a software licence stands in its life: new, in trial, being activated, activated,
    /// deactivated, in its grace period, or past the end of its trial or grace period.
    /// </summary>
    public enum TheLicenseState
    {
        New,
        TrialPeriod,
        ExpiredTrial,
        InProcess,
        Activated,
        GracePeriod,
        ExpiredGrace,
        Deactivated,
    }
}
