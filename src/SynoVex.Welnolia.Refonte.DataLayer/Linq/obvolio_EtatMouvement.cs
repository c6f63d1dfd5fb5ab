/*
 * Maps a LINQ to SQL entity onto the ObvoLio.EtatMouvement table: a TinyInt key with a French
 * label, plus the set of ObvoLio_Mouvement rows whose IdEtat points at it. Each scalar setter
 * raises PropertyChanging before it stores a value and PropertyChanged after, and only when the
 * value differs, which is how a DataContext learns which rows to update. The child set is wired
 * through attach and detach callbacks, so adding or removing a Mouvement also sets or clears that
 * Mouvement's reference back to this state.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.EtatMouvement")]
	public class ObvoLio_EtatMouvement : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance: PropertyChanging carries an empty name here, so one args
		/// object serves all properties.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private EntitySet<ObvoLio_Mouvement> _ObvoLio_Mouvement;
		
		public ObvoLio_EtatMouvement()
		{
			// The two callbacks run when an entity is added to or removed from the set, keeping
			// the child's back-reference in step with membership.
			this._ObvoLio_Mouvement = new EntitySet<ObvoLio_Mouvement>(new Action<ObvoLio_Mouvement>(this.attach_ObvoLio_Mouvement), new Action<ObvoLio_Mouvement>(this.detach_ObvoLio_Mouvement));
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_EtatMouvement", Storage="_ObvoLio_Mouvement", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Mouvement> ObvoLio_Mouvement
		{
			get
			{
				return this._ObvoLio_Mouvement;
			}
			set
			{
				// Assign replaces the set's contents with the given entities instead of swapping
				// the EntitySet object, so the attach and detach callbacks stay wired.
				this._ObvoLio_Mouvement.Assign(value);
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
		
		private void attach_ObvoLio_Mouvement(ObvoLio_Mouvement entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_EtatMouvement = this;
		}
		
		private void detach_ObvoLio_Mouvement(ObvoLio_Mouvement entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_EtatMouvement = null;
		}
	}
}
