/*
 * Holds the lookup tables for records. Some label sets are built statically and fixed: ISBN/EAN
 * state, VAT rates, title link types and progress indicators. The others sit in protected volatile
 * fields that nothing in this class assigns: availability, completeness, note types, element
 * types, price types, events and the VAT indicators. Where a table has both forms, the list fixes
 * display order and the dictionary serves lookup by id. The getters read those fields directly, so
 * they return null until the fields are filled.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Extensions;
using SynoVex.Utility;
using Const = SynoVex.Welnolia.Refonte.Constants.Enregistrement;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    public abstract class EnregistrementTableData
    {
        /// <summary>
        /// Static, so one instance is shared by every EnregistrementTableData; the TypeIsbnEanData
        /// property only exposes it.
        /// </summary>
        static readonly LibelleData<string> m_TypeIsbnEanData = LibelleData.New(new[] {
            new IdLibelle<string>("n", "Juste"),
            new IdLibelle<string>("e", "Erroné"),
            new IdLibelle<string>("u", "Utilisé")
        });

        public LibelleData<string> TypeIsbnEanData
        {
            get
            {
                return m_TypeIsbnEanData;
            }
        }

        /// <summary>
        /// Paired with m_DisponibiliteDictionary: the list gives the order used by
        /// GetDisponibiliteSortedIds, and the dictionary answers lookups by id. Volatile, so a
        /// reference stored by one thread is seen by readers on others.
        /// </summary>
        protected volatile IList<IdCodeLibelle<byte>> m_DisponibiliteList = null;
        
        protected volatile IDictionary<byte, IdCodeLibelle<byte>> m_DisponibiliteDictionary = null;
        
        /// <summary>
        /// Taux de TVA.
        /// </summary>
        static readonly IdLibelle<decimal>[] m_TvaList = new[] {
            new IdLibelle<decimal>(0.00M, "0%"),
            new IdLibelle<decimal>(2.10M, "2,10%"),
            new IdLibelle<decimal>(5.50M, "5,50%"),
            new IdLibelle<decimal>(7.00M, "7,00%"),
            new IdLibelle<decimal>(19.60M, "19,60%"),
            new IdLibelle<decimal>(20.00M, "20,00%"),
        };

        public IdCodeLibelle<byte> GetDisponibilite(byte id)
        {
            return m_DisponibiliteDictionary.ItemOrDefault(id);
        }

        public string GetDisponibiliteLibelle(byte id)
        {
            return m_DisponibiliteDictionary.LibelleOrDefault(id);
        }

        /// <summary>
        /// Nullable overload; a null id is passed straight on to ItemOrDefault, which decides what
        /// it yields.
        /// </summary>
        public IdCodeLibelle<byte> GetDisponibilite(byte? id)
        {
            return m_DisponibiliteDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Ids come out in the list's own order and nothing is sorted here. Select throws
        /// ArgumentNullException while m_DisponibiliteList is still null.
        /// </summary>
        public byte[] GetDisponibiliteSortedIds()
        {
            return m_DisponibiliteList.Select(x => x.Id).ToArray();
        }

        protected volatile CodeLibelleData<byte> m_NiveauCompletude = null;

        protected volatile CodeLibelleData<Const.TypeNote> m_TypeNote = null;

        protected volatile LibelleData<Const.TypeElement> m_TypeElementData = null;

        protected volatile IList<IdLibelle<byte>> m_TypePrixList = null;

        protected volatile IDictionary<byte, string> m_TypePrixDictionary = null;

        public string GetTypePrix(byte id)
        {
            return m_TypePrixDictionary.ItemOrDefault(id);
        }

        public string GetTypePrix(byte? id)
        {
            return m_TypePrixDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// Same pattern as GetDisponibiliteSortedIds, over m_TypePrixList.
        /// </summary>
        public byte[] GetTypePrixSortedIds()
        {
            return m_TypePrixList.Select(x => x.Id).ToArray();
        }

        private static readonly IList<IdLibelle<byte>> typeTitreList = new List<IdLibelle<byte>>
        {
            IdLibelle.New((byte)0, "-"),
            IdLibelle.New((byte)1, "précédé de"),
            IdLibelle.New((byte)2, "suivi de")
        };

        /// <summary>
        /// Rates are percentages, not fractions: 19.60M goes with "19,60%", so divide by 100 before
        /// using one as a multiplier.
        /// </summary>
        public IList<IdLibelle<decimal>> TvaList { get { return m_TvaList; } }

        public IList<IdCodeLibelle<byte>> DisponibiliteList { get { return m_DisponibiliteList; } }

        public CodeLibelleData<byte> NiveauCompletudeData { get { return m_NiveauCompletude; } }

        public CodeLibelleData<Const.TypeNote> TypeNote { get { return m_TypeNote; } }

        public LibelleData<Const.TypeElement> TypeElementData { get { return m_TypeElementData; } }
        
        public IList<IdLibelle<byte>> TypeTitreList { get { return typeTitreList; } }

        /// <summary>
        /// The read-only wrapper stops callers from adding or removing entries; ids run 0 to 6 in
        /// order.
        /// </summary>
        public static readonly IList<IdLibelle<byte>> IndicateurAvancementList = new List<IdLibelle<byte>>
        {
            IdLibelle.New((byte)0, "Minimale"),
            IdLibelle.New((byte)1, "Lié"),
            IdLibelle.New((byte)2, "Incomplet"),
            IdLibelle.New((byte)3, "Complet"),
            IdLibelle.New((byte)4, "A compléter"),
            IdLibelle.New((byte)5, "A contrôler"),
            IdLibelle.New((byte)6, "LEM")
        }.AsReadOnly();

        /// <summary>
        /// Built once during static initialization from the list above. Static initializers run in
        /// text order, so the list must stay declared first. ToDictionary throws on a duplicate Id.
        /// </summary>
        public static readonly IDictionary<byte, IdLibelle<byte>> IndicateurAvancementDictionary = IndicateurAvancementList.ToDictionary(id => id.Id);


        protected volatile IList<TypeEvenementData> m_TypeEvenementList = null;

        /// <summary>
        /// Keyed by event type and paired with m_TypeEvenementList, like the other list/dictionary
        /// pairs.
        /// </summary>
        protected volatile Dictionary<Const.TypeEvenement, TypeEvenementData> m_TypeEvenementDictionary = null;

        public IList<TypeEvenementData> TypeEvenementList { get { return m_TypeEvenementList; } }

        public Dictionary<Const.TypeEvenement, TypeEvenementData> TypeEvenementDictionary { get { return m_TypeEvenementDictionary; } }

        public IList<IdLibelle<byte>> TypePrixList { get { return m_TypePrixList; } }
        
        protected volatile LibelleData<byte> m_IndicateurTVA7Data = null;

        public LibelleData<byte> IndicateurTVA7Data
        {
            get { return m_IndicateurTVA7Data; }
        }

        protected volatile LibelleData<byte> m_IndicateurTVA5_5Data = null;

        public LibelleData<byte> IndicateurTVA5_5Data
        {
            get { return m_IndicateurTVA5_5Data; }
        }
    }
}
