/*
 * Comparable name forms. FormeCommunObvoLio holds a list of ObvoLio names with article flags.
 * FormeCommunWelnolia holds an optional id, a territory and visible/hidden names, and can check
 * its own validity. Both kinds of name carry FormeCommunQualificatif entries. Equality works by
 * walking the name lists and their qualifiers index by index, so order matters. Most GetHashCode
 * overrides hash the ToString text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace SynoVex.Welnolia.Refonte.DataContracts.Domain
{
	/// <summary>
	/// Empty common base that both name-form kinds derive from.
	/// </summary>
	[DataContract]
	public class FormeCommun { }

	[DataContract]
	public class FormeCommunObvoLio : FormeCommun
	{
		[DataMember]
		public IList<Nom> Noms { get; private set; }

		/// <summary>
		/// Protected, so only subclasses create instances. Noms starts empty and the setter is
		/// private, so the list is changed in place.
		/// </summary>
		protected FormeCommunObvoLio()
		{
			Noms = new List<Nom>();
		}

		/// <summary>
		/// Any object that is not a FormeCommunObvoLio is unequal. Otherwise names must match
		/// pairwise in the same order, so [A,B] and [B,A] differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			var that = obj as FormeCommunObvoLio;
			if (that == null) return false;

			var cthat = that.Noms.Count;
			var cthis = Noms.Count;
			if (cthat != cthis) return false;
			for (var i = 0; i < cthis; i++)
			{
				var thisC = Noms[i];
				var thatC = that.Noms[i];
				if (!thisC.Equals(thatC))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// ToString includes every name field that Equals compares, so equal forms give equal
		/// strings and equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public override string ToString()
		{
			if (Noms.Count == 0) return "FCB{}";
			var sb = new StringBuilder("FCB{n=[");
			foreach (var n in Noms)
			{
				sb.Append(n).Append(",");
			}
			// Drops the comma after the last name. For two names this gives
			// "FCB{n=[FCB.N{l=\"A\"},FCB.N{l=\"B\"}]}".
			sb.Remove(sb.Length - 1, 1).Append("]}");
			return sb.ToString();
		}

		[DataContract]
		public class Nom
		{
			[DataMember]
			public string Article { get; set; }

			[DataMember]
			public bool MaintientArticle { get; set; }

			[DataMember]
			public string Libelle { get; set; }

			[DataMember]
			public IList<FormeCommunQualificatif> Qualificatifs { get; private set; }

			public Nom()
			{
				Article = "";
				MaintientArticle = false;
				Libelle = "";
				Qualificatifs = new List<FormeCommunQualificatif>();
			}

			public override bool Equals(object obj)
			{
				var that = (Nom)obj;

				if (Article != that.Article) return false;
				if (MaintientArticle != that.MaintientArticle) return false;
				if (Libelle != that.Libelle) return false;

				var cthat = that.Qualificatifs.Count;
				var cthis = Qualificatifs.Count;
				if (cthat != cthis) return false;
				for (var i = 0; i < cthis; i++)
				{
					var thisQ = Qualificatifs[i];
					var thatQ = that.Qualificatifs[i];
					if (!thisQ.Equals(thatQ))
					{
						return false;
					}
				}

				return true;
			}

			public override int GetHashCode()
			{
				return ToString().GetHashCode();
			}

			/// <summary>
			/// Only non-empty parts are written. Article "le" with Libelle "X" gives
			/// FCB.N{a="le",l="X"}, and a default Nom gives FCB.N{}.
			/// </summary>
			public override string ToString()
			{
				var sb = new StringBuilder("FCB.N{");

				if (Article.Length > 0) sb.Append("a=\"" + Article + "\",");
				if (MaintientArticle) sb.Append("ma,");
				if (Libelle.Length > 0) sb.Append("l=\"" + Libelle + "\",");
				if (Qualificatifs.Count > 0)
				{
					sb.Append("q=[");
					foreach (var q in Qualificatifs)
					{
						sb.Append(q).Append(",");
					}
					sb.Remove(sb.Length - 1, 1).Append("],");
				}
				// Removes the trailing comma left by the last part written. On an empty Nom the
				// last character is '{', so nothing is removed.
				if (sb[sb.Length - 1] == ',') sb.Remove(sb.Length - 1, 1);

				sb.Append('}');

				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Welnolia name form with an optional id and territory. Its IsValid enforces how the ordered
	/// name list may be filled.
	/// </summary>
	[DataContract]
	public class FormeCommunWelnolia : FormeCommun
	{
		[DataMember]
		public int? Id { get; private set; }

		[DataMember]
		public string Territoire { get; set; }

		[DataMember]
		public IList<Nom> Noms { get; private set; }

		/// <summary>
		/// With no id, Id stays null; the other constructor stores the given id. Either way Noms
		/// starts empty.
		/// </summary>
		protected FormeCommunWelnolia()
		{
			Id = null;
			Noms = new List<Nom>();
		}

		protected FormeCommunWelnolia(int id)
		{
			Id = id;
			Noms = new List<Nom>();
		}


		/// <summary>
		/// Walks the names in order. Any non-empty name that comes after an empty one, or that has
		/// a blank Libelle, makes the result false. Otherwise the result is true only if a
		/// non-empty name is Visible. Examples: [{Libelle "X"}, empty] is true; [empty, {Libelle
		/// "X"}] is false; [{Libelle "X", Visible false}] is false; an empty list is false.
		/// </summary>
		public virtual bool IsValid()
		{
			var isValid = false;
			var isEmptyNomFoundPrevious = false;
			foreach (var nom in Noms)
			{
				if (nom.IsEmpty())
				{
					isEmptyNomFoundPrevious = true;
				}
				else
				{
					if (!nom.IsValid() || isEmptyNomFoundPrevious)
					{
						return false;
					}
					if (nom.Visible)
					{
						isValid = true;
					}
				}
			}
			return isValid;
		}

		public override bool Equals(object obj)
		{
			var that = (FormeCommunWelnolia)obj;
			// Ids must match, null included, before the names are compared pairwise in order.
			// Territoire is not compared.
			if (Id != that.Id) return false;

			var cthat = that.Noms.Count;
			var cthis = Noms.Count;
			if (cthat != cthis) return false;
			for (var i = 0; i < cthis; i++)
			{
				var thisN = Noms[i];
				var thatN = that.Noms[i];
				if (!thisN.Equals(thatN))
				{
					return false;
				}
			}

			return true;
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public override string ToString()
		{
			var sb = new StringBuilder("FCE{");

			if (Id != null) sb.Append(Id).Append(',');

			if (Noms.Count > 0)
			{
				sb.Append("n=[");
				foreach (var n in Noms)
				{
					sb.Append(n).Append(',');
				}
				sb.Remove(sb.Length - 1, 1).Append("],");
			}

			// Removes the comma left after the id or the name list. With id 5 and no names this
			// gives "FCE{5}".
			if (sb[sb.Length - 1] == ',') sb.Remove(sb.Length - 1, 1);
			sb.Append("}");

			return sb.ToString();
		}

		[DataContract]
		public class Nom
		{
			[DataMember]
			public bool Visible { get; set; }

			[DataMember]
			public string Article { get; set; }

			[DataMember]
			public string Libelle { get; set; }

			[DataMember]
			public IList<FormeCommunQualificatif> Qualificatifs { get; private set; }

			public Nom()
			{
				Visible = true;
				Article = "";
				Libelle = "";
				Qualificatifs = new List<FormeCommunQualificatif>();
			}

			/// <summary>
			/// Whitespace-only Article and Libelle count as empty, but a single qualifier makes the
			/// name non-empty.
			/// </summary>
			public bool IsEmpty()
			{
				return Article.Trim().Length == 0 && Libelle.Trim().Length == 0 && Qualificatifs.Count == 0;
			}

			/// <summary>
			/// Only Libelle matters: a name with an article or qualifiers but a blank Libelle is
			/// invalid.
			/// </summary>
			public bool IsValid()
			{
				return Libelle.Trim().Length > 0;
			}

			/// <summary>
			/// The hash is built from the fields Equals compares, so equal names hash alike.
			/// </summary>
			public override int GetHashCode()
			{
				// With unchecked, the multiply-by-31 accumulation wraps on overflow instead of
				// throwing in a checked build.
				unchecked
				{
					var h = Visible.GetHashCode();
					h = h * 31 + (Article == null ? 0 : Article.GetHashCode());
					h = h * 31 + (Libelle == null ? 0 : Libelle.GetHashCode());
					foreach (var q in Qualificatifs)
					{
						h = h * 31 + (q == null ? 0 : q.GetHashCode());
					}
					return h;
				}
			}

			/// <summary>
			/// Any object that is not a Nom is unequal. Qualifiers are compared pairwise in order.
			/// </summary>
			public override bool Equals(object obj)
			{
				var that = obj as Nom;
				if (that == null) return false;
				if (Visible != that.Visible || Article != that.Article || Libelle != that.Libelle) return false;
				if (Qualificatifs.Count != that.Qualificatifs.Count) return false;
				for (var i = 0; i < Qualificatifs.Count; i++)
				{
					if (!Qualificatifs[i].Equals(that.Qualificatifs[i])) return false;
				}
				return true;
			}
		}
	}

	/// <summary>
	/// A qualifier pairs a type id with free text. Equality compares both fields, and the hash uses
	/// the ToString text, which contains both.
	/// </summary>
	[DataContract]
	public class FormeCommunQualificatif
	{
		[DataMember]
		public byte IdTypeQualificatif { get; set; }

		[DataMember]
		public string Texte { get; set; }

		public override bool Equals(object obj)
		{
			var that = (FormeCommunQualificatif)obj;
			if (IdTypeQualificatif != that.IdTypeQualificatif) return false;
			if (Texte != that.Texte) return false;
			return true;
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		public override string ToString()
		{
			// Type 2 with text "abc" gives FCQ{2, "abc"}.
			return "FCQ{" + IdTypeQualificatif + ", \"" + Texte + "\"}";
		}



		public FormeCommunQualificatif()
		{
			IdTypeQualificatif = 0;
			Texte = "";
		}
		/// <summary>
		/// Copies both values from the given qualifier.
		/// </summary>
		public FormeCommunQualificatif(FormeCommunQualificatif qualificatif)
		{
			IdTypeQualificatif = qualificatif.IdTypeQualificatif;
			Texte = qualificatif.Texte;
		}
	}
}
