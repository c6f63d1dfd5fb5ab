/*
 * Maps the planning row of one LivresHebdo_LivresHebdo record: a data-entry deadline and a from/to
 * date range, keyed by IdLivresHebdo. Since that key is also the foreign key, each
 * LivresHebdo_LivresHebdo has at most one such row. The link is one-to-one, so the reference
 * setter updates a single LivresHebdo_PlanningAP property on the other side instead of a
 * collection. Setters skip unchanged values and otherwise raise PropertyChanging before writing
 * and PropertyChanged after.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
    using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.PlanningAP")]
	public partial class LivresHebdo_PlanningAP : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdLivresHebdo;
		
		private System.DateTime _FinDeSaisie;
		
		private System.DateTime _AParaitreDu;
		
		private System.DateTime _AParaitreAu;
		
		private EntityRef<LivresHebdo_LivresHebdo> _LivresHebdo_LivresHebdo;
		
		public LivresHebdo_PlanningAP()
		{
			this._LivresHebdo_LivresHebdo = default(EntityRef<LivresHebdo_LivresHebdo>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLivresHebdo", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLivresHebdo
		{
			get
			{
				return this._IdLivresHebdo;
			}
			set
			{
				if ((this._IdLivresHebdo != value))
				{
					// Once the parent reference is loaded or assigned, IdLivresHebdo can only
					// change through LivresHebdo_LivresHebdo; a direct write throws.
					if (this._LivresHebdo_LivresHebdo.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdLivresHebdoChanging(value);
					this.SendPropertyChanging();
					this._IdLivresHebdo = value;
					this.SendPropertyChanged("IdLivresHebdo");
					this.OnIdLivresHebdoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FinDeSaisie", DbType="Date NOT NULL")]
		public System.DateTime FinDeSaisie
		{
			get
			{
				return this._FinDeSaisie;
			}
			set
			{
				if ((this._FinDeSaisie != value))
				{
					this.OnFinDeSaisieChanging(value);
					this.SendPropertyChanging();
					this._FinDeSaisie = value;
					this.SendPropertyChanged("FinDeSaisie");
					this.OnFinDeSaisieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AParaitreDu", DbType="Date NOT NULL")]
		public System.DateTime AParaitreDu
		{
			get
			{
				return this._AParaitreDu;
			}
			set
			{
				if ((this._AParaitreDu != value))
				{
					this.OnAParaitreDuChanging(value);
					this.SendPropertyChanging();
					this._AParaitreDu = value;
					this.SendPropertyChanged("AParaitreDu");
					this.OnAParaitreDuChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AParaitreAu", DbType="Date NOT NULL")]
		public System.DateTime AParaitreAu
		{
			get
			{
				return this._AParaitreAu;
			}
			set
			{
				if ((this._AParaitreAu != value))
				{
					this.OnAParaitreAuChanging(value);
					this.SendPropertyChanging();
					this._AParaitreAu = value;
					this.SendPropertyChanged("AParaitreAu");
					this.OnAParaitreAuChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting this reference to null on an attached row marks the row
		/// for deletion, since its key is its parent's id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_PlanningAP_LivresHebdo", Storage="_LivresHebdo_LivresHebdo", ThisKey="IdLivresHebdo", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public LivresHebdo_LivresHebdo LivresHebdo_LivresHebdo
		{
			get
			{
				return this._LivresHebdo_LivresHebdo.Entity;
			}
			set
			{
				LivresHebdo_LivresHebdo previousValue = this._LivresHebdo_LivresHebdo.Entity;
				// Runs on a change, and also on the first assignment when nothing was loaded, so
				// assigning null at that point still sets the key to 0.
				if (((previousValue != value) 
							|| (this._LivresHebdo_LivresHebdo.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This row's reference is cleared before the old parent's
						// LivresHebdo_PlanningAP is set to null, so if that setter reaches back
						// here it sees no change and stops.
						this._LivresHebdo_LivresHebdo.Entity = null;
						previousValue.LivresHebdo_PlanningAP = null;
					}
					this._LivresHebdo_LivresHebdo.Entity = value;
					if ((value != null))
					{
						// Pointing the new parent at this row keeps both ends of the one-to-one
						// link in agreement; a parent with Id 58 then gives IdLivresHebdo 58.
						value.LivresHebdo_PlanningAP = this;
						this._IdLivresHebdo = value.Id;
					}
					else
					{
						// With no parent, the key becomes 0.
						this._IdLivresHebdo = default(int);
					}
					this.SendPropertyChanged("LivresHebdo_LivresHebdo");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		partial void OnCreated();
		
		partial void OnIdLivresHebdoChanging(int value);
		
		partial void OnIdLivresHebdoChanged();
		
		partial void OnFinDeSaisieChanging(System.DateTime value);
		
		partial void OnFinDeSaisieChanged();
		
		partial void OnAParaitreDuChanging(System.DateTime value);
		
		partial void OnAParaitreDuChanged();
		
		partial void OnAParaitreAuChanging(System.DateTime value);
		
		partial void OnAParaitreAuChanged();
		
		/// <summary>
		/// Fired before each write with one shared empty args object, so a listening DataContext
		/// can note the row as changing before its fields are altered.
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
	}
}
#pragma warning restore 1591
