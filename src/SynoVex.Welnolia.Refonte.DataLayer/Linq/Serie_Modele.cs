/*
 * Maps one row of the Serie.Modele table: a binary ModelePDD value attached to a Serie_Serie for
 * one DescriptionPhysique_Categorie. The row has its own database-generated Id. IdSerie and
 * IdCategorie are ordinary foreign keys, so the mapping itself allows several rows for one
 * series–category pair. Each foreign key has an EntityRef whose setter keeps the key, the object
 * and the parent's Serie_Modele collection in step. Every setter raises PropertyChanging before it
 * writes and PropertyChanged after.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Serie.Modele")]
	public class Serie_Modele : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared argument is used for all PropertyChanging raises; the empty name means the
		/// entity as a whole changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private int _IdSerie;
		/// <summary>
		/// This is a SmallInt column held as a short, matching the Id type the category reference
		/// supplies.
		/// </summary>
		private short _IdCategorie;
		private System.Data.Linq.Binary _ModelePDD;
		private EntityRef<DescriptionPhysique_Categorie> _DescriptionPhysique_Categorie;
		private EntityRef<Serie_Serie> _Serie_Serie;
		public Serie_Modele()
		{
			this._DescriptionPhysique_Categorie = default(EntityRef<DescriptionPhysique_Categorie>);
			this._Serie_Serie = default(EntityRef<Serie_Serie>);
		}
		/// <summary>
		/// An IDENTITY key: it stays 0 until insert, then AutoSync.OnInsert loads the value the
		/// database assigned.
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
					// Once the series object is loaded or assigned, a direct key change would
					// disagree with it, so the setter throws; set Serie_Serie instead.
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
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCategorie", DbType="SmallInt NOT NULL")]
		public short IdCategorie
		{
			get
			{
				return this._IdCategorie;
			}
			set
			{
				if ((this._IdCategorie != value))
				{
					// The same guard applies for the category: after DescriptionPhysique_Categorie
					// is loaded or assigned, IdCategorie changes only through it.
					if (this._DescriptionPhysique_Categorie.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdCategorie = value;
					this.SendPropertyChanged("IdCategorie");
				}
			}
		}
		/// <summary>
		/// An Image column that can be null. UpdateCheck.Never keeps this value out of the
		/// optimistic concurrency check when an update is submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModelePDD", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary ModelePDD
		{
			get
			{
				return this._ModelePDD;
			}
			set
			{
				// Announced before the write so change tracking keeps the original content.
				if ((this._ModelePDD != value))
				{
					this.SendPropertyChanging();
					this._ModelePDD = value;
					this.SendPropertyChanged("ModelePDD");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Modele_Categorie", Storage="_DescriptionPhysique_Categorie", ThisKey="IdCategorie", OtherKey="Id", IsForeignKey=true)]
		public DescriptionPhysique_Categorie DescriptionPhysique_Categorie
		{
			get
			{
				return this._DescriptionPhysique_Categorie.Entity;
			}
			set
			{
				DescriptionPhysique_Categorie previousValue = this._DescriptionPhysique_Categorie.Entity;
				// The second test lets the setter run while nothing is loaded or assigned, even
				// for null. With IdCategorie set to 4 and no category loaded, assigning null
				// resets IdCategorie to 0.
				if (((previousValue != value) 
							|| (this._DescriptionPhysique_Categorie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if Remove re-enters with
						// null, that call finds no previous value and an assigned reference, and
						// does nothing.
						this._DescriptionPhysique_Categorie.Entity = null;
						previousValue.Serie_Modele.Remove(this);
					}
					this._DescriptionPhysique_Categorie.Entity = value;
					if ((value != null))
					{
						value.Serie_Modele.Add(this);
						// The setter writes the field directly, bypassing the IdCategorie guard,
						// and raises only the event for the reference.
						this._IdCategorie = value.Id;
					}
					else
					{
						// The key is reset with default(short), matching the short key type, not
						// an int.
						this._IdCategorie = default(short);
					}
					this.SendPropertyChanged("DescriptionPhysique_Categorie");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Modele_Serie", Storage="_Serie_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.Serie_Modele.Remove(this);
					}
					this._Serie_Serie.Entity = value;
					if ((value != null))
					{
						value.Serie_Modele.Add(this);
						// The key is copied from the new series. Setting the reference to null
						// instead writes 0 to IdSerie without raising an IdSerie event.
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
		/// The method is virtual, and the null check skips the raise when there is no subscriber.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		/// <summary>
		/// A fresh argument is created per raise because it names the property that changed.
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
