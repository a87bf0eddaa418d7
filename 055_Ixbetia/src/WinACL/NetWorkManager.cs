/*
 * Tracks whether a usable network connection exists and raises AvailabilityChanged when that state
 * flips. Handlers are added and removed under a lock. The class hooks the system NetworkChange
 * events only while at least one handler is attached. Every address or availability change
 * recomputes availability and compares it with the cached status set by the static constructor;
 * handlers are notified only when the two differ. The class also offers a URL connection check and
 * DNS lookup helpers, and NetworkStatusArgs carries the new status plus any exception from the
 * check.
 */
using System;
using System.Net;
using System.Linq;
using Ixbetia.WinAPI;
using System.Net.Sockets;
using System.Net.NetworkInformation;

namespace Ixbetia.WinACL
{
    // см. https://www.codeproject.com/Articles/38854/C-Internet-Connection-Detector-Class
    public delegate void NetworkStatusHandler(object sender, NetworkStatusArgs e);

    [System.Diagnostics.DebuggerStepThrough()]
    public sealed class NetworkStatusMonitor
    {
        // events
        public static event NetworkStatusHandler AvailabilityChanged
        {
            // Synchronized on a static accessor locks on the type, so add and remove cannot
            // interleave while the handler list and the system subscriptions are updated together.
            [System.Runtime.CompilerServices.MethodImpl(
              System.Runtime.CompilerServices.MethodImplOptions.Synchronized
             )]
            add
            {
                // The system events are hooked only when the first handler arrives, so they are
                // never subscribed twice.
                if(_Handler == null) 
                {
                    NetworkChange.NetworkAvailabilityChanged += OnNetworkAvailabilityChanged;
                    NetworkChange.NetworkAddressChanged += OnNetworkAddressChanged;
                } // first handler
                _Handler = (NetworkStatusHandler)Delegate
                          .Combine(_Handler, value);
            } // add
            [System.Runtime.CompilerServices.MethodImpl(
                       System.Runtime.CompilerServices.MethodImplOptions.Synchronized
                       )]
            remove
            {
                _Handler = (NetworkStatusHandler)Delegate
                          .Remove(_Handler, value);
                // The system events are unhooked only once the last handler has been removed.
                if(_Handler != null) return;
                NetworkChange.NetworkAddressChanged -= OnNetworkAddressChanged;
                NetworkChange.NetworkAvailabilityChanged -= OnNetworkAvailabilityChanged;
            } // remove
        } // event
        static NetworkStatusHandler _Handler;

        /// <summary>
        /// Cached result of the previous check; fresh checks are compared against it so that an
        /// unchanged state raises no event.
        /// </summary>
        static bool _Status;
        public static bool IsAvailable => _Status;

        static NetworkStatusMonitor()
        {
            _Status = IsNetworkAvailable();
        }

        public static bool IsNetworkAvailable()
        {
            Exception error;
            return IsNetworkAvailable(out error);
        }

        // см. https://www.codeproject.com/articles/38854/c-internet-connection-detector-class
        internal static bool IsNetworkAvailable(out Exception exception)
        {
            exception = null;
            // Available means the system reports a network and at least one interface that is up,
            // and neither tunnel nor loopback, has both sent and received IPv4 bytes. Any
            // exception from these queries is handed back through the out parameter, and the
            // result is then false.
            try
            {
                // есть хотя бы 1 сетевой интерфейс,
                // соединение активно,
                // через него реально что-то передаётся
                return NetworkInterface.GetIsNetworkAvailable()
                    && NetworkInterface.GetAllNetworkInterfaces()
                                       .Where(p => p.OperationalStatus == OperationalStatus.Up
                                                && p.NetworkInterfaceType != NetworkInterfaceType.Tunnel
                                                && p.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                                       .Select(ni => ni.GetIPv4Statistics())
                                       .Any(statistics => statistics.BytesReceived > 0
                                                       && statistics.BytesSent > 0);
            }
            catch(Exception e) 
            {
                exception = e;
            }
            return false;
        }

        static void OnNetworkAddressChanged(object sender, EventArgs e)
        {
            RaiseAvailabilityChanged(sender);
        }

        static void OnNetworkAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
        {
            RaiseAvailabilityChanged(sender);
        }

        static void RaiseAvailabilityChanged(object sender)
        {
            // Both system events route here, and the error from the check travels with the event
            // args.
            bool status = IsNetworkAvailable(out Exception error);
            if (status == _Status) return;
            _Status = status;
            RaiseAvailabilityChanged(sender, 
                    new NetworkStatusArgs(_Status, error));
        }

        /// <summary>
        /// Invokes handlers directly with the given args, without comparing or updating the cached
        /// status.
        /// </summary>
        internal static void RaiseAvailabilityChanged(object sender, NetworkStatusArgs e)
        {
            // The null check and the call share a single read of the field.
            _Handler?.Invoke(sender, e);
        }

        // API
        public static bool CheckInternetConnection(string url)
        {
            const int FLAG_ICC_FORCE_CONNECTION = 0x1;
            const int flags = FLAG_ICC_FORCE_CONNECTION;
            // A null, empty or whitespace URL returns false without calling the native check;
            // otherwise the force-connection flag is passed.
            return !string.IsNullOrWhiteSpace(url)
                 && WinDeclarations.InternetCheckConnection(url, flags, 0x0);
        }

        /// <summary>
        /// Returns an IP address of the given host.
        /// </summary>
        /// <param name="host">The host or IP address to resolve.</param>
        /// <returns>IPv4 address by default, or the first IP otherwise</returns>
        public static IPAddress GetIPAddress(string host)
        {
            return GetIPAddress(host, AddressFamily.Unspecified);
        }

        /// <summary>
        /// Returns an IP address of the given host.
        /// </summary>
        /// <param name="host">The host or IP address to resolve.</param>
        /// <param name="family">AddressFamily to prefer (can be <see cref="AddressFamily.Unspecified"/>.</param>
        /// <returns>The preferred AddressFamily address, or IPv4 address or the first IP otherwise</returns>
        public static IPAddress GetIPAddress(string host, AddressFamily family)
        {
            // An IP address string is parsed without a DNS lookup; a host name is resolved through
            // DNS.
            IPAddress[] hostAddresses = Dns.GetHostAddresses(host);

            IPAddress firstFamilyAdress = hostAddresses
                .FirstOrDefault(p => p.AddressFamily == family);

            // When no address has the requested family, as with Unspecified, the fallback is the
            // first IPv4 address, otherwise the first address of any family; an empty lookup
            // result makes the indexing throw.
            if (firstFamilyAdress == null) 
            {
                // return the first ipv4 or not.
                firstFamilyAdress = hostAddresses
                                .FirstOrDefault(p => p.AddressFamily == AddressFamily.InterNetwork)
                                  ?? hostAddresses[0];
            }
            return firstFamilyAdress;
        }
    } // class

    /// <summary>
    /// Payload for AvailabilityChanged, holding the new availability and any exception caught
    /// during the check; HasException is true only when that exception is not null.
    /// </summary>
    public class NetworkStatusArgs : EventArgs 
    {
        readonly bool       _Status;
        readonly Exception _Exception;

        public bool         Status => _Status;
        public Exception Exception => _Exception;
        public bool      HasException => _Exception != null;

        public NetworkStatusArgs(bool status)
            :this(status, null) 
        { }

        public NetworkStatusArgs(bool status, Exception exception)
        {
            _Status = status;
            _Exception = exception;
        }
    } // class
} // namespace
