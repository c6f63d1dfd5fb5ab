/*
 * Maps a lookup row, with a byte id and a French label, that owns the authority rows referring to
 * it through IdTypeSubGeo. The rows are exposed as an EntitySet. Its attach and detach callbacks
 * set or clear each child's Matiere_TypeSubGeo, so adding to or removing from the set also changes
 * that child's parent. Scalar changes are bracketed by PropertyChanging and PropertyChanged.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.TypeSubGeo")]
	public class Matiere_TypeSubGeo : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		/// <summary>
		/// Created once by the constructor with the attach and detach callbacks; assignments
		/// replace its contents, never the instance.
		/// </summary>
		private EntitySet<Matiere_Autorite> _Matiere_Autorite;

        public Matiere_TypeSubGeo()
		{
			// Adding an authority to the set calls attach_Matiere_Autorite, and removing one calls
			// detach_Matiere_Autorite.
			this._Matiere_Autorite = new EntitySet<Matiere_Autorite>(new Action<Matiere_Autorite>(this.attach_Matiere_Autorite), new Action<Matiere_Autorite>(this.detach_Matiere_Autorite));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// Limited to 80 characters by the column type, though the setter does not check the
		/// length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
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

        #region Children

        /// <summary>
        /// NO ACTION means the database rejects deleting a type while authority rows still
        /// reference it.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Autorite_TypeSubGeo", Storage="_Matiere_Autorite", ThisKey="Id", OtherKey="IdTypeSubGeo", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_Autorite> Matiere_Autorite
		{
			get
			{
				return this._Matiere_Autorite;
			}
			set
			{
				// Assign swaps in the given items, and the callbacks fire for each member that
				// leaves or joins.
				this._Matiere_Autorite.Assign(value);
			}
        }

        #endregion Children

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
		
		private void attach_Matiere_Autorite(Matiere_Autorite entity)
		{
			// Notifies on this row before the child's parent reference changes.
			this.SendPropertyChanging();
			entity.Matiere_TypeSubGeo = this;
		}
		
		private void detach_Matiere_Autorite(Matiere_Autorite entity)
		{
			// The removed child's reference to this type is cleared.
			this.SendPropertyChanging();
			entity.Matiere_TypeSubGeo = null;
		}
	}
}
