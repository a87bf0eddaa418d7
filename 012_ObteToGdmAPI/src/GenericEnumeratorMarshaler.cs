/*
 * Converts enumerators in both directions between managed code and COM. Going out, a managed
 * IEnumerator or IEnumerable is wrapped in the nested EnumVariant and exposed as an IEnumVARIANT
 * pointer that pulls items lazily from the managed enumerator. Coming in, the IEnumVARIANT is
 * drained one item at a time into a list, and that list's enumerator is returned. One shared
 * instance serves every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Custom marshaler for the GetEnumerator members of the COM collection interfaces: hands a
    /// managed IEnumerator to COM as an IEnumVARIANT (so For Each works in script clients) and
    /// reads an IEnumVARIANT back as an IEnumerator.
    /// </summary>
    internal sealed class GenericEnumeratorMarshaler : ICustomMarshaler
    {
        static readonly GenericEnumeratorMarshaler s_instance = new GenericEnumeratorMarshaler();

        /// <summary>
        /// The runtime calls this to get the marshaler. The cookie is ignored and the one static
        /// instance is returned, since the marshaler holds no state.
        /// </summary>
        public static ICustomMarshaler GetInstance(string cookie)
        {
            return s_instance;
        }

        public IntPtr MarshalManagedToNative(object managedObj)
        {
            if (managedObj == null)
                return IntPtr.Zero;

            // Uses an enumerator as it is or takes a fresh one from an enumerable. Any other
            // object fails the cast with InvalidCastException.
            var enumerator = managedObj as IEnumerator ?? ((IEnumerable)managedObj).GetEnumerator();
            return Marshal.GetComInterfaceForObject(new EnumVariant(enumerator), typeof(IEnumVARIANT));
        }

        public object MarshalNativeToManaged(IntPtr pNativeData)
        {
            if (pNativeData == IntPtr.Zero)
                return null;

            var source = (IEnumVARIANT)Marshal.GetObjectForIUnknown(pNativeData);
            var items = new List<object>();
            var buffer = new object[1];
            var fetched = Marshal.AllocCoTaskMem(sizeof(int));
            try
            {
                // Reads the whole sequence up front; S_OK (0) means an item was returned.
                while (source.Next(1, buffer, fetched) == 0 && Marshal.ReadInt32(fetched) == 1)
                    items.Add(buffer[0]);
            }
            finally
            {
                Marshal.FreeCoTaskMem(fetched);
            }
            // The result is a snapshot, so later changes on the COM side are not seen.
            return items.GetEnumerator();
        }

        public void CleanUpNativeData(IntPtr pNativeData)
        {
            if (pNativeData != IntPtr.Zero)
                Marshal.Release(pNativeData);
        }

        public void CleanUpManagedData(object managedObj)
        {
        }

        /// <summary>
        /// Returns -1 because the native data is an interface pointer, not a value of fixed size.
        /// </summary>
        public int GetNativeDataSize()
        {
            return -1;
        }

        /// <summary>
        /// IEnumVARIANT over a managed enumerator.
        /// </summary>
        [ComVisible(true)]
        [ClassInterface(ClassInterfaceType.None)]
        sealed class EnumVariant : IEnumVARIANT
        {
            readonly IEnumerator m_enumerator;

            public EnumVariant(IEnumerator enumerator)
            {
                m_enumerator = enumerator;
            }

            /// <summary>
            /// Fills up to celt slots and reports the count through pceltFetched when a pointer is
            /// given. Returns S_OK (0) only when all celt slots were filled, otherwise S_FALSE (1).
            /// For example, with celt 3 and two items left, it writes 2 and returns 1.
            /// </summary>
            public int Next(int celt, object[] rgVar, IntPtr pceltFetched)
            {
                int count = 0;
                while (count < celt && m_enumerator.MoveNext())
                    rgVar[count++] = m_enumerator.Current;

                if (pceltFetched != IntPtr.Zero)
                    Marshal.WriteInt32(pceltFetched, count);

                return count == celt ? 0 : 1;
            }

            /// <summary>
            /// Advances up to celt items and returns S_FALSE (1) when the sequence ends first.
            /// </summary>
            public int Skip(int celt)
            {
                while (celt > 0 && m_enumerator.MoveNext())
                    celt--;

                return celt == 0 ? 0 : 1;
            }

            public int Reset()
            {
                m_enumerator.Reset();
                return 0;
            }

            public IEnumVARIANT Clone()
            {
                throw new NotSupportedException();
            }
        }
    }
}
