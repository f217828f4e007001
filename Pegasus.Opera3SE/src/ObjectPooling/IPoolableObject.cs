using System;

namespace Pegasus.Opera3SE.ObjectPooling
{
    /// <summary>
    /// Apply this interface to objects that are to be pooled
    /// </summary>
    public interface IPoolableObject : IDisposable
    {
        /// <summary>
        /// This reset method should finalize and disconnect the object and all of it's references. Ready for re-use.
        /// </summary>
        void OnReset();
    }
}
