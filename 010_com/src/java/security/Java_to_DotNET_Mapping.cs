/*
 * Declares .NET classes in the java.security namespace with Java-style names for permissions,
 * identities, digests, signatures, key pairs, key stores, random numbers and providers. Most
 * bodies are empty or return a fixed value: every getInstance factory returns null, most getters
 * return null, 1 or a fixed Boolean, and update, init, set and add calls keep no state. Behaviour
 * beyond a fixed value lives in Identity.equals, MessageDigest.isEqual and the permission path,
 * where Permission.checkGuard calls AccessController.checkPermission, which throws on each call.
 * Code that calls an instance method on a getInstance result therefore throws
 * NullReferenceException.
 */
using System;
using java.security;
using java.math;
using java.io;
using String = java.lang.String;
using Object = java.lang.Object;

namespace java.security
{
    /// <summary>
    /// add discards its argument, elements returns null, and implies returns false for any
    /// permission, null included.
    /// </summary>
    public class UnresolvedPermissionCollection : PermissionCollection, java.io.Serializable
    {
        public void add(Permission permission)
        {
        }
        public java.util.Enumeration elements()
        {
            return null;
        }
        public bool implies(Permission permission)
        {
            return false;
        }
    }
    /// <summary>
    /// Abstract base of IdentityScope and Signer; no constructor keeps name or scope, so getName
    /// returns null even for an identity built with a name.
    /// </summary>
    public abstract class Identity : Principal, java.io.Serializable
    {
        public Identity()
        {
        }
        public Identity(String name, IdentityScope scope)
        {
        }
        public Identity(String name)
        {
        }
        /// <summary>
        /// True only for this same object, false for null and any other. hashCode returns 1 for every
        /// instance, which keeps the pair consistent. These lowercase names do not override
        /// System.Object.Equals or GetHashCode, so .NET collections never call them.
        /// </summary>
        public bool equals(Object obj)
        {
            // ReferenceEquals compares references only, so any == operator declared on a subclass
            // cannot change the outcome.
            return ReferenceEquals(obj, this);
        }
        /// <summary>
        /// Returns null for detailed true and false alike, as does the parameterless overload.
        /// </summary>
        public String toString(bool detailed)
        {
            return null;
        }
        public String toString()
        {
            return null;
        }
        public int hashCode()
        {
            return 1;
        }
        public String getName()
        {
            return null;
        }
        /// <summary>
        /// Returns null even after setPublicKey, which keeps nothing; getInfo and setInfo pair the
        /// same way.
        /// </summary>
        public PublicKey getPublicKey()
        {
            return null;
        }
        public String getInfo()
        {
            return null;
        }
        public void setInfo(String info)
        {
        }
        public void setPublicKey(PublicKey key)
        {
        }
    }
    /// <summary>
    /// Neither the stream nor the digest given to the constructor is kept, so getMessageDigest
    /// returns null even after setMessageDigest.
    /// </summary>
    public class DigestInputStream : FilterInputStream
    {
        public DigestInputStream(InputStream stream, MessageDigest digest)
        {
        }
        public String toString()
        {
            return null;
        }
        /// <summary>
        /// No stream is kept, so there is nothing to read: returns -1, end of stream.
        /// </summary>
        public int read()
        {
            return -1;
        }
        /// <summary>
        /// Writes nothing into buffer and reports end of stream (-1) whatever offset and length are.
        /// </summary>
        public int read(byte[] buffer, int offset, int length)
        {
            // With this, a loop such as while (read(buf, 0, buf.Length) != -1) ends before its
            // first pass.
            return -1;
        }
        public MessageDigest getMessageDigest()
        {
            return null;
        }
        /// <summary>
        /// Has no effect for true or false, as no digest is held to switch on or off.
        /// </summary>
        public void on(bool enabled)
        {
        }
        public void setMessageDigest(MessageDigest digest)
        {
        }
    }
    /// <summary>
    /// Abstract; getSystemScope returns null, so no shared scope instance exists, and getIdentity
    /// returns null for any principal.
    /// </summary>
    public abstract class IdentityScope : Identity
    {
        public String toString()
        {
            return null;
        }
        public static IdentityScope getSystemScope()
        {
            return null;
        }
        public Identity getIdentity(Principal principal)
        {
            return null;
        }
    }
    /// <summary>
    /// Abstract with only a public parameterless constructor; KeyPairGenerator derives from it.
    /// </summary>
    public abstract class KeyPairGeneratorSpi
    {
        public KeyPairGeneratorSpi()
        {
        }
    }
    /// <summary>
    /// Has no members.
    /// </summary>
    public class ProtectionDomain
    {

    }
    public class CodeSource : java.io.Serializable
    {
        public bool equals(Object obj)
        {
            return true;
        }
        public String toString()
        {
            return null;
        }
        public int hashCode()
        {
            return 1;
        }
        public bool implies(CodeSource codeSource)
        {
            return true;
        }
        /// <summary>
        /// Returns null rather than an empty array, so test for null before reading Length.
        /// </summary>
        public CodeSigner[] getCodeSigners()
        {
            return null;
        }
    }
    /// <summary>
    /// hasMoreElements reports the end at once while nextElement yields null, so the enumeration
    /// is empty.
    /// </summary>
    public class PermissionsEnumerator : java.util.Enumeration
    {
        public bool hasMoreElements()
        {
            return false;
        }
        public Permission nextElement()
        {
            return null;
        }
    }
    /// <summary>
    /// Derives from java.util.Properties but answers every lookup with null: get and getProperty
    /// for any key, and keys, keySet, elements and values return null, not empty collections.
    /// </summary>
    public abstract class Provider : java.util.Properties
    {
        public Object get(Object key)
        {
            return null;
        }
        public String getProperty(String key)
        {
            return null;
        }
        public String toString()
        {
            return null;
        }
        public java.util.Collection values()
        {
            return null;
        }
        public String getName()
        {
            return null;
        }
        public java.util.Enumeration elements()
        {
            return null;
        }
        public java.util.Set keySet()
        {
            return null;
        }
        public java.util.Enumeration keys()
        {
            return null;
        }
        public String getInfo()
        {
            return null;
        }
        /// <summary>
        /// Returns 1 for every provider; getName and getInfo return null.
        /// </summary>
        public double getVersion()
        {
            return 1d;
        }
    }
    public abstract class MessageDigestSpi
    {
        public MessageDigestSpi()
        {
        }
        /// <summary>
        /// Returns null rather than a copy; SignatureSpi.clone, MessageDigest.clone and
        /// Signature.clone do the same.
        /// </summary>
        public Object clone()
        {
            return null;
        }
    }
    public abstract class AlgorithmParameterGeneratorSpi
    {
        public AlgorithmParameterGeneratorSpi()
        {
        }
    }
    /// <summary>
    /// Nothing is stored, and implies returns false for any permission.
    /// </summary>
    public class PermissionsHash : PermissionCollection, java.io.Serializable
    {
        public void add(Permission permission)
        {
        }
        public java.util.Enumeration elements()
        {
            // Returns null, not an empty enumeration, so callers get nothing to iterate.
            return null;
        }
        public bool implies(Permission permission)
        {
            return false;
        }
    }
    /// <summary>
    /// Abstract; all three getInstance overloads return null whatever algorithm or provider is
    /// named, so initialize and generateKeyPair run only on an instance of a subclass.
    /// </summary>
    public abstract class KeyPairGenerator : KeyPairGeneratorSpi
    {
        public static KeyPairGenerator getInstance(String algorithm)
        {
            return null;
        }
        public static KeyPairGenerator getInstance(String algorithm, String provider)
        {
            return null;
        }
        public static KeyPairGenerator getInstance(String algorithm, Provider provider)
        {
            return null;
        }
        /// <summary>
        /// keySize is not checked: zero, negative or huge sizes return without error, and random
        /// may be null.
        /// </summary>
        public void initialize(int keySize, SecureRandom random)
        {
        }
        public void initialize(int keySize)
        {
        }
        public String getAlgorithm()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
        /// <summary>
        /// Returns null, as does genKeyPair, whatever initialize call came before.
        /// </summary>
        public KeyPair generateKeyPair()
        {
            return null;
        }
        public KeyPair genKeyPair()
        {
            return null;
        }
    }
    /// <summary>
    /// getInstance returns null, init keeps no encoded bytes, and getEncoded returns null for any
    /// format, before or after init.
    /// </summary>
    public class AlgorithmParameters
    {
        public String toString()
        {
            return null;
        }
        public static AlgorithmParameters getInstance(String algorithm, String provider)
        {
            return null;
        }
        public static AlgorithmParameters getInstance(String algorithm, Provider provider)
        {
            return null;
        }
        public static AlgorithmParameters getInstance(String algorithm)
        {
            return null;
        }
        public void init(byte[] encoded, String format)
        {
        }
        public void init(byte[] encoded)
        {
        }
        public byte[] getEncoded(String format)
        {
            return null;
        }
        public byte[] getEncoded()
        {
            return null;
        }
        public String getAlgorithm()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
    }
    /// <summary>
    /// The constructor keeps neither obj nor guard, so getObject returns null and calls no guard.
    /// </summary>
    public class GuardedObject : java.io.Serializable
    {
        public GuardedObject(Object obj, Guard guard)
        {
        }
        public Object getObject()
        {
            return null;
        }
    }
    /// <summary>
    /// Keeps nothing that add receives; elements returns null and implies answers false for every
    /// permission.
    /// </summary>
    public class AllPermissionCollection : PermissionCollection, java.io.Serializable
    {
        public void add(Permission permission)
        {
        }
        public java.util.Enumeration elements()
        {
            return null;
        }
        public bool implies(Permission permission)
        {
            return false;
        }
    }
    /// <summary>
    /// Abstract; getPrivateKey returns null even after setKeyPair, which stores nothing.
    /// </summary>
    public abstract class Signer : Identity
    {
        public String toString()
        {
            return null;
        }
        public PrivateKey getPrivateKey()
        {
            return null;
        }
        public void setKeyPair(KeyPair pair)
        {
        }
    }
    public abstract class KeyFactorySpi
    {
        public KeyFactorySpi()
        {
        }
    }
    /// <summary>
    /// Abstract base of UnresolvedPermissionCollection, PermissionsHash and
    /// AllPermissionCollection.
    /// </summary>
    public abstract class PermissionCollection : java.io.Serializable
    {
        public PermissionCollection()
        {
        }
        public String toString()
        {
            return null;
        }
        /// <summary>
        /// Returns at once; isReadOnly reports true whether or not this was called.
        /// </summary>
        public void setReadOnly()
        {
            return;
        }
        public bool isReadOnly()
        {
            return true;
        }
    }
    /// <summary>
    /// getInstance returns null; init accepts any size, zero or negative included, and
    /// generateParameters returns null.
    /// </summary>
    public class AlgorithmParameterGenerator
    {
        public static AlgorithmParameterGenerator getInstance(String algorithm)
        {
            return null;
        }
        public static AlgorithmParameterGenerator getInstance(String algorithm, String provider)
        {
            return null;
        }
        public static AlgorithmParameterGenerator getInstance(String algorithm, Provider provider)
        {
            return null;
        }
        public void init(int size)
        {
        }
        public void init(int size, SecureRandom random)
        {
        }
        public String getAlgorithm()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
        public AlgorithmParameters generateParameters()
        {
            return null;
        }
    }
    public abstract class PolicySpi
    {
        public PolicySpi()
        {
        }
    }
    /// <summary>
    /// Holds no time: getTimestamp returns null.
    /// </summary>
    public class Timestamp : java.io.Serializable
    {
        public bool equals(Object p1)
        {
            return true;
        }
        public String toString()
        {
            return null;
        }
        public int hashCode()
        {
            return 1;
        }
        public java.util.Date getTimestamp()
        {
            return null;
        }
    }
    /// <summary>
    /// Derives from java.util.Random; both constructors ignore any seed, and setSeed keeps nothing.
    /// </summary>
    public class SecureRandom : java.util.Random
    {
        public SecureRandom(byte[] seed)
        {
        }
        public SecureRandom()
        {
        }
        public static SecureRandom getInstance(String algorithm, String provider)
        {
            return null;
        }
        public static SecureRandom getInstance(String algorithm, Provider provider)
        {
            return null;
        }
        public static SecureRandom getInstance(String algorithm)
        {
            return null;
        }
        public String getAlgorithm()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than numBytes bytes, for any numBytes, zero or negative included;
        /// the static getSeed does the same.
        /// </summary>
        public byte[] generateSeed(int numBytes)
        {
            return null;
        }
        public static byte[] getSeed(int numBytes)
        {
            return null;
        }
        public void setSeed(long seed)
        {
        }
    }
    public abstract class SignatureSpi
    {
        public SignatureSpi()
        {
        }
        public Object clone()
        {
            return null;
        }
    }
    /// <summary>
    /// getUnresolvedType, getUnresolvedName, getUnresolvedActions and getActions return null, so
    /// the type, name and actions cannot be read back.
    /// </summary>
    public class UnresolvedPermission : Permission, java.io.Serializable
    {
        public bool equals(Object obj)
        {
            return true;
        }
        public String toString()
        {
            return null;
        }
        public int hashCode()
        {
            return 1;
        }
        public String getActions()
        {
            return null;
        }
        /// <summary>
        /// Returns false for any permission, null included, as an unresolved permission grants nothing.
        /// </summary>
        public bool implies(Permission permission)
        {
            return false;
        }
        public PermissionCollection newPermissionCollection()
        {
            return null;
        }
        public String getUnresolvedActions()
        {
            return null;
        }
        public String getUnresolvedName()
        {
            return null;
        }
        public String getUnresolvedType()
        {
            return null;
        }
    }
    public abstract class AlgorithmParametersSpi
    {
        public AlgorithmParametersSpi()
        {
        }
    }
    /// <summary>
    /// Abstract; the name passed to the constructor is not kept, so getName returns null.
    /// </summary>
    public abstract class Permission : Guard, java.io.Serializable
    {
        public Permission()
        {
        }
        public Permission(String name)
        {
        }
        public String toString()
        {
            return null;
        }
        public String getName()
        {
            return null;
        }
        public PermissionCollection newPermissionCollection() {
            return null;
        }
        /// <summary>
        /// Asks AccessController.checkPermission, which denies every permission.
        /// </summary>
        public void checkGuard(Object obj)
        {
            // As checkPermission throws on each call, checkGuard never returns normally; obj is
            // not read.
            AccessController.checkPermission(this);
        }
    }
    /// <summary>
    /// Abstract; reset and the update overloads keep no state, so no result depends on input bytes.
    /// </summary>
    public abstract class MessageDigest : MessageDigestSpi
    {
        public String toString()
        {
            return null;
        }
        public Object clone()
        {
            return null;
        }
        public static MessageDigest getInstance(String algorithm)
        {
            return null;
        }
        public static MessageDigest getInstance(String algorithm, Provider provider)
        {
            return null;
        }
        public static MessageDigest getInstance(String algorithm, String provider)
        {
            return null;
        }
        public void reset()
        {
        }
        /// <summary>
        /// Writes nothing into buffer and returns 1 for any offset and length, matching
        /// getDigestLength.
        /// </summary>
        public int digest(byte[] buffer, int offset, int length)
        {
            return 1;
        }
        public void update(byte input)
        {
        }
        public void update(byte[] input)
        {
        }
        public void update(byte[] input, int offset, int length)
        {
        }
        public String getAlgorithm()
        {
            return null;
        }
        /// <summary>
        /// True only when both arrays have the same length and contents.
        /// </summary>
        public static bool isEqual(byte[] digestA, byte[] digestB)
        {
            // Reference equality on arrays: the same array passed twice, or two nulls, returns
            // true here, so isEqual(null, null) is true.
            if (digestA == digestB) return true;
            // One null array or unequal lengths end here; {1, 2} against {1, 2, 3} returns false
            // without comparing bytes.
            if (digestA == null || digestB == null || digestA.Length != digestB.Length) return false;
            int result = 0;
            // OR-ing each byte pair's XOR keeps any differing bit set, and the loop visits every
            // byte even after a mismatch, so the length alone sets the count of steps. For {5, 7}
            // against {5, 6}: 5^5 is 0, 7^6 is 1, so result is 1 and the arrays differ.
            for (int i = 0; i < digestA.Length; i++) result |= digestA[i] ^ digestB[i];
            // Two empty arrays skip the loop, leave result 0 and compare equal.
            return result == 0;
        }
        public Provider getProvider()
        {
            return null;
        }
        public int getDigestLength()
        {
            return 1;
        }
    }
    /// <summary>
    /// Static only; setProperty keeps nothing, so getProperty returns null for any key, and every
    /// getProviders overload returns null.
    /// </summary>
    public class Security
    {
        public static void setProperty(String key, String datum)
        {
        }
        public static String getProperty(String key)
        {
            return null;
        }
        public static Provider getProvider(String name)
        {
            return null;
        }
        /// <summary>
        /// Returns 1 for any provider, null included, and adds nothing, since getProviders keeps
        /// returning null.
        /// </summary>
        public static int addProvider(Provider provider)
        {
            return 1;
        }
        public static String getAlgorithmProperty(String algorithm, String property)
        {
            return null;
        }
        public static java.util.Set getAlgorithms(String serviceName)
        {
            return null;
        }
        public static Provider[] getProviders(java.util.Map filter)
        {
            return null;
        }
        public static Provider[] getProviders()
        {
            return null;
        }
        public static Provider[] getProviders(String filter)
        {
            return null;
        }
    }
    /// <summary>
    /// The constructor keeps none of obj, signingKey or signingEngine, so getObject, getSignature
    /// and getAlgorithm return null.
    /// </summary>
    public class SignedObject : java.io.Serializable
    {
        public SignedObject(java.io.Serializable obj, PrivateKey signingKey, Signature signingEngine)
        {
        }
        public Object getObject()
        {
            return null;
        }
        public byte[] getSignature()
        {
            return null;
        }
        public bool verify(PublicKey verificationKey, Signature verificationEngine)
        {
            return true;
        }
        public String getAlgorithm()
        {
            return null;
        }
    }
    /// <summary>
    /// getContext and both doPrivilegedWithCombiner overloads return null, and neither overload
    /// runs the action passed to it.
    /// </summary>
    public class AccessController
    {
        /// <summary>
        /// Throws SecurityException for every permission, as no policy here grants any.
        /// </summary>
        public static void checkPermission(Permission permission)
        {
            throw new System.Security.SecurityException("access denied");
        }
        public static AccessControlContext getContext()
        {
            return null;
        }
        public static Object doPrivilegedWithCombiner(PrivilegedAction action)
        {
            return null;
        }
        public static Object doPrivilegedWithCombiner(PrivilegedExceptionAction action)
        {
            return null;
        }
    }
    /// <summary>
    /// Abstract; the update, initSign and initVerify overloads keep no state, and getParameter
    /// returns null even after setParameter.
    /// </summary>
    public abstract class Signature : SignatureSpi
    {
        public String toString()
        {
            return null;
        }
        public Object clone()
        {
            return null;
        }
        public static Signature getInstance(String algorithm, Provider provider)
        {
            return null;
        }
        public static Signature getInstance(String algorithm)
        {
            return null;
        }
        public static Signature getInstance(String algorithm, String provider)
        {
            return null;
        }
        public bool verify(byte[] signature, int offset, int length)
        {
            return true;
        }
        public bool verify(byte[] signature)
        {
            return true;
        }
        public void update(byte input)
        {
        }
        public void update(byte[] data, int offset, int length)
        {
        }
        public void update(byte[] data)
        {
        }
        public String getAlgorithm()
        {
            return null;
        }
        public AlgorithmParameters getParameters()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
        public void initSign(PrivateKey privateKey, SecureRandom random)
        {
        }
        public void initSign(PrivateKey privateKey)
        {
        }
        public void initVerify(PublicKey publicKey)
        {
        }
        /// <summary>
        /// Writes nothing into outputBuffer and returns 1 for any offset and length.
        /// </summary>
        public int sign(byte[] outputBuffer, int offset, int length)
        {
            return 1;
        }
        public Object getParameter(String param)
        {
            return null;
        }
        public void setParameter(String param, Object value)
        {
        }
    }
    /// <summary>
    /// load and store neither read nor write their stream and ignore password; getKey and
    /// getCreationDate return null for any alias.
    /// </summary>
    public class KeyStore
    {
        public static KeyStore getInstance(String type, String provider)
        {
            return null;
        }
        public static KeyStore getInstance(String type, Provider provider)
        {
            return null;
        }
        public static KeyStore getInstance(String type)
        {
            return null;
        }
        public Key getKey(String alias, char[] password)
        {
            return null;
        }
        public int size()
        {
            return 1;
        }
        public void load(InputStream stream, char[] password)
        {
        }
        public void store(OutputStream stream, char[] password)
        {
        }
        public String getType()
        {
            return null;
        }
        /// <summary>
        /// Returns null, not an empty enumeration; getType and getProvider return null too.
        /// </summary>
        public java.util.Enumeration aliases()
        {
            return null;
        }
        public Provider getProvider()
        {
            return null;
        }
        /// <summary>
        /// Accepts any alias, absent or null, and returns without error.
        /// </summary>
        public void deleteEntry(String alias)
        {
        }
        /// <summary>
        /// Returns false for any alias, as the store holds no entries. isCertificateEntry and
        /// isKeyEntry also report false.
        /// </summary>
        public bool containsAlias(String alias)
        {
            return false;
        }
        public java.util.Date getCreationDate(String alias)
        {
            return null;
        }
        /// <summary>
        /// Returns null, so getInstance(getDefaultType()) passes null as the type and itself
        /// returns null.
        /// </summary>
        public static String getDefaultType()
        {
            return null;
        }
        public bool isCertificateEntry(String alias)
        {
            return false;
        }
        public bool isKeyEntry(String alias)
        {
            return false;
        }
    }
}
