using System.Collections.Generic;
using System;
using System.Linq;

using DataAnnotations = System.ComponentModel.DataAnnotations;
using Schema = System.ComponentModel.DataAnnotations.Schema;
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Models;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    using DelegateDecompiler;

    // Table Name    : sprfls
    // Database Name : COMPANY
    // Description   : Sales customer profile (re-coding variables)
    [DataAnnotations.Schema.Table("sprfls")]
    [System.Diagnostics.DebuggerDisplay("SalesCustomerProfile [SalesAccountCode={SalesAccountCode}, Code={Code}, Name={Name}]")]
    public class SalesCustomerProfile : CoreModelClass
    {
        /// <summary>
        /// ORM Method used to return the related database table name for the entity
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // Must stay equal to the Table attribute and to GetDatabaseTableName, because the ORM
            // and direct SQL paths both rely on this name.
            return "sprfls";
        }

        /// <summary>
        /// Static version of GetTableName - used for INSERTS/UPDATES/DELETES when ORM is not availabe
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            return "sprfls";
        }


        
                #region Contructors
        public SalesCustomerProfile()
        {

        }

        /// <summary>
        /// Standard contructor to force setting the record's DataContext
        /// </summary>
        /// <param name="parentContext"></param>
        public SalesCustomerProfile(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Set the Parent Database
            base.ParentContext = parentContext;
            
            // If set default values is set, then call the method automatically
            if (setDefaultValues) { this.SetDefaultValues(); };

            // If set new id is set, then call the method automatically
            if (setRecordNewId) { this.SetNewRecordId(); };
        }
        
        #endregion

        #region Model Support

        /// <summary>
        /// Standard method to set the default values of the entity
        /// </summary>
        public void SetDefaultValues()
        {
               

            // Text fields start as empty strings, not null, so Code is empty and the lazy account
            // lookup can match until a Code is given.
            this.Code = "";
            this.SalesAccountCode = "";
            this.Name = "";
            this.CurrencyCode = "";
            this.NominalLedgerBankAccountCode = "";
            this.DebtorsCtrlAcc = "";
            this.DefaultVatCode = "";
            this.Document = "";
            // Creation and modification dates are both filled in here because the OperaRequired
            // attributes demand them.
            this.RecordCreationDate = this.Now(); 
            this.RecordLastModifiedDate = this.Now(); 
            // Status 1 reads back as RecordStatusTypes.Active.
            this.RecordStatus = 1; 
        }

        
        
        

        #endregion
        #region Pre/post save methods

        /// <summary>
        /// ORM event for firing operations before an entity is saved to the database
        /// </summary>
        internal override void PreSave(CoreContext context)
        {
                    
                    // An account that was fetched or assigned pushes its SalesAccountCode onto
                    // this profile before save, and Code is cleared to an empty string. This
                    // matches the lazy query, which only finds accounts for profiles whose Code is
                    // empty.
                    if (__FetchedProfileCustomerAccount == true && this.__ProfileCustomerAccount != null)
                    {
                        // Code is cleared here, so the loop below writes an empty SalesProfileCode
                        // to every loaded account whenever a linked account is present.
                        this.SalesAccountCode = this.__ProfileCustomerAccount.SalesAccountCode;this.Code = "";
                    } 

                    // Only a collection that Entity Framework reports as loaded is touched, so
                    // saving never triggers a load of every linked account. Accounts that were not
                    // loaded keep their stored SalesProfileCode.
                    if (context.Entry(this).Collection(p => p.ProfileCustomerAccounts).IsLoaded == true && this.ProfileCustomerAccounts != null)
                    {
                            foreach (SalesAccount salesaccount in this.ProfileCustomerAccounts)
                            {
                                // Keeps each loaded account's SalesProfileCode equal to this
                                // profile's Code at save time. This runs after the step above, so
                                // it sees any Code that step has just cleared.
                                salesaccount.SalesProfileCode = this.Code;
                            }
                    }
        }
        #endregion

        /// <summary>
        /// Sets the RecordId of the entity to a new, non-conflicting Id Value
        /// </summary>
        public void SetNewRecordId()
        {
            // NewId comes from the base class. Call this before the first save so the record does
            // not share another record's RecordId.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Used to copy field values from one entity model to another - returns a Request object
        /// </summary>
        /// <returns></returns>
        public SalesCustomerProfile.SalesCustomerProfileCopyRecordRequest CopyRecord()
        {
            return new SalesCustomerProfile.SalesCustomerProfileCopyRecordRequest(this);
        }
        
                #region Data Entity Model's Properties        
        /// <summary>
        /// Property     :  Code
        /// Original Name: sc_code
        /// Field Number : 1
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Creditor Reference
        /// </summary>
        [Schema.Column("sc_code")]
        
        [DataAnnotations.Display(Name = "Code")]
        
        public virtual string Code { get; set; }
      
        /// <summary>
        /// (Equivalent value = Code) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'Code' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_code { get; set; }
        /// <summary>
        /// Property     :  SalesAccountCode
        /// Original Name: sc_account
        /// Field Number : 2
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Account link
        /// </summary>
        [Schema.Column("sc_account")]
        
        [DataAnnotations.Display(Name = "Account Number")]
        
        public virtual string SalesAccountCode { get; set; }
      
        /// <summary>
        /// (Equivalent value = SalesAccountCode) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'SalesAccountCode' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_account { get; set; }
        /// <summary>
        /// Property     :  Name
        /// Original Name: sc_name
        /// Field Number : 3
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Description
        /// </summary>
        [Schema.Column("sc_name")]
        
        [DataAnnotations.Display(Name = "Name")]
        
        public virtual string Name { get; set; }
      
        /// <summary>
        /// (Equivalent value = Name) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'Name' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_name { get; set; }
        /// <summary>
        /// Property     :  OpenItemIndicator
        /// Original Name: sc_open
        /// Field Number : 4
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Open item?
        /// </summary>
        [Schema.Column("sc_open")]
        
        [DataAnnotations.Display(Name = "Open Item Indicator")]
        
        public virtual bool OpenItemIndicator { get; set; }
      
        /// <summary>
        /// (Equivalent value = OpenItemIndicator) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'OpenItemIndicator' instead.",true)]
        [Schema.NotMapped]
        public virtual bool _sc_open { get; set; }
        /// <summary>
        /// Property     :  StatementIndicator
        /// Original Name: sc_statmnt
        /// Field Number : 5
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Statement?
        /// </summary>
        [Schema.Column("sc_statmnt")]
        
        [DataAnnotations.Display(Name = "Statement Indicator")]
        
        public virtual bool StatementIndicator { get; set; }
      
        /// <summary>
        /// (Equivalent value = StatementIndicator) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'StatementIndicator' instead.",true)]
        [Schema.NotMapped]
        public virtual bool _sc_statmnt { get; set; }
        /// <summary>
        /// Property     :  CurrencyCode
        /// Original Name: sc_currncy
        /// Field Number : 6
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Currency  Ie: GBP
        /// </summary>
        [Schema.Column("sc_currncy")]
        
        [DataAnnotations.Display(Name = "Currency")]
        
        public virtual string CurrencyCode { get; set; }
      
        /// <summary>
        /// (Equivalent value = CurrencyCode) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'CurrencyCode' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_currncy { get; set; }
        /// <summary>
        /// Property     :  NominalLedgerBankAccountCode
        /// Original Name: sc_banknom
        /// Field Number : 7
        /// Create Date  : 28-05-16, 12:11
        /// Description  : GBP A/c
        /// </summary>
        [Schema.Column("sc_banknom")]
        
        [DataAnnotations.Display(Name = "NL Bank A/C")]
        
        public virtual string NominalLedgerBankAccountCode { get; set; }
      
        /// <summary>
        /// (Equivalent value = NominalLedgerBankAccountCode) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'NominalLedgerBankAccountCode' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_banknom { get; set; }
        /// <summary>
        /// Property     :  DebtorsCtrlAcc
        /// Original Name: sc_dbtctrl
        /// Field Number : 8
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Debtors ctrl acc
        /// </summary>
        [Schema.Column("sc_dbtctrl")]
        
        [DataAnnotations.Display(Name = "Debtors Ctrl Acc")]
        
        public virtual string DebtorsCtrlAcc { get; set; }
      
        /// <summary>
        /// (Equivalent value = DebtorsCtrlAcc) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'DebtorsCtrlAcc' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_dbtctrl { get; set; }
        /// <summary>
        /// Property     :  DefaultVatCode
        /// Original Name: sc_vatcode
        /// Field Number : 9
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Default VAT posting code
        /// </summary>
        [Schema.Column("sc_vatcode")]
        
        [DataAnnotations.Display(Name = "Default VAT Code")]
        
        public virtual string DefaultVatCode { get; set; }
      
        /// <summary>
        /// (Equivalent value = DefaultVatCode) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'DefaultVatCode' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_vatcode { get; set; }
        /// <summary>
        /// Property     :  DateLastChanged
        /// Original Name: sc_lastupd
        /// Field Number : 10
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Date of last change  yyyymmdd
        /// </summary>
        [Schema.Column("sc_lastupd")]
        
        [DataAnnotations.Display(Name = "Date Last Changed")]
        
        public virtual DateTime? DateLastChanged { get; set; }
      
        /// <summary>
        /// (Equivalent value = DateLastChanged) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'DateLastChanged' instead.",true)]
        [Schema.NotMapped]
        public virtual DateTime? _sc_lastupd { get; set; }
        /// <summary>
        /// Property     :  Document
        /// Original Name: sc_doc
        /// Field Number : 11
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Document form name
        /// </summary>
        [Schema.Column("sc_doc")]
        
        [DataAnnotations.Display(Name = "Document")]
        
        public virtual string Document { get; set; }
      
        /// <summary>
        /// (Equivalent value = Document) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'Document' instead.",true)]
        [Schema.NotMapped]
        public virtual string _sc_doc { get; set; }
        /// <summary>
        /// Property     :  OverrideBankAccount
        /// Original Name: sc_ovrbank
        /// Field Number : 12
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Override bank account?
        /// </summary>
        [Schema.Column("sc_ovrbank")]
        
        [DataAnnotations.Display(Name = "Override Bank A/C")]
        
        public virtual bool OverrideBankAccount { get; set; }
      
        /// <summary>
        /// (Equivalent value = OverrideBankAccount) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'OverrideBankAccount' instead.",true)]
        [Schema.NotMapped]
        public virtual bool _sc_ovrbank { get; set; }
        /// <summary>
        /// Property     :  Ref2RecptDefault
        /// Original Name: sc_defrec
        /// Field Number : 13
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Default ref 2 for receipts
        /// </summary>
        [Schema.Column("sc_defrec")]
        
        [DataAnnotations.Display(Name = "Ref2 Recpt Default")]
        
        [DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        
        public virtual decimal Ref2RecptDefault { get; set; }
      
        /// <summary>
        /// (Equivalent value = Ref2RecptDefault) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'Ref2RecptDefault' instead.",true)]
        [Schema.NotMapped]
        public virtual decimal _sc_defrec { get; set; }
        /// <summary>
        /// Property     :  Ref2RefndDefault
        /// Original Name: sc_defrfd
        /// Field Number : 14
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Default ref 2 for refunds
        /// </summary>
        [Schema.Column("sc_defrfd")]
        
        [DataAnnotations.Display(Name = "Ref2 Refnd Default")]
        
        [DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        
        public virtual decimal Ref2RefndDefault { get; set; }
      
        /// <summary>
        /// (Equivalent value = Ref2RefndDefault) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'Ref2RefndDefault' instead.",true)]
        [Schema.NotMapped]
        public virtual decimal _sc_defrfd { get; set; }
        /// <summary>
        /// Property     :  CustomerNameFlag
        /// Original Name: sc_payname
        /// Field Number : 15
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Customer/Name flag
        /// </summary>
        [Schema.Column("sc_payname")]
        
        [DataAnnotations.Display(Name = "Customer Name Flag")]
        
        public virtual bool CustomerNameFlag { get; set; }
      
        /// <summary>
        /// (Equivalent value = CustomerNameFlag) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'CustomerNameFlag' instead.",true)]
        [Schema.NotMapped]
        public virtual bool _sc_payname { get; set; }
        /// <summary>
        /// Property     :  RetainTransactions
        /// Original Name: sc_retain
        /// Field Number : 16
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Retain Trans
        /// </summary>
        [Schema.Column("sc_retain")]
        
        [DataAnnotations.Display(Name = "Retain Transactions")]
        
        [DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        
        public virtual decimal RetainTransactions { get; set; }
      
        /// <summary>
        /// (Equivalent value = RetainTransactions) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'RetainTransactions' instead.",true)]
        [Schema.NotMapped]
        public virtual decimal _sc_retain { get; set; }
        /// <summary>
        /// Property     :  RetainZoom
        /// Original Name: sc_retzoom
        /// Field Number : 17
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Retain Zoom
        /// </summary>
        [Schema.Column("sc_retzoom")]
        
        [DataAnnotations.Display(Name = "Retain Zoom")]
        
        [DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        
        public virtual decimal RetainZoom { get; set; }
      
        /// <summary>
        /// (Equivalent value = RetainZoom) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'RetainZoom' instead.",true)]
        [Schema.NotMapped]
        public virtual decimal _sc_retzoom { get; set; }
        /// <summary>
        /// Property     :  RetainCredit
        /// Original Name: sc_retcred
        /// Field Number : 18
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Retain days for credit accts
        /// </summary>
        [Schema.Column("sc_retcred")]
        
        [DataAnnotations.Display(Name = "Retain Credit")]
        
        [DataAnnotations.Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        
        public virtual decimal RetainCredit { get; set; }
      
        /// <summary>
        /// (Equivalent value = RetainCredit) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'RetainCredit' instead.",true)]
        [Schema.NotMapped]
        public virtual decimal _sc_retcred { get; set; }
        /// <summary>
        /// Property     :  RecordCreationDate
        /// Original Name: datecreated
        /// Field Number : 19
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Date created
        /// </summary>
        [Schema.Column("datecreated")]
        
        [DataAnnotations.Display(Name = "Date created")]
        
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        
        public virtual DateTime RecordCreationDate { get; set; }
      
        /// <summary>
        /// (Equivalent value = RecordCreationDate) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'RecordCreationDate' instead.",true)]
        [Schema.NotMapped]
        public virtual DateTime _datecreated { get; set; }
        /// <summary>
        /// Property     :  RecordLastModifiedDate
        /// Original Name: datemodified
        /// Field Number : 20
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Date modified
        /// </summary>
        [Schema.Column("datemodified")]
        
        [DataAnnotations.Display(Name = "Date modified")]
        
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        
        public virtual DateTime RecordLastModifiedDate { get; set; }
      
        /// <summary>
        /// (Equivalent value = RecordLastModifiedDate) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'RecordLastModifiedDate' instead.",true)]
        [Schema.NotMapped]
        public virtual DateTime _datemodified { get; set; }
        /// <summary>
        /// Property     :  RecordStatus
        /// Original Name: state
        /// Field Number : 21
        /// Create Date  : 28-05-16, 12:11
        /// Description  : Current State
        /// </summary>
        [Schema.Column("state")]
        
        [DataAnnotations.Display(Name = "State")]
        
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        
        public virtual short RecordStatus { get; set; }
      
        /// <summary>
        /// (Equivalent value = RecordStatus) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property 'RecordStatus' instead.",true)]
        [Schema.NotMapped]
        public virtual short _state { get; set; }
        
        /// <summary>
        /// The profile's linked accounts. PreSave rewrites SalesProfileCode on these only when
        /// Entity Framework has loaded the collection.
        /// </summary>
        [DataAnnotations.Display(Name = "Collection of Accounts (SL)s")]
        public virtual ICollection<SalesAccount> ProfileCustomerAccounts { get; set; }
        
        [DataAnnotations.Display(Name = "Exchange Rate")]
        public virtual SystemExchangeRate SystemExchangeRate { get; set; }

        #region _VirtualForeignKeyForfkcompanysprflssnameprofilecustomeraccountsnaccount

        
        /// <summary>
        /// Mapped column used as a virtual foreign key to the account. While it holds a non-null
        /// value, ProfileCustomerAccount never runs its lookup and returns only an account that was
        /// assigned directly.
        /// </summary>
        [Schema.Column("_fk_company_sprfls_sname_profilecustomeraccount_sn_account")]
        [DataAnnotations.Display(Name = "Foreign key field for sname to sprfls - SalesAccountsSl to SalesCustomerProfiles")]
        
        public virtual string _VirtualForeignKeyForfkcompanysprflssnameprofilecustomeraccountsnaccount { get; set; }
      
        /// <summary>
        /// (Equivalent value = _VirtualForeignKeyForfkcompanysprflssnameprofilecustomeraccountsnaccount) You're strongly advised to use the equivalent value of this field - which is NOT a database field
        /// </summary>
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysprflssnameprofilecustomeraccountsnaccount' instead.",true)]
        [Schema.NotMapped]
        public virtual string __fk_company_sprfls_sname_profilecustomeraccount_sn_account { get; set; }


        #endregion

        [DataAnnotations.Display(Name = "Accounts (SL)")]
        public virtual SalesAccount ProfileCustomerAccount
        {
            get 
            {                
                // All three conditions must hold for a lookup. Once the flag is set, by a read or
                // by the setter, the cached value is returned as is, even if SalesAccountCode
                // changes afterwards.
                if (__FetchedProfileCustomerAccount == false && this._VirtualForeignKeyForfkcompanysprflssnameprofilecustomeraccountsnaccount == null  && this.__ProfileCustomerAccount == null)
                {
                    CompanyDatabase context = (CompanyDatabase)this.ParentContext;
                    if (context == null)
                    {
                        // Reading the property on an entity built with the parameterless
                        // constructor has no context to query, so it throws rather than returning
                        // null.
                        throw new Exception("Unable to obtain parent context");
                    }
    
                    // Loaded lazily the first time it is read, and only while no account has been
                    // set or fetched and the virtual foreign key is null. The query matches on
                    // SalesAccountCode and also requires Code to be an empty string, so a profile
                    // with a non-empty Code finds no account and caches null.
                    this.__ProfileCustomerAccount = context.SalesAccounts.FirstOrDefault(p => p.SalesAccountCode == this.SalesAccountCode && "" == Code);
                    // The fetched flag is set even when the query returns null, so a missing
                    // account is looked up once and not again on later reads.
                    __FetchedProfileCustomerAccount = true;
                }
                    
                // Returns null when nothing was found, when null was assigned, or when the lookup
                // was skipped because the virtual foreign key is set.
                return __ProfileCustomerAccount;
            }
            set 
            { 
                // Assigning marks the value as fetched, so a later read returns exactly what was
                // assigned, including null, without querying.
                __FetchedProfileCustomerAccount = true;
                this.__ProfileCustomerAccount = value; 
            } 
        }
        private SalesAccount __ProfileCustomerAccount = null;
        private bool __FetchedProfileCustomerAccount = false;
        #endregion
        
        #region Non-Mapped Properties
        /// <summary>
        /// Property     :  RecordStatusType
        /// Description  : Record State Type
        /// </summary>
        [Schema.NotMapped]
        
        [DelegateDecompiler.Computed]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType { 
            get
            {
                const short _fieldNameActive = 1;
                const short _fieldNameDeleted = 2;
                const short _fieldNameTransaction = 3;
                
                // Maps the stored state number to the enum: 1 is Active, 2 is Deleted, 3 is
                // Transaction. Any other value, including 0 on an entity that never had defaults
                // set, reads as UnknownType.
                if (this.RecordStatus == _fieldNameActive)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                }
                else if (this.RecordStatus == _fieldNameDeleted)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                }
                else if (this.RecordStatus == _fieldNameTransaction)
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                }
                else
                {
                    return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
                }
            }
            set 
            {
                // Only Active and Deleted are written. Setting Transaction or UnknownType leaves
                // RecordStatus unchanged, so reading the value back may not return what was set.
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        this.RecordStatus = 1; //_fieldNameActive
                        break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        this.RecordStatus = 2; //_fieldNameDeleted
                        break;
                }
            }
        }
        #endregion
        
        #region Requests
        /// <summary>
        /// Forkable field identities
        /// </summary>
        public enum Fields
        {
            /// <summary>Code</summary>
            Code = 0,
            
            /// <summary>CurrencyCode</summary>
            CurrencyCode = 1,
            
            /// <summary>CustomerNameFlag</summary>
            CustomerNameFlag = 2,
            
            /// <summary>DateLastChanged</summary>
            DateLastChanged = 3,
            
            /// <summary>DebtorsCtrlAcc</summary>
            DebtorsCtrlAcc = 4,
            
            /// <summary>DefaultVatCode</summary>
            DefaultVatCode = 5,
            
            /// <summary>Document</summary>
            Document = 6,
            
            /// <summary>Name</summary>
            Name = 7,
            
            /// <summary>NominalLedgerBankAccountCode</summary>
            NominalLedgerBankAccountCode = 8,
            
            /// <summary>OpenItemIndicator</summary>
            OpenItemIndicator = 9,
            
            /// <summary>OverrideBankAccount</summary>
            OverrideBankAccount = 10,
            
            /// <summary>RecordStatus</summary>
            RecordStatus = 11,
            
            /// <summary>Ref2RecptDefault</summary>
            Ref2RecptDefault = 12,
            
            /// <summary>Ref2RefndDefault</summary>
            Ref2RefndDefault = 13,
            
            /// <summary>RetainCredit</summary>
            RetainCredit = 14,
            
            /// <summary>RetainTransactions</summary>
            RetainTransactions = 15,
            
            /// <summary>RetainZoom</summary>
            RetainZoom = 16,
            
            /// <summary>SalesAccountCode</summary>
            SalesAccountCode = 17,
            
            /// <summary>StatementIndicator</summary>
            StatementIndicator = 18,
        }
        
        /// <summary>
        /// Copy Record - This class handles all cloning and copying for the record entity
        /// </summary>
        public class SalesCustomerProfileCopyRecordRequest
        {
            private SalesCustomerProfile ParentEntity { get; set; }
            private SalesCustomerProfile TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, so a request with neither WithFields nor ExceptFields copies
            /// every field listed in Fields.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Default Constructor
            /// </summary>
            /// <param name="entity"></param>
            public SalesCustomerProfileCopyRecordRequest(SalesCustomerProfile entity)
            {
                // The source entity is held by reference, so values are read when Into runs, not
                // when the request is created.
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Starts attributes for specifying which fields to copy
            /// </summary>
            /// <returns></returns>
            public SalesCustomerProfileCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any fields listed by an earlier WithFields call rather than adding to
                // them. The first argument forces at least one field, so an empty include list
                // only happens when WithFields is never called, and an empty list means copy
                // everything.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Starts attributes for specifying which fields not to copy
            /// </summary>
            /// <returns></returns>
            public SalesCustomerProfileCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier exclusions. Exclusion wins over inclusion: a field named in
                // both lists is not copied.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Copies fields to the Template record
            /// </summary>
            /// <param name="template"></param>
            public void Into(SalesCustomerProfile template)
            {
                
                // Each field is copied only when it is not excluded and is either listed for
                // inclusion or no inclusion list was given. For example,
                // WithFields(Name).ExceptFields(Name) copies nothing, and ExceptFields(Code) alone
                // copies the other 18 fields.
                if (!this.ExcludedFields.Contains(Fields.Code) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.Code))) template.Code = this.ParentEntity.Code;
                if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = this.ParentEntity.CurrencyCode;
                if (!this.ExcludedFields.Contains(Fields.CustomerNameFlag) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.CustomerNameFlag))) template.CustomerNameFlag = this.ParentEntity.CustomerNameFlag;
                if (!this.ExcludedFields.Contains(Fields.DateLastChanged) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.DateLastChanged))) template.DateLastChanged = this.ParentEntity.DateLastChanged;
                if (!this.ExcludedFields.Contains(Fields.DebtorsCtrlAcc) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.DebtorsCtrlAcc))) template.DebtorsCtrlAcc = this.ParentEntity.DebtorsCtrlAcc;
                if (!this.ExcludedFields.Contains(Fields.DefaultVatCode) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.DefaultVatCode))) template.DefaultVatCode = this.ParentEntity.DefaultVatCode;
                if (!this.ExcludedFields.Contains(Fields.Document) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.Document))) template.Document = this.ParentEntity.Document;
                if (!this.ExcludedFields.Contains(Fields.Name) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.Name))) template.Name = this.ParentEntity.Name;
                if (!this.ExcludedFields.Contains(Fields.NominalLedgerBankAccountCode) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.NominalLedgerBankAccountCode))) template.NominalLedgerBankAccountCode = this.ParentEntity.NominalLedgerBankAccountCode;
                if (!this.ExcludedFields.Contains(Fields.OpenItemIndicator) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.OpenItemIndicator))) template.OpenItemIndicator = this.ParentEntity.OpenItemIndicator;
                if (!this.ExcludedFields.Contains(Fields.OverrideBankAccount) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.OverrideBankAccount))) template.OverrideBankAccount = this.ParentEntity.OverrideBankAccount;
                // RecordStatus is copied like any other field, so a copy of a deleted record
                // (status 2) stays deleted unless this field is excluded.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.Ref2RecptDefault) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.Ref2RecptDefault))) template.Ref2RecptDefault = this.ParentEntity.Ref2RecptDefault;
                if (!this.ExcludedFields.Contains(Fields.Ref2RefndDefault) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.Ref2RefndDefault))) template.Ref2RefndDefault = this.ParentEntity.Ref2RefndDefault;
                if (!this.ExcludedFields.Contains(Fields.RetainCredit) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.RetainCredit))) template.RetainCredit = this.ParentEntity.RetainCredit;
                if (!this.ExcludedFields.Contains(Fields.RetainTransactions) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.RetainTransactions))) template.RetainTransactions = this.ParentEntity.RetainTransactions;
                if (!this.ExcludedFields.Contains(Fields.RetainZoom) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.RetainZoom))) template.RetainZoom = this.ParentEntity.RetainZoom;
                // SalesAccountCode is copied, but the cached ProfileCustomerAccount and the
                // virtual foreign key are not, so the copy looks up its own account lazily.
                if (!this.ExcludedFields.Contains(Fields.SalesAccountCode) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = this.ParentEntity.SalesAccountCode;
                // RecordId, RecordCreationDate and RecordLastModifiedDate have no entry in Fields,
                // so Into never copies them and the target keeps its own values.
                if (!this.ExcludedFields.Contains(Fields.StatementIndicator) && (!this.IncludedFields.Any() || this.IncludedFields.Contains(Fields.StatementIndicator))) template.StatementIndicator = this.ParentEntity.StatementIndicator;
            }

            /// <summary>
            /// Returns a new entity holding a copy of the record's field values
            /// </summary>
            /// <returns></returns>
            public SalesCustomerProfile AsSalesCustomerProfile()
            {
                SalesCustomerProfile CopyOfEntity;

                // A copy made through the context gets a new RecordId from
                // GetNewSalesCustomerProfile(false, true). Without a context the copy is built
                // with the parameterless constructor, so it has no defaults, no new id and no
                // context for the lazy account lookup.
                if (this.ParentEntity.ParentContext != null)
                {
                    CopyOfEntity = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewSalesCustomerProfile(false, true);
                }
                else
                {
                    CopyOfEntity = new SalesCustomerProfile();
                }

                // Into runs after construction, so the copied fields overwrite whatever the
                // constructor set.
                Into(CopyOfEntity);

                return CopyOfEntity;
            }

        }
                #endregion
    }
}
