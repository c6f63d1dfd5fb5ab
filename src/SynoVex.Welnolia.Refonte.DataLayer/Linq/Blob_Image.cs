/*
 * Maps rows of the "Blob.Image" table to objects for LINQ to SQL, one private field per column or
 * relation, each exposed through a mapped property. Every scalar setter does nothing when the
 * value is unchanged; otherwise it raises PropertyChanging, stores the value, then raises
 * PropertyChanged, so the change tracker is told before the field moves. Foreign-key columns and
 * their reference properties are kept in step: the reference setters rewrite the key fields
 * directly, and the key setters refuse to run once a reference has been loaded or assigned. Child
 * collections are EntitySets whose attach and detach callbacks point each child's Blob_Image back
 * at this object or clear it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Blob.Image")]
	public class Blob_Image : EntityBase, IBlob, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so a handler cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Database-generated identity; AutoSync.OnInsert copies the value the database assigns
		/// back into this field after an insert.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Key column that the Blob_CategorieBlob reference setter also writes, so the two always
		/// describe the same row.
		/// </summary>
		private byte _IdCategorie;
		
		/// <summary>
		/// Nullable key, so an image may have no related ImportsFichiers_Fichier row.
		/// </summary>
		private System.Nullable<int> _IdFichier;
		
		private int _IdBlob;
		
		/// <summary>
		/// Holds the 32-byte value of the Binary(32) column.
		/// </summary>
		private System.Data.Linq.Binary _SHA256;
		
		private byte _IdTypeBlob;
		
		private byte _IdFournisseur;
		
		private System.DateTime _QuandEnvoi;

		private string _ValiseFilename;

		private string _Filename;

		private string _Ean;
		
		private int _Size;
		
		private int _Width;
		
		private int _Height;

		/// <summary>
		/// The Migration_* fields map nullable columns, so null here means no value stored.
		/// </summary>
		private System.Nullable<int> _Migration_Id;
		
		private System.Nullable<int> _Migration_Serial;
		
		private System.Nullable<byte> _Migration_Table;

	    private string _Migration_NoNotice;

        /// <summary>
        /// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
        /// the reference is loaded or set.
        /// </summary>
        private EntityRef<Blob_CategorieBlob> _Blob_CategorieBlob;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<Blob_TypeBlob> _Blob_TypeBlob;
		
		/// <summary>
		/// Rows whose IdImage points at this image's Id.
		/// </summary>
		private EntitySet<Blob_LienImageArgumentaire> _Blob_LienImageArgumentaire;
		
		private EntitySet<Blob_LienImageTableDesMatieres> _Blob_LienImageTableDesMatieres;
		
		private EntitySet<Enregistrement_Image> _Enregistrement_Image;

		/// <summary>
		/// EntityRefs start empty; each EntitySet is given attach and detach callbacks so that
		/// adding or removing a child also updates that child's reference back to this image.
		/// </summary>
		public Blob_Image()
		{
			this._Blob_CategorieBlob = default(EntityRef<Blob_CategorieBlob>);
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Blob_TypeBlob = default(EntityRef<Blob_TypeBlob>);
			this._Blob_LienImageArgumentaire = new EntitySet<Blob_LienImageArgumentaire>(new Action<Blob_LienImageArgumentaire>(this.attach_Blob_LienImageArgumentaire), new Action<Blob_LienImageArgumentaire>(this.detach_Blob_LienImageArgumentaire));
			this._Blob_LienImageTableDesMatieres = new EntitySet<Blob_LienImageTableDesMatieres>(new Action<Blob_LienImageTableDesMatieres>(this.attach_Blob_LienImageTableDesMatieres), new Action<Blob_LienImageTableDesMatieres>(this.detach_Blob_LienImageTableDesMatieres));
			this._Enregistrement_Image = new EntitySet<Enregistrement_Image>(new Action<Enregistrement_Image>(this.attach_Enregistrement_Image), new Action<Enregistrement_Image>(this.detach_Enregistrement_Image));
		}
		
		/// <summary>
		/// Primary key filled by the database, so a new object keeps its default of 0 until
		/// inserted.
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
				// Equal values return early, so reassigning the same value raises no events and
				// does not mark the entity as changed.
				if ((this._Id != value))
				{
					// Must come before the assignment so listeners can record the original value
					// before it is overwritten.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL")]
		public byte IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					// Once the category reference has been loaded or assigned, the raw key may no
					// longer be set; changing it through Blob_CategorieBlob keeps the key and
					// reference consistent.
					if (this._Blob_CategorieBlob.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int")]
		public System.Nullable<int> IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
				// Lifted comparison: null against 5 counts as a change, null against null does
				// not.
				if ((this._IdFichier != value))
				{
					if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdBlob", DbType="Int NOT NULL")]
		public int IdBlob
		{
			get
			{
				return this._IdBlob;
			}
			set
			{
				if ((this._IdBlob != value))
				{
					this.SendPropertyChanging();
					this._IdBlob = value;
					this.SendPropertyChanged("IdBlob");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHA256", DbType="Binary(32) NOT NULL", CanBeNull=false)]
		public System.Data.Linq.Binary SHA256
		{
			get
			{
				return this._SHA256;
			}
			set
			{
				// Binary's own equality operator decides whether the new value counts as a change.
				if ((this._SHA256 != value))
				{
					this.SendPropertyChanging();
					this._SHA256 = value;
					this.SendPropertyChanged("SHA256");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeBlob", DbType="TinyInt NOT NULL")]
		public byte IdTypeBlob
		{
			get
			{
				return this._IdTypeBlob;
			}
			set
			{
				if ((this._IdTypeBlob != value))
				{
					if (this._Blob_TypeBlob.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeBlob = value;
					this.SendPropertyChanged("IdTypeBlob");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL")]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					if (this._Systeme_Fournisseur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandEnvoi", DbType="DateTime NOT NULL")]
		public System.DateTime QuandEnvoi
		{
			get
			{
				return this._QuandEnvoi;
			}
			set
			{
				if ((this._QuandEnvoi != value))
				{
					this.SendPropertyChanging();
					this._QuandEnvoi = value;
					this.SendPropertyChanged("QuandEnvoi");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValiseFilename", DbType="NVarChar(260)")]
		public string ValiseFilename
		{
			get
			{
				return this._ValiseFilename;
			}
			set
			{
				// String inequality compares contents, so a different string instance with the
				// same text is not treated as a change.
				if ((this._ValiseFilename != value))
				{
					this.SendPropertyChanging();
					this._ValiseFilename = value;
					this.SendPropertyChanged("ValiseFilename");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(260)")]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
				}
			}
		}
		
		/// <summary>
		/// Mapped as a non-null column of at most 13 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ean", DbType="NVarChar(13) NOT NULL", CanBeNull=false)]
		public string Ean
		{
			get
			{
				return this._Ean;
			}
			set
			{
				if ((this._Ean != value))
				{
					this.SendPropertyChanging();
					this._Ean = value;
					this.SendPropertyChanged("Ean");
				}
			}
		}
		
		/// <summary>
		/// Size, Width and Height are plain integer columns with no range check in the setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="Int NOT NULL")]
		public int Size
		{
			get
			{
				return this._Size;
			}
			set
			{
				if ((this._Size != value))
				{
					this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Int NOT NULL")]
		public int Width
		{
			get
			{
				return this._Width;
			}
			set
			{
				if ((this._Width != value))
				{
					this.SendPropertyChanging();
					this._Width = value;
					this.SendPropertyChanged("Width");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Height", DbType="Int NOT NULL")]
		public int Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				if ((this._Height != value))
				{
					this.SendPropertyChanging();
					this._Height = value;
					this.SendPropertyChanged("Height");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Id", DbType="Int")]
		public System.Nullable<int> Migration_Id
		{
			get
			{
				return this._Migration_Id;
			}
			set
			{
				if ((this._Migration_Id != value))
				{
					this.SendPropertyChanging();
					this._Migration_Id = value;
					this.SendPropertyChanged("Migration_Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Serial", DbType="Int")]
		public System.Nullable<int> Migration_Serial
		{
			get
			{
				return this._Migration_Serial;
			}
			set
			{
				if ((this._Migration_Serial != value))
				{
					this.SendPropertyChanging();
					this._Migration_Serial = value;
					this.SendPropertyChanged("Migration_Serial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Table", DbType="TinyInt")]
		public System.Nullable<byte> Migration_Table
		{
			get
			{
				return this._Migration_Table;
			}
			set
			{
				if ((this._Migration_Table != value))
				{
					this.SendPropertyChanging();
					this._Migration_Table = value;
					this.SendPropertyChanged("Migration_Table");
				}
			}
		}
		
		/// <summary>
		/// Fixed-length Char(10) column, so values read back from the database may be padded with
		/// trailing spaces.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_NoNotice", DbType="Char(10)")]
		public string Migration_NoNotice
		{
			get
			{
				return this._Migration_NoNotice;
			}
			set
			{
				if ((this._Migration_NoNotice != value))
				{
					this.SendPropertyChanging();
					this._Migration_NoNotice = value;
					this.SendPropertyChanged("Migration_NoNotice");
				}
			}
		}

		/// <summary>
		/// ThisKey names the local IdCategorie field and OtherKey the category's Id, which LINQ to
		/// SQL uses to load the reference and build the join.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_CategorieBlob", Storage="_Blob_CategorieBlob", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Blob_CategorieBlob Blob_CategorieBlob
		{
			get
			{
				return this._Blob_CategorieBlob.Entity;
			}
			set
			{
				Blob_CategorieBlob previousValue = this._Blob_CategorieBlob.Entity;
				// The second condition lets a first assignment run even when the value equals the
				// empty current one, so setting null on a fresh object still marks the reference
				// as assigned.
				if (((previousValue != value) 
							|| (this._Blob_CategorieBlob.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before leaving the old category's collection;
						// if that removal calls back into this setter with null, previousValue
						// then equals value and the reference already has an assigned value, so
						// the nested call does nothing.
						this._Blob_CategorieBlob.Entity = null;
						previousValue.Blob_Image.Remove(this);
					}
					this._Blob_CategorieBlob.Entity = value;
					if ((value != null))
					{
						// Adds this image to the new category's collection, then writes the key
						// field directly. Going through IdCategorie here would throw, because the
						// reference now has an assigned value. Assigning a category whose Id is 3
						// leaves _IdCategorie at 3.
						value.Blob_Image.Add(this);
						this._IdCategorie = value.Id;
					}
					else
					{
						// Detaching sets the key to 0, the default byte, not to null, because the
						// column is non-nullable.
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Blob_CategorieBlob");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Fichier ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier.Entity;
			}
			set
			{
				// Same pattern as Blob_CategorieBlob: leave the old file's collection, join the
				// new one, copy its Id into IdFichier.
				ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Fichier.Entity = null;
						previousValue.Blob_Image.Remove(this);
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.Blob_Image.Add(this);
						this._IdFichier = value.Id;
					}
					else
					{
						// With the reference cleared, IdFichier becomes null, which this nullable
						// column allows.
						this._IdFichier = default(Nullable<int>);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				// Same pattern again, keeping _IdFournisseur equal to the assigned supplier's Id,
				// or 0 when the reference is cleared.
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						previousValue.Blob_Image.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Blob_Image.Add(this);
						this._IdFournisseur = value.Id;
					}
					else
					{
						this._IdFournisseur = default(byte);
					}
					this.SendPropertyChanged("Systeme_Fournisseur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_TypeBlob", Storage="_Blob_TypeBlob", ThisKey="IdTypeBlob", OtherKey="Id", IsForeignKey=true)]
		public Blob_TypeBlob Blob_TypeBlob
		{
			get
			{
				return this._Blob_TypeBlob.Entity;
			}
			set
			{
				// Keeps _IdTypeBlob equal to the type's Id, or 0 when cleared.
				Blob_TypeBlob previousValue = this._Blob_TypeBlob.Entity;
				if (((previousValue != value) 
							|| (this._Blob_TypeBlob.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_TypeBlob.Entity = null;
						previousValue.Blob_Image.Remove(this);
					}
					this._Blob_TypeBlob.Entity = value;
					if ((value != null))
					{
						value.Blob_Image.Add(this);
						this._IdTypeBlob = value.Id;
					}
					else
					{
						this._IdTypeBlob = default(byte);
					}
					this.SendPropertyChanged("Blob_TypeBlob");
				}
			}
		}
		
		/// <summary>
		/// DeleteRule NO ACTION means the database does not cascade; link rows referencing this
		/// image block or must precede its deletion.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienImageArgumentaire_Image", Storage="_Blob_LienImageArgumentaire", ThisKey="Id", OtherKey="IdImage", DeleteRule="NO ACTION")]
		public EntitySet<Blob_LienImageArgumentaire> Blob_LienImageArgumentaire
		{
			get
			{
				return this._Blob_LienImageArgumentaire;
			}
			set
			{
				// Assign replaces the contents of the existing set instead of the field, so the
				// attach and detach callbacks from the constructor stay wired.
				this._Blob_LienImageArgumentaire.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienImageTableDesMatieres_Image", Storage="_Blob_LienImageTableDesMatieres", ThisKey="Id", OtherKey="IdImage", DeleteRule="NO ACTION")]
		public EntitySet<Blob_LienImageTableDesMatieres> Blob_LienImageTableDesMatieres
		{
			get
			{
				return this._Blob_LienImageTableDesMatieres;
			}
			set
			{
				this._Blob_LienImageTableDesMatieres.Assign(value);
			}
		}
		
		/// <summary>
		/// The relation is named FK_Image_Image but binds Enregistrement_Image rows through their
		/// IdImage to this Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Image_Image", Storage="_Enregistrement_Image", ThisKey="Id", OtherKey="IdImage", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Image> Enregistrement_Image
		{
			get
			{
				return this._Enregistrement_Image;
			}
			set
			{
				this._Enregistrement_Image.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a subclass can alter notification; it is skipped when there are no
		/// subscribers.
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
				// Unlike the changing event, each changed event gets a fresh argument carrying the
				// real property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Called by the EntitySet when a child is added; setting the child's reference makes both
		/// sides of the relation agree.
		/// </summary>
		private void attach_Blob_LienImageArgumentaire(Blob_LienImageArgumentaire entity)
		{
			// Raised on this image because its collection is about to change.
			this.SendPropertyChanging();
			entity.Blob_Image = this;
		}
		
		/// <summary>
		/// Called when a child leaves the collection; clearing its reference removes the link from
		/// the child's side as well.
		/// </summary>
		private void detach_Blob_LienImageArgumentaire(Blob_LienImageArgumentaire entity)
		{
			this.SendPropertyChanging();
			entity.Blob_Image = null;
		}
		
		/// <summary>
		/// Same attach behavior for the table-of-contents link set.
		/// </summary>
		private void attach_Blob_LienImageTableDesMatieres(Blob_LienImageTableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Blob_Image = this;
		}
		
		/// <summary>
		/// Same detach behavior for the table-of-contents link set.
		/// </summary>
		private void detach_Blob_LienImageTableDesMatieres(Blob_LienImageTableDesMatieres entity)
		{
			this.SendPropertyChanging();
			entity.Blob_Image = null;
		}
		
		/// <summary>
		/// Same attach behavior for Enregistrement_Image rows.
		/// </summary>
		private void attach_Enregistrement_Image(Enregistrement_Image entity)
		{
			this.SendPropertyChanging();
			entity.Blob_Image = this;
		}
		
		/// <summary>
		/// Same detach behavior for Enregistrement_Image rows; the child's Blob_Image becomes null.
		/// </summary>
		private void detach_Enregistrement_Image(Enregistrement_Image entity)
		{
			this.SendPropertyChanging();
			entity.Blob_Image = null;
		}
    }
}
