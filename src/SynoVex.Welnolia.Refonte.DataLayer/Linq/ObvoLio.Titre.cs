/*
 * Columns cover the key IdNotice, three Char(1) columns, a nullable creation date, three bit
 * flags, an unbounded note and the ARK string. Rows in ObvoLio_TitreForme are wired through attach
 * and detach callbacks that set or clear each form's ObvoLio_Titre. The single
 * Matiere_SerieNoticeObvoLio is held in an EntityRef whose setter links both ends. Because that
 * association is not the foreign-key side, its setter changes no key field here. Every scalar
 * setter notifies only on a real change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps the ObvoLio.Titre table; the key IdNotice is also the join key to the form rows and to the
	/// one-to-one series record.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Titre")]
	public class ObvoLio_Titre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance is used for every changing notice, with no property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _IdNotice;
		
		private string _EmploiRameau;
		
		private string _TypeEmploiRameau;
		
		private string _SubGeo;
		
		/// <summary>
		/// Nullable; != treats two nulls as equal and null versus any date as different, so
		/// clearing a set date raises both events.
		/// </summary>
		private System.Nullable<System.DateTime> _QuandCreation;
		
		private bool _RenvoiOrientation;
		
		private bool _RenvoiEquivalence;
		
		private string _NoteApplication;
		
		private string _ARK;
		
		private bool _Adaptation;
		private EntitySet<ObvoLio_TitreForme> _ObvoLio_TitreForme;
		
		/// <summary>
		/// The default value leaves the reference unloaded, so Entity reads null until it is
		/// assigned or loaded.
		/// </summary>
		private EntityRef<Matiere_SerieNoticeObvoLio> _Matiere_SerieNoticeObvoLio;

        public ObvoLio_Titre()
		{
			// The form callbacks are bound once, here, and fire for rows added or removed by any
			// route, including Assign.
			this._ObvoLio_TitreForme = new EntitySet<ObvoLio_TitreForme>(new Action<ObvoLio_TitreForme>(this.attach_ObvoLio_TitreForme), new Action<ObvoLio_TitreForme>(this.detach_ObvoLio_TitreForme));
			this._Matiere_SerieNoticeObvoLio = default(EntityRef<Matiere_SerieNoticeObvoLio>);
		}

        /// <summary>
        /// Char(8) is fixed length, so SQL Server pads shorter values with spaces; a value read
        /// back can therefore differ from the one assigned by trailing spaces, and != treats them
        /// as different.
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
				// No association check guards this key; as the identity member, LINQ to SQL
				// refuses to change it once the object is tracked.
				if ((this._IdNotice != value))
				{
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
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
				// The column is Char(1), but the setter does no length check; the database applies
				// the limit.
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
				// Nullable<DateTime> comparison is lifted, so null to null is no change, while
				// null to a date, or a date to null, is a change.
				if ((this._QuandCreation != value))
				{
					this.SendPropertyChanging();
					this._QuandCreation = value;
					this.SendPropertyChanged("QuandCreation");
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
		/// UpdateCheck.Never leaves this column out of the optimistic concurrency check in
		/// generated UPDATE statements, so another user's change to the note alone causes no
		/// conflict.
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
		
		/// <summary>
		/// NVarChar(100) NOT NULL; neither the length nor null is checked in this setter.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Titre", Storage="_ObvoLio_TitreForme", ThisKey="IdNotice", OtherKey="IdNotice", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_TitreForme> ObvoLio_TitreForme
		{
			get
			{
				return this._ObvoLio_TitreForme;
			}
			set
			{
				// Assign replaces the forms in place, running detach for rows dropped and attach
				// for rows added.
				this._ObvoLio_TitreForme.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieNoticeObvoLio_Titre", Storage="_Matiere_SerieNoticeObvoLio", ThisKey="IdNotice", OtherKey="IdNotice", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Matiere_SerieNoticeObvoLio Matiere_SerieNoticeObvoLio
		{
			get
			{
				return this._Matiere_SerieNoticeObvoLio.Entity;
			}
			set
			{
				Matiere_SerieNoticeObvoLio previousValue = this._Matiere_SerieNoticeObvoLio.Entity;
				// Enter on a real change, or on the first assignment even of an equal value, which
				// marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._Matiere_SerieNoticeObvoLio.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old series row is told, so a re-entrant
						// call back into this setter finds nothing left to detach.
						this._Matiere_SerieNoticeObvoLio.Entity = null;
						previousValue.ObvoLio_Titre = null;
					}
					this._Matiere_SerieNoticeObvoLio.Entity = value;
					if ((value != null))
					{
						// No key is copied here; the series row carries IdNotice as the other end
						// of the join.
						value.ObvoLio_Titre = this;
					}
					this.SendPropertyChanged("Matiere_SerieNoticeObvoLio");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Must run before a field changes so a listening tracker can take the original values.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
		}
		
		/// <summary>
		/// The name is the literal string passed by each setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
		}

        /// <summary>
        /// Marks this title as changing, then points the added form's back-reference at it.
        /// </summary>
        private void attach_ObvoLio_TitreForme(ObvoLio_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Titre = this;
		}
		
		/// <summary>
		/// Marks this title as changing, then clears the removed form's back-reference.
		/// </summary>
		private void detach_ObvoLio_TitreForme(ObvoLio_TitreForme entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Titre = null;
		}
	}
}
