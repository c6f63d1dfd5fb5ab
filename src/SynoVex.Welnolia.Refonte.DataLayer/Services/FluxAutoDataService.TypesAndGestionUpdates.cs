/*
 * Saves edits to brand and supplier management rows and to brand filter rules through a LINQ to
 * SQL RefonteDataContext. Filter rules have a priority. UpdateMarqueFilterDatasLinq validates a
 * batch of filter rows, removes the requested filters and their conditions, then inserts or
 * updates each row and passes its three checkbox lists to ProcessConditions. ProcessConditions
 * stages condition inserts, deletes and audit updates, and the caller then submits them. The two
 * other update methods copy editable fields onto rows that already exist. Each method catches
 * exceptions and reports them through its return value instead of rethrowing.
 */
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Enregistrement;
using SynoVex.Welnolia.Refonte.Constants.FluxAuto;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.FluxAuto;
using SynoVex.Welnolia.Refonte.DataLayer.Linq;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Transactions;
using IsolationLevel = System.Data.IsolationLevel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Services
{
	#region Class FluxAutoDataService
	#region Attributes, accessors, constructor
	public partial class FluxAutoDataService
	{
	#endregion
		internal class FluxAutoSearchData
		{
			public FluxAutoListData listData;
		}

		internal class FluxAutoSocieteSearchData
		{
			public FluxAutoSocieteListData listData;
		}

		#region MouvementInfo
		/// <summary>
		/// Holds a file id, a state byte and an optional record id; SocieteMouvementInfo extends it
		/// with an external id string.
		/// </summary>
		private class MouvementInfo
		{
			#region Properties
			public int IdFichier { get; set; }
			public byte IdEtat { get; set; }
			public Nullable<int> IdEnregistrement { get; set; }
			#endregion
		}
		#endregion

		#region SocieteMouvementInfo
		private class SocieteMouvementInfo : MouvementInfo
		{
			#region Properties
			public string IdExterne { get; set; }
			#endregion
		}
		#endregion

		#region Comparers
		/// <summary>
		/// Adapts RaisonInaccessibilitéComparer to IComparer&lt;IComparable&gt; by casting both
		/// arguments, so an argument of any other type fails at the cast.
		/// </summary>
		private class LocalRaisonInaccessibilitéComparer : IComparer<IComparable>
		{
			#region Attributes, accessors, constructor
			#region Instances
			/// <summary>
			/// Single shared instance; the private constructor prevents others.
			/// </summary>
			public static readonly LocalRaisonInaccessibilitéComparer Instance = new LocalRaisonInaccessibilitéComparer();
			#endregion
			#region Constructor
			private LocalRaisonInaccessibilitéComparer()
			{
			}
			#endregion

			#endregion
			#region Methods

			#region Compare
			public int Compare(IComparable x, IComparable y)
			{
				return RaisonInaccessibilitéComparer.Instance.Compare((RaisonInaccessibilité)x, (RaisonInaccessibilité)y);
			}


			#endregion

			#endregion
		}
		#endregion



		#region Methods

		#region UpdateFournisseurDatasLinq

		#region UpdateMarqueFilterDatasLinq
		/// <summary>
		/// Returns an empty string on success or the exception message on failure. Submits made
		/// before a failure are not undone by this method.
		/// </summary>
		private string UpdateMarqueFilterDatasLinq(RefonteDataContext rdc, ICollection<FluxAutoGestionMarqueFilterData> col_FAGMFD, ICollection<FluxAutoGestionMarqueFilterData> col_FAGMFD_Del, int? pIdUtilisateur = null)
		{
			try
			{
				List<FluxAuto_MarquesGestionFilter> lToDel = new List<FluxAuto_MarquesGestionFilter>();

				if (col_FAGMFD_Del.Any())
				{
					// The ids are passed through Contains, so the two queries below translate to
					// an IN filter.
					IEnumerable<int> GF_ToDel = col_FAGMFD_Del.Select(d => d.IdMarqueGestionFilter);
					// The conditions of each filter being removed are staged for deletion along
					// with the filter itself.
					List<FluxAuto_MarquesGestionFilterCondition> lConditionToDel = rdc.FluxAuto_MarquesGestionFilterCondition.Where(c => GF_ToDel.Contains(c.IdMarqueGestionFilter)).ToList();
					rdc.FluxAuto_MarquesGestionFilterCondition.DeleteAllOnSubmit(lConditionToDel);

					lToDel = rdc.FluxAuto_MarquesGestionFilter.Where(m => GF_ToDel.Contains(m.Id)).ToList();
				}

				// Priority and mode must both be at least 1.
				if (col_FAGMFD.Where(c => c.Priorite < 1).Any())
					throw new InvalidOperationException("Vous devez selectionner une priorité.");

				if (col_FAGMFD.Where(c => c.IdMode < 1).Any())
					throw new InvalidOperationException("Vous devez selectionner un mode.");

				// Priorities must be distinct within the batch. For example, priorities 1, 2, 2,
				// 3, 3 produce the message listing "2, 3".
				List<byte> listPriorityInError = col_FAGMFD.GroupBy(c => c.Priorite).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
				if (listPriorityInError.Any())
					throw new InvalidOperationException("Vous ne pouvez pas avoir plusieurs lignes avec la même priorité : " + string.Join(", ", listPriorityInError) + ".");

				List<int> idsToDelete = lToDel.Select(d => d.Id).ToList();
				List<int> idsInBatch = col_FAGMFD.Select(d => d.IdMarqueGestionFilter).ToList();
				foreach (FluxAutoGestionMarqueFilterData MGFD in col_FAGMFD)
				{
					// Looks for a stored filter of the same brand that has the same priority and
					// will survive this call. It excludes the row itself, rows being deleted and
					// rows in the batch, since batch rows were already checked against each other.
					// For example, stored filter 7 with priority 2 blocks a new priority-2 row,
					// unless 7 is in the deletion list.
					if (rdc.FluxAuto_MarquesGestionFilter.Any(m => m.IdMarqueGestion == MGFD.IdMarqueGestion && m.Priorite == MGFD.Priorite && m.Id != MGFD.IdMarqueGestionFilter && !idsToDelete.Contains(m.Id) && !idsInBatch.Contains(m.Id)))
						throw new InvalidOperationException(string.Format("Vous ne pouvez pas avoir plusieurs lignes avec la même priorité ({0}).", MGFD.Priorite));
				}

				if (lToDel.Any())
				{
					rdc.FluxAuto_MarquesGestionFilter.DeleteAllOnSubmit(lToDel);
					// Deletions get their own submit, so they reach the database before any insert
					// or update is sent.
					rdc.SubmitChanges("UpdateMarqueFilterDatasLinq - Suppression ");
				}

				foreach (FluxAutoGestionMarqueFilterData MGFD in col_FAGMFD)
				{
					// A row whose IdMarqueGestionFilter matches no stored id, such as 0, is
					// treated as new.
					FluxAuto_MarquesGestionFilter fAMGF = rdc.FluxAuto_MarquesGestionFilter.SingleOrDefault(MGF => MGF.Id == MGFD.IdMarqueGestionFilter);
					if (fAMGF == null)
					{
						fAMGF = new FluxAuto_MarquesGestionFilter()
						{
							IdMarqueGestion = MGFD.IdMarqueGestion,
							Priorite = MGFD.Priorite,
							IdMode = MGFD.IdMode,
							IdUtilisateurModification = pIdUtilisateur,
							DateCreation = DateTime.Now,
							DateModification = DateTime.Now,
						};
						rdc.FluxAuto_MarquesGestionFilter.InsertOnSubmit(fAMGF);
						// This submit gives fAMGF its database Id, and the conditions below need
						// that Id.
						rdc.SubmitChanges("UpdateMarqueFilterDatasLinq - New ");
						ProcessConditions(rdc, fAMGF.Id, MGFD.TypeListET, FluxAutoMarqueGestionFilterOperateur.Et, pIdUtilisateur);
						ProcessConditions(rdc, fAMGF.Id, MGFD.TypeListOU, FluxAutoMarqueGestionFilterOperateur.Ou, pIdUtilisateur);
						ProcessConditions(rdc, fAMGF.Id, MGFD.TypeListSAUF, FluxAutoMarqueGestionFilterOperateur.Sauf, pIdUtilisateur);
					}
					else
					{
						// An existing filter keeps its IdMarqueGestion; only the priority, mode
						// and audit fields change.
						fAMGF.Priorite = MGFD.Priorite;
						fAMGF.IdMode = MGFD.IdMode;
						fAMGF.IdUtilisateurModification = pIdUtilisateur;
						fAMGF.DateModification = DateTime.Now;

						ProcessConditions(rdc, fAMGF.Id, MGFD.TypeListET, FluxAutoMarqueGestionFilterOperateur.Et, pIdUtilisateur);
						ProcessConditions(rdc, fAMGF.Id, MGFD.TypeListOU, FluxAutoMarqueGestionFilterOperateur.Ou, pIdUtilisateur);
						ProcessConditions(rdc, fAMGF.Id, MGFD.TypeListSAUF, FluxAutoMarqueGestionFilterOperateur.Sauf, pIdUtilisateur);
					}
				}
				// Sends the updates and all staged condition changes together.
				rdc.SubmitChanges("UpdateMarqueFilterDatasLinq");
			}
			catch (Exception e)
			{
				return e.Message;
			}

			return string.Empty;
		}

		/// <summary>
		/// Process Filters conditions
		/// </summary>
		private void ProcessConditions(RefonteDataContext rdc, int idMarqueGestionFilter, IEnumerable<IdLibelleCheck<byte>> Types, FluxAutoMarqueGestionFilterOperateur operateur, int? idUtilisateur)
		{
			// A null list leaves every condition of this operator unchanged.
			if (Types == null) return;

			// Loads the filter's conditions for this operator once, so the lookups below run in
			// memory. For a filter that was just inserted, this list is empty.
			List<FluxAuto_MarquesGestionFilterCondition> lCond = rdc.FluxAuto_MarquesGestionFilterCondition
						.Where(c => c.IdMarqueGestionFilter == idMarqueGestionFilter &&
							c.IdOperateur == operateur.GetId()).ToList();

			foreach (IdLibelleCheck<byte> currType in Types)
			{
				// Only the types present in Types are touched, and types absent from it keep their
				// conditions. An unchecked type deletes its condition if one exists. A checked
				// type updates the existing condition or inserts a new one.
				if (!currType.Check)
				{
					FluxAuto_MarquesGestionFilterCondition todelete = lCond.FirstOrDefault(c => c.IdType == currType.Id);
					if (todelete != null)
						rdc.FluxAuto_MarquesGestionFilterCondition.DeleteOnSubmit(todelete);
				}
				else
				{
					FluxAuto_MarquesGestionFilterCondition doUpdate = lCond.FirstOrDefault(c => c.IdType == currType.Id);
					if (doUpdate != null)
					{
						//Update
						doUpdate.IdUtilisateurModification = idUtilisateur;
						// An existing checked condition only has its audit fields refreshed.
						doUpdate.DateModification = DateTime.Now;
					}
					else
					{
						//Insert
						rdc.FluxAuto_MarquesGestionFilterCondition.InsertOnSubmit(new FluxAuto_MarquesGestionFilterCondition()
						{
							IdMarqueGestionFilter = idMarqueGestionFilter,
							IdType = currType.Id,
							IdOperateur = operateur.GetId(),
							IdUtilisateurModification = idUtilisateur,
							DateCreation = DateTime.Now,
							DateModification = DateTime.Now,
						});
					}
				}
			}
		}
		#endregion

		#region UpdateMarqueDatasLinq
		/// <summary>
		/// Copies Actif and MarqueId onto each matching brand row. Ids with no match are skipped.
		/// pIdUtilisateur overrides the per-row user when it is not null. Returns false on any
		/// exception and discards the message.
		/// </summary>
		private Boolean UpdateMarqueDatasLinq(RefonteDataContext rdc, ICollection<FluxAutoGestionMarqueData> col_FAGMD, int? pIdUtilisateur = null)
		{
			try
			{
				// ToList is needed to use List.ForEach. Each row costs one query.
				col_FAGMD.ToList().ForEach(Maj =>
				{
					FluxAuto_MarquesGestion fAMG = rdc.FluxAuto_MarquesGestion.Where(M => M.Id == Maj.Id).SingleOrDefault();
					if (fAMG != null)
					{
						fAMG.Actif = Maj.Actif;
						fAMG.MarqueId = Maj.MarqueId;
						fAMG.IdUtilisateurModification = pIdUtilisateur ?? Maj.idUtilisateurModification;
						fAMG.DateModification = DateTime.Now;
					}
				});
				rdc.SubmitChanges("UpdateMarqueDatasLinq");
			}
			catch (Exception e)
			{
				string sError = e.Message;
				return false;
			}

			return true;
		}
		#endregion

		#region UpdateFournisseurDatasLinq
		/// <summary>
		/// Same pattern as UpdateMarqueDatasLinq for supplier rows, copying the activation,
		/// eligibility and export fields.
		/// </summary>
		private Boolean UpdateFournisseurDatasLinq(RefonteDataContext rdc, ICollection<FluxAutoGestionFournisseurData> col_FAGFD, int? pIdUtilisateur = null)
		{
			try
			{
				col_FAGFD.ToList().ForEach(Maj =>
				{
					FluxAuto_FournisseursGestion FAFG = rdc.FluxAuto_FournisseursGestion.Where(F => F.Id == Maj.Id).SingleOrDefault();
					if (FAFG != null)
					{
						FAFG.Actif = Maj.Actif;
						FAFG.MajDilicom = Maj.MajDilicom;
						FAFG.EligibleLDSLH = Maj.EligibleLDSLH;
						FAFG.EligibleAPLH = Maj.EligibleAPLH;
						FAFG.Export = Maj.Export;
						FAFG.ExportName = Maj.ExportName;
						FAFG.IdUtilisateurModification = pIdUtilisateur ?? Maj.idUtilisateurModification;
						FAFG.DateModification = DateTime.Now;
					}
				});
				rdc.SubmitChanges("UpdateFournisseurDatasLinq");
			}
			catch (Exception e)
			{
				string sError = e.Message;
				return false;
			}

			return true;
		}
		#endregion

		#endregion
		#endregion


	}
	#endregion
}
