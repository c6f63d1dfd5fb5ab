/*
 * Maps one row of the Serie.LiaisonAuteur table for LINQ to SQL, tying an author to a series with
 * a rank and a contribution code. Id columns and EntityRef associations are kept in step as in the
 * other link tables: a key setter throws once its reference is in use, and a reference setter
 * updates the key and the other entity. The row also has a one-to-one association with another
 * Serie_LiaisonAuteur on the Id column. That association is split into a foreign-key side and a
 * unique reverse side, and the setters of the two sides update each other.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.LiaisonAuteur")]
	public class Serie_LiaisonAuteur : SynoVex.Welnolia.Refonte.DataLayer.Linq.EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		private int _Id;
		
		private int _IdSerie;
		
		private int _IdAuteur;
		
		/// <summary>
		/// A TinyInt with no related entity, so any value from 0 to 255 is accepted.
		/// </summary>
		private byte _Rang;
		
		private short _IdCodeContribution;
		
		/// <summary>
		/// The one nullable column in this row: NVarChar(5) with no NOT NULL, so null is valid and
		/// the setter compares strings by value.
		/// </summary>
		private string _Migration_TypeContributionSource;
		
		private EntityRef<Auteur_Auteur> _Auteur_Auteur;
		
		private EntityRef<Auteur_CodeContribution> _Auteur_CodeContribution;
		
		/// <summary>
		/// Two refs of this same type describe the Id-to-Id association: the first is the
		/// foreign-key side and the second the unique reverse side.
		/// </summary>
		private EntityRef<Serie_LiaisonAuteur> _LiaisonAuteur_LiaisonAuteur;
		
		private EntityRef<Serie_LiaisonAuteur> _LiaisonAuteur_LiaisonAuteur1;
		
		private EntityRef<Serie_Serie> _Serie_Serie;
		public Serie_LiaisonAuteur()
		{
			this._Auteur_Auteur = default(EntityRef<Auteur_Auteur>);
			this._Auteur_CodeContribution = default(EntityRef<Auteur_CodeContribution>);
			this._LiaisonAuteur_LiaisonAuteur = default(EntityRef<Serie_LiaisonAuteur>);
			this._LiaisonAuteur_LiaisonAuteur1 = default(EntityRef<Serie_LiaisonAuteur>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		
		/// <summary>
		/// Id is both the database identity and the key of the self association, so its setter is
		/// guarded like a foreign key.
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
					// Once the foreign-key side of the self association holds a partner, Id may
					// only change through LiaisonAuteur_LiaisonAuteur.
					if (this._LiaisonAuteur_LiaisonAuteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int NOT NULL")]
		public int IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					if (this._Auteur_Auteur.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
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
					this.SendPropertyChanging();
					this._Rang = value;
					this.SendPropertyChanged("Rang");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCodeContribution", DbType="SmallInt NOT NULL")]
		public short IdCodeContribution
		{
			get
			{
				return this._IdCodeContribution;
			}
			set
			{
				if ((this._IdCodeContribution != value))
				{
					if (this._Auteur_CodeContribution.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCodeContribution = value;
					this.SendPropertyChanged("IdCodeContribution");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_TypeContributionSource", DbType="NVarChar(5)")]
		public string Migration_TypeContributionSource
		{
			get
			{
				return this._Migration_TypeContributionSource;
			}
			set
			{
				if ((this._Migration_TypeContributionSource != value))
				{
					this.SendPropertyChanging();
					this._Migration_TypeContributionSource = value;
					this.SendPropertyChanged("Migration_TypeContributionSource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_Auteur", Storage="_Auteur_Auteur", ThisKey="IdAuteur", OtherKey="Id", IsForeignKey=true)]
		public Auteur_Auteur Auteur_Auteur
		{
			get
			{
				return this._Auteur_Auteur.Entity;
			}
			set
			{
				// Reading Entity may load the author first, so the comparison below sees the
				// stored link.
				Auteur_Auteur previousValue = this._Auteur_Auteur.Entity;
				// Assigning the current author is skipped unless the reference was never loaded or
				// assigned; in that case even null goes through and resets IdAuteur to 0.
				if (((previousValue != value) 
							|| (this._Auteur_Auteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before Remove means that a call back into this setter from the
						// author's collection finds nothing left to change.
						this._Auteur_Auteur.Entity = null;
						previousValue.Serie_LiaisonAuteur.Remove(this);
					}
					this._Auteur_Auteur.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonAuteur.Add(this);
						// The field is written directly, so only "Auteur_Auteur" is announced, not
						// "IdAuteur".
						this._IdAuteur = value.Id;
					}
					else
					{
						this._IdAuteur = default(int);
					}
					this.SendPropertyChanged("Auteur_Auteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_CodeContribution", Storage="_Auteur_CodeContribution", ThisKey="IdCodeContribution", OtherKey="Id", IsForeignKey=true)]
		public Auteur_CodeContribution Auteur_CodeContribution
		{
			get
			{
				return this._Auteur_CodeContribution.Entity;
			}
			set
			{
				Auteur_CodeContribution previousValue = this._Auteur_CodeContribution.Entity;
				if (((previousValue != value) 
							|| (this._Auteur_CodeContribution.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Auteur_CodeContribution.Entity = null;
						previousValue.Serie_LiaisonAuteur.Remove(this);
					}
					this._Auteur_CodeContribution.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonAuteur.Add(this);
						this._IdCodeContribution = value.Id;
					}
					else
					{
						this._IdCodeContribution = default(short);
					}
					this.SendPropertyChanged("Auteur_CodeContribution");
				}
			}
		}
		
		/// <summary>
		/// ThisKey and OtherKey are both Id, so the partner row is found by sharing this row's own
		/// key value.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_LiaisonAuteur", Storage="_LiaisonAuteur_LiaisonAuteur", ThisKey="Id", OtherKey="Id", IsForeignKey=true)]
		public Serie_LiaisonAuteur LiaisonAuteur_LiaisonAuteur
		{
			get
			{
				return this._LiaisonAuteur_LiaisonAuteur.Entity;
			}
			set
			{
				Serie_LiaisonAuteur previousValue = this._LiaisonAuteur_LiaisonAuteur.Entity;
				if (((previousValue != value) 
							|| (this._LiaisonAuteur_LiaisonAuteur.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LiaisonAuteur_LiaisonAuteur.Entity = null;
						// The old partner's reverse reference is cleared so that it no longer
						// points back at this row.
						previousValue.LiaisonAuteur_LiaisonAuteur1 = null;
					}
					// Storing the partner before calling its reverse setter stops the two setters
					// from looping. For rows A and B, A.LiaisonAuteur_LiaisonAuteur = B stores B
					// and then sets B.LiaisonAuteur_LiaisonAuteur1 = A. That setter stores A and
					// sets A.LiaisonAuteur_LiaisonAuteur = B again, which now finds B already
					// assigned and does nothing.
					this._LiaisonAuteur_LiaisonAuteur.Entity = value;
					if ((value != null))
					{
						value.LiaisonAuteur_LiaisonAuteur1 = this;
						// This row takes the partner's Id, so both rows share one key value;
						// detaching sets it to 0.
						this._Id = value.Id;
					}
					else
					{
						this._Id = default(int);
					}
					this.SendPropertyChanged("LiaisonAuteur_LiaisonAuteur");
				}
			}
		}
		
		/// <summary>
		/// IsUnique=true with IsForeignKey=false makes this the single-valued reverse of the
		/// association above, under the same name.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_LiaisonAuteur", Storage="_LiaisonAuteur_LiaisonAuteur1", ThisKey="Id", OtherKey="Id", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public Serie_LiaisonAuteur LiaisonAuteur_LiaisonAuteur1
		{
			get
			{
				return this._LiaisonAuteur_LiaisonAuteur1.Entity;
			}
			set
			{
				Serie_LiaisonAuteur previousValue = this._LiaisonAuteur_LiaisonAuteur1.Entity;
				if (((previousValue != value) 
							|| (this._LiaisonAuteur_LiaisonAuteur1.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._LiaisonAuteur_LiaisonAuteur1.Entity = null;
						previousValue.LiaisonAuteur_LiaisonAuteur = null;
					}
					// This side holds no key of its own and never writes _Id; any key change comes
					// from the partner's LiaisonAuteur_LiaisonAuteur setter, called on the next
					// lines.
					this._LiaisonAuteur_LiaisonAuteur1.Entity = value;
					if ((value != null))
					{
						value.LiaisonAuteur_LiaisonAuteur = this;
					}
					this.SendPropertyChanged("LiaisonAuteur_LiaisonAuteur1");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonAuteur_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_LiaisonAuteur.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_LiaisonAuteur.Add(this);
						// IdSerie follows the series' Id, and the series' Serie_LiaisonAuteur
						// collection now holds this row.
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
		/// Uses the shared empty-name arguments, so handlers cannot tell which property is about to
		/// change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// The changed property's name is passed on, matching the strings used in the setters
		/// above.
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
