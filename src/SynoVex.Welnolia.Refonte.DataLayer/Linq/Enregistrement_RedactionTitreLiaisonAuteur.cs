/*
 * Maps one row of Enregistrement.RedactionTitreLiaisonAuteur. The row ties a RedactionTitre row to
 * one contribution: a rank, a contribution code, optional translation language ids stored as XML,
 * optional links to an Auteur, a Personne, a Collectivite and a Congres, the FormeNominaleAuteur
 * text and a Privilege flag. Every column setter runs the same steps in the same order: it skips
 * unchanged values, calls the Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged, and calls the Changed hook. Each of the six foreign keys is paired with a
 * reference property. Setting the reference rewrites the key and moves this row between the
 * parents' collections, while setting the key by hand after the reference was loaded or assigned
 * throws. HasSameAuteur and GetHasSameAuteurHashCode form an equality pair: two rows count as the
 * same author when they share IdAuteur, or, when neither has one, when their PropositionAuteur XML
 * is equal by content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Xml.Linq;
using SynoVex.Welnolia.Refonte.DataLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts.Auteur;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RedactionTitreLiaisonAuteur")]
	public partial class Enregistrement_RedactionTitreLiaisonAuteur : EntityBase, IContributionAuteurPrivilege, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared comparer, held for the life of the type, serves every
		/// GetHasSameAuteurHashCode call. It hashes XML by content, which matches the
		/// XNode.DeepEquals test used in HasSameAuteur.
		/// </summary>
		private static readonly XNodeEqualityComparer m_XNodeEqualityComparer = new XNodeEqualityComparer();

		/// <summary>
		/// Every PropertyChanging event reuses this one instance, whose property name is empty.
		/// Listeners are told that the row is about to change but not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdRedactionTitre;
		
		private short _Rang;
		
		private short _IdCodeContribution;
		
		private XElement _IdLanguesTraduction;
		
		private System.Nullable<int> _IdAuteur;
		
		private System.Nullable<int> _IdPersonne;
		
		private System.Nullable<int> _IdCollectivite;
		
		private System.Nullable<int> _IdCongres;
		
		private string _FormeNominaleAuteur;
		
		private bool _Privilege;
		
		private XElement _PropositionAuteur;
		
		private Binary _Version;
		
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Auteur_CodeContribution> _Auteur_CodeContribution;
		
		private EntityRef<Collectivite_Collectivite> _Collectivite_Collectivite;
		
		private EntityRef<Congres_Congres> _Congres_Congres;
		
		private EntityRef<Personne_Personne> _Personne_Personne;
		
		private EntityRef<Enregistrement_RedactionTitre> _Enregistrement_RedactionTitre;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdRedactionTitreChanging(int value);
		partial void OnIdRedactionTitreChanged();
		partial void OnRangChanging(short value);
		partial void OnRangChanged();
		partial void OnIdCodeContributionChanging(short value);
		partial void OnIdCodeContributionChanged();
		partial void OnIdLanguesTraductionChanging(XElement value);
		partial void OnIdLanguesTraductionChanged();
		partial void OnIdAuteurChanging(System.Nullable<int> value);
		partial void OnIdAuteurChanged();
		partial void OnIdPersonneChanging(System.Nullable<int> value);
		partial void OnIdPersonneChanged();
		partial void OnIdCollectiviteChanging(System.Nullable<int> value);
		partial void OnIdCollectiviteChanged();
		partial void OnIdCongresChanging(System.Nullable<int> value);
		partial void OnIdCongresChanged();
		partial void OnFormeNominaleAuteurChanging(string value);
		partial void OnFormeNominaleAuteurChanged();
		partial void OnPrivilegeChanging(bool value);
		partial void OnPrivilegeChanged();
		partial void OnPropositionAuteurChanging(XElement value);
		partial void OnPropositionAuteurChanged();
		partial void OnVersionChanging(Binary value);
		partial void OnVersionChanged();
		partial void OnAuteur_AuteurChanging(Auteur_Auteur value);
		partial void OnAuteur_AuteurChanged();
		partial void OnAuteur_CodeContributionChanging(Auteur_CodeContribution value);
		partial void OnAuteur_CodeContributionChanged();
		partial void OnCollectivite_CollectiviteChanging(Collectivite_Collectivite value);
		partial void OnCollectivite_CollectiviteChanged();
		partial void OnCongres_CongresChanging(Congres_Congres value);
		partial void OnCongres_CongresChanged();
		partial void OnPersonne_PersonneChanging(Personne_Personne value);
		partial void OnPersonne_PersonneChanged();
		partial void OnEnregistrement_RedactionTitreChanging(Enregistrement_RedactionTitre value);
		partial void OnEnregistrement_RedactionTitreChanged();
		#endregion

		public System.Collections.Generic.IList<short> IdLanguesTraductionList
		{
			// The list is rebuilt from the IdLanguesTraduction XML on every read through
			// GlobalDataService.IdLanguesXmlToList. Nothing is cached, so a new XML value shows up
			// on the next read, and each read returns a fresh list.
			get { return GlobalDataService.IdLanguesXmlToList(IdLanguesTraduction, true); }
		}

		public bool HasSameAuteur(IContributionAuteur other)
		{
			// The other contribution must be an instance of this class. Any other
			// IContributionAuteur implementation throws InvalidCastException on this cast, and
			// null throws NullReferenceException at the first member access below.
			var o = (Enregistrement_RedactionTitreLiaisonAuteur)other;
			if (IdAuteur != null)
			{
				// When this row has an author id, only the other row's id matters and
				// PropositionAuteur is ignored. For example, 12 against 12 matches, while 12
				// against 15 or 12 against null does not.
				return o.IdAuteur != null && IdAuteur.Value == o.IdAuteur.Value;
			}
			else
			{
				// Without an author id, the other row must also lack one and carry XML equal by
				// content. XNode.DeepEquals treats two null propositions as equal, so two rows
				// with neither an id nor a proposition match each other.
				return o.IdAuteur == null && XNode.DeepEquals(PropositionAuteur, o.PropositionAuteur);
			}
		}

		public int GetHasSameAuteurHashCode()
		{
			// Any two rows that HasSameAuteur calls equal get the same code here. When an id is
			// present, the code is the id itself: IdAuteur 12 gives 12. Otherwise the code is a
			// content hash of the proposition XML. An id and an XML hash may coincide, which is
			// harmless because HasSameAuteur still makes the final decision.
			if (IdAuteur != null)
			{
				return IdAuteur.Value;
			}
			else
			{
				return m_XNodeEqualityComparer.GetHashCode(PropositionAuteur);
			}
		}

		public Enregistrement_RedactionTitreLiaisonAuteur()
		{
			// All six references start neither loaded nor assigned, so the matching key setters
			// accept values until a reference is read with a loader or assigned.
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Auteur_CodeContribution = default(EntityRef<Auteur_CodeContribution>);
			this._Collectivite_Collectivite = default(EntityRef<Collectivite_Collectivite>);
			this._Congres_Congres = default(EntityRef<Congres_Congres>);
			this._Personne_Personne = default(EntityRef<Personne_Personne>);
			this._Enregistrement_RedactionTitre = default(EntityRef<Enregistrement_RedactionTitre>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates Id as an IDENTITY on insert, and AutoSync.OnInsert copies it back
		/// into the object only after the insert. A value set here beforehand is not sent as this
		/// column's value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRedactionTitre", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdRedactionTitre
		{
			get
			{
				return this._IdRedactionTitre;
			}
			set
			{
				if ((this._IdRedactionTitre != value))
				{
					// After Enregistrement_RedactionTitre has been loaded or assigned, this key
					// may not change here and the setter throws
					// ForeignKeyReferenceAlreadyHasValueException. To move the row to another
					// title, assign the reference instead.
					if (this._Enregistrement_RedactionTitre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdRedactionTitreChanging(value);
					this.SendPropertyChanging();
					this._IdRedactionTitre = value;
					this.SendPropertyChanged("IdRedactionTitre");
					this.OnIdRedactionTitreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCodeContribution", DbType="SmallInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public short IdCodeContribution
		{
			get
			{
				return this._IdCodeContribution;
			}
			set
			{
				if ((this._IdCodeContribution != value))
				{
					// The same guard applies to the contribution code. Once
					// Auteur_CodeContribution is loaded or assigned, change the code through that
					// reference, or this setter throws.
					if (this._Auteur_CodeContribution.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCodeContributionChanging(value);
					this.SendPropertyChanging();
					this._IdCodeContribution = value;
					this.SendPropertyChanged("IdCodeContribution");
					this.OnIdCodeContributionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesTraduction", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement IdLanguesTraduction
		{
			get
			{
				return this._IdLanguesTraduction;
			}
			set
			{
				// XElement defines no equality operator, so this is a reference test. A different
				// element with the same content still counts as a change and raises both
				// notifications.
				if ((this._IdLanguesTraduction != value))
				{
					this.OnIdLanguesTraductionChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesTraduction = value;
					this.SendPropertyChanged("IdLanguesTraduction");
					this.OnIdLanguesTraductionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					// The nullable author key follows the same guard. Setting null over null is
					// skipped by the comparison above, because the lifted != operator returns
					// false for two nulls.
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
					this.OnIdAuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPersonne", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdPersonne
		{
			get
			{
				return this._IdPersonne;
			}
			set
			{
				if ((this._IdPersonne != value))
				{
					// The same guard applies here. Once Personne_Personne is loaded or assigned,
					// the person key changes only through that reference.
					if (this._Personne_Personne.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdPersonneChanging(value);
					this.SendPropertyChanging();
					this._IdPersonne = value;
					this.SendPropertyChanged("IdPersonne");
					this.OnIdPersonneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCollectivite", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCollectivite
		{
			get
			{
				return this._IdCollectivite;
			}
			set
			{
				if ((this._IdCollectivite != value))
				{
					// The same guard applies here. Once Collectivite_Collectivite is loaded or
					// assigned, the key changes only through that reference.
					if (this._Collectivite_Collectivite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCollectiviteChanging(value);
					this.SendPropertyChanging();
					this._IdCollectivite = value;
					this.SendPropertyChanged("IdCollectivite");
					this.OnIdCollectiviteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCongres", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> IdCongres
		{
			get
			{
				return this._IdCongres;
			}
			set
			{
				if ((this._IdCongres != value))
				{
					// The same guard applies here. Once Congres_Congres is loaded or assigned, the
					// key changes only through that reference.
					if (this._Congres_Congres.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdCongresChanging(value);
					this.SendPropertyChanging();
					this._IdCongres = value;
					this.SendPropertyChanged("IdCongres");
					this.OnIdCongresChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FormeNominaleAuteur", DbType="NVarChar(400) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string FormeNominaleAuteur
		{
			get
			{
				return this._FormeNominaleAuteur;
			}
			set
			{
				// Strings compare by value here, so assigning equal text raises no notification,
				// unlike the XML columns.
				if ((this._FormeNominaleAuteur != value))
				{
					this.OnFormeNominaleAuteurChanging(value);
					this.SendPropertyChanging();
					this._FormeNominaleAuteur = value;
					this.SendPropertyChanged("FormeNominaleAuteur");
					this.OnFormeNominaleAuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Privilege", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Privilege
		{
			get
			{
				return this._Privilege;
			}
			set
			{
				if ((this._Privilege != value))
				{
					this.OnPrivilegeChanging(value);
					this.SendPropertyChanging();
					this._Privilege = value;
					this.SendPropertyChanged("Privilege");
					this.OnPrivilegeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropositionAuteur", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement PropositionAuteur
		{
			get
			{
				return this._PropositionAuteur;
			}
			set
			{
				// This is a reference comparison, like IdLanguesTraduction. HasSameAuteur compares
				// this XML by content instead.
				if ((this._PropositionAuteur != value))
				{
					this.OnPropositionAuteurChanging(value);
					this.SendPropertyChanging();
					this._PropositionAuteur = value;
					this.SendPropertyChanged("PropositionAuteur");
					this.OnPropositionAuteurChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the row version. The database generates it, and AutoSync.Always refreshes it
		/// after each insert and update. Because a version member exists, LINQ to SQL uses it for
		/// optimistic concurrency checks, and the other columns set UpdateCheck.Never.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				// Reading Entity can load the Auteur row on demand when this object is attached to
				// a context with deferred loading. Otherwise it returns whatever was assigned, or
				// null.
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// The second condition lets the first assignment through even when it equals the
				// current unassigned value, such as null on a new row, so the reference ends up
				// marked as assigned.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.OnAuteur_AuteurChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// author's collection. If that removal assigns this property again, the
						// nested call compares null with null and does nothing.
						this._Auteur_Auteur.Entity = null;
						previousValue.Enregistrement_RedactionTitreLiaisonAuteur.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitreLiaisonAuteur.Add(this);
						// The key is copied directly: an Auteur_Auteur with Id 42 sets _IdAuteur
						// to 42. This skips the IdAuteur guard and raises no IdAuteur
						// notification, only Auteur_Auteur.
						this._IdAuteur = value.Id;
					}
					else
					{
						// IdAuteur is nullable, so removing the author reference sets the key back
						// to null.
						this._IdAuteur = default(Nullable<int>);
					}
					this.SendPropertyChanged("Auteur_Auteur");
					this.OnAuteur_AuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_CodeContribution", Storage="_Auteur_CodeContribution", ThisKey="IdCodeContribution", OtherKey="Id", IsForeignKey=true)]
		public Auteur_CodeContribution Auteur_CodeContribution
		{
			get
			{
				return this._Auteur_CodeContribution.Entity;
			}
			set
			{
				Auteur_CodeContribution previousValue = this._Auteur_CodeContribution.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_CodeContribution.HasLoadedOrAssignedValue == false)))
				{
					this.OnAuteur_CodeContributionChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old code's collection,
						// so a re-entrant assignment from that collection finds nothing to change.
						this._Auteur_CodeContribution.Entity = null;
						previousValue.Enregistrement_RedactionTitreLiaisonAuteur.Remove(this);
					}
					this._Auteur_CodeContribution.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitreLiaisonAuteur.Add(this);
						this._IdCodeContribution = value.Id;
					}
					else
					{
						// IdCodeContribution is a non-nullable SmallInt, so removing the reference
						// writes 0 into the key rather than null.
						this._IdCodeContribution = default(short);
					}
					this.SendPropertyChanged("Auteur_CodeContribution");
					this.OnAuteur_CodeContributionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_Collectivite", Storage="_Collectivite_Collectivite", ThisKey="IdCollectivite", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Collectivite Collectivite_Collectivite
		{
			get
			{
				return this._Collectivite_Collectivite.Entity;
			}
			set
			{
				Collectivite_Collectivite previousValue = this._Collectivite_Collectivite.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Collectivite.HasLoadedOrAssignedValue == false)))
				{
					this.OnCollectivite_CollectiviteChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so a nested assignment triggered by
						// leaving the old collectivite's collection becomes a no-op.
						this._Collectivite_Collectivite.Entity = null;
						previousValue.Enregistrement_RedactionTitreLiaisonAuteur.Remove(this);
					}
					this._Collectivite_Collectivite.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitreLiaisonAuteur.Add(this);
						// The collectivite's Id is copied into the key directly, skipping the
						// IdCollectivite guard.
						this._IdCollectivite = value.Id;
					}
					else
					{
						this._IdCollectivite = default(Nullable<int>);
					}
					this.SendPropertyChanged("Collectivite_Collectivite");
					this.OnCollectivite_CollectiviteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_Congres", Storage="_Congres_Congres", ThisKey="IdCongres", OtherKey="Id", IsForeignKey=true)]
		public Congres_Congres Congres_Congres
		{
			get
			{
				return this._Congres_Congres.Entity;
			}
			set
			{
				Congres_Congres previousValue = this._Congres_Congres.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Congres.HasLoadedOrAssignedValue == false)))
				{
					this.OnCongres_CongresChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so a nested assignment triggered by
						// leaving the old congress's collection becomes a no-op.
						this._Congres_Congres.Entity = null;
						previousValue.Enregistrement_RedactionTitreLiaisonAuteur.Remove(this);
					}
					this._Congres_Congres.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitreLiaisonAuteur.Add(this);
						// The congress Id is copied into the key directly, and a null reference
						// below sets IdCongres to null.
						this._IdCongres = value.Id;
					}
					else
					{
						this._IdCongres = default(Nullable<int>);
					}
					this.SendPropertyChanged("Congres_Congres");
					this.OnCongres_CongresChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_Personne", Storage="_Personne_Personne", ThisKey="IdPersonne", OtherKey="Id", IsForeignKey=true)]
		public Personne_Personne Personne_Personne
		{
			get
			{
				return this._Personne_Personne.Entity;
			}
			set
			{
				Personne_Personne previousValue = this._Personne_Personne.Entity;
				if (((previousValue != value) 
							|| (this._Personne_Personne.HasLoadedOrAssignedValue == false)))
				{
					this.OnPersonne_PersonneChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so a nested assignment triggered by
						// leaving the old person's collection becomes a no-op.
						this._Personne_Personne.Entity = null;
						previousValue.Enregistrement_RedactionTitreLiaisonAuteur.Remove(this);
					}
					this._Personne_Personne.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitreLiaisonAuteur.Add(this);
						// The person Id is copied into the key directly, skipping the IdPersonne
						// guard and its notification.
						this._IdPersonne = value.Id;
					}
					else
					{
						this._IdPersonne = default(Nullable<int>);
					}
					this.SendPropertyChanged("Personne_Personne");
					this.OnPersonne_PersonneChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_RedactionTitre", Storage="_Enregistrement_RedactionTitre", ThisKey="IdRedactionTitre", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_RedactionTitre Enregistrement_RedactionTitre
		{
			get
			{
				return this._Enregistrement_RedactionTitre.Entity;
			}
			set
			{
				Enregistrement_RedactionTitre previousValue = this._Enregistrement_RedactionTitre.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_RedactionTitre.HasLoadedOrAssignedValue == false)))
				{
					this.OnEnregistrement_RedactionTitreChanging(value);
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so a nested assignment triggered by
						// leaving the old title's collection becomes a no-op.
						this._Enregistrement_RedactionTitre.Entity = null;
						previousValue.Enregistrement_RedactionTitreLiaisonAuteur.Remove(this);
					}
					this._Enregistrement_RedactionTitre.Entity = value;
					if ((value != null))
					{
						// Adding this row to the new title's collection keeps both sides of the
						// link in step before the key is rewritten to the title's Id.
						value.Enregistrement_RedactionTitreLiaisonAuteur.Add(this);
						this._IdRedactionTitre = value.Id;
					}
					else
					{
						// IdRedactionTitre is a non-nullable Int, so detaching from any title
						// writes 0 into the key.
						this._IdRedactionTitre = default(int);
					}
					this.SendPropertyChanged("Enregistrement_RedactionTitre");
					this.OnEnregistrement_RedactionTitreChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// With no subscriber the call does nothing; otherwise the shared empty-name
				// arguments are sent.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// Each call builds new arguments carrying the name the setter passed.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
