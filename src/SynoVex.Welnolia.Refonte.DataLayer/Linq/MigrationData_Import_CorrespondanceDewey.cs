using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente la table MigrationData.Import_CorrespondanceDewey
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.Import_CorrespondanceDewey")]
	public class MigrationData_Import_CorrespondanceDewey : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// A single shared instance serves every PropertyChanging raise, so no allocation happens
		/// per set. Its empty name tells listeners that some property is about to change, not which
		/// one.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Zero until the row is inserted. The column is IDENTITY and AutoSync.OnInsert makes LINQ
		/// to SQL copy the generated key back here after SubmitChanges.
		/// </summary>
		private int _Id;
		
		private string _Indice;
		
		private string _NotationGeo;
		
		private bool _Indexable;
		
		private bool _OC;
		
		private string _AncienneDewey;
		
		private string _AncienneNotationGeo;
		
		private string _NationaliteAuteur;
		
		private string _LangueEcriture;
		
		private string _AM_NationalitePP;
		
		private string _AM_NomCommun;
		
		private string _Consignes;
		
		private string _CodeList;
		    
		public MigrationData_Import_CorrespondanceDewey()
		{
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Id</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// The equality guard keeps a same-value assignment from raising either event, so
				// the entity is not marked as modified for nothing.
				if ((this._Id != value))
				{
					// Raised before the field changes so that the change tracker can snapshot the
					// old value first. Swapping this call with the assignment below would record
					// the new value as the original.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Indice</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Indice", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
		public string Indice
		{
			get
			{
				return this._Indice;
			}
			set
			{
				// Strings compare by value here. Setting the same text again is a no-op, and null
				// differs from an empty string, so it does raise the events.
				if ((this._Indice != value))
				{
					this.SendPropertyChanging();
					// The column is NOT NULL with CanBeNull = false, so a null left here fails
					// when changes are submitted, not at assignment. VarChar(30) limits the length
					// the database accepts.
					this._Indice = value;
					this.SendPropertyChanged("Indice");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : NotationGeo</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NotationGeo", DbType = "VarChar(150) NOT NULL", CanBeNull = false)]
		public string NotationGeo
		{
			get
			{
				return this._NotationGeo;
			}
			set
			{
				if ((this._NotationGeo != value))
				{
					this.SendPropertyChanging();
					this._NotationGeo = value;
					this.SendPropertyChanged("NotationGeo");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Indexable</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Indexable", DbType = "Bit NOT NULL")]
		public bool Indexable
		{
			get
			{
				return this._Indexable;
			}
			set
			{
				// Bit NOT NULL maps to a non-nullable bool, so a new row stores false unless this
				// is set.
				if ((this._Indexable != value))
				{
					this.SendPropertyChanging();
					this._Indexable = value;
					this.SendPropertyChanged("Indexable");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : OC</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OC", DbType = "Bit NOT NULL")]
		public bool OC
		{
			get
			{
				return this._OC;
			}
			set
			{
				if ((this._OC != value))
				{
					this.SendPropertyChanging();
					this._OC = value;
					this.SendPropertyChanged("OC");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : AncienneDewey</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AncienneDewey", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
		public string AncienneDewey
		{
			get
			{
				return this._AncienneDewey;
			}
			set
			{
				if ((this._AncienneDewey != value))
				{
					this.SendPropertyChanging();
					this._AncienneDewey = value;
					this.SendPropertyChanged("AncienneDewey");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : AncienneNotationGeo</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AncienneNotationGeo", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
		public string AncienneNotationGeo
		{
			get
			{
				return this._AncienneNotationGeo;
			}
			set
			{
				if ((this._AncienneNotationGeo != value))
				{
					this.SendPropertyChanging();
					this._AncienneNotationGeo = value;
					this.SendPropertyChanged("AncienneNotationGeo");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : NationaliteAuteur</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_NationaliteAuteur", DbType = "VarChar(120) NOT NULL", CanBeNull = false)]
		public string NationaliteAuteur
		{
			get
			{
				return this._NationaliteAuteur;
			}
			set
			{
				if ((this._NationaliteAuteur != value))
				{
					this.SendPropertyChanging();
					this._NationaliteAuteur = value;
					this.SendPropertyChanged("NationaliteAuteur");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : LangueEcriture</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LangueEcriture", DbType = "VarChar(10) NOT NULL", CanBeNull = false)]
		public string LangueEcriture
		{
			get
			{
				return this._LangueEcriture;
			}
			set
			{
				if ((this._LangueEcriture != value))
				{
					this.SendPropertyChanging();
					this._LangueEcriture = value;
					this.SendPropertyChanged("LangueEcriture");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : AM_NationalitePP</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AM_NationalitePP", DbType = "VarChar(120) NOT NULL", CanBeNull = false)]
		public string AM_NationalitePP
		{
			get
			{
				return this._AM_NationalitePP;
			}
			set
			{
				if ((this._AM_NationalitePP != value))
				{
					this.SendPropertyChanging();
					this._AM_NationalitePP = value;
					this.SendPropertyChanged("AM_NationalitePP");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : AM_NomCommun</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_AM_NomCommun", DbType = "VarChar(100) NOT NULL", CanBeNull = false)]
		public string AM_NomCommun
		{
			get
			{
				return this._AM_NomCommun;
			}
			set
			{
				if ((this._AM_NomCommun != value))
				{
					this.SendPropertyChanging();
					this._AM_NomCommun = value;
					this.SendPropertyChanged("AM_NomCommun");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : Consignes</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Consignes", DbType = "VarChar(150) NOT NULL", CanBeNull = false)]
		public string Consignes
		{
			get
			{
				return this._Consignes;
			}
			set
			{
				if ((this._Consignes != value))
				{
					this.SendPropertyChanging();
					this._Consignes = value;
					this.SendPropertyChanged("Consignes");
				}
			}
		}

		/// <summary>
		/// Obtient ou définit une propriété 'Storage' disposant de l'attribut [global::System.Data.Linq.Mapping.ColumnAttribute].
		/// </summary> 
		/// <remarks>Mappée sur la colonne : CodeList</remarks>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CodeList", DbType = "VarChar(2000) NOT NULL", CanBeNull = false)]
		public string CodeList
		{
			get
			{
				return this._CodeList;
			}
			set
			{
				// CodeList is VarChar(2000) here, larger than in the other correspondence tables.
				// Longer text is rejected by the database when changes are submitted.
				if ((this._CodeList != value))
				{
					this.SendPropertyChanging();
					this._CodeList = value;
					this.SendPropertyChanged("CodeList");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual so that a derived entity can intercept change notification. An override that
		/// skips the raise hides edits from the change tracker.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
				
		/// <summary>
		/// A new args object is built on each raise because it carries the property name, unlike
		/// the shared changing args.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
