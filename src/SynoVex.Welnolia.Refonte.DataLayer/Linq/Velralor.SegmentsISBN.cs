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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Velralor.AttributionSegmentISBN")]
	public class Velralor_AttributionSegmentISBN : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdSegmentISBN;
		
		private System.Nullable<int> _IdLibelleMarqueVELRALOR;
		
		private System.Nullable<int> _IdActeurJuridiqueDestinataire;
		
		private System.Nullable<int> _IdActeurJuridiqueDemandeur;
		
		private System.Nullable<System.DateTime> _DateAttribution;
		
		private byte _EnvoyeAgenceInternationale;
		
		private System.Nullable<System.DateTime> _DateEnvoyAgenceInternationale;
		
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Societe_ActeurJuridique> _IdActeurJuridiqueDestinataireSociete_ActeurJuridique;
		
		private EntityRef<Societe_LibelleMarque> _Societe_LibelleMarque;
		
		private EntityRef<Velralor_SegmentISBN> _Velralor_SegmentISBN;
		
		#region Constructeurs
		public Velralor_AttributionSegmentISBN()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._IdActeurJuridiqueDestinataireSociete_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_LibelleMarque = default(EntityRef<Societe_LibelleMarque>);
			this._Velralor_SegmentISBN = default(EntityRef<Velralor_SegmentISBN>);
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSegmentISBN", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdSegmentISBN
		{
			get
			{
				return this._IdSegmentISBN;
			}
			set
			{
				if ((this._IdSegmentISBN != value))
				{
					if (this._Velralor_SegmentISBN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSegmentISBN = value;
					this.SendPropertyChanged("IdSegmentISBN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLibelleMarqueVELRALOR", DbType="Int")]
		public System.Nullable<int> IdLibelleMarqueVELRALOR
		{
			get
			{
				return this._IdLibelleMarqueVELRALOR;
			}
			set
			{
				if ((this._IdLibelleMarqueVELRALOR != value))
				{
					if (this._Societe_LibelleMarque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLibelleMarqueVELRALOR = value;
					this.SendPropertyChanged("IdLibelleMarqueVELRALOR");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueDestinataire", DbType="Int")]
		public System.Nullable<int> IdActeurJuridiqueDestinataire
		{
			get
			{
				return this._IdActeurJuridiqueDestinataire;
			}
			set
			{
				if ((this._IdActeurJuridiqueDestinataire != value))
				{
					if (this._IdActeurJuridiqueDestinataireSociete_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridiqueDestinataire = value;
					this.SendPropertyChanged("IdActeurJuridiqueDestinataire");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdActeurJuridiqueDemandeur", DbType="Int")]
		public System.Nullable<int> IdActeurJuridiqueDemandeur
		{
			get
			{
				return this._IdActeurJuridiqueDemandeur;
			}
			set
			{
				if ((this._IdActeurJuridiqueDemandeur != value))
				{
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridiqueDemandeur = value;
					this.SendPropertyChanged("IdActeurJuridiqueDemandeur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateAttribution", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> DateAttribution
		{
			get
			{
				return this._DateAttribution;
			}
			set
			{
				if ((this._DateAttribution != value))
				{
					this.SendPropertyChanging();
					this._DateAttribution = value;
					this.SendPropertyChanged("DateAttribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnvoyeAgenceInternationale", DbType="TinyInt NOT NULL")]
		public byte EnvoyeAgenceInternationale
		{
			get
			{
				return this._EnvoyeAgenceInternationale;
			}
			set
			{
				if ((this._EnvoyeAgenceInternationale != value))
				{
					this.SendPropertyChanging();
					this._EnvoyeAgenceInternationale = value;
					this.SendPropertyChanged("EnvoyeAgenceInternationale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateEnvoyAgenceInternationale", DbType="SmallDateTime")]
		public System.Nullable<System.DateTime> DateEnvoyAgenceInternationale
		{
			get
			{
				return this._DateEnvoyAgenceInternationale;
			}
			set
			{
				if ((this._DateEnvoyAgenceInternationale != value))
				{
					this.SendPropertyChanging();
					this._DateEnvoyAgenceInternationale = value;
					this.SendPropertyChanged("DateEnvoyAgenceInternationale");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_ActeurJuridique_Demandeur", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridiqueDemandeur", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Velralor_AttributionSegmentISBN.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Velralor_AttributionSegmentISBN.Add(this);
						this._IdActeurJuridiqueDemandeur = value.Id;
					}
					else
					{
						this._IdActeurJuridiqueDemandeur = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}

		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_ActeurJuridique_Destinataire", Storage="_IdActeurJuridiqueDestinataireSociete_ActeurJuridique", ThisKey="IdActeurJuridiqueDestinataire", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique IdActeurJuridiqueDestinataireSociete_ActeurJuridique
		{
			get
			{
				return this._IdActeurJuridiqueDestinataireSociete_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._IdActeurJuridiqueDestinataireSociete_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._IdActeurJuridiqueDestinataireSociete_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdActeurJuridiqueDestinataireSociete_ActeurJuridique.Entity = null;
						previousValue.AttributionSegmentISBN_ActeurJuridique_Destinataire.Remove(this);
					}
					this._IdActeurJuridiqueDestinataireSociete_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.AttributionSegmentISBN_ActeurJuridique_Destinataire.Add(this);
						this._IdActeurJuridiqueDestinataire = value.Id;
					}
					else
					{
						this._IdActeurJuridiqueDestinataire = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdActeurJuridiqueDestinataireSociete_ActeurJuridique");
				}
			}
		}

		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_LibelleMarque", Storage="_Societe_LibelleMarque", ThisKey="IdLibelleMarqueVELRALOR", OtherKey="Id", IsForeignKey=true)]
		public Societe_LibelleMarque Societe_LibelleMarque
		{
			get
			{
				return this._Societe_LibelleMarque.Entity;
			}
			set
			{
				Societe_LibelleMarque previousValue = this._Societe_LibelleMarque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_LibelleMarque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_LibelleMarque.Entity = null;
						previousValue.Velralor_AttributionSegmentISBN.Remove(this);
					}
					this._Societe_LibelleMarque.Entity = value;
					if ((value != null))
					{
						value.Velralor_AttributionSegmentISBN.Add(this);
						this._IdLibelleMarqueVELRALOR = value.Id;
					}
					else
					{
						this._IdLibelleMarqueVELRALOR = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_LibelleMarque");
				}
			}
		}

		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_SegmentISBN", Storage="_Velralor_SegmentISBN", ThisKey="IdSegmentISBN", OtherKey="Id", IsForeignKey=true)]
		public Velralor_SegmentISBN Velralor_SegmentISBN
		{
			get
			{
				return this._Velralor_SegmentISBN.Entity;
			}
			set
			{
				Velralor_SegmentISBN previousValue = this._Velralor_SegmentISBN.Entity;
				if (((previousValue != value) 
							|| (this._Velralor_SegmentISBN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Velralor_SegmentISBN.Entity = null;
						previousValue.Velralor_AttributionSegmentISBN = null;
					}
					this._Velralor_SegmentISBN.Entity = value;
					if ((value != null))
					{
						value.Velralor_AttributionSegmentISBN = this;
						this._IdSegmentISBN = value.Id;
					}
					else
					{
						this._IdSegmentISBN = default(int);
					}
					this.SendPropertyChanged("Velralor_SegmentISBN");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		// réception de déclenchement de l'évènement PropertyChanging
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		// réception de déclenchement de l'évènement PropertyChanged
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Velralor.GroupeISBN")]
    public class Velralor_GroupeISBN: EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _Affichage;
		
		private string _CommentaireEn;
		
		private EntitySet<Velralor_SequenceISBN> _Velralor_SequenceISBN;

        #region Constructeurs
        public Velralor_GroupeISBN()
		{
			this._Velralor_SequenceISBN = new EntitySet<Velralor_SequenceISBN>(new Action<Velralor_SequenceISBN>(this.attach_Velralor_SequenceISBN), new Action<Velralor_SequenceISBN>(this.detach_Velralor_SequenceISBN));
		}
        #endregion

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(10) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Affichage", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string Affichage
		{
			get
			{
				return this._Affichage;
			}
			set
			{
				if ((this._Affichage != value))
				{
					this.SendPropertyChanging();
					this._Affichage = value;
					this.SendPropertyChanged("Affichage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CommentaireEn", DbType="NVarChar(128) NOT NULL", CanBeNull=false)]
		public string CommentaireEn
		{
			get
			{
				return this._CommentaireEn;
			}
			set
			{
				if ((this._CommentaireEn != value))
				{
					this.SendPropertyChanging();
					this._CommentaireEn = value;
					this.SendPropertyChanged("CommentaireEn");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SequenceISBN_GroupeISBN", Storage="_Velralor_SequenceISBN", ThisKey="Id", OtherKey="IdGroupeISBN", DeleteRule="NO ACTION")]
		public EntitySet<Velralor_SequenceISBN> Velralor_SequenceISBN
		{
			get
			{
				return this._Velralor_SequenceISBN;
			}
			set
			{
				this._Velralor_SequenceISBN.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		// réception de déclenchement de l'évènement PropertyChanging
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		// réception de déclenchement de l'évènement PropertyChanged
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Velralor_SequenceISBN(Velralor_SequenceISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_GroupeISBN = this;
		}
		
		private void detach_Velralor_SequenceISBN(Velralor_SequenceISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_GroupeISBN = null;
		}
	}

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Velralor.PlageISBN")]
    public class Velralor_PlageISBN : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdSegmentISBN;
		
		private string _CodeDebut;
		
		private string _CodeFin;
		
		private System.DateTime _Date;
		
		private byte _IdExtension;
		
		private EntityRef<Velralor_SegmentISBN> _Velralor_SegmentISBN;
		
		#region Constructeurs
		public Velralor_PlageISBN()
		{
			this._Velralor_SegmentISBN = default(EntityRef<Velralor_SegmentISBN>);
		}
		#endregion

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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSegmentISBN", DbType="Int NOT NULL")]
		public int IdSegmentISBN
		{
			get
			{
				return this._IdSegmentISBN;
			}
			set
			{
				if ((this._IdSegmentISBN != value))
				{
					if (this._Velralor_SegmentISBN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSegmentISBN = value;
					this.SendPropertyChanged("IdSegmentISBN");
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
					this.SendPropertyChanging();
					this._CodeDebut = value;
					this.SendPropertyChanged("CodeDebut");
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
					this.SendPropertyChanging();
					this._CodeFin = value;
					this.SendPropertyChanged("CodeFin");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="SmallDateTime NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdExtension", DbType="TinyInt NOT NULL")]
		public byte IdExtension
		{
			get
			{
				return this._IdExtension;
			}
			set
			{
				if ((this._IdExtension != value))
				{
					this.SendPropertyChanging();
					this._IdExtension = value;
					this.SendPropertyChanged("IdExtension");
				}
			}
		}

		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PlageISBN_SegmentISBN", Storage="_Velralor_SegmentISBN", ThisKey="IdSegmentISBN", OtherKey="Id", IsForeignKey=true)]
		public Velralor_SegmentISBN Velralor_SegmentISBN
		{
			get
			{
				return this._Velralor_SegmentISBN.Entity;
			}
			set
			{
				Velralor_SegmentISBN previousValue = this._Velralor_SegmentISBN.Entity;
				if (((previousValue != value) 
							|| (this._Velralor_SegmentISBN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Velralor_SegmentISBN.Entity = null;
						previousValue.Velralor_PlageISBN.Remove(this);
					}
					this._Velralor_SegmentISBN.Entity = value;
					if ((value != null))
					{
						value.Velralor_PlageISBN.Add(this);
						this._IdSegmentISBN = value.Id;
					}
					else
					{
						this._IdSegmentISBN = default(int);
					}
					this.SendPropertyChanged("Velralor_SegmentISBN");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		// réception de déclenchement de l'évènement PropertyChanging
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		// réception de déclenchement de l'évènement PropertyChanged
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

    [global::System.Data.Linq.Mapping.TableAttribute(Name="Velralor.SegmentISBN")]
    public class Velralor_SegmentISBN : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<short> _IdSequenceISBN;
		
		private string _Code;
		
		private string _Affichage;
		
		private System.Nullable<int> _CodeLen;
		
		private EntityRef<Velralor_AttributionSegmentISBN> _Velralor_AttributionSegmentISBN;
		
		private EntitySet<Velralor_PlageISBN> _Velralor_PlageISBN;
		
		private EntityRef<Velralor_SequenceISBN> _Velralor_SequenceISBN;
		
		private EntitySet<Societe_LienMarqueSegmentISBN> _Societe_LienMarqueSegmentISBN;

        #region Constructeurs
        public Velralor_SegmentISBN()
		{
			this._Velralor_AttributionSegmentISBN = default(EntityRef<Velralor_AttributionSegmentISBN>);
			this._Velralor_PlageISBN = new EntitySet<Velralor_PlageISBN>(new Action<Velralor_PlageISBN>(this.attach_Velralor_PlageISBN), new Action<Velralor_PlageISBN>(this.detach_Velralor_PlageISBN));
			this._Velralor_SequenceISBN = default(EntityRef<Velralor_SequenceISBN>);
			this._Societe_LienMarqueSegmentISBN = new EntitySet<Societe_LienMarqueSegmentISBN>(new Action<Societe_LienMarqueSegmentISBN>(this.attach_Societe_LienMarqueSegmentISBN), new Action<Societe_LienMarqueSegmentISBN>(this.detach_Societe_LienMarqueSegmentISBN));
		}
        #endregion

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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSequenceISBN", DbType="SmallInt")]
		public System.Nullable<short> IdSequenceISBN
		{
			get
			{
				return this._IdSequenceISBN;
			}
			set
			{
				if ((this._IdSequenceISBN != value))
				{
					if (this._Velralor_SequenceISBN.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSequenceISBN = value;
					this.SendPropertyChanged("IdSequenceISBN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(13) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Affichage", DbType="NVarChar(17) NOT NULL", CanBeNull=false)]
		public string Affichage
		{
			get
			{
				return this._Affichage;
			}
			set
			{
				if ((this._Affichage != value))
				{
					this.SendPropertyChanging();
					this._Affichage = value;
					this.SendPropertyChanged("Affichage");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeLen", AutoSync=AutoSync.Always, DbType="Int", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never, Expression="(len([Code]))")]
		public System.Nullable<int> CodeLen
		{
			get
			{
				return this._CodeLen;
			}
			set
			{
				if ((this._CodeLen != value))
				{
					this.SendPropertyChanging();
					this._CodeLen = value;
					this.SendPropertyChanged("CodeLen");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_AttributionSegmentISBN_SegmentISBN", Storage="_Velralor_AttributionSegmentISBN", ThisKey="Id", OtherKey="IdSegmentISBN", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Velralor_AttributionSegmentISBN Velralor_AttributionSegmentISBN
		{
			get
			{
				return this._Velralor_AttributionSegmentISBN.Entity;
			}
			set
			{
				Velralor_AttributionSegmentISBN previousValue = this._Velralor_AttributionSegmentISBN.Entity;
				if (((previousValue != value) 
							|| (this._Velralor_AttributionSegmentISBN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Velralor_AttributionSegmentISBN.Entity = null;
						previousValue.Velralor_SegmentISBN = null;
					}
					this._Velralor_AttributionSegmentISBN.Entity = value;
					if ((value != null))
					{
						value.Velralor_SegmentISBN = this;
					}
					this.SendPropertyChanged("Velralor_AttributionSegmentISBN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PlageISBN_SegmentISBN", Storage="_Velralor_PlageISBN", ThisKey="Id", OtherKey="IdSegmentISBN", DeleteRule="NO ACTION")]
		public EntitySet<Velralor_PlageISBN> Velralor_PlageISBN
		{
			get
			{
				return this._Velralor_PlageISBN;
			}
			set
			{
				this._Velralor_PlageISBN.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SegmentISBN_SequenceISBN", Storage="_Velralor_SequenceISBN", ThisKey="IdSequenceISBN", OtherKey="Id", IsForeignKey=true)]
		public Velralor_SequenceISBN Velralor_SequenceISBN
		{
			get
			{
				return this._Velralor_SequenceISBN.Entity;
			}
			set
			{
				Velralor_SequenceISBN previousValue = this._Velralor_SequenceISBN.Entity;
				if (((previousValue != value) 
							|| (this._Velralor_SequenceISBN.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Velralor_SequenceISBN.Entity = null;
						previousValue.Velralor_SegmentISBN.Remove(this);
					}
					this._Velralor_SequenceISBN.Entity = value;
					if ((value != null))
					{
						value.Velralor_SegmentISBN.Add(this);
						this._IdSequenceISBN = value.Id;
					}
					else
					{
						this._IdSequenceISBN = default(Nullable<short>);
					}
					this.SendPropertyChanged("Velralor_SequenceISBN");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienMarqueSegmentISBN_SegmentISBN", Storage="_Societe_LienMarqueSegmentISBN", ThisKey="Id", OtherKey="IdSegmentISBN", DeleteRule="NO ACTION")]
		public EntitySet<Societe_LienMarqueSegmentISBN> Societe_LienMarqueSegmentISBN
		{
			get
			{
				return this._Societe_LienMarqueSegmentISBN;
			}
			set
			{
				this._Societe_LienMarqueSegmentISBN.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		// réception de déclenchement de l'évènement PropertyChanging
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		// réception de déclenchement de l'évènement PropertyChanged
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Velralor_PlageISBN(Velralor_PlageISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_SegmentISBN = this;
		}
		
		private void detach_Velralor_PlageISBN(Velralor_PlageISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_SegmentISBN = null;
		}
		
		private void attach_Societe_LienMarqueSegmentISBN(Societe_LienMarqueSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_SegmentISBN = this;
		}
		
		private void detach_Societe_LienMarqueSegmentISBN(Societe_LienMarqueSegmentISBN entity)
		{
			this.SendPropertyChanging();
			entity.Velralor_SegmentISBN = null;
		}
	}
}

#pragma warning restore 1591
