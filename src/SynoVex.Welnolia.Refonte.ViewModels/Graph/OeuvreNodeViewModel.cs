/*
 * Presents one work node of a control-search tree and checks its type against an optional master
 * work. The constructor resolves the category, the NosCalipse numbers, the genres and the author
 * contributions into display values. SetOeuvreMaitre or SetOeuvreMaitreNotShown must then be
 * called to fill the expected type, the error list and the extra and missing contribution
 * collections. Contributions are matched through a private equality comparer and grouped by role
 * through a private ordering comparer. Both comparers use the contribution id, the translation
 * languages for translators, the author id and the name form.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using SynoVex.Welnolia.Refonte.ClientLayer;
using SynoVex.Welnolia.Refonte.Constants.Auteur;
using SynoVex.Welnolia.Refonte.DataContracts.Data;
using SynoVex.Welnolia.Refonte.DataContracts.Data.Oeuvre;
using static SynoVex.Welnolia.Refonte.DataContracts.Data.RechercheControle.RechercheControleResultTree;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Graph
{
	public class OeuvreNodeViewModel : ViewModelBase
    {
        public OeuvreNode Data { get; private set; }
        public EntiteReference EntiteReference { get; private set; }

        public string CategorieCode { get; private set; }
        public string NosCalipse { get; private set; }
        public List<EntiteReferenceLibelle> ContributionsAuteurList { get; private set; }
        public string Date1erePublication { get; private set; }
        public string DateFinPublication { get; private set; }
        public string Genres { get; private set; }
        public Visibility GenresVisibility { get; private set; }

		public ObservableCollection<EntiteReferenceLibelle> ExtraContributionsAuteurList { get; private set; }
		public ObservableCollection<EntiteReferenceLibelle> MissingContributionsAuteurList { get; private set; }

		/// <summary>
		/// Reads and writes straight through to Data.IdType. Notifications fire only when the value
		/// actually changes, and the IsExpectedIdType notification is raised alongside it.
		/// </summary>
		public byte IdType
		{
			get
			{
				return Data.IdType;
			}
			set
			{
				if (value != Data.IdType)
				{
					Data.IdType = value;
					OnPropertyChanged("IdType");
					OnPropertyChanged("IsExpectedIdType");
				}
			}
		}

		/// <summary>
		/// Set only by SetOeuvreMaitre. When it is false, Errors is set to null rather than left as
		/// an empty list.
		/// </summary>
		public bool HasErrors { get; private set; }
		public List<string> Errors { get; private set; }
		public byte ExpectedIdType { get; private set; }

		/// <summary>
		/// Resets the comparison for a work whose master is not shown: both lists are emptied and
		/// the expected type equals the current one. Errors stays an empty list rather than null,
		/// HasErrors keeps its old value, and no notification is raised.
		/// </summary>
		public void SetOeuvreMaitreNotShown()
		{
			ExtraContributionsAuteurList.Clear();
			MissingContributionsAuteurList.Clear();
			Errors = new List<string>();
			ExpectedIdType = IdType;
		}

        /// <summary>
		/// Calcule l'idType attendu à partir des attributions d'auteur de cette oeuvre et de celle de son maitre, ainsi que les erreurs éventuelles.
		/// </summary>
		public void SetOeuvreMaitre(OeuvreNodeViewModel maitre)
		{
			ExtraContributionsAuteurList.Clear();
			MissingContributionsAuteurList.Clear();
			Errors = new List<string>();


			// With no master, the type depends only on whether any contribution has a
			// non-principal role: any such role gives IdSecondaire, and none gives IdPrinceps.
			// Every contribution id must be a key of CodeContributionRoleDictionary, or the
			// indexer throws.
			if (maitre == null)
			{
				IDictionary<short, RoleContribution> codeContributionRoleDictionary = InstanceData.Instance.Auteur.CodeContributionRoleDictionary;
				bool hasContributionsSecondaires = Data.ContributionsAuteur.Any(
					ca => codeContributionRoleDictionary[ca.IdContribution] != RoleContribution.Principal);
				ExpectedIdType = hasContributionsSecondaires ? Constants.Oeuvre.Type.IdSecondaire : Constants.Oeuvre.Type.IdPrinceps;
				if (ExpectedIdType != IdType)
				{
					if (hasContributionsSecondaires)
					{
						Errors.Add("Une œuvre avec des auteurs secondaires doit être secondaire");
					}
					else
					{
						Errors.Add("Une œuvre sans auteurs secondaires et sans maître doit être princeps");
					}

				}
				// OCT works may have secondary authors without a master.
				if (hasContributionsSecondaires && Data.IdCategorie != Constants.Oeuvre.Categorie.IdOCT)
				{
					Errors.Add("Une œuvre avec des auteurs secondaires doit avoir une œuvre maître (sauf les OCT)");
				}
				// Without a master, every contribution counts as extra, and the missing list stays
				// empty.
				foreach (var entiteReferenceLibelle in ContributionsAuteurList)
				{
					ExtraContributionsAuteurList.Add(entiteReferenceLibelle);
				}
			}
			else
			{
				// A master of another category makes this work derived whatever its authors, and
				// the role comparison below is skipped.
				if (maitre.CategorieCode != CategorieCode)
				{
					ExpectedIdType = Constants.Oeuvre.Type.IdDerive;
					if (IdType != ExpectedIdType)
					{
						Errors.Add("Une œuvre liée à une œuvre maître d'une autre catégorie doit être dérivée");
					}
				}
				else
				{
					// The highest role present, by enum order, is taken for this work and for the
					// master. With no contributions, Principal stands in.
					ILookup<RoleContribution, ContributionAuteurData> groups = GetOrderedContributionsPerRole(Data.ContributionsAuteur);
					RoleContribution maxRoleContribution =
						groups.Select(r => r.Key).DefaultIfEmpty(RoleContribution.Principal).Max();

					ILookup<RoleContribution, ContributionAuteurData> maitreGroups =
						GetOrderedContributionsPerRole(maitre.Data.ContributionsAuteur);
					RoleContribution maxMaitreRoleContribution =
						maitreGroups.Select(r => r.Key).DefaultIfEmpty(RoleContribution.Principal).Max();

					// A work with only principal contributions is derived, even when its master
					// has higher roles.
					if (maxRoleContribution == RoleContribution.Principal)
					{
						ExpectedIdType = Constants.Oeuvre.Type.IdDerive;
						if (IdType != ExpectedIdType)
						{
							Errors.Add("Une œuvre avec seulement des auteurs principaux liée à une œuvre maître doit être dérivée");
						}
					}
					else if (Data.IdCategorie == Constants.Oeuvre.Categorie.IdOCT && maxRoleContribution <= maxMaitreRoleContribution)
					{
						ExpectedIdType = Constants.Oeuvre.Type.IdDerive;
						if (IdType != ExpectedIdType)
						{
							Errors.Add("Une œuvre OCT sans auteurs d'un rôle inférieur à ceux de l'œuvre maître doit être dérivée");
						}
					}
					else
					{
						ExpectedIdType = Constants.Oeuvre.Type.IdSecondaire;
						if (IdType != ExpectedIdType)
						{
							Errors.Add("Une œuvre avec des auteurs secondaires doit être secondaire");
						}
						// on ne compare pas les rôles au-delà du max de cette oeuvre, ou du max du maître
						RoleContribution maxRoleContributionInterne;
						// Comparison stops at the lower of the two maxima. If this work does not
						// go beyond the master's roles, that is an error, and its own maximum is
						// used as the limit.
						if (maxRoleContribution <= maxMaitreRoleContribution)
						{
							Errors.Add("Une œuvre secondaire doit avoir au moins une contribution d'un rôle inférieur à ceux de son œuvre maître");
							maxRoleContributionInterne = maxRoleContribution;
						}
						else
						{
							maxRoleContributionInterne = maxMaitreRoleContribution;
						}
						// Both lookups were sorted with the same comparer, so SequenceEqual
						// compares authors position by position, and a role absent from either
						// side gives an empty sequence. Example: this work's highest role is the
						// third and the master's is the second, so only the second role is
						// compared and third-role authors may differ. One message is added per
						// mismatching role, so the same text can appear several times.
						for (var i = RoleContribution.Principal + 1; i <= maxRoleContributionInterne; i++)
						{
							if (!maitreGroups[i].SequenceEqual(groups[i], ContributionAuteurDataEqualityComparer.Instance))
							{
								Errors.Add("Les auteurs d'une œuvre doivent correspondre aux auteurs de son maître (sauf les auteurs d'un rôle inférieur)");
							}
						}
					}
				}
				// Extra and missing lists are built for any master, whatever its category. Each
				// contribution of this work removes an equal one from the set, and a contribution
				// with nothing left to remove is extra; equal master contributions collapse into
				// one entry.
				var oeuvreContributionsLeft =
					new HashSet<ContributionAuteurData>(maitre.Data.ContributionsAuteur, ContributionAuteurDataEqualityComparer.Instance);

				foreach (var cad in Data.ContributionsAuteur)
				{
					if (!oeuvreContributionsLeft.Remove(cad))
					{
						ExtraContributionsAuteurList.Add(CreateEntiteReferenceLibelle(cad));
					}
				}

				// Master contributions still in the set were matched by none of this work's and
				// are listed as missing, in master order.
				foreach (var cad in maitre.Data.ContributionsAuteur)
				{
					if (oeuvreContributionsLeft.Contains(cad))
					{
						MissingContributionsAuteurList.Add(CreateEntiteReferenceLibelle(cad));
					}
				}
			}

			// Errors, ExpectedIdType and both lists change without notifying on their own, so
			// every notification is raised here once the whole result is ready.
			HasErrors = Errors.Count != 0;
			if (!HasErrors)
			{
				Errors = null;
			}
			OnPropertyChanged("ExtraContributionsAuteurList");
			OnPropertyChanged("MissingContributionsAuteurList");
			OnPropertyChanged("ExpectedIdType");
			OnPropertyChanged("HasErrors");
			OnPropertyChanged("Errors");
		}

        /// <summary>
        /// The reference uses the first entry of IdsOeuvre, so that list must not be empty. With no
        /// genre ids, Genres stays null and its visibility is collapsed. The extra and missing
        /// lists start empty until a master is set.
        /// </summary>
        public OeuvreNodeViewModel(OeuvreNode data)
        {
            Data = data;
            EntiteReference = new EntiteReference(Constants.Global.TypeEntite.IdOeuvre, data.IdsOeuvre[0]);

            InstanceData instanceData = InstanceData.Instance;
            CategorieCode = instanceData.Oeuvre.GetCategorieCode(data.IdCategorie);
            NosCalipse = StringUtils.IdsToString(data.NosCalipse, nc => nc);
            Date1erePublication = data.Date1erePublication;
            DateFinPublication = data.DateFinPublication;
            if (data.IdGenre.Count > 0)
            {
                Genres = StringUtils.IdsToString(data.IdGenre, id => instanceData.Oeuvre.GetGenre(id));
                GenresVisibility = Visibility.Visible;
            }
            else
            {
                GenresVisibility = Visibility.Collapsed;
            }

            ContributionsAuteurList = new List<EntiteReferenceLibelle>();
            foreach (ContributionAuteurData cad in data.ContributionsAuteur)
            {
                ContributionsAuteurList.Add(CreateEntiteReferenceLibelle(cad));
            }

			ExtraContributionsAuteurList = new ObservableCollection<EntiteReferenceLibelle>();
			MissingContributionsAuteurList = new ObservableCollection<EntiteReferenceLibelle>();
        }

        private static EntiteReferenceLibelle CreateEntiteReferenceLibelle(ContributionAuteurData cad)
        {
            string displayString = CreateDisplayString(cad);
            return new EntiteReferenceLibelle(cad.EntiteReference, displayString);
        }

        /// <summary>
        /// Builds "(role label languages) author label". The languages appear only for translators
        /// and only when the language string is not empty; otherwise the text is "(role label)
        /// author label".
        /// </summary>
        private static string CreateDisplayString(ContributionAuteurData cad)
        {
            var sb = new StringBuilder();
            sb.Append('(')
                .Append(InstanceData.Instance.Auteur.CodeContribution.GetLibelle(cad.IdContribution));
            if (cad.IdContribution == CodeContribution.IdTraducteur)
            {
                var langsTrad = InstanceData.Instance.Global.IdLanguesToString(cad.IdLanguesTraductionList);
                if (!string.IsNullOrEmpty(langsTrad))
                {
                    sb.Append(' ').Append(langsTrad);
                }
            }
            sb.Append(") ")
                .Append(cad.Auteur.Libelle);
            return sb.ToString();
        }

        /// <summary>
        /// Equality used to match contributions against the master: same contribution id, same
        /// author id and same name form, plus the same ordered language list for translators.
        /// Languages on other roles are ignored.
        /// </summary>
        private class ContributionAuteurDataEqualityComparer : IEqualityComparer<ContributionAuteurData>
		{
			public bool Equals(ContributionAuteurData x, ContributionAuteurData y)
			{
				if (x.IdContribution != y.IdContribution)
				{
					return false;
				}
				if (x.IdContribution == CodeContribution.IdTraducteur && !x.IdLanguesTraductionList.SequenceEqual(y.IdLanguesTraductionList))
				{
					return false;
				}
				if (!x.Auteur.Id.Equals(y.Auteur.Id))
				{
					return false;
				}
				if (x.FormeNominaleAuteur != y.FormeNominaleAuteur)
				{
					return false;	
				}
				return true;
			}

			/// <summary>
			/// Mixes only the fields Equals compares, so equal contributions hash alike: the
			/// languages count only for translators, and the name form only when it is not null.
			/// </summary>
			public int GetHashCode(ContributionAuteurData cad)
			{

                int hash = cad.IdContribution;
                if (cad.IdContribution == CodeContribution.IdTraducteur)
                {
                    foreach (short id in cad.IdLanguesTraductionList)
                    {
                        hash = hash * 7 + id;
                    }
                }
                hash = hash * 97 + cad.Auteur.Id;
                if (cad.FormeNominaleAuteur != null)
                {
                    hash = hash * 43 + cad.FormeNominaleAuteur.GetHashCode();
                }

				return hash;
			}

			public static readonly ContributionAuteurDataEqualityComparer Instance = new ContributionAuteurDataEqualityComparer();
			private ContributionAuteurDataEqualityComparer() { }
		} 
        /// <summary>
        /// Order consistent with the equality comparer: contribution id, then translator languages,
        /// then author id, then name form. Within a role, equal contributions therefore take the
        /// same positions in both sorted sequences.
        /// </summary>
        private class ContributionAuteurDataComparer : IComparer<ContributionAuteurData>
        {
            public int Compare(ContributionAuteurData x, ContributionAuteurData y)
            {
                int c = x.IdContribution.CompareTo(y.IdContribution);
                if (c != 0)
                {
                    return c;
                }
                if (x.IdContribution == CodeContribution.IdTraducteur)
                {
                    c = CollectionUtils.CompareContents(x.IdLanguesTraductionList, y.IdLanguesTraductionList);
                    if (c != 0)
                    {
                        return c;
                    }
                }
                c = x.Auteur.Id.CompareTo(y.Auteur.Id);
                if (c != 0)
                {
                    return c;
                }
                // string.Compare sorts a missing form before any other, and two missing forms as
                // equal.
                c = string.Compare(x.FormeNominaleAuteur, y.FormeNominaleAuteur);
                return c;
            }

            public static readonly ContributionAuteurDataComparer Instance = new ContributionAuteurDataComparer();
            private ContributionAuteurDataComparer() { }
        }

		/// <summary>
		/// Sorts before grouping; ToLookup keeps source order within each group, so every role's
		/// sequence is already sorted, which the SequenceEqual check relies on. Looking up a role
		/// with no contributions returns an empty sequence.
		/// </summary>
		private static ILookup<RoleContribution, ContributionAuteurData> GetOrderedContributionsPerRole(IEnumerable<ContributionAuteurData> cads)
		{
            IDictionary<short, RoleContribution> codeContributionRoleDictionary = InstanceData.Instance.Auteur.CodeContributionRoleDictionary;
            return cads
				.OrderBy(cad => cad, ContributionAuteurDataComparer.Instance)
				.ToLookup(cad => codeContributionRoleDictionary[cad.IdContribution]);
		}
    }
}
