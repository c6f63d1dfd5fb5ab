/*
 * This file changes the states of ONIX movement rows, one at a time through UpdateMouvement or
 * many at once through ModificationGroupee. Both entry points demand
 * Habilitation.ImportONIX.Lecture, do their work inside Run and call SubmitChanges once at the
 * end. The static Apply holds the rule that maps an action onto a row, and both entry points use
 * it for purges.
 */
using System.Linq;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Welnolia.Refonte.Constants.Utilisateur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ImportONIX;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;

namespace SynoVex.Welnolia.Refonte.AppLayer.Services
{
    /// <summary>
    /// ONIX imports: the actions on waiting movements. A corrected movement goes back to "not processed",
    /// for the import run to take it again; a purged one is abandoned.
    /// </summary>
    public class ImportONIXDomainService : ServiceBase, IImportONIXDomainService
    {
        public MouvementRapportAction UpdateMouvement(MouvementAction action)
        {
            CustomPrincipal.DemandRole(Habilitation.ImportONIX.Lecture);
            return Run(rdc =>
            {
                // Single throws when no movement, or more than one, has the requested id, so an
                // unknown id fails before any change is made.
                var mouvement = rdc.ImportsFichiers_FichierONIXMouvement.Single(m => m.Id == action.IdMouvement);
                Apply(mouvement, action);
                rdc.SubmitChanges("ImportONIX.UpdateMouvement");
                // The report is read from the entity after Apply, so it returns the new state, and
                // IdClassement is null whenever a correction reset it.
                return new MouvementRapportAction { IdEnregistrement = mouvement.IdEnregistrement, IdEtat = mouvement.IdEtat, IdClassement = mouvement.IdClassement };
            });
        }

        /// <summary>Add purges (abandons) every movement; Delete takes the abandoned ones back to "not processed".</summary>
        public void ModificationGroupee(DataContracts.ImportONIX.ModificationGroupee modificationGroupee)
        {
            CustomPrincipal.DemandRole(Habilitation.ImportONIX.Lecture);
            // Any operation other than Add or Delete returns at once, without entering Run or
            // touching data.
            if (modificationGroupee.PurgeChange != Operation.Add && modificationGroupee.PurgeChange != Operation.Delete)
                return;
            Run(rdc =>
            {
                // The ids are queried in chunks of 1000 rather than in one Contains over the whole
                // list, yet every change still goes out in the single SubmitChanges after the
                // loop.
                foreach (var ids in modificationGroupee.IdsMouvement.AsChunks(1000))
                {
                    foreach (var mouvement in rdc.ImportsFichiers_FichierONIXMouvement.Where(m => ids.Contains(m.Id)))
                    {
                        // Add reuses Apply with a purge-only action, so a movement in NonTraité
                        // ends up Abandonné by the same rule as a single purge.
                        if (modificationGroupee.PurgeChange == Operation.Add)
                            Apply(mouvement, new MouvementAction(mouvement.Id) { Purge = true });
                        else if (mouvement.IdEtat == FichierONIXEtatMouvement.Abandonné)
                            mouvement.IdEtat = FichierONIXEtatMouvement.NonTraité;
                    }
                }
                rdc.SubmitChanges("ImportONIX.ModificationGroupee");
            });
        }

        /// <summary>Applies an action to its movement: purge abandons it, any correction or a re-run sends it back to the import.</summary>
        public static void Apply(ImportsFichiers_FichierONIXMouvement mouvement, MouvementAction action)
        {
            // A purge wins over everything else: the method returns before the corrections, so any
            // EAN or record correction in the same action is dropped.
            if (action.Purge)
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.Abandonné;
                return;
            }
            // A null or empty corrected EAN keeps the current value; it never clears it.
            if (!string.IsNullOrEmpty(action.EANPapierRectifie))
                mouvement.EANPapier = action.EANPapierRectifie;
            if (!string.IsNullOrEmpty(action.EANNumeriqueRectifie))
                mouvement.EANNumerique = action.EANNumeriqueRectifie;
            if (action.IdEnregistrementRectifie.HasValue)
                mouvement.IdEnregistrementPapierForce = action.IdEnregistrementRectifie;
            // The three correction tests are repeated here, so any correction that was applied
            // also resets the row. For example, an action whose only field is EANPapierRectifie
            // sets EANPapier, moves the row to NonTraité and nulls its classification and
            // rejection type.
            if (action.Retraiter || !string.IsNullOrEmpty(action.EANPapierRectifie) || !string.IsNullOrEmpty(action.EANNumeriqueRectifie) || action.IdEnregistrementRectifie.HasValue)
            {
                mouvement.IdEtat = FichierONIXEtatMouvement.NonTraité;
                mouvement.IdClassement = null;
                mouvement.IdTypeRejet = null;
            }
        }
    }
}
