/*
 * Maps the Systeme.TypeRequeteSauvee table: a caller-supplied byte key, a required label of up to
 * 256 characters, and the Systeme_RequeteSauvee rows whose IdType equals this Id. Property setters
 * skip unchanged values; otherwise they wrap the store in PropertyChanging and PropertyChanged
 * events. Adding or removing a saved query in the collection calls attach or detach, which sets or
 * clears that query's Systeme_TypeRequeteSauvee reference.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Systeme.TypeRequeteSauvee")]
	public class Systeme_TypeRequeteSauvee : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared empty-named argument reused by every PropertyChanging raise, so listeners get no
		/// property name for the change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Libelle;
		
		private EntitySet<Systeme_RequeteSauvee> _Systeme_RequeteSauvee;
		
		public Systeme_TypeRequeteSauvee()
		{
			this._Systeme_RequeteSauvee = new EntitySet<Systeme_RequeteSauvee>(new Action<Systeme_RequeteSauvee>(this.attach_Systeme_RequeteSauvee), new Action<Systeme_RequeteSauvee>(this.detach_Systeme_RequeteSauvee));
		}
		
		/// <summary>
		/// Not database-generated: a new instance keeps 0 until the caller sets Id, and TinyInt
		/// limits it to 0 to 255.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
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
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		/// <summary>
		/// The mapping declares a CASCADE delete rule for saved queries of this type.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Systeme.FK_RequeteSauvee_TypeRequeteSauvee", Storage="_Systeme_RequeteSauvee", ThisKey="Id", OtherKey="IdType", DeleteRule="CASCADE")]
		public EntitySet<Systeme_RequeteSauvee> Systeme_RequeteSauvee
		{
			get
			{
				return this._Systeme_RequeteSauvee;
			}
			set
			{
				// Assign replaces the contents of the existing set, keeping its attach and detach
				// callbacks.
				this._Systeme_RequeteSauvee.Assign(value);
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
		
		private void attach_Systeme_RequeteSauvee(Systeme_RequeteSauvee entity)
		{
			this.SendPropertyChanging();
			// Makes the added query refer back to this type.
			entity.Systeme_TypeRequeteSauvee = this;
		}
		
		private void detach_Systeme_RequeteSauvee(Systeme_RequeteSauvee entity)
		{
			this.SendPropertyChanging();
			entity.Systeme_TypeRequeteSauvee = null;
		}
	}
}
