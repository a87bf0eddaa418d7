using System;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// Provides a simple mechanism to call the default constructor on an instance of 
    /// <typeparamref name="T"/> using thread local storage.
    /// </summary>
    /// <typeparam name="T">The type instantiated for each calling thread.</typeparam>
    public sealed class ThreadSafeObjectProvider<T>
                                    where T :new()
    {
        /// <summary>
        /// Thread-static, so each thread sees its own field and no locking is needed. The field is
        /// static per closed generic type, so every provider of the same T on a thread shares one
        /// instance.
        /// </summary>
        [ThreadStatic]
        static T _Instance;

        /// <summary>
        /// Gets an instance of <typeparamref name="T"/> by calling its default constructor. The same instance
        /// is re-used on the calling thread when available. 
        /// </summary>
        /// <returns>An instance of <typeparamref name="T"/></returns>
        public T GetInstance()
        {
            // For a value type T this is never true and new T() is never called; the default value
            // is returned instead.
            if (_Instance == null)
                _Instance = new T();

            return _Instance;
        }
    }
}
