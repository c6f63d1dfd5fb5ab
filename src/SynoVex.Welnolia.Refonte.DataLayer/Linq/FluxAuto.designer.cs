#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.Fichier")]
	public class FluxAuto_Fichier : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _Id;
		
		private byte _IdFournisseur;
		
		private System.Nullable<int> _IdValise;
		
		private string _Nom;

		private int _Taille;

		private System.DateTime _QuandLivraison;

		private System.DateTime _QuandImport;

		private string _MimeType;
		
		private EntityRef<Systeme_Fournisseur> _Systeme_Fournisseur;
		
		private EntityRef<FluxAuto_Valise> _FluxAuto_Valise;
		
		private EntityRef<FluxAuto_FichierErrone> _FluxAuto_FichierErrone;
		
		private EntityRef<FluxAuto_FluxAuto> _FluxAuto_FluxAuto;

		public FluxAuto_Fichier()
		{
			this._Systeme_Fournisseur = default(EntityRef<Systeme_Fournisseur>);
			this._FluxAuto_Valise = default(EntityRef<FluxAuto_Valise>);
			this._FluxAuto_FichierErrone = default(EntityRef<FluxAuto_FichierErrone>);
			this._FluxAuto_FluxAuto = default(EntityRef<FluxAuto_FluxAuto>);
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdValise", DbType="Int")]
		public System.Nullable<int> IdValise
		{
			get
			{
				return this._IdValise;
			}
			set
			{
				if ((this._IdValise != value))
				{
					if (this._FluxAuto_Valise.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdValise = value;
					this.SendPropertyChanged("IdValise");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Fournisseur", Storage="_Systeme_Fournisseur", ThisKey="IdFournisseur", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.FluxAuto_Fichier.Remove(this);
					}
					this._Systeme_Fournisseur.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_Fichier.Add(this);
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fichier_Valise", Storage="_FluxAuto_Valise", ThisKey="IdValise", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_Valise FluxAuto_Valise
		{
			get
			{
				return this._FluxAuto_Valise.Entity;
			}
			set
			{
				FluxAuto_Valise previousValue = this._FluxAuto_Valise.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_Valise.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_Valise.Entity = null;
						previousValue.FluxAuto_Fichier.Remove(this);
					}
					this._FluxAuto_Valise.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_Fichier.Add(this);
						this._IdValise = value.Id;
					}
					else
					{
						this._IdValise = default(Nullable<int>);
					}
					this.SendPropertyChanged("FluxAuto_Valise");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierErrone_Fichier", Storage="_FluxAuto_FichierErrone", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public FluxAuto_FichierErrone FluxAuto_FichierErrone
		{
			get
			{
				return this._FluxAuto_FichierErrone.Entity;
			}
			set
			{
				FluxAuto_FichierErrone previousValue = this._FluxAuto_FichierErrone.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FichierErrone.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FichierErrone.Entity = null;
						previousValue.FluxAuto_Fichier = null;
					}
					this._FluxAuto_FichierErrone.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_Fichier = this;
					}
					this.SendPropertyChanged("FluxAuto_FichierErrone");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAuto_Fichier", Storage="_FluxAuto_FluxAuto", ThisKey="Id", OtherKey="IdFichier", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public FluxAuto_FluxAuto FluxAuto_FluxAuto
		{
			get
			{
				return this._FluxAuto_FluxAuto.Entity;
			}
			set
			{
				FluxAuto_FluxAuto previousValue = this._FluxAuto_FluxAuto.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_FluxAuto.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_FluxAuto.Entity = null;
						previousValue.FluxAuto_Fichier = null;
					}
					this._FluxAuto_FluxAuto.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_Fichier = this;
					}
					this.SendPropertyChanged("FluxAuto_FluxAuto");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.FichierErrone")]
	public class FluxAuto_FichierErrone : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _IdFichier;
		
		private string _Erreur;
		
		private EntityRef<FluxAuto_Fichier> _FluxAuto_Fichier;

		public FluxAuto_FichierErrone()
		{
			this._FluxAuto_Fichier = default(EntityRef<FluxAuto_Fichier>);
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
					if (this._FluxAuto_Fichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Erreur", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Erreur
		{
			get
			{
				return this._Erreur;
			}
			set
			{
				if ((this._Erreur != value))
				{
					this.SendPropertyChanging();
					this._Erreur = value;
					this.SendPropertyChanged("Erreur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierErrone_Fichier", Storage="_FluxAuto_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_Fichier FluxAuto_Fichier
		{
			get
			{
				return this._FluxAuto_Fichier.Entity;
			}
			set
			{
				FluxAuto_Fichier previousValue = this._FluxAuto_Fichier.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_Fichier.Entity = null;
						previousValue.FluxAuto_FichierErrone = null;
					}
					this._FluxAuto_Fichier.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FichierErrone = this;
						this._IdFichier = value.Id;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("FluxAuto_Fichier");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="FluxAuto.FluxAuto")]
	public class FluxAuto_FluxAuto : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private int _IdFichier;
		
		private int _NbProduct;
		
		private System.Nullable<System.DateTime> _SentDateTime;
		
		private System.Nullable<System.DateTime> _QuandFinImport;
		
		private System.Nullable<int> _IdLot;
		
		private int _NbProductPapier;
		
		private int _NbProductHorsFiltre;
		
		private int _NbProductInconnu;
		private int _NbProductErreur;

		private EntityRef<FluxAuto_Fichier> _FluxAuto_Fichier;
		private EntityRef<Lot_Lot> _Lot_Lot;

		private EntitySet<FluxAuto_FluxAutoAttenteMouvement> _FluxAuto_FluxAutoAttenteMouvement;
		private EntitySet<FluxAuto_FluxAutoMouvement> _FluxAuto_FluxAutoMouvement;
		private EntitySet<FluxAuto_FluxAutoPapierMouvement> _FluxAuto_FluxAutoPapierMouvement;
		private EntitySet<FluxAuto_FluxAutoSocieteMouvement> _FluxAuto_FluxAutoSocieteMouvement;

		public FluxAuto_FluxAuto()
		{
			this._FluxAuto_Fichier = default(EntityRef<FluxAuto_Fichier>);
			this._Lot_Lot = default(EntityRef<Lot_Lot>);
			this._FluxAuto_FluxAutoAttenteMouvement = new EntitySet<FluxAuto_FluxAutoAttenteMouvement>(new Action<FluxAuto_FluxAutoAttenteMouvement>(this.attach_FluxAuto_FluxAutoAttenteMouvement), new Action<FluxAuto_FluxAutoAttenteMouvement>(this.detach_FluxAuto_FluxAutoAttenteMouvement));
			this._FluxAuto_FluxAutoMouvement = new EntitySet<FluxAuto_FluxAutoMouvement>(new Action<FluxAuto_FluxAutoMouvement>(this.attach_FluxAuto_FluxAutoMouvement), new Action<FluxAuto_FluxAutoMouvement>(this.detach_FluxAuto_FluxAutoMouvement));
			this._FluxAuto_FluxAutoPapierMouvement = new EntitySet<FluxAuto_FluxAutoPapierMouvement>(new Action<FluxAuto_FluxAutoPapierMouvement>(this.attach_FluxAuto_FluxAutoPapierMouvement), new Action<FluxAuto_FluxAutoPapierMouvement>(this.detach_FluxAuto_FluxAutoPapierMouvement));
			this._FluxAuto_FluxAutoSocieteMouvement = new EntitySet<FluxAuto_FluxAutoSocieteMouvement>(new Action<FluxAuto_FluxAutoSocieteMouvement>(this.attach_FluxAuto_FluxAutoSocieteMouvement), new Action<FluxAuto_FluxAutoSocieteMouvement>(this.detach_FluxAuto_FluxAutoSocieteMouvement));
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
					if (this._FluxAuto_Fichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> SentDateTime
		{
			get
			{
				return this._SentDateTime;
			}
			set
			{
				if ((this._SentDateTime != value))
				{
					this.SendPropertyChanging();
					this._SentDateTime = value;
					this.SendPropertyChanged("SentDateTime");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLot", DbType="Int")]
		public System.Nullable<int> IdLot
		{
			get
			{
				return this._IdLot;
			}
			set
			{
				if ((this._IdLot != value))
				{
					if (this._Lot_Lot.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLot = value;
					this.SendPropertyChanged("IdLot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbProductPapier", DbType="Int NOT NULL")]
		public int NbProductPapier
		{
			get
			{
				return this._NbProductPapier;
			}
			set
			{
				if ((this._NbProductPapier != value))
				{
					this.SendPropertyChanging();
					this._NbProductPapier = value;
					this.SendPropertyChanged("NbProductPapier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbProductHorsFiltre", DbType="Int NOT NULL")]
		public int NbProductHorsFiltre
		{
			get
			{
				return this._NbProductHorsFiltre;
			}
			set
			{
				if ((this._NbProductHorsFiltre != value))
				{
					this.SendPropertyChanging();
					this._NbProductHorsFiltre = value;
					this.SendPropertyChanged("NbProductHorsFiltre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbProductInconnu", DbType="Int NOT NULL")]
		public int NbProductInconnu
		{
			get
			{
				return this._NbProductInconnu;
			}
			set
			{
				if ((this._NbProductInconnu != value))
				{
					this.SendPropertyChanging();
					this._NbProductInconnu = value;
					this.SendPropertyChanged("NbProductInconnu");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbProductErreur", DbType="Int NOT NULL")]
		public int NbProductErreur
		{
			get
			{
				return this._NbProductErreur;
			}
			set
			{
				if ((this._NbProductErreur != value))
				{
					this.SendPropertyChanging();
					this._NbProductErreur = value;
					this.SendPropertyChanged("NbProductErreur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAuto_Fichier", Storage="_FluxAuto_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public FluxAuto_Fichier FluxAuto_Fichier
		{
			get
			{
				return this._FluxAuto_Fichier.Entity;
			}
			set
			{
				FluxAuto_Fichier previousValue = this._FluxAuto_Fichier.Entity;
				if (((previousValue != value) 
							|| (this._FluxAuto_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FluxAuto_Fichier.Entity = null;
						previousValue.FluxAuto_FluxAuto = null;
					}
					this._FluxAuto_Fichier.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAuto = this;
						this._IdFichier = value.Id;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("FluxAuto_Fichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAuto_Lot", Storage="_Lot_Lot", ThisKey="IdLot", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.FluxAuto_FluxAuto.Remove(this);
					}
					this._Lot_Lot.Entity = value;
					if ((value != null))
					{
						value.FluxAuto_FluxAuto.Add(this);
						this._IdLot = value.Id;
					}
					else
					{
						this._IdLot = default(Nullable<int>);
					}
					this.SendPropertyChanged("Lot_Lot");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoAttenteMouvement_FluxAuto", Storage="_FluxAuto_FluxAutoAttenteMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoAttenteMouvement> FluxAuto_FluxAutoAttenteMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoAttenteMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoAttenteMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoMouvement_FluxAuto", Storage="_FluxAuto_FluxAutoMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoMouvement> FluxAuto_FluxAutoMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoPapierMouvement_FluxAuto", Storage="_FluxAuto_FluxAutoPapierMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoPapierMouvement> FluxAuto_FluxAutoPapierMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoPapierMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoPapierMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvement_FluxAuto", Storage="_FluxAuto_FluxAutoSocieteMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoSocieteMouvement> FluxAuto_FluxAutoSocieteMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoSocieteMouvement;
			}
			set
			{
				this._FluxAuto_FluxAutoSocieteMouvement.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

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



		private void attach_FluxAuto_FluxAutoAttenteMouvement(FluxAuto_FluxAutoAttenteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = this;
		}

		private void detach_FluxAuto_FluxAutoAttenteMouvement(FluxAuto_FluxAutoAttenteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = null;
		}

		private void attach_FluxAuto_FluxAutoMouvement(FluxAuto_FluxAutoMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = this;
		}

		private void detach_FluxAuto_FluxAutoMouvement(FluxAuto_FluxAutoMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = null;
		}

		private void attach_FluxAuto_FluxAutoPapierMouvement(FluxAuto_FluxAutoPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = this;
		}

		private void detach_FluxAuto_FluxAutoPapierMouvement(FluxAuto_FluxAutoPapierMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = null;
		}

		private void attach_FluxAuto_FluxAutoSocieteMouvement(FluxAuto_FluxAutoSocieteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = this;
		}

		private void detach_FluxAuto_FluxAutoSocieteMouvement(FluxAuto_FluxAutoSocieteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.FluxAuto_FluxAuto = null;
		}
	}
}
#pragma warning restore 1591
