/*
 * Maps one row of Serie.LiaisonDewey for LINQ to SQL, attaching an Indexation_Dewey entry and an
 * Indexation_NotationGeographique to a series, with a rank, a one-character field and a
 * two-character code. The row has no identity column; its key is the three foreign keys together.
 * Each key setter therefore both guards the entity reference and changes the row's identity. The
 * reference setters write the key fields, update the related entity's Serie_LiaisonDewey
 * collection and raise change events.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.LiaisonDewey")]
	public class Serie_LiaisonDewey : SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared across rows; PropertyChanging is raised with an empty name, so listeners cannot
		/// tell which member changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _IdSerie;
		
		private int _IdDewey;
		
		private int _IdNotationGeographique;
		
		private string _OeuvreOuCritique;
		
		private byte _Rang;
		
		private string _CodePaysLitterature;
		
		/// <summary>
		/// Each of these refs backs one of the three key columns, so loading or assigning one locks
		/// the matching key setter.
		/// </summary>
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;
		
		private EntityRef<Indexation_NotationGeographique> _Indexation_NotationGeographique;
		
		private EntityRef<Serie_Serie> _Serie_Serie;
		/// <summary>
		/// All refs start unloaded, which leaves the key setters free until a related entity is
		/// read or assigned.
		/// </summary>
		public Serie_LiaisonDewey()
		{
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Indexation_NotationGeographique = default(EntityRef<Indexation_NotationGeographique>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		
		/// <summary>
		/// IdSerie, IdDewey and IdNotationGeographique are all marked IsPrimaryKey, so a series can
		/// carry the same Dewey entry twice only with different notations.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
					// Changing IdSerie changes part of the row's key, and is refused once
					// Serie_Serie holds a value.
					if (this._Serie_Serie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDewey", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdDewey
		{
			get
			{
				return this._IdDewey;
			}
			set
			{
				if ((this._IdDewey != value))
				{
					if (this._Indexation_Dewey.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDewey = value;
					this.SendPropertyChanged("IdDewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotationGeographique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdNotationGeographique
		{
			get
			{
				return this._IdNotationGeographique;
			}
			set
			{
				if ((this._IdNotationGeographique != value))
				{
					if (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotationGeographique = value;
					this.SendPropertyChanged("IdNotationGeographique");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false and the VarChar(1) type mean a null is rejected and the value holds at
		/// most one character.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OeuvreOuCritique", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string OeuvreOuCritique
		{
			get
			{
				return this._OeuvreOuCritique;
			}
			set
			{
				if ((this._OeuvreOuCritique != value))
				{
					this.SendPropertyChanging();
					this._OeuvreOuCritique = value;
					this.SendPropertyChanged("OeuvreOuCritique");
				}
			}
		}
		
		/// <summary>
		/// Rang is a TinyInt, 0 to 255, outside the key and with no guard.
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
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		/// <summary>
		/// Not nullable and limited to two characters by the column type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodePaysLitterature", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string CodePaysLitterature
		{
			get
			{
				return this._CodePaysLitterature;
			}
			set
			{
				if ((this._CodePaysLitterature != value))
				{
					this.SendPropertyChanging();
					this._CodePaysLitterature = value;
					this.SendPropertyChanged("CodePaysLitterature");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				// Reading Entity can trigger the deferred load, so previousValue reflects the
				// stored entry.
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				// A new row with IdDewey set to 12 and then Indexation_Dewey = null still passes
				// this test, because nothing was loaded or assigned, and ends with IdDewey reset
				// to 0.
				if (((previousValue != value) 
							|| (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the removal, so a call back into this
						// setter from the old entry's collection finds nothing to change.
						this._Indexation_Dewey.Entity = null;
						previousValue.Serie_LiaisonDewey.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonDewey.Add(this);
						// Because IdDewey is part of the key, assigning a different entry changes
						// which row this object stands for.
						this._IdDewey = value.Id;
					}
					else
					{
						this._IdDewey = default(int);
					}
					this.SendPropertyChanged("Indexation_Dewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Indexation_NotationGeographique", ThisKey="IdNotationGeographique", OtherKey="Id", IsForeignKey=true)]
		public Indexation_NotationGeographique Indexation_NotationGeographique
		{
			get
			{
				return this._Indexation_NotationGeographique.Entity;
			}
			set
			{
				Indexation_NotationGeographique previousValue = this._Indexation_NotationGeographique.Entity;
				if (((previousValue != value) 
							|| (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_NotationGeographique.Entity = null;
						previousValue.Serie_LiaisonDewey.Remove(this);
					}
					this._Indexation_NotationGeographique.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonDewey.Add(this);
						// The notation's Id becomes the third key part; the field is written
						// directly, so "IdNotationGeographique" itself is not announced.
						this._IdNotationGeographique = value.Id;
					}
					else
					{
						this._IdNotationGeographique = default(int);
					}
					this.SendPropertyChanged("Indexation_NotationGeographique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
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
						// The old series drops this row from its Serie_LiaisonDewey collection
						// before the new series is attached.
						previousValue.Serie_LiaisonDewey.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonDewey.Add(this);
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
		/// Virtual so a derived class can change how the changing notice is raised; it is skipped
		/// when nobody subscribes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new argument object is built each time because it carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
