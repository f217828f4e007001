using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;


namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Class model to populate LIVE company 'phead' table
    /// </summary>
    [Table("phead")]
    [DebuggerDisplay("PurchasePirHeader [OurReference={OurReference}, PurchaseAccountCode={PurchaseAccountCode}, InvoiceDate={InvoiceDate}]")]
    public class PurchasePirHeader : CoreModelClass
    {

        // method can only be used for this table

        public override string GetTableName()
        {
            return "phead";
        }

        // method can only be used for this table

        public static string GetDatabaseTableName()
        {
            return "phead";
        }

        // Lazy loaded fields for 'PurchaseLookup'

        private PurchaseLookup __PurchaseLookup = null;

        /// <summary>
        /// Records whether the lookup has been resolved or assigned, kept separate from the cached
        /// value so that a lookup that found nothing is not queried again.
        /// </summary>
        private bool __FetchedPurchaseLookup = false;

        #region Default constructor

        public PurchasePirHeader() { }

        #endregion Default constructor

        #region Constructor with parameters

        /// <summary>
        /// The order matters: defaults are set before the new id, so SetDefaultValues cannot
        /// overwrite the id, and the context is stored first because later code may need it.
        /// </summary>
        public PurchasePirHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            ParentContext = parentContext;

            if (setDefaultValues)
                SetDefaultValues();

            if (setRecordNewId)
                SetNewRecordId();
        }

        #endregion Constructor with parameters

        #region SetDefaultValues

        /// <summary>
        /// Fills every string column with an empty string instead of null, stamps both record dates
        /// with Now(), and sets RecordStatus to 1, which RecordStatusType reads as Active.
        /// </summary>
        public void SetDefaultValues()
        {
            // default value for 'PurchaseAccountCode'
            this.PurchaseAccountCode = "";

            // default value for 'OurReference'
            this.OurReference = "";

            // default value for 'SuppsReference'
            this.SuppsReference = "";

            // default value for 'TransactionType'
            this.TransactionType = "";

            // default value for 'CurrencyCode'
            this.CurrencyCode = "";

            // default value for 'SuppAnalysisCode'
            this.SuppAnalysisCode = "";

            // default value for 'TypeSuppCode'
            this.TypeSuppCode = "";

            // default value for 'VatRegistrationCountryPreference'
            this.VatRegistrationCountryPreference = "";

            // default value for 'VatRegistration'
            this.VatRegistration = "";

            // default value for 'CtryOfSupply'
            this.CtryOfSupply = "";

            // default value for 'TimeAuthorised'
            this.TimeAuthorised = "";

            // default value for 'UserAuthorised'
            this.UserAuthorised = "";

            // default value for 'TimeCreated'
            this.TimeCreated = "";

            // default value for 'UserCreated'
            this.UserCreated = "";

            // default value for 'Comments'
            this.Comments = "";

            // default value for 'AssignedTo'
            this.AssignedTo = "";

            // default value for 'AssignedTime'
            this.AssignedTime = "";

            // default value for 'NominalProjectCode'
            this.NominalProjectCode = "";

            // default value for 'NominalDepartmentCode'
            this.NominalDepartmentCode = "";

            // default value for 'RecordCreationDate'
            this.RecordCreationDate = Now();

            // default value for 'RecordLastModifiedDate'
            this.RecordLastModifiedDate = Now();

            // default value for 'RecordStatus'
            this.RecordStatus = 1;
        }

        #endregion SetDefaultValues

        #region SaveChanges

        /// <summary>
        /// Runs before saving to push key values into related rows, so the header and its lines
        /// stay consistent without callers copying codes by hand.
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
            // TypeSuppCode is overwritten only when a lookup was actually fetched or assigned and
            // is not null; an untouched lookup leaves the stored code as it is.
            if (__FetchedPurchaseLookup && this.__PurchaseLookup != null)
            {
                this.TypeSuppCode = __PurchaseLookup.Code;
            }

            // Only a collection that has already been loaded is walked, so saving never triggers a
            // load of every line just to copy keys.
            if (context.Entry(this).Collection(p => p.PurchasePirLinesDetails).IsLoaded && PurchasePirLinesDetails != null)
            {
                foreach (PurchasePirLinesDetail subEntity in PurchasePirLinesDetails)
                {
                    // Each line takes the header's account code and reference, so changing either
                    // on the header moves all loaded lines with it; lines that were not loaded
                    // keep their old values.
                    subEntity.PurchaseAccountCode = this.PurchaseAccountCode;

                    subEntity.OurReference = this.OurReference;
                }
            }
        }

        #endregion SaveChanges

        #region SetNewRecordId

        /// <summary>
        /// Replaces RecordId outright; call it only on a record that is meant to become a new row.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = NewId();
        }

        #endregion SetRecordId

        #region CopyRecord

        public PurchasePirHeaderCopyRecordRequest CopyRecord()
        {
            // call inner class to build request

            return new PurchasePirHeaderCopyRecordRequest(this);
        }

        #endregion CopyRecord

        #region Mapped Fields

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_account', type = 'character(10)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_account")]
        [Display(Name = "Supplier's Account")]
        public virtual string PurchaseAccountCode { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'PurchaseAccountCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _ph_account { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_trdate', type = 'date'
        /// </summary>
        [Column("ph_trdate")]
        [Display(Name = "Invoice Date")]
        public virtual DateTime? InvoiceDate { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'InvoiceDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'InvoiceDate' instead.", true)]
        public virtual DateTime? _ph_trdate { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_trref', type = 'character(20)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_trref")]
        [Display(Name = "Our Reference")]
        public virtual string OurReference { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'OurReference' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OurReference' instead.", true)]
        public virtual string _ph_trref { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_supref', type = 'character(15)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_supref")]
        [Display(Name = "Supp's Reference")]
        public virtual string SuppsReference { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'SuppsReference' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SuppsReference' instead.", true)]
        public virtual string _ph_supref { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_taxdate', type = 'date'
        /// </summary>
        [Column("ph_taxdate")]
        [Display(Name = "Tax Point")]
        public virtual DateTime? TaxPoint { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'TaxPoint' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TaxPoint' instead.", true)]
        public virtual DateTime? _ph_taxdate { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_set1day', type = 'decimal(2,0)'
        /// </summary>
        [Column("ph_set1day")]
        [Display(Name = "S1 Discount Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S1DiscountDays { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'S1DiscountDays' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'S1DiscountDays' instead.", true)]
        public virtual decimal _ph_set1day { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_set1', type = 'decimal(12,2)'
        /// </summary>
        [Column("ph_set1")]
        [Display(Name = "Sett.1 Disc. Percent")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement1DiscountPercent { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'Settlement1DiscountPercent' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Settlement1DiscountPercent' instead.", true)]
        public virtual decimal _ph_set1 { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_set2day', type = 'decimal(2,0)'
        /// </summary>
        [Column("ph_set2day")]
        [Display(Name = "S2 Discount Days")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal S2DiscountDays { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'S2DiscountDays' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'S2DiscountDays' instead.", true)]
        public virtual decimal _ph_set2day { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_set2', type = 'decimal(12,2)'
        /// </summary>
        [Column("ph_set2")]
        [Display(Name = "Sett.2 Disc. Percent")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Settlement2DiscountPercent { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'Settlement2DiscountPercent' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Settlement2DiscountPercent' instead.", true)]
        public virtual decimal _ph_set2 { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_dueday', type = 'date'
        /// </summary>
        [Column("ph_dueday")]
        [Display(Name = "Due Date")]
        public virtual DateTime? DueDate { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'DueDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DueDate' instead.", true)]
        public virtual DateTime? _ph_dueday { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_trtype', type = 'character(1)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_trtype")]
        [Display(Name = "Transaction Type")]
        public virtual string TransactionType { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'TransactionType' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TransactionType' instead.", true)]
        public virtual string _ph_trtype { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_fcurr', type = 'character(3)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_fcurr")]
        [Display(Name = "Foreign Currency")]
        public virtual string CurrencyCode { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'CurrencyCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _ph_fcurr { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_fcrate', type = 'decimal(15,2)'
        /// </summary>
        [Column("ph_fcrate")]
        [Display(Name = "Curr. Exchange Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrExchangeRate { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'CurrExchangeRate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrExchangeRate' instead.", true)]
        public virtual decimal _ph_fcrate { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_fcm', type = 'tinyint(1)'
        /// </summary>
        [Column("ph_fcm")]
        [Display(Name = "F.Mult Ind")]
        public virtual bool ForeignMultIndicator { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'ForeignMultIndicator' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignMultIndicator' instead.", true)]
        public virtual bool _ph_fcm { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_fcdec', type = 'decimal(1,0)'
        /// </summary>
        [Column("ph_fcdec")]
        [Display(Name = "Curr. Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrDecimalPlaces { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'CurrDecimalPlaces' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrDecimalPlaces' instead.", true)]
        public virtual decimal _ph_fcdec { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_fcval', type = 'decimal(15,2)'
        /// </summary>
        [Column("ph_fcval")]
        [Display(Name = "Foreign Value")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignValue { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'ForeignValue' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignValue' instead.", true)]
        public virtual decimal _ph_fcval { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_fcmval', type = 'decimal(15,2)'
        /// </summary>
        [Column("ph_fcmval")]
        [Display(Name = "Foreign Balance")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ForeignBalance { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'ForeignBalance' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ForeignBalance' instead.", true)]
        public virtual decimal _ph_fcmval { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_supanal', type = 'character(10)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_supanal")]
        [Display(Name = "Supp.Analysis Code")]
        public virtual string SuppAnalysisCode { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'SuppAnalysisCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SuppAnalysisCode' instead.", true)]
        public virtual string _ph_supanal { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_suptype', type = 'character(3)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_suptype")]
        [Display(Name = "Type Supp.")]
        public virtual string TypeSuppCode { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'TypeSuppCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TypeSuppCode' instead.", true)]
        public virtual string _ph_suptype { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_regctry', type = 'character(3)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_regctry")]
        [Display(Name = "VAT Reg Country Pref")]
        public virtual string VatRegistrationCountryPreference { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'VatRegistrationCountryPreference' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatRegistrationCountryPreference' instead.", true)]
        public virtual string _ph_regctry { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_regvat', type = 'character(20)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_regvat")]
        [Display(Name = "Vat Reg")]
        public virtual string VatRegistration { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'VatRegistration' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatRegistration' instead.", true)]
        public virtual string _ph_regvat { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_interbr', type = 'tinyint(1)'
        /// </summary>
        [Column("ph_interbr")]
        [Display(Name = "Inter Branch ?")]
        public virtual bool InterBranch { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'InterBranch' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'InterBranch' instead.", true)]
        public virtual bool _ph_interbr { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_country', type = 'character(3)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_country")]
        [Display(Name = "Ctry of Supply")]
        public virtual string CtryOfSupply { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'CtryOfSupply' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CtryOfSupply' instead.", true)]
        public virtual string _ph_country { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_nrthire', type = 'tinyint(1)'
        /// </summary>
        [Column("ph_nrthire")]
        [Display(Name = "Northern Ireland Ind")]
        public virtual bool NorthernIrelandIndicator { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'NorthernIrelandIndicator' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NorthernIrelandIndicator' instead.", true)]
        public virtual bool _ph_nrthire { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_trvalue'
        /// </summary>
        [Column("ph_trvalue")]
        [Display(Name = "Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Value { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'Value' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Value' instead.", true)]
        public virtual decimal _ph_trvalue { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_mval'
        /// </summary>
        [Column("ph_mval")]
        [Display(Name = "Balance")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Balance { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'Balance' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Balance' instead.", true)]
        public virtual decimal _ph_mval { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_vatval'
        /// </summary>
        [Column("ph_vatval")]
        [Display(Name = "VAT Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatValue { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'VatValue' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatValue' instead.", true)]
        public virtual decimal _ph_vatval { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_mvat', type = 'decimal(15,2)'
        /// </summary>
        [Column("ph_mvat")]
        [Display(Name = "Matched VAT Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal MatchedVatValue { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'MatchedVatValue' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MatchedVatValue' instead.", true)]
        public virtual decimal _ph_mvat { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_posted', type = 'tinyint(1)'
        /// </summary>
        [Column("ph_posted")]
        [Display(Name = "Posted To PL")]
        public virtual bool PostedToPurchaseLedger { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'PostedToPurchaseLedger' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PostedToPurchaseLedger' instead.", true)]
        public virtual bool _ph_posted { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_author', type = 'tinyint(1)'
        /// </summary>
        [Column("ph_author")]
        [Display(Name = "Authorised Invoice")]
        public virtual bool AuthorisedInvoice { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'AuthorisedInvoice' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AuthorisedInvoice' instead.", true)]
        public virtual bool _ph_author { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_audate', type = 'date'
        /// </summary>
        [Column("ph_audate")]
        [Display(Name = "Date Authorised")]
        public virtual DateTime? DateAuthorised { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'DateAuthorised' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateAuthorised' instead.", true)]
        public virtual DateTime? _ph_audate { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_autime', type = 'character(8)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_autime")]
        [Display(Name = "Time Authorised")]
        public virtual string TimeAuthorised { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'TimeAuthorised' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeAuthorised' instead.", true)]
        public virtual string _ph_autime { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_auuser', type = 'character(8)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_auuser")]
        [Display(Name = "User Authorised")]
        public virtual string UserAuthorised { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'UserAuthorised' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserAuthorised' instead.", true)]
        public virtual string _ph_auuser { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.sq_crdate', type = 'date'
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'DateCreated' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.sq_crtime', type = 'character(8)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'TimeCreated' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.sq_cruser', type = 'character(8)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'UserCreated' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.sq_memo', type = 'text' [DOTNET­Port_OraDataType=Clob], charset = 'WIN1252'
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'Comments' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_setmark', type = 'tinyint(1)'
        /// </summary>
        [Column("ph_setmark")]
        [Display(Name = "Mark Indicator")]
        public virtual bool MarkIndicator { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'MarkIndicator' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MarkIndicator' instead.", true)]
        public virtual bool _ph_setmark { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_assto', type = 'character(8)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_assto")]
        [Display(Name = "Assigned To")]
        public virtual string AssignedTo { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'AssignedTo' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AssignedTo' instead.", true)]
        public virtual string _ph_assto { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_asstime', type = 'character(8)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_asstime")]
        [Display(Name = "Assigned Time")]
        public virtual string AssignedTime { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'AssignedTime' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AssignedTime' instead.", true)]
        public virtual string _ph_asstime { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_assdate', type = 'date'
        /// </summary>
        [Column("ph_assdate")]
        [Display(Name = "Assigned Date")]
        public virtual DateTime? AssignedDate { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'AssignedDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AssignedDate' instead.", true)]
        public virtual DateTime? _ph_assdate { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_project', type = 'character(10)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_project")]
        [Display(Name = "Nominal Project")]
        public virtual string NominalProjectCode { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'NominalProjectCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _ph_project { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_job', type = 'character(10)' [DOTNET­Port_OraDataType=NChar], charset = 'WIN1252'
        /// </summary>
        [Column("ph_job")]
        [Display(Name = "Nominal Department")]
        public virtual string NominalDepartmentCode { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'NominalDepartmentCode' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _ph_job { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_revchrg', type = 'tinyint(1)'
        /// </summary>
        [Column("ph_revchrg")]
        [Display(Name = "Reverse Charge")]
        public virtual bool ReverseCharge { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'ReverseCharge' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReverseCharge' instead.", true)]
        public virtual bool _ph_revchrg { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_vatset1', type = 'decimal(13,2)'
        /// </summary>
        [Column("ph_vatset1")]
        [Display(Name = "VAT Aft. Sett. Disc. 1")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAftSettlementDiscount1 { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'VatAftSettlementDiscount1' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatAftSettlementDiscount1' instead.", true)]
        public virtual decimal _ph_vatset1 { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.ph_vatset2', type = 'decimal(13,2)'
        /// </summary>
        [Column("ph_vatset2")]
        [Display(Name = "VAT Aft. Sett. Disc. 2")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal VatAftSettlementDiscount2 { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'VatAftSettlementDiscount2' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatAftSettlementDiscount2' instead.", true)]
        public virtual decimal _ph_vatset2 { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.datecreated', type = 'datetime'
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'RecordCreationDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.datemodified', type = 'datetime'
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'RecordLastModifiedDate' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// This is property are mapped to database field 'phead.state', type = 'smallint'
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use 'RecordStatus' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion Mapped Fields

        #region Relational Properties

        /// <summary>
        /// One to many, 'PurchasePirHeader' to 'PurchasePirLinesDetails'
        /// </summary>
        [Display(Name = "Collection of PIR Lines Details")]
        public virtual ICollection<PurchasePirLinesDetail> PurchasePirLinesDetails { get; set; }

        /// <summary>
        /// One to many, 'PurchasePirHeader' to 'PurchasePirMatchTables'
        /// </summary>
        [Display(Name = "Collection of PIR Match Tables")]
        public virtual ICollection<PurchasePirMatchTable> PurchasePirMatchTables { get; set; }

        /// <summary>
        /// Foreign key property to 'PurchaseLookup' via relational property 'PurchaseLookup'
        /// </summary>
        [Column("_fk_company_phead_plook_purchaselookup_id")]
        [Display(Name = "Foreign key field for plook to phead - PurchaseLookup to PurchasePirHeaders")]
        public virtual int? _VirtualForeignKeyForfkcompanypheadplookpurchaselookupid { get; set; }

        /// <summary>
        /// WARNING: This property is obsolete. Usage is allowed but please use '_VirtualForeignKeyForfkcompanypheadplookpurchaselookupid' property instead.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanypheadplookpurchaselookupid' instead.", true)]
        public virtual int? __fk_company_phead_plook_purchaselookup_id { get; set; }

        /// <summary>
        /// Many to one, 'PurchasePirHeader' to 'PurchaseLookup'
        /// </summary>
        [Display(Name = "Lookup")]
        public virtual PurchaseLookup PurchaseLookup
        {

            // The lazy fetch is skipped once the foreign key column holds a value; in that case
            // this getter returns whatever was assigned or null, and never queries by code.
            get
            {
                // navigate down

                if (!__FetchedPurchaseLookup && (_VirtualForeignKeyForfkcompanypheadplookpurchaselookupid == null) && (__PurchaseLookup == null))
                {
                    // The lazy lookup needs a live CompanyDatabase; an instance built with the
                    // parameterless constructor and never given a context throws here on first
                    // read of PurchaseLookup.
                    if (ParentContext as CompanyDatabase == null)
                    {
                        // error

                        throw new Exception("Unable to obtain parent context");
                    }

                    // Runs only once per instance, and only while the foreign key column is null
                    // and nothing has been assigned; the result is cached even when no row
                    // matches, so a later TypeSuppCode change does not trigger a fresh lookup.
                    __PurchaseLookup = ((CompanyDatabase)ParentContext).PurchaseLookups.Where(p => p.TypeCode == "S" && p.Code == TypeSuppCode).FirstOrDefault();
                    // Set after the query so a null result still counts as fetched, and PreSave
                    // then leaves TypeSuppCode unchanged because the cached lookup is null.
                    __FetchedPurchaseLookup = true;
                }

                return this.__PurchaseLookup;
            }

            // Assigning, including assigning null, marks the lookup as fetched, so the getter will
            // not query afterwards and PreSave copies the assigned lookup's Code into
            // TypeSuppCode.
            set
            {
                __FetchedPurchaseLookup = true;
                __PurchaseLookup = value;
            }
        }

        /// <summary>
        /// Many to one, 'PurchasePirHeader' to 'PurchaseAccount'
        /// </summary>
        [Display(Name = "Accounts (PL)")]
        public virtual PurchaseAccount PurchaseAccount { get; set; }

        /// <summary>
        /// Many to one, 'PurchasePirHeader' to 'SystemExchangeRate'
        /// </summary>
        [Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        #endregion Relational Properties

        #region Enums

        /// <summary>
        /// Enums for special properties
        /// </summary>
        public enum Fields
        {
            AssignedDate,
            AssignedTime,
            AssignedTo,
            AuthorisedInvoice,
            Balance,
            Comments,
            CtryOfSupply,
            CurrDecimalPlaces,
            CurrencyCode,
            CurrExchangeRate,
            DateAuthorised,
            DateCreated,
            DueDate,
            ForeignBalance,
            ForeignMultIndicator,
            ForeignValue,
            InterBranch,
            InvoiceDate,
            MarkIndicator,
            MatchedVatValue,
            NominalDepartmentCode,
            NominalProjectCode,
            NorthernIrelandIndicator,
            OurReference,
            PostedToPurchaseLedger,
            PurchaseAccountCode,
            RecordStatus,
            ReverseCharge,
            S1DiscountDays,
            S2DiscountDays,
            Settlement1DiscountPercent,
            Settlement2DiscountPercent,
            SuppAnalysisCode,
            SuppsReference,
            TaxPoint,
            TimeAuthorised,
            TimeCreated,
            TransactionType,
            TypeSuppCode,
            UserAuthorised,
            UserCreated,
            Value,
            VatAftSettlementDiscount1,
            VatAftSettlementDiscount2,
            VatRegistration,
            VatRegistrationCountryPreference,
            VatValue
        }

        /// <summary>
        /// New enums
        /// </summary>

        [NotMapped]
        [ComputedAttribute]
        public RecordStatusTypes RecordStatusType
        {
            // Maps the stored short to an enum: 1 is Active, 2 Deleted, 3 Transaction, and any
            // other value, including 0, is UnknownType.
            get
            {
                // convert short type to enum using constant values

                const short recordStatusActive = 1;
                const short recordStatusDeleted = 2;
                const short recordStatusTransaction = 3;

                if (this.RecordStatus == recordStatusActive)
                    return RecordStatusTypes.Active;
                else if (this.RecordStatus == recordStatusDeleted)
                    return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == recordStatusTransaction)
                    return RecordStatusTypes.Transaction;
                else
                    return RecordStatusTypes.UnknownType;
            }

            // Only Active and Deleted change RecordStatus; assigning any other enum value leaves
            // the stored number as it was.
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

        [ComputedAttribute]
        [NotMapped]
        [Display(Name = "Transaction Type")]
        public PurchasePirHeaderTransactionTypeEnums TransactionTypeEnum
        {
            // Only the exact upper-case codes "I" and "C" are recognised; an empty string, lower
            // case or a padded value gives Unknown.
            get
            {
                // convert DB value to enum type

                if (this.TransactionType == "I")
                    return PurchasePirHeaderTransactionTypeEnums.Invoice;
                else if (this.TransactionType == "C")
                    return PurchasePirHeaderTransactionTypeEnums.CreditNote;
                else
                    return PurchasePirHeaderTransactionTypeEnums.Unknown;
            }

            // Only Invoice and CreditNote write a code; any other value leaves TransactionType
            // unchanged.
            set
            {
                // convert enum to DB value type

                switch (value)
                {
                    case PurchasePirHeaderTransactionTypeEnums.Invoice:
                        this.TransactionType = "I";
                        break;

                    case PurchasePirHeaderTransactionTypeEnums.CreditNote:
                        this.TransactionType = "C";
                        break;

                }
            }
        }

        [ComputedAttribute]
        [Display(Name = "Transaction Type")]
        public virtual string TransactionTypeDisplayText
        {
            // Computed from TransactionType with the same rules as TransactionTypeEnum; an
            // unrecognised code gives an empty string.
            get
            {
                // convert DB value to enum type

                if (this.TransactionType == "I")
                    return "Invoice";
                else if (this.TransactionType == "C")
                    return "Cr.Note";
                else
                    return "";
            }
        }

        #endregion Enums

        #region Copy Record

        /// <summary>
        /// Copy Record Inner Class 
        /// </summary>
        public class PurchasePirHeaderCopyRecordRequest
        {
            /// <summary>
            /// An empty inclusion list means every field is copied; once WithFields is called, only
            /// the listed fields are copied.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// The source record, held by reference and read when Into runs, so changes made to it
            /// after the request is built still show up in the copy.
            /// </summary>
            private PurchasePirHeader ParentEntity { get; set; }

            private PurchasePirHeader TemplateSalesAccount { get; set; }

            public PurchasePirHeaderCopyRecordRequest(PurchasePirHeader entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier inclusion list instead of adding to it, so chained calls keep
            /// only the last set, for example WithFields(A).WithFields(B) copies B only; the first
            /// parameter makes at least one field required.
            /// </summary>
            public PurchasePirHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                this.IncludedFields = fields.ToList();

                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Replaces any earlier exclusion list in the same way; exclusion wins over inclusion,
            /// so a field named in both is not copied.
            /// </summary>
            public PurchasePirHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();

                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies scalar fields only; RecordId, RecordCreationDate, RecordLastModifiedDate and
            /// every navigation property or collection are never touched, so the target keeps its
            /// own identity and links.
            /// </summary>
            public void Into(PurchasePirHeader template)
            {
                // copy fields based on any inclusions or exclusions

                if (!this.ExcludedFields.Contains(Fields.AssignedDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AssignedDate)))
                    template.AssignedDate = this.ParentEntity.AssignedDate;

                if (!this.ExcludedFields.Contains(Fields.AssignedTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AssignedTime)))
                    template.AssignedTime = this.ParentEntity.AssignedTime;

                if (!this.ExcludedFields.Contains(Fields.AssignedTo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AssignedTo)))
                    template.AssignedTo = this.ParentEntity.AssignedTo;

                if (!this.ExcludedFields.Contains(Fields.AuthorisedInvoice) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AuthorisedInvoice)))
                    template.AuthorisedInvoice = this.ParentEntity.AuthorisedInvoice;

                if (!this.ExcludedFields.Contains(Fields.Balance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Balance)))
                    template.Balance = this.ParentEntity.Balance;

                if (!this.ExcludedFields.Contains(Fields.Comments) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Comments)))
                    template.Comments = this.ParentEntity.Comments;

                if (!this.ExcludedFields.Contains(Fields.CtryOfSupply) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CtryOfSupply)))
                    template.CtryOfSupply = this.ParentEntity.CtryOfSupply;

                if (!this.ExcludedFields.Contains(Fields.CurrDecimalPlaces) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrDecimalPlaces)))
                    template.CurrDecimalPlaces = this.ParentEntity.CurrDecimalPlaces;

                if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrencyCode)))
                    template.CurrencyCode = this.ParentEntity.CurrencyCode;

                if (!this.ExcludedFields.Contains(Fields.CurrExchangeRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrExchangeRate)))
                    template.CurrExchangeRate = this.ParentEntity.CurrExchangeRate;

                if (!this.ExcludedFields.Contains(Fields.DateAuthorised) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateAuthorised)))
                    template.DateAuthorised = this.ParentEntity.DateAuthorised;

                if (!this.ExcludedFields.Contains(Fields.DateCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = this.ParentEntity.DateCreated;

                if (!this.ExcludedFields.Contains(Fields.DueDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DueDate)))
                    template.DueDate = this.ParentEntity.DueDate;

                if (!this.ExcludedFields.Contains(Fields.ForeignBalance) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignBalance)))
                    template.ForeignBalance = this.ParentEntity.ForeignBalance;

                if (!this.ExcludedFields.Contains(Fields.ForeignMultIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignMultIndicator)))
                    template.ForeignMultIndicator = this.ParentEntity.ForeignMultIndicator;

                if (!this.ExcludedFields.Contains(Fields.ForeignValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ForeignValue)))
                    template.ForeignValue = this.ParentEntity.ForeignValue;

                if (!this.ExcludedFields.Contains(Fields.InterBranch) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.InterBranch)))
                    template.InterBranch = this.ParentEntity.InterBranch;

                if (!this.ExcludedFields.Contains(Fields.InvoiceDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.InvoiceDate)))
                    template.InvoiceDate = this.ParentEntity.InvoiceDate;

                if (!this.ExcludedFields.Contains(Fields.MarkIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MarkIndicator)))
                    template.MarkIndicator = this.ParentEntity.MarkIndicator;

                if (!this.ExcludedFields.Contains(Fields.MatchedVatValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MatchedVatValue)))
                    template.MatchedVatValue = this.ParentEntity.MatchedVatValue;

                if (!this.ExcludedFields.Contains(Fields.NominalDepartmentCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalDepartmentCode)))
                    template.NominalDepartmentCode = this.ParentEntity.NominalDepartmentCode;

                if (!this.ExcludedFields.Contains(Fields.NominalProjectCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NominalProjectCode)))
                    template.NominalProjectCode = this.ParentEntity.NominalProjectCode;

                if (!this.ExcludedFields.Contains(Fields.NorthernIrelandIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NorthernIrelandIndicator)))
                    template.NorthernIrelandIndicator = this.ParentEntity.NorthernIrelandIndicator;

                if (!this.ExcludedFields.Contains(Fields.OurReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OurReference)))
                    template.OurReference = this.ParentEntity.OurReference;

                if (!this.ExcludedFields.Contains(Fields.PostedToPurchaseLedger) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostedToPurchaseLedger)))
                    template.PostedToPurchaseLedger = this.ParentEntity.PostedToPurchaseLedger;

                if (!this.ExcludedFields.Contains(Fields.PurchaseAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = this.ParentEntity.PurchaseAccountCode;

                // RecordStatus is copied unless excluded, so a copy taken from a deleted record is
                // also marked deleted unless RecordStatus is excluded or reset.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;

                if (!this.ExcludedFields.Contains(Fields.ReverseCharge) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ReverseCharge)))
                    template.ReverseCharge = this.ParentEntity.ReverseCharge;

                if (!this.ExcludedFields.Contains(Fields.S1DiscountDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.S1DiscountDays)))
                    template.S1DiscountDays = this.ParentEntity.S1DiscountDays;

                if (!this.ExcludedFields.Contains(Fields.S2DiscountDays) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.S2DiscountDays)))
                    template.S2DiscountDays = this.ParentEntity.S2DiscountDays;

                if (!this.ExcludedFields.Contains(Fields.Settlement1DiscountPercent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Settlement1DiscountPercent)))
                    template.Settlement1DiscountPercent = this.ParentEntity.Settlement1DiscountPercent;

                if (!this.ExcludedFields.Contains(Fields.Settlement2DiscountPercent) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Settlement2DiscountPercent)))
                    template.Settlement2DiscountPercent = this.ParentEntity.Settlement2DiscountPercent;

                if (!this.ExcludedFields.Contains(Fields.SuppAnalysisCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SuppAnalysisCode)))
                    template.SuppAnalysisCode = this.ParentEntity.SuppAnalysisCode;

                if (!this.ExcludedFields.Contains(Fields.SuppsReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SuppsReference)))
                    template.SuppsReference = this.ParentEntity.SuppsReference;

                if (!this.ExcludedFields.Contains(Fields.TaxPoint) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxPoint)))
                    template.TaxPoint = this.ParentEntity.TaxPoint;

                if (!this.ExcludedFields.Contains(Fields.TimeAuthorised) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeAuthorised)))
                    template.TimeAuthorised = this.ParentEntity.TimeAuthorised;

                if (!this.ExcludedFields.Contains(Fields.TimeCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = this.ParentEntity.TimeCreated;

                if (!this.ExcludedFields.Contains(Fields.TransactionType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TransactionType)))
                    template.TransactionType = this.ParentEntity.TransactionType;

                // TypeSuppCode copied here can still be replaced at save time by PreSave if the
                // target has a fetched lookup.
                if (!this.ExcludedFields.Contains(Fields.TypeSuppCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TypeSuppCode)))
                    template.TypeSuppCode = this.ParentEntity.TypeSuppCode;

                if (!this.ExcludedFields.Contains(Fields.UserAuthorised) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserAuthorised)))
                    template.UserAuthorised = this.ParentEntity.UserAuthorised;

                if (!this.ExcludedFields.Contains(Fields.UserCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = this.ParentEntity.UserCreated;

                if (!this.ExcludedFields.Contains(Fields.Value) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Value)))
                    template.Value = this.ParentEntity.Value;

                if (!this.ExcludedFields.Contains(Fields.VatAftSettlementDiscount1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatAftSettlementDiscount1)))
                    template.VatAftSettlementDiscount1 = this.ParentEntity.VatAftSettlementDiscount1;

                if (!this.ExcludedFields.Contains(Fields.VatAftSettlementDiscount2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatAftSettlementDiscount2)))
                    template.VatAftSettlementDiscount2 = this.ParentEntity.VatAftSettlementDiscount2;

                if (!this.ExcludedFields.Contains(Fields.VatRegistration) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatRegistration)))
                    template.VatRegistration = this.ParentEntity.VatRegistration;

                if (!this.ExcludedFields.Contains(Fields.VatRegistrationCountryPreference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatRegistrationCountryPreference)))
                    template.VatRegistrationCountryPreference = this.ParentEntity.VatRegistrationCountryPreference;

                if (!this.ExcludedFields.Contains(Fields.VatValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.VatValue)))
                    template.VatValue = this.ParentEntity.VatValue;
            }

            /// <summary>
            /// With a context, the new entity comes from GetNewPurchasePirHeader(false, true), so
            /// it gets no defaults but does get a new record id; without a context, a bare instance
            /// is created with no id and no dates set.
            /// </summary>
            public PurchasePirHeader AsPurchasePirHeader()
            {
                // build a brand new entity without any pre-population

                PurchasePirHeader responseEntity;

                if (this.ParentEntity.ParentContext != null)
                    // new entity with no default values
                    responseEntity = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPurchasePirHeader(false, true);
                else
                    responseEntity = new PurchasePirHeader();

                // The copy follows the inclusion and exclusion rules; any field left out keeps its
                // unset value, which is null for strings, not the empty string that
                // SetDefaultValues would give.
                Into(responseEntity);

                return responseEntity;
            }

        }

        #endregion Copy Record
    }
}
