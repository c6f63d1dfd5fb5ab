/*
 * Maps one row of the ImportsFichiers.FichierErrone table for LINQ to SQL: a required error text
 * attached to a single ImportsFichiers_Fichier row. IdFichier is both the primary key and the
 * foreign key, so a file can have at most one such row. The ImportsFichiers_Fichier property keeps
 * that key and the other side's single back-reference in step. Every setter raises
 * PropertyChanging before it writes and PropertyChanged after, which lets a tracking context see
 * the old value first.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierErrone")]
	public partial class ImportsFichiers_FichierErrone : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every instance: the empty name reports a change without naming the property,
		/// and reusing one object saves an allocation on each setter call.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Mirrors the Erreur column's declared NVarChar(256) size and its NOT NULL rule, so
		/// callers can check values against them.
		/// </summary>
		public const int Erreur_DbMaxLength = 256;
		
		public const bool Erreur_DbCanBeNull = false;
		
		private int _IdFichier;
		
		private string _Erreur;
		
		private EntityRef<ImportsFichiers_Fichier> _ImportsFichiers_Fichier;
		
		partial void OnCreated();
		partial void OnIdFichierChanging(int value);
		partial void OnIdFichierChanged();
		partial void OnErreurChanging(string value);
		partial void OnErreurChanged();

		public ImportsFichiers_FichierErrone()
		{
			// The reference starts neither loaded nor assigned, so IdFichier can be set directly
			// until the reference is assigned or loaded.
			this._ImportsFichiers_Fichier = default(EntityRef<ImportsFichiers_Fichier>);
			OnCreated();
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
					// Once a related file is loaded or assigned, changing only the key would leave
					// the key and the reference disagreeing, so this throws; change
					// ImportsFichiers_Fichier instead. Assigning the current value returns early
					// and never reaches this check.
					if (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdFichierChanging(value);
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
					this.OnIdFichierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Erreur", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Erreur
		{
			get
			{
				return this._Erreur;
			}
			set
			{
				if ((this._Erreur != value))
				{
					this.OnErreurChanging(value);
					this.SendPropertyChanging();
					this._Erreur = value;
					this.SendPropertyChanged("Erreur");
					this.OnErreurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierErrone_Fichier", Storage="_ImportsFichiers_Fichier", ThisKey="IdFichier", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_Fichier ImportsFichiers_Fichier
		{
			get
			{
				return this._ImportsFichiers_Fichier.Entity;
			}
			set
			{
				ImportsFichiers_Fichier previousValue = this._ImportsFichiers_Fichier.Entity;
				// Also runs when the reference was never loaded or assigned, so a first assignment
				// of null still marks it assigned and zeroes IdFichier.
				if (((previousValue != value) 
							|| (this._ImportsFichiers_Fichier.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Cleared before the old file is touched, so any call back into this
						// setter from that side finds no previous value to detach.
						this._ImportsFichiers_Fichier.Entity = null;
						previousValue.ImportsFichiers_FichierErrone = null;
					}
					this._ImportsFichiers_Fichier.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierErrone = this;
						// Written to the field, not the property, because the property would now
						// throw; no IdFichier events or hooks fire. A file whose Id is 42 gives
						// IdFichier 42, and null gives 0.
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
