/*
 * Wraps one row of control action list data for display. Ids in the row are turned into labels
 * through the shared reference data each time a property is read, and the details view model is
 * created on first access and then kept.
 */
using System;

using SynoVex.Utility.ViewModels;
using SynoVex.Welnolia.Refonte.ViewModels.ControleAction.Details;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Utility.ViewModels.Commands;
using ReferenceData = SynoVex.Welnolia.Refonte.DataContracts.Data.ControleAction;

namespace SynoVex.Welnolia.Refonte.ViewModels.ControleAction
{
	public class CAViewModel : ViewModelBase
	{
		#region Constructors

		public CAViewModel( ReferenceData.ControleActionListData listData )
		{
            this.m_ListData = listData;
		}
		#endregion

		#region Properties

		public int Id
		{
			get { return this.m_ListData.EntiteReference.Id; }
		}

		public String Type
		{
			get { return Refonte.ClientLayer.InstanceData.Instance.ControleAction.TypeControleAction.GetLibelle( this.m_ListData.IdType ); }
		}

		public String Emetteur
		{
			get { return Refonte.ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle( this.m_ListData.IdEmetteur ); }
		}


		public String Libelle
		{
			get { return this.m_ListData.Libelle; }
		}

		public DateTime DateCreation
		{
			get { return this.m_ListData.DateCreation; }
		}

		public DateTime? DateResolution
		{
			get { return this.m_ListData.DateResolution; }
		}

		public String UtilisateurResponsable
		{
			// A row without a responsible user is looked up with id 0, since GetValueOrDefault
			// turns null into 0.
			get { return Refonte.ClientLayer.InstanceData.Instance.Systeme.UtilisateurData.GetLibelle(this.m_ListData.IdUtilisateurResponsable.GetValueOrDefault()); }
		}

		/// <summary>
		/// Built on first read from this row and reused afterwards, so later reads return the same
		/// details instance.
		/// </summary>
		public DetailsViewModel Details
		{
            get
            {
                if (detailsViewModel == null)
                {
                    detailsViewModel = DetailsViewModel.Create(this);
                }
                return detailsViewModel;
            }
		}

		#endregion

		#region Variables
		readonly ReferenceData.ControleActionListData m_ListData;
		private DetailsViewModel detailsViewModel;


		#endregion
	}
}
