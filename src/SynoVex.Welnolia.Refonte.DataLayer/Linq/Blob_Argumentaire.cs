/*
 * Maps one row of the Blob.Argumentaire table to an object for LINQ to SQL, with its scalar
 * columns, three references to parent rows, a one-to-one link and a set of child rows. Each setter
 * compares before acting, raises PropertyChanging, stores the value and then raises
 * PropertyChanged, so listeners such as a DataContext see the old state before it is overwritten.
 * The reference setters keep both sides consistent: they take this entity out of the old parent's
 * collection, add it to the new one and copy the parent's Id into the matching key field. Once a
 * reference is loaded or assigned, its raw key can no longer be changed through the key property.
 * The constructor wires callbacks into the child set so that adding or removing a child also sets
 * or clears that child's back-reference.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System;
  using SynoVex.Welnolia.Refonte.Shared;
  using SynoVex.Welnolia.Refonte.Constants;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Blob.Argumentaire")]
	public class Blob_Argumentaire : EntityBase, IBlob, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed for every PropertyChanging
		/// event, so listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdCategorie;
		
		private System.Nullable<int> _IdFichier;
		
		private int _IdBlob;
		
		private System.Data.Linq.Binary _SHA256;
		
		private byte _IdFournisseur;
		
		private System.DateTime _QuandEnvoi;
		
		private string _ValiseFilename;
		
		private string _Filename;
		
		private string _Ean;
		
		private int _Size;
		
		private System.Nullable<int> _Migration_Id;
		
		private System.Nullable<int> _Migration_Serial;
		
		private System.Nullable<byte> _Migration_Table;
		
		private string _Migration_NoNotice;
		
		private int _NbSigne;
		
		/// <summary>
		/// Holds the loaded or assigned category; _IdCategorie must always carry the same key as
		/// its Id.
		/// </summary>
		private EntityRef<Blob_CategorieBlob> _Blob_CategorieBlob;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;

		private EntityRef<Blob_LienImageArgumentaire> _Blob_LienImageArgumentaire;

		/// <summary>
		/// Children whose IdArgumentaire points at this row's Id.
		/// </summary>
		private EntitySet<Enregistrement_Argumentaire> _Enregistrement_Argumentaire;
		
		#region Constructeur

		public Blob_Argumentaire()
		{
			// A default EntityRef holds nothing and reports no loaded or assigned value, so the
			// key properties stay writable until a reference is read or set.
			this._Blob_CategorieBlob = default(EntityRef<Blob_CategorieBlob>);
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._Blob_LienImageArgumentaire = default(EntityRef<Blob_LienImageArgumentaire>);
			// The two callbacks run when an item is added to or removed from the set, including
			// through Assign, and keep each child's Blob_Argumentaire pointing at this entity or
			// at null.
			this._Enregistrement_Argumentaire = new EntitySet<Enregistrement_Argumentaire>(new Action<Enregistrement_Argumentaire>(this.attach_Enregistrement_Argumentaire), new Action<Enregistrement_Argumentaire>(this.detach_Enregistrement_Argumentaire));
		}

		#endregion

		#region Colonnes

		/// <summary>
		/// The database fills Id on insert and AutoSync copies it back after submit, so a new
		/// entity reads 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get{ return this._Id; }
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL")]
		public byte IdCategorie
		{
			get{ return this._IdCategorie; }
			set
			{
				if ((this._IdCategorie != value))
				{
					// Once the category reference is loaded or assigned, a changed key would
					// disagree with the referenced object, so it throws; set Blob_CategorieBlob
					// instead. Example: with a category of Id 3 loaded, IdCategorie = 4 throws,
					// while IdCategorie = 3 passes silently because the equality check comes
					// first.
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
			get => _IdFichier;
	    set
			{
				// Nullable comparison: null against null counts as equal and does nothing, and
				// null against 7 counts as a change.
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
			get{ return this._IdBlob; }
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
		
		/// <summary>
		/// Declared as exactly 32 bytes and not null, so the stored value must be a 32-byte Binary.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHA256", DbType="Binary(32) NOT NULL", CanBeNull=false)]
		public System.Data.Linq.Binary SHA256
		{
			get{ return this._SHA256; }
			set
			{
				if ((this._SHA256 != value))
				{
					this.SendPropertyChanging();
					this._SHA256 = value;
					this.SendPropertyChanged("SHA256");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL")]
		public byte IdFournisseur
		{
			get{ return this._IdFournisseur; }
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
			get{ return this._QuandEnvoi; }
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
			get{ return this._ValiseFilename; }
			set
			{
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
			get{ return this._Filename; }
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
		/// The column is limited to 13 characters and is non-nullable, so a null or longer value is
		/// only rejected when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ean", DbType="NVarChar(13) NOT NULL", CanBeNull=false)]
		public string Ean
		{
			get{ return this._Ean; }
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="Int NOT NULL")]
		public int Size
		{
			get{ return this._Size; }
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Id", DbType="Int")]
		public System.Nullable<int> Migration_Id
		{
			get{ return this._Migration_Id; }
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
			get{ return this._Migration_Serial; }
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
			get{ return this._Migration_Table; }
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_NoNotice", DbType="Char(10)")]
		public string Migration_NoNotice
		{
			get{ return this._Migration_NoNotice; }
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbSigne", DbType="Int NOT NULL")]
		public int NbSigne
		{
			get{ return this._NbSigne; }
			set
			{
				if ((this._NbSigne != value))
				{
					this.SendPropertyChanging();
					this._NbSigne = value;
					this.SendPropertyChanged("NbSigne");
				}
			}
		}

		#endregion

		#region Clés étrangères

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_CategorieBlob", Storage="_Blob_CategorieBlob", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Blob_CategorieBlob Blob_CategorieBlob
		{
			get
			{
				return this._Blob_CategorieBlob.Entity;
			}
			set
			{
				Blob_CategorieBlob previousValue = this._Blob_CategorieBlob.Entity;
				// The second test lets even a null assignment run on a reference that was never
				// loaded, so the key is reset and the reference is recorded as assigned.
				if (((previousValue != value) 
							|| (this._Blob_CategorieBlob.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove so that, if the parent's
						// collection calls back to set this reference to null, the setter finds it
						// already null and stops instead of recursing.
						this._Blob_CategorieBlob.Entity = null;
						previousValue.Blob_Argumentaire.Remove(this);
					}
					// The new value is stored before Add for the same reason: a callback that sets
					// this reference to value finds it equal and does nothing.
					this._Blob_CategorieBlob.Entity = value;
					if ((value != null))
					{
						value.Blob_Argumentaire.Add(this);
						// Written to the field directly, because going through IdCategorie would
						// throw now that the reference has a value. Example: a category of Id 5
						// gives _IdCategorie 5, and null gives 0.
						this._IdCategorie = value.Id;
					}
					else
					{
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Blob_CategorieBlob");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Blob_Argumentaire.Remove(this);
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.Blob_Argumentaire.Add(this);
						this._IdFichier = value.Id;
					}
					else
					{
						// The file key is nullable, so detaching the file leaves IdFichier null
						// rather than 0.
						this._IdFichier = default(Nullable<int>);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Fournisseur Systeme_Fournisseur
		{
			get
			{
				return this._Systeme_Fournisseur.Entity;
			}
			set
			{
				Systeme_Fournisseur previousValue = this._Systeme_Fournisseur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Fournisseur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Fournisseur.Entity = null;
						previousValue.Blob_Argumentaire.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.Blob_Argumentaire.Add(this);
						// Same sequence as for the category: the supplier's Id is copied into the
						// byte key, and null gives 0.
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

		/// <summary>
		/// One-to-one link where the other row holds the key (IdArgumentaire), so no key field is
		/// updated here; only the other side's back-reference is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienImageArgumentaire_Argumentaire", Storage="_Blob_LienImageArgumentaire", ThisKey="Id", OtherKey="IdArgumentaire", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Blob_LienImageArgumentaire Blob_LienImageArgumentaire
		{
			get
			{
				return this._Blob_LienImageArgumentaire.Entity;
			}
			set
			{
				Blob_LienImageArgumentaire previousValue = this._Blob_LienImageArgumentaire.Entity;
				if (((previousValue != value) 
							|| (this._Blob_LienImageArgumentaire.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_LienImageArgumentaire.Entity = null;
						// Clearing the old link's back-reference after this side is already null
						// keeps the two sides from calling each other in a loop.
						previousValue.Blob_Argumentaire = null;
					}
					this._Blob_LienImageArgumentaire.Entity = value;
					if ((value != null))
					{
						value.Blob_Argumentaire = this;
					}
					this.SendPropertyChanged("Blob_LienImageArgumentaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Argumentaire_Argumentaire", Storage="_Enregistrement_Argumentaire", ThisKey="Id", OtherKey="IdArgumentaire", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_Argumentaire> Enregistrement_Argumentaire
		{
			get
			{
				return this._Enregistrement_Argumentaire;
			}
			set
			{
				// Assign replaces the set's contents, and the attach and detach callbacks run for
				// the items added or removed.
				this._Enregistrement_Argumentaire.Assign(value);
			}
		}
		
		#endregion
		
		#region PropertyChanging PropertyChanged

		#region Interface

    public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion
		/// <summary>
		/// Called before every field write so that a listener can capture the original values; it
		/// does nothing when nothing is subscribed.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new event argument is built for each call and carries the name of the property or
		/// reference that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		#region Gestionnaire d'évènements

    /// <summary>
    /// Raises PropertyChanging for this entity before the child's back-reference is set to it,
    /// since adding a child counts as a change to this side as well.
    /// </summary>
    private void attach_Enregistrement_Argumentaire(Enregistrement_Argumentaire entity)
		{
			this.SendPropertyChanging();
			entity.Blob_Argumentaire = this;
		}
		
		private void detach_Enregistrement_Argumentaire(Enregistrement_Argumentaire entity)
		{
      // Removing a child clears its back-reference; its IdArgumentaire is then left to the child's
      // own setter.
      SendPropertyChanging();
			entity.Blob_Argumentaire = null;
		}

    #endregion

    #endregion
	}
}
