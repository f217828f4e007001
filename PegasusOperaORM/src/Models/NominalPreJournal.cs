/*
 * Maps one row of the "ndetl" table to the NominalPreJournal entity, with one typed property per
 * column and a lazily resolved link to the nominal account that the row's AccountCode points at.
 * The account lookup splits AccountCode into an 8-character account code and a 4-character
 * cost-centre code. PreSave writes those two parts back from a fetched or assigned account before
 * the row is saved, so the lookup and the save use the same layout. The nested copy request copies
 * a chosen set of the columns listed in Fields from this record onto another NominalPreJournal, or
 * onto a fresh one. Everything else here is column mapping and validation metadata.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    /// <summary>
    /// Entity for the "ndetl" table. The name given here must match the strings returned by
    /// GetTableName and GetDatabaseTableName, because all three name the same table.
    /// </summary>
    [Table("ndetl")]
    [DebuggerDisplay("NominalPreJournal [ReferenceCode={ReferenceCode}, RecordNumber={RecordNumber}]")]
    public class NominalPreJournal : CoreModelClass
    {
        /// <summary>
        /// Instance form of the table name, as required by CoreModelClass. It returns the same
        /// literal as the static GetDatabaseTableName.
        /// </summary>
        public override string GetTableName()
        {
            return "ndetl";
        }

        /// <summary>
        /// Static form of the table name, for callers that have no instance. Change it together
        /// with the attribute and GetTableName.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "ndetl";
        }

        /// <summary>
        /// Leaves every column at its CLR default: strings null, decimals 0, dates default,
        /// RecordStatus 0 (UnknownType) and no ParentContext. AsNominalPreJournal falls back to
        /// this constructor when the source record has no context.
        /// </summary>
        public NominalPreJournal()
        {

        }

        /// <summary>
        /// ParentContext is assigned before the two optional steps, so any context-dependent work
        /// they do already sees the owning database. With both flags false, the only difference
        /// from the parameterless constructor is the context.
        /// </summary>
        public NominalPreJournal(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;
            if (setDefaultValues)
                SetDefaultValues();
            if (setRecordNewId)
                SetNewRecordId();
        }

        /// <summary>
        /// Gives every text column an empty string instead of null, stamps both audit dates with
        /// the same Now() source, and sets status 1, which RecordStatusType reads as Active.
        /// Decimal amounts, rates and decimals stay at 0, the two flags stay false and TaxPointDate
        /// stays null.
        /// </summary>
        public void SetDefaultValues()
        {

            ReferenceCode = "";
            AccountCode = "";
            Comment = "";
            VatType = "";
            VatCode = "";
            CurrencyCode = "";
            ToCurrencyCode = "";
            NominalProjectCode = "";
            NominalDepartmentCode = "";
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            RecordStatus = (short)1;
        }

        /// <summary>
        /// Runs before a save. It only acts when the NominalAccount property has been read or
        /// assigned and holds an account. A record whose account was never touched keeps its
        /// AccountCode unchanged.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            if (__FetchedNominalAccount && __NominalAccount != null)
            {
                // Places the account code in the first 8 positions and the cost-centre code in 4
                // positions starting at offset 9. These are the same offsets the NominalAccount
                // getter reads with Substring(0, 8) and Substring(9, 4). Position 8 is not written
                // by either call.
                AccountCode = ___InsertText(__NominalAccount.NominalAccountCode, AccountCode, 0, 8);
                AccountCode = ___InsertText(__NominalAccount.CostCentreCode, AccountCode, 9, 4);
            }
        }

        /// <summary>
        /// Assigns RecordId from NewId(). Calling it again replaces the identifier the record
        /// already had.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy. Chain WithFields or ExceptFields, then finish with Into(target) or
        /// AsNominalPreJournal(). Nothing is copied until one of those two is called.
        /// </summary>
        public NominalPreJournalCopyRecordRequest CopyRecord()
        {
            return new NominalPreJournalCopyRecordRequest(this);
        }

        #region Entity Properties

        /// <summary>
        /// Required text column. The OperaRequired attribute carries the message that validation
        /// reports when it is missing.
        /// </summary>
        [Column("nd_ref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reference")]
        [OperaRequired(ErrorMessage = "Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string ReferenceCode
        {
            get;
            set;
        }

        /// <summary>
        /// Each NotMapped alias named after a raw column is marked Obsolete with error set to true.
        /// Any code that refers to one fails to compile and is pointed to the mapped property. The
        /// aliases are never persisted.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReferenceCode' instead.", true)]
        public virtual string _nd_ref
        {
            get;
            set;
        }

        /// <summary>
        /// Composite key for the nominal account. The getter and PreSave treat characters 0–7 as
        /// the account code and characters 9–12 as the cost-centre code.
        /// </summary>
        [Column("nd_account")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string AccountCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'AccountCode' instead.", true)]
        public virtual string _nd_account
        {
            get;
            set;
        }

        /// <summary>
        /// The Range allows up to 12 integer digits when positive but only 11 when negative. For
        /// example, 999999999999 passes and -999999999999 is rejected.
        /// </summary>
        [Column("nd_dramnt")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Debit Amount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DebitAmount
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'DebitAmount' instead.", true)]
        public virtual decimal _nd_dramnt
        {
            get;
            set;
        }

        /// <summary>
        /// Same bounds as DebitAmount.
        /// </summary>
        [Column("nd_cramnt")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Credit Amount")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CreditAmount
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'CreditAmount' instead.", true)]
        public virtual decimal _nd_cramnt
        {
            get;
            set;
        }

        [Column("nd_comm")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Comment")]
        public virtual string Comment
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'Comment' instead.", true)]
        public virtual string _nd_comm
        {
            get;
            set;
        }

        /// <summary>
        /// Range is -999999 to 9999999, so one more digit is allowed on the positive side.
        /// </summary>
        [Column("nd_recno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Record Number")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999", "9999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal RecordNumber
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordNumber' instead.", true)]
        public virtual decimal _nd_recno
        {
            get;
            set;
        }

        [Column("nd_vattyp")]
        [System.ComponentModel.DataAnnotations.Display(Name = "VAT Type")]
        public virtual string VatType
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'VatType' instead.", true)]
        public virtual string _nd_vattyp
        {
            get;
            set;
        }

        [Column("nd_vatcde")]
        [System.ComponentModel.DataAnnotations.Display(Name = "VAT Code")]
        public virtual string VatCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'VatCode' instead.", true)]
        public virtual string _nd_vatcde
        {
            get;
            set;
        }

        /// <summary>
        /// Same bounds as the debit and credit amounts.
        /// </summary>
        [Column("nd_vatval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "VAT Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatValue
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'VatValue' instead.", true)]
        public virtual decimal _nd_vatval
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable. SetDefaultValues leaves it null, unlike the two audit dates.
        /// </summary>
        [Column("nd_taxdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Tax Point Date")]
        public virtual DateTime? TaxPointDate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'TaxPointDate' instead.", true)]
        public virtual DateTime? _nd_taxdate
        {
            get;
            set;
        }

        [Column("nd_fcurr")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Currency")]
        public virtual string CurrencyCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _nd_fcurr
        {
            get;
            set;
        }

        /// <summary>
        /// Wider than the base amounts: up to 13 integer digits positive and 12 negative.
        /// </summary>
        [Column("nd_fvalue")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Foreign Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _nd_fvalue
        {
            get;
            set;
        }

        /// <summary>
        /// Bounded to 11 integer digits positive and 10 negative. A value of 0 passes validation
        /// here.
        /// </summary>
        [Column("nd_fcrate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Exchange Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExchangeRate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _nd_fcrate
        {
            get;
            set;
        }

        /// <summary>
        /// Persisted as a bool column and copied by the copy request like any other field.
        /// </summary>
        [Column("nd_fcmult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "FC.Multiply")]
        public virtual bool ForeignCurrencyMultiply
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyMultiply' instead.", true)]
        public virtual bool _nd_fcmult
        {
            get;
            set;
        }

        /// <summary>
        /// Limited to 0 through 9, although the type is decimal.
        /// </summary>
        [Column("nd_fcdec")]
        [System.ComponentModel.DataAnnotations.Display(Name = "FC.Decimals")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyDecimals
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ForeignCurrencyDecimals' instead.", true)]
        public virtual decimal _nd_fcdec
        {
            get;
            set;
        }

        /// <summary>
        /// Same bounds as ForeignValue.
        /// </summary>
        [Column("nd_tfvalue")]
        [System.ComponentModel.DataAnnotations.Display(Name = "To Foreign Value")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToForeignValue
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ToForeignValue' instead.", true)]
        public virtual decimal _nd_tfvalue
        {
            get;
            set;
        }

        [Column("nd_tfcrate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "To Exchange Rate")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ToExchangeRate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ToExchangeRate' instead.", true)]
        public virtual decimal _nd_tfcrate
        {
            get;
            set;
        }

        /// <summary>
        /// Same 0 to 9 limit as ForeignCurrencyDecimals.
        /// </summary>
        [Column("nd_tfcdec")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TFC.Decimals")]
        [System.ComponentModel.DataAnnotations.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TfcDecimals
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'TfcDecimals' instead.", true)]
        public virtual decimal _nd_tfcdec
        {
            get;
            set;
        }

        [Column("nd_tfcmult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TFC.Multiply")]
        public virtual bool TfcMultiply
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'TfcMultiply' instead.", true)]
        public virtual bool _nd_tfcmult
        {
            get;
            set;
        }

        [Column("nd_tfcurr")]
        [System.ComponentModel.DataAnnotations.Display(Name = "To Currency")]
        public virtual string ToCurrencyCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'ToCurrencyCode' instead.", true)]
        public virtual string _nd_tfcurr
        {
            get;
            set;
        }

        [Column("nd_project")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _nd_project
        {
            get;
            set;
        }

        [Column("nd_job")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _nd_job
        {
            get;
            set;
        }

        /// <summary>
        /// Required. SetDefaultValues fills it, but the parameterless constructor leaves DateTime's
        /// default value.
        /// </summary>
        [Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated
        {
            get;
            set;
        }

        /// <summary>
        /// Required. It is set only by SetDefaultValues in this class. It is not in Fields, so
        /// copying never transfers it.
        /// </summary>
        [Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified
        {
            get;
            set;
        }

        /// <summary>
        /// Raw status value. RecordStatusType maps 1, 2 and 3 to named states.
        /// </summary>
        [Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state
        {
            get;
            set;
        }

        /// <summary>
        /// Plain navigation property with no lazy lookup in this class, unlike NominalAccount.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get;
            set;
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get;
            set;
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "Pre-Jrl Header")]
        public virtual NominalPreJrlHeader NominalPreJrlHeader
        {
            get;
            set;
        }

        /// <summary>
        /// Mapped column for the account-code half of the nominal account link. While it or its
        /// cost-centre partner is non-null, the NominalAccount getter does not run its own query.
        /// </summary>
        [Column("_fk_company_ndetl_nacnt_nominalaccount_na_acnt")]
        [Display(Name = "Foreign key field for nacnt to ndetl - NominalAccountsNl to NominalPreJournals")]
        public virtual string _VirtualForeignKeyForfkcompanyndetlnacntnominalaccountnaacnt
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyndetlnacntnominalaccountnaacnt' instead.", true)]
        public virtual string __fk_company_ndetl_nacnt_nominalaccount_na_acnt
        {
            get;
            set;
        }

        /// <summary>
        /// Mapped column for the cost-centre half of the same link.
        /// </summary>
        [Column("_fk_company_ndetl_nacnt_nominalaccount_na_cntr")]
        [Display(Name = "Foreign key field for nacnt to ndetl - NominalAccountsNl to NominalPreJournals")]
        public virtual string _VirtualForeignKeyForfkcompanyndetlnacntnominalaccountnacntr
        {
            get;
            set;
        }

        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanyndetlnacntnominalaccountnacntr' instead.", true)]
        public virtual string __fk_company_ndetl_nacnt_nominalaccount_na_cntr
        {
            get;
            set;
        }

        /// <summary>
        /// Resolves the account from AccountCode on first read, unless both key columns above are
        /// null. For example, AccountCode "GL000100 CC01" is looked up as NominalAccountCode
        /// "GL000100" with CostCentreCode "CC01", skipping the character at index 8.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Accounts (NL)")]
        public virtual NominalAccount NominalAccount
        {
            get
            {
                // The query runs only if no earlier read or assignment has set the fetched flag,
                // both virtual key columns are null and nothing is cached. If either key column is
                // filled, the getter returns the cached value, which is null unless something was
                // assigned.
                if (!__FetchedNominalAccount && (_VirtualForeignKeyForfkcompanyndetlnacntnominalaccountnaacnt == null) && (_VirtualForeignKeyForfkcompanyndetlnacntnominalaccountnacntr == null) && __NominalAccount == null)
                {
                    // A null context leads to the thrown exception. A context of another type
                    // fails on this cast first.
                    CompanyDatabase parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                        throw new Exception("Unable to obtain parent context");
                    __NominalAccount = parentContext?.NominalAccounts.FirstOrDefault(p => p.NominalAccountCode == AccountCode.Substring(0, 8) && p.CostCentreCode == AccountCode.Substring(9, 4));
                    // The flag is set even when no account matched. A missing account is therefore
                    // cached as null and not queried again on later reads.
                    __FetchedNominalAccount = true;
                }
                return __NominalAccount;
            }
            set
            {
                // Assigning marks the account as fetched. The getter will then return this value
                // without querying, and PreSave will write its codes into AccountCode, unless the
                // value is null.
                __FetchedNominalAccount = true;
                __NominalAccount = value;
            }
        }

        /// <summary>
        /// Cache behind NominalAccount. It is filled by the getter's query or by the setter.
        /// </summary>
        private NominalAccount __NominalAccount = null;
        /// <summary>
        /// True once the getter has queried or the setter has run. PreSave also checks it before
        /// touching AccountCode.
        /// </summary>
        private bool __FetchedNominalAccount = false;

        /// <summary>
        /// Computed view over RecordStatus, not stored. Values other than 1, 2 and 3 read as
        /// UnknownType.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short Active = 1;
                short Deleted = 2;
                short Transaction = 3;
                if (RecordStatus == Active)
                    return RecordStatusTypes.Active;
                else
                    if (RecordStatus == Deleted)
                    return RecordStatusTypes.Deleted;
                else
                    if (RecordStatus == Transaction)
                    return RecordStatusTypes.Transaction;
                // Unknown type
                return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) are written. Assigning any other enum value,
            // including Transaction, leaves RecordStatus unchanged.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active: RecordStatus = (short)1; break;
                    case RecordStatusTypes.Deleted: RecordStatus = (short)2; break;
                }
            }
        }

        /// <summary>
        /// The 23 columns the copy request can transfer. The audit dates, RecordId, navigation
        /// properties and the virtual key columns are not listed, so copying never moves them.
        /// </summary>
        public enum Fields
        {
            AccountCode,
            Comment,
            CreditAmount,
            CurrencyCode,
            DebitAmount,
            ExchangeRate,
            ForeignCurrencyDecimals,
            ForeignCurrencyMultiply,
            ForeignValue,
            NominalDepartmentCode,
            NominalProjectCode,
            RecordNumber,
            RecordStatus,
            ReferenceCode,
            TaxPointDate,
            TfcDecimals,
            TfcMultiply,
            ToCurrencyCode,
            ToExchangeRate,
            ToForeignValue,
            VatCode,
            VatType,
            VatValue,
        }

        /// <summary>
        /// Holds the source record and two field lists that Into checks for every member of Fields.
        /// </summary>
        public class NominalPreJournalCopyRecordRequest
        {
            private NominalPreJournal ParentEntity { get; set; }
            private NominalPreJournal TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty list means "all fields". Any entry limits copying to the listed fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public NominalPreJournalCopyRecordRequest(NominalPreJournal entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The required first
            /// argument means the list is never left empty by this call.
            /// </summary>
            public NominalPreJournalCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Also replaces any earlier exclude list. Exclusion wins over inclusion:
            /// WithFields(DebitAmount, CreditAmount).ExceptFields(CreditAmount) copies only
            /// DebitAmount.
            /// </summary>
            public NominalPreJournalCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Overwrites the selected properties on the target and leaves every other property,
            /// including its RecordId and dates, as it was. Assigning AccountCode here does not
            /// clear the target's cached NominalAccount.
            /// </summary>
            public void Into(NominalPreJournal template)
            {
                // Each field goes through the same test: skipped if excluded, otherwise copied
                // when the include list is empty or names it.
                if (!ExcludedFields.Contains(Fields.AccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountCode)))
                    template.AccountCode = ParentEntity.AccountCode;
                if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment)))
                    template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CreditAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditAmount)))
                    template.CreditAmount = ParentEntity.CreditAmount;
                if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode)))
                    template.CurrencyCode = ParentEntity.CurrencyCode;
                if (!ExcludedFields.Contains(Fields.DebitAmount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebitAmount)))
                    template.DebitAmount = ParentEntity.DebitAmount;
                if (!ExcludedFields.Contains(Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeRate)))
                    template.ExchangeRate = ParentEntity.ExchangeRate;
                if (!ExcludedFields.Contains(Fields.ForeignCurrencyDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyDecimals)))
                    template.ForeignCurrencyDecimals = ParentEntity.ForeignCurrencyDecimals;
                if (!ExcludedFields.Contains(Fields.ForeignCurrencyMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignCurrencyMultiply)))
                    template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
                if (!ExcludedFields.Contains(Fields.ForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ForeignValue)))
                    template.ForeignValue = ParentEntity.ForeignValue;
                if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode)))
                    template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode)))
                    template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (!ExcludedFields.Contains(Fields.RecordNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordNumber)))
                    template.RecordNumber = ParentEntity.RecordNumber;
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.ReferenceCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReferenceCode)))
                    template.ReferenceCode = ParentEntity.ReferenceCode;
                if (!ExcludedFields.Contains(Fields.TaxPointDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxPointDate)))
                    template.TaxPointDate = ParentEntity.TaxPointDate;
                if (!ExcludedFields.Contains(Fields.TfcDecimals) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TfcDecimals)))
                    template.TfcDecimals = ParentEntity.TfcDecimals;
                if (!ExcludedFields.Contains(Fields.TfcMultiply) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TfcMultiply)))
                    template.TfcMultiply = ParentEntity.TfcMultiply;
                if (!ExcludedFields.Contains(Fields.ToCurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToCurrencyCode)))
                    template.ToCurrencyCode = ParentEntity.ToCurrencyCode;
                if (!ExcludedFields.Contains(Fields.ToExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToExchangeRate)))
                    template.ToExchangeRate = ParentEntity.ToExchangeRate;
                if (!ExcludedFields.Contains(Fields.ToForeignValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToForeignValue)))
                    template.ToForeignValue = ParentEntity.ToForeignValue;
                if (!ExcludedFields.Contains(Fields.VatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatCode)))
                    template.VatCode = ParentEntity.VatCode;
                if (!ExcludedFields.Contains(Fields.VatType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatType)))
                    template.VatType = ParentEntity.VatType;
                if (!ExcludedFields.Contains(Fields.VatValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatValue)))
                    template.VatValue = ParentEntity.VatValue;
            }

            /// <summary>
            /// Builds the target first and then fills it through Into. Fields outside the selection
            /// keep whatever the new instance started with.
            /// </summary>
            public NominalPreJournal AsNominalPreJournal()
            {
                NominalPreJournal template;

                // With a context, the new record is obtained from the company database through
                // GetNewNominalPreJournal. Without one, it comes from the parameterless
                // constructor, so it has no context, no defaults and no new RecordId.
                if (ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)ParentEntity.ParentContext).GetNewNominalPreJournal(false, true);
                else
                    template = new NominalPreJournal();

                Into(template);

                return template;
            }
        }

        #endregion
    }
}
