/*
 * Extends the LINQ to SQL DataContext so that entity changes are saved together with an XML audit
 * row. SubmitChanges(string) copies the pending inserts, updates and deletes, submits them, and
 * turns their column values, plus the earlier values of updated columns, into a
 * Historique_ChangeLog row. It then queues a per-user transaction record through
 * LogUtilisateurTransaction and submits again. The parameterless SubmitChanges overloads throw, so
 * callers must choose that audited path or SubmitChangesWithoutHistory, which logs nothing. The
 * UpdateDbSet and UpdateDbRecords helpers only queue inserts and deletes for a later submit, while
 * BulkInsertAll writes rows through SqlBulkCopy on its own connection, outside change tracking and
 * the audit log.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Data.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using SynoVex.Welnolia.Refonte.Shared.Security;
using System.Configuration;
using System.Data.SqlClient;

namespace SynoVex.Welnolia.Refonte.DataLayer.Linq
{
	[Database(Name = "Calipse")]
	public class RefonteDataContext : DataContext
	{
		/// <summary>
		/// Shared by every instance built through the two constructors that take no mapping source.
		/// Those instances read their mapping from the Table, Column and Association attributes on
		/// the entity classes and from the Database attribute on this class.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		/// <summary>
		/// Every constructor ends with OnCreated, so Now is stamped whichever overload is used.
		/// This overload and the IDbConnection one pass the shared static attribute mapping to the
		/// base.
		/// </summary>
		public RefonteDataContext(string connection) : base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Hands an existing connection object to the base context, so the context's own queries
		/// and submits use it. BulkInsertAll still opens a new SqlConnection, built from this
		/// connection's ConnectionString.
		/// </summary>
		public RefonteDataContext(IDbConnection connection) : base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// The mappingSource parameter hides the static field of the same name inside this
		/// constructor. The caller's source therefore goes to the base instead of the shared
		/// attribute mapping.
		/// </summary>
		public RefonteDataContext(string connection, MappingSource mappingSource) : base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Same as the overload above but with a connection object: the caller's mapping source
		/// replaces the shared one, and OnCreated still stamps Now.
		/// </summary>
		public RefonteDataContext(IDbConnection connection, MappingSource mappingSource) : base(connection, mappingSource)
		{
			OnCreated();
		}

		/// <summary>
		/// Running total of entity inserts, updates and deletes written by SubmitChanges(string)
		/// over this context's lifetime. SubmitChangesWithoutHistory does not add to it, and
		/// neither do the audit rows themselves. HasSubmittedOrPendingChanges uses it to remember
		/// work already written.
		/// </summary>
		public int ChangeCount { get; private set; }

        /// <summary>
        /// Set once by OnCreated and never changed afterwards. Every changelog row from this
        /// context takes it as Quand, so a context created at 10:00 and submitted at 10:45 logs
        /// 10:00. Rows queued by LogUtilisateurTransaction read the clock separately.
        /// </summary>
        public DateTime Now { get; private set; }

        /// <summary>
        /// Runs as the last step of each constructor. Because the Now setter is private, this is
        /// the only place the timestamp is assigned.
        /// </summary>
        private void OnCreated()
        {
            this.Now = DateTime.Now;
        }

        /// <summary>
        /// Hides DataContext.SubmitChanges with new rather than override. The block therefore holds
        /// only for calls made through a RefonteDataContext reference. Code that holds this object
        /// as a plain DataContext still reaches the base method and writes without a changelog row.
        /// </summary>
        [Obsolete("Use SubmitChanges(string typeTransaction) or SubmitChangesWithoutHistory() instead")]
        public new void SubmitChanges()
        {
            // Throwing instead of forwarding makes each caller pick between the audited
            // SubmitChanges(string) and SubmitChangesWithoutHistory. The Obsolete attribute also
            // raises a compile-time warning at every direct call.
            throw new NotSupportedException("SubmitChanges(typetransaction) should be called instead");
        }

        /// <summary>
        /// Same block for the overload that takes a ConflictMode. The audited path sets its
        /// conflict mode itself and always uses FailOnFirstConflict.
        /// </summary>
        [Obsolete("Use SubmitChanges(string typeTransaction) or SubmitChangesWithoutHistory() instead")]
        public new void SubmitChanges(ConflictMode failureMode)
        {
            throw new NotSupportedException("SubmitChanges(typetransaction) should be called instead");
        }

        /// <summary>
        /// Writes pending changes with the base parameterless submit, whose conflict mode is
        /// FailOnFirstConflict. It builds no changelog row, queues no user transaction record and
        /// leaves ChangeCount alone. Once it returns, HasSubmittedOrPendingChanges no longer sees
        /// those changes.
        /// </summary>
        public void SubmitChangesWithoutHistory()
        {
            base.SubmitChanges();
        }

        /// <summary>
        /// True when an audited submit has already written at least one change through this
        /// context, or when work is still queued. For example, after one audited submit of 3
        /// changes ChangeCount is 3, so this returns true even with an empty change set. The change
        /// set is built only when ChangeCount is 0.
        /// </summary>
        public bool HasSubmittedOrPendingChanges()
        {
            if (ChangeCount != 0)
                return true;
            else
                return HasPendingChanges();
        }

        /// <summary>
        /// Builds a fresh change set on each call and reports whether any insert, update or delete
        /// is queued. Rows queued by UpdateDbSet, UpdateDbRecords or LogUtilisateurTransaction
        /// count too, because they sit in the same change set.
        /// </summary>
        public bool HasPendingChanges()
        {
            // GetChangeSet computes the set from the context's current tracking state, so each
            // call costs a pass over the tracked entities.
            var old = this.GetChangeSet();
            if (old.Inserts.Count != 0)
                return true;
            if (old.Updates.Count != 0)
                return true;
            if (old.Deletes.Count != 0)
                return true;
            return false;
        }

        /// <summary>
        /// Audited submit; typeTransaction is stored unchanged in the changelog row. Data changes
        /// and audit rows go out in two base submits, both with FailOnFirstConflict, and
        /// ChangeCount grows only after the second one returns. Each queued insert, update and
        /// delete must be an EntityBase. The column types of those entities must be ones ToXml
        /// accepts, or the method throws after the first submit.
        /// </summary>
        public void SubmitChanges(string typeTransaction)
        {
            // The change set is read once here, and the three lists are copies. Rows this method
            // queues later, the changelog row and the user transaction rows, are therefore neither
            // counted nor described in the XML.
            var changes = this.GetChangeSet();
            // ToList forces the Cast at once, so an entity that is not an EntityBase throws
            // InvalidCastException here, before anything reaches the database.
            var inserts = changes.Inserts.Cast<EntityBase>().ToList();
            var updates = changes.Updates.Cast<EntityBase>().ToList();
            var deletes = changes.Deletes.Cast<EntityBase>().ToList();
            // For example, 2 inserts, 1 update and 0 deletes give 3, which is later added to
            // ChangeCount. The per-kind counts are stored separately in the changelog row.
            int changeCount = inserts.Count + updates.Count + deletes.Count;
            // With nothing queued the method returns before any submit. No changelog row or user
            // transaction record is written, and ChangeCount stays the same.
            if (changeCount == 0)
                return;

            // Deleted rows are described before anything is submitted, from the state the context
            // captured when each entity was first tracked. All non-version columns are kept, not
            // only the key, so the log holds the whole removed row.
            var deleteInfos = new List<EntityInfo>();
            foreach (var e in deletes)
            {
                // GetOriginalEntityState returns an object holding the values as originally
                // loaded. Edits made to the entity before it was marked for deletion do not appear
                // in the log.
                var orignalEntity = (EntityBase)this.GetTable(e.GetType()).GetOriginalEntityState(e);
                deleteInfos.Add(EntityToEntityInfo(orignalEntity, false));
            }
            // Reads the column values from those original copies now. They are logged under the
            // deletes element as the entity's values, with no separate original block.
            SetCurrentValues(deleteInfos);

            // Updates keep only the key columns plus the members LINQ to SQL reports as modified,
            // each modified member paired with its value from before the change.
            var updateInfos = new List<EntityInfo>();
            foreach (var e in updates)
            {
                // GetModifiedMembers must run before the submit. Once the changes are accepted,
                // the original state matches the current state and the list would come back empty.
                var modifiedMembers = this.GetTable(e.GetType()).GetModifiedMembers(e);
                updateInfos.Add(EntityToEntityInfo(e, modifiedMembers));
            }
            // First submit: writes the entity inserts, updates and deletes. If it throws, nothing
            // below runs, so no changelog row or user transaction row is queued and ChangeCount is
            // unchanged.
            base.SubmitChanges(ConflictMode.FailOnFirstConflict);
            // Current values of updated entities are read after the submit. Any member values the
            // submit refreshes from the database are therefore logged as stored.
            SetCurrentValues(updateInfos);

            // Inserted entities are described only after the submit, so keys and other columns the
            // database generates hold their assigned values. A new row whose generated key was 0
            // before the submit is logged with the key the server gave it.
            var insertInfos = new List<EntityInfo>();
            foreach (var e in inserts)
                insertInfos.Add(EntityToEntityInfo(e, false));
            // All non-version declared columns of each inserted entity are read here, including
            // the just-assigned keys.
            SetCurrentValues(insertInfos);

            // Builds a changes root with up to three children, always in the order deletes,
            // updates, inserts. A kind with no entries gets no child element at all.
            var xml = new XElement("changes");
            // The XElement constructors below enumerate their Select projections immediately. A
            // column type ToXml does not support therefore throws NotSupportedException here,
            // after the first submit has already written the data changes.
            if (deleteInfos.Count > 0)
                xml.Add(new XElement("deletes", deleteInfos.Select((info) => ToXml(info, false))));
            if (updateInfos.Count > 0)
                xml.Add(new XElement("updates", updateInfos.Select((info) => ToXml(info, true))));
            if (insertInfos.Count > 0)
                xml.Add(new XElement("inserts", insertInfos.Select((info) => ToXml(info, false))));

            // Without a current CustomPrincipal the changelog row is attributed to user 0.
            int utilisateurId = CustomPrincipal.Current != null ? CustomPrincipal.Current.Id : 0;
            // The row takes its time from Now, the context's creation time, not the submit time.
            // It records the three counts separately and stores the whole changes XML in
            // Description.
            var changeLog = new Historique_ChangeLog()
            {
                TypeTransaction = typeTransaction,
                Quand = this.Now,
                IdUtilisateur = utilisateurId,
                InsertsCount = inserts.Count,
                UpdatesCount = updates.Count,
                DeletesCount = deletes.Count,
                Description = xml,
            };
            // Queued on this same context, so it goes out with the second submit below. It is
            // added after the change set was copied, so it never appears in its own XML.
            this.Historique_ChangeLog.InsertOnSubmit(changeLog);
            // Queues the per-user transaction record with state id 8, plus any pruning of that
            // user's older records. These rows also go out with the second submit and are not part
            // of the XML or the counts.
            this.LogUtilisateurTransaction(8);
            // Second submit: writes the changelog row and the user transaction rows. ChangeCount
            // is raised only if this call returns normally.
            base.SubmitChanges(ConflictMode.FailOnFirstConflict);
            // Counts only the data changes, never the audit rows. For example, two audited submits
            // of 3 and 2 changes leave ChangeCount at 5.
            ChangeCount += changeCount;
        }

        /// <summary>
        /// Reconciles loaded rows with a wanted list of ids. A row whose id is still wanted is left
        /// alone; each missing id gets a newRecord row queued for insert; a row whose id is not
        /// wanted is queued for delete. Nothing is submitted here. Stored ids 1, 2, 3 with wanted
        /// ids 2, 4 insert 4, delete 1 and 3, and return true. Wanted ids 3, 1, 2 return false.
        /// </summary>
        public bool UpdateDbSet<TDbRecord,TId>(
            IEnumerable<TDbRecord> dbSet,
            IEnumerable<TId> idSet,
            Func<TDbRecord, TId> dbIdSelector,
            Func<TId,TDbRecord> newRecord)
            where TDbRecord:class
        {
            // Becomes true as soon as any insert or delete is queued. Rows that are kept never set
            // it, since this overload does not touch their values.
            bool hasUpdate = false;
            // GetTable returns the context's table for the record type, so TDbRecord must be an
            // entity type mapped on this context.
            var dbTable = this.GetTable<TDbRecord>();
            // ToDictionary throws ArgumentException if two loaded rows share an id, so dbSet must
            // be unique by id. The dictionary holds the rows not yet matched.
            var remainingRecordsById = dbSet.ToDictionary(record => dbIdSelector(record));
            foreach(var id in idSet)
            {
                TDbRecord dbRecord;
                // Each match removes its entry. A repeated id in idSet therefore finds its row
                // only the first time; its second occurrence falls into the insert branch and
                // queues another row with the same id.
                if (remainingRecordsById.TryGetValue(id, out dbRecord))
                    remainingRecordsById.Remove(id);
                else
                {
                    hasUpdate = true;
                    // newRecord receives the id and must return a record that is not yet attached,
                    // because InsertOnSubmit queues it as a new row.
                    dbRecord = newRecord(id);
                    dbTable.InsertOnSubmit(dbRecord);
                }
            }
            // Every entry still in the dictionary belongs to a row whose id never appeared in
            // idSet. All of them are queued for deletion in one call.
            if (remainingRecordsById.Count != 0)
            {
                hasUpdate = true;
                dbTable.DeleteAllOnSubmit(remainingRecordsById.Values);
            }
            return hasUpdate;
        }

        /// <summary>
        /// Same reconciliation, keyed by memIdSelector over in-memory records. Every in-memory
        /// record, matched or new, then goes to updateDbRecord with its 1-based position in memSet,
        /// whose result is ORed into the return value. Stored ids 5 and 6 with records for ids 6
        /// then 8: row 6 gets rank 1, a new row for 8 gets rank 2, and row 5 is deleted.
        /// </summary>
        public bool UpdateDbSet<TDbRecord, TMemRecord, TId>(
            IEnumerable<TDbRecord> dbSet,
            IEnumerable<TMemRecord> memSet,
            Func<TDbRecord, TId> dbIdSelector,
            Func<TMemRecord, TId> memIdSelector,
            Func<TId,TDbRecord> newDbRecord,
            Func<TDbRecord,TMemRecord,int,bool> updateDbRecord)
            where TDbRecord:class
            where TId:struct
        {
            bool hasUpdate = false;
            var dbTable = this.GetTable<TDbRecord>();
            // As in the id-only overload, two loaded rows with the same id make ToDictionary throw
            // ArgumentException before anything is queued.
            var remainingRecordsById = dbSet.ToDictionary(record => dbIdSelector(record));
            // Counts in memSet order, so the ranks follow the order of the in-memory sequence, not
            // the order of the loaded rows.
            int rank = 0;
            foreach (var memRecord in memSet)
            {
                var id = memIdSelector(memRecord);
                TDbRecord dbRecord;
                // A repeated in-memory id finds its row only the first time. The second record
                // with that id creates and queues another row.
                if (remainingRecordsById.TryGetValue(id, out dbRecord))
                    remainingRecordsById.Remove(id);
                else
                {
                    hasUpdate = true;
                    // The new row is built from the id alone; updateDbRecord fills in the rest on
                    // the next line.
                    dbRecord = newDbRecord(id);
                    dbTable.InsertOnSubmit(dbRecord);
                }
                // The bool |= operator always evaluates its right side. updateDbRecord therefore
                // runs for every record even once hasUpdate is true, and ++rank gives the first
                // record rank 1, not 0.
                hasUpdate |= updateDbRecord(dbRecord, memRecord, ++rank);
            }
            // Rows left in the dictionary had no matching in-memory record and are queued for
            // deletion. This alone makes the method return true even when every callback returned
            // false.
            if (remainingRecordsById.Count != 0)
            {
                hasUpdate = true;
                dbTable.DeleteAllOnSubmit(remainingRecordsById.Values);
            }
            return hasUpdate;
        }

        /// <summary>
        /// Variant for in-memory records that may not have an id yet. A null id means a new row,
        /// made by newDbRecord without an id and queued for insert. An id with a value must name
        /// one of the loaded rows. Each pair then goes to updateDbRecord, and loaded rows named by
        /// no in-memory id are queued for delete.
        /// </summary>
        public bool UpdateDbRecords<TDbRecord, TMemRecord, TId>(
            IEnumerable<TDbRecord> dbSet,
            IEnumerable<TMemRecord> memSet,
            Func<TDbRecord, TId> dbIdSelector,
            Func<TMemRecord, TId?> memIdSelector,
            Func<TDbRecord> newDbRecord,
            Func<TDbRecord, TMemRecord, bool> updateDbRecord)
            where TDbRecord : class
            where TId : struct
        {
            bool hasUpdate = false;
            var dbTable = this.GetTable<TDbRecord>();
            // Loaded rows must be unique by id here too, or ToDictionary throws ArgumentException.
            var remainingRecordsById = dbSet.ToDictionary(record => dbIdSelector(record));
            // A null memSet is treated as empty, so every loaded row is queued for delete. Loaded
            // ids 3 and 4 with a null memSet queue both deletes and return true; an empty dbSet
            // with a null memSet returns false.
            if (memSet != null)
            {
                foreach (var memRecord in memSet)
                {
                    var id = memIdSelector(memRecord);
                    TDbRecord dbRecord;
                    // The id's presence alone decides between an existing row and a new one. No
                    // lookup is tried for a null id.
                    if (id.HasValue)
                    {
                        // The indexer throws KeyNotFoundException when the id is not among the
                        // loaded rows. This includes an id already matched earlier in memSet,
                        // because each match removes its entry.
                        dbRecord = remainingRecordsById[id.Value];
                        remainingRecordsById.Remove(id.Value);
                    }
                    else
                    {
                        hasUpdate = true;
                        // Unlike the UpdateDbSet overloads, newDbRecord takes no id. The new row
                        // gets its values only through updateDbRecord and the database.
                        dbRecord = newDbRecord();
                        dbTable.InsertOnSubmit(dbRecord);
                    }
                    // Runs for new and matched rows alike, and |= guarantees the call even after
                    // hasUpdate is true. No rank is passed in this overload.
                    hasUpdate |= updateDbRecord(dbRecord, memRecord);
                }
            }
            // Every loaded row not named by an in-memory id, including all of them when memSet is
            // null, is queued for deletion here.
            if (remainingRecordsById.Count != 0)
            {
                hasUpdate = true;
                dbTable.DeleteAllOnSubmit(remainingRecordsById.Values);
            }
            return hasUpdate;
        }

        #region change tracking

        /// <summary>
        /// One logged column of one entity. It holds the property to read it through, whether it is
        /// a key column, the value before an update, and the value SetCurrentValues reads.
        /// </summary>
        class EntityValue
        {
            public EntityValue(PropertyInfo propertyInfo, bool isPrimaryKey)
            {
                this.PropertyInfo = propertyInfo;
                this.IsPrimaryKey = isPrimaryKey;
            }

            /// <summary>
            /// Both the value read and the XML element name come from this property.
            /// </summary>
            public PropertyInfo PropertyInfo { get; private set; }

            /// <summary>
            /// True only for key entries created by the attribute scan. ToXml uses it to keep key
            /// columns out of the original block.
            /// </summary>
            public bool IsPrimaryKey { get; private set; }

            /// <summary>
            /// Set only for the modified members of updated entities; it stays null for deletes,
            /// inserts and key columns. ToXml skips null originals, so a column that was null
            /// before an update gets no original entry.
            /// </summary>
            public object OriginalValue { get; set; }

            /// <summary>
            /// Filled by SetCurrentValues. A null value is left out of the XML entirely, so a
            /// column that became null shows only in the original block, if its earlier value was
            /// not null.
            /// </summary>
            public object CurrentValue { get; set; }
        }

        /// <summary>
        /// Pairs an entity object with the column values to log for it. For deletes that object is
        /// the original-state copy. Its CLR type name becomes the XML element name.
        /// </summary>
        class EntityInfo
        {
            public EntityInfo(object entity)
            {
                this.Entity = entity;
                // Starts empty; the EntityToEntityInfo overloads append entries in the order the
                // columns are found.
                this.Values = new List<EntityValue>();
            }

            public object Entity { get; private set; }

            public List<EntityValue> Values { get; private set; }
        }

        /// <summary>
        /// Collects the public instance members declared on the entity's own type that carry a
        /// ColumnAttribute. With onlyPrimaryKeyValues only key columns are kept, and version
        /// columns are always skipped. DeclaredOnly hides inherited members, so columns mapped on a
        /// base type are not logged. Values are read later, by SetCurrentValues, so each caller
        /// picks that moment.
        /// </summary>
        private static EntityInfo EntityToEntityInfo(object entity, bool onlyPrimaryKeyValues)
        {
            var info = new EntityInfo(entity);
            // DeclaredOnly limits the scan to the entity's own class, which keeps EntityBase
            // members and any other inherited members out of the log.
            foreach (var member in entity.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // The false argument makes GetCustomAttributes look only at attributes written on
                // the member itself.
                var attributes = member.GetCustomAttributes(typeof(ColumnAttribute), false);
                if (attributes.Length != 0)
                {
                    // A member with more than one ColumnAttribute is rejected with
                    // NotSupportedException rather than picking one of the mappings.
                    if (attributes.Length != 1)
                        throw new NotSupportedException();
                    var attributColonne = (ColumnAttribute)attributes[0];
                    // With onlyPrimaryKeyValues false every column passes this test; with it true
                    // only columns marked IsPrimaryKey pass.
                    if (!onlyPrimaryKeyValues || attributColonne.IsPrimaryKey)
                    {
                        // Version columns such as row-version stamps are left out of every log
                        // entry, whether key-only or full.
                        if (!attributColonne.IsVersion)
                        {
                            // Column members must be properties: a ColumnAttribute on a public
                            // field would make this cast throw InvalidCastException.
                            var propertyInfo = (System.Reflection.PropertyInfo)member;
                            info.Values.Add(new EntityValue(propertyInfo, attributColonne.IsPrimaryKey));
                        }
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Used for updates: it starts from the key columns only and appends one non-key entry per
        /// modified member, carrying its original value. A modified member that is also a key
        /// column therefore shows twice, once as key and once with an original value. A modified
        /// field rather than property makes the PropertyInfo cast throw.
        /// </summary>
        private static EntityInfo EntityToEntityInfo(object entity, ModifiedMemberInfo[] modifiedMemberInfos)
        {
            // The key columns come first, so in the XML an updated entity lists its key before its
            // changed columns.
            var entityInfo = EntityToEntityInfo(entity, true);
            foreach (var memberInfo in modifiedMemberInfos)
            {
                var ev = new EntityValue((PropertyInfo)memberInfo.Member, false);
                // The value LINQ to SQL held as original for this member; ToXml writes it under
                // the original element unless it is null.
                ev.OriginalValue = memberInfo.OriginalValue;
                entityInfo.Values.Add(ev);
            }
            return entityInfo;
        }

        /// <summary>
        /// Reads each listed property from its entity by reflection into CurrentValue.
        /// SubmitChanges calls it at different points to choose pre-submit or post-submit values.
        /// An empty list does nothing.
        /// </summary>
        private static void SetCurrentValues(List<EntityInfo> nodes)
        {
            // For delete infos the entity read here is the original-state copy, so the values are
            // those as loaded, not any later edits.
            foreach (var ei in nodes)
            {
                foreach (var ev in ei.Values)
                    ev.CurrentValue = ev.PropertyInfo.GetValue(ei.Entity, null);
            }
        }


        /// <summary>
        /// Column types written through XElement's own value formatting, which follows XmlConvert,
        /// so a bool becomes true or false and a DateTime an ISO 8601 string. The match is on the
        /// exact declared type: Guid, float, char, DateTimeOffset and their nullable forms are
        /// absent and rejected by ToXml. Strings and Binary are handled separately.
        /// </summary>
        static readonly HashSet<Type> simpleTypes = new HashSet<Type>
            {
                typeof(bool), typeof(byte), typeof(short), typeof(int), typeof(long), typeof(DateTime), typeof(decimal), typeof(double), typeof(XElement),
                typeof(bool?), typeof(byte?), typeof(short?), typeof(int?), typeof(long?), typeof(DateTime?), typeof(decimal?), typeof(double?),
            };

        /// <summary>
        /// Builds one element named after the entity's type, with one child per non-null current
        /// value in collection order. When includeOriginalValues is true it appends an original
        /// child with the non-null original values of the non-key entries. That child is added even
        /// if it ends up empty.
        /// </summary>
        private static XElement ToXml(EntityInfo entityInfo, bool includeOriginalValues)
        {
            // Deferred Select: the children are built when the XElement constructor below
            // enumerates this sequence.
            var values = entityInfo.Values.Where(v => v.CurrentValue != null)
                .Select(v => ToXml(v.PropertyInfo, v.CurrentValue));
            // Only the short type name is used, so entity types with the same name in different
            // namespaces would produce elements with the same name.
            var xml = new XElement(entityInfo.Entity.GetType().Name, values);
            if (includeOriginalValues)
            {
                // Key entries are left out because their originals are never set and the key is
                // already written above.
                var originals = entityInfo.Values.Where(v => !v.IsPrimaryKey && v.OriginalValue != null)
                    .Select(v => ToXml(v.PropertyInfo, v.OriginalValue));
                xml.Add(new XElement("original", originals));
            }
            return xml;
        }

        /// <summary>
        /// Turns one column value into an element named after its property. The form depends on the
        /// declared property type, not on the runtime type of the value, so an int? column holding
        /// 5 takes the simple-type path.
        /// </summary>
        private static XElement ToXml(PropertyInfo propertyInfo, object value)
        {
            // Both callers filter nulls out first. A null reaching this point throws instead of
            // producing an empty element.
            if (value == null)
                throw new NotSupportedException("null values are no longer output");

            var name = propertyInfo.Name;
            var ptype = propertyInfo.PropertyType;
            // Strings go through Utility.SafeXmlWriter.SafeString before becoming element text; no
            // other type passes through it.
            if (ptype == typeof(string))
                return new XElement(name, Utility.SafeXmlWriter.SafeString((string)value));

            // Looked up by the declared type, so a nullable column listed in simpleTypes writes
            // its underlying value just as the plain type would.
            if (simpleTypes.Contains(ptype))
                return new XElement(name, value);

            // Binary columns log only their length, as a bytes attribute. A 2048-byte value gives
            // an empty element with bytes set to 2048, and the content never enters the changelog.
            if (ptype.Equals(typeof(Binary)))
            {
                var binary = (Binary)value;
                return new XElement(name, new XAttribute("bytes", binary.Length));
            }

            // Any other declared type, such as Guid or a nullable char, throws here. Inside
            // SubmitChanges(string) that happens after the first base submit has run.
            throw new NotSupportedException("Type " + ptype + " is not supported for output in Historique.ChangeLog");
        }

        #endregion

        #region Import

        /// <summary>
        /// Copies a batch of T entities into T's mapped table with SqlBulkCopy over a new
        /// SqlConnection built from this context's connection string. Nothing is tracked, no
        /// changelog row is written, ChangeCount is untouched and the context's pending changes
        /// stay queued. With no column mappings, SqlBulkCopy matches columns by ordinal, so the
        /// property order must follow the table's column order.
        /// </summary>
        public void BulkInsertAll<T>(IEnumerable<T> entities)
        {
            // Materializes the sequence first, so a deferred query is evaluated once before the
            // connection opens and the row loop works on a fixed array.
            entities = entities.ToArray();
            // A separate connection opened here, not the context's own. The SqlBulkCopy below is
            // created without passing it an external transaction.
            var conn = new SqlConnection(Connection.ConnectionString);
            conn.Open();

            Type t = typeof(T);

            // Single throws InvalidOperationException when T has no TableAttribute, so T must be a
            // mapped entity type. The attribute's Name is used as written for the destination
            // table.
            var tableAttribute = (TableAttribute)t.GetCustomAttributes(
                    typeof(TableAttribute), false).Single();

            var bulkCopy = new SqlBulkCopy(conn)
            {
                DestinationTableName = tableAttribute.Name
            };

            // Keeps public properties in the order GetProperties returns them and drops only the
            // foreign-key side of associations. Ordinary properties and associations without
            // IsForeignKey remain and become columns.
            var properties = t.GetProperties().Where(EventTypeFilter).ToArray();
            // One DataTable column per kept property, filled row by row below and handed whole to
            // WriteToServer.
            var table = new DataTable();

            foreach (var property in properties)
            {
                Type propertyType = property.PropertyType;
                // DataColumn does not accept Nullable<T> as a column type, so an int? property
                // becomes an int column. Its null values are stored as DBNull by GetPropertyValue.
                if (propertyType.IsGenericType &&
                    propertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    propertyType = Nullable.GetUnderlyingType(propertyType);
                }

                // Column names are the property names, not any Name given in a ColumnAttribute.
                // With ordinal matching, these names only label the DataTable.
                table.Columns.Add(new DataColumn(property.Name, propertyType));
            }

            foreach (var entity in entities)
            {
                // Values follow the same property order as the columns, so column i of every row
                // holds property i. Nulls are turned into DBNull.Value first.
                table.Rows.Add(
                    properties.Select(
                        property => GetPropertyValue(
                                    property.GetValue(entity, null))).ToArray());
            }

            // Sends all rows in one WriteToServer call with SqlBulkCopy's default options. By
            // default the server does not fire insert triggers or check constraints for these
            // rows.
            bulkCopy.WriteToServer(table);
            // Closes the connection opened above once the copy has finished.
            conn.Close();
        }

        /// <summary>
        /// Keeps a property unless it carries an AssociationAttribute with IsForeignKey true. A
        /// property without the attribute passes, and so does one on the non-foreign-key side of an
        /// association.
        /// </summary>
        private bool EventTypeFilter(System.Reflection.PropertyInfo p)
        {
            // The as cast yields null both when the attribute is absent and when
            // GetCustomAttribute returns nothing, and both cases take the first return.
            var associationAttribute = Attribute.GetCustomAttribute(p, typeof(AssociationAttribute)) as AssociationAttribute;

            if (associationAttribute == null)
                return true;

            if (associationAttribute.IsForeignKey == false)
                return true;

            return false;
        }

        /// <summary>
        /// Maps null to DBNull.Value, the form a DataRow uses to store a missing value; every other
        /// value is returned unchanged.
        /// </summary>
        private object GetPropertyValue(object o)
        {
            if (o == null)
                return DBNull.Value;
            return o;
        }

        #endregion

        #region Log utilisateur transaction

        /// <summary>
        /// Queues a row in Systeme_UtilisateurTransaction for the current user with the given state
        /// id, a server id and the clock time. It also trims that user's older rows so at most
        /// nbMaxTransactionLog remain after the next submit. Nothing is written here; the caller's
        /// next submit sends the rows. A user id or server id of 0 means nothing is queued.
        /// </summary>
        public void LogUtilisateurTransaction(byte pIdTransactionEtat)
        {
            // With a limit of 5, four existing rows are kept and the new row makes five.
            const byte nbMaxTransactionLog = 5;
            // A missing app setting becomes an empty string, which ResolveServeurId maps to 0.
            string raw =
                ConfigurationManager.AppSettings["ServiceStatutLogPath"] ?? "";
            // The machine name is tried first. The configured value is consulted only when the
            // machine name matches no marker.
            byte serveurId = ResolveServeurId(Environment.MachineName);
            // If neither source yields a marker, serveurId stays 0 and the condition below skips
            // all queuing.
            if (serveurId == 0)
                serveurId = ResolveServeurId(raw);

            // Only a positive id is logged; 0 or a negative value skips the whole block.
            int _IdUTilisateur = CustomPrincipal.GetCurrentIdIf();
            if (_IdUTilisateur > 0 && serveurId > 0)
            {
                // Deferred query for the ids of the user's newest rows, at most
                // nbMaxTransactionLog - 1 of them, where newest means highest Id. It runs against
                // the database each time it is enumerated: once in Count and again inside the
                // delete query.
                var SutToKeep =
                    Systeme_UtilisateurTransaction.Where(sut => sut.IdUtilisateur == _IdUTilisateur)
                        .OrderByDescending(sut => sut.Id)
                        .Take(nbMaxTransactionLog - 1)
                        .Select(sut => sut.Id);

                // Pruning starts once the user already has four or more rows. With rows 1 to 7,
                // rows 7, 6, 5 and 4 are kept and 1, 2 and 3 are queued for deletion, so five
                // remain after the insert. With three rows nothing is deleted and four remain.
                // DeleteAllOnSubmit loads the matching rows to queue them.
                if (SutToKeep.Count() >= nbMaxTransactionLog - 1)
                    Systeme_UtilisateurTransaction.DeleteAllOnSubmit(Systeme_UtilisateurTransaction.Where((sut) => sut.IdUtilisateur == _IdUTilisateur && !SutToKeep.Contains(sut.Id)));

                // DateMaj takes DateTime.Now at queue time, not the context's Now. It can
                // therefore differ from the Quand of the changelog row submitted alongside it.
                Systeme_UtilisateurTransaction csut = new Systeme_UtilisateurTransaction
                {
                    IdUtilisateur = _IdUTilisateur,
                    IdServeur = serveurId,
                    IdTransactionEtat = pIdTransactionEtat,
                    DateMaj = DateTime.Now
                };
                // Queued only; a context that never submits again leaves this row and the queued
                // deletions unwritten.
                Systeme_UtilisateurTransaction.InsertOnSubmit(csut);
            }
        }

        /// <summary>
        /// Maps a machine name or configured value to a server id by looking for fixed markers
        /// after normalizing: invariant upper-casing, then removing hyphens, underscores and
        /// spaces. A value written as x-2is_01 becomes X2IS01 and yields 1. Markers are tested in
        /// order and the first hit wins. No hit, or a null, empty or blank input, gives 0.
        /// </summary>
        private static byte ResolveServeurId(string rawValue)
        {
            // Null, empty and whitespace-only inputs all return 0 before any string work, so the
            // Replace calls never see null.
            if (string.IsNullOrWhiteSpace(rawValue))
                return 0;

            // Normalizing first lets a marker match however it is cased or broken up by hyphens,
            // underscores or spaces in the raw value.
            var normalized = rawValue.ToUpperInvariant().Replace("-", string.Empty).Replace("_", string.Empty).Replace(" ", string.Empty);

            // Containment, not equality, so the marker may sit anywhere inside a longer name or
            // path.
            if (normalized.Contains("2IS01"))
                return 1;

            if (normalized.Contains("2IS02"))
                return 2;

            // Checked last, so it yields 3 only when neither of the two markers tested above is
            // present.
            if (normalized.Contains("2ISPP01"))
                return 3;

            return 0;
        }
        #endregion

        #region Tables

        /// <summary>
        /// Each property returns the context's Table&lt;T&gt; for one mapped entity type. LINQ
        /// queries over it are translated to SQL and run against the database when enumerated, so
        /// rows queued with InsertOnSubmit are not returned until submitted. Entities read through
        /// these tables are tracked by this context, which lets SubmitChanges(string) find their
        /// changes.
        /// </summary>
        public Table<___20240802_notice_numerique_0_2_> ___20240802_notice_numerique_0_2_ { get { return this.GetTable<___20240802_notice_numerique_0_2_>(); } }
        public Table<___20250513_mouvement_accessibilite_0_1_filtre_> ___20250513_mouvement_accessibilite_0_1_filtre_ { get { return this.GetTable<___20250513_mouvement_accessibilite_0_1_filtre_>(); } }
        public Table<Velralor_AttributionSegmentISBN> Velralor_AttributionSegmentISBN { get { return this.GetTable<Velralor_AttributionSegmentISBN>(); } }
        public Table<Velralor_GroupeISBN> Velralor_GroupeISBN { get { return this.GetTable<Velralor_GroupeISBN>(); } }
        public Table<Velralor_PlageISBN> Velralor_PlageISBN { get { return this.GetTable<Velralor_PlageISBN>(); } }
        public Table<Velralor_SegmentISBN> Velralor_SegmentISBN { get { return this.GetTable<Velralor_SegmentISBN>(); } }
        public Table<Velralor_SequenceISBN> Velralor_SequenceISBN { get { return this.GetTable<Velralor_SequenceISBN>(); } }
        public Table<Auteur_Auteur> Auteur_Auteur { get { return this.GetTable<Auteur_Auteur>(); } }
        public Table<Auteur_AuteurCollectivite> Auteur_AuteurCollectivite { get { return this.GetTable<Auteur_AuteurCollectivite>(); } }
        public Table<Auteur_AuteurCongres> Auteur_AuteurCongres { get { return this.GetTable<Auteur_AuteurCongres>(); } }
        public Table<Auteur_AuteurInconnu> Auteur_AuteurInconnu { get { return this.GetTable<Auteur_AuteurInconnu>(); } }
        public Table<Auteur_AuteurPersonne> Auteur_AuteurPersonne { get { return this.GetTable<Auteur_AuteurPersonne>(); } }
        public Table<Auteur_BlockGestion> Auteur_BlockGestion { get { return this.GetTable<Auteur_BlockGestion>(); } }
        public Table<Auteur_Categorie> Auteur_Categorie { get { return this.GetTable<Auteur_Categorie>(); } }
        public Table<Auteur_CodeContribution> Auteur_CodeContribution { get { return this.GetTable<Auteur_CodeContribution>(); } }
        public Table<Auteur_ControleAction> Auteur_ControleAction { get { return this.GetTable<Auteur_ControleAction>(); } }
        public Table<Auteur_DistinctionHonorifique> Auteur_DistinctionHonorifique { get { return this.GetTable<Auteur_DistinctionHonorifique>(); } }
        public Table<Auteur_DistinctionObtenue> Auteur_DistinctionObtenue { get { return this.GetTable<Auteur_DistinctionObtenue>(); } }
        public Table<Auteur_Gestion> Auteur_Gestion { get { return this.GetTable<Auteur_Gestion>(); } }
        public Table<Auteur_GestionLock> Auteur_GestionLock { get { return this.GetTable<Auteur_GestionLock>(); } }
        public Table<Auteur_Liaison> Auteur_Liaison { get { return this.GetTable<Auteur_Liaison>(); } }
        public Table<Auteur_LiaisonDewey> Auteur_LiaisonDewey { get { return this.GetTable<Auteur_LiaisonDewey>(); } }
        public Table<Auteur_LiaisonTheme> Auteur_LiaisonTheme { get { return this.GetTable<Auteur_LiaisonTheme>(); } }
        public Table<Auteur_PrixLitteraireObtenu> Auteur_PrixLitteraireObtenu { get { return this.GetTable<Auteur_PrixLitteraireObtenu>(); } }
        public Table<Auteur_RoleContribution> Auteur_RoleContribution { get { return this.GetTable<Auteur_RoleContribution>(); } }
        public Table<Auteur_TypeLiaison> Auteur_TypeLiaison { get { return this.GetTable<Auteur_TypeLiaison>(); } }
        public Table<Blob_Argumentaire> Blob_Argumentaire { get { return this.GetTable<Blob_Argumentaire>(); } }
        public Table<Blob_CategorieBlob> Blob_CategorieBlob { get { return this.GetTable<Blob_CategorieBlob>(); } }
        public Table<Blob_Image> Blob_Image { get { return this.GetTable<Blob_Image>(); } }
        public Table<Blob_LienImageArgumentaire> Blob_LienImageArgumentaire { get { return this.GetTable<Blob_LienImageArgumentaire>(); } }
        public Table<Blob_LienImageTableDesMatieres> Blob_LienImageTableDesMatieres { get { return this.GetTable<Blob_LienImageTableDesMatieres>(); } }
        public Table<Blob_LivreEnLigne> Blob_LivreEnLigne { get { return this.GetTable<Blob_LivreEnLigne>(); } }
        public Table<Blob_TableDesMatieres> Blob_TableDesMatieres { get { return this.GetTable<Blob_TableDesMatieres>(); } }
        public Table<Blob_TypeBlob> Blob_TypeBlob { get { return this.GetTable<Blob_TypeBlob>(); } }
        public Table<ObvoLio_Collectivite> ObvoLio_Collectivite { get { return this.GetTable<ObvoLio_Collectivite>(); } }
        public Table<ObvoLio_CollectiviteForme> ObvoLio_CollectiviteForme { get { return this.GetTable<ObvoLio_CollectiviteForme>(); } }
        public Table<ObvoLio_Congres> ObvoLio_Congres { get { return this.GetTable<ObvoLio_Congres>(); } }
        public Table<ObvoLio_CongresForme> ObvoLio_CongresForme { get { return this.GetTable<ObvoLio_CongresForme>(); } }
        public Table<ObvoLio_EtatMouvement> ObvoLio_EtatMouvement { get { return this.GetTable<ObvoLio_EtatMouvement>(); } }
        public Table<ObvoLio_Fichier> ObvoLio_Fichier { get { return this.GetTable<ObvoLio_Fichier>(); } }
        public Table<ObvoLio_FormeAssociee> ObvoLio_FormeAssociee { get { return this.GetTable<ObvoLio_FormeAssociee>(); } }
        public Table<ObvoLio_Matiere> ObvoLio_Matiere { get { return this.GetTable<ObvoLio_Matiere>(); } }
        public Table<ObvoLio_MatiereForme> ObvoLio_MatiereForme { get { return this.GetTable<ObvoLio_MatiereForme>(); } }
        public Table<ObvoLio_Mouvement> ObvoLio_Mouvement { get { return this.GetTable<ObvoLio_Mouvement>(); } }
        public Table<ObvoLio_MouvementUnimarc> ObvoLio_MouvementUnimarc { get { return this.GetTable<ObvoLio_MouvementUnimarc>(); } }
        public Table<ObvoLio_Notice> ObvoLio_Notice { get { return this.GetTable<ObvoLio_Notice>(); } }
        public Table<ObvoLio_NoticeAutorite> ObvoLio_NoticeAutorite { get { return this.GetTable<ObvoLio_NoticeAutorite>(); } }
        public Table<ObvoLio_NoticeBiblio> ObvoLio_NoticeBiblio { get { return this.GetTable<ObvoLio_NoticeBiblio>(); } }
        public Table<ObvoLio_NoticeBiblioResponsabilite> ObvoLio_NoticeBiblioResponsabilite { get { return this.GetTable<ObvoLio_NoticeBiblioResponsabilite>(); } }
        public Table<ObvoLio_NoticePubliEnSerie> ObvoLio_NoticePubliEnSerie { get { return this.GetTable<ObvoLio_NoticePubliEnSerie>(); } }
        public Table<ObvoLio_NoticeSerie> ObvoLio_NoticeSerie { get { return this.GetTable<ObvoLio_NoticeSerie>(); } }
        public Table<ObvoLio_Oeuvre> ObvoLio_Oeuvre { get { return this.GetTable<ObvoLio_Oeuvre>(); } }
        public Table<ObvoLio_OeuvreForme> ObvoLio_OeuvreForme { get { return this.GetTable<ObvoLio_OeuvreForme>(); } }
        public Table<ObvoLio_Personne> ObvoLio_Personne { get { return this.GetTable<ObvoLio_Personne>(); } }
        public Table<ObvoLio_PersonneForme> ObvoLio_PersonneForme { get { return this.GetTable<ObvoLio_PersonneForme>(); } }
        public Table<ObvoLio_Serie> ObvoLio_Serie { get { return this.GetTable<ObvoLio_Serie>(); } }
        public Table<ObvoLio_SerieLiaison> ObvoLio_SerieLiaison { get { return this.GetTable<ObvoLio_SerieLiaison>(); } }
        public Table<ObvoLio_SerieLiaisonMarque> ObvoLio_SerieLiaisonMarque { get { return this.GetTable<ObvoLio_SerieLiaisonMarque>(); } }
        public Table<ObvoLio_Titre> ObvoLio_Titre { get { return this.GetTable<ObvoLio_Titre>(); } }
        public Table<ObvoLio_TitreForme> ObvoLio_TitreForme { get { return this.GetTable<ObvoLio_TitreForme>(); } }
        public Table<ObvoLio_TypeEntite> ObvoLio_TypeEntite { get { return this.GetTable<ObvoLio_TypeEntite>(); } }
        public Table<Cache_CollectiviteFormeAutorite> Cache_CollectiviteFormeAutorite { get { return this.GetTable<Cache_CollectiviteFormeAutorite>(); } }
        public Table<Cache_CongresFormeAutorite> Cache_CongresFormeAutorite { get { return this.GetTable<Cache_CongresFormeAutorite>(); } }
        public Table<Cache_Enregistrement> Cache_Enregistrement { get { return this.GetTable<Cache_Enregistrement>(); } }
        public Table<Cache_Oeuvre> Cache_Oeuvre { get { return this.GetTable<Cache_Oeuvre>(); } }
        public Table<Cache_PersonneFormeAutorite> Cache_PersonneFormeAutorite { get { return this.GetTable<Cache_PersonneFormeAutorite>(); } }
        public Table<Cache_Statut> Cache_Statut { get { return this.GetTable<Cache_Statut>(); } }
        public Table<Collectivite_BlockGestion> Collectivite_BlockGestion { get { return this.GetTable<Collectivite_BlockGestion>(); } }
        public Table<Collectivite_Collectivite> Collectivite_Collectivite { get { return this.GetTable<Collectivite_Collectivite>(); } }
        public Table<Collectivite_Fiche> Collectivite_Fiche { get { return this.GetTable<Collectivite_Fiche>(); } }
        public Table<Collectivite_Forme> Collectivite_Forme { get { return this.GetTable<Collectivite_Forme>(); } }
        public Table<Collectivite_Genre> Collectivite_Genre { get { return this.GetTable<Collectivite_Genre>(); } }
        public Table<Collectivite_Gestion> Collectivite_Gestion { get { return this.GetTable<Collectivite_Gestion>(); } }
        public Table<Collectivite_GestionLock> Collectivite_GestionLock { get { return this.GetTable<Collectivite_GestionLock>(); } }
        public Table<Collectivite_Historique> Collectivite_Historique { get { return this.GetTable<Collectivite_Historique>(); } }
        public Table<Collectivite_NoticeObvoLio> Collectivite_NoticeObvoLio { get { return this.GetTable<Collectivite_NoticeObvoLio>(); } }
        public Table<Collectivite_TypeQualificatif> Collectivite_TypeQualificatif { get { return this.GetTable<Collectivite_TypeQualificatif>(); } }
        public Table<Commercialisation_Commercialisable> Commercialisation_Commercialisable { get { return this.GetTable<Commercialisation_Commercialisable>(); } }
        public Table<Commercialisation_Lien> Commercialisation_Lien { get { return this.GetTable<Commercialisation_Lien>(); } }
        public Table<Commercialisation_LienHierarchie> Commercialisation_LienHierarchie { get { return this.GetTable<Commercialisation_LienHierarchie>(); } }
        public Table<Commercialisation_LienHierarchieHeritage> Commercialisation_LienHierarchieHeritage { get { return this.GetTable<Commercialisation_LienHierarchieHeritage>(); } }
        public Table<Commercialisation_LienLocalite> Commercialisation_LienLocalite { get { return this.GetTable<Commercialisation_LienLocalite>(); } }
        public Table<Commercialisation_LienProduit> Commercialisation_LienProduit { get { return this.GetTable<Commercialisation_LienProduit>(); } }
        public Table<Commercialisation_LienReseauDeVente> Commercialisation_LienReseauDeVente { get { return this.GetTable<Commercialisation_LienReseauDeVente>(); } }
        public Table<Commercialisation_LienSpecialite> Commercialisation_LienSpecialite { get { return this.GetTable<Commercialisation_LienSpecialite>(); } }
        public Table<Commercialisation_ReseauDeVente> Commercialisation_ReseauDeVente { get { return this.GetTable<Commercialisation_ReseauDeVente>(); } }
        public Table<Commercialisation_Type> Commercialisation_Type { get { return this.GetTable<Commercialisation_Type>(); } }
        public Table<Congres_BlockGestion> Congres_BlockGestion { get { return this.GetTable<Congres_BlockGestion>(); } }
        public Table<Congres_Congres> Congres_Congres { get { return this.GetTable<Congres_Congres>(); } }
        public Table<Congres_Fiche> Congres_Fiche { get { return this.GetTable<Congres_Fiche>(); } }
        public Table<Congres_Forme> Congres_Forme { get { return this.GetTable<Congres_Forme>(); } }
        public Table<Congres_Genre> Congres_Genre { get { return this.GetTable<Congres_Genre>(); } }
        public Table<Congres_Gestion> Congres_Gestion { get { return this.GetTable<Congres_Gestion>(); } }
        public Table<Congres_GestionLock> Congres_GestionLock { get { return this.GetTable<Congres_GestionLock>(); } }
        public Table<Congres_Historique> Congres_Historique { get { return this.GetTable<Congres_Historique>(); } }
        public Table<Congres_NoticeObvoLio> Congres_NoticeObvoLio { get { return this.GetTable<Congres_NoticeObvoLio>(); } }
        public Table<Congres_TypeQualificatif> Congres_TypeQualificatif { get { return this.GetTable<Congres_TypeQualificatif>(); } }
        public Table<Contact_BlockGestion> Contact_BlockGestion { get { return this.GetTable<Contact_BlockGestion>(); } }
        public Table<Contact_Contact> Contact_Contact { get { return this.GetTable<Contact_Contact>(); } }
        public Table<Contact_Contactable> Contact_Contactable { get { return this.GetTable<Contact_Contactable>(); } }
        public Table<Contact_Fonction> Contact_Fonction { get { return this.GetTable<Contact_Fonction>(); } }
        public Table<Contact_Gestion> Contact_Gestion { get { return this.GetTable<Contact_Gestion>(); } }
        public Table<Contact_GestionLock> Contact_GestionLock { get { return this.GetTable<Contact_GestionLock>(); } }
        public Table<Contact_Lien> Contact_Lien { get { return this.GetTable<Contact_Lien>(); } }
        public Table<Contact_LienContact> Contact_LienContact { get { return this.GetTable<Contact_LienContact>(); } }
        public Table<Contact_LienRole> Contact_LienRole { get { return this.GetTable<Contact_LienRole>(); } }
        public Table<Contact_LienTelecoordonnee> Contact_LienTelecoordonnee { get { return this.GetTable<Contact_LienTelecoordonnee>(); } }
        public Table<Contact_Role> Contact_Role { get { return this.GetTable<Contact_Role>(); } }
        public Table<Contact_TypeLienContact> Contact_TypeLienContact { get { return this.GetTable<Contact_TypeLienContact>(); } }
        public Table<DescriptionPhysique_AccessGroupe> DescriptionPhysique_AccessGroupe { get { return this.GetTable<DescriptionPhysique_AccessGroupe>(); } }
        public Table<DescriptionPhysique_AccessLibelle> DescriptionPhysique_AccessLibelle { get { return this.GetTable<DescriptionPhysique_AccessLibelle>(); } }
        public Table<DescriptionPhysique_Assemblage> DescriptionPhysique_Assemblage { get { return this.GetTable<DescriptionPhysique_Assemblage>(); } }
        public Table<DescriptionPhysique_Caracteristique> DescriptionPhysique_Caracteristique { get { return this.GetTable<DescriptionPhysique_Caracteristique>(); } }
        public Table<DescriptionPhysique_Categorie> DescriptionPhysique_Categorie { get { return this.GetTable<DescriptionPhysique_Categorie>(); } }
        public Table<DescriptionPhysique_Famille> DescriptionPhysique_Famille { get { return this.GetTable<DescriptionPhysique_Famille>(); } }
        public Table<DescriptionPhysique_FormatCommercial> DescriptionPhysique_FormatCommercial { get { return this.GetTable<DescriptionPhysique_FormatCommercial>(); } }
        public Table<DescriptionPhysique_FormatFichier> DescriptionPhysique_FormatFichier { get { return this.GetTable<DescriptionPhysique_FormatFichier>(); } }
        public Table<DescriptionPhysique_Illustration> DescriptionPhysique_Illustration { get { return this.GetTable<DescriptionPhysique_Illustration>(); } }
        public Table<DescriptionPhysique_Limitation> DescriptionPhysique_Limitation { get { return this.GetTable<DescriptionPhysique_Limitation>(); } }
        public Table<DescriptionPhysique_Liseuse> DescriptionPhysique_Liseuse { get { return this.GetTable<DescriptionPhysique_Liseuse>(); } }
        public Table<DescriptionPhysique_Packaging> DescriptionPhysique_Packaging { get { return this.GetTable<DescriptionPhysique_Packaging>(); } }
        public Table<DescriptionPhysique_PapierBlocInterieur> DescriptionPhysique_PapierBlocInterieur { get { return this.GetTable<DescriptionPhysique_PapierBlocInterieur>(); } }
        public Table<DescriptionPhysique_Pelliculage> DescriptionPhysique_Pelliculage { get { return this.GetTable<DescriptionPhysique_Pelliculage>(); } }
        public Table<DescriptionPhysique_PlateformeMaterielle> DescriptionPhysique_PlateformeMaterielle { get { return this.GetTable<DescriptionPhysique_PlateformeMaterielle>(); } }
        public Table<DescriptionPhysique_Protection> DescriptionPhysique_Protection { get { return this.GetTable<DescriptionPhysique_Protection>(); } }
        public Table<DescriptionPhysique_Reliure> DescriptionPhysique_Reliure { get { return this.GetTable<DescriptionPhysique_Reliure>(); } }
        public Table<DescriptionPhysique_ReliureCalculee> DescriptionPhysique_ReliureCalculee { get { return this.GetTable<DescriptionPhysique_ReliureCalculee>(); } }
        public Table<DescriptionPhysique_SonCouleur> DescriptionPhysique_SonCouleur { get { return this.GetTable<DescriptionPhysique_SonCouleur>(); } }
        public Table<DescriptionPhysique_SupportPhysique> DescriptionPhysique_SupportPhysique { get { return this.GetTable<DescriptionPhysique_SupportPhysique>(); } }
        public Table<DescriptionPhysique_SystemeExploitation> DescriptionPhysique_SystemeExploitation { get { return this.GetTable<DescriptionPhysique_SystemeExploitation>(); } }
        public Table<DescriptionPhysique_TypeCouverture> DescriptionPhysique_TypeCouverture { get { return this.GetTable<DescriptionPhysique_TypeCouverture>(); } }
        public Table<DescriptionPhysique_TypeMaterielCouverture> DescriptionPhysique_TypeMaterielCouverture { get { return this.GetTable<DescriptionPhysique_TypeMaterielCouverture>(); } }
        public Table<DescriptionPhysique_Unite> DescriptionPhysique_Unite { get { return this.GetTable<DescriptionPhysique_Unite>(); } }
        public Table<DescriptionPhysique_UniteLimitation> DescriptionPhysique_UniteLimitation { get { return this.GetTable<DescriptionPhysique_UniteLimitation>(); } }
        public Table<DescriptionPhysique_Utilisation> DescriptionPhysique_Utilisation { get { return this.GetTable<DescriptionPhysique_Utilisation>(); } }
        public Table<Enregistrement_Argumentaire> Enregistrement_Argumentaire { get { return this.GetTable<Enregistrement_Argumentaire>(); } }
        public Table<Enregistrement_BlockGestion> Enregistrement_BlockGestion { get { return this.GetTable<Enregistrement_BlockGestion>(); } }
        public Table<Enregistrement_CalculUO> Enregistrement_CalculUO { get { return this.GetTable<Enregistrement_CalculUO>(); } }
        public Table<Enregistrement_Categorie> Enregistrement_Categorie { get { return this.GetTable<Enregistrement_Categorie>(); } }
        public Table<Enregistrement_ClasseEvenement> Enregistrement_ClasseEvenement { get { return this.GetTable<Enregistrement_ClasseEvenement>(); } }
        public Table<Enregistrement_ControleAction> Enregistrement_ControleAction { get { return this.GetTable<Enregistrement_ControleAction>(); } }
        public Table<Enregistrement_DescriptionPhysique> Enregistrement_DescriptionPhysique { get { return this.GetTable<Enregistrement_DescriptionPhysique>(); } }
        public Table<Enregistrement_Disponibilite> Enregistrement_Disponibilite { get { return this.GetTable<Enregistrement_Disponibilite>(); } }
        public Table<Enregistrement_Distribution> Enregistrement_Distribution { get { return this.GetTable<Enregistrement_Distribution>(); } }
        public Table<Enregistrement_DossierLH> Enregistrement_DossierLH { get { return this.GetTable<Enregistrement_DossierLH>(); } }
        public Table<Enregistrement_EAN> Enregistrement_EAN { get { return this.GetTable<Enregistrement_EAN>(); } }
        public Table<Enregistrement_ElementContenu> Enregistrement_ElementContenu { get { return this.GetTable<Enregistrement_ElementContenu>(); } }
        public Table<Enregistrement_Enregistrement> Enregistrement_Enregistrement { get { return this.GetTable<Enregistrement_Enregistrement>(); } }
        public Table<Enregistrement_Enregistrement_sav20251007> Enregistrement_Enregistrement_sav20251007 { get { return this.GetTable<Enregistrement_Enregistrement_sav20251007>(); } }
        public Table<Enregistrement_Evenement> Enregistrement_Evenement { get { return this.GetTable<Enregistrement_Evenement>(); } }
        public Table<Enregistrement_EvenementLien> Enregistrement_EvenementLien { get { return this.GetTable<Enregistrement_EvenementLien>(); } }
        public Table<Enregistrement_Fiche> Enregistrement_Fiche { get { return this.GetTable<Enregistrement_Fiche>(); } }
        public Table<Enregistrement_FicheDialogue> Enregistrement_FicheDialogue { get { return this.GetTable<Enregistrement_FicheDialogue>(); } }
        public Table<Enregistrement_FicheSupprime> Enregistrement_FicheSupprime { get { return this.GetTable<Enregistrement_FicheSupprime>(); } }
        public Table<Enregistrement_Gestion> Enregistrement_Gestion { get { return this.GetTable<Enregistrement_Gestion>(); } }
        public Table<Enregistrement_GestionLock> Enregistrement_GestionLock { get { return this.GetTable<Enregistrement_GestionLock>(); } }
        public Table<Enregistrement_Historique> Enregistrement_Historique { get { return this.GetTable<Enregistrement_Historique>(); } }
        public Table<Enregistrement_HistoriqueUO> Enregistrement_HistoriqueUO { get { return this.GetTable<Enregistrement_HistoriqueUO>(); } }
        public Table<Enregistrement_Image> Enregistrement_Image { get { return this.GetTable<Enregistrement_Image>(); } }
        public Table<Enregistrement_IndexFichiers> Enregistrement_IndexFichiers { get { return this.GetTable<Enregistrement_IndexFichiers>(); } }
        public Table<Enregistrement_IndicateurTVA5_5> Enregistrement_IndicateurTVA5_5 { get { return this.GetTable<Enregistrement_IndicateurTVA5_5>(); } }
        public Table<Enregistrement_IndicateurTVA7> Enregistrement_IndicateurTVA7 { get { return this.GetTable<Enregistrement_IndicateurTVA7>(); } }
        public Table<Enregistrement_ISBN> Enregistrement_ISBN { get { return this.GetTable<Enregistrement_ISBN>(); } }
        public Table<Enregistrement_ISBN13> Enregistrement_ISBN13 { get { return this.GetTable<Enregistrement_ISBN13>(); } }
        public Table<Enregistrement_LiaisonAuteur> Enregistrement_LiaisonAuteur { get { return this.GetTable<Enregistrement_LiaisonAuteur>(); } }
        public Table<Enregistrement_LiaisonCLIL> Enregistrement_LiaisonCLIL { get { return this.GetTable<Enregistrement_LiaisonCLIL>(); } }
        public Table<Enregistrement_LiaisonDewey> Enregistrement_LiaisonDewey { get { return this.GetTable<Enregistrement_LiaisonDewey>(); } }
        public Table<Enregistrement_LiaisonGenre> Enregistrement_LiaisonGenre { get { return this.GetTable<Enregistrement_LiaisonGenre>(); } }
        public Table<Enregistrement_LiaisonLexique> Enregistrement_LiaisonLexique { get { return this.GetTable<Enregistrement_LiaisonLexique>(); } }
        public Table<Enregistrement_LiaisonMarque> Enregistrement_LiaisonMarque { get { return this.GetTable<Enregistrement_LiaisonMarque>(); } }
        public Table<Enregistrement_LiaisonMatiere> Enregistrement_LiaisonMatiere { get { return this.GetTable<Enregistrement_LiaisonMatiere>(); } }
        public Table<Enregistrement_LiaisonPublic> Enregistrement_LiaisonPublic { get { return this.GetTable<Enregistrement_LiaisonPublic>(); } }
        public Table<Enregistrement_LiaisonSerie> Enregistrement_LiaisonSerie { get { return this.GetTable<Enregistrement_LiaisonSerie>(); } }
        public Table<Enregistrement_LiaisonTheme> Enregistrement_LiaisonTheme { get { return this.GetTable<Enregistrement_LiaisonTheme>(); } }
        public Table<Enregistrement_LiaisonTitreForme> Enregistrement_LiaisonTitreForme { get { return this.GetTable<Enregistrement_LiaisonTitreForme>(); } }
        public Table<Enregistrement_LivreEnLigne> Enregistrement_LivreEnLigne { get { return this.GetTable<Enregistrement_LivreEnLigne>(); } }
        public Table<Enregistrement_Marche> Enregistrement_Marche { get { return this.GetTable<Enregistrement_Marche>(); } }
        public Table<Enregistrement_Mouvement> Enregistrement_Mouvement { get { return this.GetTable<Enregistrement_Mouvement>(); } }
        public Table<Enregistrement_NiveauCompletude> Enregistrement_NiveauCompletude { get { return this.GetTable<Enregistrement_NiveauCompletude>(); } }
        public Table<Enregistrement_Note> Enregistrement_Note { get { return this.GetTable<Enregistrement_Note>(); } }
        public Table<Enregistrement_PlateformeMaterielle> Enregistrement_PlateformeMaterielle { get { return this.GetTable<Enregistrement_PlateformeMaterielle>(); } }
        public Table<Enregistrement_Precedent> Enregistrement_Precedent { get { return this.GetTable<Enregistrement_Precedent>(); } }
        public Table<Enregistrement_Prix> Enregistrement_Prix { get { return this.GetTable<Enregistrement_Prix>(); } }
        public Table<Enregistrement_RacineEditoriale> Enregistrement_RacineEditoriale { get { return this.GetTable<Enregistrement_RacineEditoriale>(); } }
        public Table<Enregistrement_RacineEditorialeMarque> Enregistrement_RacineEditorialeMarque { get { return this.GetTable<Enregistrement_RacineEditorialeMarque>(); } }
        public Table<Enregistrement_RacineEditorialeProduit> Enregistrement_RacineEditorialeProduit { get { return this.GetTable<Enregistrement_RacineEditorialeProduit>(); } }
        public Table<Enregistrement_RacineEditorialeRevue> Enregistrement_RacineEditorialeRevue { get { return this.GetTable<Enregistrement_RacineEditorialeRevue>(); } }
        public Table<Enregistrement_RacineEditorialeRevueLiaisonAuteur> Enregistrement_RacineEditorialeRevueLiaisonAuteur { get { return this.GetTable<Enregistrement_RacineEditorialeRevueLiaisonAuteur>(); } }
        public Table<Enregistrement_RDUE> Enregistrement_RDUE { get { return this.GetTable<Enregistrement_RDUE>(); } }
        public Table<Enregistrement_Redaction> Enregistrement_Redaction { get { return this.GetTable<Enregistrement_Redaction>(); } }
        public Table<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice> Enregistrement_RedactionLiaisonCollectiviteOrganisatrice { get { return this.GetTable<Enregistrement_RedactionLiaisonCollectiviteOrganisatrice>(); } }
        public Table<Enregistrement_RedactionLiaisonTitreForme> Enregistrement_RedactionLiaisonTitreForme { get { return this.GetTable<Enregistrement_RedactionLiaisonTitreForme>(); } }
        public Table<Enregistrement_RedactionTitre> Enregistrement_RedactionTitre { get { return this.GetTable<Enregistrement_RedactionTitre>(); } }
        public Table<Enregistrement_RedactionTitreLiaisonAuteur> Enregistrement_RedactionTitreLiaisonAuteur { get { return this.GetTable<Enregistrement_RedactionTitreLiaisonAuteur>(); } }
        public Table<Enregistrement_Resume> Enregistrement_Resume { get { return this.GetTable<Enregistrement_Resume>(); } }
        public Table<Enregistrement_SupportPhysique> Enregistrement_SupportPhysique { get { return this.GetTable<Enregistrement_SupportPhysique>(); } }
        public Table<Enregistrement_SystemeExploitation> Enregistrement_SystemeExploitation { get { return this.GetTable<Enregistrement_SystemeExploitation>(); } }
        public Table<Enregistrement_TableDesMatieres> Enregistrement_TableDesMatieres { get { return this.GetTable<Enregistrement_TableDesMatieres>(); } }
        public Table<Enregistrement_TitreMentionNumerotation> Enregistrement_TitreMentionNumerotation { get { return this.GetTable<Enregistrement_TitreMentionNumerotation>(); } }
        public Table<Enregistrement_Type> Enregistrement_Type { get { return this.GetTable<Enregistrement_Type>(); } }
        public Table<Enregistrement_TypeElement> Enregistrement_TypeElement { get { return this.GetTable<Enregistrement_TypeElement>(); } }
        public Table<Enregistrement_TypeEvenement> Enregistrement_TypeEvenement { get { return this.GetTable<Enregistrement_TypeEvenement>(); } }
        public Table<Enregistrement_TypeFichier> Enregistrement_TypeFichier { get { return this.GetTable<Enregistrement_TypeFichier>(); } }
        public Table<Enregistrement_TypeNote> Enregistrement_TypeNote { get { return this.GetTable<Enregistrement_TypeNote>(); } }
        public Table<Enregistrement_TypePrix> Enregistrement_TypePrix { get { return this.GetTable<Enregistrement_TypePrix>(); } }
        public Table<Export_ExportAuteurs> Export_ExportAuteurs { get { return this.GetTable<Export_ExportAuteurs>(); } }
        public Table<Export_ExportFichiers> Export_ExportFichiers { get { return this.GetTable<Export_ExportFichiers>(); } }
        public Table<Export_ExportNotices> Export_ExportNotices { get { return this.GetTable<Export_ExportNotices>(); } }
        public Table<Export_ExportNoticesDetails> Export_ExportNoticesDetails { get { return this.GetTable<Export_ExportNoticesDetails>(); } }
        public Table<Export_ExportOeuvres> Export_ExportOeuvres { get { return this.GetTable<Export_ExportOeuvres>(); } }
        public Table<Export_ExportSocietes> Export_ExportSocietes { get { return this.GetTable<Export_ExportSocietes>(); } }
        public Table<Export_ExportSocietesVelralor> Export_ExportSocietesVelralor { get { return this.GetTable<Export_ExportSocietesVelralor>(); } }
        public Table<Export_IndexActeurJuridique> Export_IndexActeurJuridique { get { return this.GetTable<Export_IndexActeurJuridique>(); } }
        public Table<Export_IndexAuteur> Export_IndexAuteur { get { return this.GetTable<Export_IndexAuteur>(); } }
        public Table<Export_IndexDepartementCommercial> Export_IndexDepartementCommercial { get { return this.GetTable<Export_IndexDepartementCommercial>(); } }
        public Table<Export_IndexDepartementEditorial> Export_IndexDepartementEditorial { get { return this.GetTable<Export_IndexDepartementEditorial>(); } }
        public Table<Export_IndexEnregistrement> Export_IndexEnregistrement { get { return this.GetTable<Export_IndexEnregistrement>(); } }
        public Table<Export_IndexMarque> Export_IndexMarque { get { return this.GetTable<Export_IndexMarque>(); } }
        public Table<Export_IndexMatiere> Export_IndexMatiere { get { return this.GetTable<Export_IndexMatiere>(); } }
        public Table<Export_IndexMatiere20200411> Export_IndexMatiere20200411 { get { return this.GetTable<Export_IndexMatiere20200411>(); } }
        public Table<Export_IndexOeuvre> Export_IndexOeuvre { get { return this.GetTable<Export_IndexOeuvre>(); } }
        public Table<Export_IndexSerie> Export_IndexSerie { get { return this.GetTable<Export_IndexSerie>(); } }
        public Table<Export_Statistiques> Export_Statistiques { get { return this.GetTable<Export_Statistiques>(); } }
        public Table<Export_TypeChangementActeurJuridique> Export_TypeChangementActeurJuridique { get { return this.GetTable<Export_TypeChangementActeurJuridique>(); } }
        public Table<Export_TypeChangementAuteur> Export_TypeChangementAuteur { get { return this.GetTable<Export_TypeChangementAuteur>(); } }
        public Table<Export_TypeChangementDepartementCommercial> Export_TypeChangementDepartementCommercial { get { return this.GetTable<Export_TypeChangementDepartementCommercial>(); } }
        public Table<Export_TypeChangementDepartementEditorial> Export_TypeChangementDepartementEditorial { get { return this.GetTable<Export_TypeChangementDepartementEditorial>(); } }
        public Table<Export_TypeChangementEnregistrement> Export_TypeChangementEnregistrement { get { return this.GetTable<Export_TypeChangementEnregistrement>(); } }
        public Table<Export_TypeChangementMarque> Export_TypeChangementMarque { get { return this.GetTable<Export_TypeChangementMarque>(); } }
        public Table<Export_TypeChangementMatiere> Export_TypeChangementMatiere { get { return this.GetTable<Export_TypeChangementMatiere>(); } }
        public Table<Export_TypeChangementOeuvre> Export_TypeChangementOeuvre { get { return this.GetTable<Export_TypeChangementOeuvre>(); } }
        public Table<Export_TypeChangementSerie> Export_TypeChangementSerie { get { return this.GetTable<Export_TypeChangementSerie>(); } }
        public Table<FluxAuto_20231206_Notices_BTLF_HistoriqueV2_IdIndexationWelnolia> FluxAuto_20231206_Notices_BTLF_HistoriqueV2_IdIndexationWelnolia { get { return this.GetTable<FluxAuto_20231206_Notices_BTLF_HistoriqueV2_IdIndexationWelnolia>(); } }
        public Table<FluxAuto_ExternalDatas> FluxAuto_ExternalDatas { get { return this.GetTable<FluxAuto_ExternalDatas>(); } }
        public Table<FluxAuto_Fichier> FluxAuto_Fichier { get { return this.GetTable<FluxAuto_Fichier>(); } }
        public Table<FluxAuto_FichierErrone> FluxAuto_FichierErrone { get { return this.GetTable<FluxAuto_FichierErrone>(); } }
        public Table<FluxAuto_FluxAuto> FluxAuto_FluxAuto { get { return this.GetTable<FluxAuto_FluxAuto>(); } }
        public Table<FluxAuto_FluxAutoAttenteMouvement> FluxAuto_FluxAutoAttenteMouvement { get { return this.GetTable<FluxAuto_FluxAutoAttenteMouvement>(); } }
        public Table<FluxAuto_FluxAutoAttenteMouvementXML> FluxAuto_FluxAutoAttenteMouvementXML { get { return this.GetTable<FluxAuto_FluxAutoAttenteMouvementXML>(); } }
        public Table<FluxAuto_FluxAutoEtatMouvement> FluxAuto_FluxAutoEtatMouvement { get { return this.GetTable<FluxAuto_FluxAutoEtatMouvement>(); } }
        public Table<FluxAuto_FluxAutoMouvement> FluxAuto_FluxAutoMouvement { get { return this.GetTable<FluxAuto_FluxAutoMouvement>(); } }
        public Table<FluxAuto_FluxAutoMouvementXML> FluxAuto_FluxAutoMouvementXML { get { return this.GetTable<FluxAuto_FluxAutoMouvementXML>(); } }
        public Table<FluxAuto_FluxAutoPapierMouvement> FluxAuto_FluxAutoPapierMouvement { get { return this.GetTable<FluxAuto_FluxAutoPapierMouvement>(); } }
        public Table<FluxAuto_FluxAutoPapierMouvementXML> FluxAuto_FluxAutoPapierMouvementXML { get { return this.GetTable<FluxAuto_FluxAutoPapierMouvementXML>(); } }
        public Table<FluxAuto_FluxAutoSocieteMouvement> FluxAuto_FluxAutoSocieteMouvement { get { return this.GetTable<FluxAuto_FluxAutoSocieteMouvement>(); } }
        public Table<FluxAuto_FluxAutoSocieteMouvementXML> FluxAuto_FluxAutoSocieteMouvementXML { get { return this.GetTable<FluxAuto_FluxAutoSocieteMouvementXML>(); } }
        public Table<FluxAuto_FournisseursGestion> FluxAuto_FournisseursGestion { get { return this.GetTable<FluxAuto_FournisseursGestion>(); } }
        public Table<FluxAuto_MarquesGestion> FluxAuto_MarquesGestion { get { return this.GetTable<FluxAuto_MarquesGestion>(); } }
        public Table<FluxAuto_MarquesGestionFilter> FluxAuto_MarquesGestionFilter { get { return this.GetTable<FluxAuto_MarquesGestionFilter>(); } }
        public Table<FluxAuto_MarquesGestionFilterCondition> FluxAuto_MarquesGestionFilterCondition { get { return this.GetTable<FluxAuto_MarquesGestionFilterCondition>(); } }
        public Table<FluxAuto_MarquesGestionFilterMode> FluxAuto_MarquesGestionFilterMode { get { return this.GetTable<FluxAuto_MarquesGestionFilterMode>(); } }
        public Table<FluxAuto_MarquesGestionFilterOperateur> FluxAuto_MarquesGestionFilterOperateur { get { return this.GetTable<FluxAuto_MarquesGestionFilterOperateur>(); } }
        public Table<FluxAuto_MarquesGestionFilterType> FluxAuto_MarquesGestionFilterType { get { return this.GetTable<FluxAuto_MarquesGestionFilterType>(); } }
        public Table<FluxAuto_PublicFromAudienceRange> FluxAuto_PublicFromAudienceRange { get { return this.GetTable<FluxAuto_PublicFromAudienceRange>(); } }
        public Table<FluxAuto_Valise> FluxAuto_Valise { get { return this.GetTable<FluxAuto_Valise>(); } }
        public Table<FluxAuto_ValiseErronee> FluxAuto_ValiseErronee { get { return this.GetTable<FluxAuto_ValiseErronee>(); } }
        public Table<Global_Civilite> Global_Civilite { get { return this.GetTable<Global_Civilite>(); } }
        public Table<Global_CodeLocalite> Global_CodeLocalite { get { return this.GetTable<Global_CodeLocalite>(); } }
        public Table<Global_Devise> Global_Devise { get { return this.GetTable<Global_Devise>(); } }
        public Table<Global_EmploiMatiere> Global_EmploiMatiere { get { return this.GetTable<Global_EmploiMatiere>(); } }
        public Table<Global_Etat> Global_Etat { get { return this.GetTable<Global_Etat>(); } }
        public Table<Global_ExtensionsFichiers> Global_ExtensionsFichiers { get { return this.GetTable<Global_ExtensionsFichiers>(); } }
        public Table<Global_FamilleLangue> Global_FamilleLangue { get { return this.GetTable<Global_FamilleLangue>(); } }
        public Table<Global_Langue> Global_Langue { get { return this.GetTable<Global_Langue>(); } }
        public Table<Global_Localite> Global_Localite { get { return this.GetTable<Global_Localite>(); } }
        public Table<Global_LocaliteContient> Global_LocaliteContient { get { return this.GetTable<Global_LocaliteContient>(); } }
        public Table<Global_LocalitePaysWelnolia> Global_LocalitePaysWelnolia { get { return this.GetTable<Global_LocalitePaysWelnolia>(); } }
        public Table<Global_LocalitePaysIso3166_1> Global_LocalitePaysIso3166_1 { get { return this.GetTable<Global_LocalitePaysIso3166_1>(); } }
        public Table<Global_NiveauLiaisonObvoLio> Global_NiveauLiaisonObvoLio { get { return this.GetTable<Global_NiveauLiaisonObvoLio>(); } }
        public Table<Global_Normalisation> Global_Normalisation { get { return this.GetTable<Global_Normalisation>(); } }
        public Table<Global_PrixLitteraire> Global_PrixLitteraire { get { return this.GetTable<Global_PrixLitteraire>(); } }
        public Table<Global_PrixLitteraireCode> Global_PrixLitteraireCode { get { return this.GetTable<Global_PrixLitteraireCode>(); } }
        public Table<Global_Sexe> Global_Sexe { get { return this.GetTable<Global_Sexe>(); } }
        public Table<Global_Source> Global_Source { get { return this.GetTable<Global_Source>(); } }
        public Table<Global_Statut> Global_Statut { get { return this.GetTable<Global_Statut>(); } }
        public Table<Global_TypeEntite> Global_TypeEntite { get { return this.GetTable<Global_TypeEntite>(); } }
        public Table<Global_TypeForme> Global_TypeForme { get { return this.GetTable<Global_TypeForme>(); } }
        public Table<Global_TypeLocalite> Global_TypeLocalite { get { return this.GetTable<Global_TypeLocalite>(); } }
        /// <summary>
        /// Target of the changelog row that SubmitChanges(string) queues. That row is written by
        /// the method's second submit and never appears in its own XML.
        /// </summary>
        public Table<Historique_ChangeLog> Historique_ChangeLog { get { return this.GetTable<Historique_ChangeLog>(); } }
        public Table<ImportData_ControlesActions> ImportData_ControlesActions { get { return this.GetTable<ImportData_ControlesActions>(); } }
        public Table<ImportData_Iso3166_2_FR_MD> ImportData_Iso3166_2_FR_MD { get { return this.GetTable<ImportData_Iso3166_2_FR_MD>(); } }
        public Table<ImportData_Iso3166_2_FR_MR> ImportData_Iso3166_2_FR_MR { get { return this.GetTable<ImportData_Iso3166_2_FR_MR>(); } }
        public Table<ImportData_Iso3166_2_FR_ORD> ImportData_Iso3166_2_FR_ORD { get { return this.GetTable<ImportData_Iso3166_2_FR_ORD>(); } }
        public Table<ImportData_Iso3166_2_FR_OT> ImportData_Iso3166_2_FR_OT { get { return this.GetTable<ImportData_Iso3166_2_FR_OT>(); } }
        public Table<ImportData_Iso3166_2_FR_TC> ImportData_Iso3166_2_FR_TC { get { return this.GetTable<ImportData_Iso3166_2_FR_TC>(); } }
        public Table<ImportData_UNLOCODECodeList> ImportData_UNLOCODECodeList { get { return this.GetTable<ImportData_UNLOCODECodeList>(); } }
        public Table<ImportData_UNLOCODECountryCodes> ImportData_UNLOCODECountryCodes { get { return this.GetTable<ImportData_UNLOCODECountryCodes>(); } }
        public Table<ImportData_UNLOCODEFunctionClassifiers> ImportData_UNLOCODEFunctionClassifiers { get { return this.GetTable<ImportData_UNLOCODEFunctionClassifiers>(); } }
        public Table<ImportData_UNLOCODEStatusIndicators> ImportData_UNLOCODEStatusIndicators { get { return this.GetTable<ImportData_UNLOCODEStatusIndicators>(); } }
        public Table<ImportData_UNLOCODESubdivisionCodes> ImportData_UNLOCODESubdivisionCodes { get { return this.GetTable<ImportData_UNLOCODESubdivisionCodes>(); } }
        public Table<ImportsDILICOM_Article> ImportsDILICOM_Article { get { return this.GetTable<ImportsDILICOM_Article>(); } }
        public Table<ImportsDILICOM_Completion> ImportsDILICOM_Completion { get { return this.GetTable<ImportsDILICOM_Completion>(); } }
        public Table<ImportsDILICOM_ControleAction> ImportsDILICOM_ControleAction { get { return this.GetTable<ImportsDILICOM_ControleAction>(); } }
        public Table<ImportsDILICOM_DesambiguisationMarche> ImportsDILICOM_DesambiguisationMarche { get { return this.GetTable<ImportsDILICOM_DesambiguisationMarche>(); } }
        public Table<ImportsDILICOM_Diffusion> ImportsDILICOM_Diffusion { get { return this.GetTable<ImportsDILICOM_Diffusion>(); } }
        public Table<ImportsDILICOM_Disponibilite> ImportsDILICOM_Disponibilite { get { return this.GetTable<ImportsDILICOM_Disponibilite>(); } }
        public Table<ImportsDILICOM_EnregistrementMarche> ImportsDILICOM_EnregistrementMarche { get { return this.GetTable<ImportsDILICOM_EnregistrementMarche>(); } }
        public Table<ImportsDILICOM_FichierImport> ImportsDILICOM_FichierImport { get { return this.GetTable<ImportsDILICOM_FichierImport>(); } }
        public Table<ImportsDILICOM_IndexLog> ImportsDILICOM_IndexLog { get { return this.GetTable<ImportsDILICOM_IndexLog>(); } }
        public Table<ImportsDILICOM_MappingPresentationEditeur> ImportsDILICOM_MappingPresentationEditeur { get { return this.GetTable<ImportsDILICOM_MappingPresentationEditeur>(); } }
        public Table<ImportsDILICOM_MappingTheme> ImportsDILICOM_MappingTheme { get { return this.GetTable<ImportsDILICOM_MappingTheme>(); } }
        public Table<ImportsDILICOM_MotifSuppression> ImportsDILICOM_MotifSuppression { get { return this.GetTable<ImportsDILICOM_MotifSuppression>(); } }
        public Table<ImportsDILICOM_Mouvement> ImportsDILICOM_Mouvement { get { return this.GetTable<ImportsDILICOM_Mouvement>(); } }
        public Table<ImportsDILICOM_MouvementArticle> ImportsDILICOM_MouvementArticle { get { return this.GetTable<ImportsDILICOM_MouvementArticle>(); } }
        public Table<ImportsDILICOM_PresentationEditeur> ImportsDILICOM_PresentationEditeur { get { return this.GetTable<ImportsDILICOM_PresentationEditeur>(); } }
        public Table<ImportsDILICOM_PresentationMagasin> ImportsDILICOM_PresentationMagasin { get { return this.GetTable<ImportsDILICOM_PresentationMagasin>(); } }
        public Table<ImportsDILICOM_ProduitLie> ImportsDILICOM_ProduitLie { get { return this.GetTable<ImportsDILICOM_ProduitLie>(); } }
        public Table<ImportsDILICOM_Public> ImportsDILICOM_Public { get { return this.GetTable<ImportsDILICOM_Public>(); } }
        public Table<ImportsDILICOM_Retour> ImportsDILICOM_Retour { get { return this.GetTable<ImportsDILICOM_Retour>(); } }
        public Table<ImportsDILICOM_Symbolisation> ImportsDILICOM_Symbolisation { get { return this.GetTable<ImportsDILICOM_Symbolisation>(); } }
        public Table<ImportsDILICOM_Tarif> ImportsDILICOM_Tarif { get { return this.GetTable<ImportsDILICOM_Tarif>(); } }
        public Table<ImportsDILICOM_TypePrix> ImportsDILICOM_TypePrix { get { return this.GetTable<ImportsDILICOM_TypePrix>(); } }
        public Table<ImportsDILICOM_TypeProduit> ImportsDILICOM_TypeProduit { get { return this.GetTable<ImportsDILICOM_TypeProduit>(); } }
        public Table<ImportsFichiers_ControleActionFichier> ImportsFichiers_ControleActionFichier { get { return this.GetTable<ImportsFichiers_ControleActionFichier>(); } }
        public Table<ImportsFichiers_ControleActionValise> ImportsFichiers_ControleActionValise { get { return this.GetTable<ImportsFichiers_ControleActionValise>(); } }
        public Table<ImportsFichiers_ExternalDatas> ImportsFichiers_ExternalDatas { get { return this.GetTable<ImportsFichiers_ExternalDatas>(); } }
        public Table<ImportsFichiers_Feuilletage> ImportsFichiers_Feuilletage { get { return this.GetTable<ImportsFichiers_Feuilletage>(); } }
        public Table<ImportsFichiers_FeuilletageEtat> ImportsFichiers_FeuilletageEtat { get { return this.GetTable<ImportsFichiers_FeuilletageEtat>(); } }
        public Table<ImportsFichiers_Fichier> ImportsFichiers_Fichier { get { return this.GetTable<ImportsFichiers_Fichier>(); } }
        public Table<ImportsFichiers_FichierClient> ImportsFichiers_FichierClient { get { return this.GetTable<ImportsFichiers_FichierClient>(); } }
        public Table<ImportsFichiers_FichierClientEtatMouvement> ImportsFichiers_FichierClientEtatMouvement { get { return this.GetTable<ImportsFichiers_FichierClientEtatMouvement>(); } }
        public Table<ImportsFichiers_FichierClientMouvement> ImportsFichiers_FichierClientMouvement { get { return this.GetTable<ImportsFichiers_FichierClientMouvement>(); } }
        public Table<ImportsFichiers_FichierClientMouvementCSV> ImportsFichiers_FichierClientMouvementCSV { get { return this.GetTable<ImportsFichiers_FichierClientMouvementCSV>(); } }
        public Table<ImportsFichiers_FichierCopiesNumeriques> ImportsFichiers_FichierCopiesNumeriques { get { return this.GetTable<ImportsFichiers_FichierCopiesNumeriques>(); } }
        public Table<ImportsFichiers_FichierCouvertures> ImportsFichiers_FichierCouvertures { get { return this.GetTable<ImportsFichiers_FichierCouvertures>(); } }
        public Table<ImportsFichiers_FichierErrone> ImportsFichiers_FichierErrone { get { return this.GetTable<ImportsFichiers_FichierErrone>(); } }
        public Table<ImportsFichiers_FichierONIX> ImportsFichiers_FichierONIX { get { return this.GetTable<ImportsFichiers_FichierONIX>(); } }
        public Table<ImportsFichiers_FichierONIXClassement> ImportsFichiers_FichierONIXClassement { get { return this.GetTable<ImportsFichiers_FichierONIXClassement>(); } }
        public Table<ImportsFichiers_FichierONIXEtatMouvement> ImportsFichiers_FichierONIXEtatMouvement { get { return this.GetTable<ImportsFichiers_FichierONIXEtatMouvement>(); } }
        public Table<ImportsFichiers_FichierONIXMouvement> ImportsFichiers_FichierONIXMouvement { get { return this.GetTable<ImportsFichiers_FichierONIXMouvement>(); } }
        public Table<ImportsFichiers_FichierONIXMouvementXML> ImportsFichiers_FichierONIXMouvementXML { get { return this.GetTable<ImportsFichiers_FichierONIXMouvementXML>(); } }
        public Table<ImportsFichiers_FichierONIXPack> ImportsFichiers_FichierONIXPack { get { return this.GetTable<ImportsFichiers_FichierONIXPack>(); } }
        public Table<ImportsFichiers_FichierONIXPapier> ImportsFichiers_FichierONIXPapier { get { return this.GetTable<ImportsFichiers_FichierONIXPapier>(); } }
        public Table<ImportsFichiers_FichierONIXPapierEtatMouvement> ImportsFichiers_FichierONIXPapierEtatMouvement { get { return this.GetTable<ImportsFichiers_FichierONIXPapierEtatMouvement>(); } }
        public Table<ImportsFichiers_FichierONIXPapierMouvement> ImportsFichiers_FichierONIXPapierMouvement { get { return this.GetTable<ImportsFichiers_FichierONIXPapierMouvement>(); } }
        public Table<ImportsFichiers_FichierONIXPapierMouvementXML> ImportsFichiers_FichierONIXPapierMouvementXML { get { return this.GetTable<ImportsFichiers_FichierONIXPapierMouvementXML>(); } }
        public Table<ImportsFichiers_FichierONIXSuppression> ImportsFichiers_FichierONIXSuppression { get { return this.GetTable<ImportsFichiers_FichierONIXSuppression>(); } }
        public Table<ImportsFichiers_FichierONIXTypeRejet> ImportsFichiers_FichierONIXTypeRejet { get { return this.GetTable<ImportsFichiers_FichierONIXTypeRejet>(); } }
        public Table<ImportsFichiers_FichierPeterLang> ImportsFichiers_FichierPeterLang { get { return this.GetTable<ImportsFichiers_FichierPeterLang>(); } }
        public Table<ImportsFichiers_FichierPeterLangEtatMouvement> ImportsFichiers_FichierPeterLangEtatMouvement { get { return this.GetTable<ImportsFichiers_FichierPeterLangEtatMouvement>(); } }
        public Table<ImportsFichiers_FichierPeterLangMouvement> ImportsFichiers_FichierPeterLangMouvement { get { return this.GetTable<ImportsFichiers_FichierPeterLangMouvement>(); } }
        public Table<ImportsFichiers_FichierPeterLangMouvementXML> ImportsFichiers_FichierPeterLangMouvementXML { get { return this.GetTable<ImportsFichiers_FichierPeterLangMouvementXML>(); } }
        public Table<ImportsFichiers_FichierTextes> ImportsFichiers_FichierTextes { get { return this.GetTable<ImportsFichiers_FichierTextes>(); } }
        public Table<ImportsFichiers_MiniNotice> ImportsFichiers_MiniNotice { get { return this.GetTable<ImportsFichiers_MiniNotice>(); } }
        public Table<ImportsFichiers_MiniNoticeEtatMouvement> ImportsFichiers_MiniNoticeEtatMouvement { get { return this.GetTable<ImportsFichiers_MiniNoticeEtatMouvement>(); } }
        public Table<ImportsFichiers_MiniNoticeMouvement> ImportsFichiers_MiniNoticeMouvement { get { return this.GetTable<ImportsFichiers_MiniNoticeMouvement>(); } }
        public Table<ImportsFichiers_MiniNoticeMouvementXML> ImportsFichiers_MiniNoticeMouvementXML { get { return this.GetTable<ImportsFichiers_MiniNoticeMouvementXML>(); } }
        public Table<ImportsFichiers_Valise> ImportsFichiers_Valise { get { return this.GetTable<ImportsFichiers_Valise>(); } }
        public Table<ImportsFichiers_ValiseCopiesNumeriques> ImportsFichiers_ValiseCopiesNumeriques { get { return this.GetTable<ImportsFichiers_ValiseCopiesNumeriques>(); } }
        public Table<ImportsFichiers_ValiseCouvertures> ImportsFichiers_ValiseCouvertures { get { return this.GetTable<ImportsFichiers_ValiseCouvertures>(); } }
        public Table<ImportsFichiers_ValiseErronee> ImportsFichiers_ValiseErronee { get { return this.GetTable<ImportsFichiers_ValiseErronee>(); } }
        public Table<ImportsFichiers_ValiseTextes> ImportsFichiers_ValiseTextes { get { return this.GetTable<ImportsFichiers_ValiseTextes>(); } }
        public Table<ImportsMAJCOM_Article> ImportsMAJCOM_Article { get { return this.GetTable<ImportsMAJCOM_Article>(); } }
        public Table<ImportsMAJCOM_ControleAction> ImportsMAJCOM_ControleAction { get { return this.GetTable<ImportsMAJCOM_ControleAction>(); } }
        public Table<ImportsMAJCOM_FichierImport> ImportsMAJCOM_FichierImport { get { return this.GetTable<ImportsMAJCOM_FichierImport>(); } }
        public Table<Indexation_CLIL> Indexation_CLIL { get { return this.GetTable<Indexation_CLIL>(); } }
        public Table<Indexation_CLILCalcul> Indexation_CLILCalcul { get { return this.GetTable<Indexation_CLILCalcul>(); } }
        public Table<Indexation_Dewey> Indexation_Dewey { get { return this.GetTable<Indexation_Dewey>(); } }
        public Table<Indexation_DeweyLH> Indexation_DeweyLH { get { return this.GetTable<Indexation_DeweyLH>(); } }
        public Table<Indexation_DeweyLHCalcul> Indexation_DeweyLHCalcul { get { return this.GetTable<Indexation_DeweyLHCalcul>(); } }
        public Table<Indexation_Genre> Indexation_Genre { get { return this.GetTable<Indexation_Genre>(); } }
        public Table<Indexation_GenreLiaisonPublic> Indexation_GenreLiaisonPublic { get { return this.GetTable<Indexation_GenreLiaisonPublic>(); } }
        public Table<Indexation_IndexationFromCLIL> Indexation_IndexationFromCLIL { get { return this.GetTable<Indexation_IndexationFromCLIL>(); } }
        public Table<Indexation_IndexationFromInterartSujet> Indexation_IndexationFromInterartSujet { get { return this.GetTable<Indexation_IndexationFromInterartSujet>(); } }
        public Table<Indexation_IndexationFromOLFID> Indexation_IndexationFromOLFID { get { return this.GetTable<Indexation_IndexationFromOLFID>(); } }
        public Table<Indexation_IndexationFromTHEMA> Indexation_IndexationFromTHEMA { get { return this.GetTable<Indexation_IndexationFromTHEMA>(); } }
        public Table<Indexation_LexiqueChampSemantique> Indexation_LexiqueChampSemantique { get { return this.GetTable<Indexation_LexiqueChampSemantique>(); } }
        public Table<Indexation_LexiqueMotCle> Indexation_LexiqueMotCle { get { return this.GetTable<Indexation_LexiqueMotCle>(); } }
        public Table<Indexation_LexiqueMotCleLie> Indexation_LexiqueMotCleLie { get { return this.GetTable<Indexation_LexiqueMotCleLie>(); } }
        public Table<Indexation_LexiqueTermeRejete> Indexation_LexiqueTermeRejete { get { return this.GetTable<Indexation_LexiqueTermeRejete>(); } }
        public Table<Indexation_NotationGeographique> Indexation_NotationGeographique { get { return this.GetTable<Indexation_NotationGeographique>(); } }
        public Table<Indexation_Public> Indexation_Public { get { return this.GetTable<Indexation_Public>(); } }
        public Table<Indexation_PublicLie> Indexation_PublicLie { get { return this.GetTable<Indexation_PublicLie>(); } }
        public Table<Indexation_Qualificatif> Indexation_Qualificatif { get { return this.GetTable<Indexation_Qualificatif>(); } }
        public Table<Indexation_QualificatifCalcul> Indexation_QualificatifCalcul { get { return this.GetTable<Indexation_QualificatifCalcul>(); } }
        public Table<Indexation_Thema> Indexation_Thema { get { return this.GetTable<Indexation_Thema>(); } }
        public Table<Indexation_ThemaCalcul> Indexation_ThemaCalcul { get { return this.GetTable<Indexation_ThemaCalcul>(); } }
        public Table<Indexation_Theme> Indexation_Theme { get { return this.GetTable<Indexation_Theme>(); } }
        public Table<Indexation_ThemeLiaisonDewey> Indexation_ThemeLiaisonDewey { get { return this.GetTable<Indexation_ThemeLiaisonDewey>(); } }
        public Table<Indexation_ThemeLiaisonGenre> Indexation_ThemeLiaisonGenre { get { return this.GetTable<Indexation_ThemeLiaisonGenre>(); } }
        public Table<Indexation_ThemeLiaisonPublic> Indexation_ThemeLiaisonPublic { get { return this.GetTable<Indexation_ThemeLiaisonPublic>(); } }
        public Table<Indexation_ThemeLie> Indexation_ThemeLie { get { return this.GetTable<Indexation_ThemeLie>(); } }
        public Table<LivresHebdo_CampagneDossier> LivresHebdo_CampagneDossier { get { return this.GetTable<LivresHebdo_CampagneDossier>(); } }
        public Table<LivresHebdo_LivresHebdo> LivresHebdo_LivresHebdo { get { return this.GetTable<LivresHebdo_LivresHebdo>(); } }
        public Table<LivresHebdo_LivresHebdo_sav> LivresHebdo_LivresHebdo_sav { get { return this.GetTable<LivresHebdo_LivresHebdo_sav>(); } }
        public Table<LivresHebdo_PlanningAP> LivresHebdo_PlanningAP { get { return this.GetTable<LivresHebdo_PlanningAP>(); } }
        public Table<LivresHebdo_PlanningDossier> LivresHebdo_PlanningDossier { get { return this.GetTable<LivresHebdo_PlanningDossier>(); } }
        public Table<LivresHebdo_PlanningLDM> LivresHebdo_PlanningLDM { get { return this.GetTable<LivresHebdo_PlanningLDM>(); } }
        public Table<LivresHebdo_PlanningLDM_sav> LivresHebdo_PlanningLDM_sav { get { return this.GetTable<LivresHebdo_PlanningLDM_sav>(); } }
        public Table<LivresHebdo_PlanningLDS> LivresHebdo_PlanningLDS { get { return this.GetTable<LivresHebdo_PlanningLDS>(); } }
        public Table<LivresHebdo_PlanningLDS_sav> LivresHebdo_PlanningLDS_sav { get { return this.GetTable<LivresHebdo_PlanningLDS_sav>(); } }
        public Table<LivresHebdo_RequeteSujetRubrique> LivresHebdo_RequeteSujetRubrique { get { return this.GetTable<LivresHebdo_RequeteSujetRubrique>(); } }
        public Table<LivresHebdo_SujetRubrique> LivresHebdo_SujetRubrique { get { return this.GetTable<LivresHebdo_SujetRubrique>(); } }
        public Table<LivresHebdo_TypeRubrique> LivresHebdo_TypeRubrique { get { return this.GetTable<LivresHebdo_TypeRubrique>(); } }
        public Table<Lot_BlockGestion> Lot_BlockGestion { get { return this.GetTable<Lot_BlockGestion>(); } }
        public Table<Lot_Carton> Lot_Carton { get { return this.GetTable<Lot_Carton>(); } }
        public Table<Lot_Categorie> Lot_Categorie { get { return this.GetTable<Lot_Categorie>(); } }
        public Table<Lot_Etat> Lot_Etat { get { return this.GetTable<Lot_Etat>(); } }
        public Table<Lot_Flux> Lot_Flux { get { return this.GetTable<Lot_Flux>(); } }
        public Table<Lot_Flux_Categorie> Lot_Flux_Categorie { get { return this.GetTable<Lot_Flux_Categorie>(); } }
        public Table<Lot_Gestion> Lot_Gestion { get { return this.GetTable<Lot_Gestion>(); } }
        public Table<Lot_Indicateur> Lot_Indicateur { get { return this.GetTable<Lot_Indicateur>(); } }
        public Table<Lot_Lot> Lot_Lot { get { return this.GetTable<Lot_Lot>(); } }
        public Table<Lot_Panier> Lot_Panier { get { return this.GetTable<Lot_Panier>(); } }
        public Table<Lot_PanierBlockGestion> Lot_PanierBlockGestion { get { return this.GetTable<Lot_PanierBlockGestion>(); } }
        public Table<Lot_PanierGestion> Lot_PanierGestion { get { return this.GetTable<Lot_PanierGestion>(); } }
        public Table<Lot_Type> Lot_Type { get { return this.GetTable<Lot_Type>(); } }
        public Table<Lucene_IndexActeurJuridique> Lucene_IndexActeurJuridique { get { return this.GetTable<Lucene_IndexActeurJuridique>(); } }
        public Table<Lucene_IndexAuteur> Lucene_IndexAuteur { get { return this.GetTable<Lucene_IndexAuteur>(); } }
        public Table<Lucene_IndexBlob> Lucene_IndexBlob { get { return this.GetTable<Lucene_IndexBlob>(); } }
        public Table<Lucene_IndexContact> Lucene_IndexContact { get { return this.GetTable<Lucene_IndexContact>(); } }
        public Table<Lucene_IndexControleAction> Lucene_IndexControleAction { get { return this.GetTable<Lucene_IndexControleAction>(); } }
        public Table<Lucene_IndexDepartementCommercial> Lucene_IndexDepartementCommercial { get { return this.GetTable<Lucene_IndexDepartementCommercial>(); } }
        public Table<Lucene_IndexDepartementEditorial> Lucene_IndexDepartementEditorial { get { return this.GetTable<Lucene_IndexDepartementEditorial>(); } }
        public Table<Lucene_IndexEnregistrement> Lucene_IndexEnregistrement { get { return this.GetTable<Lucene_IndexEnregistrement>(); } }
        public Table<Lucene_IndexExposition> Lucene_IndexExposition { get { return this.GetTable<Lucene_IndexExposition>(); } }
        public Table<Lucene_IndexMarque> Lucene_IndexMarque { get { return this.GetTable<Lucene_IndexMarque>(); } }
        public Table<Lucene_IndexMatiere> Lucene_IndexMatiere { get { return this.GetTable<Lucene_IndexMatiere>(); } }
        public Table<Lucene_IndexOeuvre> Lucene_IndexOeuvre { get { return this.GetTable<Lucene_IndexOeuvre>(); } }
        public Table<Lucene_IndexSerie> Lucene_IndexSerie { get { return this.GetTable<Lucene_IndexSerie>(); } }
        public Table<Lucene_IndexTitreForme> Lucene_IndexTitreForme { get { return this.GetTable<Lucene_IndexTitreForme>(); } }
        public Table<Lucene_TypeChangement> Lucene_TypeChangement { get { return this.GetTable<Lucene_TypeChangement>(); } }
        public Table<Lucene_TypeChangementAuteur> Lucene_TypeChangementAuteur { get { return this.GetTable<Lucene_TypeChangementAuteur>(); } }
        public Table<Matiere_Autorite> Matiere_Autorite { get { return this.GetTable<Matiere_Autorite>(); } }
        public Table<Matiere_AutoriteBlockGestion> Matiere_AutoriteBlockGestion { get { return this.GetTable<Matiere_AutoriteBlockGestion>(); } }
        public Table<Matiere_AutoriteChronologique> Matiere_AutoriteChronologique { get { return this.GetTable<Matiere_AutoriteChronologique>(); } }
        public Table<Matiere_AutoriteCollectivite> Matiere_AutoriteCollectivite { get { return this.GetTable<Matiere_AutoriteCollectivite>(); } }
        public Table<Matiere_AutoriteGenreForme> Matiere_AutoriteGenreForme { get { return this.GetTable<Matiere_AutoriteGenreForme>(); } }
        public Table<Matiere_AutoriteGeographique> Matiere_AutoriteGeographique { get { return this.GetTable<Matiere_AutoriteGeographique>(); } }
        public Table<Matiere_AutoriteGestion> Matiere_AutoriteGestion { get { return this.GetTable<Matiere_AutoriteGestion>(); } }
        public Table<Matiere_AutoriteGestionLock> Matiere_AutoriteGestionLock { get { return this.GetTable<Matiere_AutoriteGestionLock>(); } }
        public Table<Matiere_AutoriteNomCommun> Matiere_AutoriteNomCommun { get { return this.GetTable<Matiere_AutoriteNomCommun>(); } }
        public Table<Matiere_AutoriteOeuvre> Matiere_AutoriteOeuvre { get { return this.GetTable<Matiere_AutoriteOeuvre>(); } }
        public Table<Matiere_AutoritePersonne> Matiere_AutoritePersonne { get { return this.GetTable<Matiere_AutoritePersonne>(); } }
        public Table<Matiere_AutoriteSerie> Matiere_AutoriteSerie { get { return this.GetTable<Matiere_AutoriteSerie>(); } }
        public Table<Matiere_Categorie> Matiere_Categorie { get { return this.GetTable<Matiere_Categorie>(); } }
        public Table<Matiere_Chronologique> Matiere_Chronologique { get { return this.GetTable<Matiere_Chronologique>(); } }
        public Table<Matiere_ChronologiqueBlockGestion> Matiere_ChronologiqueBlockGestion { get { return this.GetTable<Matiere_ChronologiqueBlockGestion>(); } }
        public Table<Matiere_ChronologiqueForme> Matiere_ChronologiqueForme { get { return this.GetTable<Matiere_ChronologiqueForme>(); } }
        public Table<Matiere_ChronologiqueGestion> Matiere_ChronologiqueGestion { get { return this.GetTable<Matiere_ChronologiqueGestion>(); } }
        public Table<Matiere_ChronologiqueGestionLock> Matiere_ChronologiqueGestionLock { get { return this.GetTable<Matiere_ChronologiqueGestionLock>(); } }
        public Table<Matiere_ChronologiqueHistorique> Matiere_ChronologiqueHistorique { get { return this.GetTable<Matiere_ChronologiqueHistorique>(); } }
        public Table<Matiere_ChronologiqueNoticeObvoLio> Matiere_ChronologiqueNoticeObvoLio { get { return this.GetTable<Matiere_ChronologiqueNoticeObvoLio>(); } }
        public Table<Matiere_ControleAction> Matiere_ControleAction { get { return this.GetTable<Matiere_ControleAction>(); } }
        public Table<Matiere_GenreForme> Matiere_GenreForme { get { return this.GetTable<Matiere_GenreForme>(); } }
        public Table<Matiere_GenreFormeBlockGestion> Matiere_GenreFormeBlockGestion { get { return this.GetTable<Matiere_GenreFormeBlockGestion>(); } }
        public Table<Matiere_GenreFormeForme> Matiere_GenreFormeForme { get { return this.GetTable<Matiere_GenreFormeForme>(); } }
        public Table<Matiere_GenreFormeGestion> Matiere_GenreFormeGestion { get { return this.GetTable<Matiere_GenreFormeGestion>(); } }
        public Table<Matiere_GenreFormeGestionLock> Matiere_GenreFormeGestionLock { get { return this.GetTable<Matiere_GenreFormeGestionLock>(); } }
        public Table<Matiere_GenreFormeHistorique> Matiere_GenreFormeHistorique { get { return this.GetTable<Matiere_GenreFormeHistorique>(); } }
        public Table<Matiere_GenreFormeNoticeObvoLio> Matiere_GenreFormeNoticeObvoLio { get { return this.GetTable<Matiere_GenreFormeNoticeObvoLio>(); } }
        public Table<Matiere_Geographique> Matiere_Geographique { get { return this.GetTable<Matiere_Geographique>(); } }
        public Table<Matiere_GeographiqueBlockGestion> Matiere_GeographiqueBlockGestion { get { return this.GetTable<Matiere_GeographiqueBlockGestion>(); } }
        public Table<Matiere_GeographiqueForme> Matiere_GeographiqueForme { get { return this.GetTable<Matiere_GeographiqueForme>(); } }
        public Table<Matiere_GeographiqueGestion> Matiere_GeographiqueGestion { get { return this.GetTable<Matiere_GeographiqueGestion>(); } }
        public Table<Matiere_GeographiqueGestionLock> Matiere_GeographiqueGestionLock { get { return this.GetTable<Matiere_GeographiqueGestionLock>(); } }
        public Table<Matiere_GeographiqueHistorique> Matiere_GeographiqueHistorique { get { return this.GetTable<Matiere_GeographiqueHistorique>(); } }
        public Table<Matiere_GeographiqueNoticeObvoLio> Matiere_GeographiqueNoticeObvoLio { get { return this.GetTable<Matiere_GeographiqueNoticeObvoLio>(); } }
        public Table<Matiere_NomCommun> Matiere_NomCommun { get { return this.GetTable<Matiere_NomCommun>(); } }
        public Table<Matiere_NomCommunBlockGestion> Matiere_NomCommunBlockGestion { get { return this.GetTable<Matiere_NomCommunBlockGestion>(); } }
        public Table<Matiere_NomCommunForme> Matiere_NomCommunForme { get { return this.GetTable<Matiere_NomCommunForme>(); } }
        public Table<Matiere_NomCommunGestion> Matiere_NomCommunGestion { get { return this.GetTable<Matiere_NomCommunGestion>(); } }
        public Table<Matiere_NomCommunGestionLock> Matiere_NomCommunGestionLock { get { return this.GetTable<Matiere_NomCommunGestionLock>(); } }
        public Table<Matiere_NomCommunHistorique> Matiere_NomCommunHistorique { get { return this.GetTable<Matiere_NomCommunHistorique>(); } }
        public Table<Matiere_NomCommunNoticeObvoLio> Matiere_NomCommunNoticeObvoLio { get { return this.GetTable<Matiere_NomCommunNoticeObvoLio>(); } }
        public Table<Matiere_Oeuvre> Matiere_Oeuvre { get { return this.GetTable<Matiere_Oeuvre>(); } }
        public Table<Matiere_OeuvreBlockGestion> Matiere_OeuvreBlockGestion { get { return this.GetTable<Matiere_OeuvreBlockGestion>(); } }
        public Table<Matiere_OeuvreForme> Matiere_OeuvreForme { get { return this.GetTable<Matiere_OeuvreForme>(); } }
        public Table<Matiere_OeuvreGestion> Matiere_OeuvreGestion { get { return this.GetTable<Matiere_OeuvreGestion>(); } }
        public Table<Matiere_OeuvreGestionLock> Matiere_OeuvreGestionLock { get { return this.GetTable<Matiere_OeuvreGestionLock>(); } }
        public Table<Matiere_OeuvreHistorique> Matiere_OeuvreHistorique { get { return this.GetTable<Matiere_OeuvreHistorique>(); } }
        public Table<Matiere_OeuvreNoticeObvoLio> Matiere_OeuvreNoticeObvoLio { get { return this.GetTable<Matiere_OeuvreNoticeObvoLio>(); } }
        public Table<Matiere_Serie> Matiere_Serie { get { return this.GetTable<Matiere_Serie>(); } }
        public Table<Matiere_SerieBlockGestion> Matiere_SerieBlockGestion { get { return this.GetTable<Matiere_SerieBlockGestion>(); } }
        public Table<Matiere_SerieForme> Matiere_SerieForme { get { return this.GetTable<Matiere_SerieForme>(); } }
        public Table<Matiere_SerieGestion> Matiere_SerieGestion { get { return this.GetTable<Matiere_SerieGestion>(); } }
        public Table<Matiere_SerieGestionLock> Matiere_SerieGestionLock { get { return this.GetTable<Matiere_SerieGestionLock>(); } }
        public Table<Matiere_SerieHistorique> Matiere_SerieHistorique { get { return this.GetTable<Matiere_SerieHistorique>(); } }
        public Table<Matiere_SerieNoticeObvoLio> Matiere_SerieNoticeObvoLio { get { return this.GetTable<Matiere_SerieNoticeObvoLio>(); } }
        public Table<Matiere_TypeAutorite> Matiere_TypeAutorite { get { return this.GetTable<Matiere_TypeAutorite>(); } }
        public Table<Matiere_TypeEmploi> Matiere_TypeEmploi { get { return this.GetTable<Matiere_TypeEmploi>(); } }
        public Table<Matiere_TypeSubGeo> Matiere_TypeSubGeo { get { return this.GetTable<Matiere_TypeSubGeo>(); } }
        public Table<Migration_Configuration> Migration_Configuration { get { return this.GetTable<Migration_Configuration>(); } }
        public Table<Migration_Job> Migration_Job { get { return this.GetTable<Migration_Job>(); } }
        public Table<Migration_TableGroup> Migration_TableGroup { get { return this.GetTable<Migration_TableGroup>(); } }
        public Table<MigrationData_ObvoLioNote> MigrationData_ObvoLioNote { get { return this.GetTable<MigrationData_ObvoLioNote>(); } }
        public Table<MigrationData_BTLF> MigrationData_BTLF { get { return this.GetTable<MigrationData_BTLF>(); } }
        public Table<MigrationData_CongresObvoLioLiaisonCollectiviteObvoLio> MigrationData_CongresObvoLioLiaisonCollectiviteObvoLio { get { return this.GetTable<MigrationData_CongresObvoLioLiaisonCollectiviteObvoLio>(); } }
        public Table<MigrationData_Contact_AdresseContact> MigrationData_Contact_AdresseContact { get { return this.GetTable<MigrationData_Contact_AdresseContact>(); } }
        public Table<MigrationData_Contact_AdresseContactCorrection> MigrationData_Contact_AdresseContactCorrection { get { return this.GetTable<MigrationData_Contact_AdresseContactCorrection>(); } }
        public Table<MigrationData_EnregistrementIndexation> MigrationData_EnregistrementIndexation { get { return this.GetTable<MigrationData_EnregistrementIndexation>(); } }
        public Table<MigrationData_Etat> MigrationData_Etat { get { return this.GetTable<MigrationData_Etat>(); } }
        public Table<MigrationData_Import_AuteurInconnuAmbiguite> MigrationData_Import_AuteurInconnuAmbiguite { get { return this.GetTable<MigrationData_Import_AuteurInconnuAmbiguite>(); } }
        public Table<MigrationData_Import_AuteurInconnuExclusion> MigrationData_Import_AuteurInconnuExclusion { get { return this.GetTable<MigrationData_Import_AuteurInconnuExclusion>(); } }
        public Table<MigrationData_Import_CorrespondanceCategorie> MigrationData_Import_CorrespondanceCategorie { get { return this.GetTable<MigrationData_Import_CorrespondanceCategorie>(); } }
        public Table<MigrationData_Import_CorrespondanceD1> MigrationData_Import_CorrespondanceD1 { get { return this.GetTable<MigrationData_Import_CorrespondanceD1>(); } }
        public Table<MigrationData_Import_CorrespondanceD2> MigrationData_Import_CorrespondanceD2 { get { return this.GetTable<MigrationData_Import_CorrespondanceD2>(); } }
        public Table<MigrationData_Import_CorrespondanceDewey> MigrationData_Import_CorrespondanceDewey { get { return this.GetTable<MigrationData_Import_CorrespondanceDewey>(); } }
        public Table<MigrationData_Import_CorrespondanceGenre> MigrationData_Import_CorrespondanceGenre { get { return this.GetTable<MigrationData_Import_CorrespondanceGenre>(); } }
        public Table<MigrationData_Import_CorrespondancePublic> MigrationData_Import_CorrespondancePublic { get { return this.GetTable<MigrationData_Import_CorrespondancePublic>(); } }
        public Table<MigrationData_Import_CorrespondanceSpecialite> MigrationData_Import_CorrespondanceSpecialite { get { return this.GetTable<MigrationData_Import_CorrespondanceSpecialite>(); } }
        public Table<MigrationData_Import_Dewey> MigrationData_Import_Dewey { get { return this.GetTable<MigrationData_Import_Dewey>(); } }
        public Table<MigrationData_Import_DeweyLH> MigrationData_Import_DeweyLH { get { return this.GetTable<MigrationData_Import_DeweyLH>(); } }
        public Table<MigrationData_Import_DeweyLHCalcul> MigrationData_Import_DeweyLHCalcul { get { return this.GetTable<MigrationData_Import_DeweyLHCalcul>(); } }
        public Table<MigrationData_Import_ExclusionRapprochement> MigrationData_Import_ExclusionRapprochement { get { return this.GetTable<MigrationData_Import_ExclusionRapprochement>(); } }
        public Table<MigrationData_Import_FamilleCategorie> MigrationData_Import_FamilleCategorie { get { return this.GetTable<MigrationData_Import_FamilleCategorie>(); } }
        public Table<MigrationData_Import_Genres> MigrationData_Import_Genres { get { return this.GetTable<MigrationData_Import_Genres>(); } }
        public Table<MigrationData_Import_GenresPublicsLiens> MigrationData_Import_GenresPublicsLiens { get { return this.GetTable<MigrationData_Import_GenresPublicsLiens>(); } }
        public Table<MigrationData_Import_LeveeAmbiguite> MigrationData_Import_LeveeAmbiguite { get { return this.GetTable<MigrationData_Import_LeveeAmbiguite>(); } }
        public Table<MigrationData_Import_Lexique> MigrationData_Import_Lexique { get { return this.GetTable<MigrationData_Import_Lexique>(); } }
        public Table<MigrationData_Import_LiensDeComm> MigrationData_Import_LiensDeComm { get { return this.GetTable<MigrationData_Import_LiensDeComm>(); } }
        public Table<MigrationData_Import_ManifColl> MigrationData_Import_ManifColl { get { return this.GetTable<MigrationData_Import_ManifColl>(); } }
        public Table<MigrationData_Import_NotationGeo> MigrationData_Import_NotationGeo { get { return this.GetTable<MigrationData_Import_NotationGeo>(); } }
        public Table<MigrationData_Import_Publics> MigrationData_Import_Publics { get { return this.GetTable<MigrationData_Import_Publics>(); } }
        public Table<MigrationData_Import_PublicsLiens> MigrationData_Import_PublicsLiens { get { return this.GetTable<MigrationData_Import_PublicsLiens>(); } }
        public Table<MigrationData_Import_RespMaj> MigrationData_Import_RespMaj { get { return this.GetTable<MigrationData_Import_RespMaj>(); } }
        public Table<MigrationData_Import_Specialite> MigrationData_Import_Specialite { get { return this.GetTable<MigrationData_Import_Specialite>(); } }
        public Table<MigrationData_Import_Themes> MigrationData_Import_Themes { get { return this.GetTable<MigrationData_Import_Themes>(); } }
        public Table<MigrationData_Import_ThemesDeweyLiens> MigrationData_Import_ThemesDeweyLiens { get { return this.GetTable<MigrationData_Import_ThemesDeweyLiens>(); } }
        public Table<MigrationData_Import_ThemesGenresLiens> MigrationData_Import_ThemesGenresLiens { get { return this.GetTable<MigrationData_Import_ThemesGenresLiens>(); } }
        public Table<MigrationData_Import_ThemesLiens> MigrationData_Import_ThemesLiens { get { return this.GetTable<MigrationData_Import_ThemesLiens>(); } }
        public Table<MigrationData_Import_ThemesPublicsLiens> MigrationData_Import_ThemesPublicsLiens { get { return this.GetTable<MigrationData_Import_ThemesPublicsLiens>(); } }
        public Table<MigrationData_Info> MigrationData_Info { get { return this.GetTable<MigrationData_Info>(); } }
        public Table<MigrationData_MatiereChrono> MigrationData_MatiereChrono { get { return this.GetTable<MigrationData_MatiereChrono>(); } }
        public Table<MigrationData_Nb_cnonotice_Chapeau> MigrationData_Nb_cnonotice_Chapeau { get { return this.GetTable<MigrationData_Nb_cnonotice_Chapeau>(); } }
        public Table<MigrationData_Nb_cnonotice_Oeuvre> MigrationData_Nb_cnonotice_Oeuvre { get { return this.GetTable<MigrationData_Nb_cnonotice_Oeuvre>(); } }
        public Table<MigrationData_Nb_cnonotice_Produit> MigrationData_Nb_cnonotice_Produit { get { return this.GetTable<MigrationData_Nb_cnonotice_Produit>(); } }
        public Table<MigrationData_Nb_cnonotice_RacineEditoriale> MigrationData_Nb_cnonotice_RacineEditoriale { get { return this.GetTable<MigrationData_Nb_cnonotice_RacineEditoriale>(); } }
        public Table<MigrationData_Nb_cnonotice_rangGT_Oeuvre> MigrationData_Nb_cnonotice_rangGT_Oeuvre { get { return this.GetTable<MigrationData_Nb_cnonotice_rangGT_Oeuvre>(); } }
        public Table<MigrationData_Nb_cnonotice_Revue> MigrationData_Nb_cnonotice_Revue { get { return this.GetTable<MigrationData_Nb_cnonotice_Revue>(); } }
        public Table<MigrationData_OeuvreObvoLioLiaisonAuteurObvoLio> MigrationData_OeuvreObvoLioLiaisonAuteurObvoLio { get { return this.GetTable<MigrationData_OeuvreObvoLioLiaisonAuteurObvoLio>(); } }
        public Table<MigrationData_QuiToIdUtilisateur> MigrationData_QuiToIdUtilisateur { get { return this.GetTable<MigrationData_QuiToIdUtilisateur>(); } }
        public Table<MigrationData_Report_LiensDeComm> MigrationData_Report_LiensDeComm { get { return this.GetTable<MigrationData_Report_LiensDeComm>(); } }
        public Table<MigrationData_Report_SpecialiteMarque> MigrationData_Report_SpecialiteMarque { get { return this.GetTable<MigrationData_Report_SpecialiteMarque>(); } }
        public Table<MigrationData_ResumeNonIdentique> MigrationData_ResumeNonIdentique { get { return this.GetTable<MigrationData_ResumeNonIdentique>(); } }
        public Table<MigrationData_Societe_LienAdministratif> MigrationData_Societe_LienAdministratif { get { return this.GetTable<MigrationData_Societe_LienAdministratif>(); } }
        public Table<MigrationData_Societe_LienAdministratifCorrection> MigrationData_Societe_LienAdministratifCorrection { get { return this.GetTable<MigrationData_Societe_LienAdministratifCorrection>(); } }
        public Table<MigrationData_Societe_LienCommercialisation> MigrationData_Societe_LienCommercialisation { get { return this.GetTable<MigrationData_Societe_LienCommercialisation>(); } }
        public Table<MigrationData_Societe_LienCommercialisationCorrection> MigrationData_Societe_LienCommercialisationCorrection { get { return this.GetTable<MigrationData_Societe_LienCommercialisationCorrection>(); } }
        public Table<MigrationData_Societe_TriageSocietes> MigrationData_Societe_TriageSocietes { get { return this.GetTable<MigrationData_Societe_TriageSocietes>(); } }
        public Table<MigrationData_Tcodetat> MigrationData_Tcodetat { get { return this.GetTable<MigrationData_Tcodetat>(); } }
        public Table<MigrationData_Tcostasoc> MigrationData_Tcostasoc { get { return this.GetTable<MigrationData_Tcostasoc>(); } }
        public Table<MigrationData_TdmcollecObvoLio> MigrationData_TdmcollecObvoLio { get { return this.GetTable<MigrationData_TdmcollecObvoLio>(); } }
        public Table<MigrationData_TdmcollecWelnolia> MigrationData_TdmcollecWelnolia { get { return this.GetTable<MigrationData_TdmcollecWelnolia>(); } }
        public Table<MigrationData_TdmgeograObvoLio> MigrationData_TdmgeograObvoLio { get { return this.GetTable<MigrationData_TdmgeograObvoLio>(); } }
        public Table<MigrationData_TdmnomcomObvoLio> MigrationData_TdmnomcomObvoLio { get { return this.GetTable<MigrationData_TdmnomcomObvoLio>(); } }
        public Table<MigrationData_Tdmnompro2ObvoLio> MigrationData_Tdmnompro2ObvoLio { get { return this.GetTable<MigrationData_Tdmnompro2ObvoLio>(); } }
        public Table<MigrationData_Tdmnompro2Welnolia> MigrationData_Tdmnompro2Welnolia { get { return this.GetTable<MigrationData_Tdmnompro2Welnolia>(); } }
        public Table<MigrationData_TdmnomproObvoLio> MigrationData_TdmnomproObvoLio { get { return this.GetTable<MigrationData_TdmnomproObvoLio>(); } }
        public Table<MigrationData_TdmnomproWelnolia> MigrationData_TdmnomproWelnolia { get { return this.GetTable<MigrationData_TdmnomproWelnolia>(); } }
        public Table<MigrationData_TdmsubdivObvoLio> MigrationData_TdmsubdivObvoLio { get { return this.GetTable<MigrationData_TdmsubdivObvoLio>(); } }
        public Table<MigrationData_TdmsuchroObvoLio> MigrationData_TdmsuchroObvoLio { get { return this.GetTable<MigrationData_TdmsuchroObvoLio>(); } }
        public Table<MigrationData_Tdmtitre2ObvoLio> MigrationData_Tdmtitre2ObvoLio { get { return this.GetTable<MigrationData_Tdmtitre2ObvoLio>(); } }
        public Table<MigrationData_TdmtitreObvoLio> MigrationData_TdmtitreObvoLio { get { return this.GetTable<MigrationData_TdmtitreObvoLio>(); } }
        public Table<MigrationData_TdmtitreWelnolia> MigrationData_TdmtitreWelnolia { get { return this.GetTable<MigrationData_TdmtitreWelnolia>(); } }
        public Table<MigrationData_Tmentresp> MigrationData_Tmentresp { get { return this.GetTable<MigrationData_Tmentresp>(); } }
        public Table<MigrationData_Tmp_EnregistrementFiche_IdActeurJuridiqueProprietaire> MigrationData_Tmp_EnregistrementFiche_IdActeurJuridiqueProprietaire { get { return this.GetTable<MigrationData_Tmp_EnregistrementFiche_IdActeurJuridiqueProprietaire>(); } }
        public Table<MigrationData_Ttitre> MigrationData_Ttitre { get { return this.GetTable<MigrationData_Ttitre>(); } }
        public Table<MigrationData_TtitreTCO> MigrationData_TtitreTCO { get { return this.GetTable<MigrationData_TtitreTCO>(); } }
        public Table<MigrationData_Ttyactsoc> MigrationData_Ttyactsoc { get { return this.GetTable<MigrationData_Ttyactsoc>(); } }
        public Table<MigrationData_Ttyvoie> MigrationData_Ttyvoie { get { return this.GetTable<MigrationData_Ttyvoie>(); } }
        public Table<MigrationData_VedetteMatiere> MigrationData_VedetteMatiere { get { return this.GetTable<MigrationData_VedetteMatiere>(); } }
        public Table<MoyenDeLiaison_Adressable> MoyenDeLiaison_Adressable { get { return this.GetTable<MoyenDeLiaison_Adressable>(); } }
        public Table<MoyenDeLiaison_Adresse> MoyenDeLiaison_Adresse { get { return this.GetTable<MoyenDeLiaison_Adresse>(); } }
        public Table<MoyenDeLiaison_HeritageAdresse> MoyenDeLiaison_HeritageAdresse { get { return this.GetTable<MoyenDeLiaison_HeritageAdresse>(); } }
        public Table<MoyenDeLiaison_LienAdresseTypeAdresse> MoyenDeLiaison_LienAdresseTypeAdresse { get { return this.GetTable<MoyenDeLiaison_LienAdresseTypeAdresse>(); } }
        public Table<MoyenDeLiaison_Telecoordonnee> MoyenDeLiaison_Telecoordonnee { get { return this.GetTable<MoyenDeLiaison_Telecoordonnee>(); } }
        public Table<MoyenDeLiaison_TypeAdresse> MoyenDeLiaison_TypeAdresse { get { return this.GetTable<MoyenDeLiaison_TypeAdresse>(); } }
        public Table<MoyenDeLiaison_TypeService> MoyenDeLiaison_TypeService { get { return this.GetTable<MoyenDeLiaison_TypeService>(); } }
        public Table<MoyenDeLiaison_TypeTelecoordonnee> MoyenDeLiaison_TypeTelecoordonnee { get { return this.GetTable<MoyenDeLiaison_TypeTelecoordonnee>(); } }
        public Table<MoyenDeLiaison_TypeVoie> MoyenDeLiaison_TypeVoie { get { return this.GetTable<MoyenDeLiaison_TypeVoie>(); } }
        public Table<Oeuvre_BlockGestion> Oeuvre_BlockGestion { get { return this.GetTable<Oeuvre_BlockGestion>(); } }
        public Table<Oeuvre_Categorie> Oeuvre_Categorie { get { return this.GetTable<Oeuvre_Categorie>(); } }
        public Table<Oeuvre_ControleAction> Oeuvre_ControleAction { get { return this.GetTable<Oeuvre_ControleAction>(); } }
        public Table<Oeuvre_Genre> Oeuvre_Genre { get { return this.GetTable<Oeuvre_Genre>(); } }
        public Table<Oeuvre_Gestion> Oeuvre_Gestion { get { return this.GetTable<Oeuvre_Gestion>(); } }
        public Table<Oeuvre_GestionLock> Oeuvre_GestionLock { get { return this.GetTable<Oeuvre_GestionLock>(); } }
        public Table<Oeuvre_Historique> Oeuvre_Historique { get { return this.GetTable<Oeuvre_Historique>(); } }
        public Table<Oeuvre_LiaisonAuteur> Oeuvre_LiaisonAuteur { get { return this.GetTable<Oeuvre_LiaisonAuteur>(); } }
        public Table<Oeuvre_LiaisonComprend> Oeuvre_LiaisonComprend { get { return this.GetTable<Oeuvre_LiaisonComprend>(); } }
        public Table<Oeuvre_LiaisonDewey> Oeuvre_LiaisonDewey { get { return this.GetTable<Oeuvre_LiaisonDewey>(); } }
        public Table<Oeuvre_LiaisonGenre> Oeuvre_LiaisonGenre { get { return this.GetTable<Oeuvre_LiaisonGenre>(); } }
        public Table<Oeuvre_LiaisonGenreOeuvre> Oeuvre_LiaisonGenreOeuvre { get { return this.GetTable<Oeuvre_LiaisonGenreOeuvre>(); } }
        public Table<Oeuvre_LiaisonIdentique> Oeuvre_LiaisonIdentique { get { return this.GetTable<Oeuvre_LiaisonIdentique>(); } }
        public Table<Oeuvre_LiaisonLexique> Oeuvre_LiaisonLexique { get { return this.GetTable<Oeuvre_LiaisonLexique>(); } }
        public Table<Oeuvre_LiaisonMatiere> Oeuvre_LiaisonMatiere { get { return this.GetTable<Oeuvre_LiaisonMatiere>(); } }
        public Table<Oeuvre_LiaisonPublic> Oeuvre_LiaisonPublic { get { return this.GetTable<Oeuvre_LiaisonPublic>(); } }
        public Table<Oeuvre_LiaisonRegroupe> Oeuvre_LiaisonRegroupe { get { return this.GetTable<Oeuvre_LiaisonRegroupe>(); } }
        public Table<Oeuvre_LiaisonTheme> Oeuvre_LiaisonTheme { get { return this.GetTable<Oeuvre_LiaisonTheme>(); } }
        public Table<Oeuvre_Media> Oeuvre_Media { get { return this.GetTable<Oeuvre_Media>(); } }
        public Table<Oeuvre_Oeuvre> Oeuvre_Oeuvre { get { return this.GetTable<Oeuvre_Oeuvre>(); } }
        public Table<Oeuvre_PrixLitteraireObtenu> Oeuvre_PrixLitteraireObtenu { get { return this.GetTable<Oeuvre_PrixLitteraireObtenu>(); } }
        public Table<Oeuvre_Type> Oeuvre_Type { get { return this.GetTable<Oeuvre_Type>(); } }
        public Table<Oeuvre_TypeLangue> Oeuvre_TypeLangue { get { return this.GetTable<Oeuvre_TypeLangue>(); } }
        public Table<Onix_List150_Categorie> Onix_List150_Categorie { get { return this.GetTable<Onix_List150_Categorie>(); } }
        public Table<Onix_List17_Contributeur> Onix_List17_Contributeur { get { return this.GetTable<Onix_List17_Contributeur>(); } }
        public Table<Onix_List65_Disponibilite> Onix_List65_Disponibilite { get { return this.GetTable<Onix_List65_Disponibilite>(); } }
        public Table<Onix_List79_RDUE> Onix_List79_RDUE { get { return this.GetTable<Onix_List79_RDUE>(); } }
        public Table<Personne_BlockGestion> Personne_BlockGestion { get { return this.GetTable<Personne_BlockGestion>(); } }
        public Table<Personne_Epoque> Personne_Epoque { get { return this.GetTable<Personne_Epoque>(); } }
        public Table<Personne_Fiche> Personne_Fiche { get { return this.GetTable<Personne_Fiche>(); } }
        public Table<Personne_Forme> Personne_Forme { get { return this.GetTable<Personne_Forme>(); } }
        public Table<Personne_FormeNom> Personne_FormeNom { get { return this.GetTable<Personne_FormeNom>(); } }
        public Table<Personne_Gestion> Personne_Gestion { get { return this.GetTable<Personne_Gestion>(); } }
        public Table<Personne_GestionLock> Personne_GestionLock { get { return this.GetTable<Personne_GestionLock>(); } }
        public Table<Personne_Historique> Personne_Historique { get { return this.GetTable<Personne_Historique>(); } }
        public Table<Personne_Lignee> Personne_Lignee { get { return this.GetTable<Personne_Lignee>(); } }
        public Table<Personne_NoticeObvoLio> Personne_NoticeObvoLio { get { return this.GetTable<Personne_NoticeObvoLio>(); } }
        public Table<Personne_PeriodeHistorique> Personne_PeriodeHistorique { get { return this.GetTable<Personne_PeriodeHistorique>(); } }
        public Table<Personne_PersonnageFictif> Personne_PersonnageFictif { get { return this.GetTable<Personne_PersonnageFictif>(); } }
        public Table<Personne_Personne> Personne_Personne { get { return this.GetTable<Personne_Personne>(); } }
        public Table<Personne_Profession> Personne_Profession { get { return this.GetTable<Personne_Profession>(); } }
        public Table<Personne_TitreNobiliaire> Personne_TitreNobiliaire { get { return this.GetTable<Personne_TitreNobiliaire>(); } }
        public Table<Personne_TitreReligieux> Personne_TitreReligieux { get { return this.GetTable<Personne_TitreReligieux>(); } }
        public Table<Personne_TypeNom> Personne_TypeNom { get { return this.GetTable<Personne_TypeNom>(); } }
        public Table<Personne_TypeQualificatif> Personne_TypeQualificatif { get { return this.GetTable<Personne_TypeQualificatif>(); } }
        public Table<Produit_Produit> Produit_Produit { get { return this.GetTable<Produit_Produit>(); } }
        public Table<Produit_Resultat> Produit_Resultat { get { return this.GetTable<Produit_Resultat>(); } }
        public Table<Produit_TypeResultat> Produit_TypeResultat { get { return this.GetTable<Produit_TypeResultat>(); } }
        public Table<Serie_Appellation> Serie_Appellation { get { return this.GetTable<Serie_Appellation>(); } }
        public Table<Serie_BlockGestion> Serie_BlockGestion { get { return this.GetTable<Serie_BlockGestion>(); } }
        public Table<Serie_Categorie> Serie_Categorie { get { return this.GetTable<Serie_Categorie>(); } }
        public Table<Serie_ControleAction> Serie_ControleAction { get { return this.GetTable<Serie_ControleAction>(); } }
        public Table<Serie_Fiche> Serie_Fiche { get { return this.GetTable<Serie_Fiche>(); } }
        public Table<Serie_Gestion> Serie_Gestion { get { return this.GetTable<Serie_Gestion>(); } }
        public Table<Serie_GestionLock> Serie_GestionLock { get { return this.GetTable<Serie_GestionLock>(); } }
        public Table<Serie_Historique> Serie_Historique { get { return this.GetTable<Serie_Historique>(); } }
        public Table<Serie_Liaison> Serie_Liaison { get { return this.GetTable<Serie_Liaison>(); } }
        public Table<Serie_LiaisonAuteur> Serie_LiaisonAuteur { get { return this.GetTable<Serie_LiaisonAuteur>(); } }
        public Table<Serie_LiaisonObvoLio> Serie_LiaisonObvoLio { get { return this.GetTable<Serie_LiaisonObvoLio>(); } }
        public Table<Serie_LiaisonDewey> Serie_LiaisonDewey { get { return this.GetTable<Serie_LiaisonDewey>(); } }
        public Table<Serie_LiaisonGenre> Serie_LiaisonGenre { get { return this.GetTable<Serie_LiaisonGenre>(); } }
        public Table<Serie_LiaisonMarque> Serie_LiaisonMarque { get { return this.GetTable<Serie_LiaisonMarque>(); } }
        public Table<Serie_LiaisonPublic> Serie_LiaisonPublic { get { return this.GetTable<Serie_LiaisonPublic>(); } }
        public Table<Serie_LiaisonTheme> Serie_LiaisonTheme { get { return this.GetTable<Serie_LiaisonTheme>(); } }
        public Table<Serie_MaterielAccompagnement> Serie_MaterielAccompagnement { get { return this.GetTable<Serie_MaterielAccompagnement>(); } }
        public Table<Serie_Modele> Serie_Modele { get { return this.GetTable<Serie_Modele>(); } }
        public Table<Serie_Periodicite> Serie_Periodicite { get { return this.GetTable<Serie_Periodicite>(); } }
        public Table<Serie_Serie> Serie_Serie { get { return this.GetTable<Serie_Serie>(); } }
        public Table<Serie_TypeAppellation> Serie_TypeAppellation { get { return this.GetTable<Serie_TypeAppellation>(); } }
        public Table<Serie_TypeLiaison> Serie_TypeLiaison { get { return this.GetTable<Serie_TypeLiaison>(); } }
        public Table<Serie_TypeNumerotation> Serie_TypeNumerotation { get { return this.GetTable<Serie_TypeNumerotation>(); } }
        public Table<Serie_TypeTitre> Serie_TypeTitre { get { return this.GetTable<Serie_TypeTitre>(); } }
        public Table<Societe_ActeurJuridique> Societe_ActeurJuridique { get { return this.GetTable<Societe_ActeurJuridique>(); } }
        public Table<Societe_ActiviteDepartementCommercial> Societe_ActiviteDepartementCommercial { get { return this.GetTable<Societe_ActiviteDepartementCommercial>(); } }
        public Table<Societe_ActiviteEdition> Societe_ActiviteEdition { get { return this.GetTable<Societe_ActiviteEdition>(); } }
        public Table<Societe_ActivitePrincipale> Societe_ActivitePrincipale { get { return this.GetTable<Societe_ActivitePrincipale>(); } }
        public Table<Societe_AppellationActeurJuridique> Societe_AppellationActeurJuridique { get { return this.GetTable<Societe_AppellationActeurJuridique>(); } }
        public Table<Societe_AppellationDepartementEditorial> Societe_AppellationDepartementEditorial { get { return this.GetTable<Societe_AppellationDepartementEditorial>(); } }
        public Table<Societe_AppellationMarque> Societe_AppellationMarque { get { return this.GetTable<Societe_AppellationMarque>(); } }
        public Table<Societe_BlockGestionActeurJuridique> Societe_BlockGestionActeurJuridique { get { return this.GetTable<Societe_BlockGestionActeurJuridique>(); } }
        public Table<Societe_BlockGestionDepartementCommercial> Societe_BlockGestionDepartementCommercial { get { return this.GetTable<Societe_BlockGestionDepartementCommercial>(); } }
        public Table<Societe_BlockGestionDepartementEditorial> Societe_BlockGestionDepartementEditorial { get { return this.GetTable<Societe_BlockGestionDepartementEditorial>(); } }
        public Table<Societe_BlockGestionMarque> Societe_BlockGestionMarque { get { return this.GetTable<Societe_BlockGestionMarque>(); } }
        public Table<Societe_CategorieJuridique> Societe_CategorieJuridique { get { return this.GetTable<Societe_CategorieJuridique>(); } }
        public Table<Societe_ContratAuteur> Societe_ContratAuteur { get { return this.GetTable<Societe_ContratAuteur>(); } }
        public Table<Societe_DepartementCommercial> Societe_DepartementCommercial { get { return this.GetTable<Societe_DepartementCommercial>(); } }
        public Table<Societe_DepartementEditorial> Societe_DepartementEditorial { get { return this.GetTable<Societe_DepartementEditorial>(); } }
        public Table<Societe_FormeJuridique> Societe_FormeJuridique { get { return this.GetTable<Societe_FormeJuridique>(); } }
        public Table<Societe_GestionActeurJuridique> Societe_GestionActeurJuridique { get { return this.GetTable<Societe_GestionActeurJuridique>(); } }
        public Table<Societe_GestionDepartementCommercial> Societe_GestionDepartementCommercial { get { return this.GetTable<Societe_GestionDepartementCommercial>(); } }
        public Table<Societe_GestionDepartementEditorial> Societe_GestionDepartementEditorial { get { return this.GetTable<Societe_GestionDepartementEditorial>(); } }
        public Table<Societe_GestionLockActeurJuridique> Societe_GestionLockActeurJuridique { get { return this.GetTable<Societe_GestionLockActeurJuridique>(); } }
        public Table<Societe_GestionLockDepartementCommercial> Societe_GestionLockDepartementCommercial { get { return this.GetTable<Societe_GestionLockDepartementCommercial>(); } }
        public Table<Societe_GestionLockDepartementEditorial> Societe_GestionLockDepartementEditorial { get { return this.GetTable<Societe_GestionLockDepartementEditorial>(); } }
        public Table<Societe_GestionLockMarque> Societe_GestionLockMarque { get { return this.GetTable<Societe_GestionLockMarque>(); } }
        public Table<Societe_GestionMarque> Societe_GestionMarque { get { return this.GetTable<Societe_GestionMarque>(); } }
        public Table<Societe_HistoriqueActeurJuridique> Societe_HistoriqueActeurJuridique { get { return this.GetTable<Societe_HistoriqueActeurJuridique>(); } }
        public Table<Societe_HistoriqueMarque> Societe_HistoriqueMarque { get { return this.GetTable<Societe_HistoriqueMarque>(); } }
        public Table<Societe_IdentifiantNationalActeurJuridique> Societe_IdentifiantNationalActeurJuridique { get { return this.GetTable<Societe_IdentifiantNationalActeurJuridique>(); } }
        public Table<Societe_LibelleActeurJuridique> Societe_LibelleActeurJuridique { get { return this.GetTable<Societe_LibelleActeurJuridique>(); } }
        public Table<Societe_LibelleDepartementEditorial> Societe_LibelleDepartementEditorial { get { return this.GetTable<Societe_LibelleDepartementEditorial>(); } }
        public Table<Societe_LibelleMarque> Societe_LibelleMarque { get { return this.GetTable<Societe_LibelleMarque>(); } }
        public Table<Societe_LienMarqueSegmentISBN> Societe_LienMarqueSegmentISBN { get { return this.GetTable<Societe_LienMarqueSegmentISBN>(); } }
        public Table<Societe_LienRelationnel> Societe_LienRelationnel { get { return this.GetTable<Societe_LienRelationnel>(); } }
        public Table<Societe_Marque> Societe_Marque { get { return this.GetTable<Societe_Marque>(); } }
        public Table<Societe_MarqueHomonyme> Societe_MarqueHomonyme { get { return this.GetTable<Societe_MarqueHomonyme>(); } }
        public Table<Societe_Produit> Societe_Produit { get { return this.GetTable<Societe_Produit>(); } }
        public Table<Societe_RachatMarque> Societe_RachatMarque { get { return this.GetTable<Societe_RachatMarque>(); } }
        public Table<Societe_SegmentationProduit> Societe_SegmentationProduit { get { return this.GetTable<Societe_SegmentationProduit>(); } }
        public Table<Societe_SegmentationProduitMarque> Societe_SegmentationProduitMarque { get { return this.GetTable<Societe_SegmentationProduitMarque>(); } }
        public Table<Societe_Specialite> Societe_Specialite { get { return this.GetTable<Societe_Specialite>(); } }
        public Table<Societe_SpecialiteMarque> Societe_SpecialiteMarque { get { return this.GetTable<Societe_SpecialiteMarque>(); } }
        public Table<Societe_TypeAnnonceurLH> Societe_TypeAnnonceurLH { get { return this.GetTable<Societe_TypeAnnonceurLH>(); } }
        public Table<Societe_TypeContratAuteur> Societe_TypeContratAuteur { get { return this.GetTable<Societe_TypeContratAuteur>(); } }
        public Table<Societe_TypeIdentifiantNational> Societe_TypeIdentifiantNational { get { return this.GetTable<Societe_TypeIdentifiantNational>(); } }
        public Table<Societe_TypeLibelle> Societe_TypeLibelle { get { return this.GetTable<Societe_TypeLibelle>(); } }
        public Table<SuiviProduction_Fichiers> SuiviProduction_Fichiers { get { return this.GetTable<SuiviProduction_Fichiers>(); } }
        public Table<SuiviProduction_Fichiers_20260115> SuiviProduction_Fichiers_20260115 { get { return this.GetTable<SuiviProduction_Fichiers_20260115>(); } }
        public Table<SuiviProduction_Fichiersold> SuiviProduction_Fichiersold { get { return this.GetTable<SuiviProduction_Fichiersold>(); } }
        public Table<SuiviProduction_Parametre_Absent_Raison> SuiviProduction_Parametre_Absent_Raison { get { return this.GetTable<SuiviProduction_Parametre_Absent_Raison>(); } }
        public Table<SuiviProduction_Parametre_Jour_Ferie> SuiviProduction_Parametre_Jour_Ferie { get { return this.GetTable<SuiviProduction_Parametre_Jour_Ferie>(); } }
        public Table<SuiviProduction_Parametre_Jour_Repos_Hebdo> SuiviProduction_Parametre_Jour_Repos_Hebdo { get { return this.GetTable<SuiviProduction_Parametre_Jour_Repos_Hebdo>(); } }
        public Table<SuiviProduction_Parametre_Mode> SuiviProduction_Parametre_Mode { get { return this.GetTable<SuiviProduction_Parametre_Mode>(); } }
        public Table<SuiviProduction_Parametre_Utilisateur> SuiviProduction_Parametre_Utilisateur { get { return this.GetTable<SuiviProduction_Parametre_Utilisateur>(); } }
        public Table<SuiviProduction_Parametre_Utilisateur_Mode> SuiviProduction_Parametre_Utilisateur_Mode { get { return this.GetTable<SuiviProduction_Parametre_Utilisateur_Mode>(); } }
        public Table<SuiviProduction_Planning_Jour> SuiviProduction_Planning_Jour { get { return this.GetTable<SuiviProduction_Planning_Jour>(); } }
        public Table<SuiviProduction_Planning_Utilisateur> SuiviProduction_Planning_Utilisateur { get { return this.GetTable<SuiviProduction_Planning_Utilisateur>(); } }
        public Table<SuiviProduction_Template> SuiviProduction_Template { get { return this.GetTable<SuiviProduction_Template>(); } }
        public Table<SuiviProduction_TemplateExecution> SuiviProduction_TemplateExecution { get { return this.GetTable<SuiviProduction_TemplateExecution>(); } }
        public Table<SuiviProduction_TemplateExecutionField> SuiviProduction_TemplateExecutionField { get { return this.GetTable<SuiviProduction_TemplateExecutionField>(); } }
        public Table<SuiviProduction_TemplateExecutionSheet> SuiviProduction_TemplateExecutionSheet { get { return this.GetTable<SuiviProduction_TemplateExecutionSheet>(); } }
        public Table<SuiviProduction_TemplateField> SuiviProduction_TemplateField { get { return this.GetTable<SuiviProduction_TemplateField>(); } }
        public Table<SuiviProduction_TemplateFieldTypeValeur> SuiviProduction_TemplateFieldTypeValeur { get { return this.GetTable<SuiviProduction_TemplateFieldTypeValeur>(); } }
        public Table<SuiviProduction_TemplateSheet> SuiviProduction_TemplateSheet { get { return this.GetTable<SuiviProduction_TemplateSheet>(); } }
        public Table<Systeme_ControleAction> Systeme_ControleAction { get { return this.GetTable<Systeme_ControleAction>(); } }
        public Table<Systeme_ControleActionHistorique> Systeme_ControleActionHistorique { get { return this.GetTable<Systeme_ControleActionHistorique>(); } }
        public Table<Systeme_Fournisseur> Systeme_Fournisseur { get { return this.GetTable<Systeme_Fournisseur>(); } }
        public Table<Systeme_Habilitation> Systeme_Habilitation { get { return this.GetTable<Systeme_Habilitation>(); } }
        public Table<Systeme_Pole> Systeme_Pole { get { return this.GetTable<Systeme_Pole>(); } }
        public Table<Systeme_Profil> Systeme_Profil { get { return this.GetTable<Systeme_Profil>(); } }
        public Table<Systeme_ProfilHabilitation> Systeme_ProfilHabilitation { get { return this.GetTable<Systeme_ProfilHabilitation>(); } }
        public Table<Systeme_RequeteSauvee> Systeme_RequeteSauvee { get { return this.GetTable<Systeme_RequeteSauvee>(); } }
        public Table<Systeme_Serveur> Systeme_Serveur { get { return this.GetTable<Systeme_Serveur>(); } }
        public Table<Systeme_Settings> Systeme_Settings { get { return this.GetTable<Systeme_Settings>(); } }
        public Table<Systeme_TableCloseUpdate> Systeme_TableCloseUpdate { get { return this.GetTable<Systeme_TableCloseUpdate>(); } }
        public Table<Systeme_TransactionEtat> Systeme_TransactionEtat { get { return this.GetTable<Systeme_TransactionEtat>(); } }
        public Table<Systeme_TypeControleAction> Systeme_TypeControleAction { get { return this.GetTable<Systeme_TypeControleAction>(); } }
        public Table<Systeme_TypePole> Systeme_TypePole { get { return this.GetTable<Systeme_TypePole>(); } }
        public Table<Systeme_TypeRequeteSauvee> Systeme_TypeRequeteSauvee { get { return this.GetTable<Systeme_TypeRequeteSauvee>(); } }
        public Table<Systeme_TypeUtilisateur> Systeme_TypeUtilisateur { get { return this.GetTable<Systeme_TypeUtilisateur>(); } }
        public Table<Systeme_Utilisateur> Systeme_Utilisateur { get { return this.GetTable<Systeme_Utilisateur>(); } }
        public Table<Systeme_UtilisateurProfil> Systeme_UtilisateurProfil { get { return this.GetTable<Systeme_UtilisateurProfil>(); } }
        public Table<Systeme_UtilisateurSetting> Systeme_UtilisateurSetting { get { return this.GetTable<Systeme_UtilisateurSetting>(); } }
        /// <summary>
        /// Read and written by LogUtilisateurTransaction, which trims each user's rows so that at
        /// most five remain after an audited submit.
        /// </summary>
        public Table<Systeme_UtilisateurTransaction> Systeme_UtilisateurTransaction { get { return this.GetTable<Systeme_UtilisateurTransaction>(); } }
        public Table<Systeme_UtilisateurUsage> Systeme_UtilisateurUsage { get { return this.GetTable<Systeme_UtilisateurUsage>(); } }
        public Table<TitreForme_BlockGestionExposition> TitreForme_BlockGestionExposition { get { return this.GetTable<TitreForme_BlockGestionExposition>(); } }
        public Table<TitreForme_BlockGestionTitreForme> TitreForme_BlockGestionTitreForme { get { return this.GetTable<TitreForme_BlockGestionTitreForme>(); } }
        public Table<TitreForme_Categorie> TitreForme_Categorie { get { return this.GetTable<TitreForme_Categorie>(); } }
        public Table<TitreForme_Exposition> TitreForme_Exposition { get { return this.GetTable<TitreForme_Exposition>(); } }
        public Table<TitreForme_GestionExposition> TitreForme_GestionExposition { get { return this.GetTable<TitreForme_GestionExposition>(); } }
        public Table<TitreForme_GestionLockExposition> TitreForme_GestionLockExposition { get { return this.GetTable<TitreForme_GestionLockExposition>(); } }
        public Table<TitreForme_GestionLockTitreForme> TitreForme_GestionLockTitreForme { get { return this.GetTable<TitreForme_GestionLockTitreForme>(); } }
        public Table<TitreForme_GestionTitreForme> TitreForme_GestionTitreForme { get { return this.GetTable<TitreForme_GestionTitreForme>(); } }
        public Table<TitreForme_HistoriqueExposition> TitreForme_HistoriqueExposition { get { return this.GetTable<TitreForme_HistoriqueExposition>(); } }
        public Table<TitreForme_HistoriqueTitreForme> TitreForme_HistoriqueTitreForme { get { return this.GetTable<TitreForme_HistoriqueTitreForme>(); } }
        public Table<TitreForme_LiaisonCollectiviteOrganisatrice> TitreForme_LiaisonCollectiviteOrganisatrice { get { return this.GetTable<TitreForme_LiaisonCollectiviteOrganisatrice>(); } }
        public Table<TitreForme_TitreForme> TitreForme_TitreForme { get { return this.GetTable<TitreForme_TitreForme>(); } }
        public Table<Ws_ActivitePrincipaleEdition> Ws_ActivitePrincipaleEdition { get { return this.GetTable<Ws_ActivitePrincipaleEdition>(); } }
        public Table<Ws_Application> Ws_Application { get { return this.GetTable<Ws_Application>(); } }
        public Table<Ws_Authentification> Ws_Authentification { get { return this.GetTable<Ws_Authentification>(); } }
        public Table<Ws_DroitUtilisation> Ws_DroitUtilisation { get { return this.GetTable<Ws_DroitUtilisation>(); } }
        public Table<Ws_FormeCategorieJuridique> Ws_FormeCategorieJuridique { get { return this.GetTable<Ws_FormeCategorieJuridique>(); } }
        public Table<Ws_Request> Ws_Request { get { return this.GetTable<Ws_Request>(); } }
        public Table<Ws_Response> Ws_Response { get { return this.GetTable<Ws_Response>(); } }
        public Table<Ws_Utilisateur> Ws_Utilisateur { get { return this.GetTable<Ws_Utilisateur>(); } }

        #endregion
    }
}
