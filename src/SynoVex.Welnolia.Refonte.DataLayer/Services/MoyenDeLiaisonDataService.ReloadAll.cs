/*
 * Reloads the four contact-detail reference tables (address, service, telecoordinate and street
 * types), each read in Rang order into an id-label list plus a dictionary built from that list.
 * The four pairs do not depend on one another, so their order in the method does not matter.
 */
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
    public partial class MoyenDeLiaisonDataService
    {
        /// <summary>Loads the address, service, telecoordinate and street types from the database.</summary>
        public void ReloadAll(RefonteDataContext rdc)
        {
            // The list keeps the Rang order for display, and the dictionary serves lookups by id;
            // building the dictionary throws if an id repeats.
            typeAdresseList = rdc.MoyenDeLiaison_TypeAdresse.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeAdresseDictionary = typeAdresseList.ToDictionary(x => x.Id, x => x.Libelle);
            typeServiceList = rdc.MoyenDeLiaison_TypeService.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeServiceDictionary = typeServiceList.ToDictionary(x => x.Id, x => x.Libelle);
            typeTelecoordonneeList = rdc.MoyenDeLiaison_TypeTelecoordonnee.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeTelecoordonneeDictionary = typeTelecoordonneeList.ToDictionary(x => x.Id, x => x.Libelle);
            typeVoieList = rdc.MoyenDeLiaison_TypeVoie.OrderBy(t => t.Rang).AsEnumerable().Select(t => IdLibelle.New(t.Id, t.LibelleFr)).ToList();
            typeVoieDictionary = typeVoieList.ToDictionary(x => x.Id, x => x.Libelle);
        }
    }
}
