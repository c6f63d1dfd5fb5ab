/*
 * Maps a row of the Serie.BlockGestion table, a short-keyed lookup with a code and a French label
 * that two child sets, Serie_Gestion and Serie_GestionLock, reference through IdBlockGestion. Both
 * sets are wired in the constructor to callbacks that set or clear the child's Serie_BlockGestion
 * reference. A second part of the same partial class adds Const, a plain value holder, with twelve
 * static Const fields (Ids 1 to 12) and a read-only list of them. Known rows can thus be named in
 * code without loading them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.BlockGestion")]
	public partial class Serie_BlockGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private EntitySet<Serie_Gestion> _Serie_Gestion;
		
		private EntitySet<Serie_GestionLock> _Serie_GestionLock;
    
        public Serie_BlockGestion()
		{
			// Each set's Add and Remove run the matching attach or detach method, which points the
			// child at this row or clears it.
			this._Serie_Gestion = new EntitySet<Serie_Gestion>(new Action<Serie_Gestion>(this.attach_Serie_Gestion), new Action<Serie_Gestion>(this.detach_Serie_Gestion));
			this._Serie_GestionLock = new EntitySet<Serie_GestionLock>(new Action<Serie_GestionLock>(this.attach_Serie_GestionLock), new Action<Serie_GestionLock>(this.detach_Serie_GestionLock));
		}
		
		/// <summary>
		/// Not generated by the database, so new rows need Id set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey = true)]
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
                    SendPropertyChanging();
					this._Id = value;
					SendPropertyChanged("Id");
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
                    SendPropertyChanging();
					this._Code = value;
					SendPropertyChanged("Code");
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
                    SendPropertyChanging();
					this._LibelleFr = value;
					SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		/// <summary>
		/// Both associations use NO ACTION, so deleting a block does not cascade to its
		/// Serie_Gestion or Serie_GestionLock rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Serie_Gestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Gestion> Serie_Gestion
		{
			get
			{
				return this._Serie_Gestion;
			}
			set
			{
				this._Serie_Gestion.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GestionLock_BlockGestion", Storage="_Serie_GestionLock", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Serie_GestionLock> Serie_GestionLock
		{
			get
			{
				return this._Serie_GestionLock;
			}
			set
			{
				this._Serie_GestionLock.Assign(value);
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
		/// Each callback raises PropertyChanging on this row first, then sets or clears the child's
		/// reference.
		/// </summary>
		private void attach_Serie_Gestion(Serie_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Serie_BlockGestion = this;
		}
		
		private void detach_Serie_Gestion(Serie_Gestion entity)
		{
			this.SendPropertyChanging();
			entity.Serie_BlockGestion = null;
		}
		
		private void attach_Serie_GestionLock(Serie_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Serie_BlockGestion = this;
		}
		
		private void detach_Serie_GestionLock(Serie_GestionLock entity)
		{
			this.SendPropertyChanging();
			entity.Serie_BlockGestion = null;
		}
	}
}

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	public partial class Serie_BlockGestion {

		/// <summary>
		/// Immutable holder of one row's values, apart from change tracking; the internal
		/// constructor means only this assembly can create instances.
		/// </summary>
		public class Const {
			public readonly short Id;
			public readonly string Code;
			public readonly string LibelleFr;

			/// <summary>
			/// For example, Signaletique formats as Serie_BlockGestion[1]:
			/// signaletique/Signalétique.
			/// </summary>
			public override string ToString() {
                return string.Format("Serie_BlockGestion[{0}]: {1}/{2}", Id, Code, LibelleFr);
			}
			/// <summary>
			/// Stores the three values as given; nothing checks them against the table.
			/// </summary>
			internal Const(short id, string code, string libelleFr) {
				Id=id;
				Code=code;
				LibelleFr=libelleFr;
			}
		}

		/// <summary>
		/// Ids run 1 to 12 in declaration order; each is a separate Const, not a loaded entity, so
		/// matching one to a row means comparing Id or Code.
		/// </summary>
		public static readonly Const Signaletique = new Const(1, "signaletique", "Signalétique");
		public static readonly Const Formes = new Const(2, "formes", "Formes");
		public static readonly Const ObvoLio = new Const(3, "obvolio", "ObvoLio");
		public static readonly Const Gestion = new Const(4, "gestion", "Gestion");
		public static readonly Const Marque = new Const(5, "marque", "Marque");
		public static readonly Const Auteur = new Const(6, "auteur", "Auteur");
		public static readonly Const Lien = new Const(7, "lien", "Lien");
		public static readonly Const Indexation = new Const(8, "indexation", "Indexation");
		public static readonly Const Titres = new Const(9, "titres", "Titres");
		public static readonly Const Modeles = new Const(10, "modeles", "Modeles");
		public static readonly Const Contact = new Const(11, "contact", "Contact");
		public static readonly Const Commercialisation = new Const(12, "commercialisation", "Commercialisation");

		/// <summary>
		/// Static initializers run in text order, so this list must stay below the twelve fields or
		/// it would capture nulls. The ReadOnlyCollection wrapper makes Add, Remove and the indexer
		/// setter throw NotSupportedException through IList.
		/// </summary>
		public static readonly System.Collections.Generic.IList<Const> All = new System.Collections.ObjectModel.ReadOnlyCollection<Const>(new Const[]{
			Signaletique,
			Formes,
			ObvoLio,
			Gestion,
			Marque,
			Auteur,
			Lien,
			Indexation,
			Titres,
			Modeles,
			Contact,
			Commercialisation,
		});
	}
}
