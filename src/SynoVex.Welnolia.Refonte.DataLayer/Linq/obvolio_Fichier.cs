/*
 * Maps one row of ObvoLio.Fichier: a file name, its size, delivery and import times, a notice
 * count and a nullable end-of-import time, together with the ObvoLio_Mouvement rows whose
 * IdFichier matches its Id. Scalar setters raise PropertyChanging before and PropertyChanged after
 * a real change, letting a DataContext track edits; writing an equal value raises nothing. Adding
 * a Mouvement to the set or removing it runs a callback that sets or clears that Mouvement's
 * Fichier reference, so both ends of the link agree.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.Fichier")]
	public class ObvoLio_Fichier : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One cached args object with an empty property name is reused for every PropertyChanging
		/// event of every instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Nom;
		
		private int _Taille;
		
		private System.DateTime _QuandLivraison;
		
		private System.DateTime _QuandImport;
		
		private int _NbNotice;
		
		private System.Nullable<System.DateTime> _QuandFinImport;
		
		private EntitySet<ObvoLio_Mouvement> _ObvoLio_Mouvement;
		
		public ObvoLio_Fichier()
		{
			this._ObvoLio_Mouvement = new EntitySet<ObvoLio_Mouvement>(new Action<ObvoLio_Mouvement>(this.attach_ObvoLio_Mouvement), new Action<ObvoLio_Mouvement>(this.detach_ObvoLio_Mouvement));
		}
		
		/// <summary>
		/// The database generates Id as an identity; AutoSync.OnInsert makes LINQ to SQL read the
		/// new value back into this property after an insert, so before submission a new instance
		/// holds the default 0.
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Nom", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Nom
		{
			get
			{
				return this._Nom;
			}
			set
			{
				if ((this._Nom != value))
				{
					this.SendPropertyChanging();
					this._Nom = value;
					this.SendPropertyChanged("Nom");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Taille", DbType="Int NOT NULL")]
		public int Taille
		{
			get
			{
				return this._Taille;
			}
			set
			{
				if ((this._Taille != value))
				{
					this.SendPropertyChanging();
					this._Taille = value;
					this.SendPropertyChanged("Taille");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandLivraison", DbType="DateTime NOT NULL")]
		public System.DateTime QuandLivraison
		{
			get
			{
				return this._QuandLivraison;
			}
			set
			{
				if ((this._QuandLivraison != value))
				{
					this.SendPropertyChanging();
					this._QuandLivraison = value;
					this.SendPropertyChanged("QuandLivraison");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandImport", DbType="DateTime NOT NULL")]
		public System.DateTime QuandImport
		{
			get
			{
				return this._QuandImport;
			}
			set
			{
				if ((this._QuandImport != value))
				{
					this.SendPropertyChanging();
					this._QuandImport = value;
					this.SendPropertyChanged("QuandImport");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NbNotice", DbType="Int NOT NULL")]
		public int NbNotice
		{
			get
			{
				return this._NbNotice;
			}
			set
			{
				if ((this._NbNotice != value))
				{
					this.SendPropertyChanging();
					this._NbNotice = value;
					this.SendPropertyChanged("NbNotice");
				}
			}
		}
		
		/// <summary>
		/// The only nullable scalar here: a database null maps to a null Nullable, and since two
		/// nulls compare equal, setting null when it is already null raises no events.
		/// </summary>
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
		
		/// <summary>
		/// Joins Id here to IdFichier on each Mouvement; the link is one-to-many, so the property
		/// exposes a set rather than a single reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Mouvement_Fichier", Storage="_ObvoLio_Mouvement", ThisKey="Id", OtherKey="IdFichier", DeleteRule="NO ACTION")]
		public EntitySet<ObvoLio_Mouvement> ObvoLio_Mouvement
		{
			get
			{
				return this._ObvoLio_Mouvement;
			}
			set
			{
				this._ObvoLio_Mouvement.Assign(value);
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
		
		/// <summary>
		/// Called when a Mouvement joins the set: this Fichier first signals a pending change, then
		/// the child's Fichier reference is pointed back here.
		/// </summary>
		private void attach_ObvoLio_Mouvement(ObvoLio_Mouvement entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Fichier = this;
		}
		
		/// <summary>
		/// Mirror of the attach callback: signals a pending change, then clears the child's Fichier
		/// reference to null.
		/// </summary>
		private void detach_ObvoLio_Mouvement(ObvoLio_Mouvement entity)
		{
			this.SendPropertyChanging();
			entity.ObvoLio_Fichier = null;
		}
	}
}
