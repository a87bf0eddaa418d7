using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Small helpers the API classes call: document contents compressed to Base64 text and back,
    /// and the server version test Core does not have.
    /// </summary>
    internal static class GdmApiExtensions
    {
        /// <summary>
        /// GZip-compresses the bytes into Base64 text, the form document contents travel in.
        /// </summary>
        public static bool Compress(byte[] input, out string output)
        {
            bool done = CoreGlobals.Compress(input, out byte[] bytes);
            output = done ? Convert.ToBase64String(bytes) : string.Empty;
            return done;
        }

        /// <summary>
        /// Expands Base64 text of GZip-compressed bytes; false when it is not such text.
        /// </summary>
        public static bool Decompress(string input, out byte[] output)
        {
            byte[] bytes;
            try { bytes = Convert.FromBase64String(input ?? string.Empty); }
            catch (FormatException) { output = new byte[0]; return false; }
            return CoreGlobals.Decompress(bytes, out output);
        }

        /// <summary>
        /// Expands Base64 text of GZip-compressed UTF-8 text; false when it is not such text.
        /// </summary>
        public static bool Decompress(this string input, out string output)
        {
            bool done = Decompress(input, out byte[] bytes);
            output = done ? System.Text.Encoding.UTF8.GetString(bytes) : null;
            return done;
        }

        public static bool IsLessThan(this System.Version version, string other) => version != null && version < new System.Version(other);
    }
}
