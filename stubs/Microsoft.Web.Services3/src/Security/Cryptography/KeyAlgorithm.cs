// Stand-in for Microsoft.Web.Services3.Security.Cryptography (WSE 3.0): key algorithms of tokens.
// Only the members the parts call.
using System.Security.Cryptography;

namespace Microsoft.Web.Services3.Security.Cryptography
{
    public abstract class KeyAlgorithm
    {
    }

    /// <summary>
    /// A symmetric (AES) key, freshly made at random.
    /// </summary>
    public class SymmetricKeyAlgorithm : KeyAlgorithm
    {
        private readonly SymmetricAlgorithm _Algorithm = Aes.Create();

        public byte[] KeyBytes
        {
            get { return _Algorithm.Key; }
        }
    }
}
