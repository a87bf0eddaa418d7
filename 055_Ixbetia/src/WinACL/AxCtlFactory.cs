/*
 * Creates COM objects by CLSID or ProgID, routing each creation through a per-instance wrapper
 * delegate; after a subclass calls SetManifest, creation runs inside
 * WinGlobals.InitializeManifest's callback, and the generic overloads cast the result.
 */
using Ixbetia.WinAGL;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Ixbetia.WinACL {
    [DebuggerStepThrough()]
    public abstract class AxCtlFactory {
        public virtual Boolean IsSxS { get { return false; } }
        public virtual Boolean IsLicensed { get { return false; } }

        public virtual void InitializeLicense() {
            // Default implementation: do nothing.
        }

        public T CreateComObject<T>(Guid guid) {
            return (T)CreateComObject(guid);
        }

        public object CreateComObject(Guid guid) {
            Type type = Type.GetTypeFromCLSID(guid);

            // The CLSID lookup happens outside the wrapper, so only instantiation runs under a
            // manifest; the ProgID overload resolves its type inside it.
            return _Wrapper(() => {
                return Activator.CreateInstance(type);
            });
        }

        public T CreateComObject<T>(string progId) {
            return (T)CreateComObject(progId);
        }

        public object CreateComObject(string progId) {
            return _Wrapper(() => {
                Type type = Type.GetTypeFromProgID(progId);

                return Activator.CreateInstance(type);
            });
        }

        protected void SetManifest(string manifest) {
            // Each call replaces the previous wrapper rather than nesting it, and result stays
            // null if the callback never runs.
            _Wrapper = function => {
                var result = default(object);

                WinGlobals.InitializeManifest(manifest, () => {
                    result = function();
                });

                return result;
            };
        }

        private Func<Func<object>, object> _Wrapper = function => function();
    }
}
