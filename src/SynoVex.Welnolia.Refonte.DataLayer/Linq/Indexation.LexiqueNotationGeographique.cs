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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.LexiqueMotCle")]
	public partial class Indexation_LexiqueMotCle : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private short _IdChampSemantique;
		
		private string _Libelle;
		
		private string _Commentaire;
		
		private byte _IdEtat;
		
		private string _Ingres_mt_cid;
		
		private EntitySet<Enregistrement_LiaisonLexique> _Enregistrement_LiaisonLexique;
		
		private EntityRef<Indexation_LexiqueChampSemantique> _Indexation_LexiqueChampSemantique;
		
		private EntitySet<Indexation_LexiqueMotCleLie> _Indexation_LexiqueMotCleLie;
		
		private EntitySet<Indexation_LexiqueMotCleLie> _LexiqueMotCleLie_LexiqueMotCle1;
		
		private EntitySet<Indexation_LexiqueTermeRejete> _Indexation_LexiqueTermeRejete;
		
		private EntitySet<Oeuvre_LiaisonLexique> _Oeuvre_LiaisonLexique;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdChampSemantiqueChanging(short value);
		partial void OnIdChampSemantiqueChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		partial void OnCommentaireChanging(string value);
		partial void OnCommentaireChanged();
		partial void OnIdEtatChanging(byte value);
		partial void OnIdEtatChanged();
		partial void OnIngres_mt_cidChanging(string value);
		partial void OnIngres_mt_cidChanged();
		#endregion

		public Indexation_LexiqueMotCle()
		{
			this._Enregistrement_LiaisonLexique = new EntitySet<Enregistrement_LiaisonLexique>(new Action<Enregistrement_LiaisonLexique>(this.attach_Enregistrement_LiaisonLexique), new Action<Enregistrement_LiaisonLexique>(this.detach_Enregistrement_LiaisonLexique));
			this._Indexation_LexiqueChampSemantique = default(EntityRef<Indexation_LexiqueChampSemantique>);
			this._Indexation_LexiqueMotCleLie = new EntitySet<Indexation_LexiqueMotCleLie>(new Action<Indexation_LexiqueMotCleLie>(this.attach_Indexation_LexiqueMotCleLie), new Action<Indexation_LexiqueMotCleLie>(this.detach_Indexation_LexiqueMotCleLie));
			this._LexiqueMotCleLie_LexiqueMotCle1 = new EntitySet<Indexation_LexiqueMotCleLie>(new Action<Indexation_LexiqueMotCleLie>(this.attach_LexiqueMotCleLie_LexiqueMotCle1), new Action<Indexation_LexiqueMotCleLie>(this.detach_LexiqueMotCleLie_LexiqueMotCle1));
			this._Indexation_LexiqueTermeRejete = new EntitySet<Indexation_LexiqueTermeRejete>(new Action<Indexation_LexiqueTermeRejete>(this.attach_Indexation_LexiqueTermeRejete), new Action<Indexation_LexiqueTermeRejete>(this.detach_Indexation_LexiqueTermeRejete));
			this._Oeuvre_LiaisonLexique = new EntitySet<Oeuvre_LiaisonLexique>(new Action<Oeuvre_LiaisonLexique>(this.attach_Oeuvre_LiaisonLexique), new Action<Oeuvre_LiaisonLexique>(this.detach_Oeuvre_LiaisonLexique));
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdChampSemantique", DbType="SmallInt NOT NULL")]
		public short IdChampSemantique
		{
			get
			{
				return this._IdChampSemantique;
			}
			set
			{
				if ((this._IdChampSemantique != value))
				{
					if (this._Indexation_LexiqueChampSemantique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdChampSemantiqueChanging(value);
					this.SendPropertyChanging();
					this._IdChampSemantique = value;
					this.SendPropertyChanged("IdChampSemantique");
					this.OnIdChampSemantiqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(500) NOT NULL", CanBeNull=false)]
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
					this.OnCommentaireChanging(value);
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
					this.OnCommentaireChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL")]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					this.OnIdEtatChanging(value);
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
					this.OnIdEtatChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ingres_mt_cid", DbType="VarChar(5)")]
		public string Ingres_mt_cid
		{
			get
			{
				return this._Ingres_mt_cid;
			}
			set
			{
				if ((this._Ingres_mt_cid != value))
				{
					this.OnIngres_mt_cidChanging(value);
					this.SendPropertyChanging();
					this._Ingres_mt_cid = value;
					this.SendPropertyChanged("Ingres_mt_cid");
					this.OnIngres_mt_cidChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonLexique_LexiqueMotCle", Storage="_Enregistrement_LiaisonLexique", ThisKey="Id", OtherKey="IdLexiqueMotCle", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonLexique> Enregistrement_LiaisonLexique
		{
			get
			{
				return this._Enregistrement_LiaisonLexique;
			}
			set
			{
				this._Enregistrement_LiaisonLexique.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueMotCle_LexiqueChampSemantique", Storage="_Indexation_LexiqueChampSemantique", ThisKey="IdChampSemantique", OtherKey="Id", IsForeignKey=true)]
		public Indexation_LexiqueChampSemantique Indexation_LexiqueChampSemantique
		{
			get
			{
				return this._Indexation_LexiqueChampSemantique.Entity;
			}
			set
			{
				Indexation_LexiqueChampSemantique previousValue = this._Indexation_LexiqueChampSemantique.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_LexiqueChampSemantique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_LexiqueChampSemantique.Entity = null;
						previousValue.Indexation_LexiqueMotCle.Remove(this);
					}
					this._Indexation_LexiqueChampSemantique.Entity = value;
					if ((value != null))
					{
						value.Indexation_LexiqueMotCle.Add(this);
						this._IdChampSemantique = value.Id;
					}
					else
					{
						this._IdChampSemantique = default(short);
					}
					this.SendPropertyChanged("Indexation_LexiqueChampSemantique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueMotCleLie_LexiqueMotCle", Storage="_Indexation_LexiqueMotCleLie", ThisKey="Id", OtherKey="IdMotCle", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_LexiqueMotCleLie> Indexation_LexiqueMotCleLie
		{
			get
			{
				return this._Indexation_LexiqueMotCleLie;
			}
			set
			{
				this._Indexation_LexiqueMotCleLie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueMotCleLie_LexiqueMotCle1", Storage="_LexiqueMotCleLie_LexiqueMotCle1", ThisKey="Id", OtherKey="IdMotCleLie", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_LexiqueMotCleLie> LexiqueMotCleLie_LexiqueMotCle1
		{
			get
			{
				return this._LexiqueMotCleLie_LexiqueMotCle1;
			}
			set
			{
				this._LexiqueMotCleLie_LexiqueMotCle1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueTermeRejete_LexiqueMotCle", Storage="_Indexation_LexiqueTermeRejete", ThisKey="Id", OtherKey="IdMotCle", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_LexiqueTermeRejete> Indexation_LexiqueTermeRejete
		{
			get
			{
				return this._Indexation_LexiqueTermeRejete;
			}
			set
			{
				this._Indexation_LexiqueTermeRejete.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonLexique_LexiqueMotCle", Storage="_Oeuvre_LiaisonLexique", ThisKey="Id", OtherKey="IdLexiqueMotCle", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonLexique> Oeuvre_LiaisonLexique
		{
			get
			{
				return this._Oeuvre_LiaisonLexique;
			}
			set
			{
				this._Oeuvre_LiaisonLexique.Assign(value);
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
		
		private void attach_Enregistrement_LiaisonLexique(Enregistrement_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = this;
		}
		
		private void detach_Enregistrement_LiaisonLexique(Enregistrement_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = null;
		}
		
		private void attach_Indexation_LexiqueMotCleLie(Indexation_LexiqueMotCleLie entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = this;
		}
		
		private void detach_Indexation_LexiqueMotCleLie(Indexation_LexiqueMotCleLie entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = null;
		}
		
		private void attach_LexiqueMotCleLie_LexiqueMotCle1(Indexation_LexiqueMotCleLie entity)
		{
			this.SendPropertyChanging();
			entity.IdMotCleLieIndexation_LexiqueMotCle = this;
		}
		
		private void detach_LexiqueMotCleLie_LexiqueMotCle1(Indexation_LexiqueMotCleLie entity)
		{
			this.SendPropertyChanging();
			entity.IdMotCleLieIndexation_LexiqueMotCle = null;
		}
		
		private void attach_Indexation_LexiqueTermeRejete(Indexation_LexiqueTermeRejete entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = this;
		}
		
		private void detach_Indexation_LexiqueTermeRejete(Indexation_LexiqueTermeRejete entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = null;
		}
		
		private void attach_Oeuvre_LiaisonLexique(Oeuvre_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = this;
		}
		
		private void detach_Oeuvre_LiaisonLexique(Oeuvre_LiaisonLexique entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_LexiqueMotCle = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.LexiqueMotCleLie")]
	public partial class Indexation_LexiqueMotCleLie : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdMotCle;
		
		private int _IdMotCleLie;
		
		private EntityRef<Indexation_LexiqueMotCle> _Indexation_LexiqueMotCle;
		
		private EntityRef<Indexation_LexiqueMotCle> _IdMotCleLieIndexation_LexiqueMotCle;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdMotCleChanging(int value);
		partial void OnIdMotCleChanged();
		partial void OnIdMotCleLieChanging(int value);
		partial void OnIdMotCleLieChanged();
		#endregion

		public Indexation_LexiqueMotCleLie()
		{
			this._Indexation_LexiqueMotCle = default(EntityRef<Indexation_LexiqueMotCle>);
			this._IdMotCleLieIndexation_LexiqueMotCle = default(EntityRef<Indexation_LexiqueMotCle>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMotCle", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMotCle
		{
			get
			{
				return this._IdMotCle;
			}
			set
			{
				if ((this._IdMotCle != value))
				{
					if (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMotCleChanging(value);
					this.SendPropertyChanging();
					this._IdMotCle = value;
					this.SendPropertyChanged("IdMotCle");
					this.OnIdMotCleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMotCleLie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdMotCleLie
		{
			get
			{
				return this._IdMotCleLie;
			}
			set
			{
				if ((this._IdMotCleLie != value))
				{
					if (this._IdMotCleLieIndexation_LexiqueMotCle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMotCleLieChanging(value);
					this.SendPropertyChanging();
					this._IdMotCleLie = value;
					this.SendPropertyChanged("IdMotCleLie");
					this.OnIdMotCleLieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueMotCleLie_LexiqueMotCle", Storage="_Indexation_LexiqueMotCle", ThisKey="IdMotCle", OtherKey="Id", IsForeignKey=true)]
		public Indexation_LexiqueMotCle Indexation_LexiqueMotCle
		{
			get
			{
				return this._Indexation_LexiqueMotCle.Entity;
			}
			set
			{
				Indexation_LexiqueMotCle previousValue = this._Indexation_LexiqueMotCle.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_LexiqueMotCle.Entity = null;
						previousValue.Indexation_LexiqueMotCleLie.Remove(this);
					}
					this._Indexation_LexiqueMotCle.Entity = value;
					if ((value != null))
					{
						value.Indexation_LexiqueMotCleLie.Add(this);
						this._IdMotCle = value.Id;
					}
					else
					{
						this._IdMotCle = default(int);
					}
					this.SendPropertyChanged("Indexation_LexiqueMotCle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueMotCleLie_LexiqueMotCle1", Storage="_IdMotCleLieIndexation_LexiqueMotCle", ThisKey="IdMotCleLie", OtherKey="Id", IsForeignKey=true)]
		public Indexation_LexiqueMotCle IdMotCleLieIndexation_LexiqueMotCle
		{
			get
			{
				return this._IdMotCleLieIndexation_LexiqueMotCle.Entity;
			}
			set
			{
				Indexation_LexiqueMotCle previousValue = this._IdMotCleLieIndexation_LexiqueMotCle.Entity;
				if (((previousValue != value) 
							|| (this._IdMotCleLieIndexation_LexiqueMotCle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdMotCleLieIndexation_LexiqueMotCle.Entity = null;
						previousValue.LexiqueMotCleLie_LexiqueMotCle1.Remove(this);
					}
					this._IdMotCleLieIndexation_LexiqueMotCle.Entity = value;
					if ((value != null))
					{
						value.LexiqueMotCleLie_LexiqueMotCle1.Add(this);
						this._IdMotCleLie = value.Id;
					}
					else
					{
						this._IdMotCleLie = default(int);
					}
					this.SendPropertyChanged("IdMotCleLieIndexation_LexiqueMotCle");
				}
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
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.LexiqueTermeRejete")]
	public partial class Indexation_LexiqueTermeRejete : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdMotCle;
		
		private string _Libelle;
		
		private short _Rang;
		
		private EntityRef<Indexation_LexiqueMotCle> _Indexation_LexiqueMotCle;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdMotCleChanging(int value);
		partial void OnIdMotCleChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();
		partial void OnRangChanging(short value);
		partial void OnRangChanged();
		#endregion

		public Indexation_LexiqueTermeRejete()
		{
			this._Indexation_LexiqueMotCle = default(EntityRef<Indexation_LexiqueMotCle>);
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMotCle", DbType="Int NOT NULL")]
		public int IdMotCle
		{
			get
			{
				return this._IdMotCle;
			}
			set
			{
				if ((this._IdMotCle != value))
				{
					if (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdMotCleChanging(value);
					this.SendPropertyChanging();
					this._IdMotCle = value;
					this.SendPropertyChanged("IdMotCle");
					this.OnIdMotCleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.OnLibelleChanging(value);
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
					this.OnLibelleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LexiqueTermeRejete_LexiqueMotCle", Storage="_Indexation_LexiqueMotCle", ThisKey="IdMotCle", OtherKey="Id", IsForeignKey=true)]
		public Indexation_LexiqueMotCle Indexation_LexiqueMotCle
		{
			get
			{
				return this._Indexation_LexiqueMotCle.Entity;
			}
			set
			{
				Indexation_LexiqueMotCle previousValue = this._Indexation_LexiqueMotCle.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_LexiqueMotCle.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_LexiqueMotCle.Entity = null;
						previousValue.Indexation_LexiqueTermeRejete.Remove(this);
					}
					this._Indexation_LexiqueMotCle.Entity = value;
					if ((value != null))
					{
						value.Indexation_LexiqueTermeRejete.Add(this);
						this._IdMotCle = value.Id;
					}
					else
					{
						this._IdMotCle = default(int);
					}
					this.SendPropertyChanged("Indexation_LexiqueMotCle");
				}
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
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.NotationGeographique")]
	public partial class Indexation_NotationGeographique : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private bool _Indexable;
		
		private string _Note;
		
		private EntitySet<Auteur_LiaisonDewey> _Auteur_LiaisonDewey;
		
		private EntitySet<Enregistrement_LiaisonDewey> _Enregistrement_LiaisonDewey;
		
		private EntitySet<Oeuvre_LiaisonDewey> _Oeuvre_LiaisonDewey;
		
		private EntitySet<Serie_LiaisonDewey> _Serie_LiaisonDewey;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnLibelleFrChanging(string value);
		partial void OnLibelleFrChanged();
		partial void OnIndexableChanging(bool value);
		partial void OnIndexableChanged();
		partial void OnNoteChanging(string value);
		partial void OnNoteChanged();
		#endregion

		public Indexation_NotationGeographique()
		{
			this._Auteur_LiaisonDewey = new EntitySet<Auteur_LiaisonDewey>(new Action<Auteur_LiaisonDewey>(this.attach_Auteur_LiaisonDewey), new Action<Auteur_LiaisonDewey>(this.detach_Auteur_LiaisonDewey));
			this._Enregistrement_LiaisonDewey = new EntitySet<Enregistrement_LiaisonDewey>(new Action<Enregistrement_LiaisonDewey>(this.attach_Enregistrement_LiaisonDewey), new Action<Enregistrement_LiaisonDewey>(this.detach_Enregistrement_LiaisonDewey));
			this._Oeuvre_LiaisonDewey = new EntitySet<Oeuvre_LiaisonDewey>(new Action<Oeuvre_LiaisonDewey>(this.attach_Oeuvre_LiaisonDewey), new Action<Oeuvre_LiaisonDewey>(this.detach_Oeuvre_LiaisonDewey));
			this._Serie_LiaisonDewey = new EntitySet<Serie_LiaisonDewey>(new Action<Serie_LiaisonDewey>(this.attach_Serie_LiaisonDewey), new Action<Serie_LiaisonDewey>(this.detach_Serie_LiaisonDewey));
			OnCreated();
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Indexable", DbType="Bit NOT NULL")]
		public bool Indexable
		{
			get
			{
				return this._Indexable;
			}
			set
			{
				if ((this._Indexable != value))
				{
					this.OnIndexableChanging(value);
					this.SendPropertyChanging();
					this._Indexable = value;
					this.SendPropertyChanged("Indexable");
					this.OnIndexableChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Note", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
		public string Note
		{
			get
			{
				return this._Note;
			}
			set
			{
				if ((this._Note != value))
				{
					this.OnNoteChanging(value);
					this.SendPropertyChanging();
					this._Note = value;
					this.SendPropertyChanged("Note");
					this.OnNoteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Auteur_LiaisonDewey", ThisKey="Id", OtherKey="IdNotationGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Auteur_LiaisonDewey> Auteur_LiaisonDewey
		{
			get
			{
				return this._Auteur_LiaisonDewey;
			}
			set
			{
				this._Auteur_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Enregistrement_LiaisonDewey", ThisKey="Id", OtherKey="IdNotationGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonDewey> Enregistrement_LiaisonDewey
		{
			get
			{
				return this._Enregistrement_LiaisonDewey;
			}
			set
			{
				this._Enregistrement_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Oeuvre_LiaisonDewey", ThisKey="Id", OtherKey="IdNotationGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonDewey> Oeuvre_LiaisonDewey
		{
			get
			{
				return this._Oeuvre_LiaisonDewey;
			}
			set
			{
				this._Oeuvre_LiaisonDewey.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Serie_LiaisonDewey", ThisKey="Id", OtherKey="IdNotationGeographique", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonDewey> Serie_LiaisonDewey
		{
			get
			{
				return this._Serie_LiaisonDewey;
			}
			set
			{
				this._Serie_LiaisonDewey.Assign(value);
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
		
		private void attach_Auteur_LiaisonDewey(Auteur_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = this;
		}
		
		private void detach_Auteur_LiaisonDewey(Auteur_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = null;
		}
		
		private void attach_Enregistrement_LiaisonDewey(Enregistrement_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = this;
		}
		
		private void detach_Enregistrement_LiaisonDewey(Enregistrement_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = null;
		}
		
		private void attach_Oeuvre_LiaisonDewey(Oeuvre_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = this;
		}
		
		private void detach_Oeuvre_LiaisonDewey(Oeuvre_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = null;
		}
		
		private void attach_Serie_LiaisonDewey(Serie_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = this;
		}
		
		private void detach_Serie_LiaisonDewey(Serie_LiaisonDewey entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_NotationGeographique = null;
		}
	}
}
#pragma warning restore 1591
