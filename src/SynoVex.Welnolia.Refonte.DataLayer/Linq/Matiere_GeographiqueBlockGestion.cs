/*
 * Maps one row of the Matiere.GeographiqueBlockGestion table as a LINQ to SQL entity: a
 * small-integer key, a code of up to 32 characters, a French label of up to 64, and two child sets
 * whose IdBlockGestion column points back at Id. Scalar setters notify only on a real change, with
 * PropertyChanging raised before the write. Adding a child to either set, or removing it, runs a
 * callback that first notifies on this row and then sets or clears the child's back reference.
 * Const and GetKnownIdCodePairs give names and codes for ids 1 to 4.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data;
	using System.Data.Linq;
	using global::System.Data.Linq.Mapping;
	using global::System.Diagnostics;
	using global::System.ComponentModel;

	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.GeographiqueBlockGestion")]
	public class Matiere_GeographiqueBlockGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single argument object with no property name, shared by every PropertyChanging raised
		/// by any instance of this class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _LibelleFr;

		private System.Data.Linq.EntitySet<Matiere_GeographiqueGestion> _Matiere_GeographiqueGestion;

		private System.Data.Linq.EntitySet<Matiere_GeographiqueGestionLock> _Matiere_GeographiqueGestionLock;

		/// <summary>
		/// Returns a fresh dictionary each time; for example, Const.IdGestion gives key 4 with code
		/// "gestion". Ids outside 1 to 4 have no entry.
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

		public enum Const : short
		{
			IdSignaletique = 1,
			IdFormes = 2,
			IdObvoLio = 3,
			IdGestion = 4,
		}
		
		/// <summary>
		/// Both sets get their callbacks here, before any child can be added, so even children
		/// added right after construction have their back reference set.
		/// </summary>
		public Matiere_GeographiqueBlockGestion()
		{
			this._Matiere_GeographiqueGestion = new System.Data.Linq.EntitySet<Matiere_GeographiqueGestion>(new System.Action<Matiere_GeographiqueGestion>(this.attach_Matiere_GeographiqueGestion), new System.Action<Matiere_GeographiqueGestion>(this.detach_Matiere_GeographiqueGestion));
			this._Matiere_GeographiqueGestionLock = new System.Data.Linq.EntitySet<Matiere_GeographiqueGestionLock>(new System.Action<Matiere_GeographiqueGestionLock>(this.attach_Matiere_GeographiqueGestionLock), new System.Action<Matiere_GeographiqueGestionLock>(this.detach_Matiere_GeographiqueGestionLock));
		}
		
		/// <summary>
		/// Not generated by the database, so a new row needs its Id set before it is submitted.
		/// Reassigning the same value raises nothing.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueGestion_GeographiqueBlockGestion", Storage="_Matiere_GeographiqueGestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<Matiere_GeographiqueGestion> Matiere_GeographiqueGestion
		{
			get
			{
				return this._Matiere_GeographiqueGestion;
			}
			set
			{
				// Assign copies the given children into the existing set, keeping the instance
				// that has the callbacks wired in place.
				this._Matiere_GeographiqueGestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueGestionLock_GeographiqueBlockGestion", Storage="_Matiere_GeographiqueGestionLock", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public System.Data.Linq.EntitySet<Matiere_GeographiqueGestionLock> Matiere_GeographiqueGestionLock
		{
			get
			{
				return this._Matiere_GeographiqueGestionLock;
			}
			set
			{
				this._Matiere_GeographiqueGestionLock.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised with the shared empty-name arguments, before the field is written.
		/// </summary>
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
		
		private void attach_Matiere_GeographiqueGestion(Matiere_GeographiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GeographiqueBlockGestion = this;
		}
		
		/// <summary>
		/// Runs when a child leaves the set and clears that child's reference to this row.
		/// </summary>
		private void detach_Matiere_GeographiqueGestion(Matiere_GeographiqueGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GeographiqueBlockGestion = null;
		}
		
		private void attach_Matiere_GeographiqueGestionLock(Matiere_GeographiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GeographiqueBlockGestion = this;
		}
		
		/// <summary>
		/// Same clearing step for the lock children, after notifying on this row.
		/// </summary>
		private void detach_Matiere_GeographiqueGestionLock(Matiere_GeographiqueGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_GeographiqueBlockGestion = null;
		}
	}
}
