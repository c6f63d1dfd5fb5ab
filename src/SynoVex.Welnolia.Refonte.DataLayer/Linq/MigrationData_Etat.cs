/*
 * Maps rows of the MigrationData.Etat table to objects for LINQ to SQL, and exposes the
 * MigrationData_Tcodetat rows that point at each one. Each scalar setter ignores an unchanged
 * value. Otherwise it calls the partial Changing hook, raises PropertyChanging, stores the value,
 * raises PropertyChanged and calls the Changed hook, so a DataContext can record the old value
 * before it is overwritten. The set's attach and detach callbacks keep each child's back-reference
 * in line with its membership of the set.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Etat")]
	public partial class MigrationData_Etat : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Allocated once and raised for every property, so a changing notification allocates
		/// nothing per set; PropertyChanged gets a new args object carrying the property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private byte _Ordre;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private EntitySet<MigrationData_Tcodetat> _MigrationData_Tcodetat;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnOrdreChanging(byte value);
		partial void OnOrdreChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnLibelleFrChanging(string value);
		partial void OnLibelleFrChanged();
		#endregion
		
		public MigrationData_Etat()
		{
			// Built before OnCreated so the hook can already use it; the set calls
			// attach_MigrationData_Tcodetat when a child is added and
			// detach_MigrationData_Tcodetat when one is removed.
			this._MigrationData_Tcodetat = new EntitySet<MigrationData_Tcodetat>(new Action<MigrationData_Tcodetat>(this.attach_MigrationData_Tcodetat), new Action<MigrationData_Tcodetat>(this.detach_MigrationData_Tcodetat));
			OnCreated();
		}
		
		/// <summary>
		/// Not generated by the database, so the caller sets the key before inserting the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// byte matches TinyInt, giving 0 to 255; setting 3 when the field already holds 3 raises
		/// nothing.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ordre", DbType="TinyInt NOT NULL")]
		public byte Ordre
		{
			get
			{
				return this._Ordre;
			}
			set
			{
				if ((this._Ordre != value))
				{
					this.OnOrdreChanging(value);
					this.SendPropertyChanging();
					this._Ordre = value;
					this.SendPropertyChanged("Ordre");
					this.OnOrdreChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter checks neither null nor the 16-character limit; both are left to the column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(16) NOT NULL", CanBeNull=false)]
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}
		
		/// <summary>
		/// Children whose IdEtatCible equals this Id, mapped with no cascading delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_tcodetat_Etat", Storage="_MigrationData_Tcodetat", ThisKey="Id", OtherKey="IdEtatCible", DeleteRule="NO ACTION")]
		public EntitySet<MigrationData_Tcodetat> MigrationData_Tcodetat
		{
			get
			{
				return this._MigrationData_Tcodetat;
			}
			set
			{
				// Assign refills the existing set instead of replacing the field, so the attach
				// and detach callbacks stay wired.
				this._MigrationData_Tcodetat.Assign(value);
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
		/// Raises this side's PropertyChanging before setting the child's back-reference, so both
		/// ends of the link are seen changing.
		/// </summary>
		private void attach_MigrationData_Tcodetat(MigrationData_Tcodetat entity)
		{
			this.SendPropertyChanging();
			entity.MigrationData_Etat = this;
		}
		
		private void detach_MigrationData_Tcodetat(MigrationData_Tcodetat entity)
		{
			this.SendPropertyChanging();
			entity.MigrationData_Etat = null;
		}
	}
}
#pragma warning restore 1591
