/*
 * Turns a drill-down path into query criteria. Apply builds a new SocieteQuery from the given one
 * and, for each entry of m_Path in order, replaces one filter with that entry's single value. Each
 * case clears its collection before adding, so a later entry of the same type overrides an earlier
 * one, and an unsupported type throws.
 */
using System;
using SynoVex.Welnolia.Refonte.ClientLayer.Ventilateur;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ClientLayer.Societe;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.Search.Societe;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ClientLayer;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class SocieteVentilateurViewModel : SocieteVentilateurViewModelBase
    {
        public SocieteVentilateurViewModel(SocieteQuery query)
            : base(query)
        {
        }

        /// <summary>
        /// Example: a path of IdTypeEntite 3 then IdEtat 2 leaves IdTypeEntite = {3} and
        /// Gestion.EtatCollection = {(Etat)2}, with every other filter as built from societeQuery.
        /// </summary>
        public override SocieteQuery Apply(SocieteQuery societeQuery)
        {
            var sq = new SocieteQuery(societeQuery);

            foreach (var item in m_Path)
            {
                switch (item.VentilationType)
                {
                    case VentilationType.IdTypeEntite:
                        sq.IdTypeEntite.Clear();
                        sq.IdTypeEntite.Add((byte)item.Id);
                        break;
                    case VentilationType.IdCategorieJuridique:
                        sq.IdCategorieJuridique.Clear();
                        sq.IdCategorieJuridique.Add((byte)item.Id);
                        break;
                    case VentilationType.IdEtat:
                        sq.Gestion.EtatCollection.Clear();
                        sq.Gestion.EtatCollection.Add((Etat)item.Id);
                        break;
                    case VentilationType.IdStatut:
                        sq.Gestion.StatutCollection.Clear();
                        sq.Gestion.StatutCollection.Add((Statut)item.Id);
                        break;
                    case VentilationType.IdDiffuseur:
                        sq.VentilationIdDiffuseur.Clear();
                        // Id is cast to the element type of each target collection: byte, Etat,
                        // Statut or EntiteReference.
                        sq.VentilationIdDiffuseur.Add((EntiteReference)item.Id);
                        break;
                    case VentilationType.IdDistributeur:
                        sq.VentilationIdDistributeur.Clear();
                        sq.VentilationIdDistributeur.Add((EntiteReference)item.Id);
                        break;
                    case VentilationType.IdSuiviPar:
                        sq.IdUtilisateurSuiviPar.Clear();
                        // This case reads item.ID; when it has no value, 0 is added, so the filter
                        // still holds exactly one entry.
                        if (!item.ID.HasValue)
                        {
                            sq.IdUtilisateurSuiviPar.Add(0);
                        }
                        else
                        {
                            sq.IdUtilisateurSuiviPar.Add(item.ID.Value);
                        }
                        break;
                    // Any VentilationType without a case stops Apply with an exception naming the
                    // type and id.
                    default:
                        throw new Exception(string.Format("Unknown ventilationtype {0} {1}",
                            item.VentilationType, item.Id));
                }

            }

            return sq;
        }
    }
}
