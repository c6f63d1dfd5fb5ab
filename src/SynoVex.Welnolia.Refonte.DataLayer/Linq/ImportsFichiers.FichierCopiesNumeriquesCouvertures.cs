namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	/// <summary>
  /// Gestion des fichiers complémentaires ONIX reçu pour un produit.
  ///		- les copies numériques
  ///		- les couvertures de produit
  /// </summary>
  [global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierCopiesNumeriques")]
	public class ImportsFichiers_FichierCopiesNumeriques : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdFichier;
		
		private string _EAN13;
		
		private int _IdIsuDesigne;
		
		private byte _IdTypeBlob;
		
		private System.Nullable<int> _IdIsuLie;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		private EntityRef<Blob_TypeBlob> _Blob_TypeBlob;

		public ImportsFichiers_FichierCopiesNumeriques()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			this._Blob_TypeBlob = default(EntityRef<Blob_TypeBlob>);
		}

    #region Déclaration des champs de la table
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN13", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string EAN13
		{
			get
			{
				return this._EAN13;
			}
			set
			{
				if ((this._EAN13 != value))
				{
					this.SendPropertyChanging();
					this._EAN13 = value;
					this.SendPropertyChanged("EAN13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIsuDesigne", DbType="Int NOT NULL")]
		public int IdIsuDesigne
		{
			get
			{
				return this._IdIsuDesigne;
			}
			set
			{
				if ((this._IdIsuDesigne != value))
				{
					this.SendPropertyChanging();
					this._IdIsuDesigne = value;
					this.SendPropertyChanged("IdIsuDesigne");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIsuLie", DbType="Int")]
		public System.Nullable<int> IdIsuLie
		{
			get
			{
				return this._IdIsuLie;
			}
			set
			{
				if ((this._IdIsuLie != value))
				{
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdIsuLie = value;
					this.SendPropertyChanged("IdIsuLie");
				}
			}
		}
    #endregion

    #region Déclaration des Assosiations (FK)

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCopiesNumeriques_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdIsuLie", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.ImportsFichiers_FichierCopiesNumeriques.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierCopiesNumeriques.Add(this);
						this._IdIsuLie = value.Id;
					}
					else
					{
						this._IdIsuLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCopiesNumeriques_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ImportsFichiers_FichierCopiesNumeriques = null;
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierCopiesNumeriques = this;
						this._IdFichier = value.Id;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCopiesNumeriques_TypeBlob", Storage="_Blob_TypeBlob", ThisKey="IdTypeBlob", OtherKey="Id", IsForeignKey=true)]
		public Blob_TypeBlob Blob_TypeBlob
		{
			get
			{
				return this._Blob_TypeBlob.Entity;
			}
			set
			{
				Blob_TypeBlob previousValue = this._Blob_TypeBlob.Entity;
				if (((previousValue != value) 
							|| (this._Blob_TypeBlob.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_TypeBlob.Entity = null;
						previousValue.ImportsFichiers_FichierCopiesNumeriques.Remove(this);
					}
					this._Blob_TypeBlob.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierCopiesNumeriques.Add(this);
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
    #endregion

    #region Déclaration des évênements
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
		#endregion	
	}
	/// <summary>
  /// Gestion des fichiers complémentaires ONIX reçu pour un produit.
  ///		- les copies numériques
  ///		- les couvertures de produit
  /// </summary>
  [global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierCouvertures")]
	public class ImportsFichiers_FichierCouvertures : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdFichier;
		
		private string _EAN13;
		
		private System.Nullable<int> _IdIsuDesigne;
		
		private System.Nullable<int> _IdIsuLie;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;

		public ImportsFichiers_FichierCouvertures()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN13", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string EAN13
		{
			get
			{
				return this._EAN13;
			}
			set
			{
				if ((this._EAN13 != value))
				{
					this.SendPropertyChanging();
					this._EAN13 = value;
					this.SendPropertyChanged("EAN13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIsuDesigne", DbType="Int")]
		public System.Nullable<int> IdIsuDesigne
		{
			get
			{
				return this._IdIsuDesigne;
			}
			set
			{
				if ((this._IdIsuDesigne != value))
				{
					this.SendPropertyChanging();
					this._IdIsuDesigne = value;
					this.SendPropertyChanged("IdIsuDesigne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIsuLie", DbType="Int")]
		public System.Nullable<int> IdIsuLie
		{
			get
			{
				return this._IdIsuLie;
			}
			set
			{
				if ((this._IdIsuLie != value))
				{
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdIsuLie = value;
					this.SendPropertyChanged("IdIsuLie");
				}
			}
		}

    #region Déclaration des Assosiations (FK)
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCouvertures_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdIsuLie", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.ImportsFichiers_FichierCouvertures.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierCouvertures.Add(this);
						this._IdIsuLie = value.Id;
					}
					else
					{
						this._IdIsuLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierCouvertures_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ImportsFichiers_FichierCouvertures = null;
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierCouvertures = this;
						this._IdFichier = value.Id;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
    #endregion

    #region Déclaration des évênements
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
		#endregion
	}
}
#pragma warning restore 1591
