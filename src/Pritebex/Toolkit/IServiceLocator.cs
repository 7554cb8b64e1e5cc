namespace Pritebex.Toolkit
{
    /// <summary>
    /// Resolves services by type; ServiceLocator holds the process-wide one.
    /// </summary>
    public interface IServiceLocator
    {
        TService GetInstance<TService>();

        TService GetInstance<TService>(TService fallbackValue);
    }
}
