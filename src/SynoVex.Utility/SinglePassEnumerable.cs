using System;
using System.Collections;
using System.Collections.Generic;

namespace SynoVex.Utility
{
    /// <summary>
    /// Factory class to avoid the specification of generic app templates.
    /// </summary>
    public static class SinglePassEnumerable
    {
        /// <summary>
        /// Lets T be inferred from the argument.
        /// </summary>
        public static SinglePassEnumerable<T> New<T>(IEnumerable<T> enumerable) {
            return new SinglePassEnumerable<T>(enumerable);
        }
    }
    /// <summary>
    /// Implementation of an IEnumerable than can only be iterated once.
    /// Causes some tasks to be more efficient because it can be perceived as an "IEnumerator"
    /// The following are fine:
    /// foreach( T t in enumerable ) { ... }
    /// var list = new List<T>( enumerable )
    /// x.AddRange( enumerable )
    /// The following will throw an InvalidOperationException:
    /// foreach( T t in enumerable ) { ... }
    /// foreach( T t in enumerable ) { ... }
    /// </summary>
    public sealed class SinglePassEnumerable<T> : IEnumerable<T>
    {
        public SinglePassEnumerable(IEnumerable<T> enumerable) {
            m_Enumerable = enumerable;
            m_WasEnumerated = false;
        }

        /// <summary>
        /// The flag is set before the inner enumerator is obtained, so a second call throws even if
        /// the first enumerator was never advanced.
        /// </summary>
        public IEnumerator<T> GetEnumerator() {
            if (m_WasEnumerated)
                throw new InvalidOperationException("Can only be enumerated once!");
            m_WasEnumerated = true;
            return new Enumerator(m_Enumerable.GetEnumerator());
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        public sealed class Enumerator : IEnumerator<T>
        {
            public Enumerator(IEnumerator<T> enumerator) {
                m_Enumerator = enumerator;
            }

            public T Current {
                get {
                    return m_Enumerator.Current;
                }
            }

            object IEnumerator.Current {
                get {
                    return m_Enumerator.Current;
                }
            }

            public void Dispose() {
                m_Enumerator.Dispose();
            }
            public bool MoveNext() {
                return m_Enumerator.MoveNext();
            }
            /// <summary>
            /// Reset is refused because restarting would amount to a second pass.
            /// </summary>
            public void Reset() {
                throw new NotSupportedException("Can only be enumerated once!");
            }
            private readonly IEnumerator<T> m_Enumerator;
        }
        private bool m_WasEnumerated;
        private readonly IEnumerable<T> m_Enumerable;
    }
}
