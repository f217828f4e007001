/*
 * Maps one row of the sladlopts table to an entity holding sales debt management options: nine
 * per-level day counts, a level count, a correspondence frequency letter, several flags, a minimum
 * debt and the shared creation, modification and state columns. An instance can be built bare or
 * bound to a CompanyDatabase, with default values and then a fresh record id applied when asked
 * for. CopyRecord starts a fluent request that filters which option values move from this entity
 * onto another, either an existing one through Into or a new one through AsSalesDebtMgmtOption.
 * Computed wrappers turn the raw state number and frequency letter into enums and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using Pegasus.Opera3SE.Data.OperaORM.Core;

    /// <summary>
    /// The table name is written here and in both name methods; changing one without the other two
    /// leaves the attribute mapping and the string-returning methods disagreeing.
    /// </summary>
    [Table("sladlopts")]
    public class SalesDebtMgmtOption : CoreModelClass {
        public override string GetTableName() {
            return "sladlopts";
        }

        /// <summary>
        /// Static counterpart of GetTableName, so the table name can be had without an instance.
        /// </summary>
        public static string GetDatabaseTableName() {
            return "sladlopts";
        }

        /// <summary>
        /// Leaves every property at its type default: false flags, zero decimals, a null
        /// CorrespFrequency, DateTime.MinValue dates and RecordStatus 0, which RecordStatusType
        /// reads as UnknownType.
        /// </summary>
        public SalesDebtMgmtOption() {
        }

        /// <summary>
        /// ParentContext stored here is what AsSalesDebtMgmtOption later checks on a copy request
        /// to decide how to create its target; passing false for both flags gives an object like
        /// the bare constructor's apart from that context.
        /// </summary>
        public SalesDebtMgmtOption(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) {
            ParentContext = parentContext;

            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Frequency P reads back as ByPeriod through CorrespFrequencyEnum and status 1 as Active
        /// through RecordStatusType; the two dates come from separate Now() calls. NumberOfLevels,
        /// MinimumDebt and all day counts stay zero, and the other flags stay false.
        /// </summary>
        public void SetDefaultValues() {
            CorrespFrequency = "P";
            UseEmailCover1Only = true;
            GenerationLevelIndicator = true;
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = 1;
        }

        /// <summary>
        /// Overwrites any existing RecordId with whatever the NewId helper returns.
        /// </summary>
        public void SetNewRecordId() {
            RecordId = NewId();
        }

        /// <summary>
        /// Builder returned by CopyRecord, with ParentEntity as the source. Into reads both filter
        /// lists, so WithFields or ExceptFields must be called before Into or AsSalesDebtMgmtOption
        /// to have any effect.
        /// </summary>
        public class SalesDebtMgmtOptionCopyRecordRequest {
            SalesDebtMgmtOption ParentEntity { get; set; }

            SalesDebtMgmtOption TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, and an empty include list lets every field pass the include
            /// test, so a request with no filters copies all nineteen fields.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            public SalesDebtMgmtOptionCopyRecordRequest(SalesDebtMgmtOption entity) {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces, rather than extends, the include list on each call:
            /// WithFields(MinimumDebt).WithFields(NumberOfLevels) leaves only NumberOfLevels. The
            /// required first argument means this method can never leave the list empty; it is
            /// appended after the params values, which does not matter because Into only tests
            /// membership.
            /// </summary>
            public SalesDebtMgmtOptionCopyRecordRequest WithFields(Fields field, params Fields[] fields) {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Same replace-not-append rule as WithFields, for the exclusion list. Exclusion is
            /// tested first in Into, so a field named in both lists is not copied.
            /// </summary>
            public SalesDebtMgmtOptionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each field from ParentEntity onto the given object when it is not excluded
            /// and is either included or allowed by an empty include list. Example:
            /// WithFields(MinimumDebt, NumberOfLevels).ExceptFields(NumberOfLevels) copies
            /// MinimumDebt only. RecordId, ParentContext and both dates are never assigned here, so
            /// the target keeps its own identity and timestamps. Each Fields member needs its own
            /// clause; a member without one is never copied.
            /// </summary>
            public void Into(SalesDebtMgmtOption template) {
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel1)))
                    template.CorrDaysLevel1 = ParentEntity.CorrDaysLevel1;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel2)))
                    template.CorrDaysLevel2 = ParentEntity.CorrDaysLevel2;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel3)))
                    template.CorrDaysLevel3 = ParentEntity.CorrDaysLevel3;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel4)))
                    template.CorrDaysLevel4 = ParentEntity.CorrDaysLevel4;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel5)))
                    template.CorrDaysLevel5 = ParentEntity.CorrDaysLevel5;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel6) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel6)))
                    template.CorrDaysLevel6 = ParentEntity.CorrDaysLevel6;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel7) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel7)))
                    template.CorrDaysLevel7 = ParentEntity.CorrDaysLevel7;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel8) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel8)))
                    template.CorrDaysLevel8 = ParentEntity.CorrDaysLevel8;
                if (!ExcludedFields.Contains(Fields.CorrDaysLevel9) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrDaysLevel9)))
                    template.CorrDaysLevel9 = ParentEntity.CorrDaysLevel9;
                if (!ExcludedFields.Contains(Fields.CorrespFrequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CorrespFrequency)))
                    template.CorrespFrequency = ParentEntity.CorrespFrequency;
                if (!ExcludedFields.Contains(Fields.DebtManagmntActive) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebtManagmntActive)))
                    template.DebtManagmntActive = ParentEntity.DebtManagmntActive;
                if (!ExcludedFields.Contains(Fields.GenerationLevelIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GenerationLevelIndicator)))
                    template.GenerationLevelIndicator = ParentEntity.GenerationLevelIndicator;
                if (!ExcludedFields.Contains(Fields.MinimumDebt) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumDebt)))
                    template.MinimumDebt = ParentEntity.MinimumDebt;
                if (!ExcludedFields.Contains(Fields.NumberOfLevels) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfLevels)))
                    template.NumberOfLevels = ParentEntity.NumberOfLevels;
                // RecordStatus is copyable, so an unfiltered copy also carries the source state: a
                // source status of 2 makes the target read as Deleted.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ResetLevelIndctr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ResetLevelIndctr)))
                    template.ResetLevelIndctr = ParentEntity.ResetLevelIndctr;
                if (!ExcludedFields.Contains(Fields.Rfu) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rfu)))
                    template.Rfu = ParentEntity.Rfu;
                if (!ExcludedFields.Contains(Fields.UseDebtManagement) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseDebtManagement)))
                    template.UseDebtManagement = ParentEntity.UseDebtManagement;
                if (!ExcludedFields.Contains(Fields.UseEmailCover1Only) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseEmailCover1Only)))
                    template.UseEmailCover1Only = ParentEntity.UseEmailCover1Only;

            }

            /// <summary>
            /// Creates the target and then fills it. With a context the object comes from the
            /// context's GetNewSalesDebtMgmtOption with arguments false and true; without one the
            /// bare constructor is used, so fields filtered out of the copy stay at type defaults,
            /// such as a null CorrespFrequency and zero dates.
            /// </summary>
            public SalesDebtMgmtOption AsSalesDebtMgmtOption() {
                SalesDebtMgmtOption result;
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesDebtMgmtOption(false, true);
                else
                    result = new SalesDebtMgmtOption();
                // Into runs after creation, so copied values overwrite whatever the factory set
                // for those same fields.
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// Entry point for copying; for example CopyRecord().ExceptFields(Fields.Rfu).Into(other)
        /// copies every option except Rfu onto other.
        /// </summary>
        public SalesDebtMgmtOptionCopyRecordRequest CopyRecord() {
            return new SalesDebtMgmtOptionCopyRecordRequest(this);
        }

        [Column("so_useadl")]
        [Display(Name = "Use Debt Management")]
        public virtual bool UseDebtManagement { get; set; }

        /// <summary>
        /// Unmapped alias under the raw column name; the Obsolete error flag makes any use a
        /// compile error pointing at UseDebtManagement. Every underscore property below follows
        /// this same pattern for its own column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseDebtManagement' instead.", true)]
        public virtual bool _so_useadl { get; set; }

        /// <summary>
        /// Validation accepts 0 through 9 inclusive; the bound is checked as a decimal, so a
        /// fractional value such as 2.5 also passes.
        /// </summary>
        [Column("so_levels")]
        [Display(Name = "Number of levels")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberOfLevels { get; set; }

        [NotMapped]
        [Obsolete("Use property 'NumberOfLevels' instead.", true)]
        public virtual decimal _so_levels { get; set; }

        /// <summary>
        /// Only P and D are recognised by the computed properties below, and the comparison is
        /// case-sensitive, so a lowercase p reads as Unknown and shows as empty text.
        /// </summary>
        [Column("so_frequency")]
        [Display(Name = "Corresp. frequency")]
        public virtual string CorrespFrequency { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrespFrequency' instead.", true)]
        public virtual string _so_frequency { get; set; }

        [Column("so_resetlev")]
        [Display(Name = "Reset level indctr")]
        public virtual bool ResetLevelIndctr { get; set; }

        [NotMapped]
        [Obsolete("Use property 'ResetLevelIndctr' instead.", true)]
        public virtual bool _so_resetlev { get; set; }

        [Column("so_adlactive")]
        [Display(Name = "Debt Managmnt active")]
        public virtual bool DebtManagmntActive { get; set; }

        [NotMapped]
        [Obsolete("Use property 'DebtManagmntActive' instead.", true)]
        public virtual bool _so_adlactive { get; set; }

        [Column("so_emcovl")]
        [Display(Name = "Use E-mail cover 1 only")]
        public virtual bool UseEmailCover1Only { get; set; }

        [NotMapped]
        [Obsolete("Use property 'UseEmailCover1Only' instead.", true)]
        public virtual bool _so_emcovl { get; set; }

        /// <summary>
        /// Each of the nine day columns accepts -99 through 999 when DataAnnotations validation
        /// runs; the attribute does not stop an out-of-range value from being assigned.
        /// </summary>
        [Column("so_dldays1")]
        [Display(Name = "Corr. days level 1")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel1 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel1' instead.", true)]
        public virtual decimal _so_dldays1 { get; set; }

        [Column("so_dldays2")]
        [Display(Name = "Corr. days level 2")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel2 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel2' instead.", true)]
        public virtual decimal _so_dldays2 { get; set; }

        [Column("so_dldays3")]
        [Display(Name = "Corr. days level 3")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel3 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel3' instead.", true)]
        public virtual decimal _so_dldays3 { get; set; }

        [Column("so_dldays4")]
        [Display(Name = "Corr. days level 4")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel4 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel4' instead.", true)]
        public virtual decimal _so_dldays4 { get; set; }

        [Column("so_dldays5")]
        [Display(Name = "Corr. days level 5")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel5 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel5' instead.", true)]
        public virtual decimal _so_dldays5 { get; set; }

        [Column("so_dldays6")]
        [Display(Name = "Corr. days level 6")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel6 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel6' instead.", true)]
        public virtual decimal _so_dldays6 { get; set; }

        [Column("so_dldays7")]
        [Display(Name = "Corr. days level 7")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel7 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel7' instead.", true)]
        public virtual decimal _so_dldays7 { get; set; }

        [Column("so_dldays8")]
        [Display(Name = "Corr. days level 8")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel8 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel8' instead.", true)]
        public virtual decimal _so_dldays8 { get; set; }

        [Column("so_dldays9")]
        [Display(Name = "Corr. days level 9")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CorrDaysLevel9 { get; set; }

        [NotMapped]
        [Obsolete("Use property 'CorrDaysLevel9' instead.", true)]
        public virtual decimal _so_dldays9 { get; set; }

        [Column("so_adldirty")]
        [Display(Name = "RFU")]
        public virtual bool Rfu { get; set; }

        [NotMapped]
        [Obsolete("Use property 'Rfu' instead.", true)]
        public virtual bool _so_adldirty { get; set; }

        /// <summary>
        /// Shares the same -99 to 999 validation range as the day columns.
        /// </summary>
        [Column("so_mindebt")]
        [Display(Name = "Minimum Debt")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MinimumDebt { get; set; }

        [NotMapped]
        [Obsolete("Use property 'MinimumDebt' instead.", true)]
        public virtual decimal _so_mindebt { get; set; }

        [Column("so_genrlev")]
        [Display(Name = "Generation level indicator")]
        public virtual bool GenerationLevelIndicator { get; set; }

        [NotMapped]
        [Obsolete("Use property 'GenerationLevelIndicator' instead.", true)]
        public virtual bool _so_genrlev { get; set; }

        /// <summary>
        /// Marked required as a date; SetDefaultValues fills it, while the bare constructor leaves
        /// DateTime.MinValue.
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
        /// Raw state number; RecordStatusType recognises 1, 2 and 3, and SetDefaultValues writes 1.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Unmapped enum view over RecordStatus.
        /// </summary>
        [Computed]
        [NotMapped]
        public RecordStatusTypes RecordStatusType {
            get {
                // Any other value, including the bare constructor's 0, reads as UnknownType.
                const short Active = 1, Deleted = 2, Transaction = 3;

                if (RecordStatus == Active) return RecordStatusTypes.Active;
                else if (RecordStatus == Deleted) return RecordStatusTypes.Deleted;
                else if (RecordStatus == Transaction) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written; assigning Transaction or UnknownType leaves
            // RecordStatus unchanged, so a status of 1 set to Transaction still reads back as
            // Active.
            set {
                switch (value) {
                    case Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Enum view over the frequency letter, with the same case-sensitive P and D mapping as the
        /// display text below.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Corresp. frequency")]
        public SalesDebtMgmtOptionCorrespFrequencyEnums CorrespFrequencyEnum {
            get {
                if (CorrespFrequency == "D") return SalesDebtMgmtOptionCorrespFrequencyEnums.ByDefinedDays;
                else if (CorrespFrequency == "P") return SalesDebtMgmtOptionCorrespFrequencyEnums.ByPeriod;
                else return SalesDebtMgmtOptionCorrespFrequencyEnums.Unknown;
            }
            // Unknown has no case, so assigning it keeps the current letter rather than clearing
            // it.
            set {
                switch (value) {
                    case SalesDebtMgmtOptionCorrespFrequencyEnums.ByPeriod:
                        CorrespFrequency = "P";
                        break;
                    case SalesDebtMgmtOptionCorrespFrequencyEnums.ByDefinedDays:
                        CorrespFrequency = "D";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only text for the frequency letter; anything other than D or P, null included,
        /// yields an empty string.
        /// </summary>
        [Computed]
        [Display(Name = "Corresp. frequency")]
        public virtual string CorrespFrequencyDisplayText {
            get {
                if (CorrespFrequency == "D") return "by (defined) Days";
                else if (CorrespFrequency == "P") return "by Period";
                else return "";
            }
        }

        /// <summary>
        /// One member per property that Into can copy; no id or date member exists, so those can
        /// never be selected or copied. Adding a member also requires a matching clause in Into.
        /// </summary>
        public enum Fields {
            CorrDaysLevel1,
            CorrDaysLevel2,
            CorrDaysLevel3,
            CorrDaysLevel4,
            CorrDaysLevel5,
            CorrDaysLevel6,
            CorrDaysLevel7,
            CorrDaysLevel8,
            CorrDaysLevel9,
            CorrespFrequency,
            DebtManagmntActive,
            GenerationLevelIndicator,
            MinimumDebt,
            NumberOfLevels,
            RecordStatus,
            ResetLevelIndctr,
            Rfu,
            UseDebtManagement,
            UseEmailCover1Only,
        }
    }
}
