/*
 * Maps the header row of a PeterLang import file: product count, send time, an XML header and the
 * time the import finished. IdFichier is both the key of this row and the foreign key to the
 * general file row, so the two rows share one key in a one-to-one link. The
 * ImportsFichiers_Fichier setter keeps the reference, the key column and the file's own property
 * in step. The movement collection, joined on IdFichier, stays consistent through its attach and
 * detach callbacks. Every setter raises PropertyChanging before a real change and PropertyChanged
 * after it.
 */
#pragma warning disable 1591

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Linq;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierPeterLang")]
	public class ImportsFichiers_FichierPeterLang : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _IdFichier;

		private int _NbProduct;

		private System.Nullable<System.DateTime> _SentDateTime;

		private XElement _HeaderXML;

		private System.Nullable<System.DateTime> _QuandFinImport;

		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;

		private EntitySet<ImportsFichiers_FichierPeterLangMouvement> _ImportsFichiers_FichierPeterLangMouvement;

		public ImportsFichiers_FichierPeterLang()
		{
			// The default EntityRef holds no entity and counts as neither loaded nor assigned.
			// This is what lets IdFichier be set directly on a new row.
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			this._ImportsFichiers_FichierPeterLangMouvement = new EntitySet<ImportsFichiers_FichierPeterLangMouvement>(new Action<ImportsFichiers_FichierPeterLangMouvement>(this.attach_ImportsFichiers_FichierPeterLangMouvement), new Action<ImportsFichiers_FichierPeterLangMouvement>(this.detach_ImportsFichiers_FichierPeterLangMouvement));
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
					// Once the file entity is loaded or assigned, the key may only change through
					// ImportsFichiers_Fichier. For example, with file 5 assigned, setting
					// IdFichier to 6 throws, so the key and the reference can never disagree.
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
				// The comparison is on nullable values: null against null counts as equal and
				// raises nothing, while null against a date is a change.
				if ((this._SentDateTime != value))
				{
					this.SendPropertyChanging();
					this._SentDateTime = value;
					this.SendPropertyChanged("SentDateTime");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this XML column out of the optimistic concurrency comparison
		/// when the row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HeaderXML", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement HeaderXML
		{
			get
			{
				return this._HeaderXML;
			}
			set
			{
				// XElement does not overload equality, so this compares references. Assigning a
				// different element with the same content raises both events, while editing the
				// stored element in place raises none.
				if ((this._HeaderXML != value))
				{
					this.SendPropertyChanging();
					this._HeaderXML = value;
					this.SendPropertyChanged("HeaderXML");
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierPeterLang_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Fichier ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier.Entity;
			}
			set
			{
				ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
				// The second test lets the first assignment through even when it equals the
				// current value, such as null on a new row. This marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied before the old file is told, so a call back
						// into this setter with null finds nothing to change and stops.
						this._ImportsFichiers_Fichier.Entity = null;
						previousValue.ImportsFichiers_FichierPeterLang = null;
					}
					// The new entity is stored before the file is told about this row. A call back
					// with the same value then finds previousValue equal to value on an assigned
					// reference and does nothing, which stops endless recursion.
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierPeterLang = this;
						// The key goes straight to the field, because the IdFichier setter would
						// throw now that the reference is assigned. Only the association's own
						// change event is raised, not one for IdFichier.
						this._IdFichier = value.Id;
					}
					else
					{
						// Removing the file resets the key to 0, because the column is a
						// non-nullable int.
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_Fichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierPeterLangMouvement_FichierPeterLang", Storage="_ImportsFichiers_FichierPeterLangMouvement", ThisKey="IdFichier", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierPeterLangMouvement> ImportsFichiers_FichierPeterLangMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierPeterLangMouvement;
			}
			set
			{
				// Assign replaces the contents but keeps the same set object, so the callbacks
				// wired in the constructor go on handling each movement.
				this._ImportsFichiers_FichierPeterLangMouvement.Assign(value);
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
		
		private void attach_ImportsFichiers_FichierPeterLangMouvement(ImportsFichiers_FichierPeterLangMouvement entity)
		{
			this.SendPropertyChanging();
			// The parent signals its own change first, then the movement's reference is pointed at
			// this header row.
			entity.ImportsFichiers_FichierPeterLang = this;
		}
		
		private void detach_ImportsFichiers_FichierPeterLangMouvement(ImportsFichiers_FichierPeterLangMouvement entity)
		{
			this.SendPropertyChanging();
			entity.ImportsFichiers_FichierPeterLang = null;
		}
	}
}
#pragma warning restore 1591
