/*
 * Marks a client request that conflicts with another change. It derives from
 * InvalidClientDataException, so handlers for that base also catch it. The constructors only pass
 * their arguments on; the protected one rebuilds the exception during serialization.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Exceptions
{
    [Serializable]
    public class ConflictingChangeException : InvalidClientDataException
    {
        public ConflictingChangeException(string message)
            : base(message)
        {
        }

        public ConflictingChangeException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ConflictingChangeException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }
}
