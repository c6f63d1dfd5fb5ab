/*
 * Maps the Societe.BlockGestionDepartementCommercial lookup table, with a short key, a code and a
 * French label, and exposes two child collections whose rows refer back to a block through
 * IdBlockGestion. The constructor builds each EntitySet with attach and detach callbacks. Adding a
 * child therefore points the child's reference at this block, and removing it clears that
 * reference, keeping both ends consistent. Column setters skip equal values and otherwise bracket
 * the write with PropertyChanging and PropertyChanged. The nested Const enum names four block ids
 * using the same short type as Id.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Societe.BlockGestionDepartementCommercial")]
	public class Societe_BlockGestionDepartementCommercial : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private short _Id;
		
		private string _Code;

		private string _LibelleFr;

		private EntitySet<Societe_GestionDepartementCommercial> _Societe_GestionDepartementCommercial;

		private EntitySet<Societe_GestionLockDepartementCommercial> _Societe_GestionLockDepartementCommercial;

		/// <summary>
		/// Backed by short like Id, so a member converts directly for comparison, for example
		/// (short)Const.Contact is 4; nothing here checks that a row with that id exists.
		/// </summary>
		public enum Const : short
		{
			Signaletique = 1,
			MoyenDeLiaison = 2,
			Commercialisation = 3,
			Contact = 4
		}

		/// <summary>
		/// Both collections are created here because the association getters return the fields
		/// directly and never create them.
		/// </summary>
		public Societe_BlockGestionDepartementCommercial()
		{
			this._Societe_GestionDepartementCommercial = new EntitySet<Societe_GestionDepartementCommercial>(new Action<Societe_GestionDepartementCommercial>(this.attach_Societe_GestionDepartementCommercial), new Action<Societe_GestionDepartementCommercial>(this.detach_Societe_GestionDepartementCommercial));
			this._Societe_GestionLockDepartementCommercial = new EntitySet<Societe_GestionLockDepartementCommercial>(new Action<Societe_GestionLockDepartementCommercial>(this.attach_Societe_GestionLockDepartementCommercial), new Action<Societe_GestionLockDepartementCommercial>(this.detach_Societe_GestionLockDepartementCommercial));
		}
		
		/// <summary>
		/// Primary key, not database-generated, so the value assigned here is inserted as is.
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
		/// The table limits Code to 32 characters and LibelleFr to 64, both NOT NULL; the setters
		/// check neither length nor null.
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
		/// The foreign key uses NO ACTION, so a block cannot be deleted while management rows still
		/// reference it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionDepartementCommercial_BlockGestionDepartementCommercial", Storage="_Societe_GestionDepartementCommercial", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionDepartementCommercial> Societe_GestionDepartementCommercial
		{
			get
			{
				return this._Societe_GestionDepartementCommercial;
			}
			set
			{
				// Assign swaps in the given sequence, so children that leave the collection go
				// through the detach callback and new ones through attach.
				this._Societe_GestionDepartementCommercial.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLockDepartementCommercial_BlockGestionDepartementCommercial", Storage="_Societe_GestionLockDepartementCommercial", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Societe_GestionLockDepartementCommercial> Societe_GestionLockDepartementCommercial
		{
			get
			{
				return this._Societe_GestionLockDepartementCommercial;
			}
			set
			{
				this._Societe_GestionLockDepartementCommercial.Assign(value);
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
		/// Runs when a child joins the collection: it signals this block as changing and then
		/// points the child at this block.
		/// </summary>
		private void attach_Societe_GestionDepartementCommercial(Societe_GestionDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementCommercial = this;
		}
		
		/// <summary>
		/// Runs when a child leaves the collection and clears its reference, leaving it with no
		/// block.
		/// </summary>
		private void detach_Societe_GestionDepartementCommercial(Societe_GestionDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementCommercial = null;
		}
		
		/// <summary>
		/// Same pattern for the lock collection: the new child is pointed back at this block.
		/// </summary>
		private void attach_Societe_GestionLockDepartementCommercial(Societe_GestionLockDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementCommercial = this;
		}
		
		private void detach_Societe_GestionLockDepartementCommercial(Societe_GestionLockDepartementCommercial entity)
		{
			this.SendPropertyChanging();
			entity.Societe_BlockGestionDepartementCommercial = null;
		}
		/// <summary>
		/// Shared by every PropertyChanging raise, so no arguments object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
#pragma warning restore 1591
