/*
 * Maps the Matiere.OeuvreBlockGestion lookup table for LINQ to SQL and lists its known rows as a
 * short-keyed enum and an id-to-code dictionary. Each row owns two child collections,
 * Matiere_OeuvreGestion and Matiere_OeuvreGestionLock, joined on IdBlockGestion. Adding a child to
 * either collection sets the child's back reference to this row, and removing it clears that
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Table(Name="Matiere.OeuvreBlockGestion")]
	public class Matiere_OeuvreBlockGestion: EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
        /// <summary>
        /// The underlying type short matches the SmallInt Id column, so a member converts directly
        /// to an Id value; e.g. (short)Const.IdFormes is 2.
        /// </summary>
        public enum Const : short
        {
            IdSignaletique = 1,
            IdFormes = 2,
            IdObvoLio = 3,
            IdGestion = 4
        }
        /// <summary>
        /// Delivers a dictionary of Id-Code-pairs.
        /// </summary>
        /// <returns></returns>
        public static IDictionary<short, string> GetKnownIdCodePairs()
        {
            // A new dictionary is built on each call, so a caller may change the one it gets
            // without affecting later calls; keys are the four Const values and values are
            // lowercase codes.
            return new Dictionary<short, string>
            {
                {(short)Const.IdSignaletique, "signaletique"},
                {(short)Const.IdFormes, "formes"},
                {(short)Const.IdObvoLio, "obvolio"},
                {(short)Const.IdGestion, "gestion"}
            };
        }

		private short _Id;

		private string _Code;

		private string _LibelleFr;

		private EntitySet<Matiere_OeuvreGestion> _Matiere_OeuvreGestion;

		private EntitySet<Matiere_OeuvreGestionLock> _Matiere_OeuvreGestionLock;

		public Matiere_OeuvreBlockGestion()
		{
			this._Matiere_OeuvreGestion = new EntitySet<Matiere_OeuvreGestion>(new Action<Matiere_OeuvreGestion>(this.attach_Matiere_OeuvreGestion), new Action<Matiere_OeuvreGestion>(this.detach_Matiere_OeuvreGestion));
			this._Matiere_OeuvreGestionLock = new EntitySet<Matiere_OeuvreGestionLock>(new Action<Matiere_OeuvreGestionLock>(this.attach_Matiere_OeuvreGestionLock), new Action<Matiere_OeuvreGestionLock>(this.detach_Matiere_OeuvreGestionLock));
		}

		/// <summary>
		/// Not database-generated, so the Id must be set before insert, and the expected values are
		/// those in Const. With no version column and no UpdateCheck setting, updates compare the
		/// original values of the mapped columns.
		/// </summary>
		[Column(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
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
		/// Limited to 32 characters by the column type; the codes from GetKnownIdCodePairs fit.
		/// </summary>
		[Column(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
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

		[Column(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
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

		[Association(Name="FK_OeuvreGestion_OeuvreBlockGestion", Storage="_Matiere_OeuvreGestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_OeuvreGestion> Matiere_OeuvreGestion
		{
			get
			{
				return this._Matiere_OeuvreGestion;
			}
			set
			{
				// Assign reloads the existing set from value instead of replacing the field, so
				// the attach and detach callbacks stay in use.
				this._Matiere_OeuvreGestion.Assign(value);
			}
		}

		[Association(Name="FK_OeuvreGestionLock_OeuvreBlockGestion", Storage="_Matiere_OeuvreGestionLock", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Matiere_OeuvreGestionLock> Matiere_OeuvreGestionLock
		{
			get
			{
				return this._Matiere_OeuvreGestionLock;
			}
			set
			{
				this._Matiere_OeuvreGestionLock.Assign(value);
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
		/// Callback given to the EntitySet in the constructor: it raises PropertyChanging on this
		/// row, then points the added child at this row.
		/// </summary>
		private void attach_Matiere_OeuvreGestion(Matiere_OeuvreGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_OeuvreBlockGestion = this;
		}
	
		/// <summary>
		/// Removal callback: the child's reference is set to null, which leaves it without a block.
		/// </summary>
		private void detach_Matiere_OeuvreGestion(Matiere_OeuvreGestion entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_OeuvreBlockGestion = null;
		}

		private void attach_Matiere_OeuvreGestionLock(Matiere_OeuvreGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_OeuvreBlockGestion = this;
		}
	
		private void detach_Matiere_OeuvreGestionLock(Matiere_OeuvreGestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Matiere_OeuvreBlockGestion = null;
		}

		/// <summary>
		/// Shared empty-name arguments reused by every SendPropertyChanging call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
	}
}
