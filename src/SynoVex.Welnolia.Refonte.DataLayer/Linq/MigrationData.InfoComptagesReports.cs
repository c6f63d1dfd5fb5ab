namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using SynoVex.Welnolia.Refonte.DataContracts;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Info")]
	public partial class MigrationData_Info : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _TableName;
		
		private int _SeqNr;
		
		private string _Comments;

		partial void OnCreated();
		partial void OnTableNameChanging(string value);
		partial void OnTableNameChanged();
		partial void OnSeqNrChanging(int value);
		partial void OnSeqNrChanged();
		partial void OnCommentsChanging(string value);
		partial void OnCommentsChanged();

		public MigrationData_Info()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TableName", DbType="NVarChar(64) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				if ((this._TableName != value))
				{
					this.OnTableNameChanging(value);
					this.SendPropertyChanging();
					this._TableName = value;
					this.SendPropertyChanged("TableName");
					this.OnTableNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SeqNr", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int SeqNr
		{
			get
			{
				return this._SeqNr;
			}
			set
			{
				if ((this._SeqNr != value))
				{
					this.OnSeqNrChanging(value);
					this.SendPropertyChanging();
					this._SeqNr = value;
					this.SendPropertyChanged("SeqNr");
					this.OnSeqNrChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comments", DbType="NVarChar(1024) NOT NULL", CanBeNull=false)]
		public string Comments
		{
			get
			{
				return this._Comments;
			}
			set
			{
				if ((this._Comments != value))
				{
					this.OnCommentsChanging(value);
					this.SendPropertyChanging();
					this._Comments = value;
					this.SendPropertyChanged("Comments");
					this.OnCommentsChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.MatiereChrono")]
	public partial class MigrationData_MatiereChrono : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Libelle;

		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnLibelleChanging(string value);
		partial void OnLibelleChanged();

		public MigrationData_MatiereChrono()
		{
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.nb_cnonotice_Chapeau")]
	public partial class MigrationData_Nb_cnonotice_Chapeau : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _Nb_cnonotice;
		
		private int _IdOeuvre;
		
		private int _Id;

		partial void OnCreated();
		partial void OnNb_cnonoticeChanging(decimal value);
		partial void OnNb_cnonoticeChanged();
		partial void OnIdOeuvreChanging(int value);
		partial void OnIdOeuvreChanged();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();

		public MigrationData_Nb_cnonotice_Chapeau()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="Decimal(10,0) NOT NULL")]
		public decimal Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.OnNb_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
					this.OnNb_cnonoticeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					this.OnIdOeuvreChanging(value);
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
					this.OnIdOeuvreChanged();
				}
			}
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.nb_cnonotice_Oeuvre")]
	public partial class MigrationData_Nb_cnonotice_Oeuvre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _Nb_cnonotice;
		
		private int _IdOeuvre;

		partial void OnCreated();
		partial void OnNb_cnonoticeChanging(decimal value);
		partial void OnNb_cnonoticeChanged();
		partial void OnIdOeuvreChanging(int value);
		partial void OnIdOeuvreChanged();

		public MigrationData_Nb_cnonotice_Oeuvre()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="Decimal(10,0) NOT NULL", IsPrimaryKey=true)]
		public decimal Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.OnNb_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
					this.OnNb_cnonoticeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					this.OnIdOeuvreChanging(value);
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
					this.OnIdOeuvreChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.nb_cnonotice_Produit")]
	public partial class MigrationData_Nb_cnonotice_Produit : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _Nb_cnonotice;

		partial void OnCreated();
		partial void OnNb_cnonoticeChanging(decimal value);
		partial void OnNb_cnonoticeChanged();

		public MigrationData_Nb_cnonotice_Produit()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="Decimal(10,0) NOT NULL", IsPrimaryKey=true)]
		public decimal Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.OnNb_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
					this.OnNb_cnonoticeChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this,emptyChangingEventArgs);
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.nb_cnonotice_RacineEditoriale")]
	public partial class MigrationData_Nb_cnonotice_RacineEditoriale : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _Nb_cnonotice;
		
		private int _IdRacineEditoriale;

		partial void OnCreated();
		partial void OnNb_cnonoticeChanging(decimal value);
		partial void OnNb_cnonoticeChanged();
		partial void OnIdRacineEditorialeChanging(int value);
		partial void OnIdRacineEditorialeChanged();

		public MigrationData_Nb_cnonotice_RacineEditoriale()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="Decimal(10,0) NOT NULL", IsPrimaryKey=true)]
		public decimal Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.OnNb_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
					this.OnNb_cnonoticeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRacineEditoriale", DbType="Int NOT NULL")]
		public int IdRacineEditoriale
		{
			get
			{
				return this._IdRacineEditoriale;
			}
			set
			{
				if ((this._IdRacineEditoriale != value))
				{
					this.OnIdRacineEditorialeChanging(value);
					this.SendPropertyChanging();
					this._IdRacineEditoriale = value;
					this.SendPropertyChanged("IdRacineEditoriale");
					this.OnIdRacineEditorialeChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.nb_cnonotice_rangGT_Oeuvre")]
	public partial class MigrationData_Nb_cnonotice_rangGT_Oeuvre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _Nb_cnonotice;
		
		private byte _RangGT;
		
		private byte _Rang;
		
		private int _IdOeuvre;

		partial void OnCreated();
		partial void OnNb_cnonoticeChanging(decimal value);
		partial void OnNb_cnonoticeChanged();
		partial void OnRangGTChanging(byte value);
		partial void OnRangGTChanged();
		partial void OnRangChanging(byte value);
		partial void OnRangChanged();
		partial void OnIdOeuvreChanging(int value);
		partial void OnIdOeuvreChanged();

		public MigrationData_Nb_cnonotice_rangGT_Oeuvre()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="Decimal(10,0) NOT NULL", IsPrimaryKey=true)]
		public decimal Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.OnNb_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
					this.OnNb_cnonoticeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RangGT", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte RangGT
		{
			get
			{
				return this._RangGT;
			}
			set
			{
				if ((this._RangGT != value))
				{
					this.OnRangGTChanging(value);
					this.SendPropertyChanging();
					this._RangGT = value;
					this.SendPropertyChanged("RangGT");
					this.OnRangGTChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Rang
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					this.OnIdOeuvreChanging(value);
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
					this.OnIdOeuvreChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.nb_cnonotice_Revue")]
	public partial class MigrationData_Nb_cnonotice_Revue : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private decimal _Nb_cnonotice;

		partial void OnCreated();
		partial void OnNb_cnonoticeChanging(decimal value);
		partial void OnNb_cnonoticeChanged();

		public MigrationData_Nb_cnonotice_Revue()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="Decimal(10,0) NOT NULL", IsPrimaryKey=true)]
		public decimal Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.OnNb_cnonoticeChanging(value);
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
					this.OnNb_cnonoticeChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.OeuvreObvoLioLiaisonAuteurObvoLio")]
	public partial class MigrationData_OeuvreObvoLioLiaisonAuteurObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdObvoLioOeuvre;
		
		private string _IdObvoLioAuteur;
		
		private string _ListIdObvoLioAuteur;

		partial void OnCreated();
		partial void OnIdObvoLioOeuvreChanging(string value);
		partial void OnIdObvoLioOeuvreChanged();
		partial void OnIdObvoLioAuteurChanging(string value);
		partial void OnIdObvoLioAuteurChanged();
		partial void OnListIdObvoLioAuteurChanging(string value);
		partial void OnListIdObvoLioAuteurChanged();

		public MigrationData_OeuvreObvoLioLiaisonAuteurObvoLio()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLioOeuvre", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdObvoLioOeuvre
		{
			get
			{
				return this._IdObvoLioOeuvre;
			}
			set
			{
				if ((this._IdObvoLioOeuvre != value))
				{
					this.OnIdObvoLioOeuvreChanging(value);
					this.SendPropertyChanging();
					this._IdObvoLioOeuvre = value;
					this.SendPropertyChanged("IdObvoLioOeuvre");
					this.OnIdObvoLioOeuvreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdObvoLioAuteur", DbType="Char(8)")]
		public string IdObvoLioAuteur
		{
			get
			{
				return this._IdObvoLioAuteur;
			}
			set
			{
				if ((this._IdObvoLioAuteur != value))
				{
					this.OnIdObvoLioAuteurChanging(value);
					this.SendPropertyChanging();
					this._IdObvoLioAuteur = value;
					this.SendPropertyChanged("IdObvoLioAuteur");
					this.OnIdObvoLioAuteurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListIdObvoLioAuteur", DbType="VarChar(200)")]
		public string ListIdObvoLioAuteur
		{
			get
			{
				return this._ListIdObvoLioAuteur;
			}
			set
			{
				if ((this._ListIdObvoLioAuteur != value))
				{
					this.OnListIdObvoLioAuteurChanging(value);
					this.SendPropertyChanging();
					this._ListIdObvoLioAuteur = value;
					this.SendPropertyChanged("ListIdObvoLioAuteur");
					this.OnListIdObvoLioAuteurChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.QuiToIdUtilisateur")]
	public partial class MigrationData_QuiToIdUtilisateur : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _Qui;
		
		private int _Cnt;
		
		private System.Nullable<int> _IdUtilisateur;
		
		private EntityRef<Systeme_Utilisateur> _Systeme_Utilisateur;

		partial void OnCreated();
		partial void OnQuiChanging(string value);
		partial void OnQuiChanged();
		partial void OnCntChanging(int value);
		partial void OnCntChanged();
		partial void OnIdUtilisateurChanging(System.Nullable<int> value);
		partial void OnIdUtilisateurChanged();

		public MigrationData_QuiToIdUtilisateur()
		{
			this._Systeme_Utilisateur = default(EntityRef<Systeme_Utilisateur>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Qui", DbType="NVarChar(128) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string Qui
		{
			get
			{
				return this._Qui;
			}
			set
			{
				if ((this._Qui != value))
				{
					this.OnQuiChanging(value);
					this.SendPropertyChanging();
					this._Qui = value;
					this.SendPropertyChanged("Qui");
					this.OnQuiChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cnt", DbType="Int NOT NULL")]
		public int Cnt
		{
			get
			{
				return this._Cnt;
			}
			set
			{
				if ((this._Cnt != value))
				{
					this.OnCntChanging(value);
					this.SendPropertyChanging();
					this._Cnt = value;
					this.SendPropertyChanged("Cnt");
					this.OnCntChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdUtilisateur", DbType="Int")]
		public System.Nullable<int> IdUtilisateur
		{
			get
			{
				return this._IdUtilisateur;
			}
			set
			{
				if ((this._IdUtilisateur != value))
				{
					if (this._Systeme_Utilisateur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdUtilisateurChanging(value);
					this.SendPropertyChanging();
					this._IdUtilisateur = value;
					this.SendPropertyChanged("IdUtilisateur");
					this.OnIdUtilisateurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_QuiToIdUtilisateur_Utilisateur", Storage="_Systeme_Utilisateur", ThisKey="IdUtilisateur", OtherKey="Id", IsForeignKey=true)]
		public Systeme_Utilisateur Systeme_Utilisateur
		{
			get
			{
				return this._Systeme_Utilisateur.Entity;
			}
			set
			{
				Systeme_Utilisateur previousValue = this._Systeme_Utilisateur.Entity;
				if (((previousValue != value) 
							|| (this._Systeme_Utilisateur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Systeme_Utilisateur.Entity = null;
						previousValue.MigrationData_QuiToIdUtilisateur.Remove(this);
					}
					this._Systeme_Utilisateur.Entity = value;
					if ((value != null))
					{
						value.MigrationData_QuiToIdUtilisateur.Add(this);
						this._IdUtilisateur = value.Id;
					}
					else
					{
						this._IdUtilisateur = default(Nullable<int>);
					}
					this.SendPropertyChanged("Systeme_Utilisateur");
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Report_LiensDeComm")]
	public partial class MigrationData_Report_LiensDeComm : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Cg_ccible;
		
		private string _Message;

		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnCg_ccibleChanging(string value);
		partial void OnCg_ccibleChanged();
		partial void OnMessageChanging(string value);
		partial void OnMessageChanged();

		public MigrationData_Report_LiensDeComm()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cg_ccible", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Cg_ccible
		{
			get
			{
				return this._Cg_ccible;
			}
			set
			{
				if ((this._Cg_ccible != value))
				{
					this.OnCg_ccibleChanging(value);
					this.SendPropertyChanging();
					this._Cg_ccible = value;
					this.SendPropertyChanged("Cg_ccible");
					this.OnCg_ccibleChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Message", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				if ((this._Message != value))
				{
					this.OnMessageChanging(value);
					this.SendPropertyChanging();
					this._Message = value;
					this.SendPropertyChanged("Message");
					this.OnMessageChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Report_SpecialiteMarque")]
	public partial class MigrationData_Report_SpecialiteMarque : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _Etape;
		
		private byte _IdRaison;
		
		private int _IdMarque;
		
		private short _IdSpecialite;
		
		private int _CntEnregistrements;

		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnEtapeChanging(byte value);
		partial void OnEtapeChanged();
		partial void OnIdRaisonChanging(byte value);
		partial void OnIdRaisonChanged();
		partial void OnIdMarqueChanging(int value);
		partial void OnIdMarqueChanged();
		partial void OnIdSpecialiteChanging(short value);
		partial void OnIdSpecialiteChanged();
		partial void OnCntEnregistrementsChanging(int value);
		partial void OnCntEnregistrementsChanged();

		public MigrationData_Report_SpecialiteMarque()
		{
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Etape", DbType="TinyInt NOT NULL")]
		public byte Etape
		{
			get
			{
				return this._Etape;
			}
			set
			{
				if ((this._Etape != value))
				{
					this.OnEtapeChanging(value);
					this.SendPropertyChanging();
					this._Etape = value;
					this.SendPropertyChanged("Etape");
					this.OnEtapeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRaison", DbType="TinyInt NOT NULL")]
		public byte IdRaison
		{
			get
			{
				return this._IdRaison;
			}
			set
			{
				if ((this._IdRaison != value))
				{
					this.OnIdRaisonChanging(value);
					this.SendPropertyChanging();
					this._IdRaison = value;
					this.SendPropertyChanged("IdRaison");
					this.OnIdRaisonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarque", DbType="Int NOT NULL")]
		public int IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					this.OnIdMarqueChanging(value);
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
					this.OnIdMarqueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSpecialite", DbType="SmallInt NOT NULL")]
		public short IdSpecialite
		{
			get
			{
				return this._IdSpecialite;
			}
			set
			{
				if ((this._IdSpecialite != value))
				{
					this.OnIdSpecialiteChanging(value);
					this.SendPropertyChanging();
					this._IdSpecialite = value;
					this.SendPropertyChanged("IdSpecialite");
					this.OnIdSpecialiteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CntEnregistrements", DbType="Int NOT NULL")]
		public int CntEnregistrements
		{
			get
			{
				return this._CntEnregistrements;
			}
			set
			{
				if ((this._CntEnregistrements != value))
				{
					this.OnCntEnregistrementsChanging(value);
					this.SendPropertyChanging();
					this._CntEnregistrements = value;
					this.SendPropertyChanged("CntEnregistrements");
					this.OnCntEnregistrementsChanged();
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
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.ResumeNonIdentique")]
	public partial class MigrationData_ResumeNonIdentique : EntityBase
	{
		private int _IdOeuvre;
		
		private int _IdEnregistrement;
		
		private bool _Heritage;

		partial void OnCreated();
		partial void OnIdOeuvreChanging(int value);
		partial void OnIdOeuvreChanged();
		partial void OnIdEnregistrementChanging(int value);
		partial void OnIdEnregistrementChanged();
		partial void OnHeritageChanging(bool value);
		partial void OnHeritageChanged();

		public MigrationData_ResumeNonIdentique()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL")]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				if ((this._IdOeuvre != value))
				{
					this.OnIdOeuvreChanging(value);
					this._IdOeuvre = value;
					this.OnIdOeuvreChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int NOT NULL")]
		public int IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				if ((this._IdEnregistrement != value))
				{
					this.OnIdEnregistrementChanging(value);
					this._IdEnregistrement = value;
					this.OnIdEnregistrementChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Heritage", DbType="Bit NOT NULL")]
		public bool Heritage
		{
			get
			{
				return this._Heritage;
			}
			set
			{
				if ((this._Heritage != value))
				{
					this.OnHeritageChanging(value);
					this._Heritage = value;
					this.OnHeritageChanged();
				}
			}
		}
	}
}
#pragma warning restore 1591
