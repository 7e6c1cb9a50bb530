using System;
using System.Collections;

namespace Elrevia.SCI.VS
{
    /// <summary>
    /// Shared singleton; the private constructor means GetInstance is the only way to get one.
    /// </summary>
    public class StubEmptyEnumerable : IEnumerable
    {
        private StubEmptyEnumerable()
        {
        }
        private static StubEmptyEnumerable instance = new StubEmptyEnumerable();
        public static System.Collections.IEnumerable GetInstance
        {
            get { return instance; }
        }
        /// <summary>
        /// One enumerator is shared by every caller, which works because it keeps no state.
        /// </summary>
        private static System.Collections.IEnumerator emptyEnumerator = new EmptyEnumerator();
        /// <summary>
        /// Will return always an empty enumerator.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return emptyEnumerator;
        }
    }
}

/// <summary>
/// Empty enumerator to use with StubEmptyEnumerable
/// </summary>
internal class EmptyEnumerator : IEnumerator
{
    #region IEnumerator Members

    public void Reset()
    {
    }

    /// <summary>
    /// Current Property.
    /// Always throws an exception.
    /// </summary>
    /// <exception cref="System.InvalidOperationException"></exception>
    public object Current
    {
        // Throws because an empty sequence has no current item.
        get { throw new InvalidOperationException(); }
    }
    /// <summary>
    /// Always returns false.
    /// </summary>
    /// <returns></returns>
    public bool MoveNext()
    {
        return false;
    }

    #endregion
}
