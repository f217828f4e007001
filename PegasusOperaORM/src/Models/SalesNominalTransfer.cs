/*
 * Maps one row of the snoml table to an Entity Framework entity for a sales-to-nominal transfer
 * line. The line carries an account, cost centre, one-letter type, value, foreign-currency figures
 * and a transferred flag. Three references (account, department, project) are looked up lazily in
 * the context's SalesToNominalCompany and cached with a fetched flag; PreSave then writes their
 * codes back into the mapped code columns. A nested copy request copies chosen columns from this
 * record into another, filtered by the Fields enum. Computed properties turn the Type, Transferred
 * and numeric state columns into enums and display text.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Runtime.CompilerServices;
using validation = System.ComponentModel.DataAnnotations;
using schema = System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The same table name is returned by GetTableName and GetDatabaseTableName, so all three must
    /// be changed together.
    /// </summary>
    [schema.Table("snoml")]
    public class SalesNominalTransfer : CoreModelClass
    {
        public override string GetTableName()
        {
            return "snoml";
        }
        /// <summary>
        /// Static form of the table name, so callers can get it without creating an instance.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "snoml";
        }


        #region [Constructors]

        /// <summary>
        /// Leaves every property at its CLR default: strings null, decimals zero, RecordStatus 0,
        /// no ParentContext. Entity Framework needs a parameterless constructor to materialise
        /// rows.
        /// </summary>
        public SalesNominalTransfer()
        {

        }

        /// <summary>
        /// Default values and a new record id are both opt-in. Passing false for both gives the
        /// same empty state as the parameterless constructor, but with ParentContext set.
        /// </summary>
        public SalesNominalTransfer(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId) : this()
        {
            ParentContext = parentContext;
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Gives every string column an empty value rather than null. TransferredEnum and
        /// TransferredDisplayText call Trim on Transferred, so they need it non-null. Numeric, bool
        /// and nullable date columns keep their defaults.
        /// </summary>
        public void SetDefaultValues()
        {

            this.NominalAccountCode = "";
            this.CostCentreCode = "";
            this.Type = "";
            this.Reference = "";
            this.Comment = "";
            this.Transferred = "";
            this.CurrencyCode = "";
            this.SourceCompany = "";
            this.ItemDescription = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            this.UniqueId = "";
            // Both audit dates come from the base class Now, and RecordStatus 1 reads back as
            // Active through RecordStatusType. The three OperaRequired columns are therefore
            // filled.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }
        /// <summary>
        /// Each reference has a cached object plus a fetched flag. A true flag means the object was
        /// looked up or assigned, so a lookup that found nothing is not repeated and an assigned
        /// null is kept.
        /// </summary>
        private NominalAccount __IntendedNominalAccount = null;
        private bool __FetchedIntendedNominalAccount = false;

        private NominalDepartment __NominalDepartment = null;
        private bool __FetchedNominalDepartment = false;

        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;



        /// <summary>
        /// The navigation properties are NotMapped, so only the code columns are stored. This
        /// copies codes from any fetched or assigned object back into those columns. Once an object
        /// is cached, its codes overwrite any direct edit to the matching code properties.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // Both the flag and a non-null object are needed, so assigning null leaves the stored
            // codes as they were. Example: an assigned account with code 4000 and cost centre AB
            // makes NominalAccountCode 4000 and CostCentreCode AB here.
            if (__FetchedIntendedNominalAccount && __IntendedNominalAccount != null)
            {
                NominalAccountCode = __IntendedNominalAccount.NominalAccountCode;
                CostCentreCode = __IntendedNominalAccount.CostCentreCode;
            }
            if (__FetchedNominalDepartment && __NominalDepartment != null)
            {
                NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
            }
            if (__FetchedNominalProject && __NominalProject != null)
            {
                NominalProjectCode = __NominalProject.NominalProjectCode;
            }

        }

        #endregion

        /// <summary>
        /// RecordId comes from the base NewId. The constructor calls this when setRecordNewId is
        /// true, and it can be called again to give a copied record its own id.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }

        /// <summary>
        /// Starts a fluent copy, for example
        /// CopyRecord().ExceptFields(Fields.UniqueId).Into(other), or AsSalesNominalTransfer() to
        /// get a new record.
        /// </summary>
        public SalesNominalTransferCopyRecordRequest CopyRecord()
        {
            return new SalesNominalTransferCopyRecordRequest(this);
        }
        #region [COPY RECORD METHODS]

        /// <summary>
        /// Holds the source record and the include and exclude filters. Into or
        /// AsSalesNominalTransfer then applies them.
        /// </summary>
        public class SalesNominalTransferCopyRecordRequest
        {
            SalesNominalTransfer ParentEntity { get; set; }
            SalesNominalTransfer TemplateSalesAccount { get; set; }

            /// <summary>
            /// Both lists start empty, which means no restriction: with neither filter set, Into
            /// copies every field the Fields enum names.
            /// </summary>
            List<Fields> IncludedFields { get; set; } = new List<Fields>();
            List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            public SalesNominalTransferCopyRecordRequest(SalesNominalTransfer entity)
            {
                ParentEntity = entity;
            }
            /// <summary>
            /// Builds the list from the params array, then appends the first argument, so
            /// WithFields(Fields.Value, Fields.Date) gives [Date, Value]. Order does not matter
            /// because Into only calls Contains. A second call replaces the earlier list rather
            /// than adding to it.
            /// </summary>
            public SalesNominalTransferCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Same shape as WithFields. Into tests exclusion first, so a field in both lists is
            /// not copied.
            /// </summary>
            public SalesNominalTransferCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            /// <summary>
            /// Each line copies one field when it is not excluded and either the include list is
            /// empty or contains it. Example: WithFields(Fields.Value) copies only Value; adding
            /// ExceptFields(Fields.Value) copies nothing. RecordId and the two audit dates have no
            /// Fields member, so the target always keeps its own.
            /// </summary>
            public void Into(SalesNominalTransfer template)
            {
                if (ExcludedFields.Contains(Fields.Comment) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.Comment) == true))) template.Comment = ParentEntity.Comment;
                if (ExcludedFields.Contains(Fields.CostCentreCode) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.CostCentreCode) == true))) template.CostCentreCode = ParentEntity.CostCentreCode;
                if (ExcludedFields.Contains(Fields.CurrencyCode) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.CurrencyCode) == true))) template.CurrencyCode = ParentEntity.CurrencyCode;
                if (ExcludedFields.Contains(Fields.Date) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.Date) == true))) template.Date = ParentEntity.Date;
                if (ExcludedFields.Contains(Fields.ExchangeRate) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ExchangeRate) == true))) template.ExchangeRate = ParentEntity.ExchangeRate;
                if (ExcludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ForeignCurrencyDecimalPlaces) == true))) template.ForeignCurrencyDecimalPlaces = ParentEntity.ForeignCurrencyDecimalPlaces;
                if (ExcludedFields.Contains(Fields.ForeignCurrencyMultiply) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ForeignCurrencyMultiply) == true))) template.ForeignCurrencyMultiply = ParentEntity.ForeignCurrencyMultiply;
                if (ExcludedFields.Contains(Fields.ForeignValue) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ForeignValue) == true))) template.ForeignValue = ParentEntity.ForeignValue;
                if (ExcludedFields.Contains(Fields.ItemDescription) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.ItemDescription) == true))) template.ItemDescription = ParentEntity.ItemDescription;
                if (ExcludedFields.Contains(Fields.JournalNumber) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.JournalNumber) == true))) template.JournalNumber = ParentEntity.JournalNumber;
                if (ExcludedFields.Contains(Fields.NominalAccountCode) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.NominalAccountCode) == true))) template.NominalAccountCode = ParentEntity.NominalAccountCode;
                if (ExcludedFields.Contains(Fields.NominalDepartmentCode) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.NominalDepartmentCode) == true))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
                if (ExcludedFields.Contains(Fields.NominalLedgerPostingDate) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.NominalLedgerPostingDate) == true))) template.NominalLedgerPostingDate = ParentEntity.NominalLedgerPostingDate;
                if (ExcludedFields.Contains(Fields.NominalProjectCode) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.NominalProjectCode) == true))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
                if (ExcludedFields.Contains(Fields.RecordStatus) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.RecordStatus) == true))) template.RecordStatus = ParentEntity.RecordStatus;
                if (ExcludedFields.Contains(Fields.Reference) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.Reference) == true))) template.Reference = ParentEntity.Reference;
                if (ExcludedFields.Contains(Fields.SourceCompany) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.SourceCompany) == true))) template.SourceCompany = ParentEntity.SourceCompany;
                if (ExcludedFields.Contains(Fields.Transferred) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.Transferred) == true))) template.Transferred = ParentEntity.Transferred;
                if (ExcludedFields.Contains(Fields.Type) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.Type) == true))) template.Type = ParentEntity.Type;
                // With no filters, UniqueId is copied like any other field, so the target ends up
                // with the source's UniqueId unless Fields.UniqueId is excluded.
                if (ExcludedFields.Contains(Fields.UniqueId) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.UniqueId) == true))) template.UniqueId = ParentEntity.UniqueId;
                if (ExcludedFields.Contains(Fields.Value) == false && (IncludedFields.Count == 0 || (IncludedFields.Contains(Fields.Value) == true))) template.Value = ParentEntity.Value;

            }
            /// <summary>
            /// Creates the target record and then fills it through the same filtered copy as Into.
            /// </summary>
            public SalesNominalTransfer AsSalesNominalTransfer()
            {
                SalesNominalTransfer result;

                // With a context, the new record comes from the context's
                // GetNewSalesNominalTransfer. Without one, the plain constructor is used, so
                // uncopied strings stay null and no RecordId is set.
                if (ParentEntity.ParentContext != null)
                    result = ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesNominalTransfer(false, true);
                else
                    result = new SalesNominalTransfer();

                // Runs after creation, so copied values replace whatever the new record started
                // with.
                Into(result);
                return result;
            }
        }

        /// <summary>
        /// One member per column that Into can copy. A new copyable property needs both a member
        /// here and a matching line in Into.
        /// </summary>
        public enum Fields
        {
            Comment,
            CostCentreCode,
            CurrencyCode,
            Date,
            ExchangeRate,
            ForeignCurrencyDecimalPlaces,
            ForeignCurrencyMultiply,
            ForeignValue,
            ItemDescription,
            JournalNumber,
            NominalAccountCode,
            NominalDepartmentCode,
            NominalLedgerPostingDate,
            NominalProjectCode,
            RecordStatus,
            Reference,
            SourceCompany,
            Transferred,
            Type,
            UniqueId,
            Value,
        }
        #endregion




        #region [Properties]

        /// <summary>
        /// Together with CostCentreCode, this code is the key used to look up
        /// IntendedNominalAccount.
        /// </summary>
        [schema.Column("sx_nacnt")]
        [validation.Display(Name = "Account")]
        public virtual string NominalAccountCode { get; set; }
        /// <summary>
        /// Each mapped property has a NotMapped twin named after its raw column. Because Obsolete
        /// is marked with error true, any compiled use of the twin fails, which steers code to the
        /// readable name.
        /// </summary>
        [schema.NotMapped]
        [Obsolete("Use property 'NominalAccountCode' instead.", error: true)]
        public virtual string _sx_nacnt { get; set; }

        [schema.Column("sx_ncntr")]
        [validation.Display(Name = "Cost Centre")]
        public virtual string CostCentreCode { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'CostCentreCode' instead.", error: true)]
        public virtual string _sx_ncntr { get; set; }

        [schema.Column("sx_type")]
        [validation.Display(Name = "Type")]
        public virtual string Type { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'Type' instead.", error: true)]
        public virtual string _sx_type { get; set; }

        [schema.Column("sx_date")]
        [validation.Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'Date' instead.", error: true)]
        public virtual DateTime? _sx_date { get; set; }

        /// <summary>
        /// The DataAnnotations range, -99999999999 to 999999999999, is checked only when validation
        /// runs. The setter itself accepts any decimal.
        /// </summary>
        [schema.Column("sx_value")]
        [validation.Display(Name = "Value")]
        [validation.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'Value' instead.", error: true)]
        public virtual decimal _sx_value { get; set; }

        [schema.Column("sx_tref")]
        [validation.Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'Reference' instead.", error: true)]
        public virtual string _sx_tref { get; set; }

        [schema.Column("sx_comment")]
        [validation.Display(Name = "Comment")]
        public virtual string Comment { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'Comment' instead.", error: true)]
        public virtual string _sx_comment { get; set; }

        [schema.Column("sx_done")]
        [validation.Display(Name = "Transferred")]
        public virtual string Transferred { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'Transferred' instead.", error: true)]
        public virtual string _sx_done { get; set; }

        [schema.Column("sx_fcurr")]
        [validation.Display(Name = "Currency")]
        public virtual string CurrencyCode { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", error: true)]
        public virtual string _sx_fcurr { get; set; }

        [schema.Column("sx_fvalue")]
        [validation.Display(Name = "Foreign Value")]
        [validation.Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", error: true)]
        public virtual decimal _sx_fvalue { get; set; }

        /// <summary>
        /// Exchange rate has a narrower range than the value columns: -9999999999 to 99999999999.
        /// </summary>
        [schema.Column("sx_fcrate")]
        [validation.Display(Name = "Exchange Rate")]
        [validation.Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExchangeRate { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'ExchangeRate' instead.", error: true)]
        public virtual decimal _sx_fcrate { get; set; }

        [schema.Column("sx_fcmult")]
        [validation.Display(Name = "FC.Multiply")]
        public virtual bool ForeignCurrencyMultiply { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'ForeignCurrencyMultiply' instead.", error: true)]
        public virtual bool _sx_fcmult { get; set; }

        /// <summary>
        /// Decimal places are held as a decimal but limited to whole-number bounds 0 to 9 when
        /// validated.
        /// </summary>
        [schema.Column("sx_fcdec")]
        [validation.Display(Name = "FC.Decimal Places")]
        [validation.Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignCurrencyDecimalPlaces { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'ForeignCurrencyDecimalPlaces' instead.", error: true)]
        public virtual decimal _sx_fcdec { get; set; }

        [schema.Column("sx_srcco")]
        [validation.Display(Name = "Source Company")]
        public virtual string SourceCompany { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'SourceCompany' instead.", error: true)]
        public virtual string _sx_srcco { get; set; }

        [schema.Column("sx_cdesc")]
        [validation.Display(Name = "Item Description")]
        public virtual string ItemDescription { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'ItemDescription' instead.", error: true)]
        public virtual string _sx_cdesc { get; set; }

        [schema.Column("sx_project")]
        [validation.Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", error: true)]
        public virtual string _sx_project { get; set; }

        /// <summary>
        /// Stored in the sx_job column. The NominalDepartment lookup matches this code alone
        /// against the department's code.
        /// </summary>
        [schema.Column("sx_job")]
        [validation.Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", error: true)]
        public virtual string _sx_job { get; set; }

        [schema.Column("sx_unique")]
        [validation.Display(Name = "Unique ID")]
        public virtual string UniqueId { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'UniqueId' instead.", error: true)]
        public virtual string _sx_unique { get; set; }

        /// <summary>
        /// Journal number is validated between -9999999 and 99999999 and stored as a decimal.
        /// </summary>
        [schema.Column("sx_jrnl")]
        [validation.Display(Name = "Journal  Number")]
        [validation.Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal JournalNumber { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'JournalNumber' instead.", error: true)]
        public virtual decimal _sx_jrnl { get; set; }

        /// <summary>
        /// Date and NominalLedgerPostingDate are nullable, and Into copies a null across unchanged.
        /// </summary>
        [schema.Column("sx_nlpdate")]
        [validation.Display(Name = "NL Posting Date")]
        public virtual DateTime? NominalLedgerPostingDate { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'NominalLedgerPostingDate' instead.", error: true)]
        public virtual DateTime? _sx_nlpdate { get; set; }

        /// <summary>
        /// The creation date, modified date and state are marked required; SetDefaultValues is the
        /// code shown that fills all three.
        /// </summary>
        [schema.Column("datecreated")]
        [validation.Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", error: true)]
        public virtual DateTime _datecreated { get; set; }

        [schema.Column("datemodified")]
        [validation.Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", error: true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Raw state code. RecordStatusType reads 1, 2 and 3 as Active, Deleted and Transaction.
        /// </summary>
        [schema.Column("state")]
        [validation.Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
        [schema.NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", error: true)]
        public virtual short _state { get; set; }



        /// <summary>
        /// Reads an account lazily from the SalesToNominalCompany context, not from ParentContext.
        /// Assigning one sets the codes that PreSave writes back.
        /// </summary>
        [schema.NotMapped]
        [validation.Display(Name = "Intended Nominal Account")]
        public virtual NominalAccount IntendedNominalAccount
        {
            get
            {
                // A lookup runs only once, with both contexts present. If SalesToNominalCompany is
                // null, the cached null is returned and the flag stays false, so a later read
                // tries again.
                if (__FetchedIntendedNominalAccount == false && (ParentContext != null) && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __IntendedNominalAccount == null)
                {
                    CompanyDatabase parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matches on both account and cost centre. FirstOrDefault gives null when
                    // nothing matches, and the flag is still set, so that null is returned from
                    // then on without another query.
                    __IntendedNominalAccount = parentContext.SalesToNominalCompany.NominalAccounts.FirstOrDefault(p => (p.NominalAccountCode == this.NominalAccountCode && p.CostCentreCode == this.CostCentreCode));
                    __FetchedIntendedNominalAccount = true;
                }
                return __IntendedNominalAccount;
            }
            set
            {
                // An assignment changes only an unmapped property, so the record is moved from
                // Unchanged to Modified. This ensures the context treats it as changed and saves
                // it.
                if (ParentContext != null && ParentContext.Entry<SalesNominalTransfer>(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry<SalesNominalTransfer>(this).State = EntityState.Modified;
                }
                // Setting the flag stops the getter from replacing the assigned value, including
                // an assigned null.
                __FetchedIntendedNominalAccount = true;
                __IntendedNominalAccount = value;
            }
        }

        /// <summary>
        /// Same lazy, cached pattern as IntendedNominalAccount, using the department list of
        /// SalesToNominalCompany.
        /// </summary>
        [schema.NotMapped]
        [validation.Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get
            {
                if (__FetchedNominalDepartment == false && (ParentContext != null) && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalDepartment == null)
                {
                    CompanyDatabase parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Departments are matched by code only; no cost centre is involved.
                    __NominalDepartment = parentContext.SalesToNominalCompany.NominalDepartments.FirstOrDefault(p => (p.NominalDepartmentCode == this.NominalDepartmentCode));
                    __FetchedNominalDepartment = true;
                }
                return __NominalDepartment;
            }
            set
            {
                if (ParentContext != null && ParentContext.Entry<SalesNominalTransfer>(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry<SalesNominalTransfer>(this).State = EntityState.Modified;
                }
                __FetchedNominalDepartment = true;
                __NominalDepartment = value;
            }
        }

        /// <summary>
        /// Same lazy, cached pattern, using the project list of SalesToNominalCompany.
        /// </summary>
        [schema.NotMapped]
        [validation.Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get
            {
                if (__FetchedNominalProject == false && (ParentContext != null) && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalProject == null)
                {
                    CompanyDatabase parentContext = (CompanyDatabase)ParentContext;
                    if (parentContext == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Matched by project code only. A miss caches null, as with the other
                    // references.
                    __NominalProject = parentContext.SalesToNominalCompany.NominalProjects.FirstOrDefault(p => (p.NominalProjectCode == this.NominalProjectCode));
                    __FetchedNominalProject = true;
                }
                return __NominalProject;
            }
            set
            {
                if (ParentContext != null && ParentContext.Entry<SalesNominalTransfer>(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry<SalesNominalTransfer>(this).State = EntityState.Modified;
                }
                __FetchedNominalProject = true;
                __NominalProject = value;
            }
        }




        #region [COMPUTED PROPERTIES]

        /// <summary>
        /// Reads RecordStatus as an enum: for example 2 gives Deleted, and 0 or 7 give UnknownType.
        /// </summary>
        [schema.NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                short active = 1;
                short deleted = 2;
                short transaction = 3;

                if (this.RecordStatus == active)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written, as 1 and 2. Setting Transaction or UnknownType
            // leaves RecordStatus unchanged.
            set
            {
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Maps the one-letter Type code to an enum: for example R gives Receipt and F gives
        /// Refund. The match is exact and untrimmed, so lower case or a trailing space gives
        /// Unknown.
        /// </summary>
        [schema.NotMapped]
        [Computed]
        [validation.Display(Name = "Type")]
        public SalesNominalTransferTypeEnums TypeEnum
        {
            get
            {
                switch (this.Type)
                {
                    case "I": return SalesNominalTransferTypeEnums.Invoice;
                    case "C": return SalesNominalTransferTypeEnums.CreditNote;
                    case "A": return SalesNominalTransferTypeEnums.Adjust;
                    case "R": return SalesNominalTransferTypeEnums.Receipt;
                    case "D": return SalesNominalTransferTypeEnums.Discount;
                    case "P": return SalesNominalTransferTypeEnums.Payment;
                    case "F": return SalesNominalTransferTypeEnums.Refund;
                    case "B": return SalesNominalTransferTypeEnums.BroughtForward;
                    default: return SalesNominalTransferTypeEnums.Unknown;
                }
            }
            // Writes the letter for each known member. Unknown matches no case, so Type keeps its
            // old value.
            set
            {
                switch (value)
                {
                    case SalesNominalTransferTypeEnums.Invoice: this.Type = "I"; break;
                    case SalesNominalTransferTypeEnums.CreditNote: this.Type = "C"; break;
                    case SalesNominalTransferTypeEnums.Adjust: this.Type = "A"; break;
                    case SalesNominalTransferTypeEnums.Receipt: this.Type = "R"; break;
                    case SalesNominalTransferTypeEnums.Discount: this.Type = "D"; break;
                    case SalesNominalTransferTypeEnums.Payment: this.Type = "P"; break;
                    case SalesNominalTransferTypeEnums.Refund: this.Type = "F"; break;
                    case SalesNominalTransferTypeEnums.BroughtForward: this.Type = "B"; break;
                }
            }
        }

        /// <summary>
        /// Read-only text for the same letters: for example C shows as Cr.Note. An unrecognised
        /// code shows as an empty string.
        /// </summary>
        [Computed]
        [validation.Display(Name = "Type")]
        public virtual string TypeDisplayText
        {
            get
            {
                switch (this.Type)
                {
                    case "I": return "Invoice";
                    case "C": return "Cr.Note";
                    case "A": return "Adjust";
                    case "R": return "Receipt";
                    case "D": return "Discount";
                    case "P": return "Payment";
                    case "F": return "Refund";
                    case "B": return "Brought Forward";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Trims before matching, so " Y " gives Yes. An empty value and N map to two different
        /// members, no and No.
        /// </summary>
        [schema.NotMapped]
        [Computed]
        [validation.Display(Name = "Transferred")]
        public SalesNominalTransferTransferredEnums TransferredEnum
        {
            get
            {
                switch (this.Transferred.Trim())
                {
                    case "": return SalesNominalTransferTransferredEnums.no;
                    case "N": return SalesNominalTransferTransferredEnums.No;
                    case "Y": return SalesNominalTransferTransferredEnums.Yes;
                    case "A": return SalesNominalTransferTransferredEnums.Advanced;
                    default: return SalesNominalTransferTransferredEnums.Unknown;
                }
            }
            // Writes an empty string for no and N for No, so the stored form survives a round
            // trip. Unknown leaves Transferred as it was.
            set
            {
                switch (value)
                {
                    case SalesNominalTransferTransferredEnums.no: this.Transferred = ""; break;
                    case SalesNominalTransferTransferredEnums.No: this.Transferred = "N"; break;
                    case SalesNominalTransferTransferredEnums.Yes: this.Transferred = "Y"; break;
                    case SalesNominalTransferTransferredEnums.Advanced: this.Transferred = "A"; break;
                }
            }
        }

        /// <summary>
        /// Trims like TransferredEnum. Both an empty value and N show as No, and an unrecognised
        /// code shows as an empty string.
        /// </summary>
        [Computed]
        [validation.Display(Name = "Transferred")]
        public virtual string TransferredDisplayText
        {
            get
            {
                switch (this.Transferred.Trim())
                {
                    case "": return "No";
                    case "N": return "No";
                    case "Y": return "Yes";
                    case "A": return "Advanced";
                    default: return "";
                }
            }
        }

        #endregion

        #endregion

    }
}
