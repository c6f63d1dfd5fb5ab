/*
 * Defines three cache status ids and maps each one to a code built from its name. IdValid, IdDirty
 * and IdFailed become "valid", "dirty" and "failed", in a new dictionary on every call.
 */
using System.Collections.Generic;

namespace SynoVex.Welnolia.Refonte.Constants.Cache
{
    public static class Statut
    {
        public const byte IdValid = 1;
        public const byte IdDirty = 2;
        public const byte IdFailed = 3;

        public static IDictionary<byte, string> GetKnownIdCodePairs() => new Dictionary<byte, string>
        {
            {IdValid, nameof(IdValid).Substring(2).ToLower()},
            {IdDirty, nameof(IdDirty).Substring(2).ToLower()},
            {IdFailed, nameof(IdFailed).Substring(2).ToLower()}
        };
    }
}
