/*
 * Maps one row of the ObvoLio.OeuvreForme table to an object through LINQ to SQL attributes. It
 * holds two foreign-key links: to a work (ObvoLio_Oeuvre, matched on IdNotice) and to a form type
 * (Global_TypeForme, matched on IdTypeForme). Each column setter does nothing when the value is
 * unchanged. Otherwise it calls the Changing hook, raises PropertyChanging, stores the value,
 * raises PropertyChanged and calls the Changed hook, which is how the data context learns of
 * edits. The association setters keep the reference, the other side's collection and the raw key
 * field in step. The read-only form properties pass Code, Forme and Subdivision to
 * ObvoLioFormeUtils on every read and cache nothing.
 */
using SynoVex.Welnolia.Refonte.DataLayer.Services.ObvoLioHelpers;
using System;
using System.Collections.Generic;
using SynoVex.Welnolia.Refonte.Constants;
using Global = SynoVex.Welnolia.Refonte.Constants.Global;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Représente une forme d'une oeuvre
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="ObvoLio.OeuvreForme")]
	public partial class ObvoLio_OeuvreForme : EntityBase, IFormeAffichable, ISource, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		
		/// <summary>
		/// One instance shared by every object: PropertyChanging always carries an empty name, so
		/// listeners learn only that this object is about to change, not which property.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _IdNotice;
		
		private byte _IdTypeForme;
		
		private byte _Code;
		
		/// <summary>
		/// UpdateCheck.Never on this XML column's mapping keeps it out of optimistic-concurrency
		/// comparisons.
		/// </summary>
		private System.Xml.Linq.XElement _Forme;
		
		private bool _ExisteSubdivision;
		
		private System.Xml.Linq.XElement _Subdivision;

		/// <summary>
		/// Holds the related work; its HasLoadedOrAssignedValue flag is what the IdNotice setter
		/// checks before allowing a direct key change.
		/// </summary>
		private global::System.Data.Linq.EntityRef<ObvoLio_Oeuvre> _ObvoLio_Oeuvre;
		
		private global::System.Data.Linq.EntityRef<Global_TypeForme> _Global_TypeForme;

		/// <summary>
		/// These are optional partial hooks; a call to one that no part of the class implements is
		/// dropped entirely.
		/// </summary>
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnIdNoticeChanging(string value);
		partial void OnIdNoticeChanged();
		partial void OnIdTypeFormeChanging(byte value);
		partial void OnIdTypeFormeChanged();
		partial void OnCodeChanging(byte value);
		partial void OnCodeChanged();
		partial void OnFormeChanging(System.Xml.Linq.XElement value);
		partial void OnFormeChanged();
		partial void OnExisteSubdivisionChanging(bool value);
		partial void OnExisteSubdivisionChanged();
		partial void OnSubdivisionChanging(System.Xml.Linq.XElement value);
		partial void OnSubdivisionChanged();

	    public string FormeNormee
	    {
	        get
	        {
                // Combines the heading in Forme with the Subdivision XML, which may be null.
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml( Code, Forme, Subdivision );
	        }
	    }

	    public string FormeNormeeTete
	    {
	        get
	        {
                // Passing null instead of Subdivision yields only the heading part of the
                // normalized form.
                return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml( Code, Forme, null );
	        }
	    }

        public string FormeNominale
        {
            get
            {
                return ObvoLioFormeUtils.FormeNominaleFromObvoLioFormeXml( Code, Forme, Subdivision );
            }
        }

	    public Global.Source Source
	    {
	        get { return Global.Source.ObvoLio; }
	    }

	    public string FormeNormeeLight
	    {
	        // Same call as FormeNormee, plus IsLightQualificatif as the filter that decides which
	        // qualifiers the helper keeps.
	        get { return ObvoLioFormeUtils.FormeNormeeFromObvoLioFormeXml( Code, Forme, Subdivision, isValidQualificatif: ObvoLioFormeUtils.IsLightQualificatif ); }
	    }

		/// <summary>
		/// Initialise une instance de la classe <see cref="ObvoLio_OeuvreForme"/>.
		/// </summary>
		public ObvoLio_OeuvreForme()
		{
			this._ObvoLio_Oeuvre = default(global::System.Data.Linq.EntityRef<ObvoLio_Oeuvre>);
			this._Global_TypeForme = default(global::System.Data.Linq.EntityRef<Global_TypeForme>);
			// OnCreated runs last, after both references are reset.
			OnCreated();
		}
		
		/// <summary>
		/// The database assigns this identity key, and AutoSync.OnInsert copies it back into _Id
		/// after insert, so an unsaved instance reads 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotice", DbType="Char(8) NOT NULL", CanBeNull=false)]
		public string IdNotice
		{
			get
			{
				return this._IdNotice;
			}
			set
			{
				if ((this._IdNotice != value))
				{
					// Once the related work has been loaded or assigned, the key may only change
					// through the ObvoLio_Oeuvre property, which keeps the two in step; setting it
					// directly throws.
					if (this._ObvoLio_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdNoticeChanging(value);
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
					this.OnIdNoticeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdTypeForme", DbType="TinyInt NOT NULL")]
		public byte IdTypeForme
		{
			get
			{
				return this._IdTypeForme;
			}
			set
			{
				if ((this._IdTypeForme != value))
				{
					// Once Global_TypeForme is loaded or assigned, the type key can only change
					// through that property; a direct change throws.
					if (this._Global_TypeForme.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnIdTypeFormeChanging(value);
					this.SendPropertyChanging();
					this._IdTypeForme = value;
					this.SendPropertyChanged("IdTypeForme");
					this.OnIdTypeFormeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="TinyInt NOT NULL")]
		public byte Code
		{
			get
			{
				return this._Code;
			}
			set
			{
				if ((this._Code != value))
				{
					this.OnCodeChanging(value);
					this.SendPropertyChanging();
					this._Code = value;
					this.SendPropertyChanged("Code");
					this.OnCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Forme", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Xml.Linq.XElement Forme
		{
			get
			{
				return this._Forme;
			}
			set
			{
				// XElement has no == overload, so this compares references. A different element
				// with identical XML still raises events, while editing the current element in
				// place raises none.
				if ((this._Forme != value))
				{
					this.OnFormeChanging(value);
					this.SendPropertyChanging();
					this._Forme = value;
					this.SendPropertyChanged("Forme");
					this.OnFormeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExisteSubdivision", DbType="Bit NOT NULL")]
		public bool ExisteSubdivision
		{
			get
			{
				return this._ExisteSubdivision;
			}
			set
			{
				if ((this._ExisteSubdivision != value))
				{
					this.OnExisteSubdivisionChanging(value);
					this.SendPropertyChanging();
					this._ExisteSubdivision = value;
					this.SendPropertyChanged("ExisteSubdivision");
					this.OnExisteSubdivisionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subdivision", DbType="Xml", CanBeNull=true, UpdateCheck=global::System.Data.Linq.Mapping.UpdateCheck.Never)]
		public global::System.Xml.Linq.XElement Subdivision
		{
			get
			{
				return this._Subdivision;
			}
			set
			{
				if ((this._Subdivision != value))
				{
					this.OnSubdivisionChanging(value);
					this.SendPropertyChanging();
					this._Subdivision = value;
					this.SendPropertyChanged("Subdivision");
					this.OnSubdivisionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_Oeuvre", Storage="_ObvoLio_Oeuvre", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
		public ObvoLio_Oeuvre ObvoLio_Oeuvre
		{
			get
			{
				return this._ObvoLio_Oeuvre.Entity;
			}
			set
			{
				ObvoLio_Oeuvre previousValue = this._ObvoLio_Oeuvre.Entity;
				// The body also runs when the reference was never loaded or assigned, so assigning
				// null to a fresh instance still marks the reference as assigned and clears the
				// key.
				if (((previousValue != value) 
							|| (this._ObvoLio_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The link is cleared before this form leaves the old work's collection,
						// so the old link is already gone when that collection changes.
						this._ObvoLio_Oeuvre.Entity = null;
						previousValue.ObvoLio_OeuvreForme.Remove(this);
					}
					this._ObvoLio_Oeuvre.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_OeuvreForme.Add(this);
						// The key is written to the field, not through IdNotice: that setter would
						// throw now that the reference is assigned. As a result no IdNotice events
						// fire here.
						this._IdNotice = value.IdNotice;
					}
					else
					{
						// Detaching from a work leaves IdNotice null.
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Oeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreForme_TypeForme", Storage="_Global_TypeForme", ThisKey="IdTypeForme", OtherKey="Id", IsForeignKey=true)]
		public Global_TypeForme Global_TypeForme
		{
			get
			{
				return this._Global_TypeForme.Entity;
			}
			set
			{
				Global_TypeForme previousValue = this._Global_TypeForme.Entity;
				if (((previousValue != value) 
							|| (this._Global_TypeForme.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Global_TypeForme.Entity = null;
						previousValue.ObvoLio_OeuvreForme.Remove(this);
					}
					this._Global_TypeForme.Entity = value;
					if ((value != null))
					{
						value.ObvoLio_OeuvreForme.Add(this);
						// For example, assigning a type whose Id is 3 sets IdTypeForme to 3
						// without raising IdTypeForme events; assigning null resets it to 0.
						this._IdTypeForme = value.Id;
					}
					else
					{
						this._IdTypeForme = default(byte);
					}
					this.SendPropertyChanged("Global_TypeForme");
				}
			}
		}
		
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Raised before the field is written, so listeners still see the old value.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object on each call carries the property name, unlike the shared
				// empty one used for PropertyChanging.
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
    }
}
