/*
 * Maps a row of the Societe.RachatMarque table as a LINQ to SQL entity: a brand moving from a
 * source legal actor to a destination one, with an XML Details column and a date. CreateDetailsXml
 * builds the Details shape, and NewRachatMarqueData parses it back into a data contract. Every
 * column setter raises PropertyChanging before the write and PropertyChanged after it, so change
 * tracking records the edit. Association setters keep the foreign key fields and the other side's
 * collections in step. A foreign key property rejects changes once its association has been loaded
 * or assigned.
 */
#pragma warning disable 1591
#region Using

using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	#region Table : Societe.RachatMarque

	/// <summary>
	/// Sample SEE DataItem.Details.Element for a Societe.RachatMarque record creation :
	/// <para>new XElement("rachatMarque", </para>
	/// <para>    new XElement("acteurJuridiqueSrc", new XAttribute("id", id), "label"),</para>
	/// <para>    new XElement("acteurJuridiqueDst", new XAttribute("id", id), "label"),</para>
	/// <para>    new XElement("marque", new XAttribute("id", id), "label"),</para>
	/// <para>    new XElement("segments",new XElement("segment","3257-6"),...)</para>
	/// <para>)</para>
	/// </summary>
	[Table(Name="Societe.RachatMarque")]
	public class Societe_RachatMarque : EntityBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
	{
		#region wwSynoVex

		/// <summary>
		/// Builds the XML that NewRachatMarqueData reads: ids go into "id" attributes and labels
		/// become element text. Each string in segmentISBNList becomes one segment element, so
		/// ["3257-6"] gives a segments element holding one segment with text 3257-6. An empty list
		/// gives an empty segments element, and a null list throws from Select.
		/// </summary>
		public static XElement CreateDetailsXml(int idAJSrc, string libelléAJSrc, int idAJDst, string libelléAJDst,
			int idMarque, string formeLongueMarque,
			List<string> segmentISBNList)
		{
			return
				new XElement("rachatMarque",
					new XElement("acteurJuridiqueSrc", new XAttribute("id", idAJSrc), libelléAJSrc),
					new XElement("acteurJuridiqueDst", new XAttribute("id", idAJDst), libelléAJDst),
					new XElement("marque", new XAttribute("id", idMarque), formeLongueMarque),
					new XElement("segments", segmentISBNList.Select(segment => new XElement("segment", segment)))
				);
		}

		/// <summary>
		/// Labels come from the stored XML, so they survive even when the linked record is gone;
		/// each *Exists flag only says whether the matching foreign key column is non-null. A
		/// missing element, a missing id attribute or a non-integer id throws, and the error is
		/// rethrown as InvalidServerDataException.
		/// </summary>
		public DataContracts.Data.ActeurJuridique.RachatMarqueData NewRachatMarqueData()
		{
			try
			{
				var xAJSrc = this.Details.Element("acteurJuridiqueSrc");
				var xAJDst = this.Details.Element("acteurJuridiqueDst");
				var xAJMarque = this.Details.Element("marque");
				// Elements() returns every child of segments, whatever its name, so each child
				// counts as one segment value.
				var xSegments = this.Details.Element("segments");
				return
					new DataContracts.Data.ActeurJuridique.RachatMarqueData
					{
						ActeurJuridiqueSrc = DataContracts.IdLibelle.New<int>((int)xAJSrc.Attribute("id"), xAJSrc.Value),
						ActeurJuridiqueSrcExists = IdActeurJuridiqueSrc.HasValue,
						ActeurJuridiqueDst = DataContracts.IdLibelle.New<int>((int)xAJDst.Attribute("id"), xAJDst.Value),
						ActeurJuridiqueDstExists = IdActeurJuridiqueDst.HasValue,
						Marque = DataContracts.IdLibelle.New<int>((int)xAJMarque.Attribute("id"), xAJMarque.Value),
						MarqueExists = IdMarque.HasValue,
						SegmentISBNList = xSegments.Elements().Select(xSegment => xSegment.Value).ToList(),
						Date = Date
					};
			}
			catch (Exception ex)
			{
				// The original exception is kept as the inner exception so the parsing failure can
				// still be traced.
				throw new DataContracts.Exceptions.InvalidServerDataException("Invalid Details xml in Societe.RachatMarque record", ex);
			}
		}

		#endregion
		#region constructors
		/// <summary>
		/// A default EntityRef is neither loaded nor assigned, so the foreign key setters stay
		/// writable until an association is set or loaded.
		/// </summary>
		public Societe_RachatMarque()
		{
			this._Societe_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._IdActeurJuridiqueSrcSociete_ActeurJuridique = default(EntityRef<Societe_ActeurJuridique>);
			this._Societe_Marque = default(EntityRef<Societe_Marque>);
		}
		#endregion

		/// <summary>
		/// One shared instance with an empty property name is used for every PropertyChanging
		/// event, so raising that event allocates nothing. Listeners cannot tell which property is
		/// changing.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

		private int _Id;
		
		private System.Nullable<int> _IdActeurJuridiqueSrc;
		
		private System.Nullable<int> _IdActeurJuridiqueDst;
		
		private System.Nullable<int> _IdMarque;
		
		private XElement _Details;
		
		private System.DateTime _Date;

		/// <summary>
		/// Despite its name, this reference is the destination actor (ThisKey
		/// IdActeurJuridiqueDst); the source actor is held in
		/// _IdActeurJuridiqueSrcSociete_ActeurJuridique.
		/// </summary>
		private EntityRef<Societe_ActeurJuridique> _Societe_ActeurJuridique;
		
		private EntityRef<Societe_ActeurJuridique> _IdActeurJuridiqueSrcSociete_ActeurJuridique;
		
		private EntityRef<Societe_Marque> _Societe_Marque;

		/// <summary>
		/// The database generates the identity value, and AutoSync.OnInsert copies it back into Id
		/// after the insert.
		/// </summary>
		[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[Column(Storage="_IdActeurJuridiqueSrc", DbType="Int")]
		public System.Nullable<int> IdActeurJuridiqueSrc
		{
			get
			{
				return this._IdActeurJuridiqueSrc;
			}
			set
			{
				if ((this._IdActeurJuridiqueSrc != value))
				{
					// Once the source actor entity is loaded or assigned, the key can only change
					// through IdActeurJuridiqueSrcSociete_ActeurJuridique, so the key and the
					// entity cannot drift apart.
					if (this._IdActeurJuridiqueSrcSociete_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridiqueSrc = value;
					this.SendPropertyChanged("IdActeurJuridiqueSrc");
				}
			}
		}
		
		[Column(Storage="_IdActeurJuridiqueDst", DbType="Int")]
		public System.Nullable<int> IdActeurJuridiqueDst
		{
			get
			{
				return this._IdActeurJuridiqueDst;
			}
			set
			{
				if ((this._IdActeurJuridiqueDst != value))
				{
					// The destination key is guarded by _Societe_ActeurJuridique, the reference
					// that holds the destination actor.
					if (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdActeurJuridiqueDst = value;
					this.SendPropertyChanged("IdActeurJuridiqueDst");
				}
			}
		}
		
		[Column(Storage="_IdMarque", DbType="Int")]
		public System.Nullable<int> IdMarque
		{
			get
			{
				return this._IdMarque;
			}
			set
			{
				if ((this._IdMarque != value))
				{
					if (this._Societe_Marque.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdMarque = value;
					this.SendPropertyChanged("IdMarque");
				}
			}
		}

		/// <summary>
		/// UpdateCheck.Never leaves this XML column out of the optimistic concurrency check on
		/// update. The setter compares by reference, so editing the existing XElement in place
		/// raises no change events.
		/// </summary>
		[Column(Storage="_Details", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public XElement Details
		{
			get
			{
				return this._Details;
			}
			set
			{
				if ((this._Details != value))
				{
					this.SendPropertyChanging();
					this._Details = value;
					this.SendPropertyChanged("Details");
				}
			}
		}
		
		[Column(Storage="_Date", DbType="Date NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}

		[Association(Name="FK_RachatMarque_ActeurJuridique_Dst", Storage="_Societe_ActeurJuridique", ThisKey="IdActeurJuridiqueDst", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique Societe_ActeurJuridique
		{
			get
			{
				return this._Societe_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._Societe_ActeurJuridique.Entity;
				// The block also runs when the value is unchanged but nothing has been loaded or
				// assigned yet, so even a first assignment of null marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Societe_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the old actor's collection is updated
						// and set before the new one's, so any callback from those collections
						// sees the current link.
						this._Societe_ActeurJuridique.Entity = null;
						previousValue.Societe_RachatMarque.Remove(this);
					}
					this._Societe_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.Societe_RachatMarque.Add(this);
						// The backing field is written directly because the IdActeurJuridiqueDst
						// setter would now throw ForeignKeyReferenceAlreadyHasValueException.
						this._IdActeurJuridiqueDst = value.Id;
					}
					else
					{
						// Assigning null detaches the destination actor and clears the foreign key
						// to null.
						this._IdActeurJuridiqueDst = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_ActeurJuridique");
				}
			}
		}
		
		[Association(Name="FK_RachatMarque_ActeurJuridique_Src", Storage="_IdActeurJuridiqueSrcSociete_ActeurJuridique", ThisKey="IdActeurJuridiqueSrc", OtherKey="Id", IsForeignKey=true)]
		public Societe_ActeurJuridique IdActeurJuridiqueSrcSociete_ActeurJuridique
		{
			get
			{
				return this._IdActeurJuridiqueSrcSociete_ActeurJuridique.Entity;
			}
			set
			{
				Societe_ActeurJuridique previousValue = this._IdActeurJuridiqueSrcSociete_ActeurJuridique.Entity;
				if (((previousValue != value) 
							|| (this._IdActeurJuridiqueSrcSociete_ActeurJuridique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._IdActeurJuridiqueSrcSociete_ActeurJuridique.Entity = null;
						// The source link is kept in the actor's RachatMarque_ActeurJuridique_Src
						// collection, separate from the Societe_RachatMarque collection used for
						// the destination link.
						previousValue.RachatMarque_ActeurJuridique_Src.Remove(this);
					}
					this._IdActeurJuridiqueSrcSociete_ActeurJuridique.Entity = value;
					if ((value != null))
					{
						value.RachatMarque_ActeurJuridique_Src.Add(this);
						// The key field is set directly, as with the destination link, to skip the
						// guarded IdActeurJuridiqueSrc setter.
						this._IdActeurJuridiqueSrc = value.Id;
					}
					else
					{
						this._IdActeurJuridiqueSrc = default(Nullable<int>);
					}
					this.SendPropertyChanged("IdActeurJuridiqueSrcSociete_ActeurJuridique");
				}
			}
		}
		
		[Association(Name="FK_RachatMarque_Marque", Storage="_Societe_Marque", ThisKey="IdMarque", OtherKey="Id", IsForeignKey=true)]
		public Societe_Marque Societe_Marque
		{
			get
			{
				return this._Societe_Marque.Entity;
			}
			set
			{
				Societe_Marque previousValue = this._Societe_Marque.Entity;
				if (((previousValue != value) 
							|| (this._Societe_Marque.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Societe_Marque.Entity = null;
						previousValue.Societe_RachatMarque.Remove(this);
					}
					this._Societe_Marque.Entity = value;
					if ((value != null))
					{
						value.Societe_RachatMarque.Add(this);
						// The brand key is synced from the assigned Societe_Marque without going
						// through the guarded IdMarque setter.
						this._IdMarque = value.Id;
					}
					else
					{
						this._IdMarque = default(Nullable<int>);
					}
					this.SendPropertyChanged("Societe_Marque");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so that a subclass can hook in; every call passes the shared empty-name
		/// arguments.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs carrying the property name is allocated only when a
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
	}

	#endregion

}

#pragma warning restore 1591
