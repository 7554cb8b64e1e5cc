/*
 * Two exception types built on ToolkitException: one for data written by a newer class version
 * than the loading class supports, and an internal wrapper that the serializers use to carry an
 * inner exception with a formatted message.
 */
using System;

namespace Galtarix.Eclipse.Toolkit
{
    public class DeserializationVersionMismatchException : ToolkitException
    {
        internal DeserializationVersionMismatchException(object sourceObject, string typeName, int classVersion, int dataVersion) : base(sourceObject, Resources.DeserializeDataVersionTooNewException, typeName, classVersion, dataVersion)
        {
        }
    }

    internal class SerializationException : ToolkitException
    {
        public SerializationException(object sourceObject, Exception exception, string messageResource, params Object[] args) : base(sourceObject, exception, messageResource, args)
        {
        }
    }
}
