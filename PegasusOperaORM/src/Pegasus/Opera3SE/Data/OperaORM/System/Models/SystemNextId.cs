/*
 * Maps one row of the nextid table: a table name and an integer next id, plus creation and
 * modification dates and a state flag. The three-argument constructor attaches the owning
 * SystemDatabase and, if asked, fills in defaults and a new record id. CopyRecord starts a fluent
 * request. Its WithFields and ExceptFields choose which of Nextid, RecordStatus and Tablename get
 * copied. Into writes those fields onto an existing instance, and AsSystemNextId writes them onto
 * a new one, taken from the context when there is one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
   /// <summary>
   /// The Table attribute and both table-name methods all give "nextid", so they must be changed
   /// together if the table is renamed.
   /// </summary>
   [Table("nextid")]
    public class SystemNextId : CoreModelClass
    {
		//Implementation of 'GetTableName()'
		public override string GetTableName()
		{
			return "nextid";
		}

		public static string GetDatabaseTableName()
		{
			return "nextid";
		}


       //CONSTRUCTORS
		public SystemNextId() { }

		/// <summary>
		/// The two flags work independently. Passing false, false gives an entity with only its
		/// context set, while the parameterless constructor leaves even the context unset.
		/// </summary>
		public SystemNextId(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                this.SetNewRecordId();
        }
		/// <summary>
		/// Defaults are an empty table name, a next id of 1 and state 1, which RecordStatusType
		/// reads as Active. Both dates come from the base class Now.
		/// </summary>
		public void SetDefaultValues() 
		{
			
			
			Tablename = "";
			
			
			Nextid = 1;
			
			RecordCreationDate = this.Now();
			
			RecordLastModifiedDate = this.Now();
			
			RecordStatus = 1;
			
		}

		/// <summary>
		/// Overwrites any existing RecordId with a value from the base class NewId, so calling it
		/// on a loaded row changes that row's id.
		/// </summary>
		public void SetNewRecordId() 
		{
			
			this.RecordId = NewId();
			
		}

        /// <summary>
        /// Each call returns a new request with empty field lists, so selections never carry over
        /// from one copy to the next.
        /// </summary>
        public SystemNextIdCopyRecordRequest CopyRecord()
        {
            return new SystemNextIdCopyRecordRequest(this);
        }

        #region PROPERTIES
#pragma warning disable CS3008
		/// <summary> Database field SS_SYSTEM.table_name </summary>
		/// <value> Database field type 1 </value>
		[Column("tablename")]
		[Display(Name = "TABLENAME")]
		
		public virtual global::System.String Tablename {get; set;}

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'Tablename' </summary>
		[NotMapped, Obsolete("Use property 'Tablename' instead.", true)]
		public virtual global::System.String _tablename {get; set;}
		
		
		/// <summary> Database field SS_SYSTEM.next_id </summary>
		/// <value> Database field type 3 </value>
		[Column("nextid")]
		[Display(Name = "NEXTID")]
		
		public virtual global::System.Int32 Nextid {get; set;}

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'Nextid' </summary>
		[NotMapped, Obsolete("Use property 'Nextid' instead.", true)]
		public virtual global::System.Int32 _nextid {get; set;}
		
		
		/// <summary> Standard Date/Time field [TABLENAME].rec_cdate </summary>
		/// <value> Database field type 10 </value>
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		[Column("datecreated")]
		[Display(Name = "Date created")]
		
		public virtual global::System.DateTime RecordCreationDate {get; set; }

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'RecordCreationDate' </summary>
		[NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
		public virtual global::System.DateTime _datecreated {get; set; }
		
		
		/// <summary> Standard Date/Time field [TABLENAME].datemodified </summary>
		/// <value> Database field type 10 </value>
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		[Column("datemodified")]
		[Display(Name = "Date modified")]
		
		public virtual global::System.DateTime RecordLastModifiedDate {get; set; }

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'RecordLastModifiedDate' </summary>
		[NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
		public virtual global::System.DateTime _datemodified {get; set; }
		
		
		/// <summary> Active record flag &apos;N&apos;=Normal, &apos;D&apos; = delete [TABLENAME].state </summary>
		/// <value> Database field type 2 </value>
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		[Column("state")]
		[Display(Name = "State")]
		
		public virtual global::System.Int16 RecordStatus {get; set; }

		/// <summary> This is a not_mapped property for legacy usage only, replaced by 'RecordStatus' </summary>
		[NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual global::System.Int16  _state {get; set; }
		
		
		/// <summary>
		/// A view derived from RecordStatus. NotMapped keeps it out of the column mapping, so it
		/// has no storage of its own.
		/// </summary>
		[NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 transaction = 3;

                // Example: RecordStatus 3 gives Transaction, while 0 or 4 falls through to
                // UnknownType.
                return RecordStatus == active
                    ? RecordStatusTypes.Active
                    : RecordStatus == deleted
                     ? RecordStatusTypes.Deleted
                     : RecordStatus == transaction
                     ? RecordStatusTypes.Transaction
                     : RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Any other value passed to the
                // setter leaves RecordStatus as it was.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
		#pragma warning restore
        #endregion


		/// <summary>
		/// Holds the source entity and two field filters. The filters are only read inside Into, so
		/// one request can be applied to several targets.
		/// </summary>
		public class SystemNextIdCopyRecordRequest
        {
            private SystemNextId ParentEntity { get; set; }

            private SystemNextId TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty inclusion list means every field may be copied.
            /// </summary>
            private List<SystemNextId.Fields> IncludedFields { get; set; } = new List<SystemNextId.Fields>();

            private List<SystemNextId.Fields> ExcludedFields { get; set; } = new List<SystemNextId.Fields>();

            public SystemNextIdCopyRecordRequest(SystemNextId entity)
            {
                this.ParentEntity = entity;
            }

            public SystemNextIdCopyRecordRequest WithFields(SystemNextId.Fields field, params SystemNextId.Fields[] fields)
            {
                // Replaces any earlier list instead of adding to it, so WithFields(Tablename)
                // followed by WithFields(Nextid) copies only Nextid. The first argument is added
                // last, which is harmless because Into only checks Contains.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces the list the same way as WithFields. An exclusion wins over an inclusion,
            /// so WithFields(Nextid).ExceptFields(Nextid) copies nothing.
            /// </summary>
            public SystemNextIdCopyRecordRequest ExceptFields(SystemNextId.Fields field, params SystemNextId.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }
            /// <summary>
            /// Copies only the three members of Fields; the target's RecordId, dates and
            /// ParentContext stay as they were.
            /// </summary>
            public void Into(SystemNextId template)
			{
				
                // Example: with neither list set, all three fields are copied; after
                // WithFields(Tablename, RecordStatus), Nextid is skipped.
                if (!this.ExcludedFields.Contains(SystemNextId.Fields.Nextid)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemNextId.Fields.Nextid)))
                {
                    template.Nextid = this.ParentEntity.Nextid;
                }
				
                if (!this.ExcludedFields.Contains(SystemNextId.Fields.RecordStatus)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemNextId.Fields.RecordStatus)))
                {
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                }
				
                if (!this.ExcludedFields.Contains(SystemNextId.Fields.Tablename)
                    && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(SystemNextId.Fields.Tablename)))
                {
                    template.Tablename = this.ParentEntity.Tablename;
                }
				
			}

            /// <summary>
            /// With a context, the target comes from GetNewSystemNextId(false, true). Without one,
            /// it is a bare instance with no defaults and no record id. The selected fields are
            /// then copied onto it.
            /// </summary>
            public SystemNextId AsSystemNextId()
            {
                var newEntity = this.ParentEntity.ParentContext != null
                                ? ((SystemDatabase)this.ParentEntity.ParentContext).GetNewSystemNextId(false, true)
                                : new SystemNextId();

                this.Into(newEntity);

                return newEntity;
            }
        }
        /// <summary>
        /// A list of properties that can be passed as parameters and combined.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member names a property that can be copied. Making another property copyable
            /// needs both a member here and a matching block in Into.
            /// </summary>
            Nextid,
			RecordStatus,
			Tablename,
		}
	}
}
