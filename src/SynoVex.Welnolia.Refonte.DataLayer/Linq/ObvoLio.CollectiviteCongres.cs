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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Collectivite")]
	public partial class ObvoLio_Collectivite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private string _EmploiRameau;
		
		private string _TypeEmploiRameau;
		
		private string _SubGeo;
		
		private byte _IdGenre;
		
		private int _IdNationalite;
		
		private string _DateDebut;
		
		private string _DateFin;
		
		private System.Xml.Linq.XElement _IdLanguesEcriture;
		
		private System.Xml.Linq.XElement _IdLanguesTraduction;
		
		private System.Nullable<System.DateTime> _QuandCreation;
		
		private bool _RenvoiOrientation;
		
		private bool _RenvoiEquivalence;
		
		private string _Source;
		
		private string _Adresse;
		
		private string _NoteApplication;
		
		private string _ARK;
		
		private string _ISNI;
		
		private bool _Adaptation;

		private System.Data.Linq.EntityRef<Collectivite_Genre> _Collectivite_Genre;

		private System.Data.Linq.EntityRef<Global_Localite> _Global_Localite;

		private System.Data.Linq.EntitySet<ObvoLio_CollectiviteForme> _ObvoLio_CollectiviteForme;

		private System.Data.Linq.EntityRef<Collectivite_NoticeObvoLio> _Collectivite_NoticeObvoLio;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdNoticeChanging(string value);
    partial void OnIdNoticeChanged();
    partial void OnEmploiRameauChanging(string value);
    partial void OnEmploiRameauChanged();
    partial void OnTypeEmploiRameauChanging(string value);
    partial void OnTypeEmploiRameauChanged();
    partial void OnSubGeoChanging(string value);
    partial void OnSubGeoChanged();
    partial void OnIdGenreChanging(byte value);
    partial void OnIdGenreChanged();
    partial void OnIdNationaliteChanging(int value);
    partial void OnIdNationaliteChanged();
    partial void OnDateDebutChanging(string value);
    partial void OnDateDebutChanged();
    partial void OnDateFinChanging(string value);
    partial void OnDateFinChanged();
    partial void OnIdLanguesEcritureChanging(System.Xml.Linq.XElement value);
    partial void OnIdLanguesEcritureChanged();
    partial void OnIdLanguesTraductionChanging(System.Xml.Linq.XElement value);
    partial void OnIdLanguesTraductionChanged();
    partial void OnQuandCreationChanging(System.Nullable<System.DateTime> value);
    partial void OnQuandCreationChanged();
    partial void OnRenvoiOrientationChanging(bool value);
    partial void OnRenvoiOrientationChanged();
    partial void OnRenvoiEquivalenceChanging(bool value);
    partial void OnRenvoiEquivalenceChanged();
    partial void OnSourceChanging(string value);
    partial void OnSourceChanged();
    partial void OnAdresseChanging(string value);
    partial void OnAdresseChanged();
    partial void OnNoteApplicationChanging(string value);
    partial void OnNoteApplicationChanged();
    partial void OnARKChanging(string value);
    partial void OnARKChanged();
    partial void OnISNIChanging(string value);
    partial void OnISNIChanged();
    partial void OnAdaptationChanging(bool value);
    partial void OnAdaptationChanged();
    #endregion

		public ObvoLio_Collectivite()
		{
			this._Collectivite_Genre = default(System.Data.Linq.EntityRef<Collectivite_Genre>);
			this._Global_Localite = default(System.Data.Linq.EntityRef<Global_Localite>);
			this._ObvoLio_CollectiviteForme = new System.Data.Linq.EntitySet<ObvoLio_CollectiviteForme>(new System.Action<ObvoLio_CollectiviteForme>(this.attach_ObvoLio_CollectiviteForme), new System.Action<ObvoLio_CollectiviteForme>(this.detach_ObvoLio_CollectiviteForme));
			this._Collectivite_NoticeObvoLio = default(System.Data.Linq.EntityRef<Collectivite_NoticeObvoLio>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					this.OnIdNoticeChanging(value);
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
					this.OnIdNoticeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploiRameau", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string EmploiRameau
		{
			get
			{
				return this._EmploiRameau;
			}
			set
			{
				if ((this._EmploiRameau != value))
				{
					this.OnEmploiRameauChanging(value);
					this.SendPropertyChanging();
					this._EmploiRameau = value;
					this.SendPropertyChanged("EmploiRameau");
					this.OnEmploiRameauChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeEmploiRameau", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string TypeEmploiRameau
		{
			get
			{
				return this._TypeEmploiRameau;
			}
			set
			{
				if ((this._TypeEmploiRameau != value))
				{
					this.OnTypeEmploiRameauChanging(value);
					this.SendPropertyChanging();
					this._TypeEmploiRameau = value;
					this.SendPropertyChanged("TypeEmploiRameau");
					this.OnTypeEmploiRameauChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubGeo", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string SubGeo
		{
			get
			{
				return this._SubGeo;
			}
			set
			{
				if ((this._SubGeo != value))
				{
					this.OnSubGeoChanging(value);
					this.SendPropertyChanging();
					this._SubGeo = value;
					this.SendPropertyChanged("SubGeo");
					this.OnSubGeoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="TinyInt NOT NULL")]
		public byte IdGenre
		{
			get
			{
				return this._IdGenre;
			}
			set
			{
				if ((this._IdGenre != value))
				{
					if (this._Collectivite_Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdGenreChanging(value);
					this.SendPropertyChanging();
					this._IdGenre = value;
					this.SendPropertyChanged("IdGenre");
					this.OnIdGenreChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNationalite", DbType="Int NOT NULL")]
		public int IdNationalite
		{
			get
			{
				return this._IdNationalite;
			}
			set
			{
				if ((this._IdNationalite != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNationaliteChanging(value);
					this.SendPropertyChanging();
					this._IdNationalite = value;
					this.SendPropertyChanged("IdNationalite");
					this.OnIdNationaliteChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
					this.OnDateDebutChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.OnDateFinChanging(value);
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
					this.OnDateFinChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesEcriture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesEcriture
		{
			get
			{
				return this._IdLanguesEcriture;
			}
			set
			{
				if ((this._IdLanguesEcriture != value))
				{
					this.OnIdLanguesEcritureChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesEcriture = value;
					this.SendPropertyChanged("IdLanguesEcriture");
					this.OnIdLanguesEcritureChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesTraduction", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesTraduction
		{
			get
			{
				return this._IdLanguesTraduction;
			}
			set
			{
				if ((this._IdLanguesTraduction != value))
				{
					this.OnIdLanguesTraductionChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesTraduction = value;
					this.SendPropertyChanged("IdLanguesTraduction");
					this.OnIdLanguesTraductionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiOrientation", DbType="Bit NOT NULL")]
		public bool RenvoiOrientation
		{
			get
			{
				return this._RenvoiOrientation;
			}
			set
			{
				if ((this._RenvoiOrientation != value))
				{
					this.OnRenvoiOrientationChanging(value);
					this.SendPropertyChanging();
					this._RenvoiOrientation = value;
					this.SendPropertyChanged("RenvoiOrientation");
					this.OnRenvoiOrientationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiEquivalence", DbType="Bit NOT NULL")]
		public bool RenvoiEquivalence
		{
			get
			{
				return this._RenvoiEquivalence;
			}
			set
			{
				if ((this._RenvoiEquivalence != value))
				{
					this.OnRenvoiEquivalenceChanging(value);
					this.SendPropertyChanging();
					this._RenvoiEquivalence = value;
					this.SendPropertyChanged("RenvoiEquivalence");
					this.OnRenvoiEquivalenceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.OnSourceChanging(value);
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
					this.OnSourceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adresse", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Adresse
		{
			get
			{
				return this._Adresse;
			}
			set
			{
				if ((this._Adresse != value))
				{
					this.OnAdresseChanging(value);
					this.SendPropertyChanging();
					this._Adresse = value;
					this.SendPropertyChanged("Adresse");
					this.OnAdresseChanged();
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
					this.OnNoteApplicationChanging(value);
					this.SendPropertyChanging();
					this._NoteApplication = value;
					this.SendPropertyChanged("NoteApplication");
					this.OnNoteApplicationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ARK", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ARK
		{
			get
			{
				return this._ARK;
			}
			set
			{
				if ((this._ARK != value))
				{
					this.OnARKChanging(value);
					this.SendPropertyChanging();
					this._ARK = value;
					this.SendPropertyChanged("ARK");
					this.OnARKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISNI", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ISNI
		{
			get
			{
				return this._ISNI;
			}
			set
			{
				if ((this._ISNI != value))
				{
					this.OnISNIChanging(value);
					this.SendPropertyChanging();
					this._ISNI = value;
					this.SendPropertyChanged("ISNI");
					this.OnISNIChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adaptation", DbType="Bit NOT NULL")]
		public bool Adaptation
		{
			get
			{
				return this._Adaptation;
			}
			set
			{
				if ((this._Adaptation != value))
				{
					this.OnAdaptationChanging(value);
					this.SendPropertyChanging();
					this._Adaptation = value;
					this.SendPropertyChanged("Adaptation");
					this.OnAdaptationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Genre", Storage="_Collectivite_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Collectivite_Genre Collectivite_Genre
		{
			get
			{
				return this._Collectivite_Genre.Entity;
			}
			set
			{
				Collectivite_Genre previousValue = this._Collectivite_Genre.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_Genre.Entity = null;
						previousValue.ObvoLio_Collectivite.Remove(this);
					}
					this._Collectivite_Genre.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Collectivite.Add(this);
						this._IdGenre = value.Id;
					}
					else
					{
						this._IdGenre = default(byte);
					}
					this.SendPropertyChanged("Collectivite_Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Localite", Storage="_Global_Localite", ThisKey="IdNationalite", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ObvoLio_Collectivite.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Collectivite.Add(this);
						this._IdNationalite = value.Id;
					}
					else
					{
						this._IdNationalite = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CollectiviteForme_Collectivite", Storage="_ObvoLio_CollectiviteForme", ThisKey="IdNotice", OtherKey="IdNotice", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<ObvoLio_CollectiviteForme> ObvoLio_CollectiviteForme
		{
			get
			{
				return this._ObvoLio_CollectiviteForme;
			}
			set
			{
				this._ObvoLio_CollectiviteForme.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Notice", Storage="_Collectivite_NoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Collectivite_NoticeObvoLio Collectivite_NoticeObvoLio
		{
			get
			{
				return this._Collectivite_NoticeObvoLio.Entity;
			}
			set
			{
				Collectivite_NoticeObvoLio previousValue = this._Collectivite_NoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Collectivite_NoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Collectivite_NoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Collectivite = null;
					}
					this._Collectivite_NoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Collectivite = this;
					}
					this.SendPropertyChanged("Collectivite_NoticeObvoLio");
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
		
		private void attach_ObvoLio_CollectiviteForme(ObvoLio_CollectiviteForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Collectivite = this;
		}
		
		private void detach_ObvoLio_CollectiviteForme(ObvoLio_CollectiviteForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Collectivite = null;
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Congres")]
	public partial class ObvoLio_Congres : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private string _EmploiRameau;
		
		private string _TypeEmploiRameau;
		
		private string _SubGeo;
		
		private int _IdNationalite;
		
		private string _DateDebut;
		
		private string _DateFin;
		
		private System.Xml.Linq.XElement _IdLanguesEcriture;
		
		private System.Xml.Linq.XElement _IdLanguesTraduction;
		
		private byte _IdGenre;
		
		private System.Nullable<System.DateTime> _QuandCreation;
		
		private bool _RenvoiOrientation;
		
		private bool _RenvoiEquivalence;
		
		private string _Source;
		
		private string _Adresse;
		
		private string _NoteApplication;
		
		private string _ARK;
		
		private string _ISNI;
		
		private bool _Adaptation;

		private System.Data.Linq.EntityRef<Congres_Genre> _Congres_Genre;
		
		private System.Data.Linq.EntityRef<Global_Localite> _Global_Localite;

		private System.Data.Linq.EntitySet<ObvoLio_CongresForme> _ObvoLio_CongresForme;

		private System.Data.Linq.EntityRef<Congres_NoticeObvoLio> _Congres_NoticeObvoLio;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdNoticeChanging(string value);
    partial void OnIdNoticeChanged();
    partial void OnEmploiRameauChanging(string value);
    partial void OnEmploiRameauChanged();
    partial void OnTypeEmploiRameauChanging(string value);
    partial void OnTypeEmploiRameauChanged();
    partial void OnSubGeoChanging(string value);
    partial void OnSubGeoChanged();
    partial void OnIdNationaliteChanging(int value);
    partial void OnIdNationaliteChanged();
    partial void OnDateDebutChanging(string value);
    partial void OnDateDebutChanged();
    partial void OnDateFinChanging(string value);
    partial void OnDateFinChanged();
    partial void OnIdLanguesEcritureChanging(System.Xml.Linq.XElement value);
    partial void OnIdLanguesEcritureChanged();
    partial void OnIdLanguesTraductionChanging(System.Xml.Linq.XElement value);
    partial void OnIdLanguesTraductionChanged();
    partial void OnIdGenreChanging(byte value);
    partial void OnIdGenreChanged();
    partial void OnQuandCreationChanging(System.Nullable<System.DateTime> value);
    partial void OnQuandCreationChanged();
    partial void OnRenvoiOrientationChanging(bool value);
    partial void OnRenvoiOrientationChanged();
    partial void OnRenvoiEquivalenceChanging(bool value);
    partial void OnRenvoiEquivalenceChanged();
    partial void OnSourceChanging(string value);
    partial void OnSourceChanged();
    partial void OnAdresseChanging(string value);
    partial void OnAdresseChanged();
    partial void OnNoteApplicationChanging(string value);
    partial void OnNoteApplicationChanged();
    partial void OnARKChanging(string value);
    partial void OnARKChanged();
    partial void OnISNIChanging(string value);
    partial void OnISNIChanged();
    partial void OnAdaptationChanging(bool value);
    partial void OnAdaptationChanged();
    #endregion

		public ObvoLio_Congres()
		{
			this._Congres_Genre = default(System.Data.Linq.EntityRef<Congres_Genre>);
			this._Global_Localite = default(System.Data.Linq.EntityRef<Global_Localite>);
			this._ObvoLio_CongresForme = new System.Data.Linq.EntitySet<ObvoLio_CongresForme>(new System.Action<ObvoLio_CongresForme>(this.attach_ObvoLio_CongresForme), new System.Action<ObvoLio_CongresForme>(this.detach_ObvoLio_CongresForme));
			this._Congres_NoticeObvoLio = default(System.Data.Linq.EntityRef<Congres_NoticeObvoLio>);
			OnCreated();
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					this.OnIdNoticeChanging(value);
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
					this.OnIdNoticeChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmploiRameau", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string EmploiRameau
		{
			get
			{
				return this._EmploiRameau;
			}
			set
			{
				if ((this._EmploiRameau != value))
				{
					this.OnEmploiRameauChanging(value);
					this.SendPropertyChanging();
					this._EmploiRameau = value;
					this.SendPropertyChanged("EmploiRameau");
					this.OnEmploiRameauChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TypeEmploiRameau", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string TypeEmploiRameau
		{
			get
			{
				return this._TypeEmploiRameau;
			}
			set
			{
				if ((this._TypeEmploiRameau != value))
				{
					this.OnTypeEmploiRameauChanging(value);
					this.SendPropertyChanging();
					this._TypeEmploiRameau = value;
					this.SendPropertyChanged("TypeEmploiRameau");
					this.OnTypeEmploiRameauChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubGeo", DbType="Char(1) NOT NULL", CanBeNull=false)]
		public string SubGeo
		{
			get
			{
				return this._SubGeo;
			}
			set
			{
				if ((this._SubGeo != value))
				{
					this.OnSubGeoChanging(value);
					this.SendPropertyChanging();
					this._SubGeo = value;
					this.SendPropertyChanged("SubGeo");
					this.OnSubGeoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNationalite", DbType="Int NOT NULL")]
		public int IdNationalite
		{
			get
			{
				return this._IdNationalite;
			}
			set
			{
				if ((this._IdNationalite != value))
				{
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNationaliteChanging(value);
					this.SendPropertyChanging();
					this._IdNationalite = value;
					this.SendPropertyChanged("IdNationalite");
					this.OnIdNationaliteChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateDebut", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateDebut
		{
			get
			{
				return this._DateDebut;
			}
			set
			{
				if ((this._DateDebut != value))
				{
					this.OnDateDebutChanging(value);
					this.SendPropertyChanging();
					this._DateDebut = value;
					this.SendPropertyChanged("DateDebut");
					this.OnDateDebutChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateFin", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string DateFin
		{
			get
			{
				return this._DateFin;
			}
			set
			{
				if ((this._DateFin != value))
				{
					this.OnDateFinChanging(value);
					this.SendPropertyChanging();
					this._DateFin = value;
					this.SendPropertyChanged("DateFin");
					this.OnDateFinChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesEcriture", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesEcriture
		{
			get
			{
				return this._IdLanguesEcriture;
			}
			set
			{
				if ((this._IdLanguesEcriture != value))
				{
					this.OnIdLanguesEcritureChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesEcriture = value;
					this.SendPropertyChanged("IdLanguesEcriture");
					this.OnIdLanguesEcritureChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLanguesTraduction", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement IdLanguesTraduction
		{
			get
			{
				return this._IdLanguesTraduction;
			}
			set
			{
				if ((this._IdLanguesTraduction != value))
				{
					this.OnIdLanguesTraductionChanging(value);
					this.SendPropertyChanging();
					this._IdLanguesTraduction = value;
					this.SendPropertyChanged("IdLanguesTraduction");
					this.OnIdLanguesTraductionChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdGenre", DbType="TinyInt NOT NULL")]
		public byte IdGenre
		{
			get
			{
				return this._IdGenre;
			}
			set
			{
				if ((this._IdGenre != value))
				{
					if (this._Congres_Genre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdGenreChanging(value);
					this.SendPropertyChanging();
					this._IdGenre = value;
					this.SendPropertyChanged("IdGenre");
					this.OnIdGenreChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandCreation", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandCreation
		{
			get
			{
				return this._QuandCreation;
			}
			set
			{
				if ((this._QuandCreation != value))
				{
					this.OnQuandCreationChanging(value);
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
					this.OnQuandCreationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiOrientation", DbType="Bit NOT NULL")]
		public bool RenvoiOrientation
		{
			get
			{
				return this._RenvoiOrientation;
			}
			set
			{
				if ((this._RenvoiOrientation != value))
				{
					this.OnRenvoiOrientationChanging(value);
					this.SendPropertyChanging();
					this._RenvoiOrientation = value;
					this.SendPropertyChanged("RenvoiOrientation");
					this.OnRenvoiOrientationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RenvoiEquivalence", DbType="Bit NOT NULL")]
		public bool RenvoiEquivalence
		{
			get
			{
				return this._RenvoiEquivalence;
			}
			set
			{
				if ((this._RenvoiEquivalence != value))
				{
					this.OnRenvoiEquivalenceChanging(value);
					this.SendPropertyChanging();
					this._RenvoiEquivalence = value;
					this.SendPropertyChanged("RenvoiEquivalence");
					this.OnRenvoiEquivalenceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Source", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Source
		{
			get
			{
				return this._Source;
			}
			set
			{
				if ((this._Source != value))
				{
					this.OnSourceChanging(value);
					this.SendPropertyChanging();
					this._Source = value;
					this.SendPropertyChanged("Source");
					this.OnSourceChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adresse", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Adresse
		{
			get
			{
				return this._Adresse;
			}
			set
			{
				if ((this._Adresse != value))
				{
					this.OnAdresseChanging(value);
					this.SendPropertyChanging();
					this._Adresse = value;
					this.SendPropertyChanged("Adresse");
					this.OnAdresseChanged();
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
					this.OnNoteApplicationChanging(value);
					this.SendPropertyChanging();
					this._NoteApplication = value;
					this.SendPropertyChanged("NoteApplication");
					this.OnNoteApplicationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ARK", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string ARK
		{
			get
			{
				return this._ARK;
			}
			set
			{
				if ((this._ARK != value))
				{
					this.OnARKChanging(value);
					this.SendPropertyChanging();
					this._ARK = value;
					this.SendPropertyChanged("ARK");
					this.OnARKChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ISNI", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ISNI
		{
			get
			{
				return this._ISNI;
			}
			set
			{
				if ((this._ISNI != value))
				{
					this.OnISNIChanging(value);
					this.SendPropertyChanging();
					this._ISNI = value;
					this.SendPropertyChanged("ISNI");
					this.OnISNIChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Adaptation", DbType="Bit NOT NULL")]
		public bool Adaptation
		{
			get
			{
				return this._Adaptation;
			}
			set
			{
				if ((this._Adaptation != value))
				{
					this.OnAdaptationChanging(value);
					this.SendPropertyChanging();
					this._Adaptation = value;
					this.SendPropertyChanged("Adaptation");
					this.OnAdaptationChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_GenreCongres", Storage="_Congres_Genre", ThisKey="IdGenre", OtherKey="Id", IsForeignKey=true)]
		public Congres_Genre Congres_Genre
		{
			get
			{
				return this._Congres_Genre.Entity;
			}
			set
			{
				Congres_Genre previousValue = this._Congres_Genre.Entity;
				if (((previousValue != value) 
							|| (this._Congres_Genre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_Genre.Entity = null;
						previousValue.ObvoLio_Congres.Remove(this);
					}
					this._Congres_Genre.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Congres.Add(this);
						this._IdGenre = value.Id;
					}
					else
					{
						this._IdGenre = default(byte);
					}
					this.SendPropertyChanged("Congres_Genre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Localite", Storage="_Global_Localite", ThisKey="IdNationalite", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ObvoLio_Congres.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Congres.Add(this);
						this._IdNationalite = value.Id;
					}
					else
					{
						this._IdNationalite = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CongresForme_Congres", Storage="_ObvoLio_CongresForme", ThisKey="IdNotice", OtherKey="IdNotice", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<ObvoLio_CongresForme> ObvoLio_CongresForme
		{
			get
			{
				return this._ObvoLio_CongresForme;
			}
			set
			{
				this._ObvoLio_CongresForme.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NoticeObvoLio_Notice", Storage="_Congres_NoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Congres_NoticeObvoLio Congres_NoticeObvoLio
		{
			get
			{
				return this._Congres_NoticeObvoLio.Entity;
			}
			set
			{
				Congres_NoticeObvoLio previousValue = this._Congres_NoticeObvoLio.Entity;
				if (((previousValue != value) 
							|| (this._Congres_NoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Congres_NoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Congres = null;
					}
					this._Congres_NoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Congres = this;
					}
					this.SendPropertyChanged("Congres_NoticeObvoLio");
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

		private void attach_ObvoLio_CongresForme(ObvoLio_CongresForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Congres = this;
		}
		
		private void detach_ObvoLio_CongresForme(ObvoLio_CongresForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Congres = null;
		}
	}
}
#pragma warning restore 1591
