/*
 * Rebuilds every cached record reference table from a RefonteDataContext by querying each table
 * and replacing the matching field with a new list, dictionary or label holder. Ranked tables are
 * read in Rang order. Each dictionary is derived from the list assigned just before it, so the two
 * are rebuilt as a pair.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Enregistrement;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class EnregistrementDataService : EnregistrementTableData
    {
        /// <summary>Reloads the record reference tables from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // ToList runs the query first, so the IdCodeLibelle.New projection after it runs in
            // memory rather than inside the database query, and the list keeps the Rang order.
            m_DisponibiliteList = rdc.Enregistrement_Disponibilite.OrderBy(d => d.Rang).ToList().Select(d => IdCodeLibelle.New(d.Id, d.CodeInterne, d.LibelleFr)).ToList();
            // ToDictionary throws if two entries share an Id, and it reads m_DisponibiliteList, so
            // it must follow the line above.
            m_DisponibiliteDictionary = m_DisponibiliteList.ToDictionary(x => x.Id);
            // There is no OrderBy here, so the entries come in whatever order the database
            // returns; the same holds for the TVA indicators and BlockGestion.
            m_NiveauCompletude = new CodeLibelleData<byte>(rdc.Enregistrement_NiveauCompletude.ToList().Select(n => IdCodeLibelle.New(n.Id, n.CodeInterne, n.LibelleFr)));
            // Casting Id to TypeNote does not check that the enum defines that value, so an
            // unknown id still becomes an entry.
            m_TypeNote = new CodeLibelleData<TypeNote>(rdc.Enregistrement_TypeNote.OrderBy(t => t.Rang).ToList().Select(t => IdCodeLibelle.New((TypeNote)t.Id, t.Code, t.LibelleFr)));
            m_TypeEvenementList = rdc.Enregistrement_TypeEvenement.OrderBy(t => t.Rang).ToList().Select(t => new TypeEvenementData
            {
                TypeEvenement = (TypeEvenement)t.Id, Rang = t.Rang, Nouveaute = t.Nouveaute, PrioriteNouveaute = t.PrioriteNouveaute, CodeCalipse = t.CodeCalipse,
                Libelle = t.Libelle, LibelleAbrege = t.LibelleAbrege, MentionEdition = t.MentionEdition, ClasseEvenement = (ClasseEvenement)t.IdClasseEvenement
            }).ToList();
            m_TypeEvenementDictionary = m_TypeEvenementList.ToDictionary(t => t.TypeEvenement);
            m_TypeElementData = LibelleData.New(rdc.Enregistrement_TypeElement.OrderBy(t => t.Rang).ToList().Select(t => IdLibelle.New((TypeElement)t.Id, t.LibelleFr)));
            m_TypePrixList = rdc.Enregistrement_TypePrix.OrderBy(t => t.Rang).ToList().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            m_TypePrixDictionary = m_TypePrixList.ToDictionary(x => x.Id, x => x.Libelle);
            m_IndicateurTVA7Data = LibelleData.New(rdc.Enregistrement_IndicateurTVA7.ToList().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            m_IndicateurTVA5_5Data = LibelleData.New(rdc.Enregistrement_IndicateurTVA5_5.ToList().Select(t => IdLibelle.New(t.Id, t.LibelleFr)));
            m_BlockGestionList = rdc.Enregistrement_BlockGestion.ToList().Select(b => IdLibelle.New(b.Id, b.LibelleFr)).ToList();
        }
    }
}
