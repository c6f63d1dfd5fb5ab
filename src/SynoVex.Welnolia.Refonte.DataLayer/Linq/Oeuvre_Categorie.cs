/*
 * Maps a row of Oeuvre.Categorie to an object for LINQ to SQL: a one-byte key, a French label, a
 * one-byte rank, a three-character code, and the collection of Oeuvre_Oeuvre rows whose
 * IdCategorie points here. Setters notify before and after each real change so that a DataContext
 * can track edits. The constructor wires attach and detach callbacks, so adding or removing a work
 * in the collection also updates that work's category reference.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Diagnostics;	using System.Collections;
	using System.ComponentModel;
	using System.Linq.Expressions;
	using System.Data.Common;


	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.Categorie")]
	public class Oeuvre_Categorie : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static args object with an empty name is reused for every PropertyChanging
		/// event, so it never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private byte _Id;
		
		private string _LibelleFr;
		
		private byte _Rang;
		
		private string _Code;
		
		private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		public Oeuvre_Categorie()
		{
			this._Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
		}

		/// <summary>
		/// Id is a plain primary key that the database does not generate, so the caller must set it
		/// before inserting; the byte type already keeps it within the TinyInt range of 0 to 255.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
		public byte Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Only a differing value raises the events; setting the same byte again does
				// nothing.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
		public byte Rang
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
		/// The column type limits Code to three characters, and the setter itself checks neither
		/// length nor null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Code", DbType="NVarChar(3) NOT NULL", CanBeNull=false)]
		public string Code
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
		/// Works match by their IdCategorie equal to this Id; NO ACTION means deleting a category
		/// is not cascaded to its works.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_CategoryOeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="Id", OtherKey="IdCategorie", DeleteRule="NO ACTION")]
		public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre;
			}
			set
			{
				// Assign refills the existing set, so the callbacks from the constructor keep
				// firing.
				this._Oeuvre_Oeuvre.Assign(value);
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
		
		private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			// Runs on Add after PropertyChanging, so the tracker sees this category as touched
			// before the work's category is pointed at it.
			entity.Oeuvre_Categorie = this;
		}
		
		private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
		{
			this.SendPropertyChanging();
			// Runs on Remove and leaves the work with no category reference.
			entity.Oeuvre_Categorie = null;
		}
	}
}
#pragma warning restore 1591
