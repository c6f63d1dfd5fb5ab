/*
 * Equality comparers for contribution entries, each exposed as a single static Instance behind a
 * private constructor. They differ in what counts as a match. One compares the contribution code
 * alone. Others also compare translation languages, either as an ordered list (strict) or as a set
 * (lenient). Others compare the author through HasSameAuteur, or combine author and code. The
 * AndAuteur variants hash with their contribution comparer only. Their hashes stay consistent
 * because Equals first requires that comparer to match.
 */
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Welnolia.Refonte.Shared.Comparers
{
	public class StrictContributionAndAuteurEqualityComparer : IEqualityComparer<IContributionAuteur>
	{
		private StrictContributionAndAuteurEqualityComparer() { }

		public static readonly StrictContributionAndAuteurEqualityComparer Instance = new StrictContributionAndAuteurEqualityComparer();

		/// <summary>
		/// The contribution check runs first, so HasSameAuteur is reached only when the codes, and
		/// for translators the ordered languages, match. Both arguments are dereferenced without a
		/// check, so neither may be null.
		/// </summary>
		public bool Equals(IContributionAuteur x, IContributionAuteur y)
		{
			if (!StrictContributionEqualityComparer.Instance.Equals(x, y))
			{
				return false;
			}

			return x.HasSameAuteur(y);
		}

		/// <summary>
		/// The author is left out of the hash. This stays consistent because any pair accepted here
		/// has already passed the strict contribution comparer, which gives equal hashes.
		/// </summary>
		public int GetHashCode(IContributionAuteur obj)
		{
			return StrictContributionEqualityComparer.Instance.GetHashCode(obj);
		}
	}

	public class StrictContributionEqualityComparer : IEqualityComparer<IContributionAuteur>
	{
		private StrictContributionEqualityComparer() { }

		public static readonly StrictContributionEqualityComparer Instance = new StrictContributionEqualityComparer();

		public bool Equals(IContributionAuteur x, IContributionAuteur y)
		{
			if (x.IdCodeContribution != y.IdCodeContribution)
			{
				return false;
			}

			// The translator code also compares the translation language lists, in order, so [1,2] and [2,1]
			// differ.
			if (x.IdCodeContribution == Constants.Auteur.CodeContribution.IdTraducteur)
			{
				if (!Enumerable.SequenceEqual(x.IdLanguesTraductionList, y.IdLanguesTraductionList))
				{
					return false;
				}
			}

			return true;
		}

		public int GetHashCode(IContributionAuteur obj)
		{
			int hash = obj.IdCodeContribution;

			if (obj.IdCodeContribution == Constants.Auteur.CodeContribution.IdTraducteur)
			{
				// Each language is folded in list order, so order matters here as it does in
				// Equals. For code 5, [1,2] gives (5*43+1)*43+2 = 9290, while [2,1] gives 9332.
				foreach (var l in obj.IdLanguesTraductionList)
				{
					hash = hash * 43 + l;
				}
			}

			return hash;
		}
	}

	/// <summary>
	/// Matches on the contribution code alone and ignores translation languages, even for the
	/// translator code.
	/// </summary>
	public class ContributionEqualityComparer : IEqualityComparer<IContributionAuteur>
	{
		private ContributionEqualityComparer() { }

		public static readonly ContributionEqualityComparer Instance = new ContributionEqualityComparer();

		public bool Equals(IContributionAuteur x, IContributionAuteur y)
		{
			if (x.IdCodeContribution != y.IdCodeContribution)
			{
				return false;
			}

			return true;
		}

		public int GetHashCode(IContributionAuteur obj)
		{
			return obj.IdCodeContribution;
		}
	}

	/// <summary>
	/// Matches on Contribution, and on Auteur.HasSameAuteur
	/// </summary>
	public class LenientContributionAndAuteurEqualityComparer : IEqualityComparer<IContributionAuteur>
	{
		private LenientContributionAndAuteurEqualityComparer() { }

		public static readonly LenientContributionAndAuteurEqualityComparer Instance = new LenientContributionAndAuteurEqualityComparer();

		public bool Equals(IContributionAuteur x, IContributionAuteur y)
		{
			if (!LenientContributionEqualityComparer.Instance.Equals(x, y))
			{
				return false;
			}

			return x.HasSameAuteur(y);
		}

		/// <summary>
		/// The author is not hashed. Pairs accepted here already match under the lenient
		/// contribution comparer, so they share a hash.
		/// </summary>
		public int GetHashCode(IContributionAuteur obj)
		{
			return LenientContributionEqualityComparer.Instance.GetHashCode(obj);
		}
	}

	/// <summary>
	/// Matches on Contribution only (<see cref="IContributionAuteur.IdCodeContribution"/>).
	/// </summary>
	public class LenientContributionEqualityComparer : IEqualityComparer<IContributionAuteur>
	{
		private LenientContributionEqualityComparer() { }

		public static readonly LenientContributionEqualityComparer Instance = new LenientContributionEqualityComparer();

		public bool Equals(IContributionAuteur x, IContributionAuteur y)
		{
			if (x.IdCodeContribution != y.IdCodeContribution)
			{
				return false;
			}

			if (x.IdCodeContribution == Constants.Auteur.CodeContribution.IdTraducteur)
			{
				// The translator code compares the language lists as sets, so order and duplicates are ignored.
				if (!new HashSet<short>(x.IdLanguesTraductionList).SetEquals(y.IdLanguesTraductionList))
				{
					return false;
				}
			}

			return true;
		}

		public int GetHashCode(IContributionAuteur obj)
		{
			int hash = obj.IdCodeContribution;

			if (obj.IdCodeContribution == Constants.Auteur.CodeContribution.IdTraducteur)
			{
				// Summing distinct values ignores both order and duplicates, which matches the set
				// comparison in Equals. For code 5, [2,1,1] and [1,2] both give 5*43+3 = 218.
				hash = hash * 43 + obj.IdLanguesTraductionList.Distinct().Select(l => (int)l).Sum();
			}

			return hash;
		}
	}

	/// <summary>
	/// a IContributionAuteur comparer matching on the <see cref="IContributionAuteur.HasSameAuteur"/> function
	/// </summary>
	public class HasSameAuteurComparer : IEqualityComparer<IContributionAuteur>
	{
		public static readonly HasSameAuteurComparer Instance = new HasSameAuteurComparer();

		private HasSameAuteurComparer() { }

		public bool Equals(IContributionAuteur x, IContributionAuteur y)
		{
			return x.HasSameAuteur(y);
		}

		public int GetHashCode(IContributionAuteur obj)
		{
			// This comparer is usable in hashed collections only as far as
			// GetHasSameAuteurHashCode agrees with HasSameAuteur.
			return obj.GetHasSameAuteurHashCode();
		}
	}

	public class HasSameAuteurContributeurComparer : IEqualityComparer<IContributionAuteur>
	{
		public static readonly HasSameAuteurContributeurComparer Instance = new HasSameAuteurContributeurComparer();

		private HasSameAuteurContributeurComparer() { }

		public bool Equals(IContributionAuteur x, IContributionAuteur y)
		{
			if (x.HasSameAuteur(y) && x.IdCodeContribution == y.IdCodeContribution) { return true; }
			return false;
		}

		public int GetHashCode(IContributionAuteur obj)
		{
			// XOR mixes the author hash with the code. Both parts are equal for any pair Equals
			// accepts, provided GetHasSameAuteurHashCode agrees with HasSameAuteur.
			return obj.GetHasSameAuteurHashCode() ^ obj.IdCodeContribution;
		}
	}
}
