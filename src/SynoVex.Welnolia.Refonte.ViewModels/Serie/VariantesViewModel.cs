/*
 * Edits a list of title variants as a ranked list whose items wrap SingleTitreViewModel objects
 * built from the shared Model list. Reload rebuilds the items from Model. BeginEdit snapshots
 * Model, CancelEdit restores Model from that snapshot and rebuilds the items, and EndEdit writes
 * the items' titles back into Model in list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SynoVex.Welnolia.Refonte.DataContracts.Domain;
using static SynoVex.Welnolia.Refonte.DataContracts.Domain.TitreDetails;
using SynoVex.Welnolia.Refonte.ViewModels.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Extensions.Titre;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Serie
{
	public class VariantesViewModel : RankedListViewModel<VarianteViewModel>, IEditableObject
	{
		public IList<SingleTitre> Model;
		/// <summary>
		/// Filled by BeginEdit with new SingleTitre objects rather than Model's own, then read back
		/// by CancelEdit.
		/// </summary>
		private readonly List<SingleTitre> m_BackupModel = new List<SingleTitre>();

		public VariantesViewModel(IList<SingleTitre> model)
		{
			Model = model;
			Reload();
		}

		public override bool CanAdd
		{
			get { return true; }
		}

		protected override bool CanEdit(VarianteViewModel item)
		{
			return true;
		}

		protected override void Add()
		{
			SingleTitreViewModel content = new SingleTitreViewModel(new SingleTitre());
			// The variant is added only when the dialog returns true; a false or null result drops
			// it.
			if (EditDialogViewModel.ExecuteDialog("SingleTitre", content, "Ajout d'une variante").GetValueOrDefault())
				Add(new VarianteViewModel( this, content ));
		}

		protected override void Edit(VarianteViewModel item)
		{
			if (EditDialogViewModel.ExecuteDialog("SingleTitre", item.Content, "Edition d'une variante").GetValueOrDefault())
				SignalChanged();
		}

		public void Reload()
		{
			List.Clear();
			foreach (SingleTitre model in Model)
				List.Add(new VarianteViewModel(this, new SingleTitreViewModel( model)));
		}

		#region IEditableObject Members

		public void BeginEdit()
		{
			m_BackupModel.Clear();
			foreach (SingleTitre titre in Model)
			{
				SingleTitre backup = new SingleTitre();
				titre.CopyTo(backup);
				m_BackupModel.Add(backup);		    
			}		
		}

		public void CancelEdit()
		{
			Model.Clear();
			foreach (SingleTitre titre in m_BackupModel)
			{        
				// New objects are made again so that Model does not share instances with
				// m_BackupModel.
				SingleTitre backup = new SingleTitre();
				titre.CopyTo(backup);
				Model.Add(backup);
			}
			Reload();
		}

		public void EndEdit()
		{
			// Rebuilding Model from List carries additions, deletions and reordering made during
			// the edit into the shared list.
			Model.Clear();
			foreach (VarianteViewModel variante in List)
			{
				SingleTitre singleTitre = new SingleTitre();				
				variante.Content.m_SingleTitre.CopyTo(singleTitre);
				Model.Add(singleTitre);
			}
		}

		#endregion
	}
}
