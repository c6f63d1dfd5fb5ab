namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.Valise")]
	public class ImportsFichiers_Valise : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _IdFournisseur;
		
		private System.Nullable<int> _IdValiseParent;
		
		private string _Nom;
		
		private int _Taille;
		
		private System.DateTime _QuandLivraison;
		
		private System.DateTime _QuandImport;
		
		private string _MimeType;
		
		private EntitySet<ImportsFichiers_ControleActionValise> _ImportsFichiers_ControleActionValise;
		
		private EntitySet<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<ImportsFichiers_Valise> _IdValiseParentImportsFichiers_Valise;
		
		private EntitySet<ImportsFichiers_Valise> _Valise_Valise;
		
		private EntityRef<ImportsFichiers_ValiseCopiesNumeriques> _ImportsFichiers_ValiseCopiesNumeriques;
		
		private EntityRef<ImportsFichiers_ValiseCouvertures> _ImportsFichiers_ValiseCouvertures;
		
		private EntityRef<ImportsFichiers_ValiseErronee> _ImportsFichiers_ValiseErronee;
		
		private EntityRef<ImportsFichiers_ValiseTextes> _ImportsFichiers_ValiseTextes;
		
    #region Constructeur
		
		/// <summary>
		/// Constructeur
		/// </summary>
		public ImportsFichiers_Valise()
		{
			this._ImportsFichiers_ControleActionValise = new EntitySet<ImportsFichiers_ControleActionValise>(new Action<ImportsFichiers_ControleActionValise>(this.attach_ImportsFichiers_ControleActionValise), new Action<ImportsFichiers_ControleActionValise>(this.detach_ImportsFichiers_ControleActionValise));
			this._ImportsFichiers_Fichier = new EntitySet<ImportsFichiers_Fichier>(new Action<ImportsFichiers_Fichier>(this.attach_ImportsFichiers_Fichier), new Action<ImportsFichiers_Fichier>(this.detach_ImportsFichiers_Fichier));
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._IdValiseParentImportsFichiers_Valise = default(EntityRef<ImportsFichiers_Valise>);
			this._Valise_Valise = new EntitySet<ImportsFichiers_Valise>(new Action<ImportsFichiers_Valise>(this.attach_Valise_Valise), new Action<ImportsFichiers_Valise>(this.detach_Valise_Valise));
			this._ImportsFichiers_ValiseCopiesNumeriques = default(EntityRef<ImportsFichiers_ValiseCopiesNumeriques>);
			this._ImportsFichiers_ValiseCouvertures = default(EntityRef<ImportsFichiers_ValiseCouvertures>);
			this._ImportsFichiers_ValiseErronee = default(EntityRef<ImportsFichiers_ValiseErronee>);
			this._ImportsFichiers_ValiseTextes = default(EntityRef<ImportsFichiers_ValiseTextes>);
		}

    #endregion
		
		#region Propriété Id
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
		#endregion
		
		#region Propriété IdFournisseur

		/// <summary>
		/// Propriété IdFournisseur
		/// </summary>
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
		#endregion
		
		#region Propriété Nom
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}
		#endregion
		
		#region Propriété IdValiseParent

		/// <summary>
		/// Propriété IdValiseParent
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdValiseParent", DbType="Int")]
		public System.Nullable<int> IdValiseParent
		{
			get
			{
				return this._IdValiseParent;
			}
			set
			{
				if ((this._IdValiseParent != value))
				{
					if (_IdValiseParentImportsFichiers_Valise.HasLoadedOrAssignedValue)
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();

					this.SendPropertyChanging();
					this._IdValiseParent = value;
					this.SendPropertyChanged("IdValiseParent");
				}
			}
		}
		#endregion
		
		#region Propriété Taille
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taille", DbType="Int NOT NULL")]
		public int Taille
		{
			get
			{
				return this._Taille;
			}
			set
			{
				if ((this._Taille != value))
				{
					this.SendPropertyChanging();
					this._Taille = value;
					this.SendPropertyChanged("Taille");
				}
			}
		}
		#endregion
		
		#region Propriété QuandLivraison
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandLivraison", DbType="DateTime NOT NULL")]
		public System.DateTime QuandLivraison
		{
			get
			{
				return this._QuandLivraison;
			}
			set
			{
				if ((this._QuandLivraison != value))
				{
					this.SendPropertyChanging();
					this._QuandLivraison = value;
					this.SendPropertyChanged("QuandLivraison");
				}
			}
		}
		#endregion
		
		#region Propriété QuandImport
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandImport", DbType="DateTime NOT NULL")]
		public System.DateTime QuandImport
		{
			get
			{
				return this._QuandImport;
			}
			set
			{
				if ((this._QuandImport != value))
				{
					this.SendPropertyChanging();
					this._QuandImport = value;
					this.SendPropertyChanged("QuandImport");
				}
			}
		}
		#endregion
		
		#region Propriété MimeType
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MimeType", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string MimeType
		{
			get
			{
				return this._MimeType;
			}
			set
			{
				if ((this._MimeType != value))
				{
					this.SendPropertyChanging();
					this._MimeType = value;
					this.SendPropertyChanged("MimeType");
				}
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_ControleActionValise

		/// <summary>
		/// Propriété ImportsFichiers_ControleActionValise
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Valise", Storage="_ImportsFichiers_ControleActionValise", ThisKey="Id", OtherKey="IdValise", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_ControleActionValise> ImportsFichiers_ControleActionValise
		{
			get
			{
				return this._ImportsFichiers_ControleActionValise;
			}
			set
			{
				this._ImportsFichiers_ControleActionValise.Assign(value);
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_Fichier

		/// <summary>
		/// Propriété ImportsFichiers_Fichier
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Valise", Storage="_ImportsFichiers_Fichier", ThisKey="Id", OtherKey="IdValise", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_Fichier> ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier;
			}
			set
			{
				this._ImportsFichiers_Fichier.Assign(value);
			}
		}
		#endregion
		
		#region Propriété Systeme_Fournisseur

		/// <summary>
		/// Propriété Systeme_Fournisseur
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ImportsFichiers_Valise.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Valise.Add(this);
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
		#endregion
		
		#region Propriété IdValiseParentImportsFichiers_Valise

		/// <summary>
		/// Propriété IdValiseParentImportsFichiers_Valise
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Valise", Storage="_IdValiseParentImportsFichiers_Valise", ThisKey="IdValiseParent", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Valise IdValiseParentImportsFichiers_Valise
		{
			get
			{
				return this._IdValiseParentImportsFichiers_Valise.Entity;
			}
			set
			{
				ImportsFichiers_Valise previousValue = this._IdValiseParentImportsFichiers_Valise.Entity;
				if (((previousValue != value) 
							|| (this._IdValiseParentImportsFichiers_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdValiseParentImportsFichiers_Valise.Entity = null;
						previousValue.Valise_Valise.Remove(this);
					}
					this._IdValiseParentImportsFichiers_Valise.Entity = value;
					if ((value != null))
					{
						value.Valise_Valise.Add(this);
						this._IdValiseParent = value.Id;
					}
					else
					{
						this._IdValiseParent = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdValiseParentImportsFichiers_Valise");
				}
			}
		}
		#endregion
		
		#region Propriété Valise_Valise

		/// <summary>
		/// Propriété Valise_Valise
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Valise_Valise", Storage="_Valise_Valise", ThisKey="Id", OtherKey="IdValiseParent", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_Valise> Valise_Valise
		{
			get
			{
				return this._Valise_Valise;
			}
			set
			{
				this._Valise_Valise.Assign(value);
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_ValiseCopiesNumeriques

		/// <summary>
		/// Propriété ImportsFichiers_ValiseCopiesNumeriques
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCopiesNumeriques_Valise", Storage="_ImportsFichiers_ValiseCopiesNumeriques", ThisKey="Id", OtherKey="IdValise", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_ValiseCopiesNumeriques ImportsFichiers_ValiseCopiesNumeriques
		{
			get
			{
				return this._ImportsFichiers_ValiseCopiesNumeriques.Entity;
			}
			set
			{
				ImportsFichiers_ValiseCopiesNumeriques previousValue = this._ImportsFichiers_ValiseCopiesNumeriques.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_ValiseCopiesNumeriques.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_ValiseCopiesNumeriques.Entity = null;
						previousValue.ImportsFichiers_Valise = null;
					}
					this._ImportsFichiers_ValiseCopiesNumeriques.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Valise = this;
					}
					this.SendPropertyChanged("ImportsFichiers_ValiseCopiesNumeriques");
				}
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_ValiseCouvertures

		/// <summary>
		/// Propriété ImportsFichiers_ValiseCouvertures
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCouvertures_Valise", Storage="_ImportsFichiers_ValiseCouvertures", ThisKey="Id", OtherKey="IdValise", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_ValiseCouvertures ImportsFichiers_ValiseCouvertures
		{
			get
			{
				return this._ImportsFichiers_ValiseCouvertures.Entity;
			}
			set
			{
				ImportsFichiers_ValiseCouvertures previousValue = this._ImportsFichiers_ValiseCouvertures.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_ValiseCouvertures.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_ValiseCouvertures.Entity = null;
						previousValue.ImportsFichiers_Valise = null;
					}
					this._ImportsFichiers_ValiseCouvertures.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Valise = this;
					}
					this.SendPropertyChanged("ImportsFichiers_ValiseCouvertures");
				}
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_ValiseErronee

		/// <summary>
		/// Propriété ImportsFichiers_ValiseErronee
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseErronee_Valise", Storage="_ImportsFichiers_ValiseErronee", ThisKey="Id", OtherKey="IdValise", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_ValiseErronee ImportsFichiers_ValiseErronee
		{
			get
			{
				return this._ImportsFichiers_ValiseErronee.Entity;
			}
			set
			{
				ImportsFichiers_ValiseErronee previousValue = this._ImportsFichiers_ValiseErronee.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_ValiseErronee.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_ValiseErronee.Entity = null;
						previousValue.ImportsFichiers_Valise = null;
					}
					this._ImportsFichiers_ValiseErronee.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Valise = this;
					}
					this.SendPropertyChanged("ImportsFichiers_ValiseErronee");
				}
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_ValiseTextes

		/// <summary>
		/// Propriété ImportsFichiers_ValiseTextes
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseTextes_Valise", Storage="_ImportsFichiers_ValiseTextes", ThisKey="Id", OtherKey="IdValise", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_ValiseTextes ImportsFichiers_ValiseTextes
		{
			get
			{
				return this._ImportsFichiers_ValiseTextes.Entity;
			}
			set
			{
				ImportsFichiers_ValiseTextes previousValue = this._ImportsFichiers_ValiseTextes.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_ValiseTextes.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_ValiseTextes.Entity = null;
						previousValue.ImportsFichiers_Valise = null;
					}
					this._ImportsFichiers_ValiseTextes.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_Valise = this;
					}
					this.SendPropertyChanged("ImportsFichiers_ValiseTextes");
				}
			}
		}
		#endregion
		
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
		
		private void attach_ImportsFichiers_ControleActionValise(ImportsFichiers_ControleActionValise entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Valise = this;
		}
		
		private void detach_ImportsFichiers_ControleActionValise(ImportsFichiers_ControleActionValise entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Valise = null;
		}
		
		private void attach_ImportsFichiers_Fichier(ImportsFichiers_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Valise = this;
		}
		
		private void detach_ImportsFichiers_Fichier(ImportsFichiers_Fichier entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_Valise = null;
		}
		
		
		private void attach_Valise_Valise(ImportsFichiers_Valise entity)
		{
			this.SendPropertyChanging();
			entity.IdValiseParentImportsFichiers_Valise = this;
		}
		
		private void detach_Valise_Valise(ImportsFichiers_Valise entity)
		{
			this.SendPropertyChanging();
			entity.IdValiseParentImportsFichiers_Valise = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.ValiseCopiesNumeriques")]
	public class ImportsFichiers_ValiseCopiesNumeriques : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdValise;
		
		private System.DateTime _DateProduction;
		
		private int _IdLotDesigne;
		
		private byte _IdLivraison;
		
		private System.Nullable<int> _IdLotLie;
		
		private EntityRef<Lot_Lot> _Lot_Lot;
		
		private EntityRef<ImportsFichiers_Valise> _ImportsFichiers_Valise;
		
    #region Constructeur
		
		public ImportsFichiers_ValiseCopiesNumeriques()
		{
			this._Lot_Lot = default(EntityRef<Lot_Lot>);
			this._ImportsFichiers_Valise = default(EntityRef<ImportsFichiers_Valise>);
		}

    #endregion
		#region Propriété IdValise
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
					if (_ImportsFichiers_Valise.HasLoadedOrAssignedValue)
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();

					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
				}
			}
		}
		#endregion
		
		#region Propriété DateProduction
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
		#endregion
		
		#region Propriété IdLotDesigne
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
		#endregion
		
		#region Propriété IdLivraison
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
		#endregion
		
		#region Propriété IdLotLie

		/// <summary>
		/// Propriété IdLotLie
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
				if ((this._IdLotLie != value))
				{
					if (_Lot_Lot.HasLoadedOrAssignedValue)
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();

					this.SendPropertyChanging();
					this._IdLotLie = value;
					this.SendPropertyChanged("IdLotLie");
				}
			}
		}
		#endregion
		
		#region Propriété Lot_Lot

		/// <summary>
		/// Propriété Lot_Lot
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCopiesNumeriques_Lot", Storage="_Lot_Lot", ThisKey="IdLotLie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ImportsFichiers_ValiseCopiesNumeriques.Remove(this);
					}
					this._Lot_Lot.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ValiseCopiesNumeriques.Add(this);
						this._IdLotLie = value.Id;
					}
					else
					{
						this._IdLotLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Lot");
				}
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_Valise

		/// <summary>
		/// Propriété ImportsFichiers_Valise
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCopiesNumeriques_Valise", Storage="_ImportsFichiers_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ImportsFichiers_ValiseCopiesNumeriques = null;
					}
					this._ImportsFichiers_Valise.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ValiseCopiesNumeriques = this;
						this._IdValise = value.Id;
					}
					else
					{
						this._IdValise = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Valise");
				}
			}
		}
		#endregion
		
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
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.ValiseCouvertures")]
	public class ImportsFichiers_ValiseCouvertures : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdValise;
		
		private System.DateTime _DateProduction;
		
		private System.Nullable<int> _IdLotDesigne;
		
		private System.Nullable<byte> _IdCreneau;
		
		private System.Nullable<int> _IdLotLie;
		
		private EntityRef<Lot_Lot> _Lot_Lot;
		
		private EntityRef<ImportsFichiers_Valise> _ImportsFichiers_Valise;
		
    #region Constructeur
		
		public ImportsFichiers_ValiseCouvertures()
		{
			this._Lot_Lot = default(EntityRef<Lot_Lot>);
			this._ImportsFichiers_Valise = default(EntityRef<ImportsFichiers_Valise>);
		}

    #endregion

		#region Propriété IdValise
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
					if (_ImportsFichiers_Valise.HasLoadedOrAssignedValue)
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();

					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
				}
			}
		}
		#endregion
		
		#region Propriété DateProduction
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
		#endregion
		
		#region Propriété IdLotDesigne
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLotDesigne", DbType="Int")]
		public System.Nullable<int> IdLotDesigne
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
		#endregion
		
		#region Propriété IdCreneau
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCreneau", DbType="TinyInt")]
		public System.Nullable<byte> IdCreneau
		{
			get
			{
				return this._IdCreneau;
			}
			set
			{
				if ((_IdCreneau != value))
				{
					this.SendPropertyChanging();
					this._IdCreneau = value;
					this.SendPropertyChanged("IdCreneau");
				}
			}
		}
		#endregion
		
		#region Propriété IdLotLie

		/// <summary>
		/// Propriété IdLotLie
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
				if ((this._IdLotLie != value))
				{
					if (_Lot_Lot.HasLoadedOrAssignedValue)
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();

					this.SendPropertyChanging();
					this._IdLotLie = value;
					this.SendPropertyChanged("IdLotLie");
				}
			}
		}
		#endregion
		
		#region Propriété Lot_Lot

		/// <summary>
		/// Propriété Lot_Lot
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCouvertures_Lot", Storage="_Lot_Lot", ThisKey="IdLotLie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ImportsFichiers_ValiseCouvertures.Remove(this);
					}
					this._Lot_Lot.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ValiseCouvertures.Add(this);
						this._IdLotLie = value.Id;
					}
					else
					{
						this._IdLotLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Lot");
				}
			}
		}
		#endregion
		
		#region Propriété ImportsFichiers_Valise

		/// <summary>
		/// Propriété ImportsFichiers_Valise
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ValiseCouvertures_Valise", Storage="_ImportsFichiers_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ImportsFichiers_ValiseCouvertures = null;
					}
					this._ImportsFichiers_Valise.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_ValiseCouvertures = this;
						this._IdValise = value.Id;
					}
					else
					{
						this._IdValise = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Valise");
				}
			}
		}
		#endregion
		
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
	}
}
#pragma warning restore 1591
