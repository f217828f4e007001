using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

// Created by SE Entity Generator. Created at (UTC): 2026-02-10 22:38:28
// Compiled using roslyn csc code compiler.

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    
    
    /// <summary>
    /// PersonnelMaritalStatusFile Opera Database Class File.
    /// <para>Database Table: hmarrd </para>
    /// <para>This file was created by Pegasus Entity Class Generator   </para>
    /// <para>at (UTC): 10/02/2026 22:38:28   </para>
    /// </summary>
    [Table("hmarrd")]
    [DebuggerDisplay("PersonnelMaritalStatusFile [StatusCode={StatusCode}, Description={Description}]")]
    public class PersonnelMaritalStatusFile: CoreModelClass
    {
        
        /// <summary>
        /// This method will derive and return the corresponding SQL database tablename  for this entity class.
        /// </summary>
		public override string GetTableName()
        {
            // Must match the [Table] name on the class, since both name the same table; change
            // them together.
            return "hmarrd";
        }
        
        /// <summary>
        /// This method will derive and return the corresponding SQL database tablename  for this entity class.
        /// This method is the static version;
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for callers with no instance; keep it in step with the
            // [Table] attribute.
            return "hmarrd";
        }
        
        /// <summary>
        /// Class Constructor For PersonnelMaritalStatusFile.
        /// <para>Database Table: hmarrd </para>
        /// <para>This file was created by Pegasus Model Class Generator   </para>
        /// /// <para>at (UTC): 10/02/2026 22:38:28   </para>
        /// </summary>
        public PersonnelMaritalStatusFile()
        {
            
        }
        
        /// <summary>
        /// Class Constructor For PersonnelMaritalStatusFile.
        /// <para>Database Table: hmarrd </para>
        /// <para>This file was created by Pegasus Model Class Generator   </para>
        /// /// <para>at (UTC): 10/02/2026 22:38:28   </para>
        /// </summary>
        public PersonnelMaritalStatusFile(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Set first so that later copies can reach the data store through this entity.
            ParentContext = parentContext;
            
            // When false, strings stay null, dates stay DateTime.MinValue and RecordStatus stays
            // 0, which RecordStatusType reads as UnknownType.
            if (setDefaultValues)
                SetDefaultValues();
            
            // Independent of the defaults step, since SetDefaultValues never touches RecordId.
            if (setRecordNewId)
                SetNewRecordId();
            
        }
        
        /// <summary>
        /// Method to set Entity Default Values; This method will reset all field values to their default values.
        /// Will also reset intance collection values.
        /// </summary>
        public void SetDefaultValues()
        {
            // Strings start empty rather than null. CreationDate and AmendmentDate are not
            // assigned here and keep whatever they held before.
            this.StatusCode = "";
            this.Description = "";
            this.Memo = "";
            this.CreationTime = "";
            this.CreationUser = "";
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            // Both audit dates are required fields, so they are filled here to let a new record
            // pass that check without further input.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            // 1 is the value RecordStatusType reads as Active, so a reset record always starts out
            // active.
            this.RecordStatus = 1;
            
        }
        
        /// <summary>
        /// Method to set the current record new ID.
        /// </summary>
        public void SetNewRecordId()
        {
            // Replaces any existing id, so calling this on a loaded record makes it a different
            // record.
            RecordId = NewId();
        }
        
        
        /// <summary>
        /// Record Copier ; This method will return a copy request object that can copy and paste individual or all record fields
        /// into any other record's entity fields.
        /// </summary>
        public PersonnelMaritalStatusFileCopyRecordRequest CopyRecord()
        {
            // Each call builds a fresh request with empty include and exclude lists, so field
            // choices from an earlier copy do not carry over.
            return new PersonnelMaritalStatusFileCopyRecordRequest(this);
        }
        
        
        
        
        /// <summary>
        /// StatusCode (hy_code).
        /// <para>Database column name [hmarrd.hy_code]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("hy_code")]
        [Display(Name = "Status Code")]
        [OperaRequired(ErrorMessage = "Status Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string StatusCode { get; set; }

        /// <summary>
        /// StatusCode (hy_code).
        /// <para>Database column name [hmarrd.hy_code]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'StatusCode' instead.", true)]
        public virtual string _hy_code { get; set; }
        
        /// <summary>
        /// Description (hy_desc).
        /// <para>Database column name [hmarrd.hy_desc]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("hy_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
		public virtual string Description { get; set; }

        /// <summary>
        /// Description (hy_desc).
        /// <para>Database column name [hmarrd.hy_desc]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _hy_desc { get; set; }
        
        /// <summary>
        /// Memo (hy_memo).
        /// <para>Database column name [hmarrd.hy_memo]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("hy_memo")]
        [Display(Name = "Memo")]
		public virtual string Memo { get; set; }

        /// <summary>
        /// Memo (hy_memo).
        /// <para>Database column name [hmarrd.hy_memo]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _hy_memo { get; set; }
        
        /// <summary>
        /// CreationDate (sq_crdate).
        /// <para>Database column name [hmarrd.sq_crdate]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
		public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// CreationDate (sq_crdate).
        /// <para>Database column name [hmarrd.sq_crdate]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        
        /// <summary>
        /// CreationTime (sq_crtime).
        /// <para>Database column name [hmarrd.sq_crtime]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
		public virtual string CreationTime { get; set; }

        /// <summary>
        /// CreationTime (sq_crtime).
        /// <para>Database column name [hmarrd.sq_crtime]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        
        /// <summary>
        /// CreationUser (sq_cruser).
        /// <para>Database column name [hmarrd.sq_cruser]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
		public virtual string CreationUser { get; set; }

        /// <summary>
        /// CreationUser (sq_cruser).
        /// <para>Database column name [hmarrd.sq_cruser]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        
        /// <summary>
        /// AmendmentDate (sq_amdate).
        /// <para>Database column name [hmarrd.sq_amdate]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
		public virtual DateTime? AmendmentDate { get; set; }

        /// <summary>
        /// AmendmentDate (sq_amdate).
        /// <para>Database column name [hmarrd.sq_amdate]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }
        
        /// <summary>
        /// AmendmentTime (sq_amtime).
        /// <para>Database column name [hmarrd.sq_amtime]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
		public virtual string AmendmentTime { get; set; }

        /// <summary>
        /// AmendmentTime (sq_amtime).
        /// <para>Database column name [hmarrd.sq_amtime]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual string _sq_amtime { get; set; }
        
        /// <summary>
        /// AmendmentUser (sq_amuser).
        /// <para>Database column name [hmarrd.sq_amuser]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
		public virtual string AmendmentUser { get; set; }

        /// <summary>
        /// AmendmentUser (sq_amuser).
        /// <para>Database column name [hmarrd.sq_amuser]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual string _sq_amuser { get; set; }
        
        /// <summary>
        /// RecordCreationDate (datecreated).
        /// <para>Database column name [hmarrd.datecreated]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordCreationDate (datecreated).
        /// <para>Database column name [hmarrd.datecreated]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        
        /// <summary>
        /// RecordLastModifiedDate (datemodified).
        /// <para>Database column name [hmarrd.datemodified]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
		public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordLastModifiedDate (datemodified).
        /// <para>Database column name [hmarrd.datemodified]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        
        /// <summary>
        /// RecordStatus (state).
        /// <para>Database column name [hmarrd.state]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
		public virtual short RecordStatus { get; set; }

        /// <summary>
        /// RecordStatus (state).
        /// <para>Database column name [hmarrd.state]</para>
        /// <para>Database Table: hmarrd</para>
        /// </summary>
        [NotMapped()]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
        
        
        
        
        /// <summary>
        /// Navigation collection; SetDefaultValues does not touch it and the copier never copies
        /// it.
        /// </summary>
        [Display(Name = "Collection of Personnel Employees")]
        public virtual ICollection<PersonnelEmployee> PersonnelEmployees { get; set; }
        
        
        /// <summary>
        /// RecordStatusType; Record Status of the current record. This is a computed field, based on RecordStatus field.
        /// When it is updated, RecordStatus will also be updated;
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType 
        {
            // Any RecordStatus other than 1, 2 or 3, including the 0 of an unset record, is
            // reported as UnknownType.
            get 
            {
                short checkStatusActive = 1;
                short checkStatusDeleted = 2;
                short checkStatusTransaction = 3;

                if(this.RecordStatus == checkStatusActive) return RecordStatusTypes.Active;
                if(this.RecordStatus == checkStatusDeleted) return RecordStatusTypes.Deleted;
                if(this.RecordStatus == checkStatusTransaction) return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted write to RecordStatus; assigning Transaction or UnknownType
            // leaves the stored number unchanged.
            set 
            {
                switch(value)
                {
                    case RecordStatusTypes.Active: this.RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: this.RecordStatus = (short)2; break;
                }
            }
        }
        
        
        

        /// <summary>
        /// PersonnelMaritalStatusFile Record Copier Inner Class.
        /// <para>Database Table: hmarrd</para>
        /// <para>This file was created by Pegasus Model Class Generator   </para>
        /// <para>at (UTC): 10/02/2026 22:38:28   </para> 
        /// </summary>
        public class PersonnelMaritalStatusFileCopyRecordRequest
        {
            /// <summary>
            /// The source record; every copy reads from it.
            /// </summary>
            private PersonnelMaritalStatusFile ParentEntity { get; set; }
            private PersonnelMaritalStatusFile TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is included. It is not the same as "no
            /// fields".
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            /// <summary>
            /// Copy Request Object Constructor
            /// </summary>
            public PersonnelMaritalStatusFileCopyRecordRequest(PersonnelMaritalStatusFile entity)
            {
                ParentEntity = entity;
            }
            
            /// <summary>
            /// SpecificFields: Use this method to explicitly specify the fields you want to copy.
            /// If not specified, all fields will be copied.
            /// <para>Specify one or more fields you want copied</para>
            /// </summary>
            public PersonnelMaritalStatusFileCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier selection rather than adding to it, so only the last
                // WithFields call counts. Example: WithFields(StatusCode) then WithFields(Memo)
                // copies Memo alone.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// ExcludeFields: Use this method to explicitly specify which fields you don't want to copy.
            /// If not specified, all fields will be copied.
            /// <para>Specify one or more fields you want excluded when copying parent entity</para>
            /// </summary>
            public PersonnelMaritalStatusFileCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclusion list in the same way; only the last ExceptFields
                // call counts.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Into: Use this method to copy data into the template entity provided.
            /// <para>Template Entity</para>
            /// </summary>
            public void Into(PersonnelMaritalStatusFile template)
            {
                // A field is copied when it is not excluded and the include list is empty or names
                // it. Exclusion wins, so WithFields(StatusCode).ExceptFields(StatusCode) copies
                // nothing. RecordId and the two record dates have no Fields entry and are never
                // copied.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = ParentEntity.AmendmentTime;
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = ParentEntity.AmendmentUser;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = ParentEntity.CreationTime;
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = ParentEntity.CreationUser;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.StatusCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatusCode))) template.StatusCode = ParentEntity.StatusCode;
            }
            
            /// <summary>
            /// AsPersonnelMaritalStatusFile: Use this method to copy data into a new entity.
            /// This new entity will also be properly linked to the parent context data store, as defined in the original entity.
            /// <para></para>
            /// </summary>
            public PersonnelMaritalStatusFile AsPersonnelMaritalStatusFile()
            {
                // With a context, the new record comes from the context and is linked to it.
                // Without one, it is a bare instance with no defaults and no new id.
                PersonnelMaritalStatusFile template;

                // GetNewPersonnelMaritalStatusFile is passed false and true, so the chosen fields
                // are copied over a record whose other fields are not reset here.
                if (ParentEntity.ParentContext != null) 
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewPersonnelMaritalStatusFile(false, true);
                else
                    template = new PersonnelMaritalStatusFile();
                
                // Runs after creation, so copied fields overwrite whatever the new record started
                // with.
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Enum Fields. Use this enum to specify which fields you want included or excluded when copying records in part or in full.
        /// <para>Default behaviour is all fields will be copied. If you specify included fields, only those fields will be copied.</para>
        /// <para>If you specify excluded fields, all the entity fields will be copied except those specified.</para>
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each member must have a matching line in Into; adding a member without one makes it
            /// silently uncopyable.
            /// </summary>
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            CreationDate,
            CreationTime,
            CreationUser,
            Description,
            Memo,
            RecordStatus,
            StatusCode,
        }
    }
}
