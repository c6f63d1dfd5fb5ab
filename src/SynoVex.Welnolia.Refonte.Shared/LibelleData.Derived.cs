/*
 * Wraps lists of id/libelle records in typed lookup containers. The generic base takes the
 * records, and each subclass here fixes the record type and adds lookups. CodeLibelleData builds a
 * second index, from non-empty Code to record, once at construction. This index sits beside the
 * inherited Dictionary, which is searched by id. The non-generic static classes with New<TId> let
 * callers build a container with TId inferred from the argument. Every record must be passed in at
 * construction, since neither index is rebuilt afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;

namespace SynoVex.Welnolia.Refonte.Shared
{
    public class LibelleData<TId> : LibelleData<TId, IdLibelle<TId>>
    {
        public LibelleData(List<IdLibelle<TId>> query) : base(query) { }

        public LibelleData(IEnumerable<IdLibelle<TId>> query) : base(query) { }

        /// <summary>
        /// Passes the inherited List and emptyLibelle to IdLibelleUtils.GetListWithEmptyLibelle,
        /// which builds the returned list.
        /// </summary>
        public IList<IdLibelle<TId>> GetListWithEmptyLibelle(string emptyLibelle)
        {
            return IdLibelleUtils.GetListWithEmptyLibelle(List, emptyLibelle);
        }
    }

    public static class LibelleData
    {
        /// <summary>
        /// A generic method on a non-generic class, so New(list) infers TId from the list element
        /// type instead of requiring new LibelleData&lt;int&gt;(list).
        /// </summary>
        public static LibelleData<TId> New<TId>(List<IdLibelle<TId>> list)
        {
            return new LibelleData<TId>(list);
        }

        public static LibelleData<TId> New<TId>(IEnumerable<IdLibelle<TId>> enumerable)
        {
            return new LibelleData<TId>(enumerable);
        }
    }

    /// <summary>
    /// TIdCodeLibelle is constrained to IdCodeLibelle&lt;TId&gt;, so Id, Code and Libelle are
    /// available on every record for both indexes.
    /// </summary>
    public class CodeLibelleData<TId, TIdCodeLibelle> : LibelleData<TId, TIdCodeLibelle> where TIdCodeLibelle : IdCodeLibelle<TId>
    {
        private readonly IDictionary<string, TIdCodeLibelle> m_CodeDictionary;

        /// <summary>
        /// Casts to IEnumerable so this overload forwards to the other constructor and the code
        /// index is built in one place.
        /// </summary>
        public CodeLibelleData(List<TIdCodeLibelle> query) : this((IEnumerable<TIdCodeLibelle>)query)
        {
        }

        public CodeLibelleData(IEnumerable<TIdCodeLibelle> query) : base(query)
        {
            // Records with a null or empty Code are left out of the code index but stay in List
            // and in the id Dictionary. ToDictionary throws ArgumentException if two records share
            // the same non-empty Code, so codes must be unique for construction to succeed.
            this.m_CodeDictionary = ReadOnlyDictionary<string, TIdCodeLibelle>.AsReadOnlyDictionary(
                List.Where(item => !string.IsNullOrEmpty(item.Code)).ToDictionary(id => id.Code));
        }

        public IDictionary<string, TIdCodeLibelle> CodeDictionary
        {
            get
            {
                return this.m_CodeDictionary;
            }
        }

        /// <summary>
        /// Null and empty codes both raise ArgumentNullException rather than returning false, since
        /// neither can be a key of the code index. On a miss, id is default(TId), for example 0 for
        /// int.
        /// </summary>
        public bool TryGetIdFromCode(string code, out TId id)
        {
            if (string.IsNullOrEmpty(code))
                throw new ArgumentNullException("code");

            TIdCodeLibelle result;
            if (CodeDictionary.TryGetValue(code, out result))
            {
                id = result.Id;
                return true;
            }

            id = default(TId);
            return false;
        }

        /// <summary>
        /// Looks the id up in the inherited Dictionary. Returns null for an unknown id, and
        /// otherwise the record's Code, which may itself be null or empty.
        /// </summary>
        public string GetCode(TId id)
        {
            TIdCodeLibelle idCodeLibelle;
            if (Dictionary.TryGetValue(id, out idCodeLibelle))
                return idCodeLibelle.Code;

            return null;
        }

        /// <summary>
        /// Writes Code, then Libelle in parentheses: Code "FR" with Libelle "France" gives "FR
        /// (France)". Returns null when the id is unknown.
        /// </summary>
        public string GetCodeLibelle(TId id)
        {
            TIdCodeLibelle idCodeLibelle;
            if (Dictionary.TryGetValue(id, out idCodeLibelle))
                return string.Format("{0} ({1})", idCodeLibelle.Code, idCodeLibelle.Libelle);

            return null;
        }
    }

    public class CodeLibelleData<TId> : CodeLibelleData<TId, IdCodeLibelle<TId>>
    {
        public CodeLibelleData(List<IdCodeLibelle<TId>> query) : base(query) { }

        public CodeLibelleData(IEnumerable<IdCodeLibelle<TId>> query) : base(query) { }
    }

    public static class CodeLibelleData
    {
        public static CodeLibelleData<TId> New<TId>(List<IdCodeLibelle<TId>> list)
        {
            return new CodeLibelleData<TId>(list);
        }

        public static CodeLibelleData<TId> New<TId>(IEnumerable<IdCodeLibelle<TId>> enumerable)
        {
            return new CodeLibelleData<TId>(enumerable);
        }
    }

    /// <summary>
    /// Adds an abbreviation lookup by id on top of the id and code indexes inherited from
    /// CodeLibelleData.
    /// </summary>
    public class CodeLibelleAbbrevData<TId> : CodeLibelleData<TId, IdCodeLibelleAbbrev<TId>>
    {
        public CodeLibelleAbbrevData(List<IdCodeLibelleAbbrev<TId>> query) : base(query) { }

        public CodeLibelleAbbrevData(IEnumerable<IdCodeLibelleAbbrev<TId>> query) : base(query) { }

        /// <summary>
        /// Retourne l'abbréviation d'un élément à partir de son id
        /// </summary>
        /// <param name="id">l'id de l'élément</param>
        /// <returns>L'abbréviation correspondant à l'id passé en paramètre. Retourne null si l'id n'est pas trouvé</returns>
        public string GetAbbrev(TId id)
        {
            IdCodeLibelleAbbrev<TId> idCodeLibelleAbbrev;
            if (Dictionary.TryGetValue(id, out idCodeLibelleAbbrev))
                return idCodeLibelleAbbrev.Abbrev;

            return null;
        }
    }

    public static class CodeLibelleAbbrevData
    {
        public static CodeLibelleAbbrevData<TId> New<TId>(List<IdCodeLibelleAbbrev<TId>> list)
        {
            return new CodeLibelleAbbrevData<TId>(list);
        }

        public static CodeLibelleAbbrevData<TId> New<TId>(IEnumerable<IdCodeLibelleAbbrev<TId>> enumerable)
        {
            return new CodeLibelleAbbrevData<TId>(enumerable);
        }
    }

    /// <summary>
    /// Only fixes the record type; every lookup comes from CodeLibelleData.
    /// </summary>
    public class CodeLibelleSingulierPlurielData<TId> : CodeLibelleData<TId, IdCodeLibelleSingulierPluriel<TId>>
    {
        public CodeLibelleSingulierPlurielData(List<IdCodeLibelleSingulierPluriel<TId>> query) : base(query) { }

        public CodeLibelleSingulierPlurielData(IEnumerable<IdCodeLibelleSingulierPluriel<TId>> query) : base(query) { }
    }

    public static class CodeLibelleSingulierPlurielData
    {
        public static CodeLibelleSingulierPlurielData<TId> New<TId>(List<IdCodeLibelleSingulierPluriel<TId>> list)
        {
            return new CodeLibelleSingulierPlurielData<TId>(list);
        }

        public static CodeLibelleSingulierPlurielData<TId> New<TId>(IEnumerable<IdCodeLibelleSingulierPluriel<TId>> enumerable)
        {
            return new CodeLibelleSingulierPlurielData<TId>(enumerable);
        }
    }
}
