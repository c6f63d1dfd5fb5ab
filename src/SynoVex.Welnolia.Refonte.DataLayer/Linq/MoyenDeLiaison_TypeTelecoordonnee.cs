/*
 * Maps one row of the MoyenDeLiaison.TypeTelecoordonnee table to an object for LINQ to SQL: a
 * database-generated key, a rank, a code, a French label, and the set of
 * MoyenDeLiaison_Telecoordonnee rows that point here through IdTypeTelecoordonnee. Each setter
 * raises PropertyChanging before it writes and PropertyChanged after, which lets a DataContext
 * track edits. The child collection is kept in step through attach and detach callbacks that the
 * constructor hands to the EntitySet.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Diagnostics;	using System.Collections;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using System.Data.Common;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="MoyenDeLiaison.TypeTelecoordonnee")]
	public class MoyenDeLiaison_TypeTelecoordonnee : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args instance with an empty property name serves every PropertyChanging
		/// event, so nothing is allocated per change, but listeners cannot tell which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private short _Rang;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private EntitySet<MoyenDeLiaison_Telecoordonnee> _MoyenDeLiaison_Telecoordonnee;

		public MoyenDeLiaison_TypeTelecoordonnee()
		{
			// The EntitySet calls attach on each Add and detach on each Remove, so adding a child
			// here also sets that child's back-reference to this type.
			this._MoyenDeLiaison_Telecoordonnee = new EntitySet<MoyenDeLiaison_Telecoordonnee>(new Action<MoyenDeLiaison_Telecoordonnee>(this.attach_MoyenDeLiaison_Telecoordonnee), new Action<MoyenDeLiaison_Telecoordonnee>(this.detach_MoyenDeLiaison_Telecoordonnee));
		}

		/// <summary>
		/// The database fills the key on insert, and AutoSync.OnInsert makes the DataContext read
		/// the new identity back into _Id afterwards, overwriting any value set before the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public short Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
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
		
		/// <summary>
		/// The setter checks neither null nor the 32-character limit; both are left to the column
		/// definition.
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
		/// Children match when their IdTypeTelecoordonnee equals this Id; with DeleteRule NO
		/// ACTION, deleting a type is not cascaded to its children.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Telecoordonnee_TypeTelecoordonnee", Storage="_MoyenDeLiaison_Telecoordonnee", ThisKey="Id", OtherKey="IdTypeTelecoordonnee", DeleteRule="NO ACTION")]
		public EntitySet<MoyenDeLiaison_Telecoordonnee> MoyenDeLiaison_Telecoordonnee
		{
			get
			{
				return this._MoyenDeLiaison_Telecoordonnee;
			}
			set
			{
				// Assign refills the existing set rather than replacing the instance, so the
				// attach and detach callbacks stay wired.
				this._MoyenDeLiaison_Telecoordonnee.Assign(value);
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
		
		private void attach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			// PropertyChanging is raised first so the change tracker records this parent before
			// the child's reference is rewritten.
			this.SendPropertyChanging();
			entity.MoyenDeLiaison_TypeTelecoordonnee = this;
		}
		
		private void detach_MoyenDeLiaison_Telecoordonnee(MoyenDeLiaison_Telecoordonnee entity)
		{
			this.SendPropertyChanging();
			// Clearing the child's back-reference mirrors its removal from this set.
			entity.MoyenDeLiaison_TypeTelecoordonnee = null;
		}
	}
}
#pragma warning restore 1591
