/*
 * Maps the Oeuvre.BlockGestion table, keyed by a small integer with a code and a French label, to
 * which Oeuvre_Gestion and Oeuvre_GestionLock rows point. Each child collection is an EntitySet
 * whose attach and detach callbacks set or clear the child's Oeuvre_BlockGestion reference, so
 * changes on the parent side reach the child. The Const enum names the ten known key values.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.BlockGestion")]
	public class Oeuvre_BlockGestion : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Shared argument with an empty property name, used for every PropertyChanging here.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private short _Id;

		private string _Code;

		private string _LibelleFr;

		private EntitySet<Oeuvre_Gestion> _Oeuvre_Gestion;

		private EntitySet<Oeuvre_GestionLock> _Oeuvre_GestionLock;

		public Oeuvre_BlockGestion()
		{
			// Binds the callbacks that run whenever either collection gains or loses a row.
			this._Oeuvre_Gestion = new EntitySet<Oeuvre_Gestion>(new System.Action<Oeuvre_Gestion>(this.attach_Oeuvre_Gestion), new System.Action<Oeuvre_Gestion>(this.detach_Oeuvre_Gestion));
			this._Oeuvre_GestionLock = new EntitySet<Oeuvre_GestionLock>(new System.Action<Oeuvre_GestionLock>(this.attach_Oeuvre_GestionLock), new System.Action<Oeuvre_GestionLock>(this.detach_Oeuvre_GestionLock));
		}

		/// <summary>
		/// A plain key, not generated by the database; it must be set before insert.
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
		/// The column allows 32 characters and LibelleFr allows 64; these setters do not check the
		/// length.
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
		/// The NO ACTION rule means the database refuses to delete a block still referenced by
		/// Oeuvre_Gestion rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Oeuvre_Gestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Gestion> Oeuvre_Gestion
		{
			get
			{
				return this._Oeuvre_Gestion;
			}
			set
			{
				// Assign swaps the set's contents and keeps the same EntitySet, so the
				// constructor's callbacks still apply.
				this._Oeuvre_Gestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Oeuvre_GestionLock", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_GestionLock> Oeuvre_GestionLock
		{
			get
			{
				return this._Oeuvre_GestionLock;
			}
			set
			{
				this._Oeuvre_GestionLock.Assign(value);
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

		private void attach_Oeuvre_Gestion(Oeuvre_Gestion entity)
		{
			// Raises PropertyChanging on this block, then points the added child at it.
			this.SendPropertyChanging();
			entity.Oeuvre_BlockGestion = this;
		}

		private void detach_Oeuvre_Gestion(Oeuvre_Gestion entity)
		{
			this.SendPropertyChanging();
			// The removed child's reference is cleared so it no longer points at this block.
			entity.Oeuvre_BlockGestion = null;
		}

		private void attach_Oeuvre_GestionLock(Oeuvre_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_BlockGestion = this;
		}

		private void detach_Oeuvre_GestionLock(Oeuvre_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Oeuvre_BlockGestion = null;
		}
		#region Constantes métiers
		/// <summary>
		/// Values count up from 1: Titre is 2, Indexation 3, Update 4, the four Constellation
		/// members 5 to 8, Enregistrements 9 and Gestion 10.
		/// </summary>
		public enum Const : short
		{
			Signaletique = 1,
			Titre,
			Indexation,
			Update,
			ConstellationType,
			ConstellationOpp,
			ConstellationRegroupe,
			ConstellationOct,
			Enregistrements,
			Gestion
		}
		#endregion
	}
}
