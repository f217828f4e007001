using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.Entity.Infrastructure;
using System.Collections.Generic;
using System.Data.Entity;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.System.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.System.Models
{
    /// <summary>
    /// Base entity object for "PWXServiceUpdate" for SystemDatabase
    /// </summary>
    [Table("addservice")]
    public class PWXServiceUpdate : CoreModelClass
    {
        /// <summary>
        /// Get table name
        /// </summary> 
        /// <returns>Table name</returns>
		public override string GetTableName()
        {
            // Must match the [Table] attribute and GetDatabaseTableName.
            return "addservice";
		}

        /// <summary>
        /// Get table name
        /// </summary>
		public static string GetDatabaseTableName()
		{
		    // Static form of the table name, for use without an instance. Keep it equal to the
		    // [Table] attribute.
		    return "addservice";
		}

        /// <summary>
        /// Default constructor
        /// </summary>
        public PWXServiceUpdate()
        {
		}

        /// <summary>
        /// Constructor with base context and initialisation options
        /// </summary>
        /// <param name="parentContext">Parent context to work with</param>
        /// <param name="setDefaultValues">Set entity default values</param>
        /// <param name="setRecordNewId">Assign new record id</param>
        public PWXServiceUpdate(SystemDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is attached first. Defaults and a new id are each optional, so callers
            // can create an unstamped shell.
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values for the entity
        /// </summary>
        public void SetDefaultValues()
        {
            // Only SvService gets an explicit default. SvMand stays false.
            SvService = "";
			// The two stamps come from separate Now() calls. Both are OperaRequired, so without
			// defaults they stay DateTime.MinValue until set.
			RecordCreationDate = Now();
			RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Assigns new unique id to an entity
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing id, so calling this on a loaded record gives it a new
            // identity.
            RecordId = NewId();
        }

        /// <summary>
        /// Returns CopyRecord object to allow copying entity to another entity type
        /// </summary>
        public PWXServiceUpdateCopyRecordRequest CopyRecord()
        {
            // A new request each time, so include and exclude selections do not carry over between
            // copies.
            return new PWXServiceUpdateCopyRecordRequest(this);
        }

        /// <summary>
        /// This record's unique identifier
        /// </summary>
        [Column("sv_service")]
        [Display(Name = "Sv_service")]
        public virtual string SvService { get; set; }

        /// <summary>
        /// Obsolete with true turns any use into a compile error, and NotMapped keeps the alias out
        /// of the mapping. The same applies to the aliases below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SvService' instead.", true)]
        public virtual string _sv_service { get; set; }

        /// <summary>
        /// Save Mandatory
        /// </summary>
        [Column("sv_mand")]
        [Display(Name = "Sv_mand")]
        public virtual bool SvMand { get; set; }

        [NotMapped]
        [Obsolete("Use property 'SvMand' instead.", true)]
        public virtual bool _sv_mand { get; set; }

        /// <summary>
        /// Date/Time stamp of when record was created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
		[OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date/Time stamp of when record was last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
		[OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Record state: 1 = active/normal, 2 = deleted, 3 = transaction
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
		[OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Worked out from RecordStatus on every access and never stored itself.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
				// Values outside 1 to 3 read back as UnknownType rather than throwing.
				short activeRecord = 1;
				short deletedRecord = 2;
				short transactionRecord = 3;
				if (RecordStatus == activeRecord)
					return RecordStatusTypes.Active;
				else if (RecordStatus == deletedRecord)
					return RecordStatusTypes.Deleted;
				else if (RecordStatus == transactionRecord)
					return RecordStatusTypes.Transaction;
				else
					return RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted change RecordStatus. Transaction and UnknownType are
                // ignored, so the stored value is left as it was.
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

        /// <summary>
        /// PWXServiceUpdate Copy Record Request
        /// </summary>
        public class PWXServiceUpdateCopyRecordRequest
        {
            /// <summary>
            /// Access the parent PWXServiceUpdate entity 
            /// </summary>
            private PWXServiceUpdate ParentEntity
            {
                get;
                set;
            }

            /// <summary>
            /// Get or set the template PWXServiceUpdate entity
            /// </summary>
            private PWXServiceUpdate TemplateSalesAccount 
            { 
                get; 
                set; 
            }

            /// <summary>
            /// Included fields list
            /// </summary>
            private List<PWXServiceUpdate.Fields> IncludedFields
            {
                get;
                set;
            } = new List<PWXServiceUpdate.Fields>();

            /// <summary>
            /// Excluded fields list
            /// </summary>
            private List<PWXServiceUpdate.Fields> ExcludedFields
            {
                get;
                set;
            } = new List<PWXServiceUpdate.Fields>();

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entity">PWXServiceUpdate Entity</param>
            public PWXServiceUpdateCopyRecordRequest(PWXServiceUpdate entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Copy record with selected fields
            /// </summary>
            /// <param name="field">Field to copy</param>
            /// <param name="fields">Optional fields list</param>
            /// <returns>PWXServiceUpdateCopyRecordRequest</returns>
            public PWXServiceUpdateCopyRecordRequest WithFields(PWXServiceUpdate.Fields field, params PWXServiceUpdate.Fields[] fields)
            {
                // Replaces any previous include list. Because the first field is required, calling
                // this always narrows the copy to the fields named.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy record without selected fields
            /// </summary>
            /// <param name="field">Field to exclude</param>
            /// <param name="fields">Optional fields list</param>
            /// <returns>PWXServiceUpdateCopyRecordRequest</returns>
            public PWXServiceUpdateCopyRecordRequest ExceptFields(PWXServiceUpdate.Fields field, params PWXServiceUpdate.Fields[] fields)
            {
                // Replaces any previous exclude list. Exclusion is tested first in Into, so it
                // wins over inclusion.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copy entity fields to a template entity
            /// </summary>
            /// <param name="template">Template entity to copy to</param>
            public void Into(PWXServiceUpdate template)
            {
				// An empty include list means every field is copied unless excluded. RecordId and
				// both date stamps are not in Fields, so they are never copied.
				if (!ExcludedFields.Contains(PWXServiceUpdate.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PWXServiceUpdate.Fields.RecordStatus)))
					template.RecordStatus = ParentEntity.RecordStatus;

				if (!ExcludedFields.Contains(PWXServiceUpdate.Fields.SvMand) && (IncludedFields.Count == 0 || IncludedFields.Contains(PWXServiceUpdate.Fields.SvMand)))
					template.SvMand = ParentEntity.SvMand;

				if (!ExcludedFields.Contains(PWXServiceUpdate.Fields.SvService) && (IncludedFields.Count == 0 || IncludedFields.Contains(PWXServiceUpdate.Fields.SvService)))
					template.SvService = ParentEntity.SvService;
			}

            /// <summary>
            /// Copy this entity to a new PWXServiceUpdate entity 
            /// </summary>
            public PWXServiceUpdate AsPWXServiceUpdate()
            {
                // The starting state of the target differs by path. With a context it comes from
                // GetNewPWXServiceUpdate(false, true). Without one, the bare constructor leaves
                // SvService null and the dates at DateTime.MinValue for any field not copied.
                PWXServiceUpdate newPWXServiceUpdate;
                if (ParentEntity.ParentContext != null)
                    newPWXServiceUpdate = ((SystemDatabase)ParentEntity.ParentContext).GetNewPWXServiceUpdate(false, true);
                else
                    newPWXServiceUpdate = new PWXServiceUpdate();
                // Copying after creation means copied fields override anything the factory set.
                Into(newPWXServiceUpdate);
                return newPWXServiceUpdate;
            }

        }

        /// <summary>
        /// Database entity field list
        /// </summary>
        public enum Fields : int
        {
			/// <summary>
            /// RecordStatus field
            /// </summary>
			RecordStatus = 0,

			/// <summary>
            /// SvMand field
            /// </summary>
			SvMand,

			/// <summary>
            /// SvService field
            /// </summary>
			SvService,

        }

    }
}
