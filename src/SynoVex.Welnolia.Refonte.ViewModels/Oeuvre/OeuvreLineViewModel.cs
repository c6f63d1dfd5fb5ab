/*
 * Presents one OeuvreListData record as a list row: the constructor copies the title into the
 * record's Libelle and gives the base class the row index, an optional open-link command and
 * GetRowDetails as the factory for the row's detail view. Read-only properties then pass record
 * fields through, resolve ids to display text through the lookups on InstanceData.Instance, or
 * format the publication dates for display. The lookups run on every property read, so each read
 * reflects whatever the shared instance holds at that moment.
 */
namespace SynoVex.Welnolia.Refonte.ViewModels.Oeuvre
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Input;

    using SynoVex.Welnolia.Refonte.ClientLayer;
    using SynoVex.Welnolia.Refonte.Constants.Extensions;
    using SynoVex.Welnolia.Refonte.Constants.Global;
    using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
    using SynoVex.Welnolia.Refonte.Shared;
    using SynoVex.Welnolia.Refonte.Shared.TableData;
    using SynoVex.Welnolia.Refonte.UIControls;
    using SynoVex.Utility.ViewModels;

    public class OeuvreLineViewModel : CommonLineViewModel<OeuvreListData>
    {
        #region Constructors and Destructors

        public OeuvreLineViewModel(int index, ICommand openLinkCommand, OeuvreListData data)
            : base(index, openLinkCommand, data, GetRowDetails)
        {
            data.Libelle = data.Titre;
        }

        /// <summary>
        /// Used when the row needs no open-link command; null is passed on as that command.
        /// </summary>
        public OeuvreLineViewModel(int index, OeuvreListData data)
            : this(index, null, data)
        {
            data.Libelle = data.Titre;
        }

        #endregion

        #region Public Properties
        
        public string Titre
        {
            get
            {
                return this.EntiteReferenceLibelle.Libelle;
            }
        }

        public string Auteurs
        {
            get
            {
                return this.Content.Auteurs;
            }
        }

        public string Categorie
        {
            get
            {
                // Shows the category's code, looked up from its id, rather than a label stored on
                // the record.
                return InstanceData.Instance.Oeuvre.GetCategorieCode(this.Content.IdCategorie);
            }
        }

        public string Type
        {
            get
            {
                return InstanceData.Instance.Oeuvre.GetType(this.Content.IdType);
            }
        }

        public string Genres
        {
            get
            {
                return this.Content.Genres;
            }
        }

        public string NoCalipse
        {
            get
            {
                return this.Content.NoCalipse;
            }
        }

        public string Etat
        {
            get
            {
                return InstanceData.Instance.Global.GetEtat(this.Content.IdEtat);
            }
        }
        
        public string Date1erePublication
        {
            get
            {
                return this.Content.Date1erePublication.ToDisplayDateString(false);
            }
        }

        public string DateFinPublication
        {
            get
            {
                return this.Content.DateFinPublication.ToDisplayDateString(false);
            }
        }
        
        public Statut Statut
        {
            get
            {
                return this.Content.Statut;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Given to the base as the detail factory; each call builds a new summary view model from
        /// the referenced entity's id and returns it typed as object.
        /// </summary>
        private static object GetRowDetails(OeuvreListData data)
        {
            return new OeuvreSummaryViewModel(data.EntiteReference.Id);
        }

        /// <summary>
        /// Static factory with the constructor's signature, so a method group can create rows.
        /// </summary>
        public static OeuvreLineViewModel Create(int index, ICommand openLinkCommand, OeuvreListData data)
        {
            return new OeuvreLineViewModel(index, openLinkCommand, data);
        }

        public bool isSourceFluxAuto
        {
            get
            {
                // True only when the record's source id equals the id that GetId returns for
                // Source.FluxAuto.
                return this.Content.IdSource == Source.FluxAuto.GetId();
            }
        }
        #endregion
    }
}
