/*
 * Loads, edits and saves the forms and pseudo-links of one author. The constructor picks the
 * record id from the author category and builds three FormesListViewModel instances (authority,
 * rejected, parallel) plus a links list, then reloads. Any property change in those children marks
 * this part changed. On reload, one AuteurFormesData is fetched from the category's domain service
 * and given to all three lists, and the links are fetched separately. On save, each list first
 * writes its rows back into that shared model, the model is sent to the category's service, and
 * then the links are rebuilt and sent. Validation requires at least one authority form.
 */
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.Matiere;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.Extensions;
using SynoVex.Welnolia.Refonte.Constants;
using Global = SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using System;
using System.Collections.Generic;
using SynoVex.Utility.WCF;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.ViewModels.Auteur
{
	public class FormesViewModel : FichePartEditViewModelBase
	{
		#region Fields
		/// <summary>
		/// Id of the category's record (IdPersonne, IdCollectivite or IdCongres), used for the
		/// forms services.
		/// </summary>
		private readonly int m_Id;
		private AuteurFormesData m_ModelFormes;
		private readonly int m_IdCategorie;
		/// <summary>
		/// The author's entity reference id, used for the links services.
		/// </summary>
		private int m_IdAuteur;
	    private AuteurLiens m_ModelLiens;
		#endregion
        
		public FormesListViewModel FormesAutorites { get; private set; }

		public FormesListViewModel FormesRejetees { get; private set; }

		public FormesListViewModel FormesParalleles { get; private set; }

		public LiensListViewModel Liens { get; private set; }

        public FormesViewModel(AuteurData auteurData)
        {
            m_IdAuteur = auteurData.EntiteReferenceLibelle.EntiteReference.Id;
		    m_IdCategorie = auteurData.IdCategorie;
		    // Reading Value throws InvalidOperationException when the id for the category is null.
		    // An unknown category leaves m_Id at 0.
		    if (m_IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique)
		        m_Id = auteurData.IdPersonne.Value;
		    else if (m_IdCategorie == Constants.Auteur.Categorie.IdCollectivite)
		        m_Id = auteurData.IdCollectivite.Value;
		    else if (m_IdCategorie == Constants.Auteur.Categorie.IdCongres)
		        m_Id = auteurData.IdCongres.Value;
		    
            // All three lists get the same model on reload, and each keeps to its own type's
            // slots.
            FormesAutorites = new FormesListViewModel(Global.TypeForme.IdAutorite, this);
            FormesAutorites.PropertyChanged += FormesAutorites_PropertyChanged;
		    FormesRejetees = new FormesListViewModel(Global.TypeForme.IdRejetee, this);
            FormesRejetees.PropertyChanged += FormesRejetees_PropertyChanged;
		    FormesParalleles = new FormesListViewModel(Global.TypeForme.IdParallele, this);
            FormesParalleles.PropertyChanged += FormesParalleles_PropertyChanged;
            Liens = new LiensListViewModel(auteurData.EntiteReferenceLibelle.EntiteReference.Id, this);
		    Liens.PropertyChanged += Liens_PropertyChanged;
            
            Reload();
        }

        private void FormesAutorites_PropertyChanged(object sender, PropertyChangedEventArgs e)
	    {
            OnPropertyChanged("FormesAutorites");
	        // Every PropertyChanged from the child marks this part changed, whatever property it
	        // names, including the child's own IsChanged notification.
	        IsChanged = true;
	    }

        private void FormesRejetees_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("FormesRejetees");
            IsChanged = true;
        }

        private void FormesParalleles_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("FormesParalleles");
            IsChanged = true;
        }

        private void Liens_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("Liens");
            IsChanged = true;
        }

		#region Reload/Save/Clear
        protected override bool ReloadImplementation()
		{
            // An unknown category skips the forms fetch and leaves the previous model and lists as
            // they were, while the links below are still reloaded.
            if (m_IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique)
            {
                using (ServiceHolder<IPersonneDomainService> serviceHolder = ServiceFactory.CreateService<IPersonneDomainService>())
                {
                    m_ModelFormes = serviceHolder.Proxy.GetPersonneFormes(m_Id);
                }
                // The lists are reloaded after the proxy has been disposed, and all three get the
                // same object.
                FormesAutorites.Reload(m_ModelFormes);
                FormesRejetees.Reload(m_ModelFormes);
                FormesParalleles.Reload(m_ModelFormes);
            }
            else if (m_IdCategorie == Constants.Auteur.Categorie.IdCollectivite)
            {
                using (ServiceHolder<ICollectiviteDomainService> serviceHolder = ServiceFactory.CreateService<ICollectiviteDomainService>())
                {
                    m_ModelFormes = serviceHolder.Proxy.GetCollectiviteFormes(m_Id);
                }
                FormesAutorites.Reload(m_ModelFormes);
                FormesRejetees.Reload(m_ModelFormes);
                FormesParalleles.Reload(m_ModelFormes);
            }
            else if (m_IdCategorie == Constants.Auteur.Categorie.IdCongres)
            {
                using (ServiceHolder<ICongresDomainService> serviceHolder = ServiceFactory.CreateService<ICongresDomainService>())
                {
                    m_ModelFormes = serviceHolder.Proxy.GetCongresFormes(m_Id);
                }
                FormesAutorites.Reload(m_ModelFormes);
                FormesRejetees.Reload(m_ModelFormes);
                FormesParalleles.Reload(m_ModelFormes);
            }

            using (ServiceHolder<IAuteurDomainService> serviceHolder = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                m_ModelLiens = serviceHolder.Proxy.GetAuteurLiens(m_IdAuteur);
            }
            // Links are fetched by the author's entity reference id, not by m_Id.
            Liens.Reload(m_ModelLiens.Liens);
			return true;
		}

        protected override EventArgs SaveImplementation()
		{
			// Each Save rebuilds its type's slots in m_ModelFormes from its rows, so these calls
			// must come before the update sends the model. Their order among themselves does not
			// matter, since each writes only its own slots.
			FormesAutorites.Save();
			FormesRejetees.Save();
			FormesParalleles.Save();

		    try
		    {
                if (m_IdCategorie == Constants.Auteur.Categorie.IdPersonnePhysique)
                {
                    using (ServiceHolder<IPersonneDomainService> serviceHolder = ServiceFactory.CreateService<IPersonneDomainService>())
                    {
                        serviceHolder.Proxy.UpdatePersonneFormes(m_ModelFormes);
                    }
                }
                else if (m_IdCategorie == Constants.Auteur.Categorie.IdCollectivite)
                {
                    using (ServiceHolder<ICollectiviteDomainService> serviceHolder = ServiceFactory.CreateService<ICollectiviteDomainService>())
                    {
                        serviceHolder.Proxy.UpdateCollectiviteFormes(m_ModelFormes);
                    }
                }
                else if (m_IdCategorie == Constants.Auteur.Categorie.IdCongres)
                {
                    using (ServiceHolder<ICongresDomainService> serviceHolder = ServiceFactory.CreateService<ICongresDomainService>())
                    {
                        serviceHolder.Proxy.UpdateCongresFormes(m_ModelFormes);
                    }
                }
		    }
		    catch (InvalidStateException exception)
		    {
                // When the service rejects the update, its message is shown and null is returned,
                // so the links below are not saved in that case.
                UIVisualizerService.ShowWarning(Utility.ViewModels.ServiceInterfaces.MessageBoxReply.OK, exception.Message, "Sauvegarde impossible");
		        return null;
		    }

            // Sauvegarde des pseudo-liens
            m_ModelLiens.Liens.Clear();
            // The link list is rebuilt from the rows, in row order.
            foreach (LiensListViewModel.ItemViewModel item in Liens.List)
            {
                // Dans le cas d'un des auteurs à lier avec le courant n'existe pas, il va être créé, attention au transactionning...
                if (item.Content.EntiteReferenceAuteurLie == null)
                {
                    EntiteReference entiteReference = item.Content.CreateNow();
                    item.Content.EntiteReferenceAuteurLie = entiteReference;
                    // The new id is written to both the row's reference and its model, so the
                    // saved link points at the author just created.
                    item.Content.Model.IdAuteurLie = entiteReference.Id;
                }
                m_ModelLiens.Liens.Add(item.Content.Model);
            }
            using (ServiceHolder<IAuteurDomainService> serviceHolder = ServiceFactory.CreateService<IAuteurDomainService>())
            {
                serviceHolder.Proxy.UpdateAuteurLiens(m_ModelLiens);
            }
            // Tells listeners that the forms part of the author changed.
            return new AuteurChangedExtraInfo() { Change = AuteurChangedExtraInfo.ChangeType.Forme };
		}

		protected override void ClearImplementation()
		{
		}
		#endregion

		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
		public override string Error
		{
            // Joins the errors for the two checked names; FormesRejetees and FormesParalleles have
            // no rule.
            get { return this.ConcatenatedColumnErrors("FormesAutorites", "Liens"); }
		}

		/// <summary>
		/// Returns the error message for the property with the given name.
		/// </summary>
		/// <param name="columnName">Property name</param>
		/// <returns>Error message</returns>
		public override string this[string columnName]
		{
			get
			{
                // An empty authority list is the only forms rule. For example, moving the only
                // Welnolia authority to rejected, with no ObvoLio authority present, empties the
                // list and makes this return the message.
                if (columnName == "FormesAutorites" && FormesAutorites.List.Count == 0)
                    return "Il faut une forme autorité";

                if (columnName == "Liens")
                    return Liens.Error;

			    // Any other name has no error.
			    return string.Empty;
			}
		}
	}
}
