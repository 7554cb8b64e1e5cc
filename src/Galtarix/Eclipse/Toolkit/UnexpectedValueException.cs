namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Thrown when a switch meets a value that it has no case for.
    /// </summary>
    public class UnexpectedValueException : ToolkitException
    {
        public UnexpectedValueException(object sourceObject, object value)
            : base(sourceObject, "Unexpected value: {0}", value)
        {
        }
    }
}
