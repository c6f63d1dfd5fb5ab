/*
 * Maps a link row between a series heading and a title notice in LINQ to SQL. Each of its two
 * foreign keys can be written directly only while the matching parent reference is empty.
 * Assigning a parent object instead rewires the one-to-one back-references on the old and new
 * parent and copies the parent's key into the field. PropertyChanging fires before and
 * PropertyChanged after each write.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	/// <summary>
	/// Maps a link between a series heading and a ObvoLio title record. IdSerie is the only key column.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="Matiere.SerieNoticeObvoLio")]
	public class Matiere_SerieNoticeObvoLio : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
	{		
		/// <summary>
		/// Reused for every PropertyChanging notification; its empty name does not identify the
		/// member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _IdSerie;
		
		private string _IdNotice;

		#region Navigation Properties
		private EntityRef<Matiere_Serie> _Matiere_Serie;
		
		private EntityRef<ObvoLio_Titre> _ObvoLio_Titre;
		#endregion

		#region Accessors Override
		public Matiere_SerieNoticeObvoLio()
		{
			this._Matiere_Serie = default(EntityRef<Matiere_Serie>);
			// Both references start empty, with HasLoadedOrAssignedValue false, so the key setters
			// accept new values until a parent is loaded or attached.
			this._ObvoLio_Titre = default(EntityRef<ObvoLio_Titre>);
        }
			
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IdSerie", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int IdSerie
		{
			get
			{
				return this._IdSerie;
			}
			set
			{
				if ((this._IdSerie != value))
				{
					// Once a Matiere_Serie is loaded or attached, the series key follows that
					// parent's Id, and a direct write of another value throws.
					if (this._Matiere_Serie.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdSerie = value;
					this.SendPropertyChanged("IdSerie");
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
                    // The notice id is locked while the ObvoLio_Titre reference holds a value.
                    if (this._ObvoLio_Titre.HasLoadedOrAssignedValue)
                    {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._IdNotice = value;
					this.SendPropertyChanged("IdNotice");
				}
			}
        }
        #endregion Accessors Override

		#region Parents
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieNoticeObvoLio_Serie", Storage="_Matiere_Serie", ThisKey="IdSerie", OtherKey="Id", IsForeignKey=true)]
		public Matiere_Serie Matiere_Serie
		{
			get
			{
				return this._Matiere_Serie.Entity;
			}
			set
			{
				Matiere_Serie previousValue = this._Matiere_Serie.Entity;
				// Skips a same-parent assignment unless the reference was never loaded or
				// assigned. For example, assigning a series with Id 9 detaches the previous
				// series, points the new series back at this row, and stores 9. Assigning null
				// stores 0.
				if (((previousValue != value) 
							|| (this._Matiere_Serie.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is emptied first, so if the old series re-enters this setter
						// with null, the guard sees nothing to change.
						this._Matiere_Serie.Entity = null;
						previousValue.Matiere_SerieNoticeObvoLio = null;
					}
					this._Matiere_Serie.Entity = value;
					if ((value != null))
					{
                        value.Matiere_SerieNoticeObvoLio = this;
						this._IdSerie = value.Id;
					}
					else
					{
						this._IdSerie = default(int);
					}
					this.SendPropertyChanged("Matiere_Serie");
				}
			}
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieNoticeObvoLio_Titre", Storage="_ObvoLio_Titre", ThisKey="IdNotice", OtherKey="IdNotice", IsForeignKey=true)]
        public ObvoLio_Titre ObvoLio_Titre
		{
			get
			{
				return this._ObvoLio_Titre.Entity;
			}
			set
			{
				ObvoLio_Titre previousValue = this._ObvoLio_Titre.Entity;
				// Same sequence for the title: notify, detach the old title on both sides, attach
				// the new one, and copy its IdNotice into the key field, or null when detaching.
				if (((previousValue != value) 
							|| (this._ObvoLio_Titre.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ObvoLio_Titre.Entity = null;
                        previousValue.Matiere_SerieNoticeObvoLio = null;
					}
					this._ObvoLio_Titre.Entity = value;
					if ((value != null))
                    {
                        value.Matiere_SerieNoticeObvoLio = this;
						// Direct field write, because the IdNotice setter would throw while the
						// reference is assigned.
						this._IdNotice = value.IdNotice;
					}
					else
					{
						this._IdNotice = default(string);
					}
					this.SendPropertyChanged("ObvoLio_Titre");
				}
			}
        }
        #endregion Parents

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
    }
}
