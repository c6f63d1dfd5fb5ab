/*
 * Maps one row of Commercialisation.LienSpecialite, which ties a Commercialisation_Lien to a
 * Societe_Specialite with an Inclure flag. The pair IdLien and IdSpecialite is the composite
 * primary key, and each half is also the foreign key of a reference property. Setting either
 * reference rewires three things together: the EntityRef, the copied key, and the
 * Commercialisation_LienSpecialite collection on the previous and the new parent. Raw key setters
 * refuse changes once the matching reference holds a value. Every setter notifies only on a real
 * change, with PropertyChanging before and PropertyChanged after.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Commercialisation.LienSpecialite")]
	public class Commercialisation_LienSpecialite : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// This one static args object, with an empty name, is shared by all PropertyChanging
		/// events of the class.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdLien;
		private short _IdSpecialite;
		private bool _Inclure;
		private EntityRef<Commercialisation_Lien> _Commercialisation_Lien;
		private EntityRef<Societe_Specialite> _Societe_Specialite;

		#region constructors
		public Commercialisation_LienSpecialite()
		{
			_Commercialisation_Lien = default(EntityRef<Commercialisation_Lien>);
			_Societe_Specialite = default(EntityRef<Societe_Specialite>);
		}
		#endregion

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLien", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdLien
		{
			get
			{
				return this._IdLien;
			}
			set
			{
				// Writing the same value is a no-op, so it cannot trip the exception below.
				if ((this._IdLien != value))
				{
					// After the Lien reference is loaded or assigned, IdLien must change only
					// through Commercialisation_Lien. Otherwise the key and the held entity could
					// disagree.
					if (this._Commercialisation_Lien.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdLien = value;
					this.SendPropertyChanged("IdLien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSpecialite", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short IdSpecialite
		{
			get
			{
				return this._IdSpecialite;
			}
			set
			{
				if ((this._IdSpecialite != value))
				{
					// The specialty key is frozen the same way once Societe_Specialite holds a
					// value.
					if (this._Societe_Specialite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSpecialite = value;
					this.SendPropertyChanged("IdSpecialite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Inclure", DbType="Bit NOT NULL")]
		public bool Inclure
		{
			get
			{
				return this._Inclure;
			}
			set
			{
				if ((this._Inclure != value))
				{
					this.SendPropertyChanging();
					this._Inclure = value;
					this.SendPropertyChanged("Inclure");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienSpecialite_Lien", Storage="_Commercialisation_Lien", ThisKey="IdLien", OtherKey="Id", IsForeignKey=true)]
		public Commercialisation_Lien Commercialisation_Lien
		{
			get
			{
				return this._Commercialisation_Lien.Entity;
			}
			set
			{
				Commercialisation_Lien previousValue = this._Commercialisation_Lien.Entity;
				// previousValue != value catches real changes. The HasLoadedOrAssignedValue test
				// also admits the very first set when the value matches the unloaded default,
				// which is null.
				if (((previousValue != value) 
							|| (this._Commercialisation_Lien.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Emptying the reference before Remove means that any callback from the
						// old parent assigning null here meets previousValue null and stops at the
						// guard.
						this._Commercialisation_Lien.Entity = null;
						previousValue.Commercialisation_LienSpecialite.Remove(this);
					}
					this._Commercialisation_Lien.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_LienSpecialite.Add(this);
						// The key is set on the field, bypassing the IdLien setter. For a Lien
						// whose Id is 15, IdLien becomes 15, and only Commercialisation_Lien is
						// reported as changed.
						this._IdLien = value.Id;
					}
					else
					{
						// A null reference leaves IdLien at 0, because the column cannot hold
						// null.
						this._IdLien = default(int);
					}
					this.SendPropertyChanged("Commercialisation_Lien");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LienSpecialite_Specialite", Storage="_Societe_Specialite", ThisKey="IdSpecialite", OtherKey="Id", IsForeignKey=true)]
		public Societe_Specialite Societe_Specialite
		{
			get
			{
				return this._Societe_Specialite.Entity;
			}
			set
			{
				Societe_Specialite previousValue = this._Societe_Specialite.Entity;
				// The specialty reference follows the same sequence: detach from the old
				// specialty's Commercialisation_LienSpecialite set, attach to the new one, then
				// copy its short Id or fall back to 0.
				if (((previousValue != value) 
							|| (this._Societe_Specialite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Specialite.Entity = null;
						previousValue.Commercialisation_LienSpecialite.Remove(this);
					}
					this._Societe_Specialite.Entity = value;
					if ((value != null))
					{
						value.Commercialisation_LienSpecialite.Add(this);
						this._IdSpecialite = value.Id;
					}
					else
					{
						this._IdSpecialite = default(short);
					}
					this.SendPropertyChanged("Societe_Specialite");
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
		
		/// <summary>
		/// A new PropertyChangedEventArgs is built per call because it carries the specific
		/// property name, unlike the shared changing args.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
