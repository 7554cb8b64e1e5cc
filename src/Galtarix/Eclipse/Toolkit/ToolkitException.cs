/*
 * Stores a format resource and its arguments and builds the message only when it is read, so
 * formatting happens then and not at construction.
 */
using System;
using System.Resources;

namespace Galtarix.Eclipse.Toolkit
{
  /// <summary>
  /// A custom exception.  This is the base class for all exceptions in GarleRa
  /// </summary>
  public class ToolkitException : Exception
  {
    public ToolkitException(object sourceObject, Exception exception, string messageResource, params object[] args)
      : base(string.Empty, exception)
    {
      m_SourceObject = sourceObject;
      m_MessageResource = messageResource;
      m_MessageArgs = args;
    }

    public ToolkitException(object sourceObject, string messageResource, params object[] args)
      : this(sourceObject, null, messageResource, args)
    {
    }


    /// <summary>
    /// Appends the inner exception's message after a blank line when one is set.
    /// </summary>
    public override string Message
    {
      get
      {
        string message = ThisMessage;

        if (InnerException != null)
          message += "\n\n" + InnerException.Message;

        return message;
      }
    }

    public string ThisMessage
    {
        get
        {
          // string.Format throws if the resource is null or refers to more arguments than
          // MessageArgs holds, so the setters below must keep the two consistent.
          return string.Format(m_MessageResource, m_MessageArgs);
        }
    }

    public object SourceObject
    {
      get { return m_SourceObject; }
      set { m_SourceObject = value; }
    }

    public string MessageResource
    {
      get { return m_MessageResource; }
      set { m_MessageResource = value; }
    }

    public object[] MessageArgs
    {
        get { return m_MessageArgs; }
        set { m_MessageArgs = value; }
    }

    private string m_MessageResource;
    private object m_SourceObject;
    private object[] m_MessageArgs;
  }

}
