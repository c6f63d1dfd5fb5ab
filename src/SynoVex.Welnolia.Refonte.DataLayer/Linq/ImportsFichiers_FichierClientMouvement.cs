/*
 * Maps a row of ImportsFichiers.FichierClientMouvement for LINQ to SQL. It holds a
 * database-generated Id, an EAN and a processing time, plus foreign keys to a FichierClient, a
 * FichierClientEtatMouvement state and, optionally, an Enregistrement_Enregistrement. Each of
 * those three keys has a matching reference property. The key setter refuses changes once its
 * reference is loaded or assigned. The reference setter removes this row from the old parent's
 * collection, adds it to the new one and copies the parent's key. The CSV reference is the reverse
 * side of a one-to-one link whose key lives on the CSV row, so it writes no key here.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ImportsFichiers.FichierClientMouvement")]
	public class ImportsFichiers_FichierClientMouvement : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _IdFichier;
		
		private byte _IdEtat;
		
		private string _EAN;
		
		private System.Nullable<int> _IdEnregistrement;
		
		private System.DateTime _QuandTraitement;
		
		private EntityRef<Enregistrement_Enregistrement> _Enregistrement_Enregistrement;
		
		private EntityRef<ImportsFichiers_FichierClient> _ImportsFichiers_FichierClient;
		
		private EntityRef<ImportsFichiers_FichierClientEtatMouvement> _ImportsFichiers_FichierClientEtatMouvement;
		
		private EntityRef<ImportsFichiers_FichierClientMouvementCSV> _ImportsFichiers_FichierClientMouvementCSV;
		
		public ImportsFichiers_FichierClientMouvement()
		{
			this._Enregistrement_Enregistrement = default(EntityRef<Enregistrement_Enregistrement>);
			this._ImportsFichiers_FichierClient = default(EntityRef<ImportsFichiers_FichierClient>);
			this._ImportsFichiers_FichierClientEtatMouvement = default(EntityRef<ImportsFichiers_FichierClientEtatMouvement>);
			this._ImportsFichiers_FichierClientMouvementCSV = default(EntityRef<ImportsFichiers_FichierClientMouvementCSV>);
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes the database assign the Id on insert and has
		/// LINQ to SQL read it back into this field; a new object holds 0 until then.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFichier", DbType="Int NOT NULL")]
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
					// While the FichierClient reference is loaded or assigned, IdFichier must be
					// changed through that reference; a direct change throws.
					if (this._ImportsFichiers_FichierClient.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdFichier = value;
					this.SendPropertyChanged("IdFichier");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEtat", DbType="TinyInt NOT NULL")]
		public byte IdEtat
		{
			get
			{
				return this._IdEtat;
			}
			set
			{
				if ((this._IdEtat != value))
				{
					// The same rule holds for the state: set
					// ImportsFichiers_FichierClientEtatMouvement instead of IdEtat once that
					// reference is loaded or assigned.
					if (this._ImportsFichiers_FichierClientEtatMouvement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEtat = value;
					this.SendPropertyChanged("IdEtat");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false together with VarChar(13) NOT NULL makes the EAN required; the setter
		/// itself only compares and stores.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EAN", DbType="VarChar(13) NOT NULL", CanBeNull=false)]
		public string EAN
		{
			get
			{
				return this._EAN;
			}
			set
			{
				if ((this._EAN != value))
				{
					this.SendPropertyChanging();
					this._EAN = value;
					this.SendPropertyChanged("EAN");
				}
			}
		}
		
		/// <summary>
		/// This is the only optional link, and null means no Enregistrement_Enregistrement is
		/// attached.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdEnregistrement", DbType="Int")]
		public System.Nullable<int> IdEnregistrement
		{
			get
			{
				return this._IdEnregistrement;
			}
			set
			{
				// Lifted comparison counts null against 5 as a change but null against null as
				// equal, so no events fire in the second case.
				if ((this._IdEnregistrement != value))
				{
					// Guarded like the other keys: once the Enregistrement reference is loaded or
					// assigned, this key can change only through it.
					if (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdEnregistrement = value;
					this.SendPropertyChanged("IdEnregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandTraitement", DbType="DateTime NOT NULL")]
		public System.DateTime QuandTraitement
		{
			get
			{
				return this._QuandTraitement;
			}
			set
			{
				if ((this._QuandTraitement != value))
				{
					this.SendPropertyChanging();
					this._QuandTraitement = value;
					this.SendPropertyChanged("QuandTraitement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvement_Enregistrement", Storage="_Enregistrement_Enregistrement", ThisKey="IdEnregistrement", OtherKey="Id", IsForeignKey=true)]
		public Enregistrement_Enregistrement Enregistrement_Enregistrement
		{
			get
			{
				return this._Enregistrement_Enregistrement.Entity;
			}
			set
			{
				Enregistrement_Enregistrement previousValue = this._Enregistrement_Enregistrement.Entity;
				// The body also runs for an unchanged value when the reference was never loaded or
				// assigned, so a first assignment always takes effect.
				if (((previousValue != value) 
							|| (this._Enregistrement_Enregistrement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Enregistrement_Enregistrement.Entity = null;
						previousValue.ImportsFichiers_FichierClientMouvement.Remove(this);
					}
					this._Enregistrement_Enregistrement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierClientMouvement.Add(this);
						this._IdEnregistrement = value.Id;
					}
					else
					{
						// Unlike the other keys, clearing this reference restores null rather than
						// 0.
						this._IdEnregistrement = default(Nullable<int>);
					}
					this.SendPropertyChanged("Enregistrement_Enregistrement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvement_FichierClient", Storage="_ImportsFichiers_FichierClient", ThisKey="IdFichier", OtherKey="IdFichier", IsForeignKey=true)]
		public ImportsFichiers_FichierClient ImportsFichiers_FichierClient
		{
			get
			{
				return this._ImportsFichiers_FichierClient.Entity;
			}
			set
			{
				ImportsFichiers_FichierClient previousValue = this._ImportsFichiers_FichierClient.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierClient.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing this side before Remove matters: Remove triggers the
						// FichierClient's detach callback, which sets this reference to null, and
						// that nested call sees an already-null value and returns.
						this._ImportsFichiers_FichierClient.Entity = null;
						previousValue.ImportsFichiers_FichierClientMouvement.Remove(this);
					}
					this._ImportsFichiers_FichierClient.Entity = value;
					if ((value != null))
					{
						// The Entity was stored before Add, so when the attach callback assigns
						// this same FichierClient back, the setter finds no change and stops.
						value.ImportsFichiers_FichierClientMouvement.Add(this);
						// The key comes from the FichierClient's IdFichier, which is that row's
						// primary key.
						this._IdFichier = value.IdFichier;
					}
					else
					{
						this._IdFichier = default(int);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierClient");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvement_FichierClientEtatMouvement", Storage="_ImportsFichiers_FichierClientEtatMouvement", ThisKey="IdEtat", OtherKey="Id", IsForeignKey=true)]
		public ImportsFichiers_FichierClientEtatMouvement ImportsFichiers_FichierClientEtatMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierClientEtatMouvement.Entity;
			}
			set
			{
				ImportsFichiers_FichierClientEtatMouvement previousValue = this._ImportsFichiers_FichierClientEtatMouvement.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierClientEtatMouvement.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ImportsFichiers_FichierClientEtatMouvement.Entity = null;
						previousValue.ImportsFichiers_FichierClientMouvement.Remove(this);
					}
					this._ImportsFichiers_FichierClientEtatMouvement.Entity = value;
					if ((value != null))
					{
						value.ImportsFichiers_FichierClientMouvement.Add(this);
						this._IdEtat = value.Id;
					}
					else
					{
						// Clearing the state leaves IdEtat at 0, because a byte key has no null.
						this._IdEtat = default(byte);
					}
					this.SendPropertyChanged("ImportsFichiers_FichierClientEtatMouvement");
				}
			}
		}
		
		/// <summary>
		/// IsForeignKey=false with ThisKey Id and IsUnique marks a one-to-one link in which the CSV
		/// row holds the key, so this setter copies no key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierClientMouvementCSV_FichierONIXMouvement", Storage="_ImportsFichiers_FichierClientMouvementCSV", ThisKey="Id", OtherKey="IdFichierClientMouvement", IsUnique=true, IsForeignKey=false, DeleteRule="NO ACTION")]
		public ImportsFichiers_FichierClientMouvementCSV ImportsFichiers_FichierClientMouvementCSV
		{
			get
			{
				return this._ImportsFichiers_FichierClientMouvementCSV.Entity;
			}
			set
			{
				ImportsFichiers_FichierClientMouvementCSV previousValue = this._ImportsFichiers_FichierClientMouvementCSV.Entity;
				if (((previousValue != value) 
							|| (this._ImportsFichiers_FichierClientMouvementCSV.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old CSV is released, so that CSV's call
						// back into this setter finds no previous value and ends the exchange.
						this._ImportsFichiers_FichierClientMouvementCSV.Entity = null;
						previousValue.ImportsFichiers_FichierClientMouvement = null;
					}
					this._ImportsFichiers_FichierClientMouvementCSV.Entity = value;
					if ((value != null))
					{
						// The CSV's own setter then points back here and copies this Id into its
						// IdFichierClientMouvement.
						value.ImportsFichiers_FichierClientMouvement = this;
					}
					this.SendPropertyChanged("ImportsFichiers_FichierClientMouvementCSV");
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
