/*
 * Carries storage failures as a ToolkitException, handing the source object, inner exception,
 * message resource and format arguments straight to the base class.
 */
using System;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    class StorageException : ToolkitException
    {
        public StorageException(object sourceObject, Exception exception, string messageResource, params object[] args)
            : base(sourceObject, exception, messageResource, args)
        {
        }
    }
}
