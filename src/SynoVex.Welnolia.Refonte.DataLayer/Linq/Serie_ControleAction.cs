/*
 * Maps one row of the Serie.ControleAction table, which links a Serie_Serie row and a
 * Systeme_ControleAction row through two int foreign keys and carries an optional XML context.
 * Scalar setters follow the same order: compare, Changing hook, PropertyChanging, store,
 * PropertyChanged, Changed hook. Once an association has been loaded or assigned, its key setter
 * refuses changes, and from then on the link must be changed through the association property. The
 * association setters keep the key field, this entity's reference and the other side in step. The
 * two sides differ: Systeme_ControleAction holds a single back reference, while Serie_Serie holds
 * a collection.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.ControleAction")]
	public partial class Serie_ControleAction : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		private int _Id;
		
		private int _IdSerie;
		
		private int _IdControleAction;
		
		private XElement _Contexte;
		
		private EntityRef<Systeme_ControleAction> _Systeme_ControleAction;
		
		private EntityRef<Serie_Serie> _Serie_Serie;
		/// <summary>
		/// Both references start in their default, unloaded state, where HasLoadedOrAssignedValue
		/// is false, so the two key setters are free to change until a reference is loaded or set.
		/// </summary>
		public Serie_ControleAction()
		{
			this._Systeme_ControleAction = default(EntityRef<Systeme_ControleAction>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		
		/// <summary>
		/// Identity column: the database assigns the value, and AutoSync.OnInsert copies it back
		/// into this property after the insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL")]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					// Once Serie_Serie is loaded or assigned, changing the raw key would leave it
					// pointing at a different row than the reference, so the setter throws
					// instead; change Serie_Serie to move the row.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSerieChanging(value);
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
					this.OnIdSerieChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdControleAction", DbType="Int NOT NULL")]
		public int IdControleAction
		{
			get
			{
				return this._IdControleAction;
			}
			set
			{
				if ((this._IdControleAction != value))
				{
					if (this._Systeme_ControleAction.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdControleActionChanging(value);
					this.SendPropertyChanging();
					this._IdControleAction = value;
					this.SendPropertyChanged("IdControleAction");
					this.OnIdControleActionChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable XML column; UpdateCheck.Never leaves it out of the optimistic concurrency
		/// comparison on update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Contexte", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement Contexte
		{
			get
			{
				return this._Contexte;
			}
			set
			{
				// XElement does not overload !=, so this compares references, not XML content:
				// assigning an equal but distinct element still counts as a change.
				if ((this._Contexte != value))
				{
					this.OnContexteChanging(value);
					this.SendPropertyChanging();
					this._Contexte = value;
					this.SendPropertyChanged("Contexte");
					this.OnContexteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_ControleAction", Storage="_Systeme_ControleAction", ThisKey="IdControleAction", OtherKey="Id", IsForeignKey=true)]
		public Systeme_ControleAction Systeme_ControleAction
		{
			get
			{
				return this._Systeme_ControleAction.Entity;
			}
			set
			{
				Systeme_ControleAction previousValue = this._Systeme_ControleAction.Entity;
				// The block runs when the target differs, or when the reference has never been
				// loaded or assigned, so even a first assignment of null marks the reference as
				// assigned and locks IdControleAction.
				if (((previousValue != value) 
							|| (this._Systeme_ControleAction.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old target drops its back reference.
						// If that triggers a call back into this setter, previousValue and value
						// are then both null, so the call does nothing.
						this._Systeme_ControleAction.Entity = null;
						previousValue.Serie_ControleAction = null;
					}
					this._Systeme_ControleAction.Entity = value;
					if ((value != null))
					{
						// Sets the back reference on the new target and copies its Id straight
						// into the field, bypassing the IdControleAction setter, so no key hooks
						// or key events run; a target with Id 7 leaves IdControleAction at 7.
						value.Serie_ControleAction = this;
						this._IdControleAction = value.Id;
					}
					else
					{
						// With no target the key falls to 0 rather than null, because the field is
						// a non-nullable int.
						this._IdControleAction = default(int);
					}
					this.SendPropertyChanged("Systeme_ControleAction");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ControleAction_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Serie_Serie Serie_Serie
		{
			get
			{
				return this._Serie_Serie.Entity;
			}
			set
			{
				Serie_Serie previousValue = this._Serie_Serie.Entity;
				if (((previousValue != value) 
							|| (this._Serie_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Serie_Serie.Entity = null;
						// The series side is a collection, so the link is undone by removing this
						// entity from the old series' Serie_ControleAction set rather than by
						// nulling a reference.
						previousValue.Serie_ControleAction.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						// The entity is added only after Entity is set. If the set's callback
						// writes back into this property, it finds the same series already
						// assigned and returns without repeating the work.
						value.Serie_ControleAction.Add(this);
						this._IdSerie = value.Id;
					}
					else
					{
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Serie_Serie");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Like the category entity, this raises the event with shared empty-name args, so
		/// listeners are not told which property is changing.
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
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		partial void OnLoaded();
		
		partial void OnValidate(System.Data.Linq.ChangeAction action);
		
		partial void OnCreated();
		
		partial void OnIdChanging(int value);
		
		partial void OnIdChanged();
		
		partial void OnIdSerieChanging(int value);
		
		partial void OnIdSerieChanged();
		
		partial void OnIdControleActionChanging(int value);
		
		partial void OnIdControleActionChanged();
		
		partial void OnContexteChanging(global::System.Xml.Linq.XElement value);
		
		partial void OnContexteChanged();
	}
}
#pragma warning restore 1591
