/*
 * Maps Global.Normalisation rows: a database-generated one-byte Id, a code, a label and an
 * optional comment. It also holds the set of Global_CodeLocalite rows whose IdNormalisation equals
 * this Id. The constructor binds that set to callbacks that point each added item at this row and
 * clear the reference of each removed one. The column setters raise a changing notice before the
 * write and a changed notice after it.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using SynoVex.Welnolia.Refonte.DataLayer;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Global.Normalisation")]
	public class Global_Normalisation : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _Code;
		
		private string _Libelle;
		
		private string _Commentaire;
		
		private EntitySet<Global_CodeLocalite> _Global_CodeLocalite;
		
		public Global_Normalisation()
		{
			this._Global_CodeLocalite = new EntitySet<Global_CodeLocalite>(new Action<Global_CodeLocalite>(this.attach_Global_CodeLocalite), new Action<Global_CodeLocalite>(this.detach_Global_CodeLocalite));
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means a new row gets its Id from the identity
		/// column on insert, and the value is read back. As a TinyInt identity it cannot exceed
		/// 255, the byte maximum.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="TinyInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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
		/// This is the only nullable column here. It allows up to 64 characters, the same limit as
		/// Libelle.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Commentaire", DbType="NVarChar(64)")]
		public string Commentaire
		{
			get
			{
				return this._Commentaire;
			}
			set
			{
				if ((this._Commentaire != value))
				{
					this.SendPropertyChanging();
					this._Commentaire = value;
					this.SendPropertyChanged("Commentaire");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_CodeLocalite_Normalisation", Storage="_Global_CodeLocalite", ThisKey="Id", OtherKey="IdNormalisation", DeleteRule="NO ACTION")]
		public EntitySet<Global_CodeLocalite> Global_CodeLocalite
		{
			get
			{
				return this._Global_CodeLocalite;
			}
			set
			{
				// Assign clears the set and adds the given items, so detach_Global_CodeLocalite
				// runs for each old item and attach_Global_CodeLocalite for each new one.
				this._Global_CodeLocalite.Assign(value);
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
		/// Raises this row's changing notice, then sets the item's Global_Normalisation reference
		/// to this row so the item points back at it.
		/// </summary>
		private void attach_Global_CodeLocalite(Global_CodeLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Normalisation = this;
		}
		
		/// <summary>
		/// Sets the item's reference to null. Removing an item from the set does not delete it.
		/// </summary>
		private void detach_Global_CodeLocalite(Global_CodeLocalite entity)
		{
			this.SendPropertyChanging();
			entity.Global_Normalisation = null;
		}
	}
}
