/*
 * Maps the Collectivite.Genre lookup table as a LINQ to SQL entity with a byte key, the Code,
 * LibelleFr and Rang columns, and two child collections joined on their IdGenre. Setters notify
 * around a write only when the value really differs. Each EntitySet's attach and detach callbacks
 * point a child's Collectivite_Genre at this instance, or clear it, as rows enter or leave the
 * set.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Collectivite.Genre")]
	public class Collectivite_Genre : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared args instance serves every changing notification, so listeners are not
		/// told which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		/// <summary>
		/// Rang is a TinyInt like the key, so its values range from 0 to 255.
		/// </summary>
		private byte _Rang;
		private EntitySet<ObvoLio_Collectivite> _ObvoLio_Collectivite;
		
		private EntitySet<Collectivite_Fiche> _Collectivite_Fiche;

        public Collectivite_Genre()
		{
			// The callbacks are bound once, here, so they fire for rows added through Add as well
			// as through the property's Assign.
			this._ObvoLio_Collectivite = new EntitySet<ObvoLio_Collectivite>(new Action<ObvoLio_Collectivite>(this.attach_ObvoLio_Collectivite), new Action<ObvoLio_Collectivite>(this.detach_ObvoLio_Collectivite));
			this._Collectivite_Fiche = new EntitySet<Collectivite_Fiche>(new Action<Collectivite_Fiche>(this.attach_Collectivite_Fiche), new Action<Collectivite_Fiche>(this.detach_Collectivite_Fiche));
		}

        /// <summary>
        /// The byte key ranges from 0 to 255 and is the identity member, so LINQ to SQL refuses to
        /// change it on an object it already tracks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// An unchanged value returns quietly, leaving the entity unmarked.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// String != compares text, so an equal string held in another instance raises no
				// event.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				// The 30-character limit is not checked in this setter; it applies only when the
				// database receives the value.
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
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
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Genre", Storage="_ObvoLio_Collectivite", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Collectivite> ObvoLio_Collectivite
		{
			get
			{
				return this._ObvoLio_Collectivite;
			}
			set
			{
				// Assign replaces the contents in place, so detach and attach run for the rows
				// removed and added.
				this._ObvoLio_Collectivite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Genre", Storage="_Collectivite_Fiche", ThisKey="Id", OtherKey="IdGenre", DeleteRule="NO ACTION")]
		public EntitySet<Collectivite_Fiche> Collectivite_Fiche
		{
			get
			{
				return this._Collectivite_Fiche;
			}
			set
			{
				this._Collectivite_Fiche.Assign(value);
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no subscriber this does nothing; the change tracker relies on this call coming
        /// before each write.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
		}
		
		/// <summary>
		/// The name passed is the literal given by each setter.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
		}

        /// <summary>
        /// The changing notice marks this parent first; the row's back-reference is then set to
        /// this instance.
        /// </summary>
        private void attach_ObvoLio_Collectivite(ObvoLio_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Genre = this;
		}
		
		/// <summary>
		/// Clears the removed row's back-reference after marking this parent as changing.
		/// </summary>
		private void detach_ObvoLio_Collectivite(ObvoLio_Collectivite entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Genre = null;
		}

        /// <summary>
        /// Same attach pattern, for Collectivite_Fiche rows.
        /// </summary>
        private void attach_Collectivite_Fiche(Collectivite_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Genre = this;
		}
		
		/// <summary>
		/// Same detach pattern, for Collectivite_Fiche rows.
		/// </summary>
		private void detach_Collectivite_Fiche(Collectivite_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Collectivite_Genre = null;
		}
	}
}
