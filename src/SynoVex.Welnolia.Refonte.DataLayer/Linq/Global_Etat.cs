/*
 * Maps the Global.Etat table as a LINQ to SQL entity with a byte key Id, three length-limited
 * string columns and a byte rank, plus 33 one-to-many child collections keyed on that Id. Each
 * scalar setter compares the new value with its field, and only on a difference raises
 * PropertyChanging, writes the field, then raises PropertyChanged with the property's name. The
 * constructor builds every child EntitySet with an attach and a detach callback. The set calls
 * these as children are added or removed, and each callback raises PropertyChanging on this state
 * before setting or clearing the child's Global_Etat reference. The two protected Send methods are
 * the only route by which any of these notifications leave the class.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
    /// <summary>
    /// LINQ to SQL puts this Name into the SQL it builds as written, so it addresses table Etat in
    /// schema Global. The class name has an underscore where the table name has a dot.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="Global.Etat")]
    public class Global_Etat : EntityBase, INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// One shared instance is passed to every PropertyChanging notification, whatever property
        /// is about to change. No new object is built per change, and handlers cannot learn from it
        /// which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        
        /// <summary>
        /// Backing field for Id. The column's Storage names this field, so rows read from the
        /// database are written here directly, skipping the setter and its notifications. Loading a
        /// state therefore does not mark it as changed.
        /// </summary>
        private byte _Id;
        
        /// <summary>
        /// Holds CodeInterne. It starts as null on a new instance and stays null until a value is
        /// assigned or a row is loaded into it.
        /// </summary>
        private string _CodeInterne;
        
        /// <summary>
        /// Holds LibelleFr. On load it is written straight from the column through Storage, like
        /// every field named in a ColumnAttribute here.
        /// </summary>
        private string _LibelleFr;
        
        /// <summary>
        /// Holds AbreviationFr. Like the other two strings it is null on a fresh instance, which
        /// the NOT NULL column would refuse if submitted as it is.
        /// </summary>
        private string _AbreviationFr;
        
        /// <summary>
        /// Holds Rang. A new instance starts at 0, which is a valid TinyInt, so an insert that
        /// never sets Rang sends 0 rather than failing.
        /// </summary>
        private byte _Rang;

        /// <summary>
        /// Children of the FK_Collectivite_Etat association. Like every EntitySet field below, it
        /// is created once in the constructor and never reassigned; the public setters only change
        /// what it contains.
        /// </summary>
        private EntitySet<Collectivite_Collectivite> _Collectivite_Collectivite;

        /// <summary>
        /// Its mapping uses FK_Historique_Etat, a name shared with five other sets in this class.
        /// </summary>
        private EntitySet<Collectivite_Historique> _Collectivite_Historique;

        private EntitySet<Congres_Congres> _Congres_Congres;

        private EntitySet<Congres_Historique> _Congres_Historique;

        private EntitySet<Enregistrement_Fiche> _Enregistrement_Fiche;

        private EntitySet<Enregistrement_Historique> _Enregistrement_Historique;

        /// <summary>
        /// Holds Enregistrement_Redaction children, matched on their IdEtatBackup column rather
        /// than IdEtat.
        /// </summary>
        private EntitySet<Enregistrement_Redaction> _Enregistrement_Redaction;

        private EntitySet<Matiere_Chronologique> _Matiere_Chronologique;

        private EntitySet<Matiere_ChronologiqueHistorique> _Matiere_ChronologiqueHistorique;

        private EntitySet<Matiere_GenreForme> _Matiere_GenreForme;

        private EntitySet<Matiere_GenreFormeHistorique> _Matiere_GenreFormeHistorique;

        private EntitySet<Matiere_Geographique> _Matiere_Geographique;

        private EntitySet<Matiere_GeographiqueHistorique> _Matiere_GeographiqueHistorique;

        private EntitySet<Matiere_NomCommun> _Matiere_NomCommun;

        private EntitySet<Matiere_NomCommunHistorique> _Matiere_NomCommunHistorique;

        /// <summary>
        /// Mapped as FK_Oeuvre_Etat, the same association name that Oeuvre_Oeuvre uses. The two are
        /// told apart by Storage and element type.
        /// </summary>
        private EntitySet<Matiere_Oeuvre> _Matiere_Oeuvre;

        private EntitySet<Matiere_OeuvreHistorique> _Matiere_OeuvreHistorique;

        /// <summary>
        /// Mapped as FK_Serie_Etat, a name also used by Serie_Serie.
        /// </summary>
        private EntitySet<Matiere_Serie> _Matiere_Serie;

        private EntitySet<Matiere_SerieHistorique> _Matiere_SerieHistorique;

        private EntitySet<Oeuvre_Historique> _Oeuvre_Historique;

        /// <summary>
        /// Shares the FK_Oeuvre_Etat name with Matiere_Oeuvre.
        /// </summary>
        private EntitySet<Oeuvre_Oeuvre> _Oeuvre_Oeuvre;

        private EntitySet<Personne_Historique> _Personne_Historique;

        private EntitySet<Personne_Personne> _Personne_Personne;

        private EntitySet<Serie_Historique> _Serie_Historique;

        /// <summary>
        /// Shares the FK_Serie_Etat name with Matiere_Serie.
        /// </summary>
        private EntitySet<Serie_Serie> _Serie_Serie;

        private EntitySet<Societe_ActeurJuridique> _Societe_ActeurJuridique;

        private EntitySet<Societe_HistoriqueActeurJuridique> _Societe_HistoriqueActeurJuridique;

        private EntitySet<Societe_HistoriqueMarque> _Societe_HistoriqueMarque;

        private EntitySet<Societe_Marque> _Societe_Marque;

        private EntitySet<TitreForme_Exposition> _TitreForme_Exposition;

        private EntitySet<TitreForme_HistoriqueExposition> _TitreForme_HistoriqueExposition;

        private EntitySet<TitreForme_HistoriqueTitreForme> _TitreForme_HistoriqueTitreForme;

        /// <summary>
        /// The last of the 33 child sets. Each one has a matching constructor line, a property and
        /// an attach_/detach_ pair below.
        /// </summary>
        private EntitySet<TitreForme_TitreForme> _TitreForme_TitreForme;

        /// <summary>
        /// LINQ to SQL calls this parameterless constructor when it materializes a row, so all 33
        /// sets exist before the column fields are filled. Only the sets are built here. Id and
        /// Rang stay 0 and the three strings stay null until they are assigned or loaded.
        /// </summary>
        public Global_Etat()
        {
            // Each EntitySet gets an attach and a detach callback. Adding a child to the set then
            // points the child's Global_Etat at this state, and removing it clears that reference.
            // Without the callbacks, the two ends of the association would drift apart in memory.
            // Every set created here must be wired to its matching attach_/detach_ pair.
            this._Collectivite_Collectivite = new EntitySet<Collectivite_Collectivite>(new Action<Collectivite_Collectivite>(this.attach_Collectivite_Collectivite), new Action<Collectivite_Collectivite>(this.detach_Collectivite_Collectivite));
            // The delegates are bound to this instance, so each set calls back into the state that
            // owns it.
            this._Collectivite_Historique = new EntitySet<Collectivite_Historique>(new Action<Collectivite_Historique>(this.attach_Collectivite_Historique), new Action<Collectivite_Historique>(this.detach_Collectivite_Historique));
            this._Congres_Congres = new EntitySet<Congres_Congres>(new Action<Congres_Congres>(this.attach_Congres_Congres), new Action<Congres_Congres>(this.detach_Congres_Congres));
            this._Congres_Historique = new EntitySet<Congres_Historique>(new Action<Congres_Historique>(this.attach_Congres_Historique), new Action<Congres_Historique>(this.detach_Congres_Historique));
            this._Enregistrement_Fiche = new EntitySet<Enregistrement_Fiche>(new Action<Enregistrement_Fiche>(this.attach_Enregistrement_Fiche), new Action<Enregistrement_Fiche>(this.detach_Enregistrement_Fiche));
            this._Enregistrement_Historique = new EntitySet<Enregistrement_Historique>(new Action<Enregistrement_Historique>(this.attach_Enregistrement_Historique), new Action<Enregistrement_Historique>(this.detach_Enregistrement_Historique));
            // Redaction children get the same wiring. Only the foreign key column named in their
            // AssociationAttribute differs.
            this._Enregistrement_Redaction = new EntitySet<Enregistrement_Redaction>(new Action<Enregistrement_Redaction>(this.attach_Enregistrement_Redaction), new Action<Enregistrement_Redaction>(this.detach_Enregistrement_Redaction));
            this._Matiere_Chronologique = new EntitySet<Matiere_Chronologique>(new Action<Matiere_Chronologique>(this.attach_Matiere_Chronologique), new Action<Matiere_Chronologique>(this.detach_Matiere_Chronologique));
            this._Matiere_ChronologiqueHistorique = new EntitySet<Matiere_ChronologiqueHistorique>(new Action<Matiere_ChronologiqueHistorique>(this.attach_Matiere_ChronologiqueHistorique), new Action<Matiere_ChronologiqueHistorique>(this.detach_Matiere_ChronologiqueHistorique));
            this._Matiere_GenreForme = new EntitySet<Matiere_GenreForme>(new Action<Matiere_GenreForme>(this.attach_Matiere_GenreForme), new Action<Matiere_GenreForme>(this.detach_Matiere_GenreForme));
            this._Matiere_GenreFormeHistorique = new EntitySet<Matiere_GenreFormeHistorique>(new Action<Matiere_GenreFormeHistorique>(this.attach_Matiere_GenreFormeHistorique), new Action<Matiere_GenreFormeHistorique>(this.detach_Matiere_GenreFormeHistorique));
            this._Matiere_Geographique = new EntitySet<Matiere_Geographique>(new Action<Matiere_Geographique>(this.attach_Matiere_Geographique), new Action<Matiere_Geographique>(this.detach_Matiere_Geographique));
            this._Matiere_GeographiqueHistorique = new EntitySet<Matiere_GeographiqueHistorique>(new Action<Matiere_GeographiqueHistorique>(this.attach_Matiere_GeographiqueHistorique), new Action<Matiere_GeographiqueHistorique>(this.detach_Matiere_GeographiqueHistorique));
            this._Matiere_NomCommun = new EntitySet<Matiere_NomCommun>(new Action<Matiere_NomCommun>(this.attach_Matiere_NomCommun), new Action<Matiere_NomCommun>(this.detach_Matiere_NomCommun));
            this._Matiere_NomCommunHistorique = new EntitySet<Matiere_NomCommunHistorique>(new Action<Matiere_NomCommunHistorique>(this.attach_Matiere_NomCommunHistorique), new Action<Matiere_NomCommunHistorique>(this.detach_Matiere_NomCommunHistorique));
            // Matiere_Oeuvre and Oeuvre_Oeuvre, wired here and a few lines below, each get their
            // own callback pair even though their mappings share the FK_Oeuvre_Etat name.
            this._Matiere_Oeuvre = new EntitySet<Matiere_Oeuvre>(new Action<Matiere_Oeuvre>(this.attach_Matiere_Oeuvre), new Action<Matiere_Oeuvre>(this.detach_Matiere_Oeuvre));
            this._Matiere_OeuvreHistorique = new EntitySet<Matiere_OeuvreHistorique>(new Action<Matiere_OeuvreHistorique>(this.attach_Matiere_OeuvreHistorique), new Action<Matiere_OeuvreHistorique>(this.detach_Matiere_OeuvreHistorique));
            this._Matiere_Serie = new EntitySet<Matiere_Serie>(new Action<Matiere_Serie>(this.attach_Matiere_Serie), new Action<Matiere_Serie>(this.detach_Matiere_Serie));
            this._Matiere_SerieHistorique = new EntitySet<Matiere_SerieHistorique>(new Action<Matiere_SerieHistorique>(this.attach_Matiere_SerieHistorique), new Action<Matiere_SerieHistorique>(this.detach_Matiere_SerieHistorique));
            this._Oeuvre_Historique = new EntitySet<Oeuvre_Historique>(new Action<Oeuvre_Historique>(this.attach_Oeuvre_Historique), new Action<Oeuvre_Historique>(this.detach_Oeuvre_Historique));
            this._Oeuvre_Oeuvre = new EntitySet<Oeuvre_Oeuvre>(new Action<Oeuvre_Oeuvre>(this.attach_Oeuvre_Oeuvre), new Action<Oeuvre_Oeuvre>(this.detach_Oeuvre_Oeuvre));
            this._Personne_Historique = new EntitySet<Personne_Historique>(new Action<Personne_Historique>(this.attach_Personne_Historique), new Action<Personne_Historique>(this.detach_Personne_Historique));
            this._Personne_Personne = new EntitySet<Personne_Personne>(new Action<Personne_Personne>(this.attach_Personne_Personne), new Action<Personne_Personne>(this.detach_Personne_Personne));
            this._Serie_Historique = new EntitySet<Serie_Historique>(new Action<Serie_Historique>(this.attach_Serie_Historique), new Action<Serie_Historique>(this.detach_Serie_Historique));
            this._Serie_Serie = new EntitySet<Serie_Serie>(new Action<Serie_Serie>(this.attach_Serie_Serie), new Action<Serie_Serie>(this.detach_Serie_Serie));
            this._Societe_ActeurJuridique = new EntitySet<Societe_ActeurJuridique>(new Action<Societe_ActeurJuridique>(this.attach_Societe_ActeurJuridique), new Action<Societe_ActeurJuridique>(this.detach_Societe_ActeurJuridique));
            this._Societe_HistoriqueActeurJuridique = new EntitySet<Societe_HistoriqueActeurJuridique>(new Action<Societe_HistoriqueActeurJuridique>(this.attach_Societe_HistoriqueActeurJuridique), new Action<Societe_HistoriqueActeurJuridique>(this.detach_Societe_HistoriqueActeurJuridique));
            this._Societe_HistoriqueMarque = new EntitySet<Societe_HistoriqueMarque>(new Action<Societe_HistoriqueMarque>(this.attach_Societe_HistoriqueMarque), new Action<Societe_HistoriqueMarque>(this.detach_Societe_HistoriqueMarque));
            this._Societe_Marque = new EntitySet<Societe_Marque>(new Action<Societe_Marque>(this.attach_Societe_Marque), new Action<Societe_Marque>(this.detach_Societe_Marque));
            this._TitreForme_Exposition = new EntitySet<TitreForme_Exposition>(new Action<TitreForme_Exposition>(this.attach_TitreForme_Exposition), new Action<TitreForme_Exposition>(this.detach_TitreForme_Exposition));
            this._TitreForme_HistoriqueExposition = new EntitySet<TitreForme_HistoriqueExposition>(new Action<TitreForme_HistoriqueExposition>(this.attach_TitreForme_HistoriqueExposition), new Action<TitreForme_HistoriqueExposition>(this.detach_TitreForme_HistoriqueExposition));
            this._TitreForme_HistoriqueTitreForme = new EntitySet<TitreForme_HistoriqueTitreForme>(new Action<TitreForme_HistoriqueTitreForme>(this.attach_TitreForme_HistoriqueTitreForme), new Action<TitreForme_HistoriqueTitreForme>(this.detach_TitreForme_HistoriqueTitreForme));
            // The Action delegates are typed, so a callback for the wrong element type will not
            // compile. The compiler cannot catch the detach method passed as the first argument
            // and the attach method as the second, since both have the same signature.
            this._TitreForme_TitreForme = new EntitySet<TitreForme_TitreForme>(new Action<TitreForme_TitreForme>(this.attach_TitreForme_TitreForme), new Action<TitreForme_TitreForme>(this.detach_TitreForme_TitreForme));
        }
        
        /// <summary>
        /// The key is a TinyInt mapped to byte, so ids range from 0 to 255. The column is not
        /// marked as database-generated. Whatever value is in Id at insert time is the key sent to
        /// the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="TinyInt NOT NULL", IsPrimaryKey=true)]
        public byte Id
        {
            // DebuggerHidden keeps the debugger from stopping in this accessor, so stepping into a
            // read of Id passes straight over it.
            [DebuggerHidden]
            get
            {
                // Returns the in-memory value. After a local change this differs from the database
                // until SubmitChanges runs.
                return this._Id;
            }
            [DebuggerHidden]
            set
            {
                // The guard skips both events and the write when the value is unchanged. Setting
                // the same Id twice therefore does not mark the entity as modified.
                if ((this._Id != value))
                {
                    // PropertyChanging is raised before the field is written. That lets a change
                    // tracker listening to it capture the old value first. Raising it after the
                    // assignment would record the new value as the original.
                    this.SendPropertyChanging();
                    // Changing the primary key of an entity that is already attached to a
                    // DataContext is not allowed by LINQ to SQL. Set Id before the entity is
                    // attached or inserted.
                    this._Id = value;
                    // Example: changing Id from 3 to 4 raises PropertyChanging once, with the
                    // shared empty-name args, then PropertyChanged once with "Id". Setting 4 again
                    // raises neither.
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// The column accepts at most 32 characters and no null. The setter checks neither. A
        /// longer or null value is only rejected when the change is submitted to the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CodeInterne", DbType="NVarChar(32) NOT NULL", CanBeNull=false)]
        public string CodeInterne
        {
            [DebuggerHidden]
            get
            {
                // Can return null on a new instance even though the mapping sets CanBeNull=false.
                // Callers should not count on a value before one is loaded or assigned.
                return this._CodeInterne;
            }
            [DebuggerHidden]
            set
            {
                // String comparison here uses value equality, so assigning an equal string built
                // elsewhere raises no events.
                if ((this._CodeInterne != value))
                {
                    // The comparison above is ordinal and case-sensitive. Changing "ab" to "AB"
                    // therefore counts as a change, raises both events and marks the entity
                    // modified.
                    this.SendPropertyChanging();
                    // The field takes the reference passed in. No trimming or length check happens
                    // on the way.
                    this._CodeInterne = value;
                    this.SendPropertyChanged("CodeInterne");
                }
            }
        }
        
        /// <summary>
        /// The label column holds at most 20 characters and may not be null. As with CodeInterne,
        /// only the database enforces this, at submit time.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LibelleFr", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
        public string LibelleFr
        {
            [DebuggerHidden]
            get
            {
                // Returns whatever was last assigned or loaded, with no truncation to the
                // 20-character column size.
                return this._LibelleFr;
            }
            [DebuggerHidden]
            set
            {
                // Trailing spaces count: "abc" and "abc " differ. The second value passes the
                // guard and the four-character string is written.
                if ((this._LibelleFr != value))
                {
                    this.SendPropertyChanging();
                    this._LibelleFr = value;
                    // Each scalar setter passes its own property name here as a literal. The
                    // shared SendPropertyChanged builds the args from it.
                    this.SendPropertyChanged("LibelleFr");
                }
            }
        }
        
        /// <summary>
        /// The abbreviation column holds at most 2 characters and may not be null. A
        /// three-character value passes the setter and fails only on submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AbreviationFr", DbType="NVarChar(2) NOT NULL", CanBeNull=false)]
        public string AbreviationFr
        {
            [DebuggerHidden]
            get
            {
                // Returns the stored abbreviation unchanged. A value longer than 2 characters is
                // held here until a submit fails.
                return this._AbreviationFr;
            }
            [DebuggerHidden]
            set
            {
                // Example: changing "AB" to "ABC" passes this guard and is written, though 3
                // characters exceed the column's 2. An empty string also passes when the field
                // held something else, and it fits the column.
                if ((this._AbreviationFr != value))
                {
                    this.SendPropertyChanging();
                    this._AbreviationFr = value;
                    this.SendPropertyChanged("AbreviationFr");
                }
            }
        }
        
        /// <summary>
        /// Rang is a TinyInt mapped to byte, so 0 to 255. Arithmetic on it in C# promotes to int,
        /// and narrowing back wraps silently unless checked; for example 255 + 1 becomes 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Rang", DbType="TinyInt NOT NULL")]
        public byte Rang
        {
            [DebuggerHidden]
            get
            {
                // The value is a byte, so what is read always lies between 0 and 255.
                return this._Rang;
            }
            [DebuggerHidden]
            set
            {
                // Same guard as the other scalar properties: no notification and no modification
                // flag when the rank is set to its current value.
                if ((this._Rang != value))
                {
                    this.SendPropertyChanging();
                    // Nothing here keeps Rang unique or ordered across states. Two Global_Etat
                    // instances may hold the same rank.
                    this._Rang = value;
                    this.SendPropertyChanged("Rang");
                }
            }
        }
        
        /// <summary>
        /// NO ACTION means the database itself refuses to delete a state while any
        /// Collectivite_Collectivite row still points at it. The same rule holds for every
        /// association below. SubmitChanges then fails, rather than cascading or nulling the
        /// children.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Collectivite_Etat", Storage="_Collectivite_Collectivite", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Collectivite_Collectivite> Collectivite_Collectivite
        {
            // Returns the live set. When the entity is attached to a DataContext that allows
            // deferred loading, the first enumeration queries the children whose IdEtat equals
            // this Id.
            [DebuggerHidden]
            get
            {
                // The same object comes back on every call. A caller may keep it and later see
                // additions made through any path.
                return this._Collectivite_Collectivite;
            }
            [DebuggerHidden]
            set
            {
                // Assign replaces the whole contents of the set with the given sequence. For each
                // entity removed, detach_Collectivite_Collectivite runs. For each entity added,
                // attach_Collectivite_Collectivite runs, so back-references follow the new
                // contents. The set field itself is never replaced.
                this._Collectivite_Collectivite.Assign(value);
            }
        }
        
        /// <summary>
        /// Several associations in this class share the name FK_Historique_Etat (Collectivite,
        /// Congres, Enregistrement, Oeuvre, Personne, Serie). Each one is told apart only by its
        /// Storage field and element type. Renaming one in the mapping must keep Storage pointing
        /// at the right field.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Collectivite_Historique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Collectivite_Historique> Collectivite_Historique
        {
            [DebuggerHidden]
            get
            {
                // For an entity not attached to any DataContext, this set holds only the children
                // added in memory, and nothing is fetched.
                return this._Collectivite_Historique;
            }
            [DebuggerHidden]
            set
            {
                // Example: assigning three new rows to a set that holds two others runs
                // detach_Collectivite_Historique twice and attach_Collectivite_Historique three
                // times. That raises PropertyChanging five times on this state.
                this._Collectivite_Historique.Assign(value);
            }
        }
        
        /// <summary>
        /// Children are matched on their IdEtat column against this Id, as in every association
        /// here except Enregistrement_Redaction.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Congres_Etat", Storage="_Congres_Congres", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Congres_Congres> Congres_Congres
        {
            [DebuggerHidden]
            get
            {
                return this._Congres_Congres;
            }
            [DebuggerHidden]
            set
            {
                // Assign here drives attach_Congres_Congres and detach_Congres_Congres. The setter
                // itself raises no event of its own.
                this._Congres_Congres.Assign(value);
            }
        }
        
        /// <summary>
        /// The second of the six associations named FK_Historique_Etat.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Congres_Historique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Congres_Historique> Congres_Historique
        {
            [DebuggerHidden]
            get
            {
                return this._Congres_Historique;
            }
            [DebuggerHidden]
            set
            {
                this._Congres_Historique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Fiche_Etat", Storage="_Enregistrement_Fiche", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Enregistrement_Fiche> Enregistrement_Fiche
        {
            [DebuggerHidden]
            get
            {
                // Returns the set created in the constructor. It is never null, so callers need no
                // null check before Add or enumeration.
                return this._Enregistrement_Fiche;
            }
            [DebuggerHidden]
            set
            {
                // Replacing the contents of this set does not touch the database at once. The
                // removed and added children are affected only when SubmitChanges runs.
                this._Enregistrement_Fiche.Assign(value);
            }
        }
        
        /// <summary>
        /// The third association named FK_Historique_Etat.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Enregistrement_Historique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Enregistrement_Historique> Enregistrement_Historique
        {
            [DebuggerHidden]
            get
            {
                return this._Enregistrement_Historique;
            }
            [DebuggerHidden]
            set
            {
                this._Enregistrement_Historique.Assign(value);
            }
        }
        
        /// <summary>
        /// This is the only association whose foreign key is IdEtatBackup rather than IdEtat.
        /// Enregistrement_Redaction rows are linked to this state through that column, so queries
        /// or joins on IdEtat would not find them.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Redaction_Etat", Storage="_Enregistrement_Redaction", ThisKey="Id", OtherKey="IdEtatBackup", DeleteRule="NO ACTION")]
        public EntitySet<Enregistrement_Redaction> Enregistrement_Redaction
        {
            [DebuggerHidden]
            get
            {
                // Deferred loading for this set filters on IdEtatBackup equal to this Id.
                return this._Enregistrement_Redaction;
            }
            [DebuggerHidden]
            set
            {
                // Assign fires detach_Enregistrement_Redaction and attach_Enregistrement_Redaction
                // for the outgoing and incoming rows. Those rows are keyed on IdEtatBackup, not
                // IdEtat.
                this._Enregistrement_Redaction.Assign(value);
            }
        }
        
        /// <summary>
        /// From here to Matiere_SerieHistorique the Matiere sets come in six pairs, a plain set and
        /// a Historique set for each kind, each with its own association name except where
        /// FK_Oeuvre_Etat and FK_Serie_Etat are reused.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Chronologique_Etat", Storage="_Matiere_Chronologique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_Chronologique> Matiere_Chronologique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_Chronologique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_Chronologique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ChronologiqueHistorique_Etat", Storage="_Matiere_ChronologiqueHistorique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_ChronologiqueHistorique> Matiere_ChronologiqueHistorique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_ChronologiqueHistorique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_ChronologiqueHistorique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreForme_Etat", Storage="_Matiere_GenreForme", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_GenreForme> Matiere_GenreForme
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_GenreForme;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_GenreForme.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GenreFormeHistorique_Etat", Storage="_Matiere_GenreFormeHistorique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_GenreFormeHistorique> Matiere_GenreFormeHistorique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_GenreFormeHistorique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_GenreFormeHistorique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Geographique_Etat", Storage="_Matiere_Geographique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_Geographique> Matiere_Geographique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_Geographique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_Geographique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_GeographiqueHistorique_Etat", Storage="_Matiere_GeographiqueHistorique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_GeographiqueHistorique> Matiere_GeographiqueHistorique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_GeographiqueHistorique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_GeographiqueHistorique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommun_Etat", Storage="_Matiere_NomCommun", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_NomCommun> Matiere_NomCommun
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_NomCommun;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_NomCommun.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_NomCommunHistorique_Etat", Storage="_Matiere_NomCommunHistorique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_NomCommunHistorique> Matiere_NomCommunHistorique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_NomCommunHistorique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_NomCommunHistorique.Assign(value);
            }
        }
        
        /// <summary>
        /// FK_Oeuvre_Etat is also used below by Oeuvre_Oeuvre. Editing one attribute found by a
        /// search on this name could change both.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Etat", Storage="_Matiere_Oeuvre", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_Oeuvre> Matiere_Oeuvre
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_Oeuvre;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_Oeuvre.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_OeuvreHistorique_Etat", Storage="_Matiere_OeuvreHistorique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_OeuvreHistorique> Matiere_OeuvreHistorique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_OeuvreHistorique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_OeuvreHistorique.Assign(value);
            }
        }
        
        /// <summary>
        /// FK_Serie_Etat is reused by Serie_Serie below. The two entries differ only in Storage and
        /// element type.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Etat", Storage="_Matiere_Serie", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_Serie> Matiere_Serie
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_Serie;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_Serie.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_SerieHistorique_Etat", Storage="_Matiere_SerieHistorique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Matiere_SerieHistorique> Matiere_SerieHistorique
        {
            [DebuggerHidden]
            get
            {
                return this._Matiere_SerieHistorique;
            }
            [DebuggerHidden]
            set
            {
                this._Matiere_SerieHistorique.Assign(value);
            }
        }
        
        /// <summary>
        /// The fourth FK_Historique_Etat association.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Oeuvre_Historique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Oeuvre_Historique> Oeuvre_Historique
        {
            [DebuggerHidden]
            get
            {
                return this._Oeuvre_Historique;
            }
            [DebuggerHidden]
            set
            {
                this._Oeuvre_Historique.Assign(value);
            }
        }
        
        /// <summary>
        /// The second use of FK_Oeuvre_Etat, after Matiere_Oeuvre.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Oeuvre_Etat", Storage="_Oeuvre_Oeuvre", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Oeuvre_Oeuvre> Oeuvre_Oeuvre
        {
            [DebuggerHidden]
            get
            {
                return this._Oeuvre_Oeuvre;
            }
            [DebuggerHidden]
            set
            {
                this._Oeuvre_Oeuvre.Assign(value);
            }
        }
        
        /// <summary>
        /// The fifth FK_Historique_Etat association.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Personne_Historique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Personne_Historique> Personne_Historique
        {
            [DebuggerHidden]
            get
            {
                return this._Personne_Historique;
            }
            [DebuggerHidden]
            set
            {
                this._Personne_Historique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Personne_Etat", Storage="_Personne_Personne", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Personne_Personne> Personne_Personne
        {
            [DebuggerHidden]
            get
            {
                return this._Personne_Personne;
            }
            [DebuggerHidden]
            set
            {
                this._Personne_Personne.Assign(value);
            }
        }
        
        /// <summary>
        /// The sixth and last FK_Historique_Etat association.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Historique_Etat", Storage="_Serie_Historique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Serie_Historique> Serie_Historique
        {
            [DebuggerHidden]
            get
            {
                return this._Serie_Historique;
            }
            [DebuggerHidden]
            set
            {
                this._Serie_Historique.Assign(value);
            }
        }
        
        /// <summary>
        /// The second use of FK_Serie_Etat, after Matiere_Serie.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Serie_Etat", Storage="_Serie_Serie", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Serie_Serie> Serie_Serie
        {
            [DebuggerHidden]
            get
            {
                return this._Serie_Serie;
            }
            [DebuggerHidden]
            set
            {
                this._Serie_Serie.Assign(value);
            }
        }
        
        /// <summary>
        /// Four Societe sets follow, two for ActeurJuridique and two for Marque. Each pair is split
        /// into a plain set and a Historique set.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_ActeurJuridique_Etat", Storage="_Societe_ActeurJuridique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Societe_ActeurJuridique> Societe_ActeurJuridique
        {
            [DebuggerHidden]
            get
            {
                return this._Societe_ActeurJuridique;
            }
            [DebuggerHidden]
            set
            {
                this._Societe_ActeurJuridique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueActeurJuridique_Etat", Storage="_Societe_HistoriqueActeurJuridique", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Societe_HistoriqueActeurJuridique> Societe_HistoriqueActeurJuridique
        {
            [DebuggerHidden]
            get
            {
                return this._Societe_HistoriqueActeurJuridique;
            }
            [DebuggerHidden]
            set
            {
                this._Societe_HistoriqueActeurJuridique.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueMarque_Etat", Storage="_Societe_HistoriqueMarque", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Societe_HistoriqueMarque> Societe_HistoriqueMarque
        {
            [DebuggerHidden]
            get
            {
                return this._Societe_HistoriqueMarque;
            }
            [DebuggerHidden]
            set
            {
                // Assign on this set calls detach_Societe_HistoriqueMarque and
                // attach_Societe_HistoriqueMarque. Assigning an empty sequence leaves the set
                // empty after one detach for each former child.
                this._Societe_HistoriqueMarque.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Marque_Etat", Storage="_Societe_Marque", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<Societe_Marque> Societe_Marque
        {
            [DebuggerHidden]
            get
            {
                return this._Societe_Marque;
            }
            [DebuggerHidden]
            set
            {
                this._Societe_Marque.Assign(value);
            }
        }
        
        /// <summary>
        /// The four TitreForme sets close the list: Exposition, HistoriqueExposition,
        /// HistoriqueTitreForme and TitreForme, all joined on IdEtat.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_Exposition_Etat", Storage="_TitreForme_Exposition", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<TitreForme_Exposition> TitreForme_Exposition
        {
            [DebuggerHidden]
            get
            {
                return this._TitreForme_Exposition;
            }
            [DebuggerHidden]
            set
            {
                // Example: assigning a list that holds one TitreForme_Exposition to an empty set
                // raises PropertyChanging once on this state, from attach_TitreForme_Exposition.
                this._TitreForme_Exposition.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueExposition_Etat", Storage="_TitreForme_HistoriqueExposition", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<TitreForme_HistoriqueExposition> TitreForme_HistoriqueExposition
        {
            [DebuggerHidden]
            get
            {
                return this._TitreForme_HistoriqueExposition;
            }
            [DebuggerHidden]
            set
            {
                this._TitreForme_HistoriqueExposition.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_HistoriqueTitreForme_Etat", Storage="_TitreForme_HistoriqueTitreForme", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<TitreForme_HistoriqueTitreForme> TitreForme_HistoriqueTitreForme
        {
            [DebuggerHidden]
            get
            {
                return this._TitreForme_HistoriqueTitreForme;
            }
            [DebuggerHidden]
            set
            {
                this._TitreForme_HistoriqueTitreForme.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FK_TitreForme_Etat", Storage="_TitreForme_TitreForme", ThisKey="Id", OtherKey="IdEtat", DeleteRule="NO ACTION")]
        public EntitySet<TitreForme_TitreForme> TitreForme_TitreForme
        {
            [DebuggerHidden]
            get
            {
                return this._TitreForme_TitreForme;
            }
            [DebuggerHidden]
            set
            {
                // The last association setter. Like all 33, it only calls Assign, and any
                // notifications come from the attach_/detach_ callbacks that Assign triggers.
                this._TitreForme_TitreForme.Assign(value);
            }
        }
        
        /// <summary>
        /// A change tracker subscribes to PropertyChanging to learn that this entity is about to be
        /// modified. If nothing is subscribed, SendPropertyChanging does nothing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Data binding and other listeners receive the property name here. For scalar columns it
        /// is the literal string passed by each setter, so renaming a property means updating that
        /// string too.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is virtual so a derived class can add work around the notification. Every scalar
        /// setter and every attach/detach callback goes through it. An override that skips the base
        /// call silences change tracking for all of them.
        /// </summary>
        [DebuggerNonUserCode]
        protected virtual void SendPropertyChanging()
        {
            // With no subscriber, the event field is null and nothing is raised.
            if ((this.PropertyChanging != null))
                this.PropertyChanging(this, emptyChangingEventArgs);
        }
        
        /// <summary>
        /// A new args object is built for each call because it carries the property name. The
        /// changing notification, by contrast, reuses one shared instance.
        /// </summary>
        [DebuggerNonUserCode]
        protected virtual void SendPropertyChanged(string propertyName)
        {
            // Raised only after the field has been written, so handlers reading the property see
            // the new value.
            if ((this.PropertyChanged != null))
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        
        /// <summary>
        /// The entity set calls this when a Collectivite_Collectivite is added to it.
        /// </summary>
        private void attach_Collectivite_Collectivite(Collectivite_Collectivite entity)
        {
            // Adding a child counts as a change to this state, so PropertyChanging is raised on
            // the parent first. Only then is the child's reference set.
            this.SendPropertyChanging();
            // This sets the child's side of the association, so the child now points at this
            // state. It keeps the in-memory graph consistent with the set.
            entity.Global_Etat = this;
        }
        
        /// <summary>
        /// The entity set calls this when a Collectivite_Collectivite is removed from it, including
        /// removals made through Assign.
        /// </summary>
        private void detach_Collectivite_Collectivite(Collectivite_Collectivite entity)
        {
            // Raised before the child is changed, as in the attach callbacks. A tracker therefore
            // sees this parent as about to change while the child still points here.
            this.SendPropertyChanging();
            // Clearing the child's reference leaves it with no state. Since IdEtat is used as a
            // foreign key, submitting such a child without giving it another state may fail in the
            // database.
            entity.Global_Etat = null;
        }

        /// <summary>
        /// Called by the Collectivite_Historique set for each child added, including children added
        /// through Assign.
        /// </summary>
        private void attach_Collectivite_Historique(Collectivite_Historique entity)
        {
            // The notification is raised on this state only. Anything the child raises comes from
            // its own Global_Etat setter.
            this.SendPropertyChanging();
            // The assignment goes through the child's property rather than a field, so whatever
            // that property does on assignment runs as part of the add.
            entity.Global_Etat = this;
        }

        private void detach_Collectivite_Historique(Collectivite_Historique entity)
        {
            this.SendPropertyChanging();
            // Runs once per removed child. Clearing a set of four children raises PropertyChanging
            // four times on this state and leaves all four with a null Global_Etat.
            entity.Global_Etat = null;
        }

        private void attach_Congres_Congres(Congres_Congres entity)
        {
            this.SendPropertyChanging();
            // The child's earlier Global_Etat is simply overwritten with this state. Whether the
            // previous state's set drops the child depends on the child's Global_Etat setter.
            entity.Global_Etat = this;
        }

        private void detach_Congres_Congres(Congres_Congres entity)
        {
            this.SendPropertyChanging();
            // Only the in-memory reference is cleared here. The child object stays alive and can
            // be added to another state's set.
            entity.Global_Etat = null;
        }

        private void attach_Congres_Historique(Congres_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Congres_Historique(Congres_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        /// <summary>
        /// Every attach callback in this class follows the same order: notify this parent first,
        /// then set the child's Global_Etat to this. A new association added to the class needs its
        /// own pair following the same shape.
        /// </summary>
        private void attach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        /// <summary>
        /// Every detach callback notifies this parent, then sets the child's Global_Etat to null.
        /// Nothing here deletes the child row itself.
        /// </summary>
        private void detach_Enregistrement_Fiche(Enregistrement_Fiche entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Enregistrement_Historique(Enregistrement_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Enregistrement_Historique(Enregistrement_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        /// <summary>
        /// Same pattern as the other attach callbacks. This child is linked through IdEtatBackup,
        /// so the reference set here corresponds to that column.
        /// </summary>
        private void attach_Enregistrement_Redaction(Enregistrement_Redaction entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        /// <summary>
        /// Removing a Redaction row from the set clears its Global_Etat. That reference corresponds
        /// to IdEtatBackup, not IdEtat.
        /// </summary>
        private void detach_Enregistrement_Redaction(Enregistrement_Redaction entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_Chronologique(Matiere_Chronologique entity)
        {
            this.SendPropertyChanging();
            // Example: Matiere_Chronologique.Add(x) reaches this callback, which raises
            // PropertyChanging on this state and then sets x.Global_Etat to this state.
            entity.Global_Etat = this;
        }

        private void detach_Matiere_Chronologique(Matiere_Chronologique entity)
        {
            this.SendPropertyChanging();
            // Matiere_Chronologique.Remove(x) lands here, and the callback clears x.Global_Etat
            // after notifying this state.
            entity.Global_Etat = null;
        }

        private void attach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_ChronologiqueHistorique(Matiere_ChronologiqueHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_GenreForme(Matiere_GenreForme entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_GenreForme(Matiere_GenreForme entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_GenreFormeHistorique(Matiere_GenreFormeHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_Geographique(Matiere_Geographique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_Geographique(Matiere_Geographique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_GeographiqueHistorique(Matiere_GeographiqueHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_NomCommun(Matiere_NomCommun entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_NomCommun(Matiere_NomCommun entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_NomCommunHistorique(Matiere_NomCommunHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_Oeuvre(Matiere_Oeuvre entity)
        {
            this.SendPropertyChanging();
            // Matiere_Oeuvre children attached here fall under the FK_Oeuvre_Etat mapping shared
            // with Oeuvre_Oeuvre, but this callback touches only this element type.
            entity.Global_Etat = this;
        }

        private void detach_Matiere_Oeuvre(Matiere_Oeuvre entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_OeuvreHistorique(Matiere_OeuvreHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_Serie(Matiere_Serie entity)
        {
            this.SendPropertyChanging();
            // The Matiere_Serie callback. Serie_Serie shares FK_Serie_Etat but has its own pair
            // further down.
            entity.Global_Etat = this;
        }

        private void detach_Matiere_Serie(Matiere_Serie entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Matiere_SerieHistorique(Matiere_SerieHistorique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Oeuvre_Historique(Oeuvre_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Oeuvre_Historique(Oeuvre_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
        {
            this.SendPropertyChanging();
            // Oeuvre_Oeuvre children are separate objects from Matiere_Oeuvre children. This sets
            // the Global_Etat of the one passed in and no other.
            entity.Global_Etat = this;
        }

        private void detach_Oeuvre_Oeuvre(Oeuvre_Oeuvre entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Personne_Historique(Personne_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Personne_Historique(Personne_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Personne_Personne(Personne_Personne entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Personne_Personne(Personne_Personne entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Serie_Historique(Serie_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Serie_Historique(Serie_Historique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Serie_Serie(Serie_Serie entity)
        {
            this.SendPropertyChanging();
            // The Serie_Serie counterpart of the Matiere_Serie callback, both under FK_Serie_Etat.
            entity.Global_Etat = this;
        }

        private void detach_Serie_Serie(Serie_Serie entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Societe_ActeurJuridique(Societe_ActeurJuridique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Societe_HistoriqueActeurJuridique(Societe_HistoriqueActeurJuridique entity)
        {
            this.SendPropertyChanging();
            // Like every detach here, this runs inside the set's removal. An exception from the
            // child's Global_Etat setter would surface from the Remove or Assign call that caused
            // it.
            entity.Global_Etat = null;
        }

        private void attach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_Societe_HistoriqueMarque(Societe_HistoriqueMarque entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_Societe_Marque(Societe_Marque entity)
        {
            this.SendPropertyChanging();
            // Each Societe child type has its own callback pair because each EntitySet needs an
            // Action typed to its own element.
            entity.Global_Etat = this;
        }

        private void detach_Societe_Marque(Societe_Marque entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_TitreForme_Exposition(TitreForme_Exposition entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_TitreForme_Exposition(TitreForme_Exposition entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_TitreForme_HistoriqueExposition(TitreForme_HistoriqueExposition entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = this;
        }

        private void detach_TitreForme_HistoriqueExposition(TitreForme_HistoriqueExposition entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_TitreForme_HistoriqueTitreForme(TitreForme_HistoriqueTitreForme entity)
        {
            this.SendPropertyChanging();
            // Example: assigning two TitreForme_HistoriqueTitreForme rows to an empty set calls
            // this twice, raising PropertyChanging twice on this state.
            entity.Global_Etat = this;
        }

        private void detach_TitreForme_HistoriqueTitreForme(TitreForme_HistoriqueTitreForme entity)
        {
            this.SendPropertyChanging();
            entity.Global_Etat = null;
        }

        private void attach_TitreForme_TitreForme(TitreForme_TitreForme entity)
        {
            this.SendPropertyChanging();
            // The last attach callback. Adding a TitreForme_TitreForme raises PropertyChanging on
            // this state, then points the child here.
            entity.Global_Etat = this;
        }

        private void detach_TitreForme_TitreForme(TitreForme_TitreForme entity)
        {
            this.SendPropertyChanging();
            // The last detach callback. After it runs, the removed TitreForme_TitreForme no longer
            // refers to this state in memory.
            entity.Global_Etat = null;
        }
    }
}
