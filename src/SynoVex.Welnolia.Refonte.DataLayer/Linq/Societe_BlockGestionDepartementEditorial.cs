/*
 * Maps the Societe.BlockGestionDepartementEditorial lookup table: a short key, a code and a French
 * label. It also holds two child collections, editorial management rows and lock rows, both joined
 * on IdBlockGestion. Each collection is an EntitySet wired to attach and detach callbacks. Adding
 * or removing a child therefore sets or clears that child's back-reference to this block, so
 * collection membership and reference agree. Column setters follow the same pattern as the other
 * entities, ignoring equal values and otherwise notifying before and after the write. Const lists
 * four block ids with Id's short type.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.BlockGestionDepartementEditorial")]
	public class Societe_BlockGestionDepartementEditorial : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private short _Id;
		
		private string _Code;

		private string _LibelleFr;

		private EntitySet<Societe_GestionDepartementEditorial> _Societe_GestionDepartementEditorial;

		private EntitySet<Societe_GestionLockDepartementEditorial> _Societe_GestionLockDepartementEditorial;

		/// <summary>
		/// Shares short with Id, so for example (short)Const.Signaletique yields 1 for matching a
		/// row; the enum itself does not guarantee such a row exists.
		/// </summary>
		public enum Const : short
		{
			Signaletique = 1,
			MoyenDeLiaison = 2,
			Commercialisation = 3,
			Contact = 4
		}

		/// <summary>
		/// Creates both collections up front, since the association properties hand out these
		/// fields and never create them.
		/// </summary>
		public Societe_BlockGestionDepartementEditorial()
		{
			this._Societe_GestionDepartementEditorial = new EntitySet<Societe_GestionDepartementEditorial>(new Action<Societe_GestionDepartementEditorial>(this.attach_Societe_GestionDepartementEditorial), new Action<Societe_GestionDepartementEditorial>(this.detach_Societe_GestionDepartementEditorial));
			this._Societe_GestionLockDepartementEditorial = new EntitySet<Societe_GestionLockDepartementEditorial>(new Action<Societe_GestionLockDepartementEditorial>(this.attach_Societe_GestionLockDepartementEditorial), new Action<Societe_GestionLockDepartementEditorial>(this.detach_Societe_GestionLockDepartementEditorial));
		}
		
		/// <summary>
		/// Not database-generated, so the caller chooses the key before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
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
		/// NOT NULL and at most 32 characters in the table; the setter only compares and stores,
		/// leaving limits to the database.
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
		/// The foreign key uses NO ACTION, so deleting a block that still has editorial management
		/// rows fails in the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionDepartementEditorial_BlockGestionDepartementEditorial", Storage="_Societe_GestionDepartementEditorial", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionDepartementEditorial> Societe_GestionDepartementEditorial
		{
			get
			{
				return this._Societe_GestionDepartementEditorial;
			}
			set
			{
				// Replaces the contents with the given sequence; departing children go through the
				// detach callback and arriving ones through attach.
				this._Societe_GestionDepartementEditorial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockDepartementEditorial_BlockGestionDepartementEditorial", Storage="_Societe_GestionLockDepartementEditorial", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockDepartementEditorial> Societe_GestionLockDepartementEditorial
		{
			get
			{
				return this._Societe_GestionLockDepartementEditorial;
			}
			set
			{
				this._Societe_GestionLockDepartementEditorial.Assign(value);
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
		/// Invoked on add: notifies that this block is changing, then sets the child's reference to
		/// this block.
		/// </summary>
		private void attach_Societe_GestionDepartementEditorial(Societe_GestionDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementEditorial = this;
		}
		
		/// <summary>
		/// Invoked on removal: clears the child's reference so it points to no block.
		/// </summary>
		private void detach_Societe_GestionDepartementEditorial(Societe_GestionDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementEditorial = null;
		}
		
		private void attach_Societe_GestionLockDepartementEditorial(Societe_GestionLockDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementEditorial = this;
		}
		
		/// <summary>
		/// Mirror of the lock attach: the removed lock row loses its block.
		/// </summary>
		private void detach_Societe_GestionLockDepartementEditorial(Societe_GestionLockDepartementEditorial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementEditorial = null;
		}
		/// <summary>
		/// One arguments object reused for all changing notifications.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
