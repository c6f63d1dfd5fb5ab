/*
 * Maps one row of the Matiere.ChronologiqueBlockGestion table as a LINQ to SQL entity with a
 * small-integer key, a code and a French label, plus two child collections linked through their
 * IdBlockGestion column. Each scalar setter raises PropertyChanging before writing the field and
 * PropertyChanged after, and only when the value differs, so the change tracker sees each real
 * edit once. The constructor wires each EntitySet to attach and detach callbacks that keep each
 * child's back reference pointing at this row. GetKnownIdCodePairs pairs the four Const ids with
 * fixed codes.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data;
	using System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Diagnostics;
	using global::System.ComponentModel;

	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.ChronologiqueBlockGestion")]
	public class Matiere_ChronologiqueBlockGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so nothing is allocated per change, but listeners cannot tell which property is
		/// about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _LibelleFr;

		private System.Data.Linq.EntitySet<Matiere_ChronologiqueGestion> _Matiere_ChronologiqueGestion;

		private System.Data.Linq.EntitySet<Matiere_ChronologiqueGestionLock> _Matiere_ChronologiqueGestionLock;

		/// <summary>
		/// Builds a new dictionary on each call, so a caller may change the result without
		/// affecting later calls. It covers only ids 1 to 4: for example, 3 maps to "obvolio", and
		/// any other id has no entry.
		/// </summary>
		public static System.Collections.Generic.IDictionary<short, string> GetKnownIdCodePairs()
		{
		    return new System.Collections.Generic.Dictionary<short, string> {
		       { (short)Const.IdSignaletique, "signaletique" }, 
		       { (short)Const.IdFormes, "formes" }, 
		       { (short)Const.IdObvoLio, "obvolio" }, 
		       { (short)Const.IdGestion, "gestion" }, 
		    };
		}

		/// <summary>
		/// Backed by short so each member casts directly to the type of the Id column, as
		/// GetKnownIdCodePairs does.
		/// </summary>
		public enum Const : short
		{
			IdSignaletique = 1,
			IdFormes = 2,
			IdObvoLio = 3,
			IdGestion = 4,
		}
		
		/// <summary>
		/// The callbacks run when a child is added to or removed from a set. Without them, the
		/// child's own reference to this row would not follow the collection.
		/// </summary>
		public Matiere_ChronologiqueBlockGestion()
		{
			this._Matiere_ChronologiqueGestion = new System.Data.Linq.EntitySet<Matiere_ChronologiqueGestion>(new System.Action<Matiere_ChronologiqueGestion>(this.attach_Matiere_ChronologiqueGestion), new System.Action<Matiere_ChronologiqueGestion>(this.detach_Matiere_ChronologiqueGestion));
			this._Matiere_ChronologiqueGestionLock = new System.Data.Linq.EntitySet<Matiere_ChronologiqueGestionLock>(new System.Action<Matiere_ChronologiqueGestionLock>(this.attach_Matiere_ChronologiqueGestionLock), new System.Action<Matiere_ChronologiqueGestionLock>(this.detach_Matiere_ChronologiqueGestionLock));
		}
		
		/// <summary>
		/// Not marked as database-generated, so the caller must set the key before insertion.
		/// Assigning the current value again raises no events.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueGestion_ChronologiqueBlockGestion", Storage="_Matiere_ChronologiqueGestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<Matiere_ChronologiqueGestion> Matiere_ChronologiqueGestion
		{
			get
			{
				return this._Matiere_ChronologiqueGestion;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the field, so the
				// attach and detach callbacks keep firing for each child that moves in or out.
				this._Matiere_ChronologiqueGestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueGestionLock_ChronologiqueBlockGestion", Storage="_Matiere_ChronologiqueGestionLock", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<Matiere_ChronologiqueGestionLock> Matiere_ChronologiqueGestionLock
		{
			get
			{
				return this._Matiere_ChronologiqueGestionLock;
			}
			set
			{
				this._Matiere_ChronologiqueGestionLock.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this row first, then sets the child's back reference to this
		/// row.
		/// </summary>
		private void attach_Matiere_ChronologiqueGestion(Matiere_ChronologiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_ChronologiqueBlockGestion = this;
		}
		
		/// <summary>
		/// Clears the child's back reference when it leaves the set, after notifying on this row.
		/// </summary>
		private void detach_Matiere_ChronologiqueGestion(Matiere_ChronologiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_ChronologiqueBlockGestion = null;
		}
		
		private void attach_Matiere_ChronologiqueGestionLock(Matiere_ChronologiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_ChronologiqueBlockGestion = this;
		}
		
		private void detach_Matiere_ChronologiqueGestionLock(Matiere_ChronologiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_ChronologiqueBlockGestion = null;
		}
	}
}
