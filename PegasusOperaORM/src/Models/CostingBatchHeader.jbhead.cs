/*
 * Maps one row of the jbhead table to an entity and adds helpers for building and copying it. The
 * two constructors can optionally fill defaults and a new record id. Enum and display-text
 * properties translate the raw numeric Status, Type, TotalType and RecordStatus columns into named
 * values. CopyRecord starts a fluent request that copies a chosen subset of the mapped fields onto
 * another header. That target is either one the caller supplies through Into or a new one built by
 * AsCostingBatchHeader.
 */
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Diagnostics;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Costing Batch Header
    /// 
    /// </summary>
    [Table("jbhead")]
    [DebuggerDisplay("CostingBatchHeader [BatchNumber={BatchNumber}, Description={Description}]")]
    public class CostingBatchHeader : Pegasus.Opera3SE.Data.OperaORM.Core.CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the [Table] attribute and GetDatabaseTableName, so all three
        /// must be changed together.
        /// </summary>
        public override string GetTableName()
        {
            return "jbhead";
        }

        /// <summary>
        /// Gets the name of the database table.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static counterpart of GetTableName, so the table name can be read without an
            // instance.
            return "jbhead";
        }

        /// <summary>
        /// This constructor does not call SetDefaultValues or SetNewRecordId, so strings and
        /// nullable dates start as null and the record id is not assigned here.
        /// </summary>
        public CostingBatchHeader()
            : base()
        {

        }

        /// <summary>
        /// Although no base constructor is named, C# still runs the base class's parameterless
        /// constructor before this body.
        /// </summary>
        public CostingBatchHeader(Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is assigned before the optional steps below, so it is already in place
            // when they run.
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets the default values for this entity.
        /// </summary>
        public void SetDefaultValues()
        {
            // Only the string columns, the two record dates and RecordStatus are set here. Status,
            // Type and TotalType keep the decimal default of 0, which their enum getters report as
            // Unknown and their display texts as an empty string. DateCreated and
            // DateLastAmendment stay null.
            BatchNumber = "";
            Description = "";
            Memo = "";
            TimeCreaded = "";
            UserCreated = "";
            TimeLastAmendment = "";
            UserLastAmendment = "";
            // These two dates carry OperaRequiredAttribute, so a new record needs both of them
            // filled.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // The value 1 is what RecordStatusType reads back as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Assigns a new record id to this entity.
        /// </summary>
        public void SetNewRecordId()
        {
            // Kept separate from SetDefaultValues so that a caller can take defaults without an
            // id, or an id without defaults.
            RecordId = NewId();
        }

        /// <summary>
        /// Gets or sets the BatchNumber value
        ///</summary>
        [Column("jg_batch")]
        [Display(Name = "Batch")]
        public virtual string BatchNumber { get; set; }
        /// <summary>
        /// Each mapped property has a shadow named after its raw column, for example _jg_batch.
        /// [NotMapped] keeps the shadow out of the table mapping, and Obsolete with error set to
        /// true turns any use of it into a compile error that points to the named property.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BatchNumber' instead.", true)]
        public virtual string _jg_batch { get; set; }


        /// <summary>
        /// Gets or sets the Description value
        ///</summary>
        [Column("jg_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _jg_desc { get; set; }


        /// <summary>
        /// Gets or sets the Status value
        ///</summary>
        [Column("jg_status")]
        [Display(Name = "Status")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Status { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Status' instead.", true)]
        public virtual decimal _jg_status { get; set; }


        /// <summary>
        /// Gets or sets the Type value
        ///</summary>
        [Column("jg_btype")]
        [Display(Name = "Type")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Type { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Type' instead.", true)]
        public virtual decimal _jg_btype { get; set; }


        /// <summary>
        /// Gets or sets the TotalType value
        ///</summary>
        [Column("jg_hrsmin")]
        [Display(Name = "Total Type")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalType { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TotalType' instead.", true)]
        public virtual decimal _jg_hrsmin { get; set; }


        /// <summary>
        /// Gets or sets the BatchTotal value
        ///</summary>
        [Column("jg_total")]
        [Display(Name = "Batch Total")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal BatchTotal { get; set; }
        [NotMapped]
        [Obsolete("Use property 'BatchTotal' instead.", true)]
        public virtual decimal _jg_total { get; set; }


        /// <summary>
        /// Gets or sets the Memo value
        ///</summary>
        [Column("sq_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sq_memo { get; set; }


        /// <summary>
        /// Gets or sets the DateCreated value
        ///</summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }


        /// <summary>
        /// Gets or sets the TimeCreaded value
        ///</summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Creaded")]
        public virtual string TimeCreaded { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TimeCreaded' instead.", true)]
        public virtual string _sq_crtime { get; set; }


        /// <summary>
        /// Gets or sets the UserCreated value
        ///</summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }


        /// <summary>
        /// Gets or sets the DateLastAmendment value
        ///</summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }


        /// <summary>
        /// Gets or sets the TimeLastAmendment value
        ///</summary>
        [Column("sq_amtime")]
        [Display(Name = "Time Last Amendment")]
        public virtual string TimeLastAmendment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }


        /// <summary>
        /// Gets or sets the UserLastAmendment value
        ///</summary>
        [Column("sq_amuser")]
        [Display(Name = "User Last Amendment")]
        public virtual string UserLastAmendment { get; set; }
        [NotMapped]
        [Obsolete("Use property 'UserLastAmendment' instead.", true)]
        public virtual string _sq_amuser { get; set; }


        /// <summary>
        /// Gets or sets the RecordCreationDate value
        ///</summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [Core.OperaRequiredAttribute(
                ErrorMessage = "Date created must be specified",
                DataType = Core.OperaRequiredAttributeDataTypes.DateType
            )]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary>
        /// Gets or sets the RecordLastModifiedDate value
        ///</summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [Core.OperaRequiredAttribute(
                ErrorMessage = "Date modified must be specified",
                DataType = Core.OperaRequiredAttributeDataTypes.DateType
            )]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary>
        /// Gets or sets the RecordStatus value
        ///</summary>
        [Column("state")]
        [Display(Name = "State")]
        [Core.OperaRequiredAttribute(
                ErrorMessage = "State must be specified",
                DataType = Core.OperaRequiredAttributeDataTypes.SmallIntegerType
            )]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Holds the detail rows of this batch. Being virtual lets Entity Framework override it for
        /// lazy loading. CopyRecord never copies it.
        /// </summary>
        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

    
        /// <summary>
        /// Translates the raw state column. 1 reads as Active, 2 as Deleted, 3 as Transaction, and
        /// any other value as UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public Core.RecordStatusTypes RecordStatusType
        {
            get
            {
                // Local short values keep each comparison between two shorts, so the mapping lives
                // only in these three lines.
                short r0 = 1;
                short r1 = 2;
                short r2 = 3;
                if (RecordStatus == r0) return Core.RecordStatusTypes.Active;
                else if (RecordStatus == r1) return Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == r2) return Core.RecordStatusTypes.Transaction;
                else return Core.RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
                // RecordStatus as it was.
                switch (value)
                {
                    case Core.RecordStatusTypes.Active: RecordStatus = 1; break;
                    case Core.RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }

        /*** ENUM TRANSLATIONS OF 'RAW' FIELDS ***/

        // Status{Enum,DisplayText}
        [Computed]
        [NotMapped, Display(Name = "Status")]
        public CostingBatchHeaderStatusEnums StatusEnum
        {
            get
            {
                // The Range attribute lets Status hold 0 to 9, but only 1 to 4 have names. Because
                // the comparison is exact, a value such as 0, 5 or 2.5 returns Unknown.
                if (Status == 1) return CostingBatchHeaderStatusEnums.Posted;
                else if (Status == 2) return CostingBatchHeaderStatusEnums.OnHold;
                else if (Status == 3) return CostingBatchHeaderStatusEnums.Unbalanced;
                else if (Status == 4) return CostingBatchHeaderStatusEnums.Cancelled;
                else return CostingBatchHeaderStatusEnums.Unknown;
            }
            set
            {
                // Writes the inverse of the getter, so setting OnHold stores 2 and StatusEnum then
                // reads OnHold again. Setting Unknown matches no case and leaves Status unchanged.
                switch (value)
                {
                    case CostingBatchHeaderStatusEnums.Posted: Status = 1; break;
                    case CostingBatchHeaderStatusEnums.OnHold: Status = 2; break;
                    case CostingBatchHeaderStatusEnums.Unbalanced: Status = 3; break;
                    case CostingBatchHeaderStatusEnums.Cancelled: Status = 4; break;
                }
            }
        }

        [Computed]
        [Display(Name = "Status")]
        public virtual string StatusDisplayText
        {
            get
            {
                // Read-only text that follows the same 1 to 4 mapping as StatusEnum. Unmapped
                // values, including the default 0, give an empty string.
                if (Status == 1) return "Posted";
                else if (Status == 2) return "On Hold";
                else if (Status == 3) return "Unbalanced";
                else if (Status == 4) return "Cancelled";
                else return "";
            }
        }

        // Type{Enum,DisplayText}
        [Computed]
        [NotMapped, Display(Name = "Type")]
        public CostingBatchHeaderTypeEnums TypeEnum
        {
            get
            {
                // Only 1 (General) and 2 (Timesheet) are named. The same rule applies in
                // TypeDisplayText, and the setter ignores Unknown.
                if (Type == 1) return CostingBatchHeaderTypeEnums.General;
                else if (Type == 2) return CostingBatchHeaderTypeEnums.Timesheet;
                else return CostingBatchHeaderTypeEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case CostingBatchHeaderTypeEnums.General: Type = 1; break;
                    case CostingBatchHeaderTypeEnums.Timesheet: Type = 2; break;
                }
            }
        }

        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                if (Type == 1) return "General";
                else if (Type == 2) return "Timesheet";
                else return "";
            }
        }

        // TotalType{Enum,DisplayText}
        [Computed]
        [NotMapped, Display(Name = "Total Type")]
        public CostingBatchHeaderTotalTypeEnums TotalTypeEnum
        {
            get
            {
                // 1 maps to Unit and 2 to Value. Anything else, including 0 after
                // SetDefaultValues, reads as Unknown.
                if (TotalType == 1) return CostingBatchHeaderTotalTypeEnums.Unit;
                else if (TotalType == 2) return CostingBatchHeaderTotalTypeEnums.Value;
                else return CostingBatchHeaderTotalTypeEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    // The order of the cases does not matter. Value stores 2 and Unit stores 1,
                    // matching the getter, while Unknown leaves TotalType untouched.
                    case CostingBatchHeaderTotalTypeEnums.Value: TotalType = 2; break;
                    case CostingBatchHeaderTotalTypeEnums.Unit: TotalType = 1; break;
                }
            }
        }

        [Computed]
        [Display(Name = "Total Type")]
        public virtual string TotalTypeDisplayText
        {
            get
            {
                if (TotalType == 1) return "Unit";
                else if (TotalType == 2) return "Value";
                else return "";
            }
        }

        /// <summary>
        /// Fluent builder returned by CopyRecord. It holds the source header and two field lists,
        /// and nothing is copied until Into or AsCostingBatchHeader is called.
        /// </summary>
        public class CostingBatchHeaderCopyRecordRequest
        {
            private CostingBatchHeader ParentEntity { get; set; }
            private CostingBatchHeader TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty. An empty include list means every field is included, and an
            /// empty exclude list means nothing is excluded.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CostingBatchHeaderCopyRecordRequest(CostingBatchHeader entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list instead of adding to it, so calling WithFields
            /// twice keeps only the second call's fields. The required first argument ensures the
            /// list is never empty after this call.
            /// </summary>
            public CostingBatchHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Like WithFields, this replaces the previous exclude list. Exclusion wins over
            /// inclusion in Into.
            /// </summary>
            public CostingBatchHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each of the 14 Fields values from the source onto template, one check per
            /// field. RecordId, the two record dates and CostingBatchDetails are not in Fields, so
            /// they are never copied and the target's own values remain.
            /// </summary>
            public void Into(CostingBatchHeader template)
            {
                // A field is copied when it is not excluded and either no include list was given
                // or it is in that list. For example, CopyRecord().ExceptFields(Fields.Memo)
                // copies 13 fields. WithFields(Fields.BatchNumber,
                // Fields.Description).ExceptFields(Fields.Description) copies only BatchNumber.
                if (!ExcludedFields.Contains(Fields.BatchNumber)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchNumber))) template.BatchNumber = ParentEntity.BatchNumber;
                if (!ExcludedFields.Contains(Fields.BatchTotal)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BatchTotal))) template.BatchTotal = ParentEntity.BatchTotal;
                if (!ExcludedFields.Contains(Fields.DateCreated)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                if (!ExcludedFields.Contains(Fields.DateLastAmendment)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                if (!ExcludedFields.Contains(Fields.Description)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description))) template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.Memo)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.RecordStatus)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.Status)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Status))) template.Status = ParentEntity.Status;
                if (!ExcludedFields.Contains(Fields.TimeCreaded)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreaded))) template.TimeCreaded = ParentEntity.TimeCreaded;
                if (!ExcludedFields.Contains(Fields.TimeLastAmendment)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                if (!ExcludedFields.Contains(Fields.TotalType)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalType))) template.TotalType = ParentEntity.TotalType;
                if (!ExcludedFields.Contains(Fields.Type)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Type))) template.Type = ParentEntity.Type;
                if (!ExcludedFields.Contains(Fields.UserCreated)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
                if (!ExcludedFields.Contains(Fields.UserLastAmendment)
                        && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmendment))) template.UserLastAmendment = ParentEntity.UserLastAmendment;
            }

            /// <summary>
            /// Builds the target first and then fills it through Into, so the same inclusion rules
            /// apply.
            /// </summary>
            public CostingBatchHeader AsCostingBatchHeader()
            {
                CostingBatchHeader template;
                // When the source is attached to a context, the new header comes from that
                // context's GetNewCostingBatchHeader. Otherwise the parameterless constructor is
                // used, which sets no defaults and no id.
                if (ParentEntity.ParentContext != null)
                    template = ((Pegasus.Opera3SE.Data.OperaORM.Company.Context.CompanyDatabase)ParentEntity.ParentContext).GetNewCostingBatchHeader(false, true);
                else
                    template = new CostingBatchHeader();

                Into(template);

                return template;
            }
        }

        /// <summary>
        /// Names the columns that the copy request can select. Into checks every member of this
        /// enum, so a new member needs a matching check there to be copied.
        /// </summary>
        public enum Fields
        {
            BatchNumber,
            BatchTotal,
            DateCreated,
            DateLastAmendment,
            Description,
            Memo,
            RecordStatus,
            Status,
            TimeCreaded,
            TimeLastAmendment,
            TotalType,
            Type,
            UserCreated,
            UserLastAmendment
        }

        /// <summary>
        /// Copies the record. 
        /// </summary>
        public CostingBatchHeaderCopyRecordRequest CopyRecord()
        {
            // Binds the request to this instance, which is the copy source.
            return new CostingBatchHeaderCopyRecordRequest(this);
        }
    }
}
