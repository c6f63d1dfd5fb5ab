/*
 * Builds, for each brand the loaded prefix data refers to, the brand data the ISBN agency export
 * needs: active state, reference labels, owner and one postal address. Labels come from one call
 * covering all brands. Brand rows are then read in chunks of 1024 ids, and each row's chosen
 * address goes to UpdateMarqueData.
 */
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Utility;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Velralor
{
    public partial class AgenceInternationaleISBNExporter
    {
        /// <summary>Brands of the prefixes: active reference label, owner and first address (own unless personal, then editorial department, then owner).</summary>
        private void LoadMarqueDataDict(RefonteDataContext rdc)
        {
            // Distinct keeps each brand once, so the dictionary Add below never meets a repeated
            // key from this list.
            var idsMarque = m_PIIDDataList.Select(p => p._IdMarque).Distinct().ToList();
            var libelles = MarqueDataService.GetLibelleReferenceActive(idsMarque, rdc);
            m_MarqueDataDict = new Dictionary<int, MarqueData>(idsMarque.Count);
            foreach (var idsChunk in idsMarque.AsChunks(1024))
            {
                foreach (var sm in rdc.Societe_Marque.Where(m => idsChunk.Contains(m.Id)).ToList())
                {
                    var marqueData = new MarqueData
                    {
                        IdMarque = sm.Id,
                        IsActive = sm.IdStatut == (byte)Constants.Global.Statut.Actif,
                        FormeLongue = libelles[sm.Id][0],
                        _FormeClassement = libelles[sm.Id][1],
                        _CoordonnéesPersonnelles = sm.CoordonneesPersonnelles,
                        _IdAdressable = sm.IdAdressable,
                        _IdAdressableDepartementEditorial = sm.Societe_DepartementEditorial?.IdAdressable,
                        _IdActeurJuridiqueProprietaire = sm.IdActeurJuridiqueProprietaire,
                        _IdLocaliteNationaliteActeurJuridiqueProprietaire = sm.Societe_ActeurJuridique.IdLocaliteNationalite,
                        _IdAdressableActeurJuridiqueProprietaire = sm.Societe_ActeurJuridique.IdAdressable
                    };
                    // Candidates in priority order: the brand's own addressable unless personal
                    // coordinates are set, then its editorial department's, then the owner's.
                    // Nulls are dropped; each candidate gives its lowest-Rang address or else its
                    // first inherited one, and the first candidate that yields an address wins. A
                    // brand with personal coordinates and no department falls back to the owner's
                    // address.
                    var adresse = new[] { marqueData._CoordonnéesPersonnelles ? null : sm.MoyenDeLiaison_Adressable, sm.Societe_DepartementEditorial?.MoyenDeLiaison_Adressable, sm.Societe_ActeurJuridique.MoyenDeLiaison_Adressable }
                        .Where(a => a != null)
                        .Select(a => a.MoyenDeLiaison_Adresse.OrderBy(ad => ad.Rang).FirstOrDefault() ?? a.MoyenDeLiaison_HeritageAdresse.Select(h => h.MoyenDeLiaison_Adresse).FirstOrDefault())
                        .FirstOrDefault(ad => ad != null);
                    // When no candidate gives an address, UpdateMarqueData is skipped but the
                    // brand is still added.
                    if (adresse != null)
                        UpdateMarqueData(marqueData, adresse, adresse.MoyenDeLiaison_Telecoordonnee.OrderBy(tc => tc.Rang).ToList());
                    m_MarqueDataDict.Add(sm.Id, marqueData);
                }
            }
        }
    }
}
