/*
 * A LINQ to SQL entity with a byte key, a LibelleFr label and a collection of movement rows.
 * Setters notify only on an actual change, and the collection's callbacks keep each movement's
 * back-reference current as rows are added or removed.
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
	/// Maps the ObvoLio.TypeEntite lookup table; its byte key is referenced by movement rows through
	/// IdTypeEntite.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.TypeEntite")]
	public class ObvoLio_TypeEntite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args instance, carrying no property name, is reused for every changing
		/// notice.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		private EntitySet<ObvoLio_Mouvement> _ObvoLio_Mouvement;

        public ObvoLio_TypeEntite()
		{
			// Attach and detach keep each movement's ObvoLio_TypeEntite in step with membership in
			// this set.
			this._ObvoLio_Mouvement = new EntitySet<ObvoLio_Mouvement>(new Action<ObvoLio_Mouvement>(this.attach_ObvoLio_Mouvement), new Action<ObvoLio_Mouvement>(this.detach_ObvoLio_Mouvement));
		}
		
		/// <summary>
		/// The byte key ranges from 0 to 255; as the identity member it cannot be changed on a
		/// tracked object.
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
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The 50-character limit is not checked here; the database applies it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_TypeEntite", Storage="_ObvoLio_Mouvement", ThisKey="Id", OtherKey="IdTypeEntite", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Mouvement> ObvoLio_Mouvement
		{
			get
			{
				return this._ObvoLio_Mouvement;
			}
			set
			{
				// Assign swaps the contents rather than the field, so the attach and detach
				// callbacks run for each row entering or leaving.
				this._ObvoLio_Mouvement.Assign(value);
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// A no-op without subscribers; otherwise it tells listeners, before any write, that this
        /// object is about to change.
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
        /// The changing notice marks this parent first; then the movement is pointed at this
        /// instance.
        /// </summary>
        private void attach_ObvoLio_Mouvement(ObvoLio_Mouvement entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_TypeEntite = this;
		}
		
		/// <summary>
		/// Clears the removed movement's reference after marking this parent as changing.
		/// </summary>
		private void detach_ObvoLio_Mouvement(ObvoLio_Mouvement entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_TypeEntite = null;
		}
	}
}
