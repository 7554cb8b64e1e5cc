namespace Pritebex.Toolkit
{
    /// <summary>
    /// A data context that UnloadBehavior unloads when its element is unloaded.
    /// </summary>
    public interface IUnloadable
    {
        void Unload();
    }
}
