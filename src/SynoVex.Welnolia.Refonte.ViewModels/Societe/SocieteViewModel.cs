/*
 * Keeps one company entity's data on the client, together with a flag saying whether that entity
 * has been deleted, and provides column definitions for company grids. Instances are built only by
 * the factory that FindOrCreate passes to EntiteViewModelCache, because the constructor is
 * private, and they are looked up by EntiteReference. FindOrCreate reloads through ISocieteService
 * on every call, and Reload treats a null result as a deletion. The static Delete methods only set
 * IsDeleted on entries already cached, which clears Data and raises Data and then IsDeleted.
 * SocieteColumn builds a new ColumnDefinition on each property read, and all of these definitions
 * start visible.
 */
using System;
using System.Windows;
using SynoVex.Utility.Extensions;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using SynoVex.Utility.ViewModels.GridColumns;
using SynoVex.Utility;
using SynoVex.Welnolia.Refonte.Search;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Utility.WCF;
using SynoVex.ServiceUtilities;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Welnolia.Refonte.ClientLayer.Societe;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    /// <summary>
    /// Client-side cache entry for one company entity, shared through EntiteViewModelCache so every
    /// screen showing the same reference sees the same data and deletion state.
    /// </summary>
    public class SocieteViewModel : ViewModelBase, IReloadable
    {
        /// <summary>
        /// Set once in the constructor and never changed, this is the key that Reload sends to the
        /// service.
        /// </summary>
        private EntiteReference m_EntiteReference;
        /// <summary>
        /// Written only through the Data setter, so every change raises a notification.
        /// </summary>
        private SynoVex.Welnolia.Refonte.DataContracts.Data.CommonData m_Data;
        /// <summary>
        /// Starts as false, and every assignment inside this class sets it to true.
        /// </summary>
        private bool m_IsDeleted = false;

        public CommonData Data
        {
            get
            {
                return m_Data;
            }
            set
            {
                // Compared with !=, so assigning the current value again raises no notification.
                if (value != m_Data)
                {
                    m_Data = value;
                    this.OnPropertyChanged("Data");
                }
            }
        }

        /// <summary>
        /// The setter clears Data on any change, so setting IsDeleted back to false also leaves
        /// Data null until the next Reload.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return m_IsDeleted;
            }
            set
            {
                // Data is nulled before IsDeleted is raised, so a handler for IsDeleted already
                // sees Data as null.
                if (value != m_IsDeleted)
                {
                    m_IsDeleted = value;
                    // A deleted company keeps no data, so views bound to Data show nothing for it.
                    Data = null;
                    this.OnPropertyChanged("IsDeleted");
                }
            }
        }

        internal EntiteReference EntiteReference
        {
            get { return m_EntiteReference; }
        }

        /// <summary>
        /// Private, so outside code gets instances only through FindOrCreate; its lambda is the
        /// only place in this code where one is constructed.
        /// </summary>
        private SocieteViewModel(EntiteReference entiteReference)
        {
            m_EntiteReference = entiteReference;
        }

        /// <summary>
        /// For an entry that is not deleted, Data is always replaced by whatever the service
        /// returns.
        /// </summary>
        public void Reload()
        {
            // Once marked deleted, the entry never reloads from the service again.
            if (IsDeleted)
            {
                return;
            }

            // A new service holder is created for each call and is disposed by using even if
            // GetSocieteData throws; in that case Data keeps its old value and the exception
            // reaches the caller.
            using (var serviceHolder = ServiceFactory.CreateService<ISocieteService>())
            {
                Data = serviceHolder.Proxy.GetSocieteData(m_EntiteReference);
            }

            // The service returning no data is taken to mean the entity no longer exists.
            if (Data == null)
            {
                IsDeleted = true;
            }
        }

        /// <summary>
        /// Only looks in the cache; never creates an entry or calls the service.
        /// </summary>
        public static SocieteViewModel FindOrNull(EntiteReference entiteReference)
        {
            return EntiteViewModelCache.Instance.FindOrNull<SocieteViewModel>(entiteReference);
        }

        public static SocieteViewModel FindOrCreate(EntiteReference entiteReference)
        {
            // Every call reloads from the service, even when the entry was already cached, so
            // callers get fresh data at the cost of a round trip.
            var result = EntiteViewModelCache.Instance.FindOrCreate<SocieteViewModel>(entiteReference, er => new SocieteViewModel(er), true);
            // For an entry already marked deleted, Reload returns at once, so the caller receives
            // it with Data null.
            result.Reload();
            return result;
        }

        /// <summary>
        /// Marks the cached entry as deleted, if any, so open views drop its data; nothing is sent
        /// to the service, and uncached entities are skipped. The other Delete methods work the
        /// same way for their entity kinds.
        /// </summary>
        public static void DeleteActeurJuridique(Int32 idActeurJuridique)
        {
            var societe = FindOrNull(EntiteReference.NewForActeurJuridique(idActeurJuridique));
            if (societe != null)
            {
                // Setting the flag also nulls Data; if the entry is already deleted the setter
                // sees no change and raises nothing.
                societe.IsDeleted = true;
            }
        }

        public static void DeleteDepartementCommercial(Int32 idDepartementCommercial)
        {
            // The same lookup as above, but with the reference built for a commercial department
            // id.
            var societe = FindOrNull(EntiteReference.NewForDepartementCommercial(idDepartementCommercial));
            if (societe != null)
            {
                societe.IsDeleted = true;
            }
        }

        public static void DeleteDepartementEditorial(Int32 idDepartementEditorial)
        {
            var societe = FindOrNull(EntiteReference.NewForDepartementEditorial(idDepartementEditorial));
            if (societe != null)
            {
                societe.IsDeleted = true;
            }
        }

        public static void DeleteMarque(Int32 idMarque)
        {
            var societe = FindOrNull(EntiteReference.NewForMarque(idMarque));
            if (societe != null)
            {
                societe.IsDeleted = true;
            }
        }

        public static void DeleteContact(Int32 idContact)
        {
            var societe = FindOrNull(EntiteReference.NewForContact(idContact));
            if (societe != null)
            {
                societe.IsDeleted = true;
            }
        }
    }

    /// <summary>
    /// Each property returns a new ColumnDefinition, so callers may change theirs without touching
    /// other grids.
    /// </summary>
    public static class SocieteColumn
    {
        /// <summary>
        /// Each read creates a new object, so two reads of Libelle never return the same instance.
        /// </summary>
        public static ColumnDefinition Libelle
        {
            get
            {
                // The label column cannot be hidden, so each row keeps an identifying column.
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.Libelle",
                    Name = "Libellé",
                    IsVisible = true,
                    CanBeInvisible = false,
                };
            }
        }

        public static ColumnDefinition LibelleWithEdit
        {
            get
            {
                // Uses the same display name as Libelle but its own resource key, which is what
                // tells the two columns apart.
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.LibelleWithEdit",
                    Name = "Libellé",
                    IsVisible = true,
                    CanBeInvisible = false,
                };
            }
        }

        /// <summary>
        /// This column and every column below it set CanBeInvisible to true, so only the two label
        /// columns are locked visible.
        /// </summary>
        public static ColumnDefinition NoCalipse
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.NoCalipse",
                    Name = "N°Calipse",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition Etat
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.Etat",
                    Name = "Etat",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition Statut
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.Statut",
                    Name = "Statut",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        /// <summary>
        /// The display name is the bare word SuiviPar, without a space or accent, unlike most other
        /// columns here.
        /// </summary>
        public static ColumnDefinition SuiviPar
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.SuiviPar",
                    Name = "SuiviPar",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition SegmentsISBN
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.SegmentsISBN",
                    Name = "Segments ISBN",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition TypeEntite
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.TypeEntite",
                    Name = "Type Entité",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition Nationalite
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.Nationalite",
                    Name = "Nationalité",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        /// <summary>
        /// Kept as a separate column from CNUF below, with its own resource key and display name.
        /// </summary>
        public static ColumnDefinition CNUFDistributeur
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.CNUFDistributeur",
                    Name = "CNUF distributeur",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        public static ColumnDefinition CNUF
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.CNUF",
                    Name = "CNUF",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        /// <summary>
        /// The resource key and the display name differ here: the column is keyed
        /// IdentifiantsNationaux but titled SIREN/SIRET.
        /// </summary>
        public static ColumnDefinition IdentifiantsNationaux
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.IdentifiantsNationaux",
                    Name = "SIREN/SIRET",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }

        /// <summary>
        /// Like the other hideable columns, it starts visible, so a grid shows it until the user
        /// hides it.
        /// </summary>
        public static ColumnDefinition Marques
        {
            get
            {
                return new ColumnDefinition()
                {
                    ResourceKey = "SocieteColumn.Marques",
                    Name = "Marques",
                    IsVisible = true,
                    CanBeInvisible = true,
                };
            }
        }
    }
}
