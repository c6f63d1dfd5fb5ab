/*
 * Maps one row of Matiere.GenreFormeForme to a LINQ to SQL entity holding an XML Forme, an
 * optional XML Subdivision and its rank and type. Its three helper methods pass these XML values
 * to FormeXml and return the result. Column properties follow the same change-notification
 * pattern: PropertyChanging before a real change, PropertyChanged after. Two foreign keys
 * (IdGenreForme, IdTypeForme) pair with EntityRefs, and assigning a reference also updates the key
 * and the other side's collection.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Linq;
	using SynoVex.Welnolia.Refonte.DataLayer.Services.FormeHelpers;

	[Table(Name="Matiere.GenreFormeForme")]
	public class Matiere_GenreFormeForme : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged {
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _Id;
		private int _IdGenreForme;
		private byte _IdTypeForme;
		/// <summary>
		/// byte matches the TinyInt column, so values range from 0 to 255.
		/// </summary>
		private byte _RangForme;
		private XElement _Forme;
		private bool _ExisteSubdivision;
		private XElement _Subdivision;
		private System.Data.Linq.Binary _Version;
		private EntityRef<Matiere_GenreForme> _Matiere_GenreForme;
		private EntityRef<Global_TypeForme> _Global_TypeForme;

		public string GetFormeNormee() => FormeXml.FormeNormeeNomCommun(Forme, Subdivision);

		/// <summary>
		/// Differs from GetFormeNormee only by passing null instead of Subdivision, so only Forme
		/// is used.
		/// </summary>
		public string GetFormeNormeeTete() => FormeXml.FormeNormeeNomCommun(Forme, null);

		public IList<string> SortFormes() => FormeXml.SortFormesNomCommun(Forme, Subdivision);
		
		/// <summary>
		/// The default EntityRefs are neither loaded nor assigned, which keeps the key setters
		/// usable until a reference is set.
		/// </summary>
		public Matiere_GenreFormeForme() {
			this._Matiere_GenreForme = default(EntityRef<Matiere_GenreForme>);
			this._Global_TypeForme = default(EntityRef<Global_TypeForme>);
		}
		
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id {
			get => this._Id;
			set {
				if ((this._Id != value)) {
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="_IdGenreForme", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public int IdGenreForme {
			get => this._IdGenreForme;
			set {
				if ((this._IdGenreForme != value)) {
					// Once the Matiere_GenreForme reference is loaded or assigned, changing the
					// raw key throws; change it through that reference instead.
					if (this._Matiere_GenreForme.HasLoadedOrAssignedValue) {
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdGenreForme = value;
					this.SendPropertyChanged("IdGenreForme");
				}
			}
		}
		
		[Column(Storage="_IdTypeForme", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte IdTypeForme {
			get => this._IdTypeForme;
			set {
				if ((this._IdTypeForme != value)) {
					// Guarded by the Global_TypeForme reference in the same way.
					if (this._Global_TypeForme.HasLoadedOrAssignedValue) {
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdTypeForme = value;
					this.SendPropertyChanged("IdTypeForme");
				}
			}
		}
		
		[Column(Storage="_RangForme", DbType="TinyInt NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public byte RangForme {
			get => this._RangForme;
			set {
				if ((this._RangForme != value)) {
					this.SendPropertyChanging();
					this._RangForme = value;
					this.SendPropertyChanged("RangForme");
				}
			}
		}
		
		[Column(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public XElement Forme {
			get => this._Forme;
			set {
				// XElement has no == overload, so this compares references. Editing the XML in
				// place raises no event and is not seen by the tracker; only assigning another
				// instance is.
				if ((this._Forme != value)) {
					this.SendPropertyChanging();
					this._Forme = value;
					this.SendPropertyChanged("Forme");
				}
			}
		}
		
		[Column(Storage="_ExisteSubdivision", DbType="Bit NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public bool ExisteSubdivision {
			get => this._ExisteSubdivision;
			set {
				// Held in its own column; setting Subdivision does not change this flag.
				if ((this._ExisteSubdivision != value)) {
					this.SendPropertyChanging();
					this._ExisteSubdivision = value;
					this.SendPropertyChanged("ExisteSubdivision");
				}
			}
		}
		
		[Column(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public XElement Subdivision {
			get => this._Subdivision;
			set {
				// Nullable XML column; null is passed on as-is to the FormeXml helpers.
				if ((this._Subdivision != value)) {
					this.SendPropertyChanging();
					this._Subdivision = value;
					this.SendPropertyChanged("Subdivision");
				}
			}
		}
		
		/// <summary>
		/// Rowversion used for optimistic concurrency and reloaded after each insert and update.
		/// </summary>
		[Column(Storage="_Version", AutoSync=AutoSync.Always, DbType="rowversion NOT NULL", CanBeNull=false, IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary Version {
			get => this._Version;
			set {
				if ((this._Version != value)) {
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
				}
			}
		}
		
		[Association(Name="FK_GenreFormeForme_GenreForme", Storage="_Matiere_GenreForme", ThisKey="IdGenreForme", OtherKey="Id", IsForeignKey=true)]
		public Matiere_GenreForme Matiere_GenreForme {
			get => this._Matiere_GenreForme.Entity;
			set {
				Matiere_GenreForme previousValue = this._Matiere_GenreForme.Entity;
				if (((previousValue != value) 
							|| (this._Matiere_GenreForme.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Matiere_GenreForme.Entity = null;
						previousValue.Matiere_GenreFormeForme.Remove(this);
					}
					this._Matiere_GenreForme.Entity = value;
					if ((value != null)) {
						value.Matiere_GenreFormeForme.Add(this);
						// The key field is written directly, because the IdGenreForme setter would
						// throw once the reference is assigned.
						this._IdGenreForme = value.Id;
					}
					else {
						this._IdGenreForme = default(int);
					}
					this.SendPropertyChanged("Matiere_GenreForme");
				}
			}
		}
		
		[Association(Name="FK_GenreFormeForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
		public Global_TypeForme Global_TypeForme {
			get => this._Global_TypeForme.Entity;
			set {
				Global_TypeForme previousValue = this._Global_TypeForme.Entity;
				if (((previousValue != value) 
							|| (this._Global_TypeForme.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					if ((previousValue != null)) {
						this._Global_TypeForme.Entity = null;
						previousValue.Matiere_GenreFormeForme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null)) {
						value.Matiere_GenreFormeForme.Add(this);
						this._IdTypeForme = value.Id;
					}
					else {
						// Clearing the type link stores key 0, the default for byte.
						this._IdTypeForme = default(byte);
					}
					this.SendPropertyChanged("Global_TypeForme");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging() {
            // Skips raising when no handler is attached, and uses the shared empty-name args.
            if ((this.PropertyChanging != null)) {
                this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		protected virtual void SendPropertyChanged(string propertyName) {
            if ((this.PropertyChanged != null)) {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
