/*
 * Turns a SocieteViewModel into three header strings, a title and two bottom lines, and keeps them
 * current as that view model changes. The constructor hooks Reload to a property observer and runs
 * it once. Reload either writes fixed text for a deleted record or takes the title from the entity
 * label and hands the record to one Prepare method chosen by entity type. Each Prepare method
 * casts Data to its type-specific class and fills one NameValueStringBuilder for the left line,
 * then clears it and refills it for the right line.
 */
using System;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Contact;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Societe;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Societe
{
    public class SocieteHeaderViewModel : ViewModelBase
    {
        #region Member Variables
        /// <summary>
        /// Holds the observer registered in the constructor; its handler forwards the observed view
        /// model to Reload.
        /// </summary>
        private readonly PropertyObserver<SocieteViewModel> m_Observer;

        private string m_Libelle;
        /// <summary>
        /// The setter is private, so only Reload sets the title, while the two bottom lines can
        /// also be set from outside.
        /// </summary>
        public string Libelle
        {
            get { return m_Libelle; }
            private set
            {
                // An unchanged value raises no PropertyChanged, so a Reload that yields the same
                // text leaves bindings untouched.
                if (value != m_Libelle)
                {
                    m_Libelle = value;
                    OnPropertyChanged("Libelle");
                }
            }
        }

        private string m_HeaderBottomLeft;

        public string HeaderBottomLeft
        {
            get { return m_HeaderBottomLeft; }
            set
            {
                if (value != m_HeaderBottomLeft)
                {
                    m_HeaderBottomLeft = value;
                    OnPropertyChanged("HeaderBottomLeft");
                }
            }
        }

        private string m_HeaderBottomRight;

        public string HeaderBottomRight
        {
            get { return m_HeaderBottomRight; }
            set
            {
                if (value != m_HeaderBottomRight)
                {
                    m_HeaderBottomRight = value;
                    OnPropertyChanged("HeaderBottomRight");
                }
            }
        }
        #endregion Member Variables

        #region Constructors

        public SocieteHeaderViewModel(SocieteViewModel vm)
        {
            m_Observer = new PropertyObserver<SocieteViewModel>(vm);
            // Reload does not branch on the property name, so any change on the view model
            // rebuilds the whole header.
            m_Observer.RegisterHandler((societeViewModel, s) => Reload(societeViewModel, s));
            // Fills the header once now; the observer then rebuilds it on every property change of
            // the view model.
            Reload(vm, null);
        }

        #endregion

        #region Privates

        private void Reload(SocieteViewModel societeViewModel, string propertyName)
        {
            // A deleted record has no data to show, so fixed text replaces the whole header.
            if (societeViewModel.IsDeleted)
            {
            	Libelle = "Fiche supprimée";
			    // The bottom lines become empty strings, not null, so bound text shows blank.
			    HeaderBottomLeft = "";
				HeaderBottomRight = "";
				return;
            }
            
            // The title is set here for every handled type; the Prepare methods below only fill
            // the two bottom lines.
            Libelle = societeViewModel.Data.EntiteReferenceLibelle.Libelle;
            
            // Five entity types are handled: juridical actor, commercial department, editorial
            // department, brand and contact.
            switch (societeViewModel.Data.EntiteReferenceLibelle.EntiteReference.IdTypeEntite)
            {
                case Constants.Global.TypeEntite.IdActeurJuridique:
                    PrepareActeurJuridique(societeViewModel);
                    break;
                case Constants.Global.TypeEntite.IdDepartementCommercial:
                    PrepareDepartementCommercial(societeViewModel);
                    break;
                case Constants.Global.TypeEntite.IdDepartementEditorial:
                    PrepareDepartementEditorial(societeViewModel);
                    break;
                case Constants.Global.TypeEntite.IdMarque:
                    PrepareMarque(societeViewModel);
                    break;
				case Constants.Global.TypeEntite.IdContact:
                    PrepareContact(societeViewModel);
                    break;
                // A societe-type entity has no header layout here, so it ends up in this branch
                // and throws.
                default:
                    throw new InvalidOperationException();
            }
        }

        private void PrepareActeurJuridique(SocieteViewModel vm)
        {
            // The cast relies on the entity type tested in Reload matching the concrete type of
            // Data.
            var acteurJuridique = (ActeurJuridiqueData)vm.Data;
            // Every Prepare method builds the same way: " - " between parts and ": " between a
            // name and its value.
            NameValueStringBuilder builder = new NameValueStringBuilder()
                                                 {
                                                     Separator = " - ",
                                                     NameValueSeparator = ": "
                                                 };
            
            // The *If appends skip empty values, so the separator never appears next to a missing
            // part.
            builder.AppendValueIf(acteurJuridique.CategorieJuridique);
            builder.AppendValueIf(acteurJuridique.FormeJuridique);
            // Etat is an id, so it is turned into its label through the global state list before
            // being appended.
            builder.AppendValueIf(SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Global.EtatData.GetLibelle(acteurJuridique.Etat));
            
            HeaderBottomLeft = builder.ToString();

            // The builder is reused for the right-hand side, so it must be cleared first or the
            // left text would be repeated there.
            builder.Clear();
            
            // The right line lists the Ingres number, then the Calipse number, each under its own
            // name.
            builder.AppendNameValueIf("N°Ingres", acteurJuridique.Ingres_so_irefsocie);
            builder.AppendNameValueIf("N°Calipse", acteurJuridique.NoCalipse);
            
            HeaderBottomRight = builder.ToString();
        }

        private void PrepareDepartementCommercial(SocieteViewModel vm)
        {
            // Same cast rule as for the juridical actor: the type tested in Reload must match the
            // concrete type of Data.
            var departementCommercial = (DepartementCommercialData)vm.Data;

            NameValueStringBuilder builder = new NameValueStringBuilder()
            {
                Separator = " - ",
                NameValueSeparator = ": "
            };

            // Plain Append, unlike the *If calls, always adds the label of the entity type, looked
            // up from the same IdTypeEntite that Reload switched on.
            builder.Append(SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Global.GetTypeEntite(departementCommercial.EntiteReferenceLibelle.EntiteReference.IdTypeEntite));

            // For this type the left line holds only the entity type label.
            HeaderBottomLeft = builder.ToString();

            builder.Clear();

            builder.AppendNameValueIf("N°Ingres", departementCommercial.Ingres_so_irefsocie);
            builder.AppendNameValueIf("N°Calipse", departementCommercial.NoCalipse);

            HeaderBottomRight = builder.ToString();
        }

        /// <summary>
        /// Built exactly like the commercial department header: type label on the left, Ingres and
        /// Calipse numbers on the right.
        /// </summary>
        private void PrepareDepartementEditorial(SocieteViewModel vm)
        {
            var departementEditorial = (DepartementEditorialData)vm.Data;

            NameValueStringBuilder builder = new NameValueStringBuilder()
            {
                Separator = " - ",
                NameValueSeparator = ": "
            };

            builder.Append(SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Global.GetTypeEntite(departementEditorial.EntiteReferenceLibelle.EntiteReference.IdTypeEntite));

            HeaderBottomLeft = builder.ToString();
            // Cleared between sides as in the other methods, so the right line starts empty.
            builder.Clear();

            builder.AppendNameValueIf("N°Ingres", departementEditorial.Ingres_so_irefsocie);
            builder.AppendNameValueIf("N°Calipse", departementEditorial.NoCalipse);

            HeaderBottomRight = builder.ToString();
        }

        private void PrepareMarque(SocieteViewModel vm)
        {
            // The cast expects MarqueData whenever Reload matched the brand type.
            var marqueData = (MarqueData)vm.Data;

            NameValueStringBuilder builder = new NameValueStringBuilder()
            {
                Separator = " - ",
                NameValueSeparator = ": "
            };

            builder.Append(SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Global.GetTypeEntite(marqueData.EntiteReferenceLibelle.EntiteReference.IdTypeEntite));

            // Only the brand header shows its state after the entity type, e.g. "type - state".
            builder.AppendValueIf(marqueData.Etat);
            HeaderBottomLeft = builder.ToString();
            builder.Clear();

            builder.AppendNameValueIf("N°Ingres", marqueData.Ingres_so_irefsocie);
            builder.AppendNameValueIf("N°Calipse", marqueData.NoCalipse);

            HeaderBottomRight = builder.ToString();
        }

		private void PrepareContact(SocieteViewModel vm)
        {
            // The local variable takes the same name as its type, ContactData; member access below
            // goes through the variable.
            var ContactData = (ContactData)vm.Data;

            NameValueStringBuilder builder = new NameValueStringBuilder()
            {
                Separator = " - ",
                NameValueSeparator = ": "
            };

            // The left line holds only the entity type label, as for the departments.
            builder.Append(SynoVex.Welnolia.Refonte.ClientLayer.InstanceData.Instance.Global.GetTypeEntite(ContactData.EntiteReferenceLibelle.EntiteReference.IdTypeEntite));
  
            HeaderBottomLeft = builder.ToString();
            builder.Clear();
			
            // Contacts show only the Calipse number, with no Ingres number.
            builder.AppendNameValueIf("N°Calipse", ContactData.NoCalipse);

            HeaderBottomRight = builder.ToString();
        }

		#endregion Privates
    }
}
