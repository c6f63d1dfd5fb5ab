/*
 * Maps one row of the Serie.Fiche table to an object that LINQ to SQL can load, track and save.
 * Each column lives in a private field behind a property whose setter ignores unchanged values,
 * runs a length check on the capped string columns, then raises PropertyChanging before the write
 * and PropertyChanged after it. Four foreign-key columns are paired with EntityRef associations:
 * the association setters keep both ends and the key field in step, while the raw key setters
 * refuse changes once the association holds a value. ContainsData and AppellationActive read the
 * loaded state to answer questions about the record without touching the database schema.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	using SynoVex.Welnolia.Refonte.DataContracts.Exceptions;

	/// <summary>
	/// Every column is declared with UpdateCheck.Never and Version is the IsVersion column, so LINQ
	/// to SQL detects conflicting updates through the rowversion alone rather than by comparing the
	/// other column values.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Fiche")]
	public class Serie_Fiche : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		#region INotifyPropertyChanging event
		public event PropertyChangingEventHandler PropertyChanging;
		#endregion

		#region INotifyPropertyChanged event
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region PropertyChanging/PropertyChanged event sender methods
		/// <summary>
		/// Reuses one shared args object whose property name is empty, so listeners learn that the
		/// entity is about to change but not which member; every setter calls this before writing
		/// its field.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			// Skipping the call when nobody subscribed avoids a NullReferenceException on entities
			// that are not attached to a DataContext.
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
	
		/// <summary>
		/// Called after the field is written, with the exact property name, so a listener sees the
		/// new value when it reads the property back.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion

		#region OnChanging methods
		/// <summary>
		/// Each OnXChanging hook runs before SendPropertyChanging, so if the assertion throws, the
		/// field keeps its old value and no listener has been notified.
		/// </summary>
		private void OnISSNChanging(string value)
		{
			StringTooLongException.Assert(value, ISSN_DbMaxLength, ISSN_DbCanBeNull, "Serie_Fiche.ISSN");
		}
		private void OnPresentationChanging(string value)
		{
			StringTooLongException.Assert(value, Presentation_DbMaxLength, Presentation_DbCanBeNull, "Serie_Fiche.Presentation");
		}
		private void OnConsigneChanging(string value)
		{
			StringTooLongException.Assert(value, Consigne_DbMaxLength, Consigne_DbCanBeNull, "Serie_Fiche.Consigne");
		}
		private void OnDateDebutChanging(string value)
		{
			StringTooLongException.Assert(value, DateDebut_DbMaxLength, DateDebut_DbCanBeNull, "Serie_Fiche.DateDebut");
		}
		private void OnDateFinChanging(string value)
		{
			StringTooLongException.Assert(value, DateFin_DbMaxLength, DateFin_DbCanBeNull, "Serie_Fiche.DateFin");
		}
		private void OnMentionResponsabiliteChanging(string value)
		{
			StringTooLongException.Assert(value, MentionResponsabilite_DbMaxLength, MentionResponsabilite_DbCanBeNull, "Serie_Fiche.MentionResponsabilite");
		}
		#endregion

		/// <summary>
		/// The EntitySet gets attach and detach callbacks so that adding or removing an appellation
		/// updates that appellation's back-reference; the EntityRefs start empty, so
		/// HasLoadedOrAssignedValue stays false until one is loaded or assigned.
		/// </summary>
		public Serie_Fiche()
		{
			this._Serie_Appellation = new EntitySet<Serie_Appellation>(new Action<Serie_Appellation>(this.attach_Serie_Appellation), new Action<Serie_Appellation>(this.detach_Serie_Appellation));
			this._Serie_Categorie = default(EntityRef<Serie_Categorie>);
			this._Serie_Periodicite = default(EntityRef<Serie_Periodicite>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
			this._Serie_TypeNumerotation = default(EntityRef<Serie_TypeNumerotation>);
		}

		/// <summary>
		/// These limits mirror the DbType of each column, for example 9 for VarChar(9); 2147483647
		/// is int.MaxValue and stands for NVarChar(MAX), so for Presentation and Consigne the check
		/// in practice concerns nullability only.
		/// </summary>
		public const int ISSN_DbMaxLength = 9;

		public const bool ISSN_DbCanBeNull = true;

		public const int Presentation_DbMaxLength = 2147483647;

		public const bool Presentation_DbCanBeNull = true;

		public const int Consigne_DbMaxLength = 2147483647;

		public const bool Consigne_DbCanBeNull = true;

		public const int DateDebut_DbMaxLength = 10;

		public const bool DateDebut_DbCanBeNull = true;

		public const int DateFin_DbMaxLength = 10;

		public const bool DateFin_DbCanBeNull = true;

		public const int MentionResponsabilite_DbMaxLength = 400;

		/// <summary>
		/// MentionResponsabilite is the only capped string declared non-nullable, matching its NOT
		/// NULL column and CanBeNull=false mapping.
		/// </summary>
		public const bool MentionResponsabilite_DbCanBeNull = false;

		/// <summary>
		/// IdSerie is both the primary key and the foreign key of the FK_Fiche_Serie association,
		/// which makes this row a one-to-one extension of a Serie_Serie.
		/// </summary>
		private int _IdSerie;

		private System.Nullable<byte> _IdCategorie;

		private System.Nullable<short> _IdPeriodicite;

		private string _ISSN;

		private string _Presentation;

		private string _Consigne;

		private bool _TitreSignificatif;

		private System.Xml.Linq.XElement _TitreCle;

		private System.Xml.Linq.XElement _TitreAbrege;

		private System.Xml.Linq.XElement _TitreCouverture;

		private System.Xml.Linq.XElement _TitreDos;

		private System.Xml.Linq.XElement _TitreJaquette;

		private System.Xml.Linq.XElement _Titre4emeCouverture;

		private System.Xml.Linq.XElement _TitreRetenu;

		private System.Nullable<byte> _IdTypeNumerotation;

		private string _DateDebut;

		private string _DateFin;

		private bool _Graphique;

		private string _MentionResponsabilite;

		private Binary _Version;

		private string _Ingres_ed_cformebib;

		private System.Xml.Linq.XElement _IdLangues;

		private EntitySet<Serie_Appellation> _Serie_Appellation;

		private EntityRef<Serie_Categorie> _Serie_Categorie;

		private EntityRef<Serie_Periodicite> _Serie_Periodicite;

		private EntityRef<Serie_Serie> _Serie_Serie;

		private EntityRef<Serie_TypeNumerotation> _Serie_TypeNumerotation;

		#region Colonnes
		/// <summary>
		/// An unchanged value returns silently; a new key is rejected with
		/// ForeignKeyReferenceAlreadyHasValueException once Serie_Serie is loaded or assigned, so
		/// the key must then be changed by assigning the association instead.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL", IsPrimaryKey=true, UpdateCheck=UpdateCheck.Never)]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}

		/// <summary>
		/// Same guard as IdSerie, tied to Serie_Categorie; setting IdCategorie directly is allowed
		/// only while that reference is neither loaded nor assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					if (this._Serie_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}

		/// <summary>
		/// Same guard, tied to Serie_Periodicite.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPeriodicite", DbType="SmallInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<short> IdPeriodicite
		{
			get
			{
				return this._IdPeriodicite;
			}
			set
			{
				if ((this._IdPeriodicite != value))
				{
					if (this._Serie_Periodicite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPeriodicite = value;
					this.SendPropertyChanged("IdPeriodicite");
				}
			}
		}

		/// <summary>
		/// String != compares contents, so assigning equal text raises no events and skips the
		/// length check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISSN", DbType="VarChar(9)", UpdateCheck=UpdateCheck.Never)]
		public string ISSN
		{
			get
			{
				return this._ISSN;
			}
			set
			{
				if ((this._ISSN != value))
				{
					this.OnISSNChanging(value);
					this.SendPropertyChanging();
					this._ISSN = value;
					this.SendPropertyChanged("ISSN");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Presentation", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Presentation
		{
			get
			{
				return this._Presentation;
			}
			set
			{
				if ((this._Presentation != value))
				{
					this.OnPresentationChanging(value);
					this.SendPropertyChanging();
					this._Presentation = value;
					this.SendPropertyChanged("Presentation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Consigne", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Consigne
		{
			get
			{
				return this._Consigne;
			}
			set
			{
				if ((this._Consigne != value))
				{
					this.OnConsigneChanging(value);
					this.SendPropertyChanging();
					this._Consigne = value;
					this.SendPropertyChanged("Consigne");
				}
			}
		}

		/// <summary>
		/// Bool columns have no hook to validate, so the setter only does the change test and the
		/// two notifications.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreSignificatif", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool TitreSignificatif
		{
			get
			{
				return this._TitreSignificatif;
			}
			set
			{
				if ((this._TitreSignificatif != value))
				{
					this.SendPropertyChanging();
					this._TitreSignificatif = value;
					this.SendPropertyChanged("TitreSignificatif");
				}
			}
		}

		/// <summary>
		/// XElement does not overload ==, so this test compares references: assigning a distinct
		/// but identical element still raises both events, while editing the held element in place
		/// raises none.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreCle", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreCle
		{
			get
			{
				return this._TitreCle;
			}
			set
			{
				if ((this._TitreCle != value))
				{
					this.SendPropertyChanging();
					this._TitreCle = value;
					this.SendPropertyChanged("TitreCle");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreAbrege", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreAbrege
		{
			get
			{
				return this._TitreAbrege;
			}
			set
			{
				if ((this._TitreAbrege != value))
				{
					this.SendPropertyChanging();
					this._TitreAbrege = value;
					this.SendPropertyChanged("TitreAbrege");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreCouverture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreCouverture
		{
			get
			{
				return this._TitreCouverture;
			}
			set
			{
				if ((this._TitreCouverture != value))
				{
					this.SendPropertyChanging();
					this._TitreCouverture = value;
					this.SendPropertyChanged("TitreCouverture");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreDos", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreDos
		{
			get
			{
				return this._TitreDos;
			}
			set
			{
				if ((this._TitreDos != value))
				{
					this.SendPropertyChanging();
					this._TitreDos = value;
					this.SendPropertyChanged("TitreDos");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreJaquette", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreJaquette
		{
			get
			{
				return this._TitreJaquette;
			}
			set
			{
				if ((this._TitreJaquette != value))
				{
					this.SendPropertyChanging();
					this._TitreJaquette = value;
					this.SendPropertyChanged("TitreJaquette");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Titre4emeCouverture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement Titre4emeCouverture
		{
			get
			{
				return this._Titre4emeCouverture;
			}
			set
			{
				if ((this._Titre4emeCouverture != value))
				{
					this.SendPropertyChanging();
					this._Titre4emeCouverture = value;
					this.SendPropertyChanged("Titre4emeCouverture");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitreRetenu", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement TitreRetenu
		{
			get
			{
				return this._TitreRetenu;
			}
			set
			{
				if ((this._TitreRetenu != value))
				{
					this.SendPropertyChanging();
					this._TitreRetenu = value;
					this.SendPropertyChanged("TitreRetenu");
				}
			}
		}

		/// <summary>
		/// Same foreign-key guard, tied to Serie_TypeNumerotation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeNumerotation", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdTypeNumerotation
		{
			get
			{
				return this._IdTypeNumerotation;
			}
			set
			{
				if ((this._IdTypeNumerotation != value))
				{
					if (this._Serie_TypeNumerotation.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeNumerotation = value;
					this.SendPropertyChanged("IdTypeNumerotation");
				}
			}
		}

		/// <summary>
		/// The start date is held as text of at most 10 characters; only length and nullability are
		/// checked here, not the date format.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10)", UpdateCheck=UpdateCheck.Never)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.OnDateFinChanging(value);
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Graphique", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool Graphique
		{
			get
			{
				return this._Graphique;
			}
			set
			{
				if ((this._Graphique != value))
				{
					this.SendPropertyChanging();
					this._Graphique = value;
					this.SendPropertyChanged("Graphique");
				}
			}
		}

		/// <summary>
		/// NOT NULL column; OnMentionResponsabiliteChanging receives CanBeNull false, so null is
		/// handled by the same assertion that checks the 400-character limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MentionResponsabilite", DbType="NVarChar(400) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string MentionResponsabilite
		{
			get
			{
				return this._MentionResponsabilite;
			}
			set
			{
				if ((this._MentionResponsabilite != value))
				{
					this.OnMentionResponsabiliteChanging(value);
					this.SendPropertyChanging();
					this._MentionResponsabilite = value;
					this.SendPropertyChanged("MentionResponsabilite");
				}
			}
		}

		/// <summary>
		/// Rowversion produced by the database: IsDbGenerated with AutoSync.Always makes LINQ to
		/// SQL read it back after every insert and update, and it serves as the concurrency token
		/// for the whole row.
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
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_ed_cformebib", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Ingres_ed_cformebib
		{
			get
			{
				return this._Ingres_ed_cformebib;
			}
			set
			{
				if ((this._Ingres_ed_cformebib != value))
				{
					this.SendPropertyChanging();
					this._Ingres_ed_cformebib = value;
					this.SendPropertyChanged("Ingres_ed_cformebib");
				}
			}
		}

		/// <summary>
		/// Stored as an XML column; like the title columns, changes are detected by reference only.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLangues", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLangues
		{
			get
			{
				return this._IdLangues;
			}
			set
			{
				if ((this._IdLangues != value))
				{
					this.SendPropertyChanging();
					this._IdLangues = value;
					this.SendPropertyChanged("IdLangues");
				}
			}
		}
		#endregion

		#region Associations
		/// <summary>
		/// Assign replaces the contents of the existing EntitySet rather than swapping in a new
		/// instance, so the attach and detach callbacks set in the constructor stay wired.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Appellation_Serie", Storage="_Serie_Appellation", ThisKey="IdSerie", OtherKey="IdSerie", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Appellation> Serie_Appellation
		{
			get
			{
				return this._Serie_Appellation;
			}
			set
			{
				this._Serie_Appellation.Assign(value);
			}
		}

		/// <summary>
		/// The body runs when the entity differs or the reference was never loaded or assigned, so
		/// even a first assignment of null marks the reference as assigned and thereafter blocks
		/// the raw IdCategorie setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Categorie", Storage="_Serie_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Categorie Serie_Categorie
		{
			get
			{
				return this._Serie_Categorie.Entity;
			}
			set
			{
				Serie_Categorie previousValue = this._Serie_Categorie.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal from the old category's
						// collection, so while Remove runs this side already reports no category.
						this._Serie_Categorie.Entity = null;
						previousValue.Serie_Fiche.Remove(this);
					}
					this._Serie_Categorie.Entity = value;
					if ((value != null))
					{
						value.Serie_Fiche.Add(this);
						// The key is copied into the field, not through IdCategorie, whose guard
						// would throw now that the reference holds a value; a category with Id 3
						// leaves _IdCategorie at 3, and null leaves it null.
						this._IdCategorie = value.Id;
					}
					else
					{
						this._IdCategorie = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Serie_Categorie");
				}
			}
		}

		/// <summary>
		/// Same sequence as Serie_Categorie: detach from the old periodicity's collection, attach
		/// to the new one, then copy its Id into _IdPeriodicite or reset it to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Periodicite", Storage="_Serie_Periodicite", ThisKey="IdPeriodicite", OtherKey="Id", IsForeignKey=true)]
		public Serie_Periodicite Serie_Periodicite
		{
			get
			{
				return this._Serie_Periodicite.Entity;
			}
			set
			{
				Serie_Periodicite previousValue = this._Serie_Periodicite.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Periodicite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Periodicite.Entity = null;
						previousValue.Serie_Fiche.Remove(this);
					}
					this._Serie_Periodicite.Entity = value;
					if ((value != null))
					{
						value.Serie_Fiche.Add(this);
						this._IdPeriodicite = value.Id;
					}
					else
					{
						this._IdPeriodicite = default(Nullable<short>);
					}
					this.SendPropertyChanged("Serie_Periodicite");
				}
			}
		}

		/// <summary>
		/// One-to-one association: instead of a collection, the old and new Serie_Serie have their
		/// single Serie_Fiche reference cleared or set to this object.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Fiche = null;
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_Fiche = this;
						this._IdSerie = value.Id;
					}
					else
					{
						// Assigning null resets the primary key itself to 0.
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Serie_Serie");
				}
			}
		}

		/// <summary>
		/// Same sequence as Serie_Categorie, keeping _IdTypeNumerotation in step with the assigned
		/// numbering type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_TypeNumerotation", Storage="_Serie_TypeNumerotation", ThisKey="IdTypeNumerotation", OtherKey="Id", IsForeignKey=true)]
		public Serie_TypeNumerotation Serie_TypeNumerotation
		{
			get
			{
				return this._Serie_TypeNumerotation.Entity;
			}
			set
			{
				Serie_TypeNumerotation previousValue = this._Serie_TypeNumerotation.Entity;
				if (((previousValue != value) 
							|| (this._Serie_TypeNumerotation.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_TypeNumerotation.Entity = null;
						previousValue.Serie_Fiche.Remove(this);
					}
					this._Serie_TypeNumerotation.Entity = value;
					if ((value != null))
					{
						value.Serie_Fiche.Add(this);
						this._IdTypeNumerotation = value.Id;
					}
					else
					{
						this._IdTypeNumerotation = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Serie_TypeNumerotation");
				}
			}
		}
		#endregion

		#region Champ de test de neuitude

		/// <summary>
		/// Returns true at the first member that differs from the state of an empty record and
		/// false only when every test passes; IdSerie, MentionResponsabilite, Version and
		/// Ingres_ed_cformebib are not examined.
		/// </summary>
		public bool ContainsData
		{
			get
			{
				if (IdCategorie != null) { return true; }

				if (IdPeriodicite != null) { return true; }

				// Only ISSN treats an empty string like null; the other string members count an
				// empty string as data.
				if (string.IsNullOrEmpty(ISSN) == false) { return true; }

				if (Consigne != null) { return true; }

				if (Presentation != null) { return true; }

				// An empty record is taken to have TitreSignificatif set to true, so false here
				// counts as data.
				if (TitreSignificatif == false) { return true; }

				if (TitreCle != null) { return true; }

				if (TitreAbrege != null) { return true; }

				if (TitreCouverture != null) { return true; }

				if (TitreDos != null) { return true; }

				if (TitreJaquette != null) { return true; }

				if (Titre4emeCouverture != null) { return true; }

				if (TitreRetenu != null) { return true; }

				// The empty state of the numbering type is the IdNon constant, not null; through
				// lifted comparison a null IdTypeNumerotation counts as data whenever IdNon holds
				// a value.
				if (IdTypeNumerotation != Constants.Serie.TypeNumerotation.IdNon) { return true; }

				if (DateDebut != null) { return true; }

				if (DateFin != null) { return true; }

				if (IdLangues != null) { return true; }

				if (Graphique) { return true; }

				// Reading Count on a deferred EntitySet may load the appellations from the
				// database.
				if (this.Serie_Appellation.Count > 0) { return true; }

				return false;
			}
		}
		#endregion

		#region Attachements, Détachements
		/// <summary>
		/// Called by the EntitySet when an appellation is added; pointing its Serie_Fiche back at
		/// this object keeps both ends of FK_Appellation_Serie in agreement.
		/// </summary>
		private void attach_Serie_Appellation(Serie_Appellation entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Fiche = this;
		}
		
		/// <summary>
		/// Called on removal; it clears the back-reference so the appellation no longer points to
		/// this record.
		/// </summary>
		private void detach_Serie_Appellation(Serie_Appellation entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Fiche = null;
		}
        #endregion

		/// <summary>
		/// Enumerates the appellations, loading them if needed, and returns the one whose
		/// IdTypeAppellation equals IdActif, null when none does; SingleOrDefault throws
		/// InvalidOperationException if two or more match.
		/// </summary>
		public Serie_Appellation AppellationActive
		{
			get { return this.Serie_Appellation.Where(appellation => appellation.IdTypeAppellation == Constants.Serie.TypeAppellation.IdActif).SingleOrDefault(); }
		}

		/// <summary>
		/// One static instance serves every entity and every change, so raising PropertyChanging
		/// allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Passes the TitreCle XML to the helper and returns its text; iFmt starts at 0 and
		/// whatever the helper writes back through ref is discarded.
		/// </summary>
		public string GetTitreCle()
		{
			int iFmt = 0;
			return SynoVex.Welnolia.Refonte.DataLayer.Services.OeuvreHelpers.TitreCalipseUtils.TitreNormeFromTitreDetailsXml(TitreCle, ref iFmt);
		}
	}
}
