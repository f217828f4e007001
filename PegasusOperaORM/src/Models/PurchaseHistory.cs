/*
 * Maps one row of the hpanal table to an Entity Framework entity of purchase history data. Each
 * column has a named property, and the raw column name survives only as an obsolete, unmapped
 * alias that fails to compile. Nominal department and project objects are looked up lazily through
 * the context's PurchaseToNominalCompany and cached per instance; PreSave then writes their codes
 * back into the mapped code columns. Computed properties turn the stored codes for status, type,
 * advanced flag and settlement discount VAT adjustment into enums and display text. A nested
 * request, started by CopyRecord, copies a chosen subset of columns into another PurchaseHistory
 * or a PurchaseAnalysis.
 */
using DelegateDecompiler;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Entity for the hpanal table. ParentContext, RecordId, Now and NewId, used below but not
    /// declared here, are inherited from CoreModelClass.
    /// </summary>
    [Table("hpanal")]
    public class PurchaseHistory : CoreModelClass
    {
        /// <summary>
        /// Returns the same name as the Table attribute and GetDatabaseTableName, so all three must
        /// change together if the table name changes.
        /// </summary>
        public override string GetTableName()
        {
            return "hpanal";
        }

        /// <summary>
        /// Static counterpart of GetTableName, usable without an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "hpanal";
        }

        #region Intrinsic Database Properties

        /// <summary>
        /// Each mapped property below is paired with an underscore-prefixed alias named after the
        /// raw column. The alias is NotMapped and marked Obsolete with error set to true, so any
        /// code still using it fails to compile instead of reading a value that is never persisted.
        /// </summary>
        [Column("pa_account")]
        [Display(Name = "Account")]
        public virtual string PurchaseAccountCode { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="PurchaseAccountCode" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _pa_account { get; set; }

        [Column("pa_daccnt")]
        [Display(Name = "Supply Account")]
        public virtual string SupplyAccountNumber { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="SupplyAccountNumber" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'SupplyAccountNumber' instead.", true)]
        public virtual string _pa_daccnt { get; set; }

        /// <summary>
        /// Nullable, so a row with no transaction date loads as null. The copy into
        /// PurchaseAnalysis writes this value to TransactionDate.
        /// </summary>
        [Column("pa_trdate")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Date" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Date' instead.", true)]
        public virtual DateTime? _pa_trdate { get; set; }

        [Column("pa_trref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Reference" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _pa_trref { get; set; }

        /// <summary>
        /// Holds a one-character code read by TypeEnum and TypeDisplayText: "I" for invoice and "C"
        /// for credit note. Any other value, including the empty string set by SetDefaultValues,
        /// reads as Unknown and as blank text.
        /// </summary>
        [Column("pa_trtype")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Type" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Type' instead.", true)]
        public virtual string _pa_trtype { get; set; }

        [Column("pa_ancode")]
        [Display(Name = "Analysis Code")]
        public virtual string AnalysisCode { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="AnalysisCode" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'AnalysisCode' instead.", true)]
        public virtual string _pa_ancode { get; set; }

        [Column("pa_suptype")]
        [Display(Name = "Supplier Type")]
        public virtual string SupplierTypeCode { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="SupplierTypeCode" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'SupplierTypeCode' instead.", true)]
        public virtual string _pa_suptype { get; set; }

        [Column("pa_supanal")]
        [Display(Name = "Supplier Anal Code")]
        public virtual string SupplierAnalCode { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="SupplierAnalCode" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'SupplierAnalCode' instead.", true)]
        public virtual string _pa_supanal { get; set; }

        /// <summary>
        /// Validation accepts -99999999999 to 999999999999 inclusive; the negative bound has one
        /// digit fewer than the positive one.
        /// </summary>
        [Column("pa_trvalue")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Value" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _pa_trvalue { get; set; }

        /// <summary>
        /// AdvancedEnum and AdvancedDisplayText read this after trimming, expecting blank, "N" or
        /// "Y". It must be non-null when those are read, which SetDefaultValues ensures by setting
        /// it to an empty string.
        /// </summary>
        [Column("pa_advance")]
        [Display(Name = "Advanced")]
        public virtual string Advanced { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Advanced" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Advanced' instead.", true)]
        public virtual string _pa_advance { get; set; }

        [Column("pa_jcstdoc")]
        [Display(Name = "Job")]
        public virtual string JobNumber { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="JobNumber" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'JobNumber' instead.", true)]
        public virtual string _pa_jcstdoc { get; set; }

        [Column("pa_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Phase" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Phase' instead.", true)]
        public virtual string _pa_jphase { get; set; }

        [Column("pa_jccode")]
        [Display(Name = "Cost Code")]
        public virtual string CostCode { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="CostCode" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'CostCode' instead.", true)]
        public virtual string _pa_jccode { get; set; }

        [Column("pa_jline")]
        [Display(Name = "Job Line")]
        public virtual string JobLineNumber { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="JobLineNumber" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'JobLineNumber' instead.", true)]
        public virtual string _pa_jline { get; set; }

        /// <summary>
        /// The NominalProject getter uses this code for its lookup, and PreSave overwrites it from
        /// the cached project object.
        /// </summary>
        [Column("pa_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="NominalProjectCode" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _pa_project { get; set; }

        /// <summary>
        /// Although the column is pa_job, this holds the nominal department code. The
        /// NominalDepartment getter uses it for its lookup, and PreSave overwrites it from the
        /// cached department object.
        /// </summary>
        [Column("pa_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="NominalDepartmentCode" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _pa_job { get; set; }

        /// <summary>
        /// Validation accepts -99999999 to 999999999 inclusive.
        /// </summary>
        [Column("pa_qty")]
        [Display(Name = "Quantity")]
        [Range(typeof(decimal), "-99999999", "999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Quantity { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Quantity" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Quantity' instead.", true)]
        public virtual decimal _pa_qty { get; set; }

        /// <summary>
        /// The copy into PurchaseAnalysis writes this flag to ReverseCharge rather than to a
        /// property of the same name.
        /// </summary>
        [Column("pa_box1")]
        [Display(Name = "Update box 1 on VAT Return")]
        public virtual bool UpdateBox1OnVatReturn { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="UpdateBox1OnVatReturn" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'UpdateBox1OnVatReturn' instead.", true)]
        public virtual bool _pa_box1 { get; set; }

        [Column("pa_box6")]
        [Display(Name = "Update box 6 on VAT Return")]
        public virtual bool UpdateBox6OnVatReturn { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="UpdateBox6OnVatReturn" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'UpdateBox6OnVatReturn' instead.", true)]
        public virtual bool _pa_box6 { get; set; }

        /// <summary>
        /// Validation allows 0 to 9, but only 0, 1 and 2 have enum values and display texts. Values
        /// 3 to 9 and fractional values read as Unknown and as an empty string.
        /// </summary>
        [Column("pa_adjsv")]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SettlementDiscountVatAdjustment { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="SettlementDiscountVatAdjustment" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'SettlementDiscountVatAdjustment' instead.", true)]
        public virtual decimal _pa_adjsv { get; set; }

        [Column("pa_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="Memo" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _pa_memo { get; set; }

        [Column("pa_pvaimp")]
        [Display(Name = "PVA import")]
        public virtual bool PvaImport { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="PvaImport" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'PvaImport' instead.", true)]
        public virtual bool _pa_pvaimp { get; set; }

        /// <summary>
        /// OperaRequired with a date type marks this column as required; SetDefaultValues fills it
        /// with Now().
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="RecordCreationDate" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Required like RecordCreationDate and set to Now() by SetDefaultValues.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="RecordLastModifiedDate" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// RecordStatusType decodes 1, 2 and 3; SetDefaultValues starts new records at 1, which
        /// reads as Active.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        ///     This property has been replaced by <see cref="RecordStatus" />
        /// </summary>
        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Navigation Properties
        /// <summary>
        /// Both navigation properties are left to Entity Framework with no hand-written loading,
        /// unlike NominalDepartment and NominalProject below.
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccountsPl { get; set; }

        [Display(Name = "Supply Code")]
        public virtual PurchaseSupplyCode PurchaseSupplyCode { get; set; }

        #region Specialised Properties

        /// <summary>
        /// Cache for NominalDepartment. It is null both before any lookup and after a lookup finds
        /// no match, which is why a separate fetched flag exists.
        /// </summary>
        private NominalDepartment __NominalDepartment = null;
        /// <summary>
        /// Set once a lookup has run or a value has been assigned. It stops repeat queries and
        /// tells PreSave that the cached object should drive NominalDepartmentCode.
        /// </summary>
        private bool __FetchedNominalDepartment = false;

        [NotMapped]
        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            // Looks up the department on the first read, and only when the entity has a context
            // whose PurchaseToNominalCompany is set. Without those, it returns the cached value
            // (null unless assigned) and leaves the flag unset, so a later read can still load.
            // Example: with NominalDepartmentCode "D1", the result is the first department with
            // code "D1", or null if there is none, and either result is kept.
            get
            {
                if (!__FetchedNominalDepartment && ParentContext != null &&
                    ((CompanyDatabase) ParentContext).PurchaseToNominalCompany != null && __NominalDepartment == null)
                {
                    var Context = ((CompanyDatabase) ParentContext);
                    if (Context == null) throw new Exception("Unable to obtain parent context");
                    // The result reflects NominalDepartmentCode at the first read; changing the
                    // code afterwards does not refresh the cache.
                    __NominalDepartment = Context.PurchaseToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == NominalDepartmentCode);
                    __FetchedNominalDepartment = true;
                }

                return __NominalDepartment;
            }
            set
            {
                // The property is NotMapped, so assigning it changes no tracked column. Moving an
                // Unchanged entity to Modified makes the context treat it as changed, so that
                // PreSave can write the new department's code. Entities that are already Added,
                // Modified or Deleted keep their state.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                    ParentContext.Entry(this).State = EntityState.Modified;
                // Marking the value as fetched stops a later read from replacing the assigned
                // value, including an assigned null.
                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        /// <summary>
        /// Cache and fetched flag for NominalProject, following the same rules as the department
        /// pair above.
        /// </summary>
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;

        [NotMapped]
        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            // Same lazy, cached lookup as NominalDepartment, matching NominalProjectCode against
            // PurchaseToNominalCompany.NominalProjects.
            get
            {
                if (!__FetchedNominalProject && ParentContext != null &&
                    ((CompanyDatabase) ParentContext).PurchaseToNominalCompany != null && __NominalProject == null)
                {
                    var Context = ((CompanyDatabase) ParentContext);
                    if (Context == null) throw new Exception("Unable to obtain parent context");
                    __NominalProject = Context.PurchaseToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == NominalProjectCode);
                    __FetchedNominalProject = true;
                }

                return __NominalProject;
            }
            set
            {
                // Same state change and caching as the NominalDepartment setter.
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                    ParentContext.Entry(this).State = EntityState.Modified;
                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }

        #region derived properties

        /// <summary>
        /// Maps RecordStatus 1, 2 and 3 to Active, Deleted and Transaction; any other value gives
        /// UnknownType.
        /// </summary>
        [Computed, NotMapped]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short Active = 1;
                short Deleted = 2;
                short Transaction = 3;

                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus as it was, so a status of 3 can be read but not set through this
            // property.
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

        /// <summary>
        /// The comparison is exact and case-sensitive with no trimming, so "i" or "I " reads as
        /// Unknown.
        /// </summary>
        [Computed, NotMapped]
        [Display(Name = "Type")]
        public PurchaseHistoryTypeEnums TypeEnum
        {
            get
            {
                if (Type == "I") return PurchaseHistoryTypeEnums.Invoice;
                else if (Type == "C") return PurchaseHistoryTypeEnums.CreditNote;
                else return PurchaseHistoryTypeEnums.Unknown;
            }
            // Assigning Unknown writes nothing and leaves Type unchanged.
            set
            {
                switch (value)
                {
                    case PurchaseHistoryTypeEnums.Invoice:
                        Type = "I";
                        break;
                    case PurchaseHistoryTypeEnums.CreditNote:
                        Type = "C";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only text for Type. Credit notes show the abbreviated "Cr.Note", and unrecognised
        /// codes show an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                if (Type == "I") return "Invoice";
                else if (Type == "C") return "Cr.Note";
                else return "";
            }
        }

        /// <summary>
        /// Trims first, so "  " and "" both read as the lowercase member no. That member is
        /// distinct from No, which is stored as "N", even though both mean no advance.
        /// </summary>
        [Computed, NotMapped]
        [Display(Name = "Advanced")]
        public PurchaseHistoryAdvancedEnums AdvancedEnum
        {
            get
            {
                if (Advanced.Trim() == "") return PurchaseHistoryAdvancedEnums.no;
                else if (Advanced.Trim() == "N") return PurchaseHistoryAdvancedEnums.No;
                else if (Advanced.Trim() == "Y") return PurchaseHistoryAdvancedEnums.Yes;
                else return PurchaseHistoryAdvancedEnums.Unknown;
            }
            // Writing no stores "" and writing No stores "N", so a value that is read and written
            // back keeps its original code. Assigning Unknown writes nothing.
            set
            {
                switch (value)
                {
                    case PurchaseHistoryAdvancedEnums.No:
                        Advanced = "N";
                        break;
                    case PurchaseHistoryAdvancedEnums.Yes:
                        Advanced = "Y";
                        break;
                    case PurchaseHistoryAdvancedEnums.no:
                        Advanced = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Shows "No" for both blank and "N", so, unlike AdvancedEnum, the text cannot tell them
        /// apart. Unknown codes give an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Advanced")]
        public virtual string AdvancedDisplayText
        {
            get
            {
                if (Advanced.Trim() == "") return "No";
                else if (Advanced.Trim() == "N") return "No";
                else if (Advanced.Trim() == "Y") return "Yes";
                else return "";
            }
        }

        /// <summary>
        /// Compares the decimal column with whole numbers, so 1.0 reads as SettDiscVATAdjustment
        /// while 1.5 reads as Unknown.
        /// </summary>
        [Computed, NotMapped]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public PurchaseHistorySettlementDiscountVatAdjustmentEnums SettlementDiscountVatAdjustmentEnum
        {
            get
            {
                if (SettlementDiscountVatAdjustment == 0) return PurchaseHistorySettlementDiscountVatAdjustmentEnums.NoAdjustment;
                else if (SettlementDiscountVatAdjustment == 1) return PurchaseHistorySettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment;
                else if (SettlementDiscountVatAdjustment == 2) return PurchaseHistorySettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment;
                else return PurchaseHistorySettlementDiscountVatAdjustmentEnums.Unknown;
            }
            // Assigning Unknown writes nothing and leaves the column unchanged.
            set
            {
                switch (value)
                {
                    case PurchaseHistorySettlementDiscountVatAdjustmentEnums.NoAdjustment:
                        SettlementDiscountVatAdjustment = 0;
                        break;
                    case PurchaseHistorySettlementDiscountVatAdjustmentEnums.SettDiscVATAdjustment:
                        SettlementDiscountVatAdjustment = 1;
                        break;
                    case PurchaseHistorySettlementDiscountVatAdjustmentEnums.GeneralVATAdjustment:
                        SettlementDiscountVatAdjustment = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only text for the same three codes; any other value gives an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Sett. Disc. VAT Adj.")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText
        {
            get
            {
                if (SettlementDiscountVatAdjustment == 0) return "No Adjustment";
                else if (SettlementDiscountVatAdjustment == 1) return "Settlement Discount VAT Adjustment";
                else if (SettlementDiscountVatAdjustment == 2) return "General VAT Adjustment";
                else return "";
            }
        }
        #endregion

        #endregion
        #endregion

        #region Field Identification Meta Data

        /// <summary>
        /// Fluent copy request created by CopyRecord. Choose fields with WithFields or
        /// ExceptFields, then copy with Into or build a new record with AsPurchaseHistory or
        /// AsPurchaseAnalysis. A field is copied only when it is not excluded and either no
        /// inclusions were given or it is included, so exclusion wins when a field appears in both
        /// lists.
        /// </summary>
        public class PurchaseHistoryCopyRecordRequest
        {
            /// <summary>
            /// The parent purchase history record, used in applying the requested subset of fields in <see cref="ExcludedFields"/> and <see cref="IncludedFields"/>
            /// </summary>
            PurchaseHistory ParentEntity { get; set; }
            PurchaseHistory TemplateSalesAccount { get; set; }
            /// <summary>
            /// The list of fields to copy
            /// </summary>
            List<PurchaseHistory.Fields> IncludedFields { get; set; } = new List<PurchaseHistory.Fields>();
            /// <summary>
            /// The list of fields to exclude during copy
            /// </summary>
            List<PurchaseHistory.Fields> ExcludedFields { get; set; } = new List<PurchaseHistory.Fields>();


            /// <summary>
            /// Keeps a reference to the source record, so values are read when Into runs, not when
            /// the request is built.
            /// </summary>
            public PurchaseHistoryCopyRecordRequest(PurchaseHistory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list rather than adding to it, appending field after
            /// the params values. Because one field is required, this call can never leave the list
            /// empty. Example: WithFields(Fields.Value, Fields.Date) gives [Date, Value], so only
            /// those two fields are copied.
            /// </summary>
            public PurchaseHistoryCopyRecordRequest WithFields(PurchaseHistory.Fields field, params PurchaseHistory.Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclusion list. Example: with no inclusions,
            /// ExceptFields(Fields.Memo) copies every field listed in Fields except Memo.
            /// </summary>
            public PurchaseHistoryCopyRecordRequest ExceptFields(PurchaseHistory.Fields field, params PurchaseHistory.Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies from ParentEntity into the given record. Only the columns named in Fields are
            /// covered, so RecordId, the creation and modification dates and the cached nominal
            /// objects are never copied and keep the target's own values.
            /// </summary>
            public void Into(PurchaseHistory template)
            {
                // Every line applies the same test to one field. Example: with IncludedFields
                // [Value] and no exclusions, Advanced is skipped because the inclusion list is
                // non-empty and does not contain it.
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Advanced) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Advanced))) template.Advanced = ParentEntity.Advanced;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.AnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.AnalysisCode))) template.AnalysisCode = ParentEntity.AnalysisCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.CostCode))) template.CostCode = ParentEntity.CostCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Date))) template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.JobLineNumber))) template.JobLineNumber = ParentEntity.JobLineNumber;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Memo))) template.Memo = ParentEntity.Memo;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Phase))) template.Phase = ParentEntity.Phase;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.PvaImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.PvaImport))) template.PvaImport = ParentEntity.PvaImport;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Quantity))) template.Quantity = ParentEntity.Quantity;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SettlementDiscountVatAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SettlementDiscountVatAdjustment))) template.SettlementDiscountVatAdjustment = ParentEntity.SettlementDiscountVatAdjustment;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SupplierAnalCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SupplierAnalCode))) template.SupplierAnalCode = ParentEntity.SupplierAnalCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SupplierTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SupplierTypeCode))) template.SupplierTypeCode = ParentEntity.SupplierTypeCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SupplyAccountNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SupplyAccountNumber))) template.SupplyAccountNumber = ParentEntity.SupplyAccountNumber;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Type))) template.Type = ParentEntity.Type;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.UpdateBox1OnVatReturn) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.UpdateBox1OnVatReturn))) template.UpdateBox1OnVatReturn = ParentEntity.UpdateBox1OnVatReturn;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.UpdateBox6OnVatReturn) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.UpdateBox6OnVatReturn))) template.UpdateBox6OnVatReturn = ParentEntity.UpdateBox6OnVatReturn;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Value))) template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// When the source has a context, the target is created through GetNewPurchaseHistory
            /// with the arguments false and true. A detached source gets a bare new record with no
            /// defaults, so any string that is not copied stays null.
            /// </summary>
            public PurchaseHistory AsPurchaseHistory()
            {
                PurchaseHistory t = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseHistory(false, true) : new PurchaseHistory();
                Into(t);
                return t;
            }

            /// <summary>
            /// Copies into a PurchaseAnalysis, where some columns have different names: Date goes
            /// to TransactionDate, SupplierAnalCode to SuppAnalysisCode, SupplierTypeCode to
            /// SuppType and UpdateBox1OnVatReturn to ReverseCharge.
            /// </summary>
            public void Into(PurchaseAnalysis template)
            {
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Advanced) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Advanced))) template.Advanced = ParentEntity.Advanced;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.AnalysisCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.AnalysisCode))) template.AnalysisCode = ParentEntity.AnalysisCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.CostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.CostCode))) template.CostCode = ParentEntity.CostCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Date))) template.TransactionDate = ParentEntity.Date;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.JobLineNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.JobLineNumber))) template.JobLineNumber = ParentEntity.JobLineNumber;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.JobNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.JobNumber))) template.JobNumber = ParentEntity.JobNumber;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Phase) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Phase))) template.Phase = ParentEntity.Phase;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.PvaImport) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.PvaImport))) template.PvaImport = ParentEntity.PvaImport;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Quantity) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Quantity))) template.Quantity = ParentEntity.Quantity;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Reference))) template.Reference = ParentEntity.Reference;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SettlementDiscountVatAdjustment) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SettlementDiscountVatAdjustment))) template.SettlementDiscountVatAdjustment = ParentEntity.SettlementDiscountVatAdjustment;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SupplierAnalCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SupplierAnalCode))) template.SuppAnalysisCode = ParentEntity.SupplierAnalCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SupplierTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SupplierTypeCode))) template.SuppType = ParentEntity.SupplierTypeCode;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.SupplyAccountNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.SupplyAccountNumber))) template.SupplyAccountNumber = ParentEntity.SupplyAccountNumber;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Type))) template.Type = ParentEntity.Type;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.UpdateBox1OnVatReturn) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.UpdateBox1OnVatReturn))) template.ReverseCharge = ParentEntity.UpdateBox1OnVatReturn;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.UpdateBox6OnVatReturn) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.UpdateBox6OnVatReturn))) template.UpdateBox6OnVatReturn = ParentEntity.UpdateBox6OnVatReturn;
                if (!ExcludedFields.Contains(PurchaseHistory.Fields.Value) && (IncludedFields.Count == 0 || IncludedFields.Contains(PurchaseHistory.Fields.Value))) template.Value = ParentEntity.Value;
            }

            /// <summary>
            /// Works like AsPurchaseHistory but builds the target through GetNewPurchaseAnalysis,
            /// or as a bare PurchaseAnalysis when the source has no context.
            /// </summary>
            public PurchaseAnalysis AsPurchaseAnalysis()
            {
                PurchaseAnalysis t = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPurchaseAnalysis(false, true) : new PurchaseAnalysis();
                Into(t);
                return t;
            }
        }

        /// <summary>
        /// Names the columns a copy request can select. A column missing from this list cannot be
        /// copied, and a new member needs a matching line in each Into overload to have any effect.
        /// </summary>
        public enum Fields
        {
            Advanced, AnalysisCode, CostCode, Date, JobLineNumber, JobNumber, Memo, NominalDepartmentCode, 
            NominalProjectCode, Phase, PurchaseAccountCode, PvaImport, Quantity, RecordStatus, Reference, SettlementDiscountVatAdjustment, 
            SupplierAnalCode, SupplierTypeCode, SupplyAccountNumber, Type, UpdateBox1OnVatReturn, UpdateBox6OnVatReturn, Value
        }
        #endregion

        /// <summary>
        /// Sets every string column to an empty string so that code which trims or compares them
        /// never meets null. It stamps both dates with Now() and sets RecordStatus to 1 (Active).
        /// Numeric and boolean columns and the nullable Date keep their type defaults.
        /// </summary>
        public void SetDefaultValues()
        {
            PurchaseAccountCode = "";
            SupplyAccountNumber = "";
            Reference = "";
            Type = "";
            AnalysisCode = "";
            SupplierTypeCode = "";
            SupplierAnalCode = "";
            Advanced = "";
            JobNumber = "";
            Phase = "";
            CostCode = "";
            JobLineNumber = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            Memo = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Copies codes from the cached nominal objects into the mapped columns; the context
        /// argument is not used. Once an object has been fetched or assigned, its code replaces the
        /// stored code, even if the code was changed directly afterwards. A cached null leaves the
        /// code untouched. Example: reading NominalDepartment with code "D1", then setting
        /// NominalDepartmentCode to "D2", leaves "D1" after this runs.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedNominalDepartment && __NominalDepartment != null)
            {
                NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
            }
            if (__FetchedNominalProject && __NominalProject != null)
            {
                NominalProjectCode = __NominalProject.NominalProjectCode;
            }
        }

        /// <summary>
        /// Sets nothing, leaving ParentContext null and strings null. This is the constructor
        /// Entity Framework and the detached copy path use.
        /// </summary>
        public PurchaseHistory() : base()
        {
        }

        /// <summary>
        /// Sets ParentContext first, so the NominalDepartment and NominalProject getters can look
        /// up values as soon as the constructor returns. Applying defaults and assigning a new
        /// RecordId are each optional.
        /// </summary>
        public PurchaseHistory(Company.Context.CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : base()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }
        /// <summary>
        /// Overwrites RecordId with the value from NewId(), so calling this on an existing record
        /// gives it a different identifier.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a copy request with this record as the source; nothing is copied until Into,
        /// AsPurchaseHistory or AsPurchaseAnalysis is called.
        /// </summary>
        public PurchaseHistoryCopyRecordRequest CopyRecord()
        {
            return new PurchaseHistoryCopyRecordRequest(this);
        }

    }
}
