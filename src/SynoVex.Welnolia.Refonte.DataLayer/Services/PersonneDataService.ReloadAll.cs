/*
 * Reloads the person reference data. Ten lookup tables are each read into an id-label list ordered
 * by Rang, with a dictionary built from that list. Five lower-case label sets are then built from
 * the already loaded profession, fictional character, noble title, religious title and lineage
 * lists. The management blocks, ordered by id, come last.
 */
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class PersonneDataService
    {
        /// <summary>Loads the person lookup tables, the lower-case qualifier sets GetIdTypeQualificatif reads and the management blocks.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            formeNomList = rdc.Personne_FormeNom.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            formeNomDictionary = formeNomList.ToDictionary(x => x.Id, x => x.Libelle);
            professionList = rdc.Personne_Profession.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            professionDictionary = professionList.ToDictionary(x => x.Id, x => x.Libelle);
            typeNomList = rdc.Personne_TypeNom.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeNomDictionary = typeNomList.ToDictionary(x => x.Id, x => x.Libelle);
            // Each dictionary is built from its list, so a repeated id throws there and leaves
            // every later field unchanged.
            typeQualificatifList = rdc.Personne_TypeQualificatif.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeQualificatifDictionary = typeQualificatifList.ToDictionary(x => x.Id, x => x.Libelle);
            personnageFictifList = rdc.Personne_PersonnageFictif.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            personnageFictifDictionary = personnageFictifList.ToDictionary(x => x.Id, x => x.Libelle);
            titreNobiliaireList = rdc.Personne_TitreNobiliaire.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            titreNobiliaireDictionary = titreNobiliaireList.ToDictionary(x => x.Id, x => x.Libelle);
            titreReligieuxList = rdc.Personne_TitreReligieux.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            titreReligieuxDictionary = titreReligieuxList.ToDictionary(x => x.Id, x => x.Libelle);
            ligneeList = rdc.Personne_Lignee.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            ligneeDictionary = ligneeList.ToDictionary(x => x.Id, x => x.Libelle);
            epoqueList = rdc.Personne_Epoque.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            epoqueDictionary = epoqueList.ToDictionary(x => x.Id, x => x.Libelle);
            periodeHistoriqueList = rdc.Personne_PeriodeHistorique.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            periodeHistoriqueDictionary = periodeHistoriqueList.ToDictionary(x => x.Id, x => x.Libelle);
            // The sets are built from the lists above, so they must come after them. ToLower
            // follows the current culture, so a caller must lower-case its input the same way to
            // match: a stored label 'Comte' is found only as 'comte'.
            m_PersonnageFictifSet = new HashSet<string>(personnageFictifList.Select(x => x.Libelle.ToLower()));
            // Two labels that differ only by case become one set entry; a set records presence
            // only, not the id.
            m_TitreNobilaireSet = new HashSet<string>(titreNobiliaireList.Select(x => x.Libelle.ToLower()));
            m_TitreReligieuxSet = new HashSet<string>(titreReligieuxList.Select(x => x.Libelle.ToLower()));
            m_ProfessionSet = new HashSet<string>(professionList.Select(x => x.Libelle.ToLower()));
            m_LigneeSet = new HashSet<string>(ligneeList.Select(x => x.Libelle.ToLower()));
            m_BlockGestionList = rdc.Personne_BlockGestion.OrderBy(t => t.Id).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
        }
    }
}
