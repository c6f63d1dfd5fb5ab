/*
 * Maps rows of the Enregistrement.BlockGestion table for LINQ to SQL: each entity carries a short
 * Id, a Code and a French label, plus three one-to-many child sets that point back to it through
 * IdBlockGestion. Each scalar setter fires PropertyChanging before the field write and
 * PropertyChanged after it, and only when the value really differs, so the change tracker records
 * real edits. The child sets call attach and detach callbacks on add and remove, which keep each
 * child's back reference in step with the set. The Const enum and GetKnownIdCodePairs give fixed
 * ids and codes for the known rows.
 */
namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System;
    using System.Collections.Generic;
    
	/// <summary>
	/// Data class for [Enregistrement].[BlockGestion]
	/// </summary>
    [System.Data.Linq.Mapping.Table(Name="Enregistrement.BlockGestion")]
    public class Enregistrement_BlockGestion : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// <see cref="Enregistrement_BlockGestion.Id"/>
        /// </summary>
        public enum Const : short
        {
            /// <summary>
            /// The enum's underlying type is short, matching the SmallInt Id column, so a member
            /// casts straight to short for comparison with Id or for lookup in GetKnownIdCodePairs.
            /// </summary>
            IdSignaletique = 1,
            IdInformationsCommerciales = 2,
            IdDescriptionPhysique = 3,
            IdTitre = 4,
            IdRedaction = 5,
            IdIndexation = 6,
            IdResumeNotes = 7,
            /// <summary>
            /// Id 8 is kept so the numbering stays aligned with the table even though the block is
            /// marked obsolete.
            /// </summary>
            IdElementsContenus_obsolete = 8,
            IdGestion = 9,
            IdEvenements = 10,
            IdCommercialisation = 11,
            /// <summary>
            /// Ids 12–15 come in yes/no pairs, one row for each answer rather than a flag.
            /// </summary>
            IdLivreEnMainOui = 12,
            IdLivreEnMainNon = 13,
            IdPodOui = 14,
            IdPodNon = 15,
        }
        
        /// <summary>
        /// [BlockGestion].[Id]
        /// Primary key
        /// </summary>
        private short _Id;

        /// <summary>
        /// [BlockGestion].[Code]
        /// </summary>
        private string _Code;

        /// <summary>
        /// [BlockGestion].[LibelleFr]
        /// </summary>
        private string _LibelleFr;

        /// <summary>
        /// Referencing fields
        /// </summary>
        private EntitySet<Enregistrement_FicheDialogue> _Enregistrement_FicheDialogue;
        /// <summary>
        /// These set fields are assigned only in the constructor; the public setters copy items
        /// into them with Assign rather than swapping the instance, so the attach and detach
        /// callbacks stay wired.
        /// </summary>
        private EntitySet<Enregistrement_Gestion> _Enregistrement_Gestion;
        private EntitySet<Enregistrement_GestionLock> _Enregistrement_GestionLock;

        public Enregistrement_BlockGestion()
        {
                // Each set's callbacks keep the child's Enregistrement_BlockGestion reference in
                // step with membership in that set.
                this._Enregistrement_FicheDialogue = new EntitySet<Enregistrement_FicheDialogue>(new Action<Enregistrement_FicheDialogue>(this.attach_Enregistrement_FicheDialogue), new Action<Enregistrement_FicheDialogue>(this.detach_Enregistrement_FicheDialogue));
                this._Enregistrement_Gestion = new EntitySet<Enregistrement_Gestion>(new Action<Enregistrement_Gestion>(this.attach_Enregistrement_Gestion), new Action<Enregistrement_Gestion>(this.detach_Enregistrement_Gestion));
                this._Enregistrement_GestionLock = new EntitySet<Enregistrement_GestionLock>(new Action<Enregistrement_GestionLock>(this.attach_Enregistrement_GestionLock), new Action<Enregistrement_GestionLock>(this.detach_Enregistrement_GestionLock));
        }

        /// <summary>
        /// [BlockGestion].[Id]
        /// Primary key
        /// </summary>
        [Column(Storage="_Id", DbType="SmallInt NOT NULL", IsPrimaryKey=true)]
        public short Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // With no change, neither event fires, so setting Id to its current value does not
                // mark the entity as modified.
                if ((this._Id != value))
                {
                    // PropertyChanging must fire before the field write, so a listener taking a
                    // snapshot at that moment still sees the old value.
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// [BlockGestion].[Code]
        /// </summary>
        [Column(Storage="_Code", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                // Strings are compared by value with the string equality operator, case-sensitive,
                // so a new instance holding the same text raises no events, while changing "titre"
                // to "Titre" counts as an edit.
                if ((this._Code != value))
                {
                    this.SendPropertyChanging();
                    this._Code = value;
                    // The name passed here must match the property name exactly, or listeners
                    // filtering on "Code" will miss the change.
                    this.SendPropertyChanged("Code");
                }
            }
        }
        
        /// <summary>
        /// [BlockGestion].[LibelleFr]
        /// </summary>
        [Column(Storage="_LibelleFr", DbType="NVarChar(64) NOT NULL", CanBeNull=false)]
        public string LibelleFr
        {
            get
            {
                return this._LibelleFr;
            }
            set
            {
                // The setter does not check the 64-character length given in the mapping; length
                // is left to the database.
                if ((this._LibelleFr != value))
                {
                    this.SendPropertyChanging();
                    this._LibelleFr = value;
                    this.SendPropertyChanged("LibelleFr");
                }
            }
        }
        
        /// <summary>
        /// [Enregistrement].[FicheDialogue(Enregistrement_BlockGestion.Id -> Enregistrement_FicheDialogue.IdBlockGestion)]
        /// One-to-many
        /// </summary>
        [Association(Name = "Enregistrement.FK_FicheDialogue_BlockGestion", Storage = "_Enregistrement_FicheDialogue", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "CASCADE")]
        public EntitySet<Enregistrement_FicheDialogue> Enregistrement_FicheDialogue
        {
            // The mapping marks this association CASCADE, while the Gestion and GestionLock
            // associations are NO ACTION, so only this relation is declared to remove child rows
            // when a block is deleted.
            get
            {
                return this._Enregistrement_FicheDialogue;
            }
            set
            {
                // Assign replaces the contents of the existing set with the items of value; items
                // leaving the set pass through detach and items entering it pass through attach.
                this._Enregistrement_FicheDialogue.Assign(value);
            }
        }

        /// <summary>
        /// [Enregistrement].[Gestion(Enregistrement_BlockGestion.Id -> Enregistrement_Gestion.IdBlockGestion)]
        /// One-to-many
        /// </summary>
        [Association(Name = "FK_Gestion_BlockGestion", Storage = "_Enregistrement_Gestion", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
        public EntitySet<Enregistrement_Gestion> Enregistrement_Gestion
        {
            get
            {
                return this._Enregistrement_Gestion;
            }
            set
            {
                this._Enregistrement_Gestion.Assign(value);
            }
        }

        /// <summary>
        /// [Enregistrement].[GestionLock(Enregistrement_BlockGestion.Id -> Enregistrement_GestionLock.IdBlockGestion)]
        /// One-to-many
        /// </summary>
        [Association(Name = "FK_GestionLock_BlockGestion", Storage = "_Enregistrement_GestionLock", ThisKey = "Id", OtherKey = "IdBlockGestion", DeleteRule = "NO ACTION")]
        public EntitySet<Enregistrement_GestionLock> Enregistrement_GestionLock
        {
            get
            {
                return this._Enregistrement_GestionLock;
            }
            set
            {
                this._Enregistrement_GestionLock.Assign(value);
            }
        }

        /// <summary>
        /// Every changing notification from this class, including those from the attach and detach
        /// callbacks, carries an empty property name.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The one shared args instance with an empty name is reused, so listeners learn
                // only that the entity is about to change, not which member.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike the changing event, each changed event gets fresh args carrying the
                // property name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Returns a new dictionary on each call, so callers may modify it. Keys match Const, and
        /// the codes are camelCase except the last two, which start with an uppercase P.
        /// </summary>
        public static IDictionary<short, string> GetKnownIdCodePairs()
        {
            // The dictionary has one entry for each of the 15 enum members, obsolete id 8
            // included; for example, the key (short)Const.IdTitre, which is 4, gives "titre". An
            // id outside 1 to 15, such as 16, is absent, so its indexer lookup throws
            // KeyNotFoundException and TryGetValue returns false.
            return new Dictionary<short, string>
            {
                { (short)Const.IdSignaletique, "signaletique" },
                { (short)Const.IdInformationsCommerciales, "informationsCommerciales" },
                { (short)Const.IdDescriptionPhysique, "descriptionPhysique" },
                { (short)Const.IdTitre, "titre" },
                { (short)Const.IdRedaction, "redaction" },
                { (short)Const.IdIndexation, "indexation" },
                { (short)Const.IdResumeNotes, "resumeNotes" },
                { (short)Const.IdElementsContenus_obsolete, "elementsContenus" },
                { (short)Const.IdGestion, "gestion" },
                { (short)Const.IdEvenements, "evenements" },
                { (short)Const.IdCommercialisation, "commercialisation" },
                { (short)Const.IdLivreEnMainOui, "livreEnMainOui" },
                { (short)Const.IdLivreEnMainNon, "livreEnMainNon" },
                { (short)Const.IdPodOui, "PodOui" },
                { (short)Const.IdPodNon, "PodNon" }
            };
        }

        /// <summary>
        /// This callback runs when a child is added to the set; it raises this block's
        /// PropertyChanging first, then points the child at this block.
        /// </summary>
        private void attach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_BlockGestion = this;
        }
        
        private void detach_Enregistrement_FicheDialogue(Enregistrement_FicheDialogue entity)
        {
            this.SendPropertyChanging();
            // Removing a child from the set only clears its back reference to null; the child
            // object itself is not deleted here.
            entity.Enregistrement_BlockGestion = null;
        }
        
        private void attach_Enregistrement_Gestion(Enregistrement_Gestion entity)
        {
            this.SendPropertyChanging();
            // Same pattern as the FicheDialogue callbacks, applied to Gestion children.
            entity.Enregistrement_BlockGestion = this;
        }
        
        private void detach_Enregistrement_Gestion(Enregistrement_Gestion entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_BlockGestion = null;
        }
        
        private void attach_Enregistrement_GestionLock(Enregistrement_GestionLock entity)
        {
            this.SendPropertyChanging();
            // Same pattern again for GestionLock children; all three pairs raise PropertyChanging
            // on this block before touching the child.
            entity.Enregistrement_BlockGestion = this;
        }
        
        private void detach_Enregistrement_GestionLock(Enregistrement_GestionLock entity)
        {
            this.SendPropertyChanging();
            entity.Enregistrement_BlockGestion = null;
        }

        /// <summary>
        /// Static, so one instance serves every entity of this type; it is created once when the
        /// type initialises.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
