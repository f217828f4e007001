/*
 * Maps rows of the clndct table to landed cost type records and adds helpers around the mapped
 * columns. A record is either built blank or built with a context, in which case it gets default
 * values and a new id. Before saving, PreSave writes the record's Code and a fixed record type
 * into any loaded StockNameExtras and StockTransactionExtras children. CopyRecord starts a fluent
 * request that copies chosen columns into another record. Unmapped properties translate the
 * numeric CalcMethod and RecordStatus columns to and from enum values and display text.
 */
#region

using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;

#endregion

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the strings returned by GetTableName and GetDatabaseTableName
    /// below, because all three name the same table.
    /// </summary>
    [Table("clndct")]
    [DebuggerDisplay("StockLandedCostType [Code={Code}, Description={Description}]")]
    public class StockLandedCostType : CoreModelClass
    {
        #region Record Management Methods

        /// <summary>
        /// Instance override of the base class hook. It returns the same literal as the Table
        /// attribute.
        /// </summary>
        public override string GetTableName() { return "clndct"; }

        /// <summary>
        /// Static twin of GetTableName, for callers that have no instance to hand.
        /// </summary>
        public static string GetDatabaseTableName() { return "clndct"; }

        /// <summary>
        /// Leaves every column unset, so string columns stay null and numeric columns stay zero.
        /// AsStockLandedCostType uses this constructor when the source record has no context.
        /// </summary>
        public StockLandedCostType() { }

        /// <summary>
        /// ParentContext is assigned first, so the later steps run on a record that already has its
        /// context. AsStockLandedCostType reads that context to create copies, so it is set even
        /// when both flags are false.
        /// </summary>
        public StockLandedCostType(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// CalcMethod is not assigned here, so it stays 0. That makes CalcMethodEnum return Unknown
        /// and CalcMethodDisplayText return an empty string until a method is chosen. RecordStatus
        /// 1 reads back as Active. The two dates come from separate Now() calls.
        /// </summary>
        public void SetDefaultValues()
        {
            Code = "";
            PayrollGroupCode = "";
            Description = "";
            Memo = "";
            LandedCostMethodValue = 0.00m;
            LandedCostInAccountCode = "";
            LandedCostOutAccountCode = "";
            StockLandedCostAccountCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }


        /// <summary>
        /// Each collection is tested with IsLoaded before its null test. An unloaded collection is
        /// therefore skipped rather than enumerated, and only children already in memory are
        /// rewritten on save.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (context.Entry(this).Collection(p => p.StockNameExtras).IsLoaded && StockNameExtras != null)
            {
                foreach (var record in StockNameExtras)
                {
                    // Passes Code with 0 and 4 to ___InsertText to produce each child's new
                    // LookupCode01, and sets RecordType to 1. A changed Code is carried into the
                    // loaded children when this record is saved.
                    record.LookupCode01 = ___InsertText(Code, record.LookupCode01, 0, 4);
                    record.RecordType = 1;
                }
            }

            if (context.Entry(this).Collection(p => p.StockTransactionExtras).IsLoaded && StockTransactionExtras != null)
            {
                foreach (var record in StockTransactionExtras)
                {
                    // Same rewrite as for StockNameExtras: the Code is passed with 0 and 4, and
                    // RecordType is set to 1.
                    record.LookupCode01 = ___InsertText(Code, record.LookupCode01, 0, 4);
                    record.RecordType = 1;
                }
            }
        }

        /// <summary>
        /// Called by the constructor when setRecordNewId is true. Calling it again replaces
        /// RecordId with another NewId() value.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Copies nothing by itself. The returned request keeps this record as its source until
        /// Into or AsStockLandedCostType is called.
        /// </summary>
        public StockLandedCostTypeCopyRecordRequest CopyRecord()
        {
            return new StockLandedCostTypeCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent builder for copying columns from ParentEntity. Call WithFields and/or
        /// ExceptFields, then Into or AsStockLandedCostType.
        /// </summary>
        public class StockLandedCostTypeCopyRecordRequest
        {
            private StockLandedCostType ParentEntity { get; set; }
            private StockLandedCostType TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty. An empty IncludedFields means every field in Fields is a
            /// candidate for copying.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public StockLandedCostTypeCopyRecordRequest(StockLandedCostType entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the list instead of adding to it, so only the last call counts. For
            /// example, WithFields(Code, Memo) leaves the list holding Memo then Code.
            /// </summary>
            public StockLandedCostTypeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces its list on each call. A field in this list is never copied, even when
            /// WithFields named it too.
            /// </summary>
            public StockLandedCostTypeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Each column is copied only if it is not excluded and the include list is empty or
            /// contains it. For example, WithFields(Code).ExceptFields(Code) copies nothing.
            /// RecordId, both dates and the navigation properties are never copied.
            /// </summary>
            public void Into(StockLandedCostType template)
            {
                if (!ExcludedFields.Contains(Fields.CalcMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalcMethod)))
                    template.CalcMethod = ParentEntity.CalcMethod;
                if (!ExcludedFields.Contains(Fields.Code) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Code)))
                    template.Code = ParentEntity.Code;
                if (!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;
                if (!ExcludedFields.Contains(Fields.LandedCostInAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCostInAccountCode)))
                    template.LandedCostInAccountCode = ParentEntity.LandedCostInAccountCode;
                if (!ExcludedFields.Contains(Fields.LandedCostMethodValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCostMethodValue)))
                    template.LandedCostMethodValue = ParentEntity.LandedCostMethodValue;
                if (!ExcludedFields.Contains(Fields.LandedCostOutAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LandedCostOutAccountCode)))
                    template.LandedCostOutAccountCode = ParentEntity.LandedCostOutAccountCode;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = ParentEntity.PayrollGroupCode;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.StockLandedCostAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StockLandedCostAccountCode)))
                    template.StockLandedCostAccountCode = ParentEntity.StockLandedCostAccountCode;
            }

            public StockLandedCostType AsStockLandedCostType()
            {
                // With a context, the target comes from GetNewStockLandedCostType(false, true).
                // Without one, it is a blank record whose columns stay null or zero unless Into
                // fills them.
                var template = ParentEntity.ParentContext != null
                    ? ((CompanyDatabase) ParentEntity.ParentContext).GetNewStockLandedCostType(false, true)
                    : new StockLandedCostType();
                Into(template);
                return template;
            }
        }

        #endregion

        #region Column Mappings

        /// <summary>
        /// Required text column, checked through OperaRequired. SetDefaultValues sets it to an
        /// empty string.
        /// </summary>
        [Column("clc_code")]
        [Display(Name = "Code")]
        [OperaRequired(ErrorMessage = "Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Code { get; set; }
        /// <summary>
        /// Obsolete with error set to true, so any use fails to compile. NotMapped keeps it out of
        /// the table. Each underscore alias below follows the same pattern.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Code' instead.", true)]
        public virtual string _clc_code { get; set; }
        [Column("clc_grpcde")]
        [Display(Name = "Group Code")]
        public virtual string PayrollGroupCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual string _clc_grpcde { get; set; }
        [Column("clc_desc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _clc_desc { get; set; }
        [Column("clc_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _clc_memo { get; set; }
        /// <summary>
        /// Stored as a decimal limited to -9..99. Only 1, 2 and 3 are translated by CalcMethodEnum
        /// and CalcMethodDisplayText.
        /// </summary>
        [Column("clc_method")]
        [Display(Name = "Calc. Method")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CalcMethod { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CalcMethod' instead.", true)]
        public virtual decimal _clc_method { get; set; }
        /// <summary>
        /// Validated to the range -99999999999..999999999999. SetDefaultValues sets it to 0.00.
        /// </summary>
        [Column("clc_mthval")]
        [Display(Name = "LC Method Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LandedCostMethodValue { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LandedCostMethodValue' instead.", true)]
        public virtual decimal _clc_mthval { get; set; }
        [Column("clc_lcin")]
        [Display(Name = "LC In A/C")]
        public virtual string LandedCostInAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LandedCostInAccountCode' instead.", true)]
        public virtual string _clc_lcin { get; set; }
        [Column("clc_lcout")]
        [Display(Name = "LC Out A/C")]
        public virtual string LandedCostOutAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'LandedCostOutAccountCode' instead.", true)]
        public virtual string _clc_lcout { get; set; }
        [Column("clc_lcst")]
        [Display(Name = "Stock LC A/C")]
        public virtual string StockLandedCostAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'StockLandedCostAccountCode' instead.", true)]
        public virtual string _clc_lcst { get; set; }
        /// <summary>
        /// Both date columns are required. SetDefaultValues fills them, but the plain constructor
        /// leaves them at DateTime.MinValue.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Small integer state: 1, 2 and 3 are read by RecordStatusType, and any other value reads
        /// as UnknownType.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// PreSave rewrites LookupCode01 and RecordType for these children when the collection is
        /// loaded.
        /// </summary>
        [Display(Name = "Collection of Stock Name Extras")]
        public virtual ICollection<StockNameExtra> StockNameExtras { get; set; }

        /// <summary>
        /// Treated the same way as StockNameExtras in PreSave.
        /// </summary>
        [Display(Name = "Collection of Stock Tran. Extras")]
        public virtual ICollection<StockTransactionExtra> StockTransactionExtras { get; set; }

        [Display(Name = "Stock LC Group")]
        public virtual StockLandedCostGroup StockLandedCostGroup { get; set; }
        /// <summary>
        /// Not stored; it is computed from RecordStatus on each read.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                const short active = 1;
                const short deleted = 2;
                const short transaction = 3;
                return RecordStatus == active ? RecordStatusTypes.Active
                      : RecordStatus == deleted ? RecordStatusTypes.Deleted
                      : RecordStatus == transaction ? RecordStatusTypes.Transaction
                      : RecordStatusTypes.UnknownType; }
            // Only Active and Deleted are written back. Setting Transaction or UnknownType leaves
            // RecordStatus as it was.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = 1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = 2; break;
                }
            }
        }

        /// <summary>
        /// The decimal comparisons match on value, so a stored 1.00 reads as FixedVal. A stored 4
        /// or 0 reads as Unknown.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Calc. Method")]
        public StockLcTypeCalcMethodEnums CalcMethodEnum
        {
            get
            {
                if (CalcMethod == 1)
                {
                    return StockLcTypeCalcMethodEnums.FixedVal;
                }
                else if (CalcMethod == 2)
                {
                    return StockLcTypeCalcMethodEnums.AggCostPcnt;
                }
                else if (CalcMethod == 3)
                {
                    return StockLcTypeCalcMethodEnums.PcntOfLineVal;
                }
                else
                    return StockLcTypeCalcMethodEnums.Unknown;
            }
            // Setting Unknown matches no case and leaves CalcMethod unchanged.
            set
            {
                switch (value)
                {
                    case StockLcTypeCalcMethodEnums.FixedVal:
                        CalcMethod = 1;
                        break;
                    case StockLcTypeCalcMethodEnums.AggCostPcnt:
                        CalcMethod = 2;
                        break;
                    case StockLcTypeCalcMethodEnums.PcntOfLineVal:
                        CalcMethod = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only text for the same values as CalcMethodEnum. For example, 2 gives "Agg. Cost
        /// Percentage" and 0 gives an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Calc. Method")]
        public virtual string CalcMethodDisplayText
        {
            get
            {
                if (CalcMethod == 1)
                { 
                    return "Fixed Value.";
                }
                else if (CalcMethod == 2)
                {
                    return "Agg. Cost Percentage";
                }
                else if (CalcMethod == 3)
                {
                    return "Percentage of Line Value.";
                }
                else
                    return "";
            }
        }

        #endregion

        /// <summary>
        /// Lists the ten columns that the copy request can include or exclude, one entry per
        /// assignment in Into.
        /// </summary>
        public enum Fields
        {
            CalcMethod,
            Code,
            Description,
            LandedCostInAccountCode,
            LandedCostMethodValue,
            LandedCostOutAccountCode,
            Memo,
            PayrollGroupCode,
            RecordStatus,
            StockLandedCostAccountCode
        }
    }
}
