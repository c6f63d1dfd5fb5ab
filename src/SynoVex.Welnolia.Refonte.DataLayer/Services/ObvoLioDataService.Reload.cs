/*
 * Reloads the ObvoLio reference data: movement states and entity types as id-label lists with
 * dictionaries, and reverse lookups that map a code or a French label to an id for countries,
 * languages and person qualifiers.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.Shared;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class ObvoLioDataService : ObvoLioTableData
    {
        /// <summary>Reloads the ObvoLio reference tables from the database; ISO and language code keys are lowercase.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            m_EtatMouvementList = rdc.ObvoLio_EtatMouvement.OrderBy(e => e.Id).ToList().Select(e => IdLibelle.New(e.Id, e.LibelleFr)).ToList();
            m_EtatMouvementDictionary = m_EtatMouvementList.ToDictionary(x => x.Id, x => x.Libelle);
            m_TypeEntiteList = rdc.ObvoLio_TypeEntite.OrderBy(e => e.Id).ToList().Select(e => IdLibelle.New(e.Id, e.LibelleFr)).ToList();
            m_TypeEntiteDictionary = m_TypeEntiteList.ToDictionary(x => x.Id, x => x.Libelle);
            // Codes are trimmed and lower-cased before grouping, so callers must normalise a code
            // the same way; codes ' Ab' and 'ab' both give the key 'ab', and the first row read
            // keeps its id.
            m_IdLocaliteFromCodeIso3166 = rdc.Global_LocalitePaysIso3166_1.ToList().GroupBy(l => l.Code.Trim().ToLower()).ToDictionary(g => g.Key, g => g.First().Id);
            m_IdLangueFromCode = rdc.Global_Langue.ToList().GroupBy(l => l.Code.Trim().ToLower()).ToDictionary(g => g.Key, g => g.First().Id);
            // Labels are keyed as stored, with no trimming or case change; GroupBy collapses
            // repeated labels so ToDictionary does not meet a duplicate key, and the first row
            // read wins.
            m_PersonnageFictifDict = rdc.Personne_PersonnageFictif.ToList().GroupBy(p => p.LibelleFr).ToDictionary(g => g.Key, g => g.First().Id);
            m_TitreReligieuxDict = rdc.Personne_TitreReligieux.ToList().GroupBy(p => p.LibelleFr).ToDictionary(g => g.Key, g => g.First().Id);
            m_TitreNobiliaireDict = rdc.Personne_TitreNobiliaire.ToList().GroupBy(p => p.LibelleFr).ToDictionary(g => g.Key, g => g.First().Id);
            m_ProfessionDict = rdc.Personne_Profession.ToList().GroupBy(p => p.LibelleFr).ToDictionary(g => g.Key, g => g.First().Id);
            m_LigneeDict = rdc.Personne_Lignee.ToList().GroupBy(p => p.LibelleFr).ToDictionary(g => g.Key, g => g.First().Id);
        }
    }
}
