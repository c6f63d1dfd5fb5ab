/*
 * Maps the Matiere.SerieBlockGestion table: rows keyed by a small integer, each with a code and a
 * French label, that group Matiere_SerieGestion and Matiere_SerieGestionLock rows. Each child
 * collection is an EntitySet whose attach and detach callbacks set or clear the child's
 * Matiere_SerieBlockGestion reference, so adding to or removing from the set also updates the
 * child side. The Const enum names the key values 1 to 4, and GetKnownIdCodePairs pairs the same
 * keys with their codes.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.SerieBlockGestion")]
	public class Matiere_SerieBlockGestion : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One instance with an empty property name is shared by every PropertyChanging raised
		/// here.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private short _Id;

		private string _Code;

		private string _LibelleFr;

		private EntitySet<Matiere_SerieGestion> _Matiere_SerieGestion;

		private EntitySet<Matiere_SerieGestionLock> _Matiere_SerieGestionLock;

		public Matiere_SerieBlockGestion()
		{
			// The callbacks bound here run whenever either set gains or loses an entity, including
			// through Assign.
			this._Matiere_SerieGestion = new EntitySet<Matiere_SerieGestion>(new System.Action<Matiere_SerieGestion>(this.attach_Matiere_SerieGestion), new System.Action<Matiere_SerieGestion>(this.detach_Matiere_SerieGestion));
			this._Matiere_SerieGestionLock = new EntitySet<Matiere_SerieGestionLock>(new System.Action<Matiere_SerieGestionLock>(this.attach_Matiere_SerieGestionLock), new System.Action<Matiere_SerieGestionLock>(this.detach_Matiere_SerieGestionLock));
		}

		/// <summary>
		/// Not database generated, so the caller must set Id before insert; the known values are
		/// listed in Const.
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
		/// The column holds at most 32 characters and LibelleFr at most 64; neither limit is
		/// checked in these setters.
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
		/// Under NO ACTION, the database rejects deleting a block that still has
		/// Matiere_SerieGestion rows pointing at it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieGestion_SerieBlockGestion", Storage="_Matiere_SerieGestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_SerieGestion> Matiere_SerieGestion
		{
			get
			{
				return this._Matiere_SerieGestion;
			}
			set
			{
				// Assign replaces the contents rather than the set object, so the callbacks bound
				// in the constructor stay attached.
				this._Matiere_SerieGestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieGestionLock_SerieBlockGestion", Storage="_Matiere_SerieGestionLock", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_SerieGestionLock> Matiere_SerieGestionLock
		{
			get
			{
				return this._Matiere_SerieGestionLock;
			}
			set
			{
				this._Matiere_SerieGestionLock.Assign(value);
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

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		private void attach_Matiere_SerieGestion(Matiere_SerieGestion entity)
		{
			// Signals a pending change on this parent before the child's reference is pointed at
			// it.
			this.SendPropertyChanging();
			entity.Matiere_SerieBlockGestion = this;
		}

		private void detach_Matiere_SerieGestion(Matiere_SerieGestion entity)
		{
			this.SendPropertyChanging();
			// Clears the child's reference when it leaves the set, so the child does not keep
			// pointing at this block.
			entity.Matiere_SerieBlockGestion = null;
		}

		private void attach_Matiere_SerieGestionLock(Matiere_SerieGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_SerieBlockGestion = this;
		}

		private void detach_Matiere_SerieGestionLock(Matiere_SerieGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_SerieBlockGestion = null;
		}
		#region Constantes métiers
		/// <summary>
		/// Members after the first take the next value: IdFormes is 2, IdObvoLio 3 and IdGestion 4.
		/// </summary>
		public enum Const : short
		{
			IdSignaletique = 1,
			IdFormes,
			IdObvoLio,
			IdGestion,
		}

		/// <summary>
		/// Builds a new dictionary on each call, so a caller can change it without affecting
		/// others; keys 1 to 4 match the Const values in order.
		/// </summary>
		public static IDictionary<short, string> GetKnownIdCodePairs()
		{
			return new Dictionary<short, string>
			{
				{1, "signaletique"},
				{2, "formes"},
				{3, "obvolio"},
				{4, "gestion"}
			};
		}
		#endregion
	}
}
