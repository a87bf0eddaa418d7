/*
 * Holds an options value, help settings and a dialogs object behind overridable properties; both
 * constructors start from the defaults Reset sets.
 */
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gdm.Extensibility
{
    public class IdeAppContext
    {
        // *************** Fields *******************
        private IdeAppOption _Options;
        private CustomHelpSettings _CustomHelp;
        private CommonDialogs _Dialogs;

        // *************** Properties ****************
        public virtual IdeAppOption Options
        {
            get { return _Options; }
            set { _Options = value; }
        }

        public virtual CustomHelpSettings CustomHelp
        {
            get { return _CustomHelp; }
            set { _CustomHelp = value; }
        }

        public virtual CommonDialogs Dialogs
        {
            get { return _Dialogs; }
            set { _Dialogs = value; }
        }

        /// <summary>
        /// Restores defaults: no dialogs object, a new help settings instance instead of null, and
        /// options None.
        /// </summary>
        public virtual void Reset()
        {
            _Dialogs = null;
            _CustomHelp = new CustomHelpSettings();
            _Options = IdeAppOption.None;
        }


        // *************** Constructors *************
        public IdeAppContext()
        {
            Reset();
        }

        /// <summary>
        /// Chains to the parameterless constructor so Reset runs first, then replaces only the
        /// options.
        /// </summary>
        public IdeAppContext(IdeAppOption options)
            : this()
        {
            _Options = options;
        }

    }
}
