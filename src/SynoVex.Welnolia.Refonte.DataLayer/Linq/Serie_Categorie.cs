/*
 * Maps one row of the Serie.Categorie table to an object tracked by LINQ to SQL, with a byte key,
 * a label, a byte rank and an internal code. Each scalar setter ignores an unchanged value;
 * otherwise it runs the matching partial Changing hook, raises PropertyChanging, stores the value,
 * raises PropertyChanged and runs the Changed hook, in that order. Two child collections hold the
 * ObvoLio_Serie and Serie_Fiche rows whose IdCategorie equals Id. Their attach and detach
 * callbacks point each child's Serie_Categorie reference at this category or clear it.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Categorie")]
	public partial class Serie_Categorie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Primary key stored as TinyInt, so keys run from 0 to 255, and the column is not marked
		/// as database-generated, so the value set on the object is the one used.
		/// </summary>
		private byte _Id;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		private string _CodeInterne;
		
		private EntitySet<ObvoLio_Serie> _ObvoLio_Serie;
		
		private EntitySet<Serie_Fiche> _Serie_Fiche;
		/// <summary>
		/// Hands each collection its attach and detach callbacks, so that adding a child to the set
		/// or removing it also sets or clears the child's Serie_Categorie reference.
		/// </summary>
		public Serie_Categorie()
		{
			this._ObvoLio_Serie = new EntitySet<ObvoLio_Serie>(new Action<ObvoLio_Serie>(this.attach_ObvoLio_Serie), new Action<ObvoLio_Serie>(this.detach_ObvoLio_Serie));
			this._Serie_Fiche = new EntitySet<Serie_Fiche>(new Action<Serie_Fiche>(this.attach_Serie_Fiche), new Action<Serie_Fiche>(this.detach_Serie_Fiche));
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
				// An equal value returns here, so no hook runs and neither event is raised.
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					// PropertyChanging is raised before the store so that a listener can still
					// read the old value; the args it carries have an empty property name.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false mirrors the NOT NULL column, but the setter itself accepts null; the
		/// constraint lies with the column, not with this code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
		{
			get
			{
				return this._Rang;
			}
			set
			{
				if ((this._Rang != value))
				{
					this.OnRangChanging(value);
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
					this.OnRangChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
		public string CodeInterne
		{
			get
			{
				return this._CodeInterne;
			}
			set
			{
				if ((this._CodeInterne != value))
				{
					this.OnCodeInterneChanging(value);
					this.SendPropertyChanging();
					this._CodeInterne = value;
					this.SendPropertyChanged("CodeInterne");
					this.OnCodeInterneChanged();
				}
			}
		}
		
		/// <summary>
		/// The NO ACTION delete rule leaves referencing rows untouched, so under standard SQL rules
		/// the database refuses to delete a category that still has ObvoLio_Serie rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Categorie", Storage="_ObvoLio_Serie", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Serie> ObvoLio_Serie
		{
			get
			{
				return this._ObvoLio_Serie;
			}
			set
			{
				// Assign replaces the set's contents with the given items, so the detach callback
				// runs for children that are dropped and the attach callback for children that are
				// added.
				this._ObvoLio_Serie.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Categorie", Storage="_Serie_Fiche", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Serie_Fiche> Serie_Fiche
		{
			get
			{
				return this._Serie_Fiche;
			}
			set
			{
				this._Serie_Fiche.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared args with an empty name, so subscribers learn that this entity is about
		/// to change but not which property.
		/// </summary>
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
		/// Raises this category's PropertyChanging before pointing the child at it, so the
		/// collection change is also announced on the parent side.
		/// </summary>
		private void attach_ObvoLio_Serie(ObvoLio_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Categorie = this;
		}
		
		private void detach_ObvoLio_Serie(ObvoLio_Serie entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Categorie = null;
		}
		
		private void attach_Serie_Fiche(Serie_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Categorie = this;
		}
		
		private void detach_Serie_Fiche(Serie_Fiche entity)
		{
			this.SendPropertyChanging();
			entity.Serie_Categorie = null;
		}
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// If no other part of the partial class supplies a body for one of these hooks, the
		/// language removes the hook together with every call to it.
		/// </summary>
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnIdChanging(byte value);
		
		partial void OnIdChanged();
		
		partial void OnLibelleFrChanging(string value);
		
		partial void OnLibelleFrChanged();
		
		partial void OnRangChanging(byte value);
		
		partial void OnRangChanged();
		
		partial void OnCodeInterneChanging(string value);
		
		partial void OnCodeInterneChanged();
	}
}
#pragma warning restore 1591
