/*
 * Maps the Cache.Statut table as a LINQ to SQL entity: a byte key, a code, and five child
 * collections whose rows point back here through IdStatut. The scalar setters raise
 * PropertyChanging before writing a field and PropertyChanged after it, and they do so only when
 * the new value differs from the stored one. Each EntitySet is built in the constructor with a
 * pair of attach and detach callbacks. When a row enters a collection, its Cache_Statut is set to
 * this instance; when a row leaves, it is set to null.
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
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Cache.Statut")]
	public class Cache_Statut : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance is reused for every PropertyChanging raise from every instance
		/// of this class, so no allocation happens per change and no property name is reported.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		/// <summary>
		/// Each child collection is created once in the constructor and the field is never
		/// replaced; the association setters copy rows into it, so the bound attach and detach
		/// callbacks stay in effect.
		/// </summary>
		private EntitySet<Cache_CollectiviteFormeAutorite> _Cache_CollectiviteFormeAutorite;
		
		private EntitySet<Cache_CongresFormeAutorite> _Cache_CongresFormeAutorite;
		
		private EntitySet<Cache_Enregistrement> _Cache_Enregistrement;
		
		private EntitySet<Cache_Oeuvre> _Cache_Oeuvre;
		
		private EntitySet<Cache_PersonneFormeAutorite> _Cache_PersonneFormeAutorite;

        public Cache_Statut()
		{
			// The first delegate runs when a row is added to the set and the second when one is
			// removed, whether through Add, Remove or Assign.
			this._Cache_CollectiviteFormeAutorite = new EntitySet<Cache_CollectiviteFormeAutorite>(new Action<Cache_CollectiviteFormeAutorite>(this.attach_Cache_CollectiviteFormeAutorite), new Action<Cache_CollectiviteFormeAutorite>(this.detach_Cache_CollectiviteFormeAutorite));
			this._Cache_CongresFormeAutorite = new EntitySet<Cache_CongresFormeAutorite>(new Action<Cache_CongresFormeAutorite>(this.attach_Cache_CongresFormeAutorite), new Action<Cache_CongresFormeAutorite>(this.detach_Cache_CongresFormeAutorite));
			this._Cache_Enregistrement = new EntitySet<Cache_Enregistrement>(new Action<Cache_Enregistrement>(this.attach_Cache_Enregistrement), new Action<Cache_Enregistrement>(this.detach_Cache_Enregistrement));
			this._Cache_Oeuvre = new EntitySet<Cache_Oeuvre>(new Action<Cache_Oeuvre>(this.attach_Cache_Oeuvre), new Action<Cache_Oeuvre>(this.detach_Cache_Oeuvre));
			this._Cache_PersonneFormeAutorite = new EntitySet<Cache_PersonneFormeAutorite>(new Action<Cache_PersonneFormeAutorite>(this.attach_Cache_PersonneFormeAutorite), new Action<Cache_PersonneFormeAutorite>(this.detach_Cache_PersonneFormeAutorite));
		}
		
		/// <summary>
		/// TinyInt maps to byte, so the key ranges from 0 to 255; as the identity member, LINQ to
		/// SQL refuses a change to it on an object it already tracks.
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
				// Equal values return without any event, so assigning the current value does not
				// mark the entity as changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				// For strings, != compares text rather than references, so assigning an equal
				// string held in another instance raises nothing.
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CollectiviteFormeAutorite_Statut", Storage="_Cache_CollectiviteFormeAutorite", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
		public EntitySet<Cache_CollectiviteFormeAutorite> Cache_CollectiviteFormeAutorite
		{
			get
			{
				return this._Cache_CollectiviteFormeAutorite;
			}
			set
			{
				// Assign replaces the set's contents with the given rows rather than swapping the
				// field, so detach runs for rows dropped and attach runs for rows added.
				this._Cache_CollectiviteFormeAutorite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CongresFormeAutorite_Statut", Storage="_Cache_CongresFormeAutorite", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
		public EntitySet<Cache_CongresFormeAutorite> Cache_CongresFormeAutorite
		{
			get
			{
				return this._Cache_CongresFormeAutorite;
			}
			set
			{
				this._Cache_CongresFormeAutorite.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Enregistrement_Statut", Storage="_Cache_Enregistrement", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
		public EntitySet<Cache_Enregistrement> Cache_Enregistrement
		{
			get
			{
				return this._Cache_Enregistrement;
			}
			set
			{
				this._Cache_Enregistrement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Statut", Storage="_Cache_Oeuvre", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
		public EntitySet<Cache_Oeuvre> Cache_Oeuvre
		{
			get
			{
				return this._Cache_Oeuvre;
			}
			set
			{
				this._Cache_Oeuvre.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PersonneFormeAutorite_Statut", Storage="_Cache_PersonneFormeAutorite", ThisKey="Id", OtherKey="IdStatut", DeleteRule="NO ACTION")]
		public EntitySet<Cache_PersonneFormeAutorite> Cache_PersonneFormeAutorite
		{
			get
			{
				return this._Cache_PersonneFormeAutorite;
			}
			set
			{
				this._Cache_PersonneFormeAutorite.Assign(value);
			}
		}

        /// <summary>
        /// LINQ to SQL's change tracker listens to PropertyChanging to capture an object's original
        /// values before they are overwritten.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check makes raising a no-op when nobody has subscribed; with the shared empty
        /// args, listeners learn only that something on this object is about to change.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
		}
		
		/// <summary>
		/// Each setter passes its member name as a literal string, so renaming a property also
		/// requires updating that string, or listeners receive a stale name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
		}

        /// <summary>
        /// Runs when a row is added to Cache_CollectiviteFormeAutorite; the changing notice comes
        /// first so this parent is seen as modified, then the row's back-reference is pointed at
        /// this instance.
        /// </summary>
        private void attach_Cache_CollectiviteFormeAutorite(Cache_CollectiviteFormeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = this;
		}
		
		/// <summary>
		/// Runs when a row is removed from the set; after the changing notice, the row's
		/// back-reference is cleared to null so it no longer refers to this status.
		/// </summary>
		private void detach_Cache_CollectiviteFormeAutorite(Cache_CollectiviteFormeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = null;
		}

        /// <summary>
        /// Same attach pattern, for rows added to Cache_CongresFormeAutorite.
        /// </summary>
        private void attach_Cache_CongresFormeAutorite(Cache_CongresFormeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = this;
		}
		
		/// <summary>
		/// Same detach pattern, for rows removed from Cache_CongresFormeAutorite.
		/// </summary>
		private void detach_Cache_CongresFormeAutorite(Cache_CongresFormeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = null;
		}

        /// <summary>
        /// Same attach pattern, for rows added to Cache_Enregistrement.
        /// </summary>
        private void attach_Cache_Enregistrement(Cache_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = this;
		}
		
		/// <summary>
		/// Same detach pattern, for rows removed from Cache_Enregistrement.
		/// </summary>
		private void detach_Cache_Enregistrement(Cache_Enregistrement entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = null;
		}

        /// <summary>
        /// Same attach pattern, for rows added to Cache_Oeuvre.
        /// </summary>
        private void attach_Cache_Oeuvre(Cache_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = this;
		}
		
		/// <summary>
		/// Same detach pattern, for rows removed from Cache_Oeuvre.
		/// </summary>
		private void detach_Cache_Oeuvre(Cache_Oeuvre entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = null;
		}

        /// <summary>
        /// Same attach pattern, for rows added to Cache_PersonneFormeAutorite.
        /// </summary>
        private void attach_Cache_PersonneFormeAutorite(Cache_PersonneFormeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = this;
		}
		
		/// <summary>
		/// Same detach pattern, for rows removed from Cache_PersonneFormeAutorite.
		/// </summary>
		private void detach_Cache_PersonneFormeAutorite(Cache_PersonneFormeAutorite entity)
		{
			this.SendPropertyChanging();
			entity.Cache_Statut = null;
		}
	}
}
