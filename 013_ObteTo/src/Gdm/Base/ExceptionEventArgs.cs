/*
 * Exception subclass used as event data that wraps another exception and sends almost every
 * Exception member to it. The object's own base Exception state is never filled in, so the values
 * come from the wrapped instance. Members hidden with new, such as TargetSite, InnerException,
 * HResult, GetType, Equals and GetHashCode, redirect only when called through an
 * ExceptionEventArgs reference. Through a plain Exception reference they give the wrapper's own
 * empty values. The constructors ensure a wrapped exception is always present.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
  [Guid("D4FA4272-370C-4b6d-A916-58BF6A70C403")]
  [ComDefaultInterface(typeof(_ExceptionEventArgs))]
  [ClassInterface(ClassInterfaceType.None)]
  public class ExceptionEventArgs : Exception, _ExceptionEventArgs
  {
    #region Private Members

    /// <summary>
    /// Never null: each constructor creates an empty Exception when given nothing usable.
    /// </summary>
    private readonly Exception _Exception;

    #endregion

    #region Exception Members

    public new MethodBase TargetSite
    {
      get
      {
        return _Exception.TargetSite;
      }
    }

    public new Exception InnerException
    {
      get
      {
        return _Exception.InnerException;
      }
    }

    public override IDictionary Data
    {
      get
      {
        return _Exception.Data;
      }
    }

    public int Number
    {
      get
      {
        // Error number taken from the wrapped exception through the GetErrorNo extension.
        return _Exception.GetErrorNo();
      }
    }

    public new int HResult
    {
      get
      {
        return _Exception.HResult;
      }
    }

    public override string HelpLink
    {
      get
      {
        return _Exception.HelpLink;
      }
    }

    public override string Message
    {
      get
      {
        return _Exception.Message;
      }
    }

    public override string Source
    {
      get
      {
        return _Exception.Source;
      }
    }

    public override string StackTrace
    {
      get
      {
        return _Exception.StackTrace;
      }
    }

    string _ExceptionEventArgs.FormattedMessage
    {
      get
      {
        // Reachable only through the _ExceptionEventArgs interface. It formats this wrapper, whose
        // overridden Message, Source and StackTrace already point at the wrapped exception.
        return this.GetFormattedMessage();
      }
    }

    #endregion

    #region Public Properties

    public Exception Exception
    {
      get
      {
        return _Exception;
      }
    }

    #endregion

    #region Exception Public Methods

    public override Exception GetBaseException()
    {
      return _Exception.GetBaseException();
    }

    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Writes the wrapped exception's serialization data, so the stored form describes that
      // exception and not the wrapper.
      _Exception.GetObjectData(info, context);
    }

    public new bool Equals(object obj)
    {
      return _Exception.Equals(obj);
    }

    /// <summary>
    /// Through an ExceptionEventArgs reference this reports the wrapped type. Wrapping an
    /// ArgumentException gives typeof(ArgumentException).
    /// </summary>
    public new Type GetType()
    {
      return _Exception.GetType();
    }

    public new int GetHashCode()
    {
      return _Exception.GetHashCode();
    }

    #endregion

    #region Constructors

    public ExceptionEventArgs() : this(new Exception())
    {

    }

    public ExceptionEventArgs(string message)
    {
      _Exception = new Exception(message);
    }

    public ExceptionEventArgs(Exception exception)
    {
      // A null argument produces an empty Exception, so later property reads never meet a null
      // wrapped value.
      _Exception = exception ?? new Exception();
    }

    #endregion
  }
}
