/*
 * Computes an FNV-1a hash over a string's characters; null gives 0 and empty gives 2166136261.
 */
namespace ObteTo.Gcb.ExcelAddIn
{
    internal static class Hash
    {
        // Compute FNV hash.
        public static uint ComputeStringHash(string s)
        {
            uint hash = 0;
            if (s != null)
            {
                hash = 2166136261;
                for (int i = 0; i < s.Length; i++)
                {
                    // XOR before multiply is the FNV-1a order.
                    hash = (s[i] ^ hash) * 16777619;
                }
            }

            return hash;
        }

    }
}
