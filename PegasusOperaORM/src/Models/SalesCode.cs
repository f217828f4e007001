/*
 * Maps one row of the ssale table to a sales code record. Each record holds a code, description,
 * nominal ledger account, VAT code, two Y/N indicator strings, audit dates and a numeric state.
 * Records come from the parameterless constructor, which assigns nothing here, or from the context
 * constructor, which can also fill defaults and a new record id. CopyRecord starts a chainable
 * request that narrows the copied columns with WithFields and ExceptFields. It then writes them
 * into an existing record with Into or a new one with AsSalesCode. Computed properties turn the
 * raw indicator strings and state number into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// The table name appears here and again in both name methods below, so changing one without
    /// the others leaves them disagreeing.
    /// </summary>
    [Table("ssale")]
    [DebuggerDisplay("SalesCode [SalesCodeId={SalesCodeId}, Description={Description}]")]
    public class SalesCode : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base hook; it returns the same literal as the static
        /// GetDatabaseTableName, so code with or without an instance gets one name.
        /// </summary>
        public override string GetTableName()
        {
            return "ssale";
        }

        public static string GetDatabaseTableName()
        {
            return "ssale";
        }


        /// <summary>
        /// Names the seven columns the copy request can select. The audit dates and RecordId have
        /// no entry, so Into can never copy them.
        /// </summary>
        public enum Fields
        {
            CstIndicator,
            Description,
            NominalLedgerAccountCode,
            QuantityIndicator,
            RecordStatus,
            SalesCodeId,
            VatCode
        }

        public SalesCode()
        {
        }

        /// <summary>
        /// Binds the record to its context first, then optionally applies defaults and optionally
        /// assigns a new id. Passing false for both leaves every mapped property unassigned by this
        /// class.
        /// </summary>
        public SalesCode(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if(setDefaultValues)
                SetDefaultValues();

            if(setRecordNewId)
                SetNewRecordId();
        }


        /// <summary>
        /// Gives the text columns empty strings rather than null, so the indicator getters below,
        /// which call Trim, can run on a fresh record. Both flags start as "N" and the state as 1,
        /// which RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            SalesCodeId = "";
            Description = "";
            NominalLedgerAccountCode = "";
            VatCode = "";
            QuantityIndicator = "N";
            CstIndicator = "N";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }


        /// <summary>
        /// Only touches RecordId, which SetDefaultValues never assigns, so the two calls do not
        /// depend on each other's order.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }


        /// <summary>
        /// Nothing is copied yet; values are read from this record only when Into or AsSalesCode
        /// runs on the returned request.
        /// </summary>
        public SalesCodeCopyRecordRequest CopyRecord()
        {
            return new SalesCodeCopyRecordRequest(this);
        }

        /// <summary>
        /// Holds the source record and the include and exclude lists. WithFields and ExceptFields
        /// return the same instance, so they can be chained before Into or AsSalesCode.
        /// </summary>
        public class SalesCodeCopyRecordRequest
        {
            public SalesCodeCopyRecordRequest(SalesCode entity)
            {
                ParentEntity = entity;
            }


            /// <summary>
            /// Source record whose values are read; set once by the constructor.
            /// </summary>
            private SalesCode ParentEntity { get; set; }


            private SalesCode TemplateSalesAccount { get; set; }

            /// <summary>
            /// Starts empty, and an empty list means every field is eligible, so a request with no
            /// WithFields call copies all seven fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// A field listed here is skipped even when it is also in IncludedFields.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();


            /// <summary>
            /// Replaces rather than extends any earlier list: the params array becomes a new list
            /// and the first argument is appended at its end. For example, WithFields(Description,
            /// VatCode) gives [VatCode, Description], and a later WithFields(CstIndicator) leaves
            /// only [CstIndicator]. Only membership matters, so duplicates have no effect.
            /// </summary>
            public SalesCodeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = System.Linq.Enumerable.ToList(fields);
                IncludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// Same replace-not-append behaviour as WithFields, so only the last ExceptFields call
            /// counts.
            /// </summary>
            public SalesCodeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = System.Linq.Enumerable.ToList(fields);
                ExcludedFields.Add(field);

                return this;
            }


            /// <summary>
            /// A field is copied when it is not excluded and either no inclusion list exists or the
            /// field is listed. Example: WithFields(Description, VatCode).ExceptFields(VatCode)
            /// copies only Description, because exclusion wins. Columns that are not copied keep
            /// the target's current values, and the target's dates and RecordId are never touched.
            /// </summary>
            public void Into(SalesCode template)
            {
                if(!ExcludedFields.Contains(Fields.CstIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CstIndicator)))
                    template.CstIndicator = ParentEntity.CstIndicator;

                if(!ExcludedFields.Contains(Fields.Description) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Description)))
                    template.Description = ParentEntity.Description;

                if(!ExcludedFields.Contains(Fields.NominalLedgerAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerAccountCode)))
                    template.NominalLedgerAccountCode = ParentEntity.NominalLedgerAccountCode;

                if(!ExcludedFields.Contains(Fields.QuantityIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QuantityIndicator)))
                    template.QuantityIndicator = ParentEntity.QuantityIndicator;

                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if(!ExcludedFields.Contains(Fields.SalesCodeId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesCodeId)))
                    template.SalesCodeId = ParentEntity.SalesCodeId;

                if(!ExcludedFields.Contains(Fields.VatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCode)))
                    template.VatCode = ParentEntity.VatCode;
            }


            /// <summary>
            /// With a context on the source, the new record comes from that context's
            /// GetNewSalesCode, called with false and true, and the cast assumes the context is a
            /// CompanyDatabase. Without a context, the parameterless constructor is used; it sets
            /// no defaults and no id, so uncopied columns stay unassigned by this class.
            /// </summary>
            public SalesCode AsSalesCode()
            {
                SalesCode entity;

                if(ParentEntity.ParentContext != null)
                    entity = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesCode(false, true);
                else
                    entity = new SalesCode();

                // Selected fields overwrite whatever the newly created record already holds.
                Into(entity);

                return entity;
            }
        }

        /// <summary> ss_acode -> Sales Code </summary>
        [Column("ss_acode")]
        [Display(Name = "Sales Code")]
        [OperaRequired(ErrorMessage = "Sales Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SalesCodeId { get; set; }

        /// <summary>
        /// The Obsolete error flag makes any use of this column-named alias a compile error, and
        /// NotMapped keeps it out of the table mapping; the same pattern follows every mapped
        /// property below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesCodeId' instead.", true)]
        public virtual string _ss_acode { get; set; }


        /// <summary> ss_adesc -> Description </summary>
        [Column("ss_adesc")]
        [Display(Name = "Description")]
        [OperaRequired(ErrorMessage = "Description must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Description { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual string _ss_adesc { get; set; }


        /// <summary> ss_nominal -> NL Account </summary>
        [Column("ss_nominal")]
        [Display(Name = "NL Account")]
        public virtual string NominalLedgerAccountCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NominalLedgerAccountCode' instead.", true)]
        public virtual string _ss_nominal { get; set; }


        /// <summary> ss_vatcode -> VAT Code </summary>
        [Column("ss_vatcode")]
        [Display(Name = "VAT Code")]
        [OperaRequired(ErrorMessage = "VAT Code must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string VatCode { get; set; }

        [NotMapped]
        [Obsolete("Use property 'VatCode' instead.", true)]
        public virtual string _ss_vatcode { get; set; }


        /// <summary> ss_qtyind -> Qty Indicator </summary>
        [Column("ss_qtyind")]
        [Display(Name = "Qty Indicator")]
        public virtual string QuantityIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'QuantityIndicator' instead.", true)]
        public virtual string _ss_qtyind { get; set; }


        /// <summary> ss_costind -> Cst Indicator </summary>
        [Column("ss_costind")]
        [Display(Name = "Cst Indicator")]
        public virtual string CstIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CstIndicator' instead.", true)]
        public virtual string _ss_costind { get; set; }


        /// <summary> datecreated -> Date created </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        /// <summary> datemodified -> Date modified </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        /// <summary> state -> State </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        // Relational Fields (Virtual)**************

        [Display(Name = "Collection of Histories")]
        public virtual ICollection<SalesHistory> SalesHistories { get; set; }

        [Display(Name = "Collection of AnalysisSet")]
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }

        [Display(Name = "Collection of Names (Stk)s")]
        public virtual ICollection<StockItem> StockItems { get; set; }

        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }

        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SOPTransaction> SOPTransactions { get; set; }

        [Display(Name = "Collection of Batch Details")]
        public virtual ICollection<CostingBatchDetail> CostingBatchDetails { get; set; }

        [Display(Name = "Collection of Cost Codes")]
        public virtual ICollection<CostingCostCode> CostingCostCodes { get; set; }

        [Display(Name = "Collection of Work in Progress")]
        public virtual ICollection<CostingWorkInProgress> CostingWorkInProgressItems { get; set; }

        // Code Fields *********************************

        /// <summary> Record Status Type </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType 
        {
            // Maps the stored short onto the enum: 1 is Active, 2 is Deleted, 3 is Transaction,
            // and any other value, including 0, is UnknownType.
            get 
            {
                var activeStatus = 1;
                var deletedStatus = 2;
                var transactionStatus = 3;
        
                if (RecordStatus == activeStatus)
                        return RecordStatusTypes.Active;
                    else
                        if (RecordStatus == deletedStatus)
                        return RecordStatusTypes.Deleted;
                    else if (RecordStatus == transactionStatus)
                        return RecordStatusTypes.Transaction;
                    else
                        return RecordStatusTypes.UnknownType;
            } 
            // Only Active and Deleted are written back, as 1 and 2. Assigning Transaction or
            // UnknownType leaves RecordStatus unchanged, so reading after such a set can return a
            // different value.
            set
            {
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

        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Qty Indicator")]
        public SalesCodeQuantityIndicatorEnums QuantityIndicatorEnum
        {
            get
            {
                // Trim lets a padded value such as "Y " match, but it throws if QuantityIndicator
                // is null. The comparison is case-sensitive, so "y" gives Unknown. The empty
                // string maps to the lowercase member no, which is distinct from No.
                if (QuantityIndicator.Trim() == "") return SalesCodeQuantityIndicatorEnums.no;
                else
                    if (QuantityIndicator.Trim() == "N") return SalesCodeQuantityIndicatorEnums.No;
                else
                    if (QuantityIndicator.Trim() == "Y") return SalesCodeQuantityIndicatorEnums.Yes;
                else
                    return SalesCodeQuantityIndicatorEnums.Unknown;
            }
            set
            {
                // Unknown has no case, so setting it keeps the current string. The member no
                // writes the empty string, while No writes "N".
                switch (value)
                {
                    case SalesCodeQuantityIndicatorEnums.No:
                        QuantityIndicator = "N";                    
                        break;
                    case SalesCodeQuantityIndicatorEnums.Yes:
                        QuantityIndicator = "Y";
                        break;
                    case SalesCodeQuantityIndicatorEnums.no:
                        QuantityIndicator = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Has no setter and no NotMapped attribute, unlike QuantityIndicatorEnum. Both "" and "N"
        /// show as "No", so the text cannot tell them apart, and any unrecognised value shows as an
        /// empty string.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Qty Indicator")]
        public virtual string QuantityIndicatorDisplayText 
        { 
            get 
            {
                if (QuantityIndicator.Trim() == "") return "No";
                else
                    if (QuantityIndicator.Trim() == "N") return "No";
                else
                    if (QuantityIndicator.Trim() == "Y") return "Yes";                
                else
                    return "";
            } 
        }

        /// <summary>
        /// Same mapping, null behaviour and case rules as QuantityIndicatorEnum, applied to
        /// CstIndicator.
        /// </summary>
        [DelegateDecompiler.Computed]
        [NotMapped]
        [Display(Name = "Cst Indicator")]
        public SalesCodeCstIndicatorEnums CstIndicatorEnum
        {
            get
            {
                if (CstIndicator.Trim() == "") return SalesCodeCstIndicatorEnums.no;
                else
                    if (CstIndicator.Trim() == "N") return SalesCodeCstIndicatorEnums.No;
                else
                    if (CstIndicator.Trim() == "Y") return SalesCodeCstIndicatorEnums.Yes;
                else
                    return SalesCodeCstIndicatorEnums.Unknown;
            }
            set
            {
                switch (value)
                {
                    case SalesCodeCstIndicatorEnums.No:
                        CstIndicator = "N";                    
                        break;
                    case SalesCodeCstIndicatorEnums.Yes:
                        CstIndicator = "Y";
                        break;
                    case SalesCodeCstIndicatorEnums.no:
                        CstIndicator = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Same rules as QuantityIndicatorDisplayText: "" and "N" read "No", "Y" reads "Yes",
        /// anything else reads empty.
        /// </summary>
        [DelegateDecompiler.Computed]
        [Display(Name = "Cst Indicator")]
        public virtual string CstIndicatorDisplayText 
        { 
            get 
            {
                if (CstIndicator.Trim() == "") return "No";
                else
                    if (CstIndicator.Trim() == "N") return "No";
                else
                    if (CstIndicator.Trim() == "Y") return "Yes";                
                else
                    return "";
            } 
        }
    }
}
