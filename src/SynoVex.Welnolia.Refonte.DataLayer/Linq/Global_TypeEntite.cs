/*
 * LINQ to SQL entity for one row of the Global.TypeEntite table, holding three mapped columns and
 * two child collections whose rows point back here through their IdTypeEntite column. Each column
 * setter skips equal values and otherwise raises PropertyChanging before the write and
 * PropertyChanged after it, so a DataContext can record the original state before the first edit.
 * The EntitySet callbacks keep each child's Global_TypeEntite reference in step when children are
 * added to or removed from those collections.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Runtime.CompilerServices;


namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.TypeEntite")]
	public class Global_TypeEntite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One static instance with an empty property name is passed on every PropertyChanging
		/// raise, so listeners learn that some change is coming but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private EntitySet<FluxAuto_FluxAutoSocieteMouvement> _FluxAuto_FluxAutoSocieteMouvement;
		
		private EntitySet<MoyenDeLiaison_Adressable> _MoyenDeLiaison_Adressable;

		/// <summary>
		/// Each set gets an attach and a detach callback. Adding a child runs attach and removing
		/// one runs detach, so the caller never has to set the child's back-reference by hand.
		/// </summary>
		public Global_TypeEntite()
		{
			this._FluxAuto_FluxAutoSocieteMouvement = new EntitySet<FluxAuto_FluxAutoSocieteMouvement>(new Action<FluxAuto_FluxAutoSocieteMouvement>(this.attach_FluxAuto_FluxAutoSocieteMouvement), new Action<FluxAuto_FluxAutoSocieteMouvement>(this.detach_FluxAuto_FluxAutoSocieteMouvement));
			this._MoyenDeLiaison_Adressable = new EntitySet<MoyenDeLiaison_Adressable>(new Action<MoyenDeLiaison_Adressable>(this.attach_MoyenDeLiaison_Adressable), new Action<MoyenDeLiaison_Adressable>(this.detach_MoyenDeLiaison_Adressable));
		}

		/// <summary>
		/// The key is not database-generated, so the byte held here at insert time is the one
		/// written. A new instance starts at 0, and keys range from 0 to 255.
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
				// An equal value returns early, so no events fire and the entity is not marked as
				// changed.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither the non-null rule nor the 32-character limit, so a null or
		/// longer value passes through to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// Children are FluxAuto_FluxAutoSocieteMouvement rows whose IdTypeEntite equals this Id.
		/// With NO ACTION, deleting this row does not cascade to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FluxAutoSocieteMouvement_TypeEntite", Storage="_FluxAuto_FluxAutoSocieteMouvement", ThisKey="Id", OtherKey="IdTypeEntite", DeleteRule="NO ACTION")]
		public EntitySet<FluxAuto_FluxAutoSocieteMouvement> FluxAuto_FluxAutoSocieteMouvement
		{
			get
			{
				return this._FluxAuto_FluxAutoSocieteMouvement;
			}
			set
			{
				// Assign replaces the set's contents in place, so the set built in the
				// constructor, with its callbacks, stays the one this property returns.
				this._FluxAuto_FluxAutoSocieteMouvement.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Adressable_TypeEntite", Storage="_MoyenDeLiaison_Adressable", ThisKey="Id", OtherKey="IdTypeEntite", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_Adressable> MoyenDeLiaison_Adressable
		{
			get
			{
				return this._MoyenDeLiaison_Adressable;
			}
			set
			{
				this._MoyenDeLiaison_Adressable.Assign(value);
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

		/// <summary>
		/// Called when a child joins the set. It raises PropertyChanging on this parent before
		/// pointing the child at it.
		/// </summary>
		private void attach_FluxAuto_FluxAutoSocieteMouvement(FluxAuto_FluxAutoSocieteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeEntite = this;
		}
		
		private void detach_FluxAuto_FluxAutoSocieteMouvement(FluxAuto_FluxAutoSocieteMouvement entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeEntite = null;
		}
		
		private void attach_MoyenDeLiaison_Adressable(MoyenDeLiaison_Adressable entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeEntite = this;
		}
		
		private void detach_MoyenDeLiaison_Adressable(MoyenDeLiaison_Adressable entity)
		{
			this.SendPropertyChanging();
			entity.Global_TypeEntite = null;
		}
	}
}
