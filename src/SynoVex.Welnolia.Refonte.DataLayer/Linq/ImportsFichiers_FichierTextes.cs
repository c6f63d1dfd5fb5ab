/*
 * Maps a text-import row that belongs to one file. IdFichier is both its key and its foreign key
 * to the general file row. The row also holds an EAN13 code, an IdIsuDesigne number and two more
 * foreign keys: a nullable IdIsuLie to an Enregistrement row, and IdTypeBlob to a blob type. Each
 * foreign key has an EntityRef and an association setter that updates the reference, the key
 * column and the other side together. The file side is one-to-one, while the Enregistrement and
 * blob type sides hold collections this row is added to or removed from. Key setters throw while
 * their reference is loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierTextes")]
	public class ImportsFichiers_FichierTextes : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdFichier;

		private string _EAN13;

		private int _IdIsuDesigne;

		private System.Nullable<int> _IdIsuLie;

		private byte _IdTypeBlob;

		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;

		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;

		private EntityRef<Blob_TypeBlob> _Blob_TypeBlob;

		public ImportsFichiers_FichierTextes()
		{
			// All three references start empty and unassigned, so on a new row the three key
			// columns can be set directly before any entity is attached.
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			this._Blob_TypeBlob = default(EntityRef<Blob_TypeBlob>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdFichier
		{
			get
			{
				return this._IdFichier;
			}
			set
			{
				if ((this._IdFichier != value))
				{
					// Once the file is loaded or assigned, IdFichier follows it and may only
					// change through ImportsFichiers_Fichier.
					if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
				}
			}
		}
		
		/// <summary>
		/// Char(13) is fixed-length. The setter checks neither the length nor the content of the
		/// string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN13", DbType="Char(13) NOT NULL", CanBeNull=false)]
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
		
		/// <summary>
		/// This number has no association in this class, so its setter has no guard and sets only
		/// the value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIsuDesigne", DbType="Int NOT NULL")]
		public int IdIsuDesigne
		{
			get
			{
				return this._IdIsuDesigne;
			}
			set
			{
				if ((this._IdIsuDesigne != value))
				{
					this.SendPropertyChanging();
					this._IdIsuDesigne = value;
					this.SendPropertyChanged("IdIsuDesigne");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdIsuLie", DbType="Int")]
		public System.Nullable<int> IdIsuLie
		{
			get
			{
				return this._IdIsuLie;
			}
			set
			{
				// This is a nullable comparison: null against null raises nothing, while null
				// against 0 counts as a change.
				if ((this._IdIsuLie != value))
				{
					// While an Enregistrement is loaded or assigned, this key follows that
					// reference and may only change through Enregistrement_Enregistrement.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdIsuLie = value;
					this.SendPropertyChanged("IdIsuLie");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeBlob", DbType="TinyInt NOT NULL")]
		public byte IdTypeBlob
		{
			get
			{
				return this._IdTypeBlob;
			}
			set
			{
				if ((this._IdTypeBlob != value))
				{
					// The same rule holds for the blob type. For example, with blob type 2
					// assigned, setting IdTypeBlob to 3 throws.
					if (this._Blob_TypeBlob.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeBlob = value;
					this.SendPropertyChanged("IdTypeBlob");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierTextes_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdIsuLie", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				// On a new row, assigning null still passes the second test and marks the
				// reference assigned. After that, setting IdIsuLie directly throws.
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Enregistrement.Entity = null;
						// The row leaves the old parent's collection before it joins the new one,
						// so it is never listed under two parents at once.
						previousValue.ImportsFichiers_FichierTextes.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						// The reference already holds value, so a call back into this setter with
						// the same entity is stopped by the guard above.
						value.ImportsFichiers_FichierTextes.Add(this);
						// The key is written straight to the field, because the IdIsuLie setter
						// would throw now that the reference is assigned.
						this._IdIsuLie = value.Id;
					}
					else
					{
						// IdIsuLie is nullable, so detaching the Enregistrement leaves the key
						// null rather than 0.
						this._IdIsuLie = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierTextes_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Fichier ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier.Entity;
			}
			set
			{
				ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_Fichier.Entity = null;
						// The file side holds a single reference rather than a collection, so the
						// old file is unlinked by assigning null.
						previousValue.ImportsFichiers_FichierTextes = null;
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierTextes = this;
						this._IdFichier = value.Id;
					}
					else
					{
						// With no file, the key falls back to 0, because IdFichier is a
						// non-nullable int.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierTextes_TypeBlob", Storage="_Blob_TypeBlob", ThisKey="IdTypeBlob", OtherKey="Id", IsForeignKey=true)]
		public Blob_TypeBlob Blob_TypeBlob
		{
			get
			{
				return this._Blob_TypeBlob.Entity;
			}
			set
			{
				Blob_TypeBlob previousValue = this._Blob_TypeBlob.Entity;
				if (((previousValue != value) 
							|| (this._Blob_TypeBlob.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Blob_TypeBlob.Entity = null;
						// This follows the same order as the Enregistrement setter: leave the old
						// blob type's collection first, then join the new one.
						previousValue.ImportsFichiers_FichierTextes.Remove(this);
					}
					this._Blob_TypeBlob.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierTextes.Add(this);
						// The key is copied from the blob type's Id into the field, bypassing the
						// guarded IdTypeBlob setter.
						this._IdTypeBlob = value.Id;
					}
					else
					{
						// IdTypeBlob is a non-nullable byte, so detaching leaves it at 0 rather
						// than null.
						this._IdTypeBlob = default(byte);
					}
					this.SendPropertyChanged("Blob_TypeBlob");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// All properties share one empty-named argument, so this event never says which
				// property is changing. PropertyChanged does carry the name.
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
