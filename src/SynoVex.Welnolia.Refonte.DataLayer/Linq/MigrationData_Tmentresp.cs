/*
 * Maps one row of a wide LINQ to SQL table keyed by an integer Id, with twenty-three columns that
 * mix decimals, integers, short codes, text and flags. Every setter uses the same guard: only a
 * different value raises PropertyChanging, is stored, and then raises PropertyChanged with the
 * property's name, which is what lets a DataContext track edits. Nullable columns use Nullable<T>,
 * so a database null survives a round trip. NOT NULL numeric and bit columns use plain value
 * types, which default to zero or false on a new instance.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="MigrationData.tmentresp")]
	public class MigrationData_Tmentresp : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{		
		/// <summary>
		/// Reused for every changing notification; its empty property name names no member, so
		/// listeners learn only that some property of this row is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private decimal _Ds_cnodoc;
		
		private System.Nullable<decimal> _Nb_cnonotice;
		
		private int _Ti_iranggt;
		
		private int _Mr_irang;
		
		private string _Mr_ctypmenti;
		
		private string _Mr_cresponsa;
		
		private string _Mr_clangue;
		
		private short _Pa_nglobale;
		
		private string _Libelle;
		
		private int _Rang;
		
		private System.Nullable<int> _IdAuteur;
		
		private bool _IsTraducteur;
		
		private bool _IsAdapte;
		
		private int _Code;
		
		private string _Prefix;
		
		private string _IdAuteurAutoriteList;
		
		private string _IdAuteurRejeteList;
		
		private System.Nullable<short> _IdCodeContribution;
		
		private System.Nullable<int> _IdRegroupement;
		
		private System.Nullable<short> _IdLangueIso;
		
		private System.Nullable<short> _IdLangueTexte;
		
		private bool _IsFormeNominale;
		
		public MigrationData_Tmentresp()
		{
		}
		
		/// <summary>
		/// Id is the key but has no IsDbGenerated setting, so the caller must assign it before
		/// insert; two new rows left at the default 0 would collide on the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
		
		/// <summary>
		/// Decimal(10,0) holds whole numbers of up to ten digits, for example 9999999999, which is
		/// beyond Int32's maximum of 2147483647, so decimal is a CLR type that fits every value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ds_cnodoc", Storage="_Ds_cnodoc", DbType="Decimal(10,0) NOT NULL")]
		public decimal Ds_cnodoc
		{
			get
			{
				return this._Ds_cnodoc;
			}
			set
			{
				if ((this._Ds_cnodoc != value))
				{
					this.SendPropertyChanging();
					this._Ds_cnodoc = value;
					this.SendPropertyChanged("Ds_cnodoc");
				}
			}
		}
		
		/// <summary>
		/// Nullable decimal: the lifted != treats null and null as equal, so setting null twice
		/// raises nothing, while going from null to 5 or from 5 to null raises both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="nb_cnonotice", Storage="_Nb_cnonotice", DbType="Decimal(10,0)")]
		public System.Nullable<decimal> Nb_cnonotice
		{
			get
			{
				return this._Nb_cnonotice;
			}
			set
			{
				if ((this._Nb_cnonotice != value))
				{
					this.SendPropertyChanging();
					this._Nb_cnonotice = value;
					this.SendPropertyChanged("Nb_cnonotice");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ti_iranggt", Storage="_Ti_iranggt", DbType="Int NOT NULL")]
		public int Ti_iranggt
		{
			get
			{
				return this._Ti_iranggt;
			}
			set
			{
				if ((this._Ti_iranggt != value))
				{
					this.SendPropertyChanging();
					this._Ti_iranggt = value;
					this.SendPropertyChanged("Ti_iranggt");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="mr_irang", Storage="_Mr_irang", DbType="Int NOT NULL")]
		public int Mr_irang
		{
			get
			{
				return this._Mr_irang;
			}
			set
			{
				if ((this._Mr_irang != value))
				{
					this.SendPropertyChanging();
					this._Mr_irang = value;
					this.SendPropertyChanged("Mr_irang");
				}
			}
		}
		
		/// <summary>
		/// NChar(3) is fixed width, so a value such as "ab" is stored padded to three characters
		/// and reads back with a trailing space, which the setter then sees as different from "ab".
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="mr_ctypmenti", Storage="_Mr_ctypmenti", DbType="NChar(3) NOT NULL", CanBeNull=false)]
		public string Mr_ctypmenti
		{
			get
			{
				return this._Mr_ctypmenti;
			}
			set
			{
				if ((this._Mr_ctypmenti != value))
				{
					this.SendPropertyChanging();
					this._Mr_ctypmenti = value;
					this.SendPropertyChanged("Mr_ctypmenti");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(400) NOT NULL holds text of up to 400 characters, and CanBeNull=false tells
		/// LINQ to SQL the column never holds null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="mr_cresponsa", Storage="_Mr_cresponsa", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
		public string Mr_cresponsa
		{
			get
			{
				return this._Mr_cresponsa;
			}
			set
			{
				if ((this._Mr_cresponsa != value))
				{
					this.SendPropertyChanging();
					this._Mr_cresponsa = value;
					this.SendPropertyChanged("Mr_cresponsa");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="mr_clangue", Storage="_Mr_clangue", DbType="NChar(3) NOT NULL", CanBeNull=false)]
		public string Mr_clangue
		{
			get
			{
				return this._Mr_clangue;
			}
			set
			{
				if ((this._Mr_clangue != value))
				{
					this.SendPropertyChanging();
					this._Mr_clangue = value;
					this.SendPropertyChanged("Mr_clangue");
				}
			}
		}
		
		/// <summary>
		/// SmallInt maps to short, so values are limited to -32768 through 32767.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="pa_nglobale", Storage="_Pa_nglobale", DbType="SmallInt NOT NULL")]
		public short Pa_nglobale
		{
			get
			{
				return this._Pa_nglobale;
			}
			set
			{
				if ((this._Pa_nglobale != value))
				{
					this.SendPropertyChanging();
					this._Pa_nglobale = value;
					this.SendPropertyChanged("Pa_nglobale");
				}
			}
		}
		
		/// <summary>
		/// No Name is given, so the column is named Libelle after the property; the same holds for
		/// every member from here to the end of the class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Libelle", DbType="NVarChar(400) NOT NULL", CanBeNull=false)]
		public string Libelle
		{
			get
			{
				return this._Libelle;
			}
			set
			{
				if ((this._Libelle != value))
				{
					this.SendPropertyChanging();
					this._Libelle = value;
					this.SendPropertyChanged("Libelle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="Int NOT NULL")]
		public int Rang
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
		/// Nullable int, so a row with no value in this column reads back as null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteur", DbType="Int")]
		public System.Nullable<int> IdAuteur
		{
			get
			{
				return this._IdAuteur;
			}
			set
			{
				if ((this._IdAuteur != value))
				{
					this.SendPropertyChanging();
					this._IdAuteur = value;
					this.SendPropertyChanged("IdAuteur");
				}
			}
		}
		
		/// <summary>
		/// The Bit NOT NULL flags here and below map to bool and start false on a new instance, so
		/// a row inserted without setting them stores false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTraducteur", DbType="Bit NOT NULL")]
		public bool IsTraducteur
		{
			get
			{
				return this._IsTraducteur;
			}
			set
			{
				if ((this._IsTraducteur != value))
				{
					this.SendPropertyChanging();
					this._IsTraducteur = value;
					this.SendPropertyChanged("IsTraducteur");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAdapte", DbType="Bit NOT NULL")]
		public bool IsAdapte
		{
			get
			{
				return this._IsAdapte;
			}
			set
			{
				if ((this._IsAdapte != value))
				{
					this.SendPropertyChanging();
					this._IsAdapte = value;
					this.SendPropertyChanged("IsAdapte");
				}
			}
		}
		
		/// <summary>
		/// Int NOT NULL with no key role; like Rang, an unset value is inserted as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="Int NOT NULL")]
		public int Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// Unlike Libelle, this NVarChar(400) column allows null, so an absent value stays null
		/// instead of needing an empty string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Prefix", DbType="NVarChar(400)")]
		public string Prefix
		{
			get
			{
				return this._Prefix;
			}
			set
			{
				if ((this._Prefix != value))
				{
					this.SendPropertyChanging();
					this._Prefix = value;
					this.SendPropertyChanged("Prefix");
				}
			}
		}
		
		/// <summary>
		/// Stored as a single NVarChar(500) string that may be null; any structure inside it is
		/// left to callers, and the setter compares only whole strings.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteurAutoriteList", DbType="NVarChar(500)")]
		public string IdAuteurAutoriteList
		{
			get
			{
				return this._IdAuteurAutoriteList;
			}
			set
			{
				if ((this._IdAuteurAutoriteList != value))
				{
					this.SendPropertyChanging();
					this._IdAuteurAutoriteList = value;
					this.SendPropertyChanged("IdAuteurAutoriteList");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdAuteurRejeteList", DbType="NVarChar(500)")]
		public string IdAuteurRejeteList
		{
			get
			{
				return this._IdAuteurRejeteList;
			}
			set
			{
				if ((this._IdAuteurRejeteList != value))
				{
					this.SendPropertyChanging();
					this._IdAuteurRejeteList = value;
					this.SendPropertyChanged("IdAuteurRejeteList");
				}
			}
		}
		
		/// <summary>
		/// Nullable short: SmallInt without NOT NULL, so null and any value from -32768 to 32767
		/// are both valid.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdCodeContribution", DbType="SmallInt")]
		public System.Nullable<short> IdCodeContribution
		{
			get
			{
				return this._IdCodeContribution;
			}
			set
			{
				if ((this._IdCodeContribution != value))
				{
					this.SendPropertyChanging();
					this._IdCodeContribution = value;
					this.SendPropertyChanged("IdCodeContribution");
				}
			}
		}
		
		/// <summary>
		/// Nullable int mapped like IdAuteur: a missing value reads back as null, and the setter
		/// raises events when moving between null and a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdRegroupement", DbType="Int")]
		public System.Nullable<int> IdRegroupement
		{
			get
			{
				return this._IdRegroupement;
			}
			set
			{
				if ((this._IdRegroupement != value))
				{
					this.SendPropertyChanging();
					this._IdRegroupement = value;
					this.SendPropertyChanged("IdRegroupement");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLangueIso", DbType="SmallInt")]
		public System.Nullable<short> IdLangueIso
		{
			get
			{
				return this._IdLangueIso;
			}
			set
			{
				if ((this._IdLangueIso != value))
				{
					this.SendPropertyChanging();
					this._IdLangueIso = value;
					this.SendPropertyChanged("IdLangueIso");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdLangueTexte", DbType="SmallInt")]
		public System.Nullable<short> IdLangueTexte
		{
			get
			{
				return this._IdLangueTexte;
			}
			set
			{
				if ((this._IdLangueTexte != value))
				{
					this.SendPropertyChanging();
					this._IdLangueTexte = value;
					this.SendPropertyChanged("IdLangueTexte");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsFormeNominale", DbType="Bit NOT NULL")]
		public bool IsFormeNominale
		{
			get
			{
				return this._IsFormeNominale;
			}
			set
			{
				if ((this._IsFormeNominale != value))
				{
					this.SendPropertyChanging();
					this._IsFormeNominale = value;
					this.SendPropertyChanged("IsFormeNominale");
				}
			}
		}

		/// <summary>
		/// PropertyChanging fires before a field is overwritten and PropertyChanged after it, and
		/// both fire only when the setter sees a different value.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;		

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds new arguments on each call so listeners learn which property changed, for example
		/// "Rang" after Rang goes from 1 to 2; nothing is raised when no handler is attached.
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
#pragma warning restore 1591
