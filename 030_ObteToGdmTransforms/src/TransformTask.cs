/*
 * Serializable base for transform jobs, holding parameters, a tag and the last exception.
 * Serialization round-trips through BaseGlobals for XML and JSON. The From methods deserialize
 * into a new task and pull its state in through CopyFrom. A derived class that adds state must
 * therefore extend CopyFrom for that state to survive a round trip.
 */
namespace ObteTo.Gdm.Transforms
{
	using System;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Core;

    #region Public Classes
    [Serializable]
    public abstract class TransformTask : IException
    {
        #region Private Members
        private PropertyItems _Parameters;
        private ExceptionEventArgs _Exception;
        private object _Tag;
        #endregion //Private Members

        #region Public Methods
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<TransformTask>(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<TransformTask>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<TransformTask>(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<TransformTask>(json));
        }

        /// <summary>
        /// Copies only the parameters, as a clone; a missing or empty set on the source leaves this
        /// task with none. Tag and Exception are not copied.
        /// </summary>
        public virtual void CopyFrom(TransformTask task)
        {
            _Parameters = task.HasParameters ? task.Parameters.Clone() : null;
        }

        /// <summary>
        /// Calls the target's CopyFrom, so the target's override decides what is taken.
        /// </summary>
        public virtual void CopyTo(TransformTask task)
        {
            task.CopyFrom(this);
        }

        public void ClearException()
        {
            _Exception = null;
        }

        /// <summary>
        /// Tag is left as it is.
        /// </summary>
        public virtual void Reset()
        {
            _Exception = null;
            _Parameters = null;
        }
        #endregion //Public Methods

        #region Public Properties
        public PropertyItems Parameters
        {
            // Created on first read, so Parameters never returns null; HasParameters checks
            // without creating a set.
            get { return _Parameters ?? (_Parameters = new PropertyItems()); }
            set { _Parameters = value; }
        }

        public bool HasParameters { get { return _Parameters != null && _Parameters.Count > 0; } }

        /// <summary>
        /// False unless a derived task overrides it.
        /// </summary>
        public virtual bool IsValid { get { return false; } }

        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Left out of XML serialization.
        /// </summary>
        [XmlIgnore]
        public ExceptionEventArgs Exception
        {
            get { return _Exception; }
            protected set { _Exception = value; }
        }

        System.Exception IException.Exception
        {
            get { return Exception; }
            // Null clears the exception. An ExceptionEventArgs is stored as is, and any other
            // exception is wrapped in a new ExceptionEventArgs.
            set { Exception = value == null || value is ExceptionEventArgs ? (ExceptionEventArgs)value : new ExceptionEventArgs(value); }
        }

        public bool HasException { get { return _Exception != null; } }
        #endregion //Public Properties

        #region Constructors
        protected TransformTask()
        {
        }
        #endregion //Constructors
    }
    #endregion //Public Classes
}
