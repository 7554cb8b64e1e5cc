using System;
using System.Resources;
using System.Diagnostics;

namespace Galtarix.Eclipse.Toolkit
{
  /// <summary>
  /// This exception is thrown when a routine is referenced and not found.
  /// </summary>
  public class NotImplementedException : ToolkitException
  {
    /// <summary>
    /// StackFrame(1) names the calling method, so this must be constructed directly inside the
    /// method being reported. sourceObject must not be null, since GetType is called on it.
    /// </summary>
    public NotImplementedException(object sourceObject)
        : base(sourceObject, null, Resources.MethodNotImplementedException, new StackFrame(1).GetMethod().Name, sourceObject.GetType())
    {
    }
  }
}
