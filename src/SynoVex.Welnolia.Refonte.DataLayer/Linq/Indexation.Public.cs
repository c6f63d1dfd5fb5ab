namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
  using System.Data.Linq;
  using System.Data.Linq.Mapping;
  using System.Data;
  using System.Collections.Generic;
  using System.Linq.Expressions;
  using System.ComponentModel;
  using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.Public")]
	public class Indexation_Public : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private string _LibelleCA;
		
		private System.Nullable<int> _IdParent;
		
		private bool _Indexable;
		
		private int _Rang;
		
		private EntitySet<Enregistrement_LiaisonPublic> _Enregistrement_LiaisonPublic;
		
		private EntitySet<Indexation_GenreLiaisonPublic> _Indexation_GenreLiaisonPublic;
		
		private EntitySet<Indexation_IndexationFromCLIL> _Indexation_IndexationFromCLIL;
		
		private EntitySet<Indexation_IndexationFromInterartSujet> _Indexation_IndexationFromInterartSujet;
		
		private EntitySet<Indexation_IndexationFromOLFID> _Indexation_IndexationFromOLFID;
		
		private EntitySet<Indexation_IndexationFromTHEMA> _Indexation_IndexationFromTHEMA;
		
		private EntityRef<Indexation_Public> _IdParentIndexation_Public;
		
		private EntitySet<Indexation_Public> _Public_Parent;
		
		private EntitySet<Indexation_PublicLie> _Indexation_PublicLie;
		
		private EntitySet<Indexation_PublicLie> _PublicLie_PublicLie;
		
		private EntitySet<Indexation_ThemeLiaisonPublic> _Indexation_ThemeLiaisonPublic;
		
		private EntitySet<Oeuvre_LiaisonPublic> _Oeuvre_LiaisonPublic;
		
		private EntitySet<Serie_LiaisonPublic> _Serie_LiaisonPublic;
		
		public Indexation_Public()
		{
			this._Enregistrement_LiaisonPublic = new EntitySet<Enregistrement_LiaisonPublic>(new Action<Enregistrement_LiaisonPublic>(this.attach_Enregistrement_LiaisonPublic), new Action<Enregistrement_LiaisonPublic>(this.detach_Enregistrement_LiaisonPublic));
			this._Indexation_GenreLiaisonPublic = new EntitySet<Indexation_GenreLiaisonPublic>(new Action<Indexation_GenreLiaisonPublic>(this.attach_Indexation_GenreLiaisonPublic), new Action<Indexation_GenreLiaisonPublic>(this.detach_Indexation_GenreLiaisonPublic));
			this._Indexation_IndexationFromCLIL = new EntitySet<Indexation_IndexationFromCLIL>(new Action<Indexation_IndexationFromCLIL>(this.attach_Indexation_IndexationFromCLIL), new Action<Indexation_IndexationFromCLIL>(this.detach_Indexation_IndexationFromCLIL));
			this._Indexation_IndexationFromInterartSujet = new EntitySet<Indexation_IndexationFromInterartSujet>(new Action<Indexation_IndexationFromInterartSujet>(this.attach_Indexation_IndexationFromInterartSujet), new Action<Indexation_IndexationFromInterartSujet>(this.detach_Indexation_IndexationFromInterartSujet));
			this._Indexation_IndexationFromOLFID = new EntitySet<Indexation_IndexationFromOLFID>(new Action<Indexation_IndexationFromOLFID>(this.attach_Indexation_IndexationFromOLFID), new Action<Indexation_IndexationFromOLFID>(this.detach_Indexation_IndexationFromOLFID));
			this._Indexation_IndexationFromTHEMA = new EntitySet<Indexation_IndexationFromTHEMA>(new Action<Indexation_IndexationFromTHEMA>(this.attach_Indexation_IndexationFromTHEMA), new Action<Indexation_IndexationFromTHEMA>(this.detach_Indexation_IndexationFromTHEMA));
			this._IdParentIndexation_Public = default(EntityRef<Indexation_Public>);
			this._Public_Parent = new EntitySet<Indexation_Public>(new Action<Indexation_Public>(this.attach_Public_Parent), new Action<Indexation_Public>(this.detach_Public_Parent));
			this._Indexation_PublicLie = new EntitySet<Indexation_PublicLie>(new Action<Indexation_PublicLie>(this.attach_Indexation_PublicLie), new Action<Indexation_PublicLie>(this.detach_Indexation_PublicLie));
			this._PublicLie_PublicLie = new EntitySet<Indexation_PublicLie>(new Action<Indexation_PublicLie>(this.attach_PublicLie_PublicLie), new Action<Indexation_PublicLie>(this.detach_PublicLie_PublicLie));
			this._Indexation_ThemeLiaisonPublic = new EntitySet<Indexation_ThemeLiaisonPublic>(new Action<Indexation_ThemeLiaisonPublic>(this.attach_Indexation_ThemeLiaisonPublic), new Action<Indexation_ThemeLiaisonPublic>(this.detach_Indexation_ThemeLiaisonPublic));
			this._Oeuvre_LiaisonPublic = new EntitySet<Oeuvre_LiaisonPublic>(new Action<Oeuvre_LiaisonPublic>(this.attach_Oeuvre_LiaisonPublic), new Action<Oeuvre_LiaisonPublic>(this.detach_Oeuvre_LiaisonPublic));
			this._Serie_LiaisonPublic = new EntitySet<Serie_LiaisonPublic>(new Action<Serie_LiaisonPublic>(this.attach_Serie_LiaisonPublic), new Action<Serie_LiaisonPublic>(this.detach_Serie_LiaisonPublic));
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleCA", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string LibelleCA
		{
			get
			{
				return this._LibelleCA;
			}
			set
			{
				if ((this._LibelleCA != value))
				{
					this.SendPropertyChanging();
					this._LibelleCA = value;
					this.SendPropertyChanged("LibelleCA");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdParent", DbType="Int")]
		public System.Nullable<int> IdParent
		{
			get
			{
				return this._IdParent;
			}
			set
			{
				if ((this._IdParent != value))
				{
					if (this._IdParentIndexation_Public.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdParent = value;
					this.SendPropertyChanged("IdParent");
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
					this.SendPropertyChanging();
					this._Indexable = value;
					this.SendPropertyChanged("Indexable");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Public", Storage="_Enregistrement_LiaisonPublic", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Enregistrement_LiaisonPublic> Enregistrement_LiaisonPublic
		{
			get
			{
				return this._Enregistrement_LiaisonPublic;
			}
			set
			{
				this._Enregistrement_LiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreLiaisonPublic_Public", Storage="_Indexation_GenreLiaisonPublic", ThisKey="Id", OtherKey="IdPublicLie", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_GenreLiaisonPublic> Indexation_GenreLiaisonPublic
		{
			get
			{
				return this._Indexation_GenreLiaisonPublic;
			}
			set
			{
				this._Indexation_GenreLiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromCLIL_IdPublic", Storage="_Indexation_IndexationFromCLIL", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromCLIL> Indexation_IndexationFromCLIL
		{
			get
			{
				return this._Indexation_IndexationFromCLIL;
			}
			set
			{
				this._Indexation_IndexationFromCLIL.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromInterartSujet_IdPublic", Storage="_Indexation_IndexationFromInterartSujet", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromInterartSujet> Indexation_IndexationFromInterartSujet
		{
			get
			{
				return this._Indexation_IndexationFromInterartSujet;
			}
			set
			{
				this._Indexation_IndexationFromInterartSujet.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromOLFID_IdPublic", Storage="_Indexation_IndexationFromOLFID", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromOLFID> Indexation_IndexationFromOLFID
		{
			get
			{
				return this._Indexation_IndexationFromOLFID;
			}
			set
			{
				this._Indexation_IndexationFromOLFID.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_IndexationFromTHEMA_IdPublic", Storage="_Indexation_IndexationFromTHEMA", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_IndexationFromTHEMA> Indexation_IndexationFromTHEMA
		{
			get
			{
				return this._Indexation_IndexationFromTHEMA;
			}
			set
			{
				this._Indexation_IndexationFromTHEMA.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Public_Parent", Storage="_IdParentIndexation_Public", ThisKey="IdParent", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Public IdParentIndexation_Public
		{
			get
			{
				return this._IdParentIndexation_Public.Entity;
			}
			set
			{
				Indexation_Public previousValue = this._IdParentIndexation_Public.Entity;
				if (((previousValue != value) 
							|| (this._IdParentIndexation_Public.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdParentIndexation_Public.Entity = null;
						previousValue.Public_Parent.Remove(this);
					}
					this._IdParentIndexation_Public.Entity = value;
					if ((value != null))
					{
						value.Public_Parent.Add(this);
						this._IdParent = value.Id;
					}
					else
					{
						this._IdParent = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdParentIndexation_Public");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Public_Parent", Storage="_Public_Parent", ThisKey="Id", OtherKey="IdParent", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_Public> Public_Parent
		{
			get
			{
				return this._Public_Parent;
			}
			set
			{
				this._Public_Parent.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PublicLie_Public", Storage="_Indexation_PublicLie", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_PublicLie> Indexation_PublicLie
		{
			get
			{
				return this._Indexation_PublicLie;
			}
			set
			{
				this._Indexation_PublicLie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PublicLie_PublicLie", Storage="_PublicLie_PublicLie", ThisKey="Id", OtherKey="IdPublicLie", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_PublicLie> PublicLie_PublicLie
		{
			get
			{
				return this._PublicLie_PublicLie;
			}
			set
			{
				this._PublicLie_PublicLie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ThemeLiaisonPublic_Public", Storage="_Indexation_ThemeLiaisonPublic", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Indexation_ThemeLiaisonPublic> Indexation_ThemeLiaisonPublic
		{
			get
			{
				return this._Indexation_ThemeLiaisonPublic;
			}
			set
			{
				this._Indexation_ThemeLiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Public", Storage="_Oeuvre_LiaisonPublic", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_LiaisonPublic> Oeuvre_LiaisonPublic
		{
			get
			{
				return this._Oeuvre_LiaisonPublic;
			}
			set
			{
				this._Oeuvre_LiaisonPublic.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonPublic_Public", Storage="_Serie_LiaisonPublic", ThisKey="Id", OtherKey="IdPublic", DeleteRule="NO ACTION")]
		public EntitySet<Serie_LiaisonPublic> Serie_LiaisonPublic
		{
			get
			{
				return this._Serie_LiaisonPublic;
			}
			set
			{
				this._Serie_LiaisonPublic.Assign(value);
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
		
		private void attach_Enregistrement_LiaisonPublic(Enregistrement_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Enregistrement_LiaisonPublic(Enregistrement_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Indexation_GenreLiaisonPublic(Indexation_GenreLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Indexation_GenreLiaisonPublic(Indexation_GenreLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Indexation_IndexationFromCLIL(Indexation_IndexationFromCLIL entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Indexation_IndexationFromInterartSujet(Indexation_IndexationFromInterartSujet entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Indexation_IndexationFromOLFID(Indexation_IndexationFromOLFID entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Indexation_IndexationFromTHEMA(Indexation_IndexationFromTHEMA entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Public_Parent(Indexation_Public entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_Public = this;
		}
		
		private void detach_Public_Parent(Indexation_Public entity)
		{
			this.SendPropertyChanging();
			entity.IdParentIndexation_Public = null;
		}
		
		private void attach_Indexation_PublicLie(Indexation_PublicLie entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Indexation_PublicLie(Indexation_PublicLie entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_PublicLie_PublicLie(Indexation_PublicLie entity)
		{
			this.SendPropertyChanging();
			entity.IdPublicLieIndexation_Public = this;
		}
		
		private void detach_PublicLie_PublicLie(Indexation_PublicLie entity)
		{
			this.SendPropertyChanging();
			entity.IdPublicLieIndexation_Public = null;
		}
		
		private void attach_Indexation_ThemeLiaisonPublic(Indexation_ThemeLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Indexation_ThemeLiaisonPublic(Indexation_ThemeLiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Oeuvre_LiaisonPublic(Oeuvre_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Oeuvre_LiaisonPublic(Oeuvre_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
		
		private void attach_Serie_LiaisonPublic(Serie_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = this;
		}
		
		private void detach_Serie_LiaisonPublic(Serie_LiaisonPublic entity)
		{
			this.SendPropertyChanging();
			entity.Indexation_Public = null;
		}
	}
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Indexation.PublicLie")]
	public class Indexation_PublicLie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdPublic;
		
		private int _IdPublicLie;
		
		private EntityRef<Indexation_Public> _Indexation_Public;
		
		private EntityRef<Indexation_Public> _IdPublicLieIndexation_Public;
		
		public Indexation_PublicLie()
		{
			this._Indexation_Public = default(EntityRef<Indexation_Public>);
			this._IdPublicLieIndexation_Public = default(EntityRef<Indexation_Public>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublic", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPublic
		{
			get
			{
				return this._IdPublic;
			}
			set
			{
				if ((this._IdPublic != value))
				{
					if (this._Indexation_Public.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPublic = value;
					this.SendPropertyChanged("IdPublic");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPublicLie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPublicLie
		{
			get
			{
				return this._IdPublicLie;
			}
			set
			{
				if ((this._IdPublicLie != value))
				{
					if (this._IdPublicLieIndexation_Public.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPublicLie = value;
					this.SendPropertyChanged("IdPublicLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PublicLie_Public", Storage="_Indexation_Public", ThisKey="IdPublic", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Public Indexation_Public
		{
			get
			{
				return this._Indexation_Public.Entity;
			}
			set
			{
				Indexation_Public previousValue = this._Indexation_Public.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_Public.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_Public.Entity = null;
						previousValue.Indexation_PublicLie.Remove(this);
					}
					this._Indexation_Public.Entity = value;
					if ((value != null))
					{
						value.Indexation_PublicLie.Add(this);
						this._IdPublic = value.Id;
					}
					else
					{
						this._IdPublic = default(int);
					}
					this.SendPropertyChanged("Indexation_Public");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PublicLie_PublicLie", Storage="_IdPublicLieIndexation_Public", ThisKey="IdPublicLie", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Public IdPublicLieIndexation_Public
		{
			get
			{
				return this._IdPublicLieIndexation_Public.Entity;
			}
			set
			{
				Indexation_Public previousValue = this._IdPublicLieIndexation_Public.Entity;
				if (((previousValue != value) 
							|| (this._IdPublicLieIndexation_Public.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdPublicLieIndexation_Public.Entity = null;
						previousValue.PublicLie_PublicLie.Remove(this);
					}
					this._IdPublicLieIndexation_Public.Entity = value;
					if ((value != null))
					{
						value.PublicLie_PublicLie.Add(this);
						this._IdPublicLie = value.Id;
					}
					else
					{
						this._IdPublicLie = default(int);
					}
					this.SendPropertyChanged("IdPublicLieIndexation_Public");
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
}
#pragma warning restore 1591
