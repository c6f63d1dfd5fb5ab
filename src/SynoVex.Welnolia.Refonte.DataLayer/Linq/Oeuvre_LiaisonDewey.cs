/*
 * Maps each row of the Oeuvre.LiaisonDewey table to an object that LINQ to SQL can track. Each row
 * ties one Oeuvre_Oeuvre to one Indexation_Dewey and one Indexation_NotationGeographique, with a
 * rank, a one-character OeuvreOuCritique value and a two-character country code. The three integer
 * keys together form the composite primary key, and they are also the foreign keys behind the
 * three navigation properties. Every setter that really changes a value raises PropertyChanging
 * before writing and PropertyChanged after it. Each navigation setter also keeps the parent's
 * Oeuvre_LiaisonDewey collection and the matching key field in step, so the object graph and the
 * columns agree.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="Oeuvre.LiaisonDewey")]
	public class Oeuvre_LiaisonDewey : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One instance is shared by every entity and every change, so raising PropertyChanging
		/// never allocates.
		/// </summary>
		static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdOeuvre;
		
		private int _IdDewey;
		
		private int _IdNotationGeographique;

		private string _OeuvreOuCritique;
		
		private byte _Rang;
		
		private string _CodePaysLitterature;

		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false until
		/// the DataContext loads the parent or a navigation setter assigns one.
		/// </summary>
		private EntityRef<Indexation_Dewey> _Indexation_Dewey;

		private EntityRef<Indexation_NotationGeographique> _Indexation_NotationGeographique;

		private EntityRef<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

		public Oeuvre_LiaisonDewey()
		{
			// All three references start empty and unloaded, which is what lets the key setters
			// accept raw ids on a new instance without throwing.
			this._Indexation_Dewey = default(EntityRef<Indexation_Dewey>);
			this._Indexation_NotationGeographique = default(EntityRef<Indexation_NotationGeographique>);
			this._Oeuvre_Oeuvre = default(EntityRef<Oeuvre_Oeuvre>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdOeuvre", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdOeuvre
		{
			get
			{
				return this._IdOeuvre;
			}
			set
			{
				// An equal value skips the whole body, so setting the current id again neither
				// throws nor raises events.
				if ((this._IdOeuvre != value))
				{
					// Once the work reference is loaded or assigned, the id may only change
					// through Oeuvre_Oeuvre. A raw change here would disagree with the referenced
					// entity, so ForeignKeyReferenceAlreadyHasValueException is thrown instead.
					if (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// Changing is raised before the field is written, so a change tracker can
					// record the old value first.
					this.SendPropertyChanging();
					this._IdOeuvre = value;
					this.SendPropertyChanged("IdOeuvre");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdDewey", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdDewey
		{
			get
			{
				return this._IdDewey;
			}
			set
			{
				if ((this._IdDewey != value))
				{
					if (this._Indexation_Dewey.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdDewey = value;
					this.SendPropertyChanged("IdDewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdNotationGeographique", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdNotationGeographique
		{
			get
			{
				return this._IdNotationGeographique;
			}
			set
			{
				if ((this._IdNotationGeographique != value))
				{
					if (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotationGeographique = value;
					this.SendPropertyChanged("IdNotationGeographique");
				}
			}
		}
		
		/// <summary>
		/// Strings compare by value here, so assigning an equal string raises no events. The column
		/// is one character and NOT NULL, but the setter checks neither.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OeuvreOuCritique", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string OeuvreOuCritique
		{
			get
			{
				return this._OeuvreOuCritique;
			}
			set
			{
				if ((this._OeuvreOuCritique != value))
				{
					this.SendPropertyChanging();
					this._OeuvreOuCritique = value;
					this.SendPropertyChanged("OeuvreOuCritique");
				}
			}
		}
		
		/// <summary>
		/// The byte type matches TinyInt, so the rank can only range from 0 to 255.
		/// </summary>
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodePaysLitterature", DbType="VarChar(2) NOT NULL", CanBeNull=false)]
		public string CodePaysLitterature
		{
			get
			{
				return this._CodePaysLitterature;
			}
			set
			{
				if ((this._CodePaysLitterature != value))
				{
					this.SendPropertyChanging();
					this._CodePaysLitterature = value;
					this.SendPropertyChanged("CodePaysLitterature");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Dewey", Storage="_Indexation_Dewey", ThisKey="IdDewey", OtherKey="Id", IsForeignKey=true)]
		public Indexation_Dewey Indexation_Dewey
		{
			get
			{
				return this._Indexation_Dewey.Entity;
			}
			set
			{
				Indexation_Dewey previousValue = this._Indexation_Dewey.Entity;
				// The second test makes the body run even for an equal value, null included, while
				// the reference has never been loaded. Assigning null to an empty reference
				// therefore still zeroes IdDewey and raises events.
				if (((previousValue != value) 
							|| (this._Indexation_Dewey.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old link is cut on this side before the old parent's collection is
					// touched, so during Remove this entity no longer points at that parent.
					if ((previousValue != null))
					{
						this._Indexation_Dewey.Entity = null;
						previousValue.Oeuvre_LiaisonDewey.Remove(this);
					}
					this._Indexation_Dewey.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonDewey.Add(this);
						// The key goes straight into the field, bypassing the IdDewey setter and
						// its guard. For example, assigning an Indexation_Dewey whose Id is 42
						// leaves IdDewey at 42, and only "Indexation_Dewey" is reported as
						// changed.
						this._IdDewey = value.Id;
					}
					else
					{
						// Clearing the reference resets the key to 0 rather than keeping the
						// previous parent's id.
						this._IdDewey = default(int);
					}
					this.SendPropertyChanged("Indexation_Dewey");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_NotationGeographique", Storage="_Indexation_NotationGeographique", ThisKey="IdNotationGeographique", OtherKey="Id", IsForeignKey=true)]
		public Indexation_NotationGeographique Indexation_NotationGeographique
		{
			get
			{
				return this._Indexation_NotationGeographique.Entity;
			}
			set
			{
				Indexation_NotationGeographique previousValue = this._Indexation_NotationGeographique.Entity;
				// The same detach, attach and key-copy sequence as Indexation_Dewey, applied to
				// the notation's collection and IdNotationGeographique.
				if (((previousValue != value) 
							|| (this._Indexation_NotationGeographique.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Indexation_NotationGeographique.Entity = null;
						previousValue.Oeuvre_LiaisonDewey.Remove(this);
					}
					this._Indexation_NotationGeographique.Entity = value;
					if ((value != null))
					{
						value.Oeuvre_LiaisonDewey.Add(this);
						this._IdNotationGeographique = value.Id;
					}
					else
					{
						this._IdNotationGeographique = default(int);
					}
					this.SendPropertyChanged("Indexation_NotationGeographique");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_LiaisonDewey_Oeuvre", Storage="_Oeuvre_Oeuvre", ThisKey="IdOeuvre", OtherKey="Id", IsForeignKey=true)]
		public Oeuvre_Oeuvre Oeuvre_Oeuvre
		{
			get
			{
				return this._Oeuvre_Oeuvre.Entity;
			}
			set
			{
				Oeuvre_Oeuvre previousValue = this._Oeuvre_Oeuvre.Entity;
				// The same sequence for the work, so a row attached to a work always sits in that
				// work's Oeuvre_LiaisonDewey collection.
				if (((previousValue != value) 
							|| (this._Oeuvre_Oeuvre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Oeuvre_Oeuvre.Entity = null;
						previousValue.Oeuvre_LiaisonDewey.Remove(this);
					}
					this._Oeuvre_Oeuvre.Entity = value;
					if ((value != null))
					{
						// Adding to the new work's collection and copying its Id happen together,
						// so the collection and IdOeuvre never point at different works after this
						// setter returns.
						value.Oeuvre_LiaisonDewey.Add(this);
						this._IdOeuvre = value.Id;
					}
					else
					{
						this._IdOeuvre = default(int);
					}
					this.SendPropertyChanged("Oeuvre_Oeuvre");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		// Used to send PropertyChanging events. Whenever a new value is to be set, this method is called with "" to
		// allow LINQ to SQL track the original values. Failure to do so results in exceptions when submitting changes.
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		// Used to send PropertyChanged events. This method is only called after the value has successfully changed.
		protected virtual void SendPropertyChanged(String propertyName)
		{
			// With no subscribers the call does nothing; otherwise a new event args object carries
			// the property name.
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
	}

}
