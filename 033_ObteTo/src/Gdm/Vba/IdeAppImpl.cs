using System;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// The scripting host's application object. VbaApp gets one per thread and forwards to it; it
    /// makes the base class's Initialize, Connect, Disconnect and Dispose callable, and holds the
    /// script-facing objects, each built on first use and kept for the life of the app.
    /// </summary>
    internal class IdeAppImpl : IdeAppExt
    {
        #region Fields

        private VbaTools _VbaTools;
        private VbaData _VbaData;
        private VbaTypes _VbaTypes;
        private VbaDialogs _VbaDialogs;
        private VbaGlobals _VbaGlobals;
        private VbaConstants _VbaConstants;
        private VbaInstances _VbaInstances;
        private VbaRegistry _VbaRegistry;
        private VbaFileIO _VbaFileIO;
        private VbaConvertor _VbaConvertor;
        private VbaFtpClient _VbaFtpClient;
        private VbaZipClient _VbaZipClient;
        private VbaMailMessage _VbaMailMessage;
        private VbaLogger _VbaLogger;

        #endregion

        #region Script Objects

        public VbaTools VbaTools => _VbaTools ??= new VbaTools(this);
        public VbaData VbaData => _VbaData ??= new VbaData(this);
        public VbaTypes VbaTypes => _VbaTypes ??= new VbaTypes(this);
        public VbaDialogs VbaDialogs => _VbaDialogs ??= new VbaDialogs(this);
        public VbaGlobals VbaGlobals => _VbaGlobals ??= new VbaGlobals();
        public VbaConstants VbaConstants => _VbaConstants ??= new VbaConstants();
        public VbaInstances VbaInstances => _VbaInstances ??= new VbaInstances();
        public VbaRegistry VbaRegistry => _VbaRegistry ??= new VbaRegistry();
        public VbaFileIO VbaFileIO => _VbaFileIO ??= new VbaFileIO();
        public VbaConvertor VbaConvertor => _VbaConvertor ??= new VbaConvertor();
        public VbaFtpClient VbaFtpClient => _VbaFtpClient ??= new VbaFtpClient();
        public VbaZipClient VbaZipClient => _VbaZipClient ??= new VbaZipClient();
        public VbaMailMessage VbaMailMessage => _VbaMailMessage ??= new VbaMailMessage();
        /// <summary>
        /// The scripts' own log ("Vba", in the Vba error-log folder).
        /// </summary>
        public VbaLogger VbaLogger => _VbaLogger ??= new VbaLogger(null);

        #endregion

        #region Connect/Disconnect

        public new void Connect(ServerUri uri)
        {
            base.Connect(uri);
        }

        public new void Disconnect()
        {
            base.Disconnect();
        }

        #endregion

        #region Initialize/Dispose

        public new void Initialize()
        {
            base.Initialize();
        }

        public new void Dispose()
        {
            base.Dispose();
        }

        #endregion

        public IdeAppImpl() : base(IdeAppOption.None)
        {
        }
    }
}
