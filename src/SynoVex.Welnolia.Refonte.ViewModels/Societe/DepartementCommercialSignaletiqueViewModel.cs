/*
 * Edits the signalétique of one commercial department. The record is fetched from the legal-actor
 * domain service, and the properties read and write its fields directly, so edits change the
 * fetched object in place. NoBtlf is the exception: it is held in a local copy that each reload
 * refreshes and each set writes back. Saving prepares the same object for update and sends it
 * whole to the service; clearing drops it, so the bound properties cannot be read until the next
 * reload.
 */
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Societe;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Domain.ActeurJuridique;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.Extensions;


namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
   public class DepartementCommercialSignaletiqueViewModel : FichePartEditViewModelBase
   {
      #region Private Member

      private readonly int m_IdDepartementCommercial;
      /// <summary>
      /// Shared client-side instance data; here it supplies only the list of department activities
      /// offered for selection.
      /// </summary>
      public ClientLayer.InstanceData m_InstanceData;
      private DepartementCommercialSignaletique m_DepartementCommercialSignaletique = null;
      private string m_NoBtlf;

      #endregion Private Member

     

      #region Constructors

      public DepartementCommercialSignaletiqueViewModel(int idDepartementEditorial)
      {
         // ReloadImplementation looks the record up by this id, so it must be set before any
         // reload.
         m_IdDepartementCommercial = idDepartementEditorial;
         m_InstanceData = ClientLayer.InstanceData.Instance;
         Reload();
      }

      #endregion Constructors

      #region Properties

      public bool Predictible
      {
         get { return m_DepartementCommercialSignaletique.Predictible; }
         set
         {
            if (value != m_DepartementCommercialSignaletique.Predictible)
            {
               m_DepartementCommercialSignaletique.Predictible = value;
               OnPropertyChanged("Predictible");
            }
         }
      }

      public bool HasNoBtlf
      {
         // Read-only mirror of the record's _AjIsNationaliteCanada flag. It raises no change
         // notice of its own and is refreshed only by OnAllPropertiesChanged after a reload.
         get { return m_DepartementCommercialSignaletique._AjIsNationaliteCanada; }
      }

      public string NoBtlf
      {
         get
         {
            // Reads the local copy, which ReloadImplementation refreshes from the loaded object.
            return m_NoBtlf;
         }
         set
         {
            if (value != m_NoBtlf)
            {
               m_NoBtlf = value;
               OnPropertyChanged("NoBtlf");
               // Writing back keeps the record in step with the local copy, so the value is sent
               // with the rest of the record on save.
               m_DepartementCommercialSignaletique.NoBtlf = m_NoBtlf;
            }
         }
      }

      public ActivitéDépartementCommercial ActivitéDépartementCommercial
      {
         get { return m_DepartementCommercialSignaletique.ActivitéDépartementCommercial; }
         set
         {
            if (value != m_DepartementCommercialSignaletique.ActivitéDépartementCommercial)
            {
               m_DepartementCommercialSignaletique.ActivitéDépartementCommercial = value;
               OnPropertyChanged("ActivitéDépartementCommercial");
            }
         }
      }


      public IList<IdLibelle<ActivitéDépartementCommercial>> ActivitéDépartementCommercialList
      {
          get { return m_InstanceData.ActeurJuridique.ActivitéDépartementCommercialData.List; }

      }

      #endregion Properties
       
      #region Overrides
       #region IFichePartEditVM
         public override string Error
         {
            // Lists the same three names the indexer handles; a name added here without a matching
            // case below would throw NotImplementedException.
            get { return this.ConcatenatedColumnErrors("Predictible", "NoBtlf", "ActivitéDépartementCommercial"); }
         }

         public override string this[string columnName]
         {
            get
            {
               switch (columnName)
               {
                  case "Predictible":
                  case "ActivitéDépartementCommercial":
                     // No rule is checked for any known column, so these fields never report an
                     // error.
                     return null;
                  case "NoBtlf":
                     return null;
                  default:
                     throw new NotImplementedException();
               }
            }
         }
       #endregion IFichePartEditVM

      protected override EventArgs SaveImplementation()
      {
         // PrepareForUpdate runs on the record before it is sent, and null is returned as the save
         // result.
         m_DepartementCommercialSignaletique.PrepareForUpdate();
         using (var proxy = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
         {
            proxy.Proxy.UpdateDepartementCommercialSignaletique(m_DepartementCommercialSignaletique);
         }
         return null;
      }

      protected override bool ReloadImplementation()
      {
         using (var proxy = ServiceFactory.CreateService<IActeurJuridiqueDomainService>())
         {
            m_DepartementCommercialSignaletique = proxy.Proxy.GetDepartementCommercialSignaletique(m_IdDepartementCommercial);
         }
         // Copied after the fetch so the NoBtlf getter shows the freshly loaded value;
         // OnAllPropertiesChanged then refreshes every binding at once.
         m_NoBtlf = m_DepartementCommercialSignaletique.NoBtlf;
         OnAllPropertiesChanged();
         return true;
      }

      protected override void ClearImplementation()
      {
         m_DepartementCommercialSignaletique = null;
      }
       

      #endregion Overrides
   }

}
