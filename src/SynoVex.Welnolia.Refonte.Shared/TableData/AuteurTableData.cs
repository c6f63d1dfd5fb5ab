/*
 * Holds read-only lookup tables for Auteur data: categories, contribution codes with their roles,
 * honorary distinctions and link types. Each table is kept as an ordered list of id/label pairs, a
 * dictionary keyed by id, or both. The class is abstract and never assigns its protected fields,
 * so a subclass must fill them before any property or method is used. The fields are volatile, so
 * a reader always sees the latest table reference another thread stored, which lets a whole table
 * be swapped by replacing one reference.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    public abstract class AuteurTableData
    {
        /// <summary>
        /// Each list keeps display order and backs the SortedIds and list methods, while its paired
        /// dictionary backs the single-id lookups.
        /// </summary>
        protected volatile IList<IdLibelle<byte>> m_CategorieList;
        protected volatile IDictionary<byte, string> m_CategorieDictionary;

        protected volatile CodeLibelleAbbrevData<short> m_CodeContribution;
        protected volatile IDictionary<short, RoleContribution> m_CodeContributionRoleDictionary;
        protected volatile IDictionary<short, CodeContributionMdr> m_CodeContributionMdrDictionary;
        protected volatile IDictionary<short, short> m_CodeContributionGenreOeuvreDictionary;
        protected volatile IDictionary<short, short> m_CodeContributionToRangDictionary;

        protected volatile IList<IdLibelle<short>> m_DistinctionHonorifiqueList;
        protected volatile IDictionary<short, string> m_DistinctionHonorifiqueDictionary;

        protected volatile IList<IdLibelle<byte>> m_TypeLiaisonList;
        protected volatile IDictionary<byte, string> m_TypeLiaisonDictionary;
        /// <summary>
        /// Maps a link type id to its inverse link type id; read by GetTypeLiaisonInverse.
        /// </summary>
        protected volatile IDictionary<byte, byte> m_TypeLiaisonInverseDictionary;

        public IList<IdLibelle<byte>> CategorieList { get { return m_CategorieList; } }

        public IDictionary<short, RoleContribution> CodeContributionRoleDictionary { get { return m_CodeContributionRoleDictionary; } }
        public IDictionary<short, CodeContributionMdr> CodeContributionMdrDictionary { get { return m_CodeContributionMdrDictionary; } }
        public IDictionary<short, short> CodeContributionGenreOeuvreDictionary { get { return m_CodeContributionGenreOeuvreDictionary; } }
        public IDictionary<short, short> CodeContributionToRangDictionary { get { return m_CodeContributionToRangDictionary; } }
        public CodeLibelleAbbrevData<short> CodeContribution { get { return m_CodeContribution; } }

        public IList<IdLibelle<short>> DistinctionHonorifiqueList { get { return m_DistinctionHonorifiqueList; } }

        public IList<IdLibelle<byte>> TypeLiaisonList { get { return m_TypeLiaisonList; } }
        public IDictionary<byte, byte> TypeLiaisonInverseDictionary { get { return m_TypeLiaisonInverseDictionary; } }

        public class CodeContributionMdr
        {
            public short Id { get; private set; }
            public string LibelleMdr { get; private set; }
            public bool VideSiSeul { get; private set; }

            public CodeContributionMdr(short id, string libelleMdr, bool videSiSeul)
            {
                Id = id;
                LibelleMdr = libelleMdr;
                VideSiSeul = videSiSeul;
            }

            /// <summary>
            /// Decodes the flag from the sign of the id: -5 gives Id 5 with VideSiSeul true, and 5
            /// gives Id 5 with false. System.Math.Abs throws OverflowException for short.MinValue.
            /// </summary>
            public static CodeContributionMdr FromIdLibelle(IdLibelle<short> idLibelle)
            {
                return new CodeContributionMdr(System.Math.Abs(idLibelle.Id), idLibelle.Libelle, idLibelle.Id < 0);
            }

            public IdLibelle<short> ToIdLibelle()
            {
                // Reverses FromIdLibelle: Id 5 with VideSiSeul true becomes -5. An Id of 0 cannot
                // carry the flag, since -0 is 0 and reads back as false.
                return new IdLibelle<short>(VideSiSeul ? (short) -Id : Id, LibelleMdr);
            }
        }

        public string GetCategorie(byte id)
        {
            return m_CategorieDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Ids come out in the order of m_CategorieList; no sort is applied here, so the order
        /// depends on how the subclass built that list.
        /// </summary>
        public byte[] GetCategorieSortedIds()
        {
            return m_CategorieList.Select(x => x.Id).ToArray();
        }

        public string GetDistinctionHonorifique(short? id)
        {
            return m_DistinctionHonorifiqueDictionary.ItemOrDefault(id);
        }

        public IList<IdLibelle<short>> GetDistinctionHonorifiqueList(string emptyLibelle)
        {
            return m_DistinctionHonorifiqueList.GetListWithEmptyLibelle(emptyLibelle);
        }

        public short[] GetDistinctionHonorifiqueSortedIds()
        {
            return m_DistinctionHonorifiqueList.Select(x => x.Id).ToArray();
        }

        public string GetTypeLiaison(byte id)
        {
            return m_TypeLiaisonDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Returns null rather than 0 for an id with no entry, so a missing inverse cannot be
        /// confused with an inverse whose id is 0.
        /// </summary>
        public byte? GetTypeLiaisonInverse(byte id)
        {
            byte value;
            if (!m_TypeLiaisonInverseDictionary.TryGetValue(id, out value))
            {
                return null;
            }
            return value;
        }
    }
}
