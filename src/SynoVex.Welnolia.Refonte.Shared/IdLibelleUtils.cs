using SynoVex.Welnolia.Refonte.DataContracts;
using System.Collections.Generic;
using System;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public static class IdLibelleUtils
    {
        public static IList<IdLibelle<T>> GetListWithEmptyLibelle<T>(this IList<IdLibelle<T>> list, string emptyLibelle)
        {
            if (emptyLibelle == null)
                return list;
            return new PrefixedReadOnlyList<IdLibelle<T>>(new IdLibelle<T>((T)Convert.ChangeType(-1, typeof(T)), emptyLibelle), list);
        }

        // Cast explicite pour le type byte.
        // Le type byte est affecté au type du résultat puis castée au type byte. Elle impose un cast explicite.
        public static IList<IdLibelle<byte>> GetListWithEmptyLibelle(this IList<IdLibelle<byte>> list, string emptyLibelle)
        {
            if (emptyLibelle == null)
                return list;
            return new PrefixedReadOnlyList<IdLibelle<byte>>(new IdLibelle<byte>(255, emptyLibelle), list);
        }

    }
}
