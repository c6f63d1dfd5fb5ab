#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Velralor.SequenceISBN")]
	public partial class Velralor_SequenceISBN : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		private short _Id;
		
		private short _IdGroupeISBN;
		
		private string _CodeDebut;
		
		private string _CodeFin;
		
		private string _CodeAttribue;
		
		private string _Commentaire;
		
		private int _IdLocalitePays;
		
		private byte _PourVELRALOR;
		
		private byte _PourISBNUnique;
		
		private global::System.Data.Linq.EntitySet<Velralor_SegmentISBN> _Velralor_SegmentISBN;
		
		private global::System.Data.Linq.EntityRef<Velralor_GroupeISBN> _Velralor_GroupeISBN;
		
		private global::System.Data.Linq.EntityRef<Global_Localite> _Global_Localite;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(short value);
    partial void OnIdChanged();
    partial void OnIdGroupeISBNChanging(short value);
    partial void OnIdGroupeISBNChanged();
    partial void OnCodeDebutChanging(string value);
    partial void OnCodeDebutChanged();
    partial void OnCodeFinChanging(string value);
    partial void OnCodeFinChanged();
    partial void OnCodeAttribueChanging(string value);
    partial void OnCodeAttribueChanged();
    partial void OnCommentaireChanging(string value);
    partial void OnCommentaireChanged();
    partial void OnIdLocalitePaysChanging(int value);
    partial void OnIdLocalitePaysChanged();
    partial void OnPourVELRALORChanging(byte value);
    partial void OnPourVELRALORChanged();
    partial void OnPourISBNUniqueChanging(byte value);
    partial void OnPourISBNUniqueChanged();
    #endregion
		
		public Velralor_SequenceISBN()
		{
			this._Velralor_SegmentISBN = new global::System.Data.Linq.EntitySet<Velralor_SegmentISBN>(new global::System.Action<Velralor_SegmentISBN>(this.attach_Velralor_SegmentISBN), new global::System.Action<Velralor_SegmentISBN>(this.detach_Velralor_SegmentISBN));
			this._Velralor_GroupeISBN = default(global::System.Data.Linq.EntityRef<Velralor_GroupeISBN>);
			this._Global_Localite = default(global::System.Data.Linq.EntityRef<Global_Localite>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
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


        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGroupeISBN", DbType="SmallInt NOT NULL")]
		public short IdGroupeISBN
		{
			get
			{
				return this._IdGroupeISBN;
			}
			set
			{
				if ((this._IdGroupeISBN != value))
				{
					if (this._Velralor_GroupeISBN.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdGroupeISBNChanging(value);
					this.SendPropertyChanging();
					this._IdGroupeISBN = value;
					this.SendPropertyChanged("IdGroupeISBN");
					this.OnIdGroupeISBNChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeDebut", DbType="NVarChar(13) NOT NULL", CanBeNull=false)]
		public string CodeDebut
		{
			get
			{
				return this._CodeDebut;
			}
			set
			{
				if ((this._CodeDebut != value))
				{
					this.OnCodeDebutChanging(value);
					this.SendPropertyChanging();
					this._CodeDebut = value;
					this.SendPropertyChanged("CodeDebut");
					this.OnCodeDebutChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeFin", DbType="NVarChar(13) NOT NULL", CanBeNull=false)]
		public string CodeFin
		{
			get
			{
				return this._CodeFin;
			}
			set
			{
				if ((this._CodeFin != value))
				{
					this.OnCodeFinChanging(value);
					this.SendPropertyChanging();
					this._CodeFin = value;
					this.SendPropertyChanged("CodeFin");
					this.OnCodeFinChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeAttribue", DbType="NVarChar(13) NOT NULL", CanBeNull=false)]
		public string CodeAttribue
		{
			get
			{
				return this._CodeAttribue;
			}
			set
			{
				if ((this._CodeAttribue != value))
				{
					this.OnCodeAttribueChanging(value);
					this.SendPropertyChanging();
					this._CodeAttribue = value;
					this.SendPropertyChanged("CodeAttribue");
					this.OnCodeAttribueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLocalitePays", DbType="Int NOT NULL")]
		public int IdLocalitePays
		{
			get
			{
				return this._IdLocalitePays;
			}
			set
			{
				if ((this._IdLocalitePays != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLocalitePaysChanging(value);
					this.SendPropertyChanging();
					this._IdLocalitePays = value;
					this.SendPropertyChanged("IdLocalitePays");
					this.OnIdLocalitePaysChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourVELRALOR", DbType="TinyInt NOT NULL")]
		public byte PourVELRALOR
		{
			get
			{
				return this._PourVELRALOR;
			}
			set
			{
				if ((this._PourVELRALOR != value))
				{
					this.OnPourVELRALORChanging(value);
					this.SendPropertyChanging();
					this._PourVELRALOR = value;
					this.SendPropertyChanged("PourVELRALOR");
					this.OnPourVELRALORChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PourISBNUnique", DbType="TinyInt NOT NULL")]
		public byte PourISBNUnique
		{
			get
			{
				return this._PourISBNUnique;
			}
			set
			{
				if ((this._PourISBNUnique != value))
				{
					this.OnPourISBNUniqueChanging(value);
					this.SendPropertyChanging();
					this._PourISBNUnique = value;
					this.SendPropertyChanged("PourISBNUnique");
					this.OnPourISBNUniqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentISBN_SequenceISBN", Storage="_Velralor_SegmentISBN", ThisKey="Id", OtherKey="IdSequenceISBN", DeleteRule="NO ACTION")]
		public global::System.Data.Linq.EntitySet<Velralor_SegmentISBN> Velralor_SegmentISBN
		{
			get
			{
				return this._Velralor_SegmentISBN;
			}
			set
			{
				this._Velralor_SegmentISBN.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SequenceISBN_GroupeISBN", Storage="_Velralor_GroupeISBN", ThisKey="IdGroupeISBN", OtherKey="Id", IsForeignKey=true)]
		public Velralor_GroupeISBN Velralor_GroupeISBN
		{
			get
			{
				return this._Velralor_GroupeISBN.Entity;
			}
			set
			{
				Velralor_GroupeISBN previousValue = this._Velralor_GroupeISBN.Entity;
				if (((previousValue != value) 
							|| (this._Velralor_GroupeISBN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Velralor_GroupeISBN.Entity = null;
						previousValue.Velralor_SequenceISBN.Remove(this);
					}
					this._Velralor_GroupeISBN.Entity = value;
					if ((value != null))
					{
						value.Velralor_SequenceISBN.Add(this);
						this._IdGroupeISBN = value.Id;
					}
					else
					{
						this._IdGroupeISBN = default(short);
					}
					this.SendPropertyChanged("Velralor_GroupeISBN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SequenceISBN_Localite", Storage="_Global_Localite", ThisKey="IdLocalitePays", OtherKey="Id", IsForeignKey=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_Localite.Entity = null;
						previousValue.Velralor_SequenceISBN.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.Velralor_SequenceISBN.Add(this);
						this._IdLocalitePays = value.Id;
					}
					else
					{
						this._IdLocalitePays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Velralor_SegmentISBN(Velralor_SegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_SequenceISBN = this;
		}
		
		private void detach_Velralor_SegmentISBN(Velralor_SegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_SequenceISBN = null;
		}

        static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
#pragma warning restore 1591
