/*
 * Maps two database tables to LINQ to SQL entity classes and keeps each loaded object's key
 * columns, its linked objects and the change tracker consistent. Every column setter does nothing
 * when the value is unchanged; otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged. Foreign-key column setters throw once the linked object has been loaded or
 * assigned, so those keys can then only move through the association properties. Each association
 * setter unhooks the old related object, hooks the new one on the other side, and copies the
 * related Id into the local key field. Child ControleAction rows are kept in an EntitySet whose
 * attach and detach callbacks set each child's back reference.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// One row per IdValise, which is both the primary key and the foreign key to
	/// ImportsFichiers_Valise; the Valise side holds a single back reference (set below), so each
	/// valise has at most one ValiseTextes row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.ValiseTextes")]
	public class ImportsFichiers_ValiseTextes : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance for all changing notifications; the empty property name means the
		/// notification does not say which property is about to change, which avoids allocating per
		/// set.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdValise;
		
		private System.DateTime _DateProduction;
		
		private int _IdLotDesigne;
		
		private byte _IdLivraison;
		
		private System.Nullable<int> _IdLotLie;
		
		private EntityRef<Lot_Lot> _Lot_Lot;
		
		private EntityRef<ImportsFichiers_Valise> _ImportsFichiers_Valise;

		public ImportsFichiers_ValiseTextes()
		{
			// A default EntityRef has HasLoadedOrAssignedValue false, which is what lets the key
			// setters accept new values until an association is loaded or assigned.
			this._Lot_Lot = default(EntityRef<Lot_Lot>);
			this._ImportsFichiers_Valise = default(EntityRef<ImportsFichiers_Valise>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdValise", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdValise
		{
			get
			{
				return this._IdValise;
			}
			set
			{
				if ((this._IdValise != value))
				{
					// Once the Valise object is present, changing the raw key would leave key and
					// object disagreeing, so the key must be changed by assigning
					// ImportsFichiers_Valise instead.
					if (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The changing event must fire before the field is written so the change
					// tracker can record the old value; raising it afterwards would lose the
					// original for the UPDATE.
					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
				}
			}
		}
		
		/// <summary>
		/// The Date column type stores no time of day, so any time part set here is not kept in the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateProduction", DbType="Date NOT NULL")]
		public System.DateTime DateProduction
		{
			get
			{
				return this._DateProduction;
			}
			set
			{
				if ((this._DateProduction != value))
				{
					this.SendPropertyChanging();
					this._DateProduction = value;
					this.SendPropertyChanged("DateProduction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLotDesigne", DbType="Int NOT NULL")]
		public int IdLotDesigne
		{
			get
			{
				return this._IdLotDesigne;
			}
			set
			{
				if ((this._IdLotDesigne != value))
				{
					this.SendPropertyChanging();
					this._IdLotDesigne = value;
					this.SendPropertyChanged("IdLotDesigne");
				}
			}
		}
		
		/// <summary>
		/// TinyInt maps to byte, so values are limited to 0 through 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLivraison", DbType="TinyInt NOT NULL")]
		public byte IdLivraison
		{
			get
			{
				return this._IdLivraison;
			}
			set
			{
				if ((this._IdLivraison != value))
				{
					this.SendPropertyChanging();
					this._IdLivraison = value;
					this.SendPropertyChanged("IdLivraison");
				}
			}
		}
		
		/// <summary>
		/// Nullable foreign key: null means the row is linked to no lot.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLotLie", DbType="Int")]
		public System.Nullable<int> IdLotLie
		{
			get
			{
				return this._IdLotLie;
			}
			set
			{
				// Lifted nullable comparison: null against 5 counts as a change, while null
				// against null does not.
				if ((this._IdLotLie != value))
				{
					if (this._Lot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLotLie = value;
					this.SendPropertyChanged("IdLotLie");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one link resolved by matching IdLotLie to Lot_Lot.Id; the lot keeps this row in
		/// its ImportsFichiers_ValiseTextes collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseTextes_Lot", Storage="_Lot_Lot", ThisKey="IdLotLie", OtherKey="Id", IsForeignKey=true)]
		public Lot_Lot Lot_Lot
		{
			get
			{
				return this._Lot_Lot.Entity;
			}
			set
			{
				Lot_Lot previousValue = this._Lot_Lot.Entity;
				// Also runs when the same value is given but nothing was loaded or assigned yet,
				// so assigning null to an unloaded reference still marks it assigned and clears
				// the key.
				if (((previousValue != value) 
							|| (this._Lot_Lot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing from the old lot's collection,
						// so a callback from that collection back into this setter finds no
						// previous value and stops instead of recursing.
						this._Lot_Lot.Entity = null;
						previousValue.ImportsFichiers_ValiseTextes.Remove(this);
					}
					this._Lot_Lot.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ValiseTextes.Add(this);
						// The key field is written directly rather than through IdLotLie, which
						// would throw now that the reference is assigned; no separate IdLotLie
						// changed event is raised.
						this._IdLotLie = value.Id;
					}
					else
					{
						// Assigning null detaches the row and sets the key to null, leaving it
						// unlinked.
						this._IdLotLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Lot");
				}
			}
		}
		
		/// <summary>
		/// One-to-one link: IdValise matches ImportsFichiers_Valise.Id and the valise points back
		/// through a single property rather than a collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseTextes_Valise", Storage="_ImportsFichiers_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Valise ImportsFichiers_Valise
		{
			get
			{
				return this._ImportsFichiers_Valise.Entity;
			}
			set
			{
				ImportsFichiers_Valise previousValue = this._ImportsFichiers_Valise.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Valise.Entity = null;
						// The old valise loses its back reference so it no longer claims this row.
						previousValue.ImportsFichiers_ValiseTextes = null;
					}
					this._ImportsFichiers_Valise.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ValiseTextes = this;
						// Copies the valise Id into the key field directly; for example, assigning
						// a valise with Id 42 sets IdValise to 42 without raising an IdValise
						// changed event.
						this._IdValise = value.Id;
					}
					else
					{
						// Assigning null resets the non-nullable key to 0 rather than to null.
						this._IdValise = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Valise");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so derived classes can change how notifications are raised; nothing is raised
		/// when no handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this one names the property, with a new argument object per
		/// call.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// One row per imported article line tied to a FichierImport, with optional links to a
	/// currency, an availability and an EAN record, and owning a set of ControleAction rows.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsMAJCOM.Article")]
	public class ImportsMAJCOM_Article : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichierImport;
		
		private string _EAN;
		
		private string _Isbn10;
		
		private System.Nullable<decimal> _NONOTSOD;
		
		private int _Ingres_so_irefsocie;
		
		private string _Commentaire;
		
		private System.Nullable<int> _Rang;
		
		private System.Nullable<byte> _IdDisponibilite;
		
		private System.Nullable<decimal> _PrixTTC;
		
		private System.Nullable<int> _IdDevise;
		
		private string _AncienEAN;
		
		private System.Nullable<System.DateTime> _DateParut;
		
		private string _MentionEdition1;
		
		private string _Force;
		
		private System.Nullable<int> _Format1Hauteur;
		
		private System.Nullable<int> _Format2Largeur;
		
		private System.Nullable<int> _Epaisseur;
		
		private string _NbPages;
		
		private string _TypeReliure;
		
		private bool _Applique;
		
		private System.Xml.Linq.XElement _OriginalData;
		
		private System.Nullable<int> _IdEAN;
		
		private EntityRef<Global_Devise> _Global_Devise;
		
		private EntityRef<Enregistrement_Disponibilite> _Enregistrement_Disponibilite;
		
		private EntityRef<Enregistrement_EAN> _Enregistrement_EAN;
		
		private EntityRef<ImportsMAJCOM_FichierImport> _ImportsMAJCOM_FichierImport;
		
		private EntitySet<ImportsMAJCOM_ControleAction> _ImportsMAJCOM_ControleAction;

		public ImportsMAJCOM_Article()
		{
			this._Global_Devise = default(EntityRef<Global_Devise>);
			this._Enregistrement_Disponibilite = default(EntityRef<Enregistrement_Disponibilite>);
			this._Enregistrement_EAN = default(EntityRef<Enregistrement_EAN>);
			this._ImportsMAJCOM_FichierImport = default(EntityRef<ImportsMAJCOM_FichierImport>);
			// The callbacks run whenever a ControleAction is added to or removed from this set,
			// keeping each child's ImportsMAJCOM_Article reference in step with membership.
			this._ImportsMAJCOM_ControleAction = new EntitySet<ImportsMAJCOM_ControleAction>(new Action<ImportsMAJCOM_ControleAction>(this.attach_ImportsMAJCOM_ControleAction), new Action<ImportsMAJCOM_ControleAction>(this.detach_ImportsMAJCOM_ControleAction));
		}
		
		/// <summary>
		/// The database assigns this identity value; it stays 0 on new objects until insert, and
		/// AutoSync.OnInsert reads the generated value back into the property after SubmitChanges.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichierImport", DbType="Int NOT NULL")]
		public int IdFichierImport
		{
			get
			{
				return this._IdFichierImport;
			}
			set
			{
				if ((this._IdFichierImport != value))
				{
					// Same guard as the other foreign keys: once the FichierImport object is
					// present, the key can only change by assigning that object.
					if (this._ImportsMAJCOM_FichierImport.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichierImport = value;
					this.SendPropertyChanged("IdFichierImport");
				}
			}
		}
		
		/// <summary>
		/// Char(13) is fixed width, so a shorter value is stored padded with trailing spaces and
		/// reads back padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="Char(13)")]
		public string EAN
		{
			get
			{
				return this._EAN;
			}
			set
			{
				if ((this._EAN != value))
				{
					this.SendPropertyChanging();
					this._EAN = value;
					this.SendPropertyChanged("EAN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Isbn10", DbType="VarChar(13)")]
		public string Isbn10
		{
			get
			{
				return this._Isbn10;
			}
			set
			{
				if ((this._Isbn10 != value))
				{
					this.SendPropertyChanging();
					this._Isbn10 = value;
					this.SendPropertyChanged("Isbn10");
				}
			}
		}
		
		/// <summary>
		/// Decimal(10,0) holds whole numbers of up to ten digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NONOTSOD", DbType="Decimal(10,0)")]
		public System.Nullable<decimal> NONOTSOD
		{
			get
			{
				return this._NONOTSOD;
			}
			set
			{
				if ((this._NONOTSOD != value))
				{
					this.SendPropertyChanging();
					this._NONOTSOD = value;
					this.SendPropertyChanged("NONOTSOD");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_so_irefsocie", DbType="Int NOT NULL")]
		public int Ingres_so_irefsocie
		{
			get
			{
				return this._Ingres_so_irefsocie;
			}
			set
			{
				if ((this._Ingres_so_irefsocie != value))
				{
					this.SendPropertyChanging();
					this._Ingres_so_irefsocie = value;
					this.SendPropertyChanged("Ingres_so_irefsocie");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) columns are left out of the optimistic concurrency check by
		/// UpdateCheck.Never, so concurrent edits to this text are not detected on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}
		
		/// <summary>
		/// Nullable, so an unset rank is stored as NULL rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int")]
		public System.Nullable<int> Rang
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
		
		/// <summary>
		/// Nullable byte key: null means no availability record is linked.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDisponibilite", DbType="TinyInt")]
		public System.Nullable<byte> IdDisponibilite
		{
			get
			{
				return this._IdDisponibilite;
			}
			set
			{
				if ((this._IdDisponibilite != value))
				{
					if (this._Enregistrement_Disponibilite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDisponibilite = value;
					this.SendPropertyChanged("IdDisponibilite");
				}
			}
		}
		
		/// <summary>
		/// Decimal(8,3) allows five digits before the point and three after, so the largest
		/// storable price is 99999.999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixTTC", DbType="Decimal(8,3)")]
		public System.Nullable<decimal> PrixTTC
		{
			get
			{
				return this._PrixTTC;
			}
			set
			{
				if ((this._PrixTTC != value))
				{
					this.SendPropertyChanging();
					this._PrixTTC = value;
					this.SendPropertyChanged("PrixTTC");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDevise", DbType="Int")]
		public System.Nullable<int> IdDevise
		{
			get
			{
				return this._IdDevise;
			}
			set
			{
				if ((this._IdDevise != value))
				{
					if (this._Global_Devise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDevise = value;
					this.SendPropertyChanged("IdDevise");
				}
			}
		}
		
		/// <summary>
		/// Same fixed width Char(13) padding applies to this older code as to EAN.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AncienEAN", DbType="Char(13)")]
		public string AncienEAN
		{
			get
			{
				return this._AncienEAN;
			}
			set
			{
				if ((this._AncienEAN != value))
				{
					this.SendPropertyChanging();
					this._AncienEAN = value;
					this.SendPropertyChanged("AncienEAN");
				}
			}
		}
		
		/// <summary>
		/// Unlike DateProduction above, this DateTime column keeps the time of day.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateParut", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateParut
		{
			get
			{
				return this._DateParut;
			}
			set
			{
				if ((this._DateParut != value))
				{
					this.SendPropertyChanging();
					this._DateParut = value;
					this.SendPropertyChanged("DateParut");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MentionEdition1", DbType="NVarChar(100)")]
		public string MentionEdition1
		{
			get
			{
				return this._MentionEdition1;
			}
			set
			{
				if ((this._MentionEdition1 != value))
				{
					this.SendPropertyChanging();
					this._MentionEdition1 = value;
					this.SendPropertyChanged("MentionEdition1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Force", DbType="NVarChar(10)")]
		public string Force
		{
			get
			{
				return this._Force;
			}
			set
			{
				if ((this._Force != value))
				{
					this.SendPropertyChanging();
					this._Force = value;
					this.SendPropertyChanged("Force");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Format1Hauteur", DbType="Int")]
		public System.Nullable<int> Format1Hauteur
		{
			get
			{
				return this._Format1Hauteur;
			}
			set
			{
				if ((this._Format1Hauteur != value))
				{
					this.SendPropertyChanging();
					this._Format1Hauteur = value;
					this.SendPropertyChanged("Format1Hauteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Format2Largeur", DbType="Int")]
		public System.Nullable<int> Format2Largeur
		{
			get
			{
				return this._Format2Largeur;
			}
			set
			{
				if ((this._Format2Largeur != value))
				{
					this.SendPropertyChanging();
					this._Format2Largeur = value;
					this.SendPropertyChanged("Format2Largeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Epaisseur", DbType="Int")]
		public System.Nullable<int> Epaisseur
		{
			get
			{
				return this._Epaisseur;
			}
			set
			{
				if ((this._Epaisseur != value))
				{
					this.SendPropertyChanging();
					this._Epaisseur = value;
					this.SendPropertyChanged("Epaisseur");
				}
			}
		}
		
		/// <summary>
		/// Stored as text, not a number, so page counts are not validated or compared numerically
		/// here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbPages", DbType="VarChar(50)")]
		public string NbPages
		{
			get
			{
				return this._NbPages;
			}
			set
			{
				if ((this._NbPages != value))
				{
					this.SendPropertyChanging();
					this._NbPages = value;
					this.SendPropertyChanged("NbPages");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeReliure", DbType="VarChar(5)")]
		public string TypeReliure
		{
			get
			{
				return this._TypeReliure;
			}
			set
			{
				if ((this._TypeReliure != value))
				{
					this.SendPropertyChanging();
					this._TypeReliure = value;
					this.SendPropertyChanged("TypeReliure");
				}
			}
		}
		
		/// <summary>
		/// Bit NOT NULL maps to a plain bool; a new article starts with false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Applique", DbType="Bit NOT NULL")]
		public bool Applique
		{
			get
			{
				return this._Applique;
			}
			set
			{
				if ((this._Applique != value))
				{
					this.SendPropertyChanging();
					this._Applique = value;
					this.SendPropertyChanged("Applique");
				}
			}
		}
		
		/// <summary>
		/// The setter compares XElement references, so editing the same element in place raises no
		/// change event and is not tracked; a new element is needed for the change to be saved.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OriginalData", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement OriginalData
		{
			get
			{
				return this._OriginalData;
			}
			set
			{
				if ((this._OriginalData != value))
				{
					this.SendPropertyChanging();
					this._OriginalData = value;
					this.SendPropertyChanged("OriginalData");
				}
			}
		}
		
		/// <summary>
		/// Nullable key to Enregistrement_EAN, distinct from the EAN text column above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEAN", DbType="Int")]
		public System.Nullable<int> IdEAN
		{
			get
			{
				return this._IdEAN;
			}
			set
			{
				if ((this._IdEAN != value))
				{
					if (this._Enregistrement_EAN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEAN = value;
					this.SendPropertyChanged("IdEAN");
				}
			}
		}
		
		/// <summary>
		/// Many-to-one currency link on IdDevise; the currency keeps this article in its
		/// ImportsMAJCOM_Article collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_Devise", Storage="_Global_Devise", ThisKey="IdDevise", OtherKey="Id", IsForeignKey=true)]
		public Global_Devise Global_Devise
		{
			get
			{
				return this._Global_Devise.Entity;
			}
			set
			{
				Global_Devise previousValue = this._Global_Devise.Entity;
				if (((previousValue != value) 
							|| (this._Global_Devise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Devise.Entity = null;
						// Clearing the reference first means the collection's removal callback
						// sees no previous value and does not re-enter this setter.
						previousValue.ImportsMAJCOM_Article.Remove(this);
					}
					this._Global_Devise.Entity = value;
					if ((value != null))
					{
						value.ImportsMAJCOM_Article.Add(this);
						// Written to the field directly because the IdDevise setter would now
						// throw; assigning a currency with Id 3 sets IdDevise to 3.
						this._IdDevise = value.Id;
					}
					else
					{
						this._IdDevise = default(Nullable<int>);
					}
					this.SendPropertyChanged("Global_Devise");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as the currency link, keyed by the byte IdDisponibilite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_Disponibilite", Storage="_Enregistrement_Disponibilite", ThisKey="IdDisponibilite", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Disponibilite Enregistrement_Disponibilite
		{
			get
			{
				return this._Enregistrement_Disponibilite.Entity;
			}
			set
			{
				Enregistrement_Disponibilite previousValue = this._Enregistrement_Disponibilite.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Disponibilite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Disponibilite.Entity = null;
						previousValue.ImportsMAJCOM_Article.Remove(this);
					}
					this._Enregistrement_Disponibilite.Entity = value;
					if ((value != null))
					{
						value.ImportsMAJCOM_Article.Add(this);
						this._IdDisponibilite = value.Id;
					}
					else
					{
						// Assigning null clears the nullable byte key to null.
						this._IdDisponibilite = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Enregistrement_Disponibilite");
				}
			}
		}
		
		/// <summary>
		/// Same pattern again, keyed by IdEAN.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_EnregistrementEAN", Storage="_Enregistrement_EAN", ThisKey="IdEAN", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_EAN Enregistrement_EAN
		{
			get
			{
				return this._Enregistrement_EAN.Entity;
			}
			set
			{
				Enregistrement_EAN previousValue = this._Enregistrement_EAN.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_EAN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_EAN.Entity = null;
						previousValue.ImportsMAJCOM_Article.Remove(this);
					}
					this._Enregistrement_EAN.Entity = value;
					if ((value != null))
					{
						value.ImportsMAJCOM_Article.Add(this);
						this._IdEAN = value.Id;
					}
					else
					{
						this._IdEAN = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_EAN");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull=true: assigning null here makes LINQ to SQL delete this article on
		/// SubmitChanges rather than orphan it, since IdFichierImport cannot be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_Article_FichierImport", Storage="_ImportsMAJCOM_FichierImport", ThisKey="IdFichierImport", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsMAJCOM_FichierImport ImportsMAJCOM_FichierImport
		{
			get
			{
				return this._ImportsMAJCOM_FichierImport.Entity;
			}
			set
			{
				ImportsMAJCOM_FichierImport previousValue = this._ImportsMAJCOM_FichierImport.Entity;
				if (((previousValue != value) 
							|| (this._ImportsMAJCOM_FichierImport.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsMAJCOM_FichierImport.Entity = null;
						previousValue.ImportsMAJCOM_Article.Remove(this);
					}
					this._ImportsMAJCOM_FichierImport.Entity = value;
					if ((value != null))
					{
						value.ImportsMAJCOM_Article.Add(this);
						this._IdFichierImport = value.Id;
					}
					else
					{
						// The key drops to 0 when the file is cleared; with DeleteOnNull the row
						// is deleted rather than saved with that key.
						this._IdFichierImport = default(int);
					}
					this.SendPropertyChanged("ImportsMAJCOM_FichierImport");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link where each ControleAction's IdArticle matches this Id; CASCADE
		/// describes the database rule that deleting the article deletes its ControleAction rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsMAJCOM.FK_ControleAction_Article", Storage="_ImportsMAJCOM_ControleAction", ThisKey="Id", OtherKey="IdArticle", DeleteRule="CASCADE")]
		public EntitySet<ImportsMAJCOM_ControleAction> ImportsMAJCOM_ControleAction
		{
			get
			{
				return this._ImportsMAJCOM_ControleAction;
			}
			set
			{
				// Assign replaces the whole set; removed items go through the detach callback and
				// added ones through attach.
				this._ImportsMAJCOM_ControleAction.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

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
		/// Fires the changing event first so the tracker records this article before the child's
		/// reference, and through it the child's key, is set.
		/// </summary>
		private void attach_ImportsMAJCOM_ControleAction(ImportsMAJCOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.ImportsMAJCOM_Article = this;
		}
		
		/// <summary>
		/// Clearing the child's reference unlinks it from this article.
		/// </summary>
		private void detach_ImportsMAJCOM_ControleAction(ImportsMAJCOM_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.ImportsMAJCOM_Article = null;
		}
	}
}
#pragma warning restore 1591
