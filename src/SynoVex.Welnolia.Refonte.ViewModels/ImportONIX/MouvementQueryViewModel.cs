/*
 * Edits a MouvementQuery for the ONIX movement search. Most properties write straight through to
 * the query, so the query is the only store for their values. Movement, file and lot are kept as
 * typed text and re-parsed into nullable ids on each change. The three checklists are built over
 * the query's id collections at construction. The class also builds a readable summary of the
 * active criteria, reports whether any criterion is set, and resets the fields either to defaults
 * or from another query through the same setters, so each reset raises change notifications and
 * re-parses the text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Input;
using SynoVex.Welnolia.Refonte.Search.ImportONIX;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Systeme;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Shared.TableData;
using SynoVex.Utility.ViewModels.Attributes;
using SynoVex.Welnolia.Refonte.Constants.Lot;
using SynoVex.Welnolia.Refonte.Constants.ImportsFichiers;
using SynoVex.Utility;
using System.Windows;
using System.Windows.Threading;

namespace SynoVex.Welnolia.Refonte.ViewModels.ImportONIX
{
    [ViewModelReference]
    public class MouvementQueryViewModel : CommonQueryViewModel<MouvementQuery>
    {
        Boolean m_IsFichierTextBoxFocused = false;

        /// <summary>
        /// Raw text as typed; the parsed ids live in m_Query, so the text is kept even when it does
        /// not parse.
        /// </summary>
        String m_Mouvement;
        String m_Fichier;
        String m_Lot;

        public ICommand EnterCommand { get; private set; }
        /// <summary>
        /// Set by the owner; Enter invokes it when present and does nothing when it is null.
        /// </summary>
        public Action RequestSearch { get; set; }


        public MouvementQueryViewModel(MouvementQuery query)
            : base(query,false)
        {
            EnterCommand = new DelegateCommand(Enter);
            // Supplier choices are limited to suppliers flagged ONIX and reduced to id/label
            // pairs; each checklist is built over the matching collection of m_Query, and all
            // three get MaxContentLibelles = Int32.MaxValue.
            FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(m_Query.FournisseurCollection, InstanceData.Instance.Systeme.Fournisseur.List.Where(fil=>fil.ONIX).Select(fil=>IdLibelle.New(fil.Id,fil.Libelle)).ToList(), false) { MaxContentLibelles = Int32.MaxValue };
            EtatMouvementCollection = new CheckedIdCollectionViewModel<Byte>(m_Query.EtatMouvementCollection, InstanceData.Instance.ImportONIX.EtatMouvementList, false) { MaxContentLibelles = Int32.MaxValue };
            TypeRejetCollection = new CheckedIdCollectionViewModel<Byte>(m_Query.TypeRejetCollection, InstanceData.Instance.ImportONIX.TypeRejetList, false) { MaxContentLibelles = Int32.MaxValue };
        }

        public Boolean IsFichierTextBoxFocused
        {
            get { return m_IsFichierTextBoxFocused; }
            set { if (m_IsFichierTextBoxFocused != value) { m_IsFichierTextBoxFocused = value; OnPropertyChanged("IsFichierTextBoxFocused"); } }
        }
        

        public String Mouvement
        {
            get { return m_Mouvement; }
            set
            {
                if (value != m_Mouvement)
                {
                    m_Mouvement = value;
                    Int32 idMouvement;
                    // Example: "42" sets IdMouvement to 42, while "", "abc" or a number beyond
                    // Int32 range set it to null, so an unparsable entry drops the criterion
                    // instead of failing.
                    if (Int32.TryParse(m_Mouvement, out idMouvement))
                    {
                        m_Query.IdMouvement = idMouvement;
                    }
                    else
                    {
                        m_Query.IdMouvement = null;
                    }
                    OnPropertyChanged("Mouvement");
                }
            }
        }

        public String Fichier
        {
            get { return m_Fichier; }
            set
            {

                if (value != m_Fichier)
                {
                    m_Fichier = value;
                    // The id is recomputed from the text on every change, and the text itself
                    // stays as typed.
                    m_Query.IdFichier = FichierONIX.ParseNoCalipse(m_Fichier,true);

                    OnPropertyChanged("Fichier");
                }
            }
        }

        /// <summary>
        /// Has no field of its own: reads and writes go straight to the query, which is why the
        /// setter compares against m_Query.EAN.
        /// </summary>
        public String EAN
        {
            get { return m_Query.EAN; }
            set
            {

                if (value != m_Query.EAN)
                {
                    m_Query.EAN = value;
                    OnPropertyChanged("EAN");
                }
            }
        }

        public Boolean RechercheEANPapier
        {
            get { return m_Query.RechercheEANPapier; }
            set { if (value != m_Query.RechercheEANPapier) { m_Query.RechercheEANPapier = value; OnPropertyChanged("RechercheEANPapier"); } }
        }

        public Boolean RechercheEANNumerique
        {
            get { return m_Query.RechercheEANNumerique; }
            set { if (value != m_Query.RechercheEANNumerique) { m_Query.RechercheEANNumerique = value; OnPropertyChanged("RechercheEANNumerique"); } }
        }


        public CheckedIdCollectionViewModel<Fournisseur> FournisseurCollection { get; private set; }

        public CheckedIdCollectionViewModel<Byte> EtatMouvementCollection { get; private set; }



        /// <summary>
        /// Min and Max edit the two ends of the query's QuandImport range independently; no order
        /// between them is enforced here.
        /// </summary>
        public DateTime? MinQuandImport
        {
            get { return m_Query.QuandImport.Min; }
            set
            {
                if (value != m_Query.QuandImport.Min)
                {
                    m_Query.QuandImport.Min = value;
                    OnPropertyChanged("MinQuandImport");
                }
            }
        }

        public DateTime? MaxQuandImport
        {
            get { return m_Query.QuandImport.Max; }
            set
            {
                if (value != m_Query.QuandImport.Max)
                {
                    m_Query.QuandImport.Max = value;
                    OnPropertyChanged("MaxQuandImport");
                }
            }
        }

        /// <summary>
        /// Tri-state: null leaves the criterion out, while true or false filter on it.
        /// </summary>
        public Boolean? HorsPerimetre
        {
            get { return m_Query.HorsPerimetre; }
            set
            {
                if (value != m_Query.HorsPerimetre)
                {
                    m_Query.HorsPerimetre = value;
                    OnPropertyChanged("HorsPerimetre");
                }
            }
        }

        public Boolean? PNB
        {
            get { return m_Query.PNB; }
            set
            {
                if (value != m_Query.PNB)
                {
                    m_Query.PNB = value;
                    OnPropertyChanged("PNB");
                }
            }
        }

        public CheckedIdCollectionViewModel<Byte> TypeRejetCollection { get; private set; }

        public String Lot
        {
            get { return m_Lot; }
            set
            {

                if (value != m_Lot)
                {
                    m_Lot = value;

                    // Same pattern as Fichier, using the lot parser; the text stays as typed.
                    m_Query.IdLot = SynoVex.Welnolia.Refonte.Constants.Lot.Lot.ParseNoCalipse(m_Lot, true);
                    OnPropertyChanged("Lot");                        
                        
                }
            }
        }

        private void Enter()
        {
            if (RequestSearch != null) RequestSearch();
        }

        /// <summary>
        /// Builds the human-readable summary of the criteria: the text fields are added as typed,
        /// lot and the checklists are quoted, and the two dates are added as a range.
        /// </summary>
        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            SearchExpressionUtils.AddNameValueIf(sb, "Mouvement ", Mouvement);
            SearchExpressionUtils.AddNameValueIf(sb, "Fichier", Fichier);
            SearchExpressionUtils.AddNameValueIf(sb, "EAN", EAN);
            SearchExpressionUtils.AddNameQuotedValueIf(sb, "Lot", Lot);
            SearchExpressionUtils.AddNameQuotedValueIf(sb, "Fournisseur", FournisseurCollection);
            SearchExpressionUtils.AddNameQuotedValueIf(sb, "Etat", EtatMouvementCollection);            
            SearchExpressionUtils.AddNameDateRangeIf(sb, "Date entrée/saisie", MinQuandImport, MaxQuandImport);
            SearchExpressionUtils.AddNameQuotedValueIf(sb, "Type de rejet", TypeRejetCollection);

            // The two tri-state flags add a bare label only when set; for example HorsPerimetre
            // false adds "Périmètre" and PNB true adds "PNB", and null adds nothing.
            if (HorsPerimetre != null)
            {
                SearchExpressionUtils.AddValue(sb, HorsPerimetre.Value ? "Hors périmètre" : "Périmètre");
            }
            if (PNB != null)
            {
                SearchExpressionUtils.AddValue(sb, PNB.Value ? "PNB" : "Non PNB");
            }
        }


        protected override Boolean HasValueInternal
        {
            get
            {
                // True as soon as one of the listed criteria is set; the parsed ids are tested
                // rather than the typed text, so text that did not parse does not count.
                return 
                    m_Query.IdMouvement != null ||
                    m_Query.IdFichier != null ||                    
                    FournisseurCollection.HasValue ||
                    EtatMouvementCollection.HasValue ||                    
                    MinQuandImport != null ||
                    MaxQuandImport != null ||
                    !String.IsNullOrEmpty(EAN) ||
                    HorsPerimetre != null;
            }
        }

        /// <summary>
        /// Resets every field through its setter so that each bound control gets a change
        /// notification.
        /// </summary>
        protected override void ReinitInternal()
        {
            Mouvement = String.Empty;
            Fichier = String.Empty;            
            FournisseurCollection.Clear();
            EtatMouvementCollection.Clear();
            // The setters notify only on change, so setting each date to now and then to null
            // makes sure PropertyChanged is raised even when the date was already null.
            MinQuandImport = DateTime.Now;
            MaxQuandImport = DateTime.Now;
            MinQuandImport = null;
            MaxQuandImport = null;
            EAN = String.Empty;
            RechercheEANPapier = false;
            RechercheEANNumerique = false;
            HorsPerimetre = null;
            PNB = false;
            Lot = "";
            TypeRejetCollection.Clear();
        }

        /// <summary>
        /// Loads the fields from another query. The text fields are rebuilt from its ids and
        /// re-parsed by their setters into m_Query, while the checklists receive its ids through
        /// AssignTo.
        /// </summary>
        protected override void ReinitInternal(MouvementQuery query)
        {
            // A null id gives empty text, which the Mouvement setter turns back into a null id.
            Mouvement = query.IdMouvement!=null?query.IdMouvement.ToString():String.Empty;
            Fichier = FichierONIX.NoCalipseIf(query.IdFichier);            
            query.FournisseurCollection.AssignTo(FournisseurCollection.IdCollection);
            query.EtatMouvementCollection.AssignTo(EtatMouvementCollection.IdCollection);
            MinQuandImport = query.QuandImport.Min;
            MaxQuandImport = query.QuandImport.Max;
            EAN = query.EAN;
            RechercheEANPapier = query.RechercheEANPapier;
            RechercheEANNumerique = query.RechercheEANNumerique;
            HorsPerimetre = query.HorsPerimetre;
            PNB = query.PNB;
            Lot = Refonte.Constants.Lot.Lot.NoCalipseIf(query.IdLot);
            query.TypeRejetCollection.AssignTo(TypeRejetCollection.IdCollection);
        }            
    }
}
