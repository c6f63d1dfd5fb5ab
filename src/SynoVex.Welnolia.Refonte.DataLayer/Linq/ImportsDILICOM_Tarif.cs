/*
 * Maps one row of ImportsDILICOM.Tarif, identified by the pair IdArticle and EnAttente, carrying
 * the price, rate, date and flag columns for an article. Four columns (IdArticle, Disponibilite,
 * TypePrix, Retour) double as foreign keys, each mirrored by an EntityRef to the parent entity.
 * Once a parent reference is loaded or assigned, it is the side to change: its setter moves this
 * row between the parents' Tarif sets and copies the parent's key into the column field, while the
 * key setter then refuses any change. Every write goes through SendPropertyChanging before and
 * SendPropertyChanged after, which feeds DataContext change tracking.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.Tarif")]
	public class ImportsDILICOM_Tarif : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance serves every PropertyChanging call; the empty name flags a change to the
		/// entity as a whole.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdArticle;
		
		private bool _EnAttente;
		
		private System.DateTime _DateApplication;
		
		private string _Disponibilite;
		
		private string _TypePrix;
		
		private decimal _PrixTTC;
		
		private System.Nullable<bool> _Scolaire;
		
		private decimal _PrixHT1;
		
		private decimal _TVA1;
		
		private System.Nullable<decimal> _PrixHT2;
		
		private System.Nullable<decimal> _TVA2;
		
		private System.Nullable<decimal> _PrixHT3;
		
		private System.Nullable<decimal> _TVA3;
		
		private string _Retour;
		
		private bool _Commandable;
		
		private bool _Applique;
		
		private string _Public;
		
		private bool _ImpressionDemande;
		
		private string _MotifSuppression;
		
		/// <summary>
		/// Each EntityRef pairs with a key column field, and its HasLoadedOrAssignedValue decides
		/// whether that key may still be set directly.
		/// </summary>
		private EntityRef<ImportsDILICOM_Disponibilite> _ImportsDILICOM_Disponibilite;
		
		private EntityRef<ImportsDILICOM_MouvementArticle> _ImportsDILICOM_MouvementArticle;
		
		private EntityRef<ImportsDILICOM_Retour> _ImportsDILICOM_Retour;
		
		private EntityRef<ImportsDILICOM_TypePrix> _ImportsDILICOM_TypePrix;
		
		public ImportsDILICOM_Tarif()
		{
			// default leaves each reference neither loaded nor assigned, so the key columns stay
			// writable until a reference is set or loaded.
			this._ImportsDILICOM_Disponibilite = default(EntityRef<ImportsDILICOM_Disponibilite>);
			this._ImportsDILICOM_MouvementArticle = default(EntityRef<ImportsDILICOM_MouvementArticle>);
			this._ImportsDILICOM_Retour = default(EntityRef<ImportsDILICOM_Retour>);
			this._ImportsDILICOM_TypePrix = default(EntityRef<ImportsDILICOM_TypePrix>);
		}
		
		/// <summary>
		/// IdArticle and EnAttente together form the primary key, so one article can have at most
		/// two Tarif rows: one with EnAttente false and one with EnAttente true.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdArticle", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdArticle
		{
			get
			{
				return this._IdArticle;
			}
			set
			{
				if ((this._IdArticle != value))
				{
					// Once the MouvementArticle reference is loaded or assigned, the id must
					// change through that reference; otherwise the column and the object could
					// disagree, so the setter throws ForeignKeyReferenceAlreadyHasValueException.
					if (this._ImportsDILICOM_MouvementArticle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Raised before the write so a tracker can copy the original values; reversing
					// the order would let the old value be lost.
					this.SendPropertyChanging();
					this._IdArticle = value;
					this.SendPropertyChanged("IdArticle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnAttente", DbType="Bit NOT NULL", IsPrimaryKey=true)]
		public bool EnAttente
		{
			get
			{
				return this._EnAttente;
			}
			set
			{
				if ((this._EnAttente != value))
				{
					this.SendPropertyChanging();
					this._EnAttente = value;
					this.SendPropertyChanged("EnAttente");
				}
			}
		}
		
		/// <summary>
		/// The column type is Date, so any time of day on the DateTime is not kept in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateApplication", DbType="Date NOT NULL")]
		public System.DateTime DateApplication
		{
			get
			{
				return this._DateApplication;
			}
			set
			{
				if ((this._DateApplication != value))
				{
					this.SendPropertyChanging();
					this._DateApplication = value;
					this.SendPropertyChanged("DateApplication");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Disponibilite", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string Disponibilite
		{
			get
			{
				return this._Disponibilite;
			}
			set
			{
				if ((this._Disponibilite != value))
				{
					// Same guard as IdArticle: with the Disponibilite entity in place, change it
					// through ImportsDILICOM_Disponibilite instead.
					if (this._ImportsDILICOM_Disponibilite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Disponibilite = value;
					this.SendPropertyChanged("Disponibilite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypePrix", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string TypePrix
		{
			get
			{
				return this._TypePrix;
			}
			set
			{
				if ((this._TypePrix != value))
				{
					if (this._ImportsDILICOM_TypePrix.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._TypePrix = value;
					this.SendPropertyChanged("TypePrix");
				}
			}
		}
		
		/// <summary>
		/// Decimal(8,3) holds five integer digits and three decimals, up to 99999.999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixTTC", DbType="Decimal(8,3) NOT NULL")]
		public decimal PrixTTC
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
		
		/// <summary>
		/// Nullable bit: null, true and false are three distinct values, and the lifted != treats
		/// null to null as no change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Scolaire", DbType="Bit")]
		public System.Nullable<bool> Scolaire
		{
			get
			{
				return this._Scolaire;
			}
			set
			{
				if ((this._Scolaire != value))
				{
					this.SendPropertyChanging();
					this._Scolaire = value;
					this.SendPropertyChanged("Scolaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixHT1", DbType="Decimal(8,3) NOT NULL")]
		public decimal PrixHT1
		{
			get
			{
				return this._PrixHT1;
			}
			set
			{
				if ((this._PrixHT1 != value))
				{
					this.SendPropertyChanging();
					this._PrixHT1 = value;
					this.SendPropertyChanged("PrixHT1");
				}
			}
		}
		
		/// <summary>
		/// Decimal(4,2) allows values up to 99.99 with two decimals.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TVA1", DbType="Decimal(4,2) NOT NULL")]
		public decimal TVA1
		{
			get
			{
				return this._TVA1;
			}
			set
			{
				if ((this._TVA1 != value))
				{
					this.SendPropertyChanging();
					this._TVA1 = value;
					this.SendPropertyChanged("TVA1");
				}
			}
		}
		
		/// <summary>
		/// Only the first price and rate pair is required; the second and third pairs may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixHT2", DbType="Decimal(8,3)")]
		public System.Nullable<decimal> PrixHT2
		{
			get
			{
				return this._PrixHT2;
			}
			set
			{
				if ((this._PrixHT2 != value))
				{
					this.SendPropertyChanging();
					this._PrixHT2 = value;
					this.SendPropertyChanged("PrixHT2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TVA2", DbType="Decimal(4,2)")]
		public System.Nullable<decimal> TVA2
		{
			get
			{
				return this._TVA2;
			}
			set
			{
				if ((this._TVA2 != value))
				{
					this.SendPropertyChanging();
					this._TVA2 = value;
					this.SendPropertyChanged("TVA2");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PrixHT3", DbType="Decimal(8,3)")]
		public System.Nullable<decimal> PrixHT3
		{
			get
			{
				return this._PrixHT3;
			}
			set
			{
				if ((this._PrixHT3 != value))
				{
					this.SendPropertyChanging();
					this._PrixHT3 = value;
					this.SendPropertyChanged("PrixHT3");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TVA3", DbType="Decimal(4,2)")]
		public System.Nullable<decimal> TVA3
		{
			get
			{
				return this._TVA3;
			}
			set
			{
				if ((this._TVA3 != value))
				{
					this.SendPropertyChanging();
					this._TVA3 = value;
					this.SendPropertyChanged("TVA3");
				}
			}
		}
		
		/// <summary>
		/// Unlike Disponibilite and TypePrix, this foreign key column is nullable, so a row may
		/// have no Retour.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Retour", DbType="Char(1)")]
		public string Retour
		{
			get
			{
				return this._Retour;
			}
			set
			{
				if ((this._Retour != value))
				{
					// Blocked for the same reason once ImportsDILICOM_Retour is loaded or
					// assigned.
					if (this._ImportsDILICOM_Retour.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Retour = value;
					this.SendPropertyChanged("Retour");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commandable", DbType="Bit NOT NULL")]
		public bool Commandable
		{
			get
			{
				return this._Commandable;
			}
			set
			{
				if ((this._Commandable != value))
				{
					this.SendPropertyChanging();
					this._Commandable = value;
					this.SendPropertyChanged("Commandable");
				}
			}
		}
		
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
		/// Public and MotifSuppression are at most two characters and may be null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Public", DbType="VarChar(2)")]
		public string Public
		{
			get
			{
				return this._Public;
			}
			set
			{
				if ((this._Public != value))
				{
					this.SendPropertyChanging();
					this._Public = value;
					this.SendPropertyChanged("Public");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ImpressionDemande", DbType="Bit NOT NULL")]
		public bool ImpressionDemande
		{
			get
			{
				return this._ImpressionDemande;
			}
			set
			{
				if ((this._ImpressionDemande != value))
				{
					this.SendPropertyChanging();
					this._ImpressionDemande = value;
					this.SendPropertyChanged("ImpressionDemande");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MotifSuppression", DbType="VarChar(2)")]
		public string MotifSuppression
		{
			get
			{
				return this._MotifSuppression;
			}
			set
			{
				if ((this._MotifSuppression != value))
				{
					this.SendPropertyChanging();
					this._MotifSuppression = value;
					this.SendPropertyChanged("MotifSuppression");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this reference to null marks the Tarif row for deletion
		/// when changes are submitted, matching the NOT NULL Disponibilite column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_Disponibilite", Storage="_ImportsDILICOM_Disponibilite", ThisKey="Disponibilite", OtherKey="Code", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_Disponibilite ImportsDILICOM_Disponibilite
		{
			get
			{
				return this._ImportsDILICOM_Disponibilite.Entity;
			}
			set
			{
				ImportsDILICOM_Disponibilite previousValue = this._ImportsDILICOM_Disponibilite.Entity;
				// The second test lets a first assignment of null run: on a new row both sides are
				// null, yet the reference still gets marked as assigned and the key cleared.
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_Disponibilite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_Disponibilite.Entity = null;
						previousValue.ImportsDILICOM_Tarif.Remove(this);
					}
					this._ImportsDILICOM_Disponibilite.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Tarif.Add(this);
						// The key is written to the field, not the Disponibilite property, because
						// that setter would now throw; only the association name is reported to
						// PropertyChanged.
						this._Disponibilite = value.Code;
					}
					else
					{
						this._Disponibilite = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_Disponibilite");
				}
			}
		}
		
		/// <summary>
		/// Links IdArticle to MouvementArticle.Id; the key is part of the primary key, so
		/// re-parenting also changes the row's identity.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_MouvementArticle", Storage="_ImportsDILICOM_MouvementArticle", ThisKey="IdArticle", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_MouvementArticle ImportsDILICOM_MouvementArticle
		{
			get
			{
				return this._ImportsDILICOM_MouvementArticle.Entity;
			}
			set
			{
				ImportsDILICOM_MouvementArticle previousValue = this._ImportsDILICOM_MouvementArticle.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_MouvementArticle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_MouvementArticle.Entity = null;
						previousValue.ImportsDILICOM_Tarif.Remove(this);
					}
					this._ImportsDILICOM_MouvementArticle.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Tarif.Add(this);
						this._IdArticle = value.Id;
					}
					else
					{
						// Example: setting the reference to null puts IdArticle at 0, and
						// DeleteOnNull then has the row deleted at submit.
						this._IdArticle = default(int);
					}
					this.SendPropertyChanged("ImportsDILICOM_MouvementArticle");
				}
			}
		}
		
		/// <summary>
		/// No DeleteOnNull here: clearing this reference leaves the row in place with a null Retour
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_Retour", Storage="_ImportsDILICOM_Retour", ThisKey="Retour", OtherKey="Code", IsForeignKey=true)]
		public ImportsDILICOM_Retour ImportsDILICOM_Retour
		{
			get
			{
				return this._ImportsDILICOM_Retour.Entity;
			}
			set
			{
				ImportsDILICOM_Retour previousValue = this._ImportsDILICOM_Retour.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_Retour.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before Remove, because Remove runs the old Retour's detach,
						// which sets this reference to null again; that inner call sees null equal
						// to null with an assigned value and returns at once.
						this._ImportsDILICOM_Retour.Entity = null;
						previousValue.ImportsDILICOM_Tarif.Remove(this);
					}
					// Stored before Add for the same reason: the attach callback assigns this
					// instance back, finds the same value already assigned and does nothing.
					this._ImportsDILICOM_Retour.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Tarif.Add(this);
						this._Retour = value.Code;
					}
					else
					{
						// Example: tarif.ImportsDILICOM_Retour = null on a new row sets Retour to
						// null and marks the reference assigned, after which tarif.Retour = "X"
						// throws.
						this._Retour = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_Retour");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull here pairs with the CASCADE rule declared on ImportsDILICOM_TypePrix:
		/// clearing the reference deletes the row at submit, and deleting the TypePrix row deletes
		/// it in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_Tarif_TypePrix", Storage="_ImportsDILICOM_TypePrix", ThisKey="TypePrix", OtherKey="Code", IsForeignKey=true, DeleteOnNull=true)]
		public ImportsDILICOM_TypePrix ImportsDILICOM_TypePrix
		{
			get
			{
				return this._ImportsDILICOM_TypePrix.Entity;
			}
			set
			{
				ImportsDILICOM_TypePrix previousValue = this._ImportsDILICOM_TypePrix.Entity;
				if (((previousValue != value) 
							|| (this._ImportsDILICOM_TypePrix.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsDILICOM_TypePrix.Entity = null;
						previousValue.ImportsDILICOM_Tarif.Remove(this);
					}
					this._ImportsDILICOM_TypePrix.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_Tarif.Add(this);
						// Example: assigning a TypePrix whose Code is "A" sets TypePrix to "A",
						// adds this row to that entity's Tarif set and raises PropertyChanged for
						// ImportsDILICOM_TypePrix only.
						this._TypePrix = value.Code;
					}
					else
					{
						this._TypePrix = default(string);
					}
					this.SendPropertyChanged("ImportsDILICOM_TypePrix");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with the shared empty-name args, so listeners cannot tell which property is about
		/// to change; PropertyChanged below carries the name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object on each call carries the changed property's name, such as "PrixTTC".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
