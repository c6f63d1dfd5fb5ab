/*
 * Maps one row of the ImportsFichiers.FichierONIX table for LINQ to SQL. The row holds the sender
 * name, identifier, contact, e-mail, sent time and an XML header of an imported file. It also
 * holds the keys of a distributor, of the file record it shares its key with, and of four lots.
 * Each scalar key column is kept in step with its EntityRef association: the association setter
 * rewrites the key, and the key setter refuses to run once the association is loaded or assigned.
 * Child movement rows live in an EntitySet whose attach and detach callbacks point each child back
 * at this row.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using System.Data;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// IdFichier is both the primary key and the foreign key to ImportsFichiers_Fichier.Id, so a
	/// file record can have at most one row here.
	/// </summary>
	[Table(Name="ImportsFichiers.FichierONIX")]
	public class ImportsFichiers_FichierONIX : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance is reused for every PropertyChanging raise, so handlers cannot tell
		/// from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdFichier;
		
		private int _NbProduct;
		
		private string _SenderName;
		
		private string _SenderIdentifier;

		private string _ContactName;
		
		private string _EmailAddress;
		
		private System.Nullable<System.DateTime> _SentDateTime;
		
		private System.Nullable<int> _IdLotNouveau;
		
		private System.Nullable<int> _IdLotNouveauRejet;
		
		private System.Nullable<int> _IdLotExistant;
		
		private System.Nullable<int> _IdLotExistantRejet;
		
		private System.Xml.Linq.XElement _HeaderXML;
		
		private System.Nullable<int> _IdDistributeur;
		
		private System.Nullable<System.DateTime> _QuandFinImport;
		
		/// <summary>
		/// EntityRef fields stay at their default until a DataContext loads them or a setter
		/// assigns them. Until then HasLoadedOrAssignedValue is false and the matching key setter
		/// may still change the key.
		/// </summary>
		private EntityRef<Societe_DepartementCommercial> _Societe_DepartementCommercial;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		/// <summary>
		/// Backs the IdLotExistant association. The three other lot references are named after
		/// their key column, but this one is not.
		/// </summary>
		private EntityRef<Lot_Lot> _Lot_Lot;
		
		private EntityRef<Lot_Lot> _IdLotExistantRejetLot_Lot;
		
		private EntityRef<Lot_Lot> _IdLotNouveauLot_Lot;
		
		private EntityRef<Lot_Lot> _IdLotNouveauRejetLot_Lot;
		
		/// <summary>
		/// Movement rows whose IdFichier equals this row's IdFichier.
		/// </summary>
		private EntitySet<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;
		

		public ImportsFichiers_FichierONIX()
		{
			this._Societe_DepartementCommercial = default(EntityRef<Societe_DepartementCommercial>);
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			this._Lot_Lot = default(EntityRef<Lot_Lot>);
			this._IdLotExistantRejetLot_Lot = default(EntityRef<Lot_Lot>);
			this._IdLotNouveauLot_Lot = default(EntityRef<Lot_Lot>);
			this._IdLotNouveauRejetLot_Lot = default(EntityRef<Lot_Lot>);
			// The callbacks run when an entity is added to or removed from the set, and they keep
			// the child's back reference in step with membership.
			this._ImportsFichiers_FichierONIXMouvement = new EntitySet<ImportsFichiers_FichierONIXMouvement>(new Action<ImportsFichiers_FichierONIXMouvement>(this.attach_ImportsFichiers_FichierONIXMouvement), new Action<ImportsFichiers_FichierONIXMouvement>(this.detach_ImportsFichiers_FichierONIXMouvement));

		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
				// Assigning the value already held raises no events, so the DataContext records no
				// change.
				if ((this._IdFichier != value))
				{
					// Once the related file record is loaded or assigned, the key can only change
					// through the ImportsFichiers_Fichier property. Writing it here throws
					// instead, so the key and the reference cannot disagree.
					if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// PropertyChanging must fire before the field changes, so that a tracking
					// DataContext can still capture the original value.
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbProduct", DbType="Int NOT NULL")]
		public int NbProduct
		{
			get
			{
				return this._NbProduct;
			}
			set
			{
				if ((this._NbProduct != value))
				{
					this.SendPropertyChanging();
					this._NbProduct = value;
					this.SendPropertyChanged("NbProduct");
				}
			}
		}
		
		/// <summary>
		/// The setter checks no length and no null. The NVarChar(50) NOT NULL limits are enforced
		/// only by the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SenderName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string SenderName
		{
			get
			{
				return this._SenderName;
			}
			set
			{
				if ((this._SenderName != value))
				{
					this.SendPropertyChanging();
					this._SenderName = value;
					this.SendPropertyChanged("SenderName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SenderIdentifier", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string SenderIdentifier
		{
			get
			{
				return this._SenderIdentifier;
			}
			set
			{
				if ((this._SenderIdentifier != value))
				{
					this.SendPropertyChanging();
					this._SenderIdentifier = value;
					this.SendPropertyChanged("SenderIdentifier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactName", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string ContactName
		{
			get
			{
				return this._ContactName;
			}
			set
			{
				if ((this._ContactName != value))
				{
					this.SendPropertyChanging();
					this._ContactName = value;
					this.SendPropertyChanged("ContactName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailAddress", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string EmailAddress
		{
			get
			{
				return this._EmailAddress;
			}
			set
			{
				if ((this._EmailAddress != value))
				{
					this.SendPropertyChanging();
					this._EmailAddress = value;
					this.SendPropertyChanged("EmailAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> SentDateTime
		{
			get
			{
				return this._SentDateTime;
			}
			set
			{
				// Nullable comparison treats two nulls as equal, so setting null over null raises
				// nothing. Null against a date counts as a change.
				if ((this._SentDateTime != value))
				{
					this.SendPropertyChanging();
					this._SentDateTime = value;
					this.SendPropertyChanged("SentDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLotNouveau", DbType="Int")]
		public System.Nullable<int> IdLotNouveau
		{
			get
			{
				return this._IdLotNouveau;
			}
			set
			{
				if ((this._IdLotNouveau != value))
				{
					if (this._IdLotNouveauLot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLotNouveau = value;
					this.SendPropertyChanged("IdLotNouveau");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLotNouveauRejet", DbType="Int")]
		public System.Nullable<int> IdLotNouveauRejet
		{
			get
			{
				return this._IdLotNouveauRejet;
			}
			set
			{
				if ((this._IdLotNouveauRejet != value))
				{
					if (this._IdLotNouveauRejetLot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLotNouveauRejet = value;
					this.SendPropertyChanged("IdLotNouveauRejet");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLotExistant", DbType="Int")]
		public System.Nullable<int> IdLotExistant
		{
			get
			{
				return this._IdLotExistant;
			}
			set
			{
				if ((this._IdLotExistant != value))
				{
					if (this._Lot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLotExistant = value;
					this.SendPropertyChanged("IdLotExistant");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLotExistantRejet", DbType="Int")]
		public System.Nullable<int> IdLotExistantRejet
		{
			get
			{
				return this._IdLotExistantRejet;
			}
			set
			{
				if ((this._IdLotExistantRejet != value))
				{
					if (this._IdLotExistantRejetLot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLotExistantRejet = value;
					this.SendPropertyChanged("IdLotExistantRejet");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this XML column out of the optimistic concurrency check when
		/// updates are written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeaderXML", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement HeaderXML
		{
			get
			{
				return this._HeaderXML;
			}
			set
			{
				// XElement has no value equality here, so only assigning a different instance
				// counts as a change. Editing the held element in place raises no events.
				if ((this._HeaderXML != value))
				{
					this.SendPropertyChanging();
					this._HeaderXML = value;
					this.SendPropertyChanged("HeaderXML");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDistributeur", DbType="Int")]
		public System.Nullable<int> IdDistributeur
		{
			get
			{
				return this._IdDistributeur;
			}
			set
			{
				if ((this._IdDistributeur != value))
				{
					if (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDistributeur = value;
					this.SendPropertyChanged("IdDistributeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandFinImport", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandFinImport
		{
			get
			{
				return this._QuandFinImport;
			}
			set
			{
				if ((this._QuandFinImport != value))
				{
					this.SendPropertyChanging();
					this._QuandFinImport = value;
					this.SendPropertyChanged("QuandFinImport");
				}
			}
		}
		
		/// <summary>
		/// Links IdDistributeur to the department's IdActeurJuridique.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_DepartementCommercial", Storage="_Societe_DepartementCommercial", ThisKey="IdDistributeur", OtherKey="IdActeurJuridique", IsForeignKey=true)]
		public Societe_DepartementCommercial Societe_DepartementCommercial
		{
			get
			{
				return this._Societe_DepartementCommercial.Entity;
			}
			set
			{
				Societe_DepartementCommercial previousValue = this._Societe_DepartementCommercial.Entity;
				// The block also runs when the same value is assigned while nothing was loaded or
				// assigned yet, so even a first null assignment marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Societe_DepartementCommercial.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Entity is cleared before the old parent drops this row. If that removal sets
					// this property back to null, the nested call finds null equal to null with a
					// value assigned and exits.
					if ((previousValue != null))
					{
						this._Societe_DepartementCommercial.Entity = null;
						previousValue.ImportsFichiers_FichierONIX.Remove(this);
					}
					this._Societe_DepartementCommercial.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierONIX.Add(this);
						// The key is written to the field directly, bypassing the IdDistributeur
						// setter, which would throw now that the reference is assigned. For
						// example, a department with IdActeurJuridique 17 sets IdDistributeur to
						// 17.
						this._IdDistributeur = value.IdActeurJuridique;
					}
					else
					{
						// Clearing the reference resets the key to null.
						this._IdDistributeur = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_DepartementCommercial");
				}
			}
		}
		
		/// <summary>
		/// One-to-one: the file record holds a single reference back rather than a collection, so
		/// the setter assigns that reference instead of adding to a set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Fichier ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier.Entity;
			}
			set
			{
				ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Fichier.Entity = null;
						// Detaches the old file record by clearing its single back reference.
						previousValue.ImportsFichiers_FichierONIX = null;
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierONIX = this;
						this._IdFichier = value.Id;
					}
					else
					{
						// Here the key is a non-nullable int, so clearing the reference leaves
						// IdFichier at 0 rather than null.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		/// <summary>
		/// Links IdLotExistant to Lot_Lot.Id and registers this row in the lot's
		/// ImportsFichiers_FichierONIX collection. For example, a lot with Id 42 sets IdLotExistant
		/// to 42, and null resets it to null.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotExistant", Storage="_Lot_Lot", ThisKey="IdLotExistant", OtherKey="Id", IsForeignKey=true)]
		public Lot_Lot Lot_Lot
		{
			get
			{
				return this._Lot_Lot.Entity;
			}
			set
			{
				Lot_Lot previousValue = this._Lot_Lot.Entity;
				if (((previousValue != value) 
							|| (this._Lot_Lot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Lot_Lot.Entity = null;
						previousValue.ImportsFichiers_FichierONIX.Remove(this);
					}
					this._Lot_Lot.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierONIX.Add(this);
						this._IdLotExistant = value.Id;
					}
					else
					{
						this._IdLotExistant = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Lot");
				}
			}
		}
		
		/// <summary>
		/// Same pattern as Lot_Lot, but for IdLotExistantRejet. It uses the lot's
		/// FichierONIX_LotExistantRejet collection, so one lot can be referenced through several of
		/// the four keys without the collections mixing.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotExistantRejet", Storage="_IdLotExistantRejetLot_Lot", ThisKey="IdLotExistantRejet", OtherKey="Id", IsForeignKey=true)]
		public Lot_Lot IdLotExistantRejetLot_Lot
		{
			get
			{
				return this._IdLotExistantRejetLot_Lot.Entity;
			}
			set
			{
				Lot_Lot previousValue = this._IdLotExistantRejetLot_Lot.Entity;
				if (((previousValue != value) 
							|| (this._IdLotExistantRejetLot_Lot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdLotExistantRejetLot_Lot.Entity = null;
						previousValue.FichierONIX_LotExistantRejet.Remove(this);
					}
					this._IdLotExistantRejetLot_Lot.Entity = value;
					if ((value != null))
					{
						value.FichierONIX_LotExistantRejet.Add(this);
						this._IdLotExistantRejet = value.Id;
					}
					else
					{
						this._IdLotExistantRejet = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdLotExistantRejetLot_Lot");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for IdLotNouveau, registered in the lot's FichierONIX_LotNouveau
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotNouveau", Storage="_IdLotNouveauLot_Lot", ThisKey="IdLotNouveau", OtherKey="Id", IsForeignKey=true)]
		public Lot_Lot IdLotNouveauLot_Lot
		{
			get
			{
				return this._IdLotNouveauLot_Lot.Entity;
			}
			set
			{
				Lot_Lot previousValue = this._IdLotNouveauLot_Lot.Entity;
				if (((previousValue != value) 
							|| (this._IdLotNouveauLot_Lot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdLotNouveauLot_Lot.Entity = null;
						previousValue.FichierONIX_LotNouveau.Remove(this);
					}
					this._IdLotNouveauLot_Lot.Entity = value;
					if ((value != null))
					{
						value.FichierONIX_LotNouveau.Add(this);
						this._IdLotNouveau = value.Id;
					}
					else
					{
						this._IdLotNouveau = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdLotNouveauLot_Lot");
				}
			}
		}
		
		/// <summary>
		/// Same pattern for IdLotNouveauRejet, registered in the lot's FichierONIX_LotNouveauRejet
		/// collection.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIX_LotNouveauRejet", Storage="_IdLotNouveauRejetLot_Lot", ThisKey="IdLotNouveauRejet", OtherKey="Id", IsForeignKey=true)]
		public Lot_Lot IdLotNouveauRejetLot_Lot
		{
			get
			{
				return this._IdLotNouveauRejetLot_Lot.Entity;
			}
			set
			{
				Lot_Lot previousValue = this._IdLotNouveauRejetLot_Lot.Entity;
				if (((previousValue != value) 
							|| (this._IdLotNouveauRejetLot_Lot.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdLotNouveauRejetLot_Lot.Entity = null;
						previousValue.FichierONIX_LotNouveauRejet.Remove(this);
					}
					this._IdLotNouveauRejetLot_Lot.Entity = value;
					if ((value != null))
					{
						value.FichierONIX_LotNouveauRejet.Add(this);
						this._IdLotNouveauRejet = value.Id;
					}
					else
					{
						this._IdLotNouveauRejet = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdLotNouveauRejetLot_Lot");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule NO ACTION means deleting this row does not cascade to its movement rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXMouvement_FichierONIX", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIXMouvement> ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement;
			}
			set
			{
				// Assign replaces the set's contents with the given entities, so the detach and
				// attach callbacks run for removed and added rows.
				this._ImportsFichiers_FichierONIXMouvement.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
				
		/// <summary>
		/// Called by every setter before writing. Nothing happens when no handler is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the write with the property's name, which is the association name for
		/// reference properties.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Adding a movement raises PropertyChanging on this row and points the movement at it. The
		/// movement's own setter is expected to align its IdFichier.
		/// </summary>
		private void attach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierONIX = this;
		}
		
		/// <summary>
		/// Removing a movement clears its back reference to this row.
		/// </summary>
		private void detach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierONIX = null;
		}
	}
}
#pragma warning restore 1591
