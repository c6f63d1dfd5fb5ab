/*
 * Maps one row of the ImportsFichiers.FichierClient table for LINQ to SQL. Its primary key
 * IdFichier is also its foreign key to an ImportsFichiers_Fichier row, and it owns the set of
 * ImportsFichiers_FichierClientMouvement rows that share that IdFichier. Every setter raises
 * PropertyChanging before the store and PropertyChanged after it, so change tracking sees the old
 * value first. The Fichier reference writes the key field itself. The mouvement set uses attach
 * and detach callbacks to point each added or removed mouvement back at this object.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierClient")]
	public class ImportsFichiers_FichierClient : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging, so
		/// listeners learn that something is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdFichier;
		
		private int _NbProduct;
		
		private System.Nullable<System.DateTime> _SentDateTime;
		
		private System.Nullable<System.DateTime> _QuandFinImport;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		private EntitySet<ImportsFichiers_FichierClientMouvement> _ImportsFichiers_FichierClientMouvement;
		
		public ImportsFichiers_FichierClient()
		{
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			// These callbacks run whenever a mouvement is added to or removed from the set, which
			// is how Add and Remove on the collection also update that mouvement's back reference.
			this._ImportsFichiers_FichierClientMouvement = new EntitySet<ImportsFichiers_FichierClientMouvement>(new Action<ImportsFichiers_FichierClientMouvement>(this.attach_ImportsFichiers_FichierClientMouvement), new Action<ImportsFichiers_FichierClientMouvement>(this.detach_ImportsFichiers_FichierClientMouvement));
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
					// Once the Fichier reference is loaded or assigned, the key can change only
					// through that reference; setting the number directly throws, so the key and
					// the object cannot disagree.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbProduct", DbType="Int NOT NULL")]
		public int NbProduct
		{
			get
			{
				return this._NbProduct;
			}
			set
			{
				if ((this._NbProduct != value))
				{
					this.SendPropertyChanging();
					this._NbProduct = value;
					this.SendPropertyChanged("NbProduct");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentDateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> SentDateTime
		{
			get
			{
				return this._SentDateTime;
			}
			set
			{
				if ((this._SentDateTime != value))
				{
					this.SendPropertyChanging();
					this._SentDateTime = value;
					this.SendPropertyChanged("SentDateTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandFinImport", DbType="DateTime")]
		public System.Nullable<System.DateTime> QuandFinImport
		{
			get
			{
				return this._QuandFinImport;
			}
			set
			{
				if ((this._QuandFinImport != value))
				{
					this.SendPropertyChanging();
					this._QuandFinImport = value;
					this.SendPropertyChanged("QuandFinImport");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClient_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Fichier ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier.Entity;
			}
			set
			{
				ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
				// The body also runs when the value is unchanged but the reference was never
				// loaded or assigned, so even a first assignment of null marks it as set.
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old Fichier's back reference is nulled,
						// so any call from that object back into this setter finds no previous
						// value and does nothing.
						this._ImportsFichiers_Fichier.Entity = null;
						previousValue.ImportsFichiers_FichierClient = null;
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierClient = this;
						// The key is copied from the new Fichier at assignment time; with null it
						// falls back to 0, e.g. clearing a Fichier whose Id was 42 leaves
						// IdFichier at 0.
						this._IdFichier = value.Id;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvement_FichierClient", Storage="_ImportsFichiers_FichierClientMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierClientMouvement> ImportsFichiers_FichierClientMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierClientMouvement;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than swapping the field,
				// so detach fires for mouvements that leave and attach for those that join.
				this._ImportsFichiers_FichierClientMouvement.Assign(value);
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
		
		private void attach_ImportsFichiers_FichierClientMouvement(ImportsFichiers_FichierClientMouvement entity)
		{
			// The owner raises PropertyChanging before a mouvement is redirected to it, so the
			// collection change is also recorded on this side.
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierClient = this;
		}
		
		private void detach_ImportsFichiers_FichierClientMouvement(ImportsFichiers_FichierClientMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierClient = null;
		}
	}
}
