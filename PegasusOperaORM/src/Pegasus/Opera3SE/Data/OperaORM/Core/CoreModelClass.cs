/*
 * Base class for Entity Framework entities that supplies the shared integer key and the helpers
 * that reach the entity's owning context. ParentContext returns an explicitly assigned context, or
 * otherwise recovers one by reflection from a field named _entityWrapper and maps it through
 * DatabaseContextList. NewId, JxNewId, LockRecord and UnlockRecord all need that context plus the
 * subclass's GetTableName.
 */
using Pegasus.Opera3SE.Data.OperaORM.Locking;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Reflection;

namespace Pegasus.Opera3SE.Data.OperaORM.Core
{
    public abstract class CoreModelClass
    {
        public abstract string GetTableName();

        private CoreContext hiddenParentContext = null;

        [NotMapped]
        public CoreContext ParentContext
        {
            // An assigned context takes precedence; otherwise the reflection lookup runs again on
            // every get, with no caching.
            get { return (hiddenParentContext != null ? hiddenParentContext : GetDbContextFromEntity(this)); }
            set { this.hiddenParentContext = value; }
        }

        private CoreContext GetDbContextFromEntity(object entity)
        {
            var objectContext = this.GetObjectContextFromEntity(entity);

            if (objectContext == null) return null;

            // Passing false means the wrapper DbContext does not own the ObjectContext, so
            // disposing it leaves the underlying context open.
            var dbContext = new DbContext(objectContext, false);
            return DatabaseContextList.GetMyContext(dbContext);
        }

        private ObjectContext GetObjectContextFromEntity(object entity)
        {
            var fieldInfo = entity.GetType().GetField("_entityWrapper");

            // Instances without this field get null here, so ParentContext is null unless one was
            // assigned.
            if (fieldInfo == null) return null;

            var wrapper = fieldInfo.GetValue(entity);
            var propertyInfo = wrapper.GetType().GetProperty("Context");
            var objectContext = (ObjectContext)propertyInfo.GetValue(wrapper, null);

            return objectContext;
        }

        /// <summary>
        /// DatabaseGeneratedOption.None means the database will not generate the id, so code must
        /// set it, for example from NewId, before the record is saved.
        /// </summary>
        [Column("id")]
        [Key]
        [Display(Name = "Unique ID")]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Required(ErrorMessage = "Unique ID must be specified")]
        public virtual int RecordId { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordId' instead.", true)]
        public virtual int _id { get; set; }

        /// <summary>
        /// Returns a new record identifier
        /// </summary>
        public int NewId()
        {
            // -1 comes back when no context can be found.
            int newId = -1;

            if (this.ParentContext != null)
                newId = this.ParentContext.GetNewRecordIdBatch(this.GetTableName(), 1);

            return newId;
        }
        
        /// <summary>
        /// Returns a new jx record identifier
        /// </summary>
        public int JxNewId()
        {
            // -7 comes back when no context can be found.
            int newId = -7;

            if (this.ParentContext != null)
                newId = this.ParentContext.GetNewJXRecordIdBatch(this.GetTableName(), 1);

            return newId;
        }

        public string GetPwxGuid()
        {
            // Gives 32 hex characters with the hyphens removed.
            return Guid.NewGuid().ToString().Replace("-", String.Empty);
        }

        /// <summary>
        /// Returns the current date and time
        /// </summary>
        public DateTime Now()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Locks the specified record
        /// </summary>
        public bool LockRecord()
        {
            bool result = false;

            if (this.ParentContext != null)
            {            
                // The lock is keyed by this entity's table name and RecordId.
                OperaLockingResultModel locking = this.ParentContext.DataLockingManager.SetTableRecordLock(this.ParentContext.Database.Connection as SqlConnection, this.GetTableName(), this.RecordId);
                result = locking.OperaLockingResult;
            }
            else
            {
                // Unlike NewId, locking throws when there is no context instead of returning a
                // failure value.
                throw new Exception("Cannot obtain parent context in order to attempt to lock the record");
            }

            return result;
        }

        /// <summary>
        /// Unlocks the specified record
        /// </summary>
        public void UnlockRecord()
        {
            if (this.ParentContext != null)
            {
                this.ParentContext.DataLockingManager.SetTableRecordUnlock(this.ParentContext.Database.Connection as SqlConnection, this.GetTableName(), this.RecordId);
            }
            else
            {
                throw new Exception("Cannot obtain parent context in order to attempt to lock the record");
            }
        }

        /// <summary>
        /// The base version does nothing, so subclasses may override it.
        /// </summary>
        internal virtual void PreSave(CoreContext context)
        {
        }

        protected string ___InsertText(string ___source, string ___destination, int ___startPosition, int ___length)
        {
            // The source is forced to exactly ___length characters. For example, source "AB",
            // destination "XYZW", start 1 and length 3 give "X" + "AB " + "", which is "XAB ",
            // because the padded destination has nothing beyond position 4.
            ___source = ___source.PadRight(___length).Substring(0, ___length);
            ___destination = ___destination.EmptyIfNull().PadRight(___startPosition + ___length);
            return (___startPosition > 0 ? ___destination.Substring(0, ___startPosition) : String.Empty) + ___source + (___destination.Length > ___startPosition + ___length ? ___destination.Substring(___startPosition + ___length) : String.Empty);
        }
    }
}
