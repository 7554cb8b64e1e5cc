/*
 * ToolkitException carrying only a message, with null passed as the base class's first argument.
 */
namespace Galtarix.Eclipse.Toolkit
{
    public class PropertyAccessorException : ToolkitException
    {
        public PropertyAccessorException(string message) :
            base(null, message) { }
    }
}
