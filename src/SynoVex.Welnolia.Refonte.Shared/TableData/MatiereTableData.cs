using System;
using System.Collections.Generic;
using System.Linq;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility;
using Const = SynoVex.Welnolia.Refonte.Constants;
using MatiereCategorie = SynoVex.Welnolia.Refonte.Constants.Matiere.Categorie;
using TypeEmploi = SynoVex.Welnolia.Refonte.Constants.Matiere.TypeEmploi;
using TypeGenreForme = SynoVex.Welnolia.Refonte.Constants.Matiere.TypeGenreForme;
using TypeSubGeo = SynoVex.Welnolia.Refonte.Constants.Matiere.TypeSubGeo;

namespace SynoVex.Welnolia.Refonte.Shared.TableData
{
    /// <summary>
    /// Subject-heading reference data: the characteristic lists, and the rules for which categories
    /// and usage types can follow the ones already chosen.
    /// </summary>
    public abstract class MatiereTableData
    {
        /// <summary>
        /// Caractéristique Catégorie (MAI_SCT_cv)
        /// </summary>
        protected volatile IList<IdLibelle<byte>> categorieList = null;

        protected volatile IDictionary<byte, string> categorieDictionary = null;

        /// <summary>
        /// Caractéristique Type Autorité (MAI_STA_cv)
        /// </summary>
        protected volatile IList<IdLibelle<byte>> typeAutoriteList = null;

        protected volatile IDictionary<byte, string> typeAutoriteDictionary = null;

        /// <summary>
        /// Caractéristique Type Emploi (MAI_STE_cv)
        /// </summary>
        protected volatile IList<IdLibelle<byte>> typeEmploiList = null;

        protected volatile IDictionary<byte, string> typeEmploiDictionary = null;

        /// <summary>
        /// Caractéristique Type de Sujet Géographique (MAI_STG_cv)
        /// </summary>
        protected volatile IList<IdLibelle<byte>> typeSubGeoList = null;

        protected volatile IDictionary<byte, string> typeSubGeoDictionary = null;

        public string GetCategorie(byte id)
        {
            return categorieDictionary.ItemOrDefault(id);
        }

        /// <summary>
        /// A null id gives "Non Renseigné". Ids other than 0, 1 and 2 give an empty string.
        /// </summary>
        public string GetGenreForme(byte? id)
        {
            var label = string.Empty;
            if (id.HasValue)
            {
                switch (id)
                {
                    case TypeGenreForme.IdAucun:
                        label = "Aucun";
                        break;
                    case TypeGenreForme.IdGenre:
                        label = "Genre";
                        break;
                    case TypeGenreForme.IdForme:
                        label = "Forme";
                        break;
                }
            }
            else
            {
                label = "Non Renseigné";
            }

            return label;
        }

        public string GetSujet(bool Sujet)
        {
            return Sujet ? "Oui" : "Non";
        }

        /// <summary>
        /// The ids come back in the order of categorieList, which is the order used as "sorted".
        /// </summary>
        public byte[] GetCategorieSortedIds()
        {
            return categorieList.Select(x => x.Id).ToArray();
        }

        public string GetTypeAutorite(byte id)
        {
            return typeAutoriteDictionary.ItemOrDefault(id);
        }

        public byte[] GetTypeAutoriteSortedIds()
        {
            return typeAutoriteList.Select(x => x.Id).ToArray();
        }

        public IList<IdLibelle<byte>> TypeAutoriteList
        {
            get { return typeAutoriteList; }
        }

        public string GetTypeEmploi(byte id)
        {
            return typeEmploiDictionary.ItemOrDefault(id);
        }

        public byte[] GetTypeEmploiSortedIds()
        {
            return typeEmploiList.Select(x => x.Id).ToArray();
        }

        public IList<IdLibelle<byte>> TypeEmploiList
        {
            get { return typeEmploiList; }
        }

        public string GetTypeSubGeo(byte id)
        {
            return typeSubGeoDictionary.ItemOrDefault(id);
        }

        public byte[] GetTypeSubGeoSortedIds()
        {
            return typeSubGeoList.Select(x => x.Id).ToArray();
        }

        public IList<IdLibelle<byte>> TypeSubGeoList
        {
            get { return typeSubGeoList; }
        }

        public IList<IdLibelle<byte>> CategorieList
        {
            get { return categorieList; }
        }

        /// <summary>
        /// Retourne la liste des catégories disponibles.
        /// </summary>
        /// <param name="currentIdsList">La liste des catégories actuelles.</param>
        /// <param name="idTypeSubGeo">Le type de sujet géographique.</param>
        /// <returns>La liste des identifiants des catégories disponibles (permet d'utiliser la collection entant que binding source pour une liste déroulante).</returns>
        public IList<byte> GetAllowedCategorieList(IList<byte> currentIdsList, byte? idTypeSubGeo)
        {
            // Starts from the sequence-based rules, then may drop the geographic category depending on the
            // geographic subject type.
            IList<byte> allowedCategorieList = GetAllowedCategorieList(currentIdsList);

            bool allowedToKeep = false;

            if (idTypeSubGeo.HasValue)
            {
                // The geographic category is kept when the type is IdAdmet, when the type is IdAdmetSiTete with exactly one
                // current category, or when the type is IdAdmetSiSubdiv with more than one. With no type, it is
                // always kept.
                allowedToKeep = (idTypeSubGeo.Value == TypeSubGeo.IdAdmet) || ((currentIdsList.Count == 1) && (idTypeSubGeo.Value == TypeSubGeo.IdAdmetSiTete)) || ((currentIdsList.Count > 1) && (idTypeSubGeo.Value == TypeSubGeo.IdAdmetSiSubdiv));
            }
            else
            {
                allowedToKeep = true;
            }

            if (!allowedToKeep)
            {
                // The list is a fresh List built on each call, so removing from it leaves the
                // cached categorieList untouched.
                allowedCategorieList.Remove(MatiereCategorie.IdNomGeographique);
            }

            return allowedCategorieList;
        }

        /// <summary>
        /// Retourne la liste des identifiants de catégories disponibles.
        /// </summary>
        /// <param name="currentIdsList">La liste des identifiants des catégories actuelles.</param>
        /// <returns>La liste des identifiants des catégories disponibles (permet d'utiliser la collection entant que binding source pour une liste déroulante).</returns>
        private IList<byte> GetAllowedCategorieList(IList<byte> currentIdsList)
        {
            // The allowed set depends only on the last category chosen, plus whether 5 already
            // appears. Example: [5, 1] gives {4, 1, 8}, so 5 cannot be picked twice.
            if (currentIdsList.Count == 0)
            {
                return categorieList.Select(x => x.Id).ToList();
            }

            switch (currentIdsList.Last())
            {
                case MatiereCategorie.IdNomCommun:
                    if (currentIdsList.Contains(MatiereCategorie.IdChronologique))
                    {
                        return new List<byte>(new byte[] { MatiereCategorie.IdNomGeographique, MatiereCategorie.IdNomCommun, MatiereCategorie.IdGenreForme });
                    }
                    else
                    {
                        return new List<byte>(new byte[] { MatiereCategorie.IdNomGeographique, MatiereCategorie.IdChronologique, MatiereCategorie.IdNomCommun, MatiereCategorie.IdGenreForme });
                    }
                case MatiereCategorie.IdGenreForme:
                    if (currentIdsList.Contains(MatiereCategorie.IdChronologique))
                    {
                        return new List<byte>(new byte[] { MatiereCategorie.IdNomGeographique, MatiereCategorie.IdNomCommun, MatiereCategorie.IdGenreForme });
                    }
                    else
                    {
                        return new List<byte>(new byte[] { MatiereCategorie.IdNomGeographique, MatiereCategorie.IdChronologique, MatiereCategorie.IdNomCommun, MatiereCategorie.IdGenreForme });
                    }
                case MatiereCategorie.IdNomGeographique:
                    return new List<byte>(new byte[] { MatiereCategorie.IdNomGeographique, MatiereCategorie.IdChronologique, MatiereCategorie.IdNomCommun, MatiereCategorie.IdGenreForme });
                case MatiereCategorie.IdChronologique:
                    return new List<byte>(new byte[] { MatiereCategorie.IdChronologique, MatiereCategorie.IdNomCommun, MatiereCategorie.IdGenreForme });
                // An unlisted last category allows {4, 5, 1, 8} when it is the only entry, and the
                // full list otherwise.
                default:
                    if (currentIdsList.Count == 1)
                    {
                        return new List<byte>(new byte[] { MatiereCategorie.IdNomGeographique, MatiereCategorie.IdChronologique, MatiereCategorie.IdNomCommun, MatiereCategorie.IdGenreForme });
                    }
                    else
                    {
                        return categorieList.Select(x => x.Id).ToList();
                    }
            }
        }

        /// <summary>
        /// Retourne la liste des types d'emploi disponibles.
        /// </summary>
        /// <param name="currentIdsList">La liste des types d'emploi actuelles.</param>
        /// <returns>La liste des identifiants des types d'emploi disponibles (permet d'utiliser la collection entant que binding source pour une liste déroulante).</returns>
        public IList<byte> GetAllowedTypeEmploiList(IList<byte> currentIdsList)
        {
            // IdEnTete is offered only as the first entry. After that, only IdEnTeteOuEnSubdiv and IdEnSubdiv are allowed.
            if (currentIdsList.Count == 0)
            {
                return new List<byte>(new byte[] { TypeEmploi.IdEnTeteOuEnSubdiv, TypeEmploi.IdEnTete });
            }
            return new List<byte>(new byte[] { TypeEmploi.IdEnTeteOuEnSubdiv, TypeEmploi.IdEnSubdiv });
        }
    }
}
