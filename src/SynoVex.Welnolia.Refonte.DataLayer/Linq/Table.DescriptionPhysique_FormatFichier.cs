/*
 * Maps the DescriptionPhysique.FormatFichier table for LINQ to SQL: a file format with French and
 * ONIX labels, a four-character ONIX code, a Rang and an EnLigne flag. Setters notify before and
 * after each real change. Three child collections hold the rows whose format key equals this Id.
 * The constructor wires attach and detach callbacks, so adding or removing a child sets or clears
 * that child's DescriptionPhysique_FormatFichier reference.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="DescriptionPhysique.FormatFichier")]
	public class DescriptionPhysique_FormatFichier : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// Primary key. SmallInt maps to short.
		/// </summary>
		private short _Id;

		private string _LibelleFr;

		private string _LibelleONIX;

		private string _CodeONIX;

		private short _Rang;

		private bool _EnLigne;

		/// <summary>
		/// Children that point at this format. Add and Remove on each set call the matching attach_
		/// or detach_ method.
		/// </summary>
		private EntitySet<Blob_LivreEnLigne> _Blob_LivreEnLigne;

		private EntitySet<ImportsFichiers_Feuilletage> _ImportsFichiers_Feuilletage;

		private EntitySet<ImportsFichiers_FichierONIXMouvement> _ImportsFichiers_FichierONIXMouvement;

		public DescriptionPhysique_FormatFichier()
		{
			// The callbacks can only be given here, at construction, because the property setters
			// only Assign contents into these sets.
			this._Blob_LivreEnLigne = new EntitySet<Blob_LivreEnLigne>(new Action<Blob_LivreEnLigne>(this.attach_Blob_LivreEnLigne), new Action<Blob_LivreEnLigne>(this.detach_Blob_LivreEnLigne));
			this._ImportsFichiers_Feuilletage = new EntitySet<ImportsFichiers_Feuilletage>(new Action<ImportsFichiers_Feuilletage>(this.attach_ImportsFichiers_Feuilletage), new Action<ImportsFichiers_Feuilletage>(this.detach_ImportsFichiers_Feuilletage));
			this._ImportsFichiers_FichierONIXMouvement = new EntitySet<ImportsFichiers_FichierONIXMouvement>(new Action<ImportsFichiers_FichierONIXMouvement>(this.attach_ImportsFichiers_FichierONIXMouvement), new Action<ImportsFichiers_FichierONIXMouvement>(this.detach_ImportsFichiers_FichierONIXMouvement));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
		public short Id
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
		
		/// <summary>
		/// LibelleFr and LibelleONIX are each limited to 50 characters, and neither setter checks
		/// the length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LibelleFr
		{
			get
			{
				return this._LibelleFr;
			}
			set
			{
				if ((this._LibelleFr != value))
				{
					this.SendPropertyChanging();
					this._LibelleFr = value;
					this.SendPropertyChanged("LibelleFr");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleONIX", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string LibelleONIX
		{
			get
			{
				return this._LibelleONIX;
			}
			set
			{
				if ((this._LibelleONIX != value))
				{
					this.SendPropertyChanging();
					this._LibelleONIX = value;
					this.SendPropertyChanged("LibelleONIX");
				}
			}
		}
		
		/// <summary>
		/// Char(4) is fixed length: SQL Server pads shorter values with spaces. A stored "AB" reads
		/// back as "AB  ", and the comparison below treats "AB" and "AB  " as different values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeONIX", DbType="Char(4) NOT NULL", CanBeNull=false)]
		public string CodeONIX
		{
			get
			{
				return this._CodeONIX;
			}
			set
			{
				if ((this._CodeONIX != value))
				{
					this.SendPropertyChanging();
					this._CodeONIX = value;
					this.SendPropertyChanged("CodeONIX");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="SmallInt NOT NULL")]
		public short Rang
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
		/// Bit column mapped to bool.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EnLigne", DbType="Bit NOT NULL")]
		public bool EnLigne
		{
			get
			{
				return this._EnLigne;
			}
			set
			{
				if ((this._EnLigne != value))
				{
					this.SendPropertyChanging();
					this._EnLigne = value;
					this.SendPropertyChanged("EnLigne");
				}
			}
		}
		
		/// <summary>
		/// Blob_LivreEnLigne rows join on their IdFormatFichier column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LivreEnLigne_FormatFichier", Storage="_Blob_LivreEnLigne", ThisKey="Id", OtherKey="IdFormatFichier", DeleteRule="NO ACTION")]
		public EntitySet<Blob_LivreEnLigne> Blob_LivreEnLigne
		{
			get
			{
				return this._Blob_LivreEnLigne;
			}
			set
			{
				// Replaces the contents of the existing set, so the constructor's callbacks stay
				// attached.
				this._Blob_LivreEnLigne.Assign(value);
			}
		}
		
		/// <summary>
		/// The child key here is IdFormat, not IdFormatFichier as in the other two associations.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Feuilletage_FormatFichier", Storage="_ImportsFichiers_Feuilletage", ThisKey="Id", OtherKey="IdFormat", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_Feuilletage> ImportsFichiers_Feuilletage
		{
			get
			{
				return this._ImportsFichiers_Feuilletage;
			}
			set
			{
				this._ImportsFichiers_Feuilletage.Assign(value);
			}
		}
		
		/// <summary>
		/// ImportsFichiers_FichierONIXMouvement rows join on IdFormatFichier.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_FichierONIXMouvement_FormatFichier", Storage="_ImportsFichiers_FichierONIXMouvement", ThisKey="Id", OtherKey="IdFormatFichier", DeleteRule="NO ACTION")]
		public EntitySet<ImportsFichiers_FichierONIXMouvement> ImportsFichiers_FichierONIXMouvement
		{
			get
			{
				return this._ImportsFichiers_FichierONIXMouvement;
			}
			set
			{
				this._ImportsFichiers_FichierONIXMouvement.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Uses the shared empty-named args, so listeners are not told which property is changing.
		/// </summary>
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
		/// Runs when a Blob_LivreEnLigne is added. It raises PropertyChanging on this format, then
		/// points the child at it.
		/// </summary>
		private void attach_Blob_LivreEnLigne(Blob_LivreEnLigne entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_FormatFichier = this;
		}
		
		/// <summary>
		/// Runs on removal and clears the child's reference to this format.
		/// </summary>
		private void detach_Blob_LivreEnLigne(Blob_LivreEnLigne entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_FormatFichier = null;
		}
		
		/// <summary>
		/// Same pattern for ImportsFichiers_Feuilletage children.
		/// </summary>
		private void attach_ImportsFichiers_Feuilletage(ImportsFichiers_Feuilletage entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_FormatFichier = this;
		}
		
		private void detach_ImportsFichiers_Feuilletage(ImportsFichiers_Feuilletage entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_FormatFichier = null;
		}
		
		/// <summary>
		/// Same pattern for ImportsFichiers_FichierONIXMouvement children.
		/// </summary>
		private void attach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_FormatFichier = this;
		}
		
		private void detach_ImportsFichiers_FichierONIXMouvement(ImportsFichiers_FichierONIXMouvement entity)
		{
			this.SendPropertyChanging();
			entity.DescriptionPhysique_FormatFichier = null;
		}

		/// <summary>
		/// Created once and shared by every PropertyChanging notification of the type.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
