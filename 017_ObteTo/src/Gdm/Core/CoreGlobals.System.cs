using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ObteTo.Gdm.Core
{
    public static partial class CoreGlobals
    {
        #region Tasks

        /// <summary>
        /// Runs an async job to its end on the calling thread and throws what it throws. On a
        /// thread with a synchronisation context (a form's thread) messages are pumped meanwhile,
        /// so a job that shows a window or comes back to this thread does not lock up.
        /// </summary>
        public static void RunSync(Func<Task> func)
        {
            var task = func();
            Wait(task);
            task.GetAwaiter().GetResult();
        }

        public static T RunSync<T>(Func<Task<T>> func)
        {
            var task = func();
            Wait(task);
            return task.GetAwaiter().GetResult();
        }

        static void Wait(Task task)
        {
            if (SynchronizationContext.Current == null)
            {
                ((IAsyncResult)task).AsyncWaitHandle.WaitOne();
                return;
            }
            while (!task.IsCompleted)
            {
                System.Windows.Forms.Application.DoEvents();
                ((IAsyncResult)task).AsyncWaitHandle.WaitOne(10);
            }
        }

        #endregion

        #region Machine and user

        /// <summary>
        /// The user's log-on name (without the domain).
        /// </summary>
        public static string GetDomainUserId() => Environment.UserName;

        /// <summary>
        /// True when the user logged on to a domain rather than to this machine.
        /// </summary>
        public static bool IsInDomain()
        {
            var domain = Environment.UserDomainName;
            return !string.IsNullOrEmpty(domain) && !string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The host name of this machine.
        /// </summary>
        public static string GetHostId()
        {
            try { return Dns.GetHostName(); }
            catch (SocketException) { return Environment.MachineName; }
        }

        /// <summary>
        /// The first IPv4 address of this machine that is not a loopback one; 127.0.0.1 when there
        /// is none.
        /// </summary>
        public static string GetLocalIP()
        {
            try
            {
                var address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                if (address != null) { return address.ToString(); }
            }
            catch (SocketException) { }
            return IPAddress.Loopback.ToString();
        }

        /// <summary>
        /// True when the file can be written: an existing one is opened for writing, a new one is
        /// created and removed again.
        /// </summary>
        public static bool TestFileCreate(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename)) { return false; }
            try
            {
                if (File.Exists(filename))
                {
                    using (new FileStream(filename, FileMode.Open, FileAccess.Write, FileShare.ReadWrite)) { }
                }
                else
                {
                    using (new FileStream(filename, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose)) { }
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        #endregion

        #region Registry values

        /// <summary>
        /// A registry value (as RegistryKey.GetValue gives it) read as text, number, flag or date;
        /// multi-string values are joined with ";".
        /// </summary>
        public static string GetRegValueAsString(object value) => value is string[] list ? string.Join(";", list) : value is byte[] bytes ? Encoding.Unicode.GetString(bytes).TrimEnd('\0') : Convert.ToString(value, DefaultCulture) ?? string.Empty;
        public static bool GetRegValueAsBoolean(object value) => ParseBoolean(value is string[] || value is byte[] ? GetRegValueAsString(value) : value);
        public static int GetRegValueAsInteger(object value) => ParseInteger(value is string[] || value is byte[] ? GetRegValueAsString(value) : value);
        public static double GetRegValueAsDouble(object value) => ParseDouble(value is string[] || value is byte[] ? GetRegValueAsString(value) : value);
        public static DateTime GetRegValueAsDateTime(object value) => ParseDateTime(value is string[] || value is byte[] ? GetRegValueAsString(value) : value);

        #endregion

        #region Checksums and passwords

        static uint[] _CrcTable;

        /// <summary>
        /// The CRC-32 of the text's UTF-8 bytes.
        /// </summary>
        public static uint ComputeChecksum(string value) => ComputeChecksum(Encoding.UTF8.GetBytes(value ?? string.Empty));

        public static uint ComputeChecksum(byte[] data)
        {
            if (_CrcTable == null)
            {
                var table = new uint[256];
                for (uint i = 0; i < 256; i++)
                {
                    uint c = i;
                    for (int k = 0; k < 8; k++) { c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; }
                    table[i] = c;
                }
                _CrcTable = table;
            }
            uint crc = 0xFFFFFFFFu;
            foreach (var b in data) { crc = _CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8); }
            return crc ^ 0xFFFFFFFFu;
        }

        /// <summary>
        /// A password as it is put into a security token: encrypted as by Encrypt.
        /// </summary>
        public static string EncryptPassword(string password) => Encrypt(password ?? string.Empty);

        #endregion
    }
}
