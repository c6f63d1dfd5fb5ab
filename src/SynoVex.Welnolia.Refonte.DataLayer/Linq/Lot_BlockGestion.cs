/*
 * Maps the Lot.BlockGestion table and also holds four fixed constants in memory, Nommage, Carton,
 * Description and Gestion, with ids 1 to 4, exposed in that order through the read-only All list.
 * The mapped entity has a short Id key, a Code and a LibelleFr text, plus two child collections,
 * Lot_Gestion and Lot_PanierGestion, whose rows point back here through IdBlockGestion. Adding a
 * child to either collection, or removing one, runs the attach or detach callback. That callback
 * raises PropertyChanging on this row and sets or clears the child's Lot_BlockGestion reference,
 * so both sides of the link agree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Collections.ObjectModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Lot.BlockGestion")]
	public partial class Lot_BlockGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		public static readonly Const Nommage;
		public static readonly Const Carton;
		public static readonly Const Description;
		public static readonly Const Gestion;
		public static readonly IList<Const> All;

		/// <summary>
		/// Const is a fixed, read-only description of one row. Its fields are readonly, and the
		/// internal constructor limits creation to this assembly.
		/// </summary>
		public class Const
		{
			public readonly short Id;
			public readonly string Code;
			public readonly string LibelleFr;

			public override string ToString()
			{
				// For example, Carton prints as "Lot_BlockGestion[2]: carton/Carton".
				return string.Format("Lot_BlockGestion[{0}]: {1}/{2}", Id, Code, LibelleFr);
			}

			internal Const(short id, string code, string libelleFr)
			{
				this.Id = id;
				this.Code = code;
				this.LibelleFr = libelleFr;
			}
		}

		/// <summary>
		/// This runs once, before the type is first used. Static field initializers such as
		/// emptyChangingEventArgs run before this body.
		/// </summary>
		static Lot_BlockGestion()
		{
			List<Const> blocks = new List<Const>();
			blocks.Add(Nommage = new Const(1, "nommage", "Nommage"));
			blocks.Add(Carton = new Const(2, "carton", "Carton"));
			blocks.Add(Description = new Const(3, "description", "Description"));
			blocks.Add(Gestion = new Const(4, "gestion", "Gestion"));
			// Callers can read All but cannot add or remove entries; Add on All throws
			// NotSupportedException. The wrapped list is held nowhere else, so the order stays 1,
			// 2, 3, 4.
			All = new System.Collections.ObjectModel.ReadOnlyCollection<Const>(blocks);
		}

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private short _Id;
		
		private string _Code;
		
		private string _LibelleFr;
		
		private EntitySet<Lot_Gestion> _Lot_Gestion;
		
		private EntitySet<Lot_PanierGestion> _Lot_PanierGestion;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(short value);
		partial void OnIdChanged();
		partial void OnCodeChanging(string value);
		partial void OnCodeChanged();
		partial void OnLibelleFrChanging(string value);
		partial void OnLibelleFrChanged();
		#endregion

		public Lot_BlockGestion()
		{
			// Each set receives this row's attach and detach callbacks. They run whenever an
			// entity enters or leaves the collection, including through Assign.
			this._Lot_Gestion = new EntitySet<Lot_Gestion>(new Action<Lot_Gestion>(this.attach_Lot_Gestion), new Action<Lot_Gestion>(this.detach_Lot_Gestion));
			this._Lot_PanierGestion = new EntitySet<Lot_PanierGestion>(new Action<Lot_PanierGestion>(this.attach_Lot_PanierGestion), new Action<Lot_PanierGestion>(this.detach_Lot_PanierGestion));
			OnCreated();
		}
		
		/// <summary>
		/// No UpdateCheck is set and there is no version column, so the default UpdateCheck.Always
		/// applies: updates compare the original values of these columns to detect conflicts.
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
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
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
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
					this.OnLibelleFrChanging(value);
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
					this.OnLibelleFrChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Gestion_BlockGestion", Storage="_Lot_Gestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Lot_Gestion> Lot_Gestion
		{
			get
			{
				return this._Lot_Gestion;
			}
			set
			{
				// Assign replaces the whole contents with the given sequence. It runs detach for
				// each child that leaves and attach for each child that arrives.
				this._Lot_Gestion.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PanierGestion_BlockGestion", Storage="_Lot_PanierGestion", ThisKey="Id", OtherKey="IdBlockGestion", DeleteRule="NO ACTION")]
		public EntitySet<Lot_PanierGestion> Lot_PanierGestion
		{
			get
			{
				return this._Lot_PanierGestion;
			}
			set
			{
				this._Lot_PanierGestion.Assign(value);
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
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		private void attach_Lot_Gestion(Lot_Gestion entity)
		{
			// PropertyChanging is raised first so change tracking notes this row before the link
			// changes.
			this.SendPropertyChanging();
			// The link is handed to the child's own Lot_BlockGestion setter, so the child's side
			// of the relationship matches the collection.
			entity.Lot_BlockGestion = this;
		}
		
		private void detach_Lot_Gestion(Lot_Gestion entity)
		{
			this.SendPropertyChanging();
			// Clearing the child's reference on removal lets the child's setter update its own
			// side of the link.
			entity.Lot_BlockGestion = null;
		}
		
		private void attach_Lot_PanierGestion(Lot_PanierGestion entity)
		{
			this.SendPropertyChanging();
			entity.Lot_BlockGestion = this;
		}
		
		private void detach_Lot_PanierGestion(Lot_PanierGestion entity)
		{
			this.SendPropertyChanging();
			// Same as the Lot_Gestion detach: PropertyChanging is raised on this row before the
			// child's reference is cleared.
			entity.Lot_BlockGestion = null;
		}
	}
}
#pragma warning restore 1591
