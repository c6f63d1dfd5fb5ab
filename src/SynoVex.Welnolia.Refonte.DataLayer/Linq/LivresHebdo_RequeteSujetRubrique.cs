/*
 * Maps a row of LivresHebdo.RequeteSujetRubrique: a binary Requete value with a byte Rang, owned
 * by one LivresHebdo_SujetRubrique through IdSujetRubrique. Setters follow the same order as the
 * other notifying entities: guard, hook, PropertyChanging, write, PropertyChanged, hook. The
 * reference property keeps IdSujetRubrique and the rubrique's LivresHebdo_RequeteSujetRubrique set
 * in step. Once the rubrique is loaded or assigned, the id can change only by assigning a
 * different rubrique.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="LivresHebdo.RequeteSujetRubrique")]
	public partial class LivresHebdo_RequeteSujetRubrique : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance with an empty name is shared by every PropertyChanging raised by this
		/// type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdSujetRubrique;
		
		private byte _Rang;
		
		private System.Data.Linq.Binary _Requete;
		
		private EntityRef<LivresHebdo_SujetRubrique> _LivresHebdo_SujetRubrique;

		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdSujetRubriqueChanging(int value);
		partial void OnIdSujetRubriqueChanged();
		partial void OnRangChanging(byte value);
		partial void OnRangChanged();
		partial void OnRequeteChanging(System.Data.Linq.Binary value);
		partial void OnRequeteChanged();
		
		public LivresHebdo_RequeteSujetRubrique()
		{
			// An empty reference leaves IdSujetRubrique free to be set directly until a rubrique
			// is loaded or assigned.
			this._LivresHebdo_SujetRubrique = default(EntityRef<LivresHebdo_SujetRubrique>);
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity on insert, and AutoSync.OnInsert copies it back.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSujetRubrique", DbType="Int NOT NULL")]
		public int IdSujetRubrique
		{
			get
			{
				return this._IdSujetRubrique;
			}
			set
			{
				if ((this._IdSujetRubrique != value))
				{
					// This throws ForeignKeyReferenceAlreadyHasValueException when the rubrique
					// reference is already set, since the id would then disagree with it.
					if (this._LivresHebdo_SujetRubrique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdSujetRubriqueChanging(value);
					this.SendPropertyChanging();
					this._IdSujetRubrique = value;
					this.SendPropertyChanged("IdSujetRubrique");
					this.OnIdSujetRubriqueChanged();
				}
			}
		}
		
		/// <summary>
		/// As a TinyInt column, Rang ranges from 0 to 255. Nothing here checks it against other
		/// rows of the same rubrique.
		/// </summary>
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
		
		/// <summary>
		/// UpdateCheck.Never leaves this large column out of the optimistic concurrency comparison
		/// when an update is sent. The column is mapped as not nullable.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Requete", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Requete
		{
			get
			{
				return this._Requete;
			}
			set
			{
				// Binary defines != by content, so assigning a different Binary holding the same
				// bytes counts as unchanged.
				if ((this._Requete != value))
				{
					this.OnRequeteChanging(value);
					this.SendPropertyChanging();
					this._Requete = value;
					this.SendPropertyChanged("Requete");
					this.OnRequeteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_RequeteSujetRubrique_SujetRubrique", Storage="_LivresHebdo_SujetRubrique", ThisKey="IdSujetRubrique", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public LivresHebdo_SujetRubrique LivresHebdo_SujetRubrique
		{
			get
			{
				return this._LivresHebdo_SujetRubrique.Entity;
			}
			set
			{
                LivresHebdo_SujetRubrique previousValue = this._LivresHebdo_SujetRubrique.Entity;
				// A first assignment runs even when the value is null, because the reference has
				// not yet been loaded or assigned.
				if (((previousValue != value) 
							|| (this._LivresHebdo_SujetRubrique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing Entity before Remove lets the rubrique's detach callback, which
						// assigns null back here, stop at the guard.
						this._LivresHebdo_SujetRubrique.Entity = null;
						previousValue.LivresHebdo_RequeteSujetRubrique.Remove(this);
					}
					// Storing Entity before Add lets the rubrique's
					// attach_LivresHebdo_RequeteSujetRubrique, which assigns this property again,
					// find the same entity and return.
					this._LivresHebdo_SujetRubrique.Entity = value;
					if ((value != null))
					{
						value.LivresHebdo_RequeteSujetRubrique.Add(this);
						// For example, a rubrique with Id 5 sets IdSujetRubrique to 5, bypassing
						// the id setter's throw and its events.
						this._IdSujetRubrique = value.Id;
					}
					else
					{
						// Null writes 0, and DeleteOnNull makes LINQ to SQL delete this row on
						// submit.
						this._IdSujetRubrique = default(int);
					}
					this.SendPropertyChanged("LivresHebdo_SujetRubrique");
				}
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
    }
}
#pragma warning restore 1591
