/*
 * Maps one row of the nhist table to an entity class. Each row holds per-year, per-period Balance,
 * Budget, Revised, Debit, Credit and foreign-currency figures, keyed by type, sub type, account,
 * cost centre, department and project codes. An instance is made either bare or through a
 * CompanyDatabase context, which the constructor stores before it optionally fills defaults and a
 * new record id. CopyRecord starts a fluent request: its WithFields and ExceptFields lists decide
 * which mapped values Into copies onto another NominalHistory, and AsNominalHistory creates that
 * target itself. RecordStatusType translates the stored short status to and from an enum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    [Table("nhist")]
    public class NominalHistory : CoreModelClass
    {
        /// <summary>
        /// This override, the static version below and the [Table] attribute all give the same
        /// name, so a rename must change all three.
        /// </summary>
        public override string GetTableName()
            => "nhist";

        public static string GetDatabaseTableName()
            => "nhist";

        /// <summary>
        /// Leaves ParentContext null and every field at its CLR default; AsNominalHistory falls
        /// back to this when the source record has no context.
        /// </summary>
        public NominalHistory()
        {
        }

        /// <summary>
        /// ParentContext is assigned first so it is already in place when the optional default and
        /// id steps run; passing false for both gives a record tied to the context but otherwise
        /// empty.
        /// </summary>
        public NominalHistory(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Only the text codes, the two dates and the status are set here. Numeric fields such as
        /// Year and Period stay 0, and because Period's range is 1 to 24 it must be assigned before
        /// the record passes validation.
        /// </summary>
        public void SetDefaultValues()
        {
            TypeCode = "";
            SubTypeCode = "";
            NominalAccountCode = "";
            CostCentreCode = "";
            NominalDepartmentCode = "";
            NominalProjectCode = "";
            // The two dates come from separate Now() calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // RecordStatusType reads 1 back as Active.
            RecordStatus = 1;
        }

        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Returns a fresh request with this record as the source; nothing is copied until Into or
        /// AsNominalHistory is called.
        /// </summary>
        public NominalHistoryCopyRecordRequest CopyRecord()
        {
            return new NominalHistoryCopyRecordRequest(this);
        }

        /// <summary>
        /// Fluent builder for a field-by-field copy. An empty include list means every field named
        /// in Fields is copied, and the exclude list is checked first, so it always wins over the
        /// include list.
        /// </summary>
        public class NominalHistoryCopyRecordRequest
        {
            private NominalHistory ParentEntity { get; set; }

            private NominalHistory TemplateSalesAccount { get; set; }

            /// <summary>
            /// Empty by default, meaning no include filter is applied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalHistoryCopyRecordRequest(NominalHistory entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it, e.g.
            /// WithFields(Year).WithFields(Period) copies only Period. The leading parameter forces
            /// at least one field to be named.
            /// </summary>
            public NominalHistoryCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Like WithFields, a second call replaces the earlier exclude list, e.g.
            /// ExceptFields(Year).ExceptFields(Period) still copies Year.
            /// </summary>
            public NominalHistoryCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each field is copied only when it is not excluded and the include list is either
            /// empty or names it. Example: WithFields(Balance, Budget).ExceptFields(Budget) copies
            /// Balance alone. RecordId, both dates, ParentContext and the related-record properties
            /// are never copied, so the target keeps its own.
            /// </summary>
            public void Into(NominalHistory template)
            {
                if (!ExcludedFields.Contains(Fields.Balance) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Balance))))
                    template.Balance = ParentEntity.Balance;

                if (!ExcludedFields.Contains(Fields.Budget) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Budget))))
                    template.Budget = ParentEntity.Budget;

                if (!ExcludedFields.Contains(Fields.CostCentreCode) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.CostCentreCode))))
                    template.CostCentreCode = ParentEntity.CostCentreCode;

                if (!ExcludedFields.Contains(Fields.Credit) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Credit))))
                    template.Credit = ParentEntity.Credit;

                if (!ExcludedFields.Contains(Fields.Debit) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Debit))))
                    template.Debit = ParentEntity.Debit;

                if (!ExcludedFields.Contains(Fields.ForeignCurrencyBalance) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.ForeignCurrencyBalance))))
                    template.ForeignCurrencyBalance = ParentEntity.ForeignCurrencyBalance;

                if (!ExcludedFields.Contains(Fields.NominalAccountCode) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.NominalAccountCode))))
                    template.NominalAccountCode = ParentEntity.NominalAccountCode;

                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.NominalDepartmentCode))))
                    template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;

                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.NominalProjectCode))))
                    template.NominalProjectCode = ParentEntity.NominalProjectCode;

                if (!ExcludedFields.Contains(Fields.Period) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Period))))
                    template.Period = ParentEntity.Period;

                // RecordStatus is copied like any other field, so a Deleted source yields a
                // Deleted copy unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordStatus))))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!ExcludedFields.Contains(Fields.RecordType) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.RecordType))))
                    template.RecordType = ParentEntity.RecordType;

                if (!ExcludedFields.Contains(Fields.Revised) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Revised))))
                    template.Revised = ParentEntity.Revised;

                if (!ExcludedFields.Contains(Fields.SubTypeCode) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.SubTypeCode))))
                    template.SubTypeCode = ParentEntity.SubTypeCode;

                if (!ExcludedFields.Contains(Fields.TypeCode) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.TypeCode))))
                    template.TypeCode = ParentEntity.TypeCode;

                if (!ExcludedFields.Contains(Fields.Year) && ((IncludedFields.Count == 0) || (IncludedFields.Contains(Fields.Year))))
                    template.Year = ParentEntity.Year;
            }

            /// <summary>
            /// Into then overwrites the chosen fields on whichever target is built, so values the
            /// factory set survive only for fields that are not copied.
            /// </summary>
            public NominalHistory AsNominalHistory()
            {
                NominalHistory template;

                // With a context, the target comes from the context's GetNewNominalHistory.
                // Without one, it is a bare instance with no defaults, no new id and a null
                // ParentContext.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalHistory(false, true);
                else
                    template = new NominalHistory();

                Into(template);

                return template;
            }
        }

        /// <summary>
        /// One member per field that Into can copy. Making another column copyable needs both a
        /// member here and a matching block in Into.
        /// </summary>
        public enum Fields
        {
            Balance,
            Budget,
            CostCentreCode,
            Credit,
            Debit,
            ForeignCurrencyBalance,
            NominalAccountCode,
            NominalDepartmentCode,
            NominalProjectCode,
            Period,
            RecordStatus,
            RecordType,
            Revised,
            SubTypeCode,
            TypeCode,
            Year
        }

        #region Field Mappings 

        /// <summary>
        /// Numeric columns use decimal, and each Range attribute bounds what validation accepts,
        /// here 0 to 9.
        /// </summary>
        [Column("nh_rectype")]
        [Display(Name = "Record Type")]
        [OperaRequired(ErrorMessage = "Record Type must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType)]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordType { get; set; }
        /// <summary>
        /// Each [NotMapped] underscore twin takes no column and is marked Obsolete with error set
        /// to true, so any code that uses it fails to compile.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordType' instead.", true)]
        public virtual decimal _nh_rectype { get; set; }

        [Column("nh_ntype")]
        [Display(Name = "Type")]
        [OperaRequired(ErrorMessage = "Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string TypeCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'TypeCode' instead.", true)]
        public virtual string _nh_ntype { get; set; }

        [Column("nh_nsubt")]
        [Display(Name = "Sub Type")]
        [OperaRequired(ErrorMessage = "Sub Type must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SubTypeCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'SubTypeCode' instead.", true)]
        public virtual string _nh_nsubt { get; set; }

        [Column("nh_nacnt")]
        [Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string NominalAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", true)]
        public virtual string _nh_nacnt { get; set; }

        [Column("nh_ncntr")]
        [Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", true)]
        public virtual string _nh_ncntr { get; set; }

        [Column("nh_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _nh_job { get; set; }

        [Column("nh_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; }
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _nh_project { get; set; }

        /// <summary>
        /// Validation accepts -999 through 9999.
        /// </summary>
        [Column("nh_year")]
        [Display(Name = "Year")]
        [OperaRequired(ErrorMessage = "Year must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType)]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Year { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Year' instead.", true)]
        public virtual decimal _nh_year { get; set; }

        /// <summary>
        /// Validation accepts 1 through 24, which a default-constructed or SetDefaultValues record
        /// (Period 0) does not meet.
        /// </summary>
        [Column("nh_period")]
        [Display(Name = "Period")]
        [OperaRequired(ErrorMessage = "Period must be specified", DataType = OperaRequiredAttributeDataTypes.NumericType)]
        [Range(typeof(decimal), "1", "24", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Period { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Period' instead.", true)]
        public virtual decimal _nh_period { get; set; }

        /// <summary>
        /// Balance, Debit and Credit share the bound -9999999999999 to 99999999999999, which allows
        /// one more digit on the positive side.
        /// </summary>
        [Column("nh_bal")]
        [Display(Name = "Balance")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Balance { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Balance' instead.", true)]
        public virtual decimal _nh_bal { get; set; }

        /// <summary>
        /// Budget and Revised share the narrower bound -999999999 to 9999999999.
        /// </summary>
        [Column("nh_budg")]
        [Display(Name = "Budget")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Budget { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Budget' instead.", true)]
        public virtual decimal _nh_budg { get; set; }

        [Column("nh_rbudg")]
        [Display(Name = "Revised")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Revised { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Revised' instead.", true)]
        public virtual decimal _nh_rbudg { get; set; }

        [Column("nh_ptddr")]
        [Display(Name = "Debit")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Debit { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Debit' instead.", true)]
        public virtual decimal _nh_ptddr { get; set; }

        [Column("nh_ptdcr")]
        [Display(Name = "Credit")]
        [Range(typeof(decimal), "-9999999999999", "99999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Credit { get; set; }
        [NotMapped]
        [Obsolete("Use property 'Credit' instead.", true)]
        public virtual decimal _nh_ptdcr { get; set; }

        /// <summary>
        /// Validation accepts -999999999999 to 9999999999999, one digit narrower than Balance.
        /// </summary>
        [Column("nh_fbal")]
        [Display(Name = "Foreign Currency Balance")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyBalance { get; set; }
        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyBalance' instead.", true)]
        public virtual decimal _nh_fbal { get; set; }

        /// <summary>
        /// SetDefaultValues fills this date and the modified date; a bare instance leaves both at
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
        /// RecordStatusType reads the stored values 1, 2 and 3 as Active, Deleted and Transaction.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion Field Mappings

        #region Calculated Properties

        /// <summary>
        /// Into does not copy these related entities, so a copy starts with whatever the target
        /// already holds.
        /// </summary>
        [Display(Name = "Accounts (NL)")]
        public virtual NominalAccount NominalAccountsNl { get; set; }

        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment { get; set; }

        [Display(Name = "Sub Type")]
        public virtual NominalSubType NominalSubType { get; set; }

        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject { get; set; }

        /// <summary>
        /// [NotMapped] keeps this property out of the table; it only reads and writes RecordStatus.
        /// </summary>
        [NotMapped]
        [DelegateDecompiler.Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // Any other value, including the 0 of a bare instance, reads as UnknownType.
                short active = 1, deleted = 2, transaction = 3;

                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            set
            {
                // Only Active and Deleted change RecordStatus. Assigning Transaction or
                // UnknownType leaves the stored value as it was, so reading back after a write
                // matches only for those two.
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

        #endregion Calculated Properties
    }
}
