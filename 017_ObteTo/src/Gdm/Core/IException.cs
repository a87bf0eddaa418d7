using System;

namespace ObteTo.Gdm.Core
{
    /// <summary>
    /// An object that keeps the last exception of its calls instead of throwing it.
    /// </summary>
    public interface IException
    {
        Exception Exception { get; set; }

        bool HasException { get; }

        void ClearException();
    }
}
