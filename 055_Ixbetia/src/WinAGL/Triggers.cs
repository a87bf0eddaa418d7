/*
 * Keeps a list of Trigger objects that mirrors the triggers of one ITask. The constructor loads
 * the list from the task. Each Add asks the task to create a native trigger and binds a Trigger to
 * it. RemoveAt deletes by list position. Failures in these calls are caught and stored in the
 * Scheduler's Exception property, and the calls return null or nothing instead of throwing.
 * Dispose unbinds every trigger and drops the task reference.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Ixbetia.WinAPI;

namespace Ixbetia.WinAGL 
{
	[DebuggerStepThrough]
	public class Triggers : IDisposable, ICollection
	{
		#region Iteration

		/// <summary>
		/// Copies clones, not the stored objects, starting at index. For example, 3 triggers fit
		/// into a 5-slot array at index 2, since 3 &lt;= 5 - 2.
		/// </summary>
		public void CopyTo(Array list, int index)
		{
			if (_TriggerList.Count <= list.Length - index) 
			{
				for(int i = 0; i < _TriggerList.Count; i++)
					list.SetValue(_TriggerList[i].Clone(), index + i); 
			}
			else throw new System.ArgumentException("Array has insufficient space to copy the collection.");
	   }
    

		public int Count
		{
			get { return _TriggerList.Count; }
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return null; }
		}
        
		public IEnumerator GetEnumerator() 
		{ 
			return new Enumerator(this); 
		}

		/// <summary>
		/// Yields the stored Trigger objects themselves and reads the live list on every call, so
		/// it sees any change made during iteration.
		/// </summary>
		class Enumerator : IEnumerator 
		{
			readonly Triggers _Triggers;
			int _Index;

			public object Current
			{
				get { return _Triggers.TriggerList[_Index]; }
			}

			public bool MoveNext()
			{
				_Index++;
				return (_Index < _Triggers.TriggerList.Count);
			}

			/// <summary>
			/// Setting the index to -1 means the first MoveNext lands on item 0.
			/// </summary>
			public void Reset() 
			{ 
				_Index = -1; 
			}

			internal Enumerator(Triggers triggers)
			{
				_Triggers=triggers;

				Reset();
			}
		}//End of class Enumerator

		#endregion

		readonly Scheduler _Scheduler;
		ITask _ITask;
		System.Collections.Generic.List<Trigger> _TriggerList;

		/// <summary>
		/// The Trigger starts unbound and is bound to the newly created native trigger before it is
		/// added to the list. It returns null if creation fails.
		/// </summary>
		public Trigger Add()
		{
			try 
			{
				ITaskTrigger  iTaskTrigger = null;
        
				Trigger trigger = new Trigger();
        
				ushort  index;
				_ITask.CreateTrigger(out index, ref iTaskTrigger);

				trigger.Bind(iTaskTrigger);
				_TriggerList.Add(trigger);
				return trigger;
			}
			catch(Exception exception) 
			{ 
				this._Scheduler.Exception = exception; 
			}
			return null;
		}

		/// <summary>
		/// Only an unbound trigger is attached. Passing one that is already bound returns null and
		/// changes nothing.
		/// </summary>
		public Trigger Add(Trigger trigger)
		{
			try 
			{
				if (!trigger.Bound)
				{
					ITaskTrigger  iTaskTrigger = null;
        
					ushort  index;
					_ITask.CreateTrigger(out index, ref iTaskTrigger);

					trigger.Bind(iTaskTrigger);
					_TriggerList.Add(trigger);
					return trigger;
				}
			}
			catch(Exception exception) 
			{ 
				this._Scheduler.Exception = exception; 
			}
			return null;
		}

		public Trigger Add(System.DateTime runAt)
		{
			return Add(new Trigger(runAt));
		}

		public Trigger Add(short hour, short minutes)
		{
			// A daily trigger that fires every 1 day. The overloads below also default to all
			// months when no months are given.
			return Add(new Trigger(hour, minutes, 1));
		}

		public Trigger Add(short hour, short minutes, short daysInterval)
		{
			return Add(new Trigger(hour, minutes, daysInterval));
		}

		public Trigger Add(short hour, short minutes, DaysOfWeek daysOfWeek)
		{
			return Add(new Trigger(hour, minutes, daysOfWeek, 1));
		}

		public Trigger Add(short hour, short minutes, DaysOfWeek daysOfWeek, short weeksInterval)
		{
			return Add(new Trigger(hour, minutes, daysOfWeek, weeksInterval));
		}

		public Trigger Add(short hour, short minutes, DaysOfWeek daysOfWeek, WeekOfMonth weeks)
		{
			return Add(new Trigger(hour, minutes, daysOfWeek, weeks, MonthsOfYear.AllMonths));
		}

		public Trigger Add(short hour, short minutes, DaysOfWeek daysOfWeek, WeekOfMonth weeks, MonthsOfYear months)
		{
			return Add(new Trigger(hour, minutes, daysOfWeek, weeks, months));
		}

		public Trigger Add(short hour, short minutes, int[] daysOfMonth)
		{
			return Add(new Trigger(hour, minutes, daysOfMonth, MonthsOfYear.AllMonths));
		}

		public Trigger Add(short hour, short minutes, int[] daysOfMonth, MonthsOfYear months)
		{
			return Add(new Trigger(hour, minutes, daysOfMonth, months));
		}

		/// <summary>
		/// Always removes position 0, because each removal shifts the remaining triggers down.
		/// </summary>
		public void RemoveAll() 
		{
			while(Count != 0)
				RemoveAt(0);
		}

		public bool Contains(Trigger value)
		{
			return _TriggerList.Contains(value);
		}

		public int IndexOf(Trigger value )
		{
			return _TriggerList.IndexOf(value);
		}

		public Trigger this [int index]
		{
			get
			{	
				return _TriggerList[index]; 
			}
		}

		public void Remove(Trigger value)
		{
			// If the trigger is absent, IndexOf gives -1, which RemoveAt's range check turns into
			// a no-op.
			RemoveAt(IndexOf(value));
		}

		/// <summary>
		/// Passes the list position to the task as the native trigger index, so list order must
		/// match the task's trigger order.
		/// </summary>
		public void RemoveAt(int index)
		{
			try 
			{
				if (index >= 0 && index < Count)
				{
					_TriggerList[index].Unbind();
					_TriggerList.RemoveAt(index);
					_ITask.DeleteTrigger(Convert.ToUInt16(index));
				}
			}
			catch(Exception exception) 
			{ 
				this._Scheduler.Exception = exception; 
			}
		}

		#region Internal

		protected internal System.Collections.Generic.List<Trigger> TriggerList
		{
			get { return _TriggerList; }	
		}

		#endregion

		#region Construct/Dispose/Initialize

		[CLSCompliant(false)]
		protected internal Triggers(Scheduler scheduler, ITask iTask)
		{
			_Scheduler = scheduler;
			_ITask = iTask;

			Initialize();
		}

		/// <summary>
		/// Sizes the list from the task's trigger count and wraps each trigger the task returns.
		/// Null results are skipped.
		/// </summary>
		void Initialize()
		{
			try
			{
				//Build Triggers

				ushort triggerCount;
				_ITask.GetTriggerCount(out triggerCount);
				_TriggerList = new System.Collections.Generic.List<Trigger>(triggerCount);
				for(int i = 0; i < triggerCount; i++)
				{
					ITaskTrigger iTaskTrigger = null;
					_ITask.GetTrigger(Convert.ToUInt16(i), ref iTaskTrigger);
					if (iTaskTrigger!=null)
						_TriggerList.Add(new Trigger(iTaskTrigger));
				}
			}
			catch(Exception exception) 
			{ 
				this._Scheduler.Exception = exception; 
			}
		}
        
		/// <summary>
		/// After this the list is null, so Count, Add and the indexer can no longer be used.
		/// </summary>
		public void Dispose()
		{
			try
			{
				foreach(Trigger trigger in _TriggerList)
					trigger.Unbind();
			}
			catch(Exception exception) 
			{ 
				if (_Scheduler!=null)
					this._Scheduler.Exception = exception; 
			}
			_TriggerList = null;
			_ITask = null;
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
