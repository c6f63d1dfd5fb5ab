using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using SynoVex.Welnolia.Refonte.Constants;
using SynoVex.Welnolia.Refonte.Constants.Global;
using SynoVex.Welnolia.Refonte.Constants.Systeme;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.Search.Enregistrement;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Utility.WCF;
using SynoVex.Utility.ViewModels.ServiceInterfaces;
using QueryParameters = SynoVex.Welnolia.Refonte.Search.Enregistrement.EnregistrementQuery.QueryParameters;
using Thread = System.Threading.Thread;
using WelnoliaUtility;

namespace SynoVex.Welnolia.Refonte.ViewModels.Enregistrement
{
    /// <summary>
    /// Search criterion built from a file of ISBN/EAN numbers, plus optional Source and Fournisseur
    /// filters.
    /// </summary>
    public class FileUploadQueryViewModel : EnregistrementQueryViewModel
    {
        #region Coteur

        public FileUploadQueryViewModel(EnregistrementQuery query)
            : base(query)
        {
            //demande : si ‘Enregistrement.Source.Multi’, 
            m_BackgroundProcess = new BackgroundProcessViewModel();
            
            //alors on affiche toutes les sources distinctes de la table SOURCE
            IList<IdLibelle<Source>> SL = new List<IdLibelle<Source>>();
            Collection<Source> listChecked = new Collection<Source>();

            // With the role, every Source is offered. Without it, only SourceCPI is offered.
            if (CustomPrincipal.ClientIsInRole("Enregistrement.SourceMultiple"))
                InstanceData.Instance.Global.SourceList.ToList().ForEach(Elem => SL.Add(new IdLibelle<Source>((Source)Elem.Id, Elem.Libelle)));
            else
                // sinon on n'affiche que celle ayant l’ID = 1
                SL.Add(new IdLibelle<Source>(Source.Welnolia, Source.Welnolia.ToString()));

            // SourceCPI is always pre-checked, whatever the role.
            listChecked.Add(Source.Welnolia);
            // When the query has no SourceCollection, m_SourceCollection stays unset.
            if (query.Parameters[0].SourceCollection != null)
            {
                m_SourceCollection = new CheckedIdCollectionViewModel<Source>(query.Parameters[0].SourceCollection, SL, false);
                if (listChecked.Count > 0)
                    m_SourceCollection.SetCheckedIds(listChecked);
            }

            //demande : si ‘Enregistrement.FournisseurMulti’
            IList<IdLibelle<Fournisseur>> FF = new List<IdLibelle<Fournisseur>>();
            Collection<Fournisseur> l_listChecked = new Collection<Fournisseur>();
            if (CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"))
                InstanceData.Instance.Global.FournisseurList.ToList().ForEach(Elem => FF.Add(new IdLibelle<Fournisseur>((Fournisseur)Elem.Id, Elem.Libelle)));
            else
                FF.Add(new IdLibelle<Fournisseur>(Fournisseur.Welnolia, Fournisseur.Welnolia.ToString()));

            l_listChecked.Add(Fournisseur.Welnolia);
            // When the query has no FournisseurCollection, m_FournisseurCollection stays unset.
            if (query.Parameters[0].FournisseurCollection != null)
            {
                m_FournisseurCollection = new CheckedIdCollectionViewModel<Fournisseur>(query.Parameters[0].FournisseurCollection, FF, false);
                if (l_listChecked.Count > 0)
                    m_FournisseurCollection.SetCheckedIds(l_listChecked);
            }
        }
        #endregion

        private readonly BackgroundProcessViewModel m_BackgroundProcess;
        public BackgroundProcessViewModel BackgroundProcess
        {
            get
            {
                return m_BackgroundProcess;
            }
        }

        public bool VisibilitySource
        {
            // Shown only when a value is set and the user holds the role.
            get { return m_SourceCollection.HasValue && CustomPrincipal.ClientIsInRole("Enregistrement.SourceMultiple"); }
        }
        public bool VisibilityFournisseur
        {
            get { return m_FournisseurCollection.HasValue && CustomPrincipal.ClientIsInRole("Enregistrement.FournisseurMulti"); }
        }

        public CheckedIdCollectionViewModel<Source> m_SourceCollection { get; private set; }

        public CheckedIdCollectionViewModel<Fournisseur> m_FournisseurCollection { get; private set; }

        private string m_Path;
        public string Path
        {
            get { return m_Path; }
            set
            {
                if (value != m_Path)
                {
                    m_Path = value;
                    OnPropertyChanged("Path");
                }
            }
        }
        private ICollection<string> InternalProcessFile()
        {
            return ExtractIsbnsEansFromFile(Path);
        }

        public static List<string> ExtractIsbnsEansFromFile(string path)
        {
            // Here this gives 17 for maxLength and 13 for minLength. For example,
            // "978-2-07-036822-8" (17 chars) and "9782070368228" (13) are kept, "2024" is too
            // short, and a run of 20 digits is too long and dropped.
            int maxLength = Math.Max(Math.Max(13, 17), 13); // On sait que le plus grand possible est 17 à aujourd'hui (13 + 4 tirets) 
            int minLength = Math.Min(Math.Min(13, 17), 13); 
            StringBuilder sb = new StringBuilder(maxLength);
            List<string> result = new List<string>();

            // The reader looks for a byte order mark to pick the encoding. The file is opened
            // read-only, and other readers can still open it.
            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 100000))
            using (var streamReader = new StreamReader(fs, true))
            {
                while (true)
                {
                    int b;
                    // Skips to the next digit, so a number can only start with a digit.
                    while ((b = streamReader.Read()) != -1)
                    {
                        char c = (char) b;
                        if (char.IsDigit(c))
                            break;
                    }
                    if (b == -1)
                        break;
                    // The buffer is reset for each number.
                    sb.Length = 0;
                    sb.Append((char) b);
                    bool tooBig = false;
                    while ((b = streamReader.Read()) != -1)
                    {
                        char c = (char) b;
                        // Only digits, hyphens and x/X continue a number. The character that stops
                        // it is consumed and dropped.
                        if (!char.IsDigit(c) && c != '-' && c != 'x' && c != 'X')
                            break;
                        // A number that is too long is still read to its end. This keeps its tail
                        // from being picked up as a new number.
                        if (sb.Length < maxLength)
                            sb.Append(c);
                        else
                            // On a détecté quelque chose qui commence de manière valide, mais dont "tout" n'entre pas dans le buffer.
                            // On a donc un "truc" trop long => c'est pas valide => on l'ignore.
                            tooBig = true;
                        
                    }
                    // On a trouvé une suite qui se termine.
                    if (!tooBig)
                    {
                        if (sb.Length >= minLength)
                        {
                            // on a trouvé une suite assez grande, on l'ajoute à a liste des résultats.
                            result.Add(sb.ToString());
                        }
                        // sinon, c'est trop court pour être un EAN/ISBN valide, on l'ignore (par exemple, un entier, une date ou autre chose comme ça)
                    }
                }
            }
            return result;
        }

        internal void ProcessFile(Action search)
        {
            
            // The file is parsed off the UI thread. The callback updates the query.
            BackgroundProcess.Run(InternalProcessFile, list =>
             {
                 // With no numbers, the criterion is cleared and the search is not run.
                 if (list.Count == 0) //nous n'avons pas trouver de numéro
                 {
                     Model.Parameters[0].IsbnsEans = null;
                     SignalChange();

                    //NOTIFICATION VIA UISERVICE
                    UIVisualizerService.Show(MessageBoxKind.Information, MessageBoxReply.OK, "Pas de EAN/ISBN10/ISBN13 reconnus dans ce fichier", Path);
                 }
                 else
                 {
                     // Search runs only after the model change has been signalled.
                     Model.Parameters[0].IsbnsEans = list;
                     SignalChange();
                     search(); //on relance la recherche.
                 }
             });
        }

        #region methode abstraites redondante de QueryVentilatorBase 

        /// <summary>
        /// Restores the same defaults as the constructor, with only SourceCPI and FournisseurCPI
        /// checked.
        /// </summary>
        protected override void ReinitInternal()
        {
            Path = null;
            m_Query.IsbnsEans = null;
            m_SourceCollection.Clear();
            ICollection<Source> listChecked = new Collection<Source>
            {
                Source.Welnolia
            };
            m_SourceCollection.SetCheckedIds(listChecked);
            m_FournisseurCollection.Clear();
            ICollection<Fournisseur> l_listChecked = new Collection<Fournisseur>
            {
                Fournisseur.Welnolia
            };
            m_FournisseurCollection.SetCheckedIds(l_listChecked);
        }

        /// <summary>
        /// methode araphrasée par rapport a celle publique pour masquer le titre.
        /// peut pas utiliser la version publique implementant la methode abstraite parce qu'on doit decoller le titre
        /// </summary>
        /// <param name="model"></param>
        protected override void ReinitInternal(QueryParameters model)
        {
            //on le declare à nouveau sachant que la précente est contrebalancée quelques lignes avant
            m_Query.IsbnsEans = model.IsbnsEans == null ? null : new List<string>(model.IsbnsEans);
            m_Query.IdCategorieLot = model.IdCategorieLot;
            // Old ventilation is discarded along with the criterion.
            m_EnregistrementQuery.ClearVentilation();
        }

        protected override bool HasValueInternal
        {
            // There is a value exactly when Path passes validation.
            get { return String.IsNullOrEmpty(Error); }
        }

        protected override void GetSearchExpressionText(StringBuilder sb)
        {
            // Shows a count of 0 when no numbers are set.
            SearchExpressionUtils.AddNameValue(sb, "Fichier: ", String.Format("{0} ({1} numéros détectés) ", Path, Model.Parameters[0].IsbnsEans == null ? 0 : Model.Parameters[0].IsbnsEans.Count));
        }

        /// <summary>
        /// méthode qui renvoi le messge d'erreur généré par la méthode [] définit sur la props attendue
        /// </summary>
        public string Error
        {
            get { return this["Path"]; }
        }

        /// <summary>
        /// ce indexeur nous renvoi le message d'erreur lié a l'erreur sur le nom du fichier
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                // Only Path is checked. Any other name returns null, which means no error.
                if (columnName == "Path")
                {
                    if (String.IsNullOrWhiteSpace(Path))
                        return "Le fichier est obligatoire";
                    // Existence is checked on each read, so deleting the file makes the criterion
                    // invalid.
                    if (!File.Exists(Path))
                        return string.Format("Le fichier '{0}' n'existe pas", Path);

                }
                return null;
            }
        }

        #endregion
    }
}
