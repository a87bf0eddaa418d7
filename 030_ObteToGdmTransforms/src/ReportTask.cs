/*
 * Describes one report job: the input data, an optional handler, the output format and language,
 * and the result or exception of the last run. Transform resolves a handler, either explicit or
 * looked up by the data's runtime type, then clears the earlier outcome and stores the new one.
 * IsValid tells callers whether a run can work at all. Copy and clone helpers share the settings
 * and data but not the result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Transforms
{
  public class ReportTask: TransformTask
  {
    /// <summary>
    /// May be null; GetHandler then looks one up by the data's type.
    /// </summary>
    private ReportHandler _Handler;
    private ReportFormat _Format = ReportFormat.Html;
    private ReportLanguage _Language = ReportLanguage.English;
    private object _Result;
    private object _Data;

    public ReportTask()
    {
    }

    public ReportTask(object data)
      : this(data, null, ReportFormat.Html, ReportLanguage.English)
    {
    }

    public ReportTask(object data, ReportFormat format)
      : this(data, null, format, ReportLanguage.English)
    {
    }

    public ReportTask(object data, ReportFormat format, ReportLanguage language)
      : this(data, null, format, language)
    {
    }

    public ReportTask(object data, ReportHandler handler)
      : this(data, handler, ReportFormat.Html, ReportLanguage.English)
    {
    }

    public ReportTask(object data, ReportHandler handler, ReportFormat format)
      : this(data, handler, format, ReportLanguage.English)
    {
    }

    public ReportTask(object data, ReportHandler handler, ReportFormat format, ReportLanguage language)
    {
      this._Data = data;
      this._Handler = handler;
      this._Format = format;
      this._Language = language;
    }

    /// <summary>
    /// The copy refers to the same data object and starts with no result.
    /// </summary>
    public ReportTask Clone()
    {
      var ret = new ReportTask();

      CopyTo(ret);

      return ret;
    }

    /// <summary>
    /// Copies the explicit handler only, so a task that relied on type lookup still does after
    /// copying.
    /// </summary>
    public virtual void CopyFrom(ReportTask task)
    {
      base.CopyFrom(task);

      this._Handler = task.Handler;
      this._Format = task.Format;
      this._Language = task.Language;

      this._Data = task.Data;
    }

    public virtual void CopyTo(ReportTask task)
    {
      task.CopyFrom(this);
    }

    protected internal virtual ReportHandler Handler
    {
      get { return _Handler; }
    } // Handler


    protected internal bool HasHandler
    {
      get { return (GetHandler() != null); }
    } // HasHandler

    protected internal virtual ReportHandler GetHandler()
    {
      return (Handler ?? ReportHandler.GetHandler(Type));
    } // GetHandler

    public virtual object Result
    {
      get { return _Result; }
      set { _Result = value; }
    } // Result

    public bool HasResult
    {
      get { return (_Result != null); }
    } // HasResult

    /// <summary>
    /// Clears the previous outcome first. Without a handler it returns false with no exception
    /// recorded. When the handler returns false, its exception is stored; a thrown exception is
    /// wrapped in ExceptionEventArgs and stored, so callers can show either.
    /// </summary>
    public virtual bool Transform()
    {
      ClearResult();

      var hdl = GetHandler();

      if (hdl == null)
        return false;

      try
      {
        if (hdl.Transform(this))
          return true;

        if (hdl.HasException)
          Exception = hdl.Exception;
      }
      catch (Exception exp)
      {
        Exception = new ExceptionEventArgs(exp);
      }

      return false;
    } // Transform

    /// <summary>
    /// Runs another task and takes over its result or exception, without using this task's own
    /// handler.
    /// </summary>
    public bool Transform(ReportTask task)
    {
      ClearResult();

      try
      {
        if (task.Transform())
        {
          Result = task.Result;

          return true;
        }

        Exception = task.Exception;
      }
      catch (Exception exp)
      {
        Exception = new ExceptionEventArgs(exp);
      }

      return false;
    } // Transform


    public virtual Type Type
    {
      get { return _Data?.GetType(); }
    } // Type

    /// <summary>
    /// Returns default when the data is not a T, e.g. data 5 with T string gives null.
    /// </summary>
    public virtual T GetData<T>()
    {
      return (_Data is T ? (T)_Data : default(T));
    } // GetData

    /// <summary>
    /// Tries the data as a sequence of T, then as one T, then filters any other sequence. E.g. a
    /// List&lt;object&gt; holding "a", 1, "b" with T string yields "a" and "b"; null data yields
    /// nothing.
    /// </summary>
    public virtual IEnumerable<T> GetDataAsEnumerable<T>()
    {
      if (_Data is IEnumerable<T>)
        return (_Data as IEnumerable<T>);

      if (_Data is T)
        return new T[] { (T)_Data };

      // else..

      return GetDataAsEnumerable<T>(_Data);
    } // GetDataAsEnumerable

    /// <summary>
    /// Lazy: nothing is checked until enumeration, and items that are not T are skipped.
    /// </summary>
    private static IEnumerable<T> GetDataAsEnumerable<T>(object data)
    {
      if (!(data is IEnumerable))
        yield break;

      foreach (var obj in (IEnumerable)data)
      {
        if (obj is T)
          yield return (T)obj;
      }
    } // GetDataAsEnumerable

    public bool HasData
    {
      get { return (_Data != null); }
    } // HasData

    public virtual object Data
    {
      get { return _Data; }
      set { _Data = value; }
    } // Data

    public ReportLanguage Language
    {
      get { return _Language; }
      set { _Language = value; }
    } // Language

    public ReportFormat Format
    {
      get { return _Format; }
      set { _Format = value; }
    } // Format


    /// <summary>
    /// Needs data and a resolvable handler; the report form skips the run otherwise.
    /// </summary>
    public override bool IsValid
    {
      get { return (HasData && HasHandler); }
    } // IsValid

    public virtual void CopyResult(ReportTask task)
    {
      Result = task.Result;

      Exception = task.Exception;
    } // CopyResult

    public virtual void ClearResult()
    {
      _Result = null;

      ClearException();
    } // ClearResult

    /// <summary>
    /// Unlike ClearResult, this also drops the data.
    /// </summary>
    public override void Reset()
    {
      _Data = null;

      ClearResult();

      base.Reset();
    } // Reset
  } // ReportTask
} // ObteTo.Gdm.Transforms
