/*
 * Maps one row of ObvoLio.Matiere, keyed by an eight-character notice identifier, with its
 * single-character codes, flags, optional creation time, note and ARK value. Through the same
 * IdNotice key it links to a set of ObvoLio_MatiereForme rows and to at most one row in each of
 * four Matiere_*NoticeObvoLio tables. Scalar setters raise PropertyChanging and PropertyChanged
 * only when the value actually changes, which lets a DataContext record the edit. The one-to-one
 * setters and the set's attach and detach callbacks keep each partner's ObvoLio_Matiere reference
 * pointing back at this entity, so both sides of every link stay in step.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Matiere")]
	public class ObvoLio_Matiere : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Reused for every PropertyChanging event; the empty name signals that some property is
		/// about to change without saying which.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private string _EmploiRameau;
		
		private string _TypeEmploiRameau;
		
		private string _SubGeo;
		
		private System.Nullable<System.DateTime> _QuandCreation;
		
		private byte _Type;
		
		private bool _RenvoiOrientation;
		
		private bool _RenvoiEquivalence;
		
		private string _NoteApplication;
		
		private string _ARK;
		
		private bool _Adaptation;
		
		private System.Nullable<byte> _HasGenreForme;
		
		/// <summary>
		/// Child rows keyed on IdNotice; membership changes go through the attach and detach
		/// callbacks defined at the end of the class.
		/// </summary>
		private EntitySet<ObvoLio_MatiereForme> _ObvoLio_MatiereForme;
		
		/// <summary>
		/// Each EntityRef holds at most one partner entity whose IdNotice equals this one's.
		/// </summary>
		private EntityRef<Matiere_ChronologiqueNoticeObvoLio> _Matiere_ChronologiqueNoticeObvoLio;
		
		private EntityRef<Matiere_GenreFormeNoticeObvoLio> _Matiere_GenreFormeNoticeObvoLio;
		
		private EntityRef<Matiere_GeographiqueNoticeObvoLio> _Matiere_GeographiqueNoticeObvoLio;
		
		private EntityRef<Matiere_NomCommunNoticeObvoLio> _Matiere_NomCommunNoticeObvoLio;
		
		public ObvoLio_Matiere()
		{
			this._ObvoLio_MatiereForme = new EntitySet<ObvoLio_MatiereForme>(new Action<ObvoLio_MatiereForme>(this.attach_ObvoLio_MatiereForme), new Action<ObvoLio_MatiereForme>(this.detach_ObvoLio_MatiereForme));
			// default yields an EntityRef with nothing loaded or assigned yet, a state the
			// one-to-one setters test through HasLoadedOrAssignedValue.
			this._Matiere_ChronologiqueNoticeObvoLio = default(EntityRef<Matiere_ChronologiqueNoticeObvoLio>);
			this._Matiere_GenreFormeNoticeObvoLio = default(EntityRef<Matiere_GenreFormeNoticeObvoLio>);
			this._Matiere_GeographiqueNoticeObvoLio = default(EntityRef<Matiere_GeographiqueNoticeObvoLio>);
			this._Matiere_NomCommunNoticeObvoLio = default(EntityRef<Matiere_NomCommunNoticeObvoLio>);
		}
		
		/// <summary>
		/// IdNotice is the whole primary key and also the join key for every association in this
		/// class.
		/// </summary>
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
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
		}
		
		/// <summary>
		/// Char(1) NOT NULL: a one-character code that must be present; the same holds for
		/// TypeEmploiRameau and SubGeo.
		/// </summary>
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
					this.SendPropertyChanging();
					this._EmploiRameau = value;
					this.SendPropertyChanged("EmploiRameau");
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
					this.SendPropertyChanging();
					this._TypeEmploiRameau = value;
					this.SendPropertyChanged("TypeEmploiRameau");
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
					this.SendPropertyChanging();
					this._SubGeo = value;
					this.SendPropertyChanged("SubGeo");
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
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
				}
			}
		}
		
		/// <summary>
		/// Stored as TinyInt, so values run from 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="TinyInt NOT NULL")]
		public byte Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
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
					this.SendPropertyChanging();
					this._RenvoiOrientation = value;
					this.SendPropertyChanged("RenvoiOrientation");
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
					this.SendPropertyChanging();
					this._RenvoiEquivalence = value;
					this.SendPropertyChanged("RenvoiEquivalence");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic concurrency check, so an
		/// update does not conflict when only this note was changed elsewhere in the meantime.
		/// </summary>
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
					this.SendPropertyChanging();
					this._ARK = value;
					this.SendPropertyChanged("ARK");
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
					this.SendPropertyChanging();
					this._Adaptation = value;
					this.SendPropertyChanged("Adaptation");
				}
			}
		}
		
		/// <summary>
		/// Nullable TinyInt: null when the database column is null, otherwise 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HasGenreForme", DbType="TinyInt")]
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
		
		/// <summary>
		/// One-to-many on IdNotice; Assign in the setter replaces the set's contents while keeping
		/// the callbacks wired.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_MatiereForme_Matiere", Storage="_ObvoLio_MatiereForme", ThisKey="IdNotice", OtherKey="IdNotice", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_MatiereForme> ObvoLio_MatiereForme
		{
			get
			{
				return this._ObvoLio_MatiereForme;
			}
			set
			{
				this._ObvoLio_MatiereForme.Assign(value);
			}
		}
		
		/// <summary>
		/// IsForeignKey false with IsUnique true: the key lives on the partner table, and at most
		/// one partner row shares this IdNotice.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueNoticeObvoLio_Matiere", Storage="_Matiere_ChronologiqueNoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_ChronologiqueNoticeObvoLio Matiere_ChronologiqueNoticeObvoLio
		{
			get
			{
				return this._Matiere_ChronologiqueNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_ChronologiqueNoticeObvoLio previousValue = this._Matiere_ChronologiqueNoticeObvoLio.Entity;
				// Also passes when the reference has never been loaded or assigned, so the first
				// assignment, even of null, runs the body and marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Matiere_ChronologiqueNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old partner is detached first: this side's reference is cleared, then
					// the partner's back-reference is set to null.
					if ((previousValue != null))
					{
						this._Matiere_ChronologiqueNoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Matiere = null;
					}
					this._Matiere_ChronologiqueNoticeObvoLio.Entity = value;
					// A non-null new partner gets its back-reference set to this Matiere; for
					// example, replacing partner A with B clears A.ObvoLio_Matiere, stores B, then
					// sets B.ObvoLio_Matiere to this. Assigning null leaves only the cleared old
					// link.
					if ((value != null))
					{
						value.ObvoLio_Matiere = this;
					}
					this.SendPropertyChanged("Matiere_ChronologiqueNoticeObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeNoticeObvoLio_Matiere", Storage="_Matiere_GenreFormeNoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_GenreFormeNoticeObvoLio Matiere_GenreFormeNoticeObvoLio
		{
			get
			{
				return this._Matiere_GenreFormeNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_GenreFormeNoticeObvoLio previousValue = this._Matiere_GenreFormeNoticeObvoLio.Entity;
				// Same pattern as the chronological reference: swap only on a real change or when
				// nothing is loaded yet, detaching the old partner before attaching the new one.
				if (((previousValue != value) 
							|| (this._Matiere_GenreFormeNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GenreFormeNoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Matiere = null;
					}
					this._Matiere_GenreFormeNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Matiere = this;
					}
					this.SendPropertyChanged("Matiere_GenreFormeNoticeObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueNoticeObvoLio_Matiere", Storage="_Matiere_GeographiqueNoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_GeographiqueNoticeObvoLio Matiere_GeographiqueNoticeObvoLio
		{
			get
			{
				return this._Matiere_GeographiqueNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_GeographiqueNoticeObvoLio previousValue = this._Matiere_GeographiqueNoticeObvoLio.Entity;
				// Same detach-then-attach sequence, applied to the geographic partner row.
				if (((previousValue != value) 
							|| (this._Matiere_GeographiqueNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_GeographiqueNoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Matiere = null;
					}
					this._Matiere_GeographiqueNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Matiere = this;
					}
					this.SendPropertyChanged("Matiere_GeographiqueNoticeObvoLio");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunNoticeObvoLio_Matiere", Storage="_Matiere_NomCommunNoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_NomCommunNoticeObvoLio Matiere_NomCommunNoticeObvoLio
		{
			get
			{
				return this._Matiere_NomCommunNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_NomCommunNoticeObvoLio previousValue = this._Matiere_NomCommunNoticeObvoLio.Entity;
				// Same detach-then-attach sequence, applied to the common-name partner row.
				if (((previousValue != value) 
							|| (this._Matiere_NomCommunNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Matiere_NomCommunNoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Matiere = null;
					}
					this._Matiere_NomCommunNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_Matiere = this;
					}
					this.SendPropertyChanged("Matiere_NomCommunNoticeObvoLio");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Checks for subscribers before raising, so with no listener attached the setters only
		/// store values.
		/// </summary>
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
		
		/// <summary>
		/// Runs when a MatiereForme is added to the set: signals a pending change, then points the
		/// child's Matiere reference at this entity.
		/// </summary>
		private void attach_ObvoLio_MatiereForme(ObvoLio_MatiereForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Matiere = this;
		}
		
		/// <summary>
		/// Runs on removal from the set: signals a pending change, then clears the child's Matiere
		/// reference to null.
		/// </summary>
		private void detach_ObvoLio_MatiereForme(ObvoLio_MatiereForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Matiere = null;
		}
	}
}
