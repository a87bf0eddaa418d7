/*
 * Abstract calendar window base that holds one CalendarView; derived classes implement showing,
 * hiding and closing and the matching state flags.
 */
using ObteTo.Gdm.Dialogs;


namespace ObteTo.Gdm.Extensibility
{
    public abstract class IdeCalView
    {
        private CalendarView _Viewer;
        private bool _Initialized;

        public abstract void ShowCalendar(object context);

        #region IShowState

        public abstract bool Shown { get; }
        public abstract bool Hidden { get; }
        public abstract bool Closed { get; }

        #endregion


        #region IShowable

        public abstract void Close();

        public abstract void Hide();

        public abstract void Show();

        #endregion


        #region Protected Properties

        public bool Initialized
        {
            get { return _Initialized; }
        }

        protected internal CalendarView Viewer
        {
            get { return _Viewer; }
        }
        #endregion


        #region Protected Methods

        protected internal void Initialize(CalendarView viewer)
        {
            // A viewer is attached only once: a null argument or an already attached viewer leaves
            // the state unchanged, so a null from the constructor keeps Initialized false until a
            // later call supplies a viewer. Uninitialize clears both fields so a new viewer can be
            // attached.
            if (_Viewer != null || viewer == null)
                return;

            _Viewer = viewer;
            _Initialized = true;
        }

        protected internal void Uninitialize()
        {
            _Viewer = null;
            _Initialized = false;
        }

        #endregion


        #region Constructors

        protected IdeCalView(CalendarView viewer)
        {
            Initialize(viewer);
        }
        #endregion
    }
}
