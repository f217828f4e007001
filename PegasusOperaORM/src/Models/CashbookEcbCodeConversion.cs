/*
 * Maps one row of the accode table onto an entity whose properties carry the column names, display
 * names and validation attributes, while the underscore-named aliases stay unmapped. A constructor
 * can attach the owning CompanyDatabase and then, in that order, fill defaults and allocate a
 * record ID. RecordStatusType converts the stored status number to and from RecordStatusTypes.
 * CopyRecord starts a fluent request: WithFields and ExceptFields decide which columns Into copies
 * from this record onto another, and AsCashbookEcbCodeConversion creates that other record before
 * copying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Represents a Cashbook Ecb Code Conversion record from the database (See Table: accode)
    /// </summary>
    [Table("accode")]
    public class CashbookEcbCodeConversion : CoreModelClass
    {
        /// <summary>
        /// Returns the table name associated with the entity
        /// </summary>
        /// <returns>The table name associated with the entity</returns>
        public override string GetTableName()
        {
            // Delegates to the static method, so the instance override and callers without an
            // instance get the same table name.
            return GetDatabaseTableName();
        }

        /// <summary>
        /// Returns the table name associated with the CashbookEcbCodeConversion entity
        /// </summary>
        /// <returns>The table name associated with the entity</returns>
        public static string GetDatabaseTableName()
        {
            return "accode";
        }

        /// <summary>
        /// Provides a default constructor that doesn't set any default values or ID
        /// </summary>
        public CashbookEcbCodeConversion() { }

        /// <summary>
        /// Provides a constructor to be used by the repository to create new company instances
        /// </summary>
        /// <param name="parentContext"></param>
        /// <param name="setDefaultValues"></param>
        /// <param name="setRecordNewId"></param>
        public CashbookEcbCodeConversion(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored first so that it is in place before the optional steps run,
            // and so that a later copy request can check ParentContext to decide how to create its
            // new record.
            ParentContext = parentContext;

            //Only execute if specified
            if (setDefaultValues)
                SetDefaultValues();

            //Only execute if specified
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Provides a method to set the various 'flags' and default values associated with the Entity
        /// </summary>
        public void SetDefaultValues()
        {
            // Strings start as empty rather than null. ParameterId and ComponentId are not set
            // here, so they keep the decimal default of 0, which lies inside their -99 to 999
            // range.
            BankingSoftwareCode = "";
            FunctionCode = "";
            CodeToConvertFrom = "";
            CodeToConvertTo = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // Status 1 is the value that RecordStatusType reports as Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites RecordId with the value from NewId(). Into never copies RecordId, so a copied
        /// record keeps whatever ID its own construction gave it.
        /// </summary>
        public void SetNewRecordId()
        {
            //Now allocate it
            RecordId = NewId();
        }
        /// <summary>
        /// Provides a request wrapper that allows an easy way to permform a copy the values of the current ent8iy into another
        /// </summary>
        /// <returns>An object containing various methods to copy the current entity's fields into another</returns>
        public CashbookEcbCodeConversionCopyRecordRequest CopyRecord()
        {
            //Create the request wrapper
            return new CashbookEcbCodeConversionCopyRecordRequest(this);
        }

        #region Database Fields

        /// <summary>
        /// (Database Column: 'av_bksoft')
        /// </summary>
        [Column("av_bksoft")]
        [Display(Name = "Banking Software")]

        public virtual string BankingSoftwareCode { get; set; }
        /// <summary>
        /// Each underscore alias is unmapped and marked obsolete with error set to true, so any
        /// compiled use of it fails and callers must use the named property declared just above it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankingSoftwareCode' instead.", true)]
        public virtual string _av_bksoft { get; set; }

     

        /// <summary>
        /// (Database Column: 'av_func')
        /// </summary>
        [Column("av_func")]
        [Display(Name = "Function Code")]

        public virtual string FunctionCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'FunctionCode' instead.", true)]
        public virtual string _av_func { get; set; }

     

        /// <summary>
        /// (Database Column: 'av_parm')
        /// </summary>
        [Column("av_parm")]
        [Display(Name = "Parameter ID")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal ParameterId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ParameterId' instead.", true)]
        public virtual decimal _av_parm { get; set; }

     

        /// <summary>
        /// (Database Column: 'av_part')
        /// </summary>
        [Column("av_part")]
        [Display(Name = "Component ID")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]

        public virtual decimal ComponentId { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ComponentId' instead.", true)]
        public virtual decimal _av_part { get; set; }

     

        /// <summary>
        /// (Database Column: 'av_from')
        /// </summary>
        [Column("av_from")]
        [Display(Name = "Code to Convert From")]

        public virtual string CodeToConvertFrom { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CodeToConvertFrom' instead.", true)]
        public virtual string _av_from { get; set; }

     

        /// <summary>
        /// (Database Column: 'av_to')
        /// </summary>
        [Column("av_to")]
        [Display(Name = "Code to Convert To")]

        public virtual string CodeToConvertTo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CodeToConvertTo' instead.", true)]
        public virtual string _av_to { get; set; }

     

        /// <summary>
        /// (Database Column: 'datecreated')
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]

        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

     

        /// <summary>
        /// (Database Column: 'datemodified')
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]

        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

     

        /// <summary>
        /// (Database Column: 'state')
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        /// <summary>
        /// Computed and unmapped view of RecordStatus. Reading maps 1 to Active, 2 to Deleted and 3
        /// to Transaction. Any other number, such as 0 on a record built without defaults, reads as
        /// UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                var active = (short)1;
                var deleted = (short)2;
                var transaction = (short)3;

                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a number. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so setting Transaction on a record with status 1 still reads
            // back as Active.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        RecordStatus = (short)1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = (short)2;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Fluent copy builder returned by CopyRecord. Optionally call WithFields and/or
        /// ExceptFields, then finish with Into to copy onto an existing record, or with
        /// AsCashbookEcbCodeConversion to copy onto a newly created one.
        /// </summary>
        public class CashbookEcbCodeConversionCopyRecordRequest
        {
            private CashbookEcbCodeConversion ParentEntity { get; set; }
            private CashbookEcbCodeConversion TemplateSalesAccount { get; set; }

            /// <summary>
            /// An empty include list makes every Fields member a candidate for copying; the exclude
            /// list is applied on top of it.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public CashbookEcbCodeConversionCopyRecordRequest(CashbookEcbCodeConversion entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Each call replaces the include list instead of adding to it, so
            /// WithFields(A).WithFields(B) includes only B. The first argument is appended after
            /// the params array, which does not matter because only membership is checked.
            /// </summary>
            public CashbookEcbCodeConversionCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// As with WithFields, a second call discards the earlier exclusions instead of merging
            /// with them.
            /// </summary>
            public CashbookEcbCodeConversionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies each Fields column from the parent onto the target when that column is not
            /// excluded and either no include list was given or the column is listed. Exclusion
            /// wins: WithFields(FunctionCode, ParameterId).ExceptFields(ParameterId) copies only
            /// FunctionCode. RecordId and both dates are never copied.
            /// </summary>
            public void Into(CashbookEcbCodeConversion template)
            {
                // Each if guards only the single assignment after it, so all seven checks run one
                // after another whatever the indentation suggests.
                if (!ExcludedFields.Contains(Fields.BankingSoftwareCode) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.BankingSoftwareCode)))
                    template.BankingSoftwareCode = this.ParentEntity.BankingSoftwareCode;
                    if (!ExcludedFields.Contains(Fields.CodeToConvertFrom) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.CodeToConvertFrom)))
                    template.CodeToConvertFrom = this.ParentEntity.CodeToConvertFrom;
                    if (!ExcludedFields.Contains(Fields.CodeToConvertTo) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.CodeToConvertTo)))
                    template.CodeToConvertTo = this.ParentEntity.CodeToConvertTo;
                    if (!ExcludedFields.Contains(Fields.ComponentId) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ComponentId)))
                    template.ComponentId = this.ParentEntity.ComponentId;
                    if (!ExcludedFields.Contains(Fields.FunctionCode) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.FunctionCode)))
                    template.FunctionCode = this.ParentEntity.FunctionCode;
                    if (!ExcludedFields.Contains(Fields.ParameterId) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.ParameterId)))
                    template.ParameterId = this.ParentEntity.ParameterId;
                    if (!ExcludedFields.Contains(Fields.RecordStatus) && ((IncludedFields.Count == 0) || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
            }

            /// <summary>
            /// Builds the target through the context's GetNewCashbookEcbCodeConversion when the
            /// source is attached to a CompanyDatabase. A detached source instead gets the
            /// parameterless constructor, which sets no defaults or ID. Into then overwrites the
            /// selected columns.
            /// </summary>
            public CashbookEcbCodeConversion AsCashbookEcbCodeConversion()
            {
                CashbookEcbCodeConversion template;

                //Get a new instance
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewCashbookEcbCodeConversion(false,true);
                else
                    template = new CashbookEcbCodeConversion();

                //Map
                Into(template);
                return template;
            }

        }
        /// <summary>
        /// Lists the columns that the copy request can select; the record ID and the two date
        /// columns have no member, so they can never be copied.
        /// </summary>
        public enum Fields
        {
            BankingSoftwareCode,
            CodeToConvertFrom,
            CodeToConvertTo,
            ComponentId,
            FunctionCode,
            ParameterId,
            RecordStatus
        }
    }
}
