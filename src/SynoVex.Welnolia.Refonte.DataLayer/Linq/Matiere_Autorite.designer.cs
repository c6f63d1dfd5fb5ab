namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.Autorite")]
	public class Matiere_Autorite: EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private byte _IdCategorie;

		private global::System.Data.Linq.Binary _Version;

		private System.Nullable<int> _Migration_IdPersonne;

		private System.Nullable<int> _Migration_IdCollectivite;

		private System.Nullable<int> _Migration_IdNomCommun;

		private System.Nullable<int> _Migration_IdGeographique;

		private System.Nullable<int> _Migration_IdChronologique;

		private System.Nullable<int> _Migration_IdOeuvre;

		private System.Nullable<int> _Migration_IdSerie;

		private System.Nullable<bool> _Migration_ViaVedette;

		private string _Commentaire;

		private System.Nullable<byte> _IdTypeEmploi;

		private System.Nullable<byte> _IdTypeSubGeo;

		private System.Nullable<bool> _RenvoiOrientation;

		private System.Nullable<bool> _RenvoiEquivalence;

		private string _NoteApplication;

		private System.Nullable<byte> _HasGenreForme;

		private EntitySet<Enregistrement_LiaisonMatiere> _Enregistrement_LiaisonMatiere;

		private EntitySet<Enregistrement_LiaisonMatiere> _LiaisonMatiere_Matiere2;

		private EntitySet<Enregistrement_LiaisonMatiere> _LiaisonMatiere_Matiere3;

		private EntitySet<Enregistrement_LiaisonMatiere> _LiaisonMatiere_Matiere4;

		private EntitySet<Enregistrement_LiaisonMatiere> _LiaisonMatiere_Matiere5;

		private EntitySet<Enregistrement_LiaisonMatiere> _LiaisonMatiere_Matiere6;

		private EntityRef<Matiere_TypeEmploi> _Matiere_TypeEmploi;

		private EntityRef<Matiere_TypeSubGeo> _Matiere_TypeSubGeo;

		private EntityRef<Matiere_AutoriteChronologique> _Matiere_AutoriteChronologique;

		private EntityRef<Matiere_AutoriteCollectivite> _Matiere_AutoriteCollectivite;

		private EntityRef<Matiere_AutoriteGenreForme> _Matiere_AutoriteGenreForme;

		private EntityRef<Matiere_AutoriteGeographique> _Matiere_AutoriteGeographique;

		private EntitySet<Matiere_AutoriteGestion> _Matiere_AutoriteGestion;

		private EntitySet<Matiere_AutoriteGestionLock> _Matiere_AutoriteGestionLock;

		private EntityRef<Matiere_AutoriteNomCommun> _Matiere_AutoriteNomCommun;

		private EntityRef<Matiere_AutoriteOeuvre> _Matiere_AutoriteOeuvre;

		private EntityRef<Matiere_AutoritePersonne> _Matiere_AutoritePersonne;

		private EntityRef<Matiere_AutoriteSerie> _Matiere_AutoriteSerie;

		private EntitySet<Matiere_ControleAction> _Matiere_ControleAction;

		private EntityRef<Matiere_Categorie> _Matiere_Categorie;

		private EntitySet<Oeuvre_LiaisonMatiere> _Oeuvre_LiaisonMatiere;

		private EntitySet<Oeuvre_LiaisonMatiere> _LiaisonMatiere_Matiere21;

		private EntitySet<Oeuvre_LiaisonMatiere> _LiaisonMatiere_Matiere31;

		private EntitySet<Oeuvre_LiaisonMatiere> _LiaisonMatiere_Matiere41;

		private EntitySet<Oeuvre_LiaisonMatiere> _LiaisonMatiere_Matiere51;

		private EntitySet<Oeuvre_LiaisonMatiere> _LiaisonMatiere_Matiere61;

		public Matiere_Autorite()
		{
			this._Enregistrement_LiaisonMatiere = new EntitySet<Enregistrement_LiaisonMatiere>(new Action<Enregistrement_LiaisonMatiere>(this.attach_Enregistrement_LiaisonMatiere), new Action<Enregistrement_LiaisonMatiere>(this.detach_Enregistrement_LiaisonMatiere));
			this._LiaisonMatiere_Matiere2 = new EntitySet<Enregistrement_LiaisonMatiere>(new Action<Enregistrement_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere2), new Action<Enregistrement_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere2));
			this._LiaisonMatiere_Matiere3 = new EntitySet<Enregistrement_LiaisonMatiere>(new Action<Enregistrement_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere3), new Action<Enregistrement_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere3));
			this._LiaisonMatiere_Matiere4 = new EntitySet<Enregistrement_LiaisonMatiere>(new Action<Enregistrement_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere4), new Action<Enregistrement_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere4));
			this._LiaisonMatiere_Matiere5 = new EntitySet<Enregistrement_LiaisonMatiere>(new Action<Enregistrement_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere5), new Action<Enregistrement_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere5));
			this._LiaisonMatiere_Matiere6 = new EntitySet<Enregistrement_LiaisonMatiere>(new Action<Enregistrement_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere6), new Action<Enregistrement_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere6));
			this._Matiere_TypeEmploi = default(EntityRef<Matiere_TypeEmploi>);
			this._Matiere_TypeSubGeo = default(EntityRef<Matiere_TypeSubGeo>);
			this._Matiere_AutoriteChronologique = default(EntityRef<Matiere_AutoriteChronologique>);
			this._Matiere_AutoriteCollectivite = default(EntityRef<Matiere_AutoriteCollectivite>);
			this._Matiere_AutoriteGenreForme = default(EntityRef<Matiere_AutoriteGenreForme>);
			this._Matiere_AutoriteGeographique = default(EntityRef<Matiere_AutoriteGeographique>);
			this._Matiere_AutoriteGestion = new EntitySet<Matiere_AutoriteGestion>(new Action<Matiere_AutoriteGestion>(this.attach_Matiere_AutoriteGestion), new Action<Matiere_AutoriteGestion>(this.detach_Matiere_AutoriteGestion));
			this._Matiere_AutoriteGestionLock = new EntitySet<Matiere_AutoriteGestionLock>(new Action<Matiere_AutoriteGestionLock>(this.attach_Matiere_AutoriteGestionLock), new Action<Matiere_AutoriteGestionLock>(this.detach_Matiere_AutoriteGestionLock));
			this._Matiere_AutoriteNomCommun = default(EntityRef<Matiere_AutoriteNomCommun>);
			this._Matiere_AutoriteOeuvre = default(EntityRef<Matiere_AutoriteOeuvre>);
			this._Matiere_AutoritePersonne = default(EntityRef<Matiere_AutoritePersonne>);
			this._Matiere_AutoriteSerie = default(EntityRef<Matiere_AutoriteSerie>);
			this._Matiere_ControleAction = new EntitySet<Matiere_ControleAction>(new Action<Matiere_ControleAction>(this.attach_Matiere_ControleAction), new Action<Matiere_ControleAction>(this.detach_Matiere_ControleAction));
			this._Matiere_Categorie = default(EntityRef<Matiere_Categorie>);
			this._Oeuvre_LiaisonMatiere = new EntitySet<Oeuvre_LiaisonMatiere>(new Action<Oeuvre_LiaisonMatiere>(this.attach_Oeuvre_LiaisonMatiere), new Action<Oeuvre_LiaisonMatiere>(this.detach_Oeuvre_LiaisonMatiere));
			this._LiaisonMatiere_Matiere21 = new EntitySet<Oeuvre_LiaisonMatiere>(new Action<Oeuvre_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere21), new Action<Oeuvre_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere21));
			this._LiaisonMatiere_Matiere31 = new EntitySet<Oeuvre_LiaisonMatiere>(new Action<Oeuvre_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere31), new Action<Oeuvre_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere31));
			this._LiaisonMatiere_Matiere41 = new EntitySet<Oeuvre_LiaisonMatiere>(new Action<Oeuvre_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere41), new Action<Oeuvre_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere41));
			this._LiaisonMatiere_Matiere51 = new EntitySet<Oeuvre_LiaisonMatiere>(new Action<Oeuvre_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere51), new Action<Oeuvre_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere51));
			this._LiaisonMatiere_Matiere61 = new EntitySet<Oeuvre_LiaisonMatiere>(new Action<Oeuvre_LiaisonMatiere>(this.attach_LiaisonMatiere_Matiere61), new Action<Oeuvre_LiaisonMatiere>(this.detach_LiaisonMatiere_Matiere61));
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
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
					if (this._Matiere_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Version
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdPersonne", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdPersonne
		{
			get
			{
				return this._Migration_IdPersonne;
			}
			set
			{
				if ((this._Migration_IdPersonne != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdPersonne = value;
					this.SendPropertyChanged("Migration_IdPersonne");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdCollectivite", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdCollectivite
		{
			get
			{
				return this._Migration_IdCollectivite;
			}
			set
			{
				if ((this._Migration_IdCollectivite != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdCollectivite = value;
					this.SendPropertyChanged("Migration_IdCollectivite");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdNomCommun", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdNomCommun
		{
			get
			{
				return this._Migration_IdNomCommun;
			}
			set
			{
				if ((this._Migration_IdNomCommun != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdNomCommun = value;
					this.SendPropertyChanged("Migration_IdNomCommun");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdGeographique", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdGeographique
		{
			get
			{
				return this._Migration_IdGeographique;
			}
			set
			{
				if ((this._Migration_IdGeographique != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdGeographique = value;
					this.SendPropertyChanged("Migration_IdGeographique");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdChronologique", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdChronologique
		{
			get
			{
				return this._Migration_IdChronologique;
			}
			set
			{
				if ((this._Migration_IdChronologique != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdChronologique = value;
					this.SendPropertyChanged("Migration_IdChronologique");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdOeuvre", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdOeuvre
		{
			get
			{
				return this._Migration_IdOeuvre;
			}
			set
			{
				if ((this._Migration_IdOeuvre != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdOeuvre = value;
					this.SendPropertyChanged("Migration_IdOeuvre");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_IdSerie", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> Migration_IdSerie
		{
			get
			{
				return this._Migration_IdSerie;
			}
			set
			{
				if ((this._Migration_IdSerie != value))
				{
					this.SendPropertyChanging();
					this._Migration_IdSerie = value;
					this.SendPropertyChanged("Migration_IdSerie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_ViaVedette", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> Migration_ViaVedette
		{
			get
			{
				return this._Migration_ViaVedette;
			}
			set
			{
				if ((this._Migration_ViaVedette != value))
				{
					this.SendPropertyChanging();
					this._Migration_ViaVedette = value;
					this.SendPropertyChanged("Migration_ViaVedette");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(600) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeEmploi", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdTypeEmploi
		{
			get
			{
				return this._IdTypeEmploi;
			}
			set
			{
				if ((this._IdTypeEmploi != value))
				{
					if (this._Matiere_TypeEmploi.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeEmploi = value;
					this.SendPropertyChanged("IdTypeEmploi");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeSubGeo", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> IdTypeSubGeo
		{
			get
			{
				return this._IdTypeSubGeo;
			}
			set
			{
				if ((this._IdTypeSubGeo != value))
				{
					if (this._Matiere_TypeSubGeo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeSubGeo = value;
					this.SendPropertyChanged("IdTypeSubGeo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiOrientation", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> RenvoiOrientation
		{
			get
			{
				return this._RenvoiOrientation;
			}
			set
			{
				if ((this._RenvoiOrientation != value))
				{
					this.SendPropertyChanging();
					this._RenvoiOrientation = value;
					this.SendPropertyChanged("RenvoiOrientation");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiEquivalence", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> RenvoiEquivalence
		{
			get
			{
				return this._RenvoiEquivalence;
			}
			set
			{
				if ((this._RenvoiEquivalence != value))
				{
					this.SendPropertyChanging();
					this._RenvoiEquivalence = value;
					this.SendPropertyChanged("RenvoiEquivalence");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NoteApplication", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string NoteApplication
		{
			get
			{
				return this._NoteApplication;
			}
			set
			{
				if ((this._NoteApplication != value))
				{
					this.SendPropertyChanging();
					this._NoteApplication = value;
					this.SendPropertyChanged("NoteApplication");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasGenreForme", DbType="TinyInt", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<byte> HasGenreForme
		{
			get
			{
				return this._HasGenreForme;
			}
			set
			{
				if ((this._HasGenreForme != value))
				{
					this.SendPropertyChanging();
					this._HasGenreForme = value;
					this.SendPropertyChanged("HasGenreForme");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere1", Storage="_Enregistrement_LiaisonMatiere", ThisKey="Id", OtherKey="IdMatiere1", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMatiere> Enregistrement_LiaisonMatiere
		{
			get
			{
				return this._Enregistrement_LiaisonMatiere;
			}
			set
			{
				this._Enregistrement_LiaisonMatiere.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere2", Storage="_LiaisonMatiere_Matiere2", ThisKey="Id", OtherKey="IdMatiere2", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMatiere> LiaisonMatiere_Matiere2
		{
			get
			{
				return this._LiaisonMatiere_Matiere2;
			}
			set
			{
				this._LiaisonMatiere_Matiere2.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere3", Storage="_LiaisonMatiere_Matiere3", ThisKey="Id", OtherKey="IdMatiere3", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMatiere> LiaisonMatiere_Matiere3
		{
			get
			{
				return this._LiaisonMatiere_Matiere3;
			}
			set
			{
				this._LiaisonMatiere_Matiere3.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere4", Storage="_LiaisonMatiere_Matiere4", ThisKey="Id", OtherKey="IdMatiere4", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMatiere> LiaisonMatiere_Matiere4
		{
			get
			{
				return this._LiaisonMatiere_Matiere4;
			}
			set
			{
				this._LiaisonMatiere_Matiere4.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere5", Storage="_LiaisonMatiere_Matiere5", ThisKey="Id", OtherKey="IdMatiere5", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMatiere> LiaisonMatiere_Matiere5
		{
			get
			{
				return this._LiaisonMatiere_Matiere5;
			}
			set
			{
				this._LiaisonMatiere_Matiere5.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere6", Storage="_LiaisonMatiere_Matiere6", ThisKey="Id", OtherKey="IdMatiere6", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonMatiere> LiaisonMatiere_Matiere6
		{
			get
			{
				return this._LiaisonMatiere_Matiere6;
			}
			set
			{
				this._LiaisonMatiere_Matiere6.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Autorite_TypeEmploi", Storage="_Matiere_TypeEmploi", ThisKey="IdTypeEmploi", OtherKey="Id", IsForeignKey=true)]
		public Matiere_TypeEmploi Matiere_TypeEmploi
		{
			get
			{
				return this._Matiere_TypeEmploi.Entity;
			}
			set
			{
				Matiere_TypeEmploi previousValue = this._Matiere_TypeEmploi.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_TypeEmploi.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_TypeEmploi.Entity = null;
						previousValue.Matiere_Autorite.Remove(this);
					}
					this._Matiere_TypeEmploi.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite.Add(this);
						this._IdTypeEmploi = value.Id;
					}
					else
					{
						this._IdTypeEmploi = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Matiere_TypeEmploi");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Autorite_TypeSubGeo", Storage="_Matiere_TypeSubGeo", ThisKey="IdTypeSubGeo", OtherKey="Id", IsForeignKey=true)]
		public Matiere_TypeSubGeo Matiere_TypeSubGeo
		{
			get
			{
				return this._Matiere_TypeSubGeo.Entity;
			}
			set
			{
				Matiere_TypeSubGeo previousValue = this._Matiere_TypeSubGeo.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_TypeSubGeo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_TypeSubGeo.Entity = null;
						previousValue.Matiere_Autorite.Remove(this);
					}
					this._Matiere_TypeSubGeo.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite.Add(this);
						this._IdTypeSubGeo = value.Id;
					}
					else
					{
						this._IdTypeSubGeo = default(Nullable<byte>);
					}
					this.SendPropertyChanged("Matiere_TypeSubGeo");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteChronologique_Autorite", Storage="_Matiere_AutoriteChronologique", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteChronologique Matiere_AutoriteChronologique
		{
			get
			{
				return this._Matiere_AutoriteChronologique.Entity;
			}
			set
			{
				Matiere_AutoriteChronologique previousValue = this._Matiere_AutoriteChronologique.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteChronologique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteChronologique.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoriteChronologique.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteChronologique");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteCollectivite_Autorite", Storage="_Matiere_AutoriteCollectivite", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteCollectivite Matiere_AutoriteCollectivite
		{
			get
			{
				return this._Matiere_AutoriteCollectivite.Entity;
			}
			set
			{
				Matiere_AutoriteCollectivite previousValue = this._Matiere_AutoriteCollectivite.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteCollectivite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteCollectivite.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoriteCollectivite.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteCollectivite");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGenreForme_Autorite", Storage="_Matiere_AutoriteGenreForme", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteGenreForme Matiere_AutoriteGenreForme
		{
			get
			{
				return this._Matiere_AutoriteGenreForme.Entity;
			}
			set
			{
				Matiere_AutoriteGenreForme previousValue = this._Matiere_AutoriteGenreForme.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteGenreForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteGenreForme.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoriteGenreForme.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteGenreForme");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGeographique_Autorite", Storage="_Matiere_AutoriteGeographique", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteGeographique Matiere_AutoriteGeographique
		{
			get
			{
				return this._Matiere_AutoriteGeographique.Entity;
			}
			set
			{
				Matiere_AutoriteGeographique previousValue = this._Matiere_AutoriteGeographique.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteGeographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteGeographique.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoriteGeographique.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteGeographique");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGestion_Autorite", Storage="_Matiere_AutoriteGestion", ThisKey="Id", OtherKey="IdAutorite", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_AutoriteGestion> Matiere_AutoriteGestion
		{
			get
			{
				return this._Matiere_AutoriteGestion;
			}
			set
			{
				this._Matiere_AutoriteGestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteGestionLock_Autorite", Storage="_Matiere_AutoriteGestionLock", ThisKey="Id", OtherKey="IdAutorite", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_AutoriteGestionLock> Matiere_AutoriteGestionLock
		{
			get
			{
				return this._Matiere_AutoriteGestionLock;
			}
			set
			{
				this._Matiere_AutoriteGestionLock.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteNomCommun_Autorite", Storage="_Matiere_AutoriteNomCommun", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteNomCommun Matiere_AutoriteNomCommun
		{
			get
			{
				return this._Matiere_AutoriteNomCommun.Entity;
			}
			set
			{
				Matiere_AutoriteNomCommun previousValue = this._Matiere_AutoriteNomCommun.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteNomCommun.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteNomCommun.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoriteNomCommun.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteNomCommun");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteOeuvre_Autorite", Storage="_Matiere_AutoriteOeuvre", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteOeuvre Matiere_AutoriteOeuvre
		{
			get
			{
				return this._Matiere_AutoriteOeuvre.Entity;
			}
			set
			{
				Matiere_AutoriteOeuvre previousValue = this._Matiere_AutoriteOeuvre.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteOeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteOeuvre.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoriteOeuvre.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteOeuvre");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoritePersonne_Autorite", Storage="_Matiere_AutoritePersonne", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoritePersonne Matiere_AutoritePersonne
		{
			get
			{
				return this._Matiere_AutoritePersonne.Entity;
			}
			set
			{
				Matiere_AutoritePersonne previousValue = this._Matiere_AutoritePersonne.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoritePersonne.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoritePersonne.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoritePersonne.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoritePersonne");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AutoriteSerie_Autorite", Storage="_Matiere_AutoriteSerie", ThisKey="Id", OtherKey="IdAutorite", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_AutoriteSerie Matiere_AutoriteSerie
		{
			get
			{
				return this._Matiere_AutoriteSerie.Entity;
			}
			set
			{
				Matiere_AutoriteSerie previousValue = this._Matiere_AutoriteSerie.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_AutoriteSerie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_AutoriteSerie.Entity = null;
						previousValue.Matiere_Autorite = null;
					}
					this._Matiere_AutoriteSerie.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite = this;
					}
					this.SendPropertyChanged("Matiere_AutoriteSerie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Autorite", Storage="_Matiere_ControleAction", ThisKey="Id", OtherKey="IdAutorite", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_ControleAction> Matiere_ControleAction
		{
			get
			{
				return this._Matiere_ControleAction;
			}
			set
			{
				this._Matiere_ControleAction.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Matiere_Categorie", Storage="_Matiere_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Categorie Matiere_Categorie
		{
			get
			{
				return this._Matiere_Categorie.Entity;
			}
			set
			{
				Matiere_Categorie previousValue = this._Matiere_Categorie.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_Categorie.Entity = null;
						previousValue.Matiere_Autorite.Remove(this);
					}
					this._Matiere_Categorie.Entity = value;
					if ((value != null))
					{
						value.Matiere_Autorite.Add(this);
						this._IdCategorie = value.Id;
					}
					else
					{
						this._IdCategorie = default(byte);
					}
					this.SendPropertyChanged("Matiere_Categorie");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere1", Storage="_Oeuvre_LiaisonMatiere", ThisKey="Id", OtherKey="IdMatiere1", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonMatiere> Oeuvre_LiaisonMatiere
		{
			get
			{
				return this._Oeuvre_LiaisonMatiere;
			}
			set
			{
				this._Oeuvre_LiaisonMatiere.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere2", Storage="_LiaisonMatiere_Matiere21", ThisKey="Id", OtherKey="IdMatiere2", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonMatiere> LiaisonMatiere_Matiere21
		{
			get
			{
				return this._LiaisonMatiere_Matiere21;
			}
			set
			{
				this._LiaisonMatiere_Matiere21.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere3", Storage="_LiaisonMatiere_Matiere31", ThisKey="Id", OtherKey="IdMatiere3", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonMatiere> LiaisonMatiere_Matiere31
		{
			get
			{
				return this._LiaisonMatiere_Matiere31;
			}
			set
			{
				this._LiaisonMatiere_Matiere31.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere4", Storage="_LiaisonMatiere_Matiere41", ThisKey="Id", OtherKey="IdMatiere4", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonMatiere> LiaisonMatiere_Matiere41
		{
			get
			{
				return this._LiaisonMatiere_Matiere41;
			}
			set
			{
				this._LiaisonMatiere_Matiere41.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere5", Storage="_LiaisonMatiere_Matiere51", ThisKey="Id", OtherKey="IdMatiere5", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonMatiere> LiaisonMatiere_Matiere51
		{
			get
			{
				return this._LiaisonMatiere_Matiere51;
			}
			set
			{
				this._LiaisonMatiere_Matiere51.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonMatiere_Matiere6", Storage="_LiaisonMatiere_Matiere61", ThisKey="Id", OtherKey="IdMatiere6", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonMatiere> LiaisonMatiere_Matiere61
		{
			get
			{
				return this._LiaisonMatiere_Matiere61;
			}
			set
			{
				this._LiaisonMatiere_Matiere61.Assign(value);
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

		private void attach_Enregistrement_LiaisonMatiere(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = this;
		}

		private void detach_Enregistrement_LiaisonMatiere(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = null;
		}
		
		private void attach_LiaisonMatiere_Matiere2(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere2Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere2(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere2Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere3(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere3Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere3(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere3Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere4(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere4Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere4(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere4Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere5(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere5Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere5(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere5Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere6(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere6Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere6(Enregistrement_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere6Matiere_Autorite = null;
		}

		private void attach_Matiere_AutoriteGestion(Matiere_AutoriteGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = this;
		}

		private void detach_Matiere_AutoriteGestion(Matiere_AutoriteGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = null;
		}

		private void attach_Matiere_AutoriteGestionLock(Matiere_AutoriteGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = this;
		}

		private void detach_Matiere_AutoriteGestionLock(Matiere_AutoriteGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = null;
		}

		private void attach_Matiere_ControleAction(Matiere_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = this;
		}

		private void detach_Matiere_ControleAction(Matiere_ControleAction entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = null;
		}

		private void attach_Oeuvre_LiaisonMatiere(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = this;
		}

		private void detach_Oeuvre_LiaisonMatiere(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere21(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere2Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere21(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere2Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere31(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere3Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere31(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere3Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere41(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere4Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere41(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere4Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere51(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere5Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere51(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere5Matiere_Autorite = null;
		}

		private void attach_LiaisonMatiere_Matiere61(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere6Matiere_Autorite = this;
		}

		private void detach_LiaisonMatiere_Matiere61(Oeuvre_LiaisonMatiere entity)
		{
			this.SendPropertyChanging();
			entity.IdMatiere6Matiere_Autorite = null;
		}
	}
}
