/*
 * Maps each row of the Image.Image table to an object that LINQ to SQL loads, tracks and saves.
 * The row holds a binary payload in Data, a 32-byte SHA256 column, width and height, and further
 * descriptive and migration columns. Rows are materialized by writing the private fields named in
 * each Column attribute's Storage, so no events fire while loading. Each setter compares the new
 * value, calls its partial Changing hook, raises PropertyChanging, stores the value, raises
 * PropertyChanged and calls its partial Changed hook, in that order. Id comes from the database on
 * insert, but the caller must set the other NOT NULL columns first.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Image.Image")]
	public partial class Image_Image : EntityBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Reused for every PropertyChanging event; its empty name tells listeners only that
		/// something on this entity is about to change.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		/// <summary>
		/// Backing fields that LINQ to SQL writes straight through the Storage names; code in this
		/// class that sets them directly, rather than through the properties, bypasses change
		/// notification.
		/// </summary>
		private int _Id;
		/// <summary>
		/// Data and SHA256 map to NOT NULL columns but start as null, as do the string fields
		/// ValiseFilename, Filename and Ean; all must be assigned before an insert.
		/// </summary>
		private global::System.Data.Linq.Binary _Data;
		private global::System.Data.Linq.Binary _SHA256;
		/// <summary>
		/// IdTypeBlob and IdFournisseur are TinyInt columns whose 0 to 255 range is exactly that of
		/// byte.
		/// </summary>
		private byte _IdTypeBlob;
		private byte _IdFournisseur;
		/// <summary>
		/// Defaults to DateTime.MinValue, earlier than SQL Server's datetime allows (1753-01-01
		/// onward), so an insert without setting it fails.
		/// </summary>
		private System.DateTime _QuandEnvoi;
		private string _ValiseFilename;
		private string _Filename;
		private string _Ean;
		private int _Size;
		/// <summary>
		/// Width and Height default to 0, and nothing here checks them against Data.
		/// </summary>
		private int _Width;
		private int _Height;
		private System.Nullable<int> _Migration_Id;
		private System.Nullable<int> _Migration_Serial;
		private System.Nullable<byte> _Migration_Table;
		private string _Migration_NoNotice;
		
	#region Extensibility Method Definitions
	/// <summary>
	/// Each hook has an effect only if another part of this partial class implements it; otherwise
	/// its calls and their argument evaluation vanish. Changing hooks receive the incoming value
	/// while the old one is still in place.
	/// </summary>
	partial void OnCreated();
	partial void OnIdChanging(int value);
	partial void OnIdChanged();
	partial void OnDataChanging(global::System.Data.Linq.Binary value);
	partial void OnDataChanged();
	partial void OnSHA256Changing(global::System.Data.Linq.Binary value);
	partial void OnSHA256Changed();
	partial void OnIdTypeBlobChanging(byte value);
	partial void OnIdTypeBlobChanged();
	partial void OnIdFournisseurChanging(byte value);
	partial void OnIdFournisseurChanged();
	partial void OnQuandEnvoiChanging(System.DateTime value);
	partial void OnQuandEnvoiChanged();
	partial void OnValiseFilenameChanging(string value);
	partial void OnValiseFilenameChanged();
	partial void OnFilenameChanging(string value);
	partial void OnFilenameChanged();
	partial void OnEanChanging(string value);
	partial void OnEanChanged();
	partial void OnSizeChanging(int value);
	partial void OnSizeChanged();
	partial void OnWidthChanging(int value);
	partial void OnWidthChanged();
	partial void OnHeightChanging(int value);
	partial void OnHeightChanged();
	partial void OnMigration_IdChanging(System.Nullable<int> value);
	partial void OnMigration_IdChanged();
	partial void OnMigration_SerialChanging(System.Nullable<int> value);
	partial void OnMigration_SerialChanged();
	partial void OnMigration_TableChanging(System.Nullable<byte> value);
	partial void OnMigration_TableChanged();
	partial void OnMigration_NoNoticeChanging(string value);
	partial void OnMigration_NoNoticeChanged();
	#endregion
		
		public Image_Image()
		{
			// Runs for new objects and also when LINQ to SQL creates an instance for a loaded row,
			// in that case before the column fields are filled.
			OnCreated();
		}
		
		/// <summary>
		/// Identity key: IsDbGenerated keeps it out of INSERT statements, and AutoSync.OnInsert
		/// copies it back into _Id after the insert; it is also the key the entity is tracked
		/// under.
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
					this.OnIdChanging(value);
					// The changing event must precede the assignment so LINQ to SQL can record the
					// original state before it is lost; raised afterwards, the tracker would
					// capture the already-changed value as the original.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// VarBinary(MAX) takes a payload of any length; UpdateCheck.Never keeps this large column
		/// out of the concurrency comparison, so updates do not send the whole old value back to
		/// the server.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="VarBinary(MAX) NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				// Binary compares by content, so replacing Data with a new Binary of identical
				// bytes is not a change; a Binary's bytes cannot be edited in place, so assigning
				// a new instance is the only way to change Data.
				if ((this._Data != value))
				{
					this.OnDataChanging(value);
					this.SendPropertyChanging();
					this._Data = value;
					this.SendPropertyChanged("Data");
					this.OnDataChanged();
				}
			}
		}
		
		/// <summary>
		/// Here the 32-byte column, the size of a SHA-256 digest, is NOT NULL, so a null value
		/// cannot be submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SHA256", DbType="Binary(32) NOT NULL", CanBeNull=false)]
		public global::System.Data.Linq.Binary SHA256
		{
			get
			{
				return this._SHA256;
			}
			set
			{
				if ((this._SHA256 != value))
				{
					this.OnSHA256Changing(value);
					this.SendPropertyChanging();
					this._SHA256 = value;
					this.SendPropertyChanged("SHA256");
					this.OnSHA256Changed();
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
					this.OnIdTypeBlobChanging(value);
					this.SendPropertyChanging();
					this._IdTypeBlob = value;
					this.SendPropertyChanged("IdTypeBlob");
					this.OnIdTypeBlobChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdFournisseur", DbType="TinyInt NOT NULL")]
		public byte IdFournisseur
		{
			get
			{
				return this._IdFournisseur;
			}
			set
			{
				if ((this._IdFournisseur != value))
				{
					this.OnIdFournisseurChanging(value);
					this.SendPropertyChanging();
					this._IdFournisseur = value;
					this.SendPropertyChanged("IdFournisseur");
					this.OnIdFournisseurChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuandEnvoi", DbType="DateTime NOT NULL")]
		public System.DateTime QuandEnvoi
		{
			get
			{
				return this._QuandEnvoi;
			}
			set
			{
				if ((this._QuandEnvoi != value))
				{
					this.OnQuandEnvoiChanging(value);
					this.SendPropertyChanging();
					this._QuandEnvoi = value;
					this.SendPropertyChanged("QuandEnvoi");
					this.OnQuandEnvoiChanged();
				}
			}
		}
		
		/// <summary>
		/// Up to 260 characters are allowed; the server rejects a longer value only when changes
		/// are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ValiseFilename", DbType="NVarChar(260) NOT NULL", CanBeNull=false)]
		public string ValiseFilename
		{
			get
			{
				return this._ValiseFilename;
			}
			set
			{
				if ((this._ValiseFilename != value))
				{
					this.OnValiseFilenameChanging(value);
					this.SendPropertyChanging();
					this._ValiseFilename = value;
					this.SendPropertyChanged("ValiseFilename");
					this.OnValiseFilenameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Filename", DbType="NVarChar(260) NOT NULL", CanBeNull=false)]
		public string Filename
		{
			get
			{
				return this._Filename;
			}
			set
			{
				if ((this._Filename != value))
				{
					this.OnFilenameChanging(value);
					this.SendPropertyChanging();
					this._Filename = value;
					this.SendPropertyChanged("Filename");
					this.OnFilenameChanged();
				}
			}
		}
		
		/// <summary>
		/// A fixed 13-character column: shorter input is padded with spaces when stored, so the
		/// value read back can differ from the one written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ean", DbType="Char(13) NOT NULL", CanBeNull=false)]
		public string Ean
		{
			get
			{
				return this._Ean;
			}
			set
			{
				if ((this._Ean != value))
				{
					this.OnEanChanging(value);
					this.SendPropertyChanging();
					this._Ean = value;
					this.SendPropertyChanged("Ean");
					this.OnEanChanged();
				}
			}
		}
		
		/// <summary>
		/// Size is stored as given; no code here derives it from Data's length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Size", DbType="Int NOT NULL")]
		public int Size
		{
			get
			{
				return this._Size;
			}
			set
			{
				if ((this._Size != value))
				{
					this.OnSizeChanging(value);
					this.SendPropertyChanging();
					this._Size = value;
					this.SendPropertyChanged("Size");
					this.OnSizeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Width", DbType="Int NOT NULL")]
		public int Width
		{
			get
			{
				return this._Width;
			}
			set
			{
				if ((this._Width != value))
				{
					this.OnWidthChanging(value);
					this.SendPropertyChanging();
					this._Width = value;
					this.SendPropertyChanged("Width");
					this.OnWidthChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Height", DbType="Int NOT NULL")]
		public int Height
		{
			get
			{
				return this._Height;
			}
			set
			{
				if ((this._Height != value))
				{
					this.OnHeightChanging(value);
					this.SendPropertyChanging();
					this._Height = value;
					this.SendPropertyChanged("Height");
					this.OnHeightChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Id", DbType="Int")]
		public System.Nullable<int> Migration_Id
		{
			get
			{
				return this._Migration_Id;
			}
			set
			{
				// Comparing two Nullable<int> values is lifted: two nulls are equal, so clearing
				// an already-null field raises nothing, while going from 7 to null raises both
				// events.
				if ((this._Migration_Id != value))
				{
					this.OnMigration_IdChanging(value);
					this.SendPropertyChanging();
					this._Migration_Id = value;
					this.SendPropertyChanged("Migration_Id");
					this.OnMigration_IdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Serial", DbType="Int")]
		public System.Nullable<int> Migration_Serial
		{
			get
			{
				return this._Migration_Serial;
			}
			set
			{
				if ((this._Migration_Serial != value))
				{
					this.OnMigration_SerialChanging(value);
					this.SendPropertyChanging();
					this._Migration_Serial = value;
					this.SendPropertyChanged("Migration_Serial");
					this.OnMigration_SerialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_Table", DbType="TinyInt")]
		public System.Nullable<byte> Migration_Table
		{
			get
			{
				return this._Migration_Table;
			}
			set
			{
				if ((this._Migration_Table != value))
				{
					this.OnMigration_TableChanging(value);
					this.SendPropertyChanging();
					this._Migration_Table = value;
					this.SendPropertyChanged("Migration_Table");
					this.OnMigration_TableChanged();
				}
			}
		}

		/// <summary>
		/// Nullable fixed-width column of 10 characters; shorter non-null values come back padded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Migration_NoNotice", DbType="Char(10)")]
		public string Migration_NoNotice
		{
			get
			{
				return this._Migration_NoNotice;
			}
			set
			{
				if ((this._Migration_NoNotice != value))
				{
					this.OnMigration_NoNoticeChanging(value);
					this.SendPropertyChanging();
					this._Migration_NoNotice = value;
					this.SendPropertyChanged("Migration_NoNotice");
					this.OnMigration_NoNoticeChanged();
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Overridable point for raising PropertyChanging; with no subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Each call builds fresh PropertyChangedEventArgs naming the property, e.g. "Width" from
		/// the Width setter, so listeners can tell which column changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
