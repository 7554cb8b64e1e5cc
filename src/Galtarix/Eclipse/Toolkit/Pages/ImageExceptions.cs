/*
 * Defines the image exception types. Each concrete type picks a message resource and an optional
 * inner exception and passes them, with the object that raised it, through the abstract
 * ImageException up to ToolkitException.
 */
using System;

namespace Galtarix.Eclipse.Toolkit.Pages
{
    //========================================================
    // Exceptions
    //========================================================
    //-----------------------------------------------------------------------
    // Base class for exceptions from this object
    //-----------------------------------------------------------------------
    public abstract class ImageException : ToolkitException
    {
        /// <summary>
        /// Abstract, so only the subclasses below can be thrown; args travels with the resource to
        /// the base, as the filename does for LoadImageFailedException.
        /// </summary>
        public ImageException(
            Object sourceObject, Exception exception, string messageResource, params object[] args
        ) :
            base(sourceObject, exception, messageResource, args)
        { }
    }
    //-----------------------------------------------------------------------
    // This image is not yet loaded
    //-----------------------------------------------------------------------
    public class ImageNotLoadedException : ImageException
    {
        /// <summary>
        /// Carries only the source object, with no inner exception or extra arguments.
        /// </summary>
        public ImageNotLoadedException(object sourceObject) :
            base(sourceObject, null, Resources.ImageNotLoadedInMemoryException)
        { }
    }

    public class ImageNotSavedException : ImageException
    {
        public ImageNotSavedException(object sourceObject) :
            base(sourceObject, null, Resources.CannotSaveWithoutImageFilenameException)
        { }
    }

    public class LoadImageFailedException : ImageException
    {
        /// <summary>
        /// ImageData.Load uses this to wrap the storage failure as the inner exception; the
        /// filename is passed with the message resource as its single argument.
        /// </summary>
        public LoadImageFailedException(object sourceObject, Exception exc, string filename) :
            base(sourceObject, exc, Resources.CannotLoadImageFromException, filename)
        { }

        /// <summary>
        /// For failures with no underlying exception; it chains to the constructor above with a
        /// null inner exception.
        /// </summary>
        public LoadImageFailedException(object sourceObject, string filename) :
            this(sourceObject, null, filename)
        { }
    }

    public class FilenameNotSpecifiedException : ImageException
    {
        /// <summary>
        /// ImageData.Load throws this for a null filename, before it takes the storage lock.
        /// </summary>
        public FilenameNotSpecifiedException(object sourceObject) :
            base(sourceObject, null, Resources.CannotSaveWithoutImageFilenameException)
        { }
    }
}
