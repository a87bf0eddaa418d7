/*
 * A single process-wide wrapper delegate runs every creation, directly by default or inside
 * WinGlobals.InitializeManifest's callback once UseManifestForCreation has been called.
 */
using Ixbetia.WinAGL;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Ixbetia.WinACL {
    [DebuggerStepThrough()]
    public static class COMFactory {
        public static T CreateComObject<T>() where T : new() {
            return (T)_Wrapper(() => new T());
        }

        public static T CreateComObject<T>(Guid guid) {
            return (T)CreateComObject(guid);
        }

        public static object CreateComObject(Guid guid) {
            Type type = Type.GetTypeFromCLSID(guid);

            return _Wrapper(() => Activator.CreateInstance(type));
        }

        public static void UseManifestForCreation(string manifest) {
            // Overwrites the shared wrapper, so the manifest applies to all later creations from
            // any caller until it is replaced again.
            _Wrapper = function => {
                var result = default(object);

                WinGlobals.InitializeManifest(manifest, () => {
                    result = function();
                });

                return result;
            };
        }

        private static Func<Func<object>, object> _Wrapper = function => function();
    }
}
