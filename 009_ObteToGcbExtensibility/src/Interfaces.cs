using System;

using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Transforms;

using ObteTo.Gcb.API;

namespace ObteTo.Gcb.Extensibility {
    // Implemented by classes of this part (explicit members in
    // IdeAppManager, IdeBrowserExt, CodeEditorExt, CurveDataChart, GcbManager, GdmPlugin ...):
    // the curve builder's counterparts of ObteTo.Gdm.Extensibility.IAppExt/IHandlerExt, on the Gcb
    // API and its manager.

    /// <summary>
    /// An extension object (handler, form, browser, chart, manager) that reaches the app's Gcb
    /// services.
    /// </summary>
    public interface IAppExt : IApp, IGcbAPI {
        new DialogsManager Dialogs { get; }
        SecurityManager Security { get; }
        TransformManager Transforms { get; }
        GcbManager Manager { get; }
        IManagedActions ManagedAPI { get; }

        /// <summary>
        /// Reports whether the extension has been bound to the app.
        /// </summary>
        Boolean Connected { get; }
    }

    /// <summary>
    /// A handler of the IDE (handler, plug-in or window) that reaches the app's Gcb services and
    /// its settings stores.
    /// </summary>
    public interface IHandlerExt : IHandler, IAppExt, IStoreBase {
    }

    /// <summary>
    /// A curve builder data chart (CurveDataChart) that the charts' settings and the views drive;
    /// bound by server address, by an existing Gcb action set or by the app.
    /// </summary>
    public interface IDataChartExt : ISubscriber, IPersistence, IDataChart, IMsgProcessor {
        void Initialize(ServerUri serverUri);
        void Initialize(GcbActions gcbActions);
        void Initialize(IdeAppExt ideApp);

        Boolean Initialized { get; }
    }
}
