/*
 * Maps one title row of a record to an object that LINQ to SQL tracks, keeping its three
 * foreign-key references and its author-link collection in step with their key columns. Scalar
 * setters change a field only when the new value differs, and they wrap the store in
 * PropertyChanging and PropertyChanged. Each reference setter removes the row from the old
 * parent's collection, adds it to the new one and copies the parent's key into the key field. The
 * key setters refuse to run once their reference is loaded or assigned. The collection reaches
 * back through attach and detach callbacks that set each author link's reference to this row.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// One title written for a record: its XML title and mentions, its rank, and the work or series it names.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Enregistrement.RedactionTitre")]
	public partial class Enregistrement_RedactionTitre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging raise, with an empty name, so raising the event
		/// allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdEnregistrement;
		
		private byte _IdRedactionTitreNature;
		
		private short _Rang;
		
		private byte _IdTypeTitre;
		
		private byte _IdNiveauCompletudeTitre;
		
		private System.Xml.Linq.XElement _Titre;
		
		private System.Xml.Linq.XElement _Mentions;
		
		private string _Numerotation;
		
		private bool _IsOpp;
		
		private bool _IsContenu;
		
		private bool _IsProduit;
		
		private bool _NouveauGroupe;
		
		private bool _TitreDependant;
		
		private bool _TitreContenuPrioritaire;
		
		private bool _MentionGlobaleOPP;
		
		/// <summary>
		/// Nullable and independent of IdSerieRevue, so the code lets a title name a work, a
		/// series, both or neither; once Oeuvre_Oeuvre is set, this matches its Id.
		/// </summary>
		private System.Nullable<int> _IdOeuvre;
		
		private System.Nullable<int> _IdSerieRevue;
		
		/// <summary>
		/// Holds the author links whose IdRedactionTitre equals this row's Id; the constructor
		/// wires it to the attach and detach callbacks below.
		/// </summary>
		private EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> _Enregistrement_RedactionTitreLiaisonAuteur;
		
		private EntityRef<Enregistrement_Redaction> _Enregistrement_Redaction;
		
		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;
		
		private EntityRef<Serie_Serie> _Serie_Serie;
		
		/// <summary>
		/// Builds the collection with the attach and detach callbacks, so adding or removing an
		/// author link also sets or clears that link's reference to this title. The references
		/// start as default EntityRef values, which hold nothing loaded or assigned, so the key
		/// setters can be used freely until a reference is given.
		/// </summary>
		public Enregistrement_RedactionTitre()
		{
			this._Enregistrement_RedactionTitreLiaisonAuteur = new EntitySet<Enregistrement_RedactionTitreLiaisonAuteur>(new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.attach_Enregistrement_RedactionTitreLiaisonAuteur), new Action<Enregistrement_RedactionTitreLiaisonAuteur>(this.detach_Enregistrement_RedactionTitreLiaisonAuteur));
			this._Enregistrement_Redaction = default(EntityRef<Enregistrement_Redaction>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		
		/// <summary>
		/// Identity column: the database assigns Id on insert and LINQ to SQL reads it back into
		/// this field, so a new row reads 0 until its insert has been submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					// Once the Enregistrement_Redaction reference is loaded or assigned, the key
					// can only follow it. Changing the number here would leave the key and the
					// object disagreeing, so the setter throws, and the key must be changed by
					// setting the reference instead.
					if (this._Enregistrement_Redaction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRedactionTitreNature", DbType="TinyInt NOT NULL")]
		public byte IdRedactionTitreNature
		{
			get
			{
				return this._IdRedactionTitreNature;
			}
			set
			{
				if ((this._IdRedactionTitreNature != value))
				{
					this.SendPropertyChanging();
					this._IdRedactionTitreNature = value;
					this.SendPropertyChanged("IdRedactionTitreNature");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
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
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeTitre", DbType="TinyInt NOT NULL")]
		public byte IdTypeTitre
		{
			get
			{
				return this._IdTypeTitre;
			}
			set
			{
				if ((this._IdTypeTitre != value))
				{
					this.SendPropertyChanging();
					this._IdTypeTitre = value;
					this.SendPropertyChanged("IdTypeTitre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNiveauCompletudeTitre", DbType="TinyInt NOT NULL")]
		public byte IdNiveauCompletudeTitre
		{
			get
			{
				return this._IdNiveauCompletudeTitre;
			}
			set
			{
				if ((this._IdNiveauCompletudeTitre != value))
				{
					this.SendPropertyChanging();
					this._IdNiveauCompletudeTitre = value;
					this.SendPropertyChanged("IdNiveauCompletudeTitre");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this XML column out of the old-value comparison in the UPDATE.
		/// The inequality test compares XElement references, so assigning a different XElement with
		/// the same content still counts as a change and raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Titre
		{
			get
			{
				return this._Titre;
			}
			set
			{
				if ((this._Titre != value))
				{
					this.SendPropertyChanging();
					this._Titre = value;
					this.SendPropertyChanged("Titre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mentions", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Mentions
		{
			get
			{
				return this._Mentions;
			}
			set
			{
				if ((this._Mentions != value))
				{
					this.SendPropertyChanging();
					this._Mentions = value;
					this.SendPropertyChanged("Mentions");
				}
			}
		}
		
		/// <summary>
		/// Nullable text with no length limit, also left out of the UPDATE's old-value comparison.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Numerotation", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Numerotation
		{
			get
			{
				return this._Numerotation;
			}
			set
			{
				if ((this._Numerotation != value))
				{
					this.SendPropertyChanging();
					this._Numerotation = value;
					this.SendPropertyChanged("Numerotation");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsOpp", DbType="Bit NOT NULL")]
		public bool IsOpp
		{
			get
			{
				return this._IsOpp;
			}
			set
			{
				if ((this._IsOpp != value))
				{
					this.SendPropertyChanging();
					this._IsOpp = value;
					this.SendPropertyChanged("IsOpp");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsContenu", DbType="Bit NOT NULL")]
		public bool IsContenu
		{
			get
			{
				return this._IsContenu;
			}
			set
			{
				if ((this._IsContenu != value))
				{
					this.SendPropertyChanging();
					this._IsContenu = value;
					this.SendPropertyChanged("IsContenu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsProduit", DbType="Bit NOT NULL")]
		public bool IsProduit
		{
			get
			{
				return this._IsProduit;
			}
			set
			{
				if ((this._IsProduit != value))
				{
					this.SendPropertyChanging();
					this._IsProduit = value;
					this.SendPropertyChanged("IsProduit");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NouveauGroupe", DbType="Bit NOT NULL")]
		public bool NouveauGroupe
		{
			get
			{
				return this._NouveauGroupe;
			}
			set
			{
				if ((this._NouveauGroupe != value))
				{
					this.SendPropertyChanging();
					this._NouveauGroupe = value;
					this.SendPropertyChanged("NouveauGroupe");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreDependant", DbType="Bit NOT NULL")]
		public bool TitreDependant
		{
			get
			{
				return this._TitreDependant;
			}
			set
			{
				if ((this._TitreDependant != value))
				{
					this.SendPropertyChanging();
					this._TitreDependant = value;
					this.SendPropertyChanged("TitreDependant");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreContenuPrioritaire", DbType="Bit NOT NULL")]
		public bool TitreContenuPrioritaire
		{
			get
			{
				return this._TitreContenuPrioritaire;
			}
			set
			{
				if ((this._TitreContenuPrioritaire != value))
				{
					this.SendPropertyChanging();
					this._TitreContenuPrioritaire = value;
					this.SendPropertyChanged("TitreContenuPrioritaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MentionGlobaleOPP", DbType="Bit NOT NULL")]
		public bool MentionGlobaleOPP
		{
			get
			{
				return this._MentionGlobaleOPP;
			}
			set
			{
				if ((this._MentionGlobaleOPP != value))
				{
					this.SendPropertyChanging();
					this._MentionGlobaleOPP = value;
					this.SendPropertyChanged("MentionGlobaleOPP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int")]
		public System.Nullable<int> IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					// Same rule as IdEnregistrement: with Oeuvre_Oeuvre loaded or assigned, set
					// the reference, not the key.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerieRevue", DbType="Int")]
		public System.Nullable<int> IdSerieRevue
		{
			get
			{
				return this._IdSerieRevue;
			}
			set
			{
				if ((this._IdSerieRevue != value))
				{
					// Same rule again, for Serie_Serie.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerieRevue = value;
					this.SendPropertyChanged("IdSerieRevue");
				}
			}
		}
		
		/// <summary>
		/// Joins on IdEnregistrement at both ends, so the parent is found by the record number
		/// rather than by a separate id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitre_Redaction", Storage="_Enregistrement_Redaction", ThisKey="IdEnregistrement", OtherKey="IdEnregistrement", IsForeignKey=true)]
		public Enregistrement_Redaction Enregistrement_Redaction
		{
			get
			{
				return this._Enregistrement_Redaction.Entity;
			}
			set
			{
				Enregistrement_Redaction previousValue = this._Enregistrement_Redaction.Entity;
				// The second test makes the body run when the reference was never loaded or
				// assigned, so assigning null to an untouched reference still marks it as assigned
				// and clears the key.
				if (((previousValue != value) 
					|| (this._Enregistrement_Redaction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove. If Remove sets this property
						// back to null, previousValue is null, null equals null, the reference
						// already counts as assigned, and the setter returns at once instead of
						// looping.
						this._Enregistrement_Redaction.Entity = null;
						previousValue.Enregistrement_RedactionTitre.Remove(this);
					}
					this._Enregistrement_Redaction.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitre.Add(this);
						// Written to the field directly because the IdEnregistrement setter would
						// now throw, the reference being assigned. Example: a parent with
						// IdEnregistrement 1200 gives this row IdEnregistrement 1200; assigning
						// null gives 0.
						this._IdEnregistrement = value.IdEnregistrement;
					}
					else
					{
						this._IdEnregistrement = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Redaction");
				}
			}
		}
		
		/// <summary>
		/// Same steps as Enregistrement_Redaction, but the key is nullable. Assigning a work with
		/// Id 42 sets IdOeuvre to 42, and assigning null sets IdOeuvre to null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitre_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				if (((previousValue != value) 
					|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Enregistrement_RedactionTitre.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitre.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(Nullable<int>);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}
		
		/// <summary>
		/// Mirrors Oeuvre_Oeuvre through IdSerieRevue. The parent's collection is also named
		/// Enregistrement_RedactionTitre, so one title can sit at once in the collections of its
		/// record, its work and its series.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitre_Serie", Storage="_Serie_Serie", ThisKey="IdSerieRevue", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				if (((previousValue != value) 
					|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Serie.Entity = null;
						previousValue.Enregistrement_RedactionTitre.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Enregistrement_RedactionTitre.Add(this);
						this._IdSerieRevue = value.Id;
					}
					else
					{
						this._IdSerieRevue = default(Nullable<int>);
					}
					this.SendPropertyChanged("Serie_Serie");
				}
			}
		}
		
		/// <summary>
		/// Joins this row's Id to each link's IdRedactionTitre.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RedactionTitreLiaisonAuteur_RedactionTitre", Storage="_Enregistrement_RedactionTitreLiaisonAuteur", ThisKey="Id", OtherKey="IdRedactionTitre", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_RedactionTitreLiaisonAuteur> Enregistrement_RedactionTitreLiaisonAuteur
		{
			get
			{
				return this._Enregistrement_RedactionTitreLiaisonAuteur;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet rather than the EntitySet
				// itself, so the callbacks wired in the constructor stay in place for links added
				// or removed.
				this._Enregistrement_RedactionTitreLiaisonAuteur.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before every store, including by the reference setters and the collection
		/// callbacks, so one notification covers any kind of edit to the row.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when an author link enters the collection: it raises PropertyChanging on this
		/// title, then sets the link's reference to this title so both sides agree.
		/// </summary>
		private void attach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_RedactionTitre = this;
		}
		
		/// <summary>
		/// Runs when an author link leaves the collection and sets its reference to null, leaving
		/// the link tied to no title.
		/// </summary>
		private void detach_Enregistrement_RedactionTitreLiaisonAuteur(Enregistrement_RedactionTitreLiaisonAuteur entity)
		{
			this.SendPropertyChanging();
			entity.Enregistrement_RedactionTitre = null;
		}
	}
}
