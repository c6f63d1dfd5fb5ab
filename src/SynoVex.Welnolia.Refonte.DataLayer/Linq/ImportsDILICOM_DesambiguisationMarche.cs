/*
 * Maps a row of ImportsDILICOM.DesambiguisationMarche, which pairs an EAN13 code and a country
 * with one Enregistrement_Marche. The primary key is composite, EAN13 plus IdPays, so the same
 * EAN13 can appear once per country, each row with its own IdMarche. IdPays and IdMarche are
 * foreign keys mirrored by EntityRef associations to Global_Localite and Enregistrement_Marche.
 * Assigning either association copies the parent's Id into the key field and adds this row to the
 * parent's collection. After that, setting the key directly throws.
 */
using SynoVex.Welnolia.Refonte.Shared;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsDILICOM.DesambiguisationMarche")]
	public class ImportsDILICOM_DesambiguisationMarche : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _EAN13;
		
		private int _IdPays;
		
		private int _IdMarche;
		
		private EntityRef<Global_Localite> _Global_Localite;
		
		private EntityRef<Enregistrement_Marche> _Enregistrement_Marche;
		
		public ImportsDILICOM_DesambiguisationMarche()
		{
			this._Global_Localite = default(EntityRef<Global_Localite>);
			this._Enregistrement_Marche = default(EntityRef<Enregistrement_Marche>);
		}
		
		/// <summary>
		/// This is the fixed-length Char(13) half of the composite key. Unlike IdPays, no
		/// association guards it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN13", DbType="Char(13) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string EAN13
		{
			get
			{
				return this._EAN13;
			}
			set
			{
				if ((this._EAN13 != value))
				{
					this.SendPropertyChanging();
					this._EAN13 = value;
					this.SendPropertyChanged("EAN13");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdPays", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdPays
		{
			get
			{
				return this._IdPays;
			}
			set
			{
				if ((this._IdPays != value))
				{
					// IdPays is both part of the key and a foreign key. Once Global_Localite is
					// loaded or assigned, IdPays can only change through that property.
					if (this._Global_Localite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdPays = value;
					this.SendPropertyChanged("IdPays");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdMarche", DbType="Int NOT NULL")]
		public int IdMarche
		{
			get
			{
				return this._IdMarche;
			}
			set
			{
				if ((this._IdMarche != value))
				{
					if (this._Enregistrement_Marche.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarche = value;
					this.SendPropertyChanged("IdMarche");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull: setting Global_Localite to null marks this row for deletion on
		/// SubmitChanges and resets IdPays to 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_DesambiguisationMarche_Localite", Storage="_Global_Localite", ThisKey="IdPays", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Global_Localite Global_Localite
		{
			get
			{
				return this._Global_Localite.Entity;
			}
			set
			{
				Global_Localite previousValue = this._Global_Localite.Entity;
				// The body also runs when the reference has never been loaded or assigned, so the
				// first assignment is recorded even if it matches the current null.
				if (((previousValue != value) 
							|| (this._Global_Localite.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared first, so any call back into this setter with
						// null from the old parent's collection finds nothing left to undo.
						this._Global_Localite.Entity = null;
						previousValue.ImportsDILICOM_DesambiguisationMarche.Remove(this);
					}
					this._Global_Localite.Entity = value;
					if ((value != null))
					{
						value.ImportsDILICOM_DesambiguisationMarche.Add(this);
                        // This writes the field, not the IdPays property, so the guard that throws
                        // once the association is set is bypassed. For example, a Global_Localite
                        // with Id 5 gives IdPays 5.
                        this._IdPays = value.Id;
					}
					else
					{
						this._IdPays = default(int);
					}
					this.SendPropertyChanged("Global_Localite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ImportsDILICOM.FK_DesambiguisationMarche_Marche", Storage="_Enregistrement_Marche", ThisKey="IdMarche", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true)]
		public Enregistrement_Marche Enregistrement_Marche
		{
			get
			{
				return this._Enregistrement_Marche.Entity;
			}
			set
			{
				Enregistrement_Marche previousValue = this._Enregistrement_Marche.Entity;
				if (((previousValue != value) 
							|| (this._Enregistrement_Marche.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Marche.Entity = null;
						previousValue.ImportsDILICOM_DesambiguisationMarche.Remove(this);
					}
					this._Enregistrement_Marche.Entity = value;
					if ((value != null))
					{
						// The market gets the same two-way sync: this row joins the new market's
						// collection and _IdMarche takes its Id, or 0 when the market is cleared.
						value.ImportsDILICOM_DesambiguisationMarche.Add(this);
                        this._IdMarche = value.Id;
					}
					else
					{
						this._IdMarche = default(int);
					}
					this.SendPropertyChanged("Enregistrement_Marche");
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
