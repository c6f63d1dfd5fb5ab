/*
 * Signals that a client-supplied query could not be parsed. It derives from
 * InvalidClientDataException, so it is handled like other invalid client input. The protected
 * constructor supports serialization.
 */
using System;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.DataContracts.Exceptions
{
    [Serializable]
    public class QueryParserException : InvalidClientDataException
    {
        public QueryParserException(string message)
            : base(message)
        {
        }

        public QueryParserException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected QueryParserException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }
}
