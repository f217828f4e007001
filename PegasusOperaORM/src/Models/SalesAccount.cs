using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// This entity maps the "sname" table. Each column has a mapped property and an obsolete,
    /// unmapped twin named after the raw column. The twin is marked as a compile error so callers
    /// use the mapped name.
    /// </summary>
    [Table("sname")]
    [DebuggerDisplay("SalesAccount [SalesAccountCode={SalesAccountCode}, Name={Name}]")]
    public class SalesAccount : CoreModelClass
    {
        /// <summary>
        /// This must match the Table attribute above and the static GetDatabaseTableName.
        /// </summary>
        public override string GetTableName() { return "sname"; }
        public static string GetDatabaseTableName() { return "sname"; }

        #region Private fields for a lazy load many to one

        /// <summary>
        /// Each lazily loaded link has a cached value and a fetched flag. The flag, not a null
        /// check, records whether a lookup has been done, so a lookup that finds nothing is not
        /// repeated. It is also what PreSave checks before syncing codes.
        /// </summary>
        private SalesCustomerProfile __CustomerProfileByAccountCode = null;
        private bool __FetchedCustomerProfileByAccountCode = false;
        private SalesTermsProfile __CustomerTermsByAccountCode = null;
        private bool __FetchedCustomerTermsByAccountCode = false;
        private SalesLookup __CreditManagementGroup = null;
        private bool __FetchedCreditManagementGroup = false;
        private SalesLookup __CustomerRegion = null;
        private bool __FetchedCustomerRegion = false;
        private SalesLookup __CustomerTerritory = null;
        private bool __FetchedCustomerTerritory = false;
        private SalesCustomerProfile __CustomerProfileByProfileCode = null;
        private bool __FetchedCustomerProfileByProfileCode = false;
        private SalesTermsProfile __CustomerTermsByTermsCode = null;
        private bool __FetchedCustomerTermsByTermsCode = false;
        private NominalDepartment __NominalDepartment = null;
        private bool __FetchedNominalDepartment = false;
        private SalesLookup __CustomerType = null;
        private bool __FetchedCustomerType = false;
        private NominalProject __NominalProject = null;
        private bool __FetchedNominalProject = false;
        private CRMCompany __CRMCompany = null;
        private bool __FetchedCRMCompany = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for SalesAccount
        /// </summary>
        public SalesAccount() { }

        /// <summary>
        /// Constructor for SalesAccount
        /// </summary>
        public SalesAccount(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // ParentContext is set first because SetNewRecordId and the lazy getters may rely on
            // it.
            this.ParentContext = parentContext;
            // Without defaults, string columns stay null. GatewayFlagEnum and
            // GatewayFlagDisplayText call Trim on GatewayFlag and would then throw.
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every string column starts as "" rather than null, both timestamps start at Now(), and
        /// RecordStatus starts at 1, which RecordStatusType reads as Active. Numeric, boolean and
        /// nullable date columns are left at their type defaults.
        /// </summary>
        public void SetDefaultValues()
        {
            this.SalesAccountCode = "";
            this.Name = "";
            this.AddressLine1 = "";
            this.AddressLine2 = "";
            this.AddressLine3 = "";
            this.AddressLine4 = "";
            this.PostCode = "";
            this.TelephoneNumber = "";
            this.FaxNumber = "";
            this.AcctContact = "";
            this.OrdrContact = "";
            this.RegionCode = "";
            this.TerritoryCode = "";
            this.SalesTypeCode = "";
            this.CustomerAnalysis = "";
            this.StatAccountCode = "";
            this.InvoiceAccountCode = "";
            this.DeliveryInstructs = "";
            this.Memo = "";
            this.DateWarehouseReference = "";
            this.DespMethod = "";
            this.RouteCode = "";
            this.TermsProfileCode = "";
            this.SalesProfileCode = "";
            this.CountryCode = "";
            this.VatRegistrationNumber = "";
            this.DeliveryTerms = "";
            this.NatureOfTransaction = "";
            this.ModeOfTransport = "";
            this.SendingAnaReference = "";
            this.ReceiptAnaReference = "";
            this.VendorsReference = "";
            this.CustomerLocationCd = "";
            this.LocationAnaReference = "";
            this.Key1Field = "";
            this.Key2Field = "";
            this.Key3Field = "";
            this.Key4Field = "";
            this.BankAccountNumber = "";
            this.BankSortCode = "";
            this.CustomersEmail = "";
            this.CustomersWebPage = "";
            this.GatewayPassword = "";
            this.GatewayFlag = "";
            this.TransactionTime = "";
            this.SalesOrderEmail = "";
            this.NominalProjectCode = "";
            this.NominalDepartmentCode = "";
            this.BankReference = "";
            this.CreditManagementGroupCode = "";
            this.CompRegNumber = "";
            this.Score = "";
            this.CrRatingNotes = "";
            this.Bic = "";
            this.Iban = "";
            this.SepaPayeeName = "";
            this.SdAdjustmentVatCode = "";
            this.PwxSalesGroupCode = "";
            this.EconomOpRegId = "";
            this.ExtraField1 = "";
            this.ExtraField2 = "";
            this.StreetName = "";
            this.CityTown = "";
            this.SepaPostCode = "";
            this.SepaCountryCode = "";
            // Creation and modification time are taken from two separate Now() calls, so they can
            // differ slightly.
            this.RecordCreationDate = Now();
            this.RecordLastModifiedDate = Now();
            this.RecordStatus = 1;
        }

        /// <summary>
        /// Runs before the account is saved and keeps linked codes in step. Links that were never
        /// fetched are left alone, and so are collections that were never loaded, so saving never
        /// triggers lazy queries. Fetched links that hold null are also skipped, so clearing a
        /// navigation does not blank the matching code column.
        /// </summary>
        internal override void PreSave(Core.CoreContext context)
        {
            // The account-keyed profile follows the account. It takes this account's code and a
            // blank profile code, which is the same pair the CustomerProfileByAccountCode getter
            // searches for.
            if (__FetchedCustomerProfileByAccountCode == true)
            {
                if (__CustomerProfileByAccountCode != null)
                {
                    // This copies SalesAccountCode as it stands at this point. The CRMCompany step
                    // further down can still replace SalesAccountCode, and the profile keeps the
                    // earlier value.
                    __CustomerProfileByAccountCode.SalesAccountCode = this.SalesAccountCode;
                    // A blank Code marks the row as the account's own profile. The getter's query
                    // filters on Code == "", so without this the row would not be found again.
                    __CustomerProfileByAccountCode.Code = "";
                }
            }
            // This mirrors the profile step above for the terms record keyed by account code.
            if (__FetchedCustomerTermsByAccountCode == true)
            {
                if (__CustomerTermsByAccountCode != null)
                {
                    __CustomerTermsByAccountCode.SalesAccountCode = this.SalesAccountCode;
                    // A blank TermsProfileCode is what the CustomerTermsByAccountCode getter
                    // filters on, so the row stays reachable from this account.
                    __CustomerTermsByAccountCode.TermsProfileCode = "";
                }
            }
            // From here to the CRMCompany step the direction reverses: the linked record's code is
            // written into this account's own column. A navigation that was set therefore wins
            // over any direct edit of the code column.
            if (__FetchedCreditManagementGroup == true)
            {
                if (__CreditManagementGroup != null)
                {
                    this.CreditManagementGroupCode = __CreditManagementGroup.Code;
                }
            }
            if (__FetchedCustomerRegion == true)
            {
                if (__CustomerRegion != null)
                {
                    this.RegionCode = __CustomerRegion.Code;
                }
            }
            if (__FetchedCustomerTerritory == true)
            {
                if (__CustomerTerritory != null)
                {
                    this.TerritoryCode = __CustomerTerritory.Code;
                }
            }
            if (__FetchedCustomerProfileByProfileCode == true)
            {
                if (__CustomerProfileByProfileCode != null)
                {
                    this.SalesProfileCode = __CustomerProfileByProfileCode.Code;
                }
            }
            // The terms record reached by terms code supplies TermsProfileCode. Its
            // SalesAccountCode is left untouched.
            if (__FetchedCustomerTermsByTermsCode == true)
            {
                if (__CustomerTermsByTermsCode != null)
                {
                    this.TermsProfileCode = __CustomerTermsByTermsCode.TermsProfileCode;
                }
            }
            // NominalDepartment and NominalProject are not mapped, so this copy is the only way a
            // changed department reaches the NominalDepartmentCode column.
            if (__FetchedNominalDepartment == true)
            {
                if (__NominalDepartment != null)
                {
                    this.NominalDepartmentCode = __NominalDepartment.NominalDepartmentCode;
                }
            }
            if (__FetchedCustomerType == true)
            {
                if (__CustomerType != null)
                {
                    this.SalesTypeCode = __CustomerType.Code;
                }
            }
            if (__FetchedNominalProject == true)
            {
                if (__NominalProject != null)
                {
                    this.NominalProjectCode = __NominalProject.NominalProjectCode;
                }
            }

            // This can overwrite SalesAccountCode from the CRM company's reference. It runs before
            // the collection steps, so every loaded child below receives the code as it stands
            // after this step.
            if (__FetchedCRMCompany == true)
            {
                if (__CRMCompany != null)
                {
                    this.SalesAccountCode = __CRMCompany.SalesAccountReference;
                }
            }
            // Correspondence history rows are stamped with module "S" and function 1, and the
            // account code is placed into KeyField at start 0 with length 8. Only a loaded
            // collection is touched.
            if (context.Entry(this).Collection(p => p.CustomerCorrespondenceHistories).IsLoaded == true)
            {
                if (CustomerCorrespondenceHistories != null)
                {
                    foreach (var item in CustomerCorrespondenceHistories)
                    {
                     item.ModuleCode = "S";
                     item.ModuleFunction = 1m;
                     // The rest of the existing KeyField is passed in, so text beyond the first 8
                     // positions is handed to ___InsertText rather than discarded here.
                     item.KeyField = ___InsertText(this.SalesAccountCode, item.KeyField, 0, 8);
                    }
                }
            }
            // Notes get the account code inserted at start 0, length 8, into AccountCode, and
            // their ledger is fixed to "S".
            if (context.Entry(this).Collection(p => p.CustomerNotes).IsLoaded == true)
            {
                if (CustomerNotes != null)
                {
                    foreach (var item in CustomerNotes)
                    {
                     item.AccountCode = ___InsertText(this.SalesAccountCode, item.AccountCode, 0, 8);
                     item.Ledger = "S";
                    }
                }
            }
            // Contacts take the whole account code, not an 8-character slice, and their ledger is
            // also set to "S".
            if (context.Entry(this).Collection(p => p.CustomerContacts).IsLoaded == true)
            {
                if (CustomerContacts != null)
                {
                    foreach (var item in CustomerContacts)
                    {
                     item.AccountCode = this.SalesAccountCode;
                     item.Ledger = "S";
                    }
                }
            }
            // VAT data rows take the account code, and their source is set to "S".
            if (context.Entry(this).Collection(p => p.SalesVatDataCollections).IsLoaded == true)
            {
                if (SalesVatDataCollections != null)
                {
                    foreach (var item in SalesVatDataCollections)
                    {
                     item.AccountCode = this.SalesAccountCode;
                     item.Source = "S";
                    }
                }
            }
            // Every loaded order header is pointed at this account and marked as not a prospect
            // document, whatever value it held before.
            if (context.Entry(this).Collection(p => p.SOPHeaders).IsLoaded == true)
            {
                if (SOPHeaders != null)
                {
                    foreach (var item in SOPHeaders)
                    {
                     item.SalesAccountCode = this.SalesAccountCode;
                     item.ProspectDocument = false;
                    }
                }
            }
        }

        /// <summary>
        /// This method sets the RecordId for this entity to a completely new value (a new GUID)
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any existing RecordId, so calling it on a stored record detaches the
            // entity from its row identity.
            RecordId = NewId();
        }

        #region Copy record to supplied template

        /// <summary>
        /// This method is used to copy the values in the current record entity into a entity instance to be used for a new record.
        /// </summary>
        public SalesAccountCopyRecordRequest CopyRecord()
        {
            // This returns a builder. Nothing is copied until Into or AsSalesAccount is called on
            // it.
            return new SalesAccountCopyRecordRequest(this);
        }

        /// <summary>
        /// This is a fluent request that copies chosen column values from ParentEntity into another
        /// SalesAccount. Only the fields listed in Fields can be copied. RecordId,
        /// RecordCreationDate, RecordLastModifiedDate, navigations and collections are never
        /// copied.
        /// </summary>
        public class SalesAccountCopyRecordRequest
        {
            private SalesAccount ParentEntity { get; set; }
            private SalesAccount TemplateSalesAccount { get; set; }

            public SalesAccountCopyRecordRequest(SalesAccount entity)
            {
                this.ParentEntity = entity;
            }

            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// This replaces any earlier inclusion list rather than adding to it. After
            /// WithFields(Name).WithFields(Memo), only Memo is included. The required first
            /// argument ensures the list is never empty, because an empty list means "all fields".
            /// </summary>
            public SalesAccountCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// This replaces any earlier exclusion list. Exclusions win over inclusions:
            /// WithFields(Name, Memo).ExceptFields(Memo) copies only Name.
            /// </summary>
            public SalesAccountCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// Each field is copied only when it is not excluded and the inclusion list is either
            /// empty or contains it. With no calls to WithFields or ExceptFields, every listed
            /// field is copied, including SalesAccountCode. Values are assigned directly, so
            /// strings are shared references, and fields that are not copied keep the template's
            /// existing values.
            /// </summary>
            public void Into(SalesAccount template)
            {
            if (!ExcludedFields.Contains(Fields.AcctContact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AcctContact))) template.AcctContact = ParentEntity.AcctContact;
            if (!ExcludedFields.Contains(Fields.Acknowledgement) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Acknowledgement))) template.Acknowledgement = ParentEntity.Acknowledgement;
            if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = ParentEntity.AddressLine1;
            if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = ParentEntity.AddressLine2;
            if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = ParentEntity.AddressLine3;
            if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = ParentEntity.AddressLine4;
            if (!ExcludedFields.Contains(Fields.BankAccountNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountNumber))) template.BankAccountNumber = ParentEntity.BankAccountNumber;
            if (!ExcludedFields.Contains(Fields.BankReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankReference))) template.BankReference = ParentEntity.BankReference;
            if (!ExcludedFields.Contains(Fields.BankSortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankSortCode))) template.BankSortCode = ParentEntity.BankSortCode;
            if (!ExcludedFields.Contains(Fields.Bic) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Bic))) template.Bic = ParentEntity.Bic;
            if (!ExcludedFields.Contains(Fields.CityTown) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CityTown))) template.CityTown = ParentEntity.CityTown;
            if (!ExcludedFields.Contains(Fields.CompRegNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompRegNumber))) template.CompRegNumber = ParentEntity.CompRegNumber;
            if (!ExcludedFields.Contains(Fields.CountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CountryCode))) template.CountryCode = ParentEntity.CountryCode;
            if (!ExcludedFields.Contains(Fields.CrChecked) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CrChecked))) template.CrChecked = ParentEntity.CrChecked;
            if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = ParentEntity.CreationDate;
            if (!ExcludedFields.Contains(Fields.CreditLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditLimit))) template.CreditLimit = ParentEntity.CreditLimit;
            if (!ExcludedFields.Contains(Fields.CreditManagementGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreditManagementGroupCode))) template.CreditManagementGroupCode = ParentEntity.CreditManagementGroupCode;
            if (!ExcludedFields.Contains(Fields.CrLimRev) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CrLimRev))) template.CrLimRev = ParentEntity.CrLimRev;
            if (!ExcludedFields.Contains(Fields.CrRatingNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CrRatingNotes))) template.CrRatingNotes = ParentEntity.CrRatingNotes;
            if (!ExcludedFields.Contains(Fields.CurrentBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentBalance))) template.CurrentBalance = ParentEntity.CurrentBalance;
            if (!ExcludedFields.Contains(Fields.CustomerAnalysis) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerAnalysis))) template.CustomerAnalysis = ParentEntity.CustomerAnalysis;
            if (!ExcludedFields.Contains(Fields.CustomerLocationCd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerLocationCd))) template.CustomerLocationCd = ParentEntity.CustomerLocationCd;
            if (!ExcludedFields.Contains(Fields.CustomersEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomersEmail))) template.CustomersEmail = ParentEntity.CustomersEmail;
            if (!ExcludedFields.Contains(Fields.CustomersWebPage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomersWebPage))) template.CustomersWebPage = ParentEntity.CustomersWebPage;
            if (!ExcludedFields.Contains(Fields.DateWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateWarehouseReference))) template.DateWarehouseReference = ParentEntity.DateWarehouseReference;
            if (!ExcludedFields.Contains(Fields.DebtorsLetterDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebtorsLetterDate))) template.DebtorsLetterDate = ParentEntity.DebtorsLetterDate;
            if (!ExcludedFields.Contains(Fields.DebtorsLetterFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DebtorsLetterFlag))) template.DebtorsLetterFlag = ParentEntity.DebtorsLetterFlag;
            if (!ExcludedFields.Contains(Fields.DeliveryInstructs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryInstructs))) template.DeliveryInstructs = ParentEntity.DeliveryInstructs;
            if (!ExcludedFields.Contains(Fields.DeliveryTerms) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryTerms))) template.DeliveryTerms = ParentEntity.DeliveryTerms;
            if (!ExcludedFields.Contains(Fields.DespMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DespMethod))) template.DespMethod = ParentEntity.DespMethod;
            if (!ExcludedFields.Contains(Fields.Dormant) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Dormant))) template.Dormant = ParentEntity.Dormant;
            if (!ExcludedFields.Contains(Fields.EconomOpRegId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EconomOpRegId))) template.EconomOpRegId = ParentEntity.EconomOpRegId;
            if (!ExcludedFields.Contains(Fields.EmailCorrespondence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailCorrespondence))) template.EmailCorrespondence = ParentEntity.EmailCorrespondence;
            if (!ExcludedFields.Contains(Fields.EmailDocuments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailDocuments))) template.EmailDocuments = ParentEntity.EmailDocuments;
            if (!ExcludedFields.Contains(Fields.EmailOrderAcknowledgments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailOrderAcknowledgments))) template.EmailOrderAcknowledgments = ParentEntity.EmailOrderAcknowledgments;
            if (!ExcludedFields.Contains(Fields.EmailStatements) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmailStatements))) template.EmailStatements = ParentEntity.EmailStatements;
            if (!ExcludedFields.Contains(Fields.ExtraField1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraField1))) template.ExtraField1 = ParentEntity.ExtraField1;
            if (!ExcludedFields.Contains(Fields.ExtraField2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExtraField2))) template.ExtraField2 = ParentEntity.ExtraField2;
            if (!ExcludedFields.Contains(Fields.FaxNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FaxNumber))) template.FaxNumber = ParentEntity.FaxNumber;
            if (!ExcludedFields.Contains(Fields.GatewayFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GatewayFlag))) template.GatewayFlag = ParentEntity.GatewayFlag;
            if (!ExcludedFields.Contains(Fields.GatewayPassword) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GatewayPassword))) template.GatewayPassword = ParentEntity.GatewayPassword;
            if (!ExcludedFields.Contains(Fields.Iban) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Iban))) template.Iban = ParentEntity.Iban;
            if (!ExcludedFields.Contains(Fields.InterBranchIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InterBranchIndicator))) template.InterBranchIndicator = ParentEntity.InterBranchIndicator;
            if (!ExcludedFields.Contains(Fields.InvoiceAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.InvoiceAccountCode))) template.InvoiceAccountCode = ParentEntity.InvoiceAccountCode;
            if (!ExcludedFields.Contains(Fields.Key1Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key1Field))) template.Key1Field = ParentEntity.Key1Field;
            if (!ExcludedFields.Contains(Fields.Key2Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key2Field))) template.Key2Field = ParentEntity.Key2Field;
            if (!ExcludedFields.Contains(Fields.Key3Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key3Field))) template.Key3Field = ParentEntity.Key3Field;
            if (!ExcludedFields.Contains(Fields.Key4Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key4Field))) template.Key4Field = ParentEntity.Key4Field;
            if (!ExcludedFields.Contains(Fields.LastInvoiced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastInvoiced))) template.LastInvoiced = ParentEntity.LastInvoiced;
            if (!ExcludedFields.Contains(Fields.LastReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastReceived))) template.LastReceived = ParentEntity.LastReceived;
            if (!ExcludedFields.Contains(Fields.LastUpdateDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastUpdateDate))) template.LastUpdateDate = ParentEntity.LastUpdateDate;
            if (!ExcludedFields.Contains(Fields.LinkToSalesCorrespHistory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LinkToSalesCorrespHistory))) template.LinkToSalesCorrespHistory = ParentEntity.LinkToSalesCorrespHistory;
            if (!ExcludedFields.Contains(Fields.LocationAnaReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LocationAnaReference))) template.LocationAnaReference = ParentEntity.LocationAnaReference;
            if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo = ParentEntity.Memo;
            if (!ExcludedFields.Contains(Fields.ModelIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModelIndicator))) template.ModelIndicator = ParentEntity.ModelIndicator;
            if (!ExcludedFields.Contains(Fields.ModeOfTransport) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ModeOfTransport))) template.ModeOfTransport = ParentEntity.ModeOfTransport;
            if (!ExcludedFields.Contains(Fields.Name) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Name))) template.Name = ParentEntity.Name;
            if (!ExcludedFields.Contains(Fields.NatureOfTransaction) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NatureOfTransaction))) template.NatureOfTransaction = ParentEntity.NatureOfTransaction;
            if (!ExcludedFields.Contains(Fields.NextPayment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextPayment))) template.NextPayment = ParentEntity.NextPayment;
            if (!ExcludedFields.Contains(Fields.NominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalDepartmentCode))) template.NominalDepartmentCode = ParentEntity.NominalDepartmentCode;
            if (!ExcludedFields.Contains(Fields.NominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalProjectCode))) template.NominalProjectCode = ParentEntity.NominalProjectCode;
            if (!ExcludedFields.Contains(Fields.NorthernIrelandIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NorthernIrelandIndicator))) template.NorthernIrelandIndicator = ParentEntity.NorthernIrelandIndicator;
            if (!ExcludedFields.Contains(Fields.OrderBalance) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrderBalance))) template.OrderBalance = ParentEntity.OrderBalance;
            if (!ExcludedFields.Contains(Fields.OrdrContact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrdrContact))) template.OrdrContact = ParentEntity.OrdrContact;
            if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode))) template.PostCode = ParentEntity.PostCode;
            if (!ExcludedFields.Contains(Fields.Priority) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Priority))) template.Priority = ParentEntity.Priority;
            if (!ExcludedFields.Contains(Fields.PwxSalesGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxSalesGroupCode))) template.PwxSalesGroupCode = ParentEntity.PwxSalesGroupCode;
            if (!ExcludedFields.Contains(Fields.Rating) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Rating))) template.Rating = ParentEntity.Rating;
            if (!ExcludedFields.Contains(Fields.ReceiptAnaReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ReceiptAnaReference))) template.ReceiptAnaReference = ParentEntity.ReceiptAnaReference;
            // RecordStatus is copied as a raw number, so a deleted source (2) produces a template
            // that is also marked deleted.
            if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
            if (!ExcludedFields.Contains(Fields.RegionCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RegionCode))) template.RegionCode = ParentEntity.RegionCode;
            if (!ExcludedFields.Contains(Fields.RouteCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RouteCode))) template.RouteCode = ParentEntity.RouteCode;
            // The account code is copied as well unless it is excluded, so a copy made with no
            // exclusions carries the same code as the source.
            if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode))) template.SalesAccountCode = ParentEntity.SalesAccountCode;
            if (!ExcludedFields.Contains(Fields.SalesOrderEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesOrderEmail))) template.SalesOrderEmail = ParentEntity.SalesOrderEmail;
            if (!ExcludedFields.Contains(Fields.SalesProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesProfileCode))) template.SalesProfileCode = ParentEntity.SalesProfileCode;
            if (!ExcludedFields.Contains(Fields.SalesTypeCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesTypeCode))) template.SalesTypeCode = ParentEntity.SalesTypeCode;
            if (!ExcludedFields.Contains(Fields.Score) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Score))) template.Score = ParentEntity.Score;
            if (!ExcludedFields.Contains(Fields.SdAdjustmentVatCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdAdjustmentVatCode))) template.SdAdjustmentVatCode = ParentEntity.SdAdjustmentVatCode;
            if (!ExcludedFields.Contains(Fields.SdOvrAdjustmentMethod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SdOvrAdjustmentMethod))) template.SdOvrAdjustmentMethod = ParentEntity.SdOvrAdjustmentMethod;
            if (!ExcludedFields.Contains(Fields.SendingAnaReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendingAnaReference))) template.SendingAnaReference = ParentEntity.SendingAnaReference;
            if (!ExcludedFields.Contains(Fields.SepaCountryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaCountryCode))) template.SepaCountryCode = ParentEntity.SepaCountryCode;
            if (!ExcludedFields.Contains(Fields.SepaPayeeName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaPayeeName))) template.SepaPayeeName = ParentEntity.SepaPayeeName;
            if (!ExcludedFields.Contains(Fields.SepaPostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SepaPostCode))) template.SepaPostCode = ParentEntity.SepaPostCode;
            if (!ExcludedFields.Contains(Fields.StatAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StatAccountCode))) template.StatAccountCode = ParentEntity.StatAccountCode;
            if (!ExcludedFields.Contains(Fields.Stop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Stop))) template.Stop = ParentEntity.Stop;
            if (!ExcludedFields.Contains(Fields.StreetName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StreetName))) template.StreetName = ParentEntity.StreetName;
            if (!ExcludedFields.Contains(Fields.TelephoneNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TelephoneNumber))) template.TelephoneNumber = ParentEntity.TelephoneNumber;
            if (!ExcludedFields.Contains(Fields.TermsProfileCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TermsProfileCode))) template.TermsProfileCode = ParentEntity.TermsProfileCode;
            if (!ExcludedFields.Contains(Fields.TerritoryCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TerritoryCode))) template.TerritoryCode = ParentEntity.TerritoryCode;
            if (!ExcludedFields.Contains(Fields.TransactionDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionDate))) template.TransactionDate = ParentEntity.TransactionDate;
            if (!ExcludedFields.Contains(Fields.TransactionTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TransactionTime))) template.TransactionTime = ParentEntity.TransactionTime;
            if (!ExcludedFields.Contains(Fields.TreatAsForeignVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TreatAsForeignVat))) template.TreatAsForeignVat = ParentEntity.TreatAsForeignVat;
            if (!ExcludedFields.Contains(Fields.Turnover) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Turnover))) template.Turnover = ParentEntity.Turnover;
            if (!ExcludedFields.Contains(Fields.VatRegistrationNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VatRegistrationNumber))) template.VatRegistrationNumber = ParentEntity.VatRegistrationNumber;
            if (!ExcludedFields.Contains(Fields.VendorsReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VendorsReference))) template.VendorsReference = ParentEntity.VendorsReference;
            }

            /// <summary>
            /// When the source has a context, the new instance comes from GetNewSalesAccount(false,
            /// true): no defaults are set and a new record id is assigned, so fields that are not
            /// copied stay at their type defaults, and strings stay null. Without a context, the
            /// plain constructor is used and RecordId is not set.
            /// </summary>
            public SalesAccount AsSalesAccount()
            {
                var instance = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewSalesAccount(false, true) : new SalesAccount();
                this.Into(instance);

                return instance;
            }
        }

        /// <summary>
        /// Each member must have the same name as a property and a matching line in Into. Adding a
        /// member without that line makes it silently do nothing.
        /// </summary>
        public enum Fields
        {
            AcctContact,
            Acknowledgement,
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            BankAccountNumber,
            BankReference,
            BankSortCode,
            Bic,
            CityTown,
            CompRegNumber,
            CountryCode,
            CrChecked,
            CreationDate,
            CreditLimit,
            CreditManagementGroupCode,
            CrLimRev,
            CrRatingNotes,
            CurrentBalance,
            CustomerAnalysis,
            CustomerLocationCd,
            CustomersEmail,
            CustomersWebPage,
            DateWarehouseReference,
            DebtorsLetterDate,
            DebtorsLetterFlag,
            DeliveryInstructs,
            DeliveryTerms,
            DespMethod,
            Dormant,
            EconomOpRegId,
            EmailCorrespondence,
            EmailDocuments,
            EmailOrderAcknowledgments,
            EmailStatements,
            ExtraField1,
            ExtraField2,
            FaxNumber,
            GatewayFlag,
            GatewayPassword,
            Iban,
            InterBranchIndicator,
            InvoiceAccountCode,
            Key1Field,
            Key2Field,
            Key3Field,
            Key4Field,
            LastInvoiced,
            LastReceived,
            LastUpdateDate,
            LinkToSalesCorrespHistory,
            LocationAnaReference,
            Memo,
            ModelIndicator,
            ModeOfTransport,
            Name,
            NatureOfTransaction,
            NextPayment,
            NominalDepartmentCode,
            NominalProjectCode,
            NorthernIrelandIndicator,
            OrderBalance,
            OrdrContact,
            PostCode,
            Priority,
            PwxSalesGroupCode,
            Rating,
            ReceiptAnaReference,
            RecordStatus,
            RegionCode,
            RouteCode,
            SalesAccountCode,
            SalesOrderEmail,
            SalesProfileCode,
            SalesTypeCode,
            Score,
            SdAdjustmentVatCode,
            SdOvrAdjustmentMethod,
            SendingAnaReference,
            SepaCountryCode,
            SepaPayeeName,
            SepaPostCode,
            StatAccountCode,
            Stop,
            StreetName,
            TelephoneNumber,
            TermsProfileCode,
            TerritoryCode,
            TransactionDate,
            TransactionTime,
            TreatAsForeignVat,
            Turnover,
            VatRegistrationNumber,
            VendorsReference,
        }

        #endregion

        #endregion

        #region Columns

        /// <summary>
        /// Account  -  On character field 'SalesAccountCode' (sn_account)
        /// </summary>
        [Display(Name = "Account")]
        [Column("sn_account")]
        [OperaRequired(ErrorMessage = "Account must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string SalesAccountCode { get; set; }

        /// <summary>
        /// Account  -  On character field 'SalesAccountCode' (sn_account)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesAccountCode' instead.", true)]
        public virtual string _sn_account { get; set; }

        /// <summary>
        /// Name  -  On character field 'Name' (sn_name)
        /// </summary>
        [Display(Name = "Name")]
        [Column("sn_name")]
        [OperaRequired(ErrorMessage = "Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string Name { get; set; }

        /// <summary>
        /// Name  -  On character field 'Name' (sn_name)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Name' instead.", true)]
        public virtual string _sn_name { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine1' (sn_addr1)
        /// </summary>
        [Display(Name = "Address Line 1")]
        [Column("sn_addr1")]
        public virtual string AddressLine1 { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine1' (sn_addr1)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _sn_addr1 { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine2' (sn_addr2)
        /// </summary>
        [Display(Name = "Address Line 2")]
        [Column("sn_addr2")]
        public virtual string AddressLine2 { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine2' (sn_addr2)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _sn_addr2 { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine3' (sn_addr3)
        /// </summary>
        [Display(Name = "Address Line 3")]
        [Column("sn_addr3")]
        public virtual string AddressLine3 { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine3' (sn_addr3)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _sn_addr3 { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine4' (sn_addr4)
        /// </summary>
        [Display(Name = "Address Line 4")]
        [Column("sn_addr4")]
        public virtual string AddressLine4 { get; set; }

        /// <summary>
        /// Address  -  On character field 'AddressLine4' (sn_addr4)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _sn_addr4 { get; set; }

        /// <summary>
        /// Post Code  -  On character field 'PostCode' (sn_pstcode)
        /// </summary>
        [Display(Name = "Post Code")]
        [Column("sn_pstcode")]
        public virtual string PostCode { get; set; }

        /// <summary>
        /// Post Code  -  On character field 'PostCode' (sn_pstcode)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _sn_pstcode { get; set; }

        /// <summary>
        /// Telephone Number  -  On character field 'TelephoneNumber' (sn_teleno)
        /// </summary>
        [Display(Name = "Telephone Number")]
        [Column("sn_teleno")]
        public virtual string TelephoneNumber { get; set; }

        /// <summary>
        /// Telephone Number  -  On character field 'TelephoneNumber' (sn_teleno)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TelephoneNumber' instead.", true)]
        public virtual string _sn_teleno { get; set; }

        /// <summary>
        /// Fax Number  -  On character field 'FaxNumber' (sn_faxno)
        /// </summary>
        [Display(Name = "Fax Number")]
        [Column("sn_faxno")]
        public virtual string FaxNumber { get; set; }

        /// <summary>
        /// Fax Number  -  On character field 'FaxNumber' (sn_faxno)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'FaxNumber' instead.", true)]
        public virtual string _sn_faxno { get; set; }

        /// <summary>
        /// Acct.Contact  -  On character field 'AcctContact' (sn_contact)
        /// </summary>
        [Display(Name = "Acct.Contact")]
        [Column("sn_contact")]
        public virtual string AcctContact { get; set; }

        /// <summary>
        /// Acct.Contact  -  On character field 'AcctContact' (sn_contact)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AcctContact' instead.", true)]
        public virtual string _sn_contact { get; set; }

        /// <summary>
        /// Ordr.Contact  -  On character field 'OrdrContact' (sn_contac2)
        /// </summary>
        [Display(Name = "Ordr.Contact")]
        [Column("sn_contac2")]
        public virtual string OrdrContact { get; set; }

        /// <summary>
        /// Ordr.Contact  -  On character field 'OrdrContact' (sn_contac2)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OrdrContact' instead.", true)]
        public virtual string _sn_contac2 { get; set; }

        /// <summary>
        /// Region  -  On character field 'RegionCode' (sn_region)
        /// </summary>
        [Display(Name = "Region")]
        [Column("sn_region")]
        public virtual string RegionCode { get; set; }

        /// <summary>
        /// Region  -  On character field 'RegionCode' (sn_region)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RegionCode' instead.", true)]
        public virtual string _sn_region { get; set; }

        /// <summary>
        /// Territory  -  On character field 'TerritoryCode' (sn_terrtry)
        /// </summary>
        [Display(Name = "Territory")]
        [Column("sn_terrtry")]
        public virtual string TerritoryCode { get; set; }

        /// <summary>
        /// Territory  -  On character field 'TerritoryCode' (sn_terrtry)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TerritoryCode' instead.", true)]
        public virtual string _sn_terrtry { get; set; }

        /// <summary>
        /// Cust.Type  -  On character field 'SalesTypeCode' (sn_custype)
        /// </summary>
        [Display(Name = "Cust.Type")]
        [Column("sn_custype")]
        public virtual string SalesTypeCode { get; set; }

        /// <summary>
        /// Cust.Type  -  On character field 'SalesTypeCode' (sn_custype)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesTypeCode' instead.", true)]
        public virtual string _sn_custype { get; set; }

        /// <summary>
        /// Cust.Analysis  -  On character field 'CustomerAnalysis' (sn_analsys)
        /// </summary>
        [Display(Name = "Cust.Analysis")]
        [Column("sn_analsys")]
        public virtual string CustomerAnalysis { get; set; }

        /// <summary>
        /// Cust.Analysis  -  On character field 'CustomerAnalysis' (sn_analsys)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CustomerAnalysis' instead.", true)]
        public virtual string _sn_analsys { get; set; }

        /// <summary>
        /// Turnover  -  On decimal field 'Turnover' (sn_trnover)
        /// </summary>
        [Display(Name = "Turnover")]
        [Column("sn_trnover")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Turnover { get; set; }

        /// <summary>
        /// Turnover  -  On decimal field 'Turnover' (sn_trnover)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Turnover' instead.", true)]
        public virtual decimal _sn_trnover { get; set; }

        /// <summary>
        /// Last Invoiced  -  On date field 'LastInvoiced' (sn_lastinv)
        /// </summary>
        [Display(Name = "Last Invoiced")]
        [Column("sn_lastinv")]
        public virtual DateTime? LastInvoiced { get; set; }

        /// <summary>
        /// Last Invoiced  -  On date field 'LastInvoiced' (sn_lastinv)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastInvoiced' instead.", true)]
        public virtual DateTime? _sn_lastinv { get; set; }

        /// <summary>
        /// Last Received  -  On date field 'LastReceived' (sn_lastrec)
        /// </summary>
        [Display(Name = "Last Received")]
        [Column("sn_lastrec")]
        public virtual DateTime? LastReceived { get; set; }

        /// <summary>
        /// Last Received  -  On date field 'LastReceived' (sn_lastrec)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastReceived' instead.", true)]
        public virtual DateTime? _sn_lastrec { get; set; }

        /// <summary>
        /// Current Balance  -  On decimal field 'CurrentBalance' (sn_currbal)
        /// </summary>
        [Display(Name = "Current Balance")]
        [Column("sn_currbal")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrentBalance { get; set; }

        /// <summary>
        /// Current Balance  -  On decimal field 'CurrentBalance' (sn_currbal)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrentBalance' instead.", true)]
        public virtual decimal _sn_currbal { get; set; }

        /// <summary>
        /// Credit Limit  -  On decimal field 'CreditLimit' (sn_crlim)
        /// </summary>
        [Display(Name = "Credit Limit")]
        [Column("sn_crlim")]
        [Range(typeof(decimal), "-9999999", "99999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CreditLimit { get; set; }

        /// <summary>
        /// Credit Limit  -  On decimal field 'CreditLimit' (sn_crlim)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreditLimit' instead.", true)]
        public virtual decimal _sn_crlim { get; set; }

        /// <summary>
        /// Order Balance  -  On decimal field 'OrderBalance' (sn_ordrbal)
        /// </summary>
        [Display(Name = "Order Balance")]
        [Column("sn_ordrbal")]
        [Range(typeof(decimal), "-999999999999", "9999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OrderBalance { get; set; }

        /// <summary>
        /// Order Balance  -  On decimal field 'OrderBalance' (sn_ordrbal)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OrderBalance' instead.", true)]
        public virtual decimal _sn_ordrbal { get; set; }

        /// <summary>
        /// Stat. Account  -  On character field 'StatAccountCode' (sn_stmntac)
        /// </summary>
        [Display(Name = "Stat. Account")]
        [Column("sn_stmntac")]
        public virtual string StatAccountCode { get; set; }

        /// <summary>
        /// Stat. Account  -  On character field 'StatAccountCode' (sn_stmntac)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StatAccountCode' instead.", true)]
        public virtual string _sn_stmntac { get; set; }

        /// <summary>
        /// Inv. Account  -  On character field 'InvoiceAccountCode' (sn_invceac)
        /// </summary>
        [Display(Name = "Inv. Account")]
        [Column("sn_invceac")]
        public virtual string InvoiceAccountCode { get; set; }

        /// <summary>
        /// Inv. Account  -  On character field 'InvoiceAccountCode' (sn_invceac)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'InvoiceAccountCode' instead.", true)]
        public virtual string _sn_invceac { get; set; }

        /// <summary>
        /// Priority  -  On decimal field 'Priority' (sn_priorty)
        /// </summary>
        [Display(Name = "Priority")]
        [Column("sn_priorty")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Priority { get; set; }

        /// <summary>
        /// Priority  -  On decimal field 'Priority' (sn_priorty)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Priority' instead.", true)]
        public virtual decimal _sn_priorty { get; set; }

        /// <summary>
        /// Stop  -  On logical field 'Stop' (sn_stop)
        /// </summary>
        [Display(Name = "Stop")]
        [Column("sn_stop")]
        public virtual bool Stop { get; set; }

        /// <summary>
        /// Stop  -  On logical field 'Stop' (sn_stop)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Stop' instead.", true)]
        public virtual bool _sn_stop { get; set; }

        /// <summary>
        /// Acknowledgement  -  On logical field 'Acknowledgement' (sn_acknow)
        /// </summary>
        [Display(Name = "Acknowledgement")]
        [Column("sn_acknow")]
        public virtual bool Acknowledgement { get; set; }

        /// <summary>
        /// Acknowledgement  -  On logical field 'Acknowledgement' (sn_acknow)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Acknowledgement' instead.", true)]
        public virtual bool _sn_acknow { get; set; }

        /// <summary>
        /// Next Payment  -  On decimal field 'NextPayment' (sn_nextpay)
        /// </summary>
        [Display(Name = "Next Payment")]
        [Column("sn_nextpay")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NextPayment { get; set; }

        /// <summary>
        /// Next Payment  -  On decimal field 'NextPayment' (sn_nextpay)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextPayment' instead.", true)]
        public virtual decimal _sn_nextpay { get; set; }

        /// <summary>
        /// Delivery Instructs.  -  On character field 'DeliveryInstructs' (sn_delinst)
        /// </summary>
        [Display(Name = "Delivery Instructs.")]
        [Column("sn_delinst")]
        public virtual string DeliveryInstructs { get; set; }

        /// <summary>
        /// Delivery Instructs.  -  On character field 'DeliveryInstructs' (sn_delinst)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryInstructs' instead.", true)]
        public virtual string _sn_delinst { get; set; }

        /// <summary>
        /// Memo  -  On character field 'Memo' (sn_memo)
        /// </summary>
        [Display(Name = "Memo")]
        [Column("sn_memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Memo  -  On character field 'Memo' (sn_memo)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual string _sn_memo { get; set; }

        /// <summary>
        /// D.Warehouse  -  On character field 'DateWarehouseReference' (sn_dwar)
        /// </summary>
        [Display(Name = "D.Warehouse")]
        [Column("sn_dwar")]
        public virtual string DateWarehouseReference { get; set; }

        /// <summary>
        /// D.Warehouse  -  On character field 'DateWarehouseReference' (sn_dwar)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateWarehouseReference' instead.", true)]
        public virtual string _sn_dwar { get; set; }

        /// <summary>
        /// Desp.Method  -  On character field 'DespMethod' (sn_desp)
        /// </summary>
        [Display(Name = "Desp.Method")]
        [Column("sn_desp")]
        public virtual string DespMethod { get; set; }

        /// <summary>
        /// Desp.Method  -  On character field 'DespMethod' (sn_desp)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DespMethod' instead.", true)]
        public virtual string _sn_desp { get; set; }

        /// <summary>
        /// Route  -  On character field 'RouteCode' (sn_route)
        /// </summary>
        [Display(Name = "Route")]
        [Column("sn_route")]
        public virtual string RouteCode { get; set; }

        /// <summary>
        /// Route  -  On character field 'RouteCode' (sn_route)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RouteCode' instead.", true)]
        public virtual string _sn_route { get; set; }

        /// <summary>
        /// Terms Profile Code  -  On character field 'TermsProfileCode' (sn_tprfl)
        /// </summary>
        [Display(Name = "Terms Profile Code")]
        [Column("sn_tprfl")]
        public virtual string TermsProfileCode { get; set; }

        /// <summary>
        /// Terms Profile Code  -  On character field 'TermsProfileCode' (sn_tprfl)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TermsProfileCode' instead.", true)]
        public virtual string _sn_tprfl { get; set; }

        /// <summary>
        /// Cust. Profile Code  -  On character field 'SalesProfileCode' (sn_cprfl)
        /// </summary>
        [Display(Name = "Cust. Profile Code")]
        [Column("sn_cprfl")]
        public virtual string SalesProfileCode { get; set; }

        /// <summary>
        /// Cust. Profile Code  -  On character field 'SalesProfileCode' (sn_cprfl)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesProfileCode' instead.", true)]
        public virtual string _sn_cprfl { get; set; }

        /// <summary>
        /// Country Code  -  On character field 'CountryCode' (sn_ctry)
        /// </summary>
        [Display(Name = "Country Code")]
        [Column("sn_ctry")]
        public virtual string CountryCode { get; set; }

        /// <summary>
        /// Country Code  -  On character field 'CountryCode' (sn_ctry)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CountryCode' instead.", true)]
        public virtual string _sn_ctry { get; set; }

        /// <summary>
        /// Northern Ireland Ind  -  On logical field 'NorthernIrelandIndicator' (sn_nrthire)
        /// </summary>
        [Display(Name = "Northern Ireland Ind")]
        [Column("sn_nrthire")]
        public virtual bool NorthernIrelandIndicator { get; set; }

        /// <summary>
        /// Northern Ireland Ind  -  On logical field 'NorthernIrelandIndicator' (sn_nrthire)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NorthernIrelandIndicator' instead.", true)]
        public virtual bool _sn_nrthire { get; set; }

        /// <summary>
        /// VAT Reg Number  -  On character field 'VatRegistrationNumber' (sn_vrn)
        /// </summary>
        [Display(Name = "VAT Reg Number")]
        [Column("sn_vrn")]
        public virtual string VatRegistrationNumber { get; set; }

        /// <summary>
        /// VAT Reg Number  -  On character field 'VatRegistrationNumber' (sn_vrn)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VatRegistrationNumber' instead.", true)]
        public virtual string _sn_vrn { get; set; }

        /// <summary>
        /// Delivery Terms  -  On character field 'DeliveryTerms' (sn_delt)
        /// </summary>
        [Display(Name = "Delivery Terms")]
        [Column("sn_delt")]
        public virtual string DeliveryTerms { get; set; }

        /// <summary>
        /// Delivery Terms  -  On character field 'DeliveryTerms' (sn_delt)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryTerms' instead.", true)]
        public virtual string _sn_delt { get; set; }

        /// <summary>
        /// Nature of Transact.  -  On character field 'NatureOfTransaction' (sn_ntrn)
        /// </summary>
        [Display(Name = "Nature of Transact.")]
        [Column("sn_ntrn")]
        public virtual string NatureOfTransaction { get; set; }

        /// <summary>
        /// Nature of Transact.  -  On character field 'NatureOfTransaction' (sn_ntrn)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NatureOfTransaction' instead.", true)]
        public virtual string _sn_ntrn { get; set; }

        /// <summary>
        /// Mode of Transport  -  On character field 'ModeOfTransport' (sn_mtrn)
        /// </summary>
        [Display(Name = "Mode of Transport")]
        [Column("sn_mtrn")]
        public virtual string ModeOfTransport { get; set; }

        /// <summary>
        /// Mode of Transport  -  On character field 'ModeOfTransport' (sn_mtrn)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ModeOfTransport' instead.", true)]
        public virtual string _sn_mtrn { get; set; }

        /// <summary>
        /// Debtors Letter Flag  -  On decimal field 'DebtorsLetterFlag' (sn_dl_flag)
        /// </summary>
        [Display(Name = "Debtors Letter Flag")]
        [Column("sn_dl_flag")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DebtorsLetterFlag { get; set; }

        /// <summary>
        /// Debtors Letter Flag  -  On decimal field 'DebtorsLetterFlag' (sn_dl_flag)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DebtorsLetterFlag' instead.", true)]
        public virtual decimal _sn_dl_flag { get; set; }

        /// <summary>
        /// Debtors Letter Date  -  On date field 'DebtorsLetterDate' (sn_dl_date)
        /// </summary>
        [Display(Name = "Debtors Letter Date")]
        [Column("sn_dl_date")]
        public virtual DateTime? DebtorsLetterDate { get; set; }

        /// <summary>
        /// Debtors Letter Date  -  On date field 'DebtorsLetterDate' (sn_dl_date)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DebtorsLetterDate' instead.", true)]
        public virtual DateTime? _sn_dl_date { get; set; }

        /// <summary>
        /// Inter-Branch Ind.  -  On logical field 'InterBranchIndicator' (sn_branch)
        /// </summary>
        [Display(Name = "Inter-Branch Ind.")]
        [Column("sn_branch")]
        public virtual bool InterBranchIndicator { get; set; }

        /// <summary>
        /// Inter-Branch Ind.  -  On logical field 'InterBranchIndicator' (sn_branch)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'InterBranchIndicator' instead.", true)]
        public virtual bool _sn_branch { get; set; }

        /// <summary>
        /// Model Indicator  -  On logical field 'ModelIndicator' (sn_model)
        /// </summary>
        [Display(Name = "Model Indicator")]
        [Column("sn_model")]
        public virtual bool ModelIndicator { get; set; }

        /// <summary>
        /// Model Indicator  -  On logical field 'ModelIndicator' (sn_model)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ModelIndicator' instead.", true)]
        public virtual bool _sn_model { get; set; }

        /// <summary>
        /// Last Update Date  -  On date field 'LastUpdateDate' (sn_lupdate)
        /// </summary>
        [Display(Name = "Last Update Date")]
        [Column("sn_lupdate")]
        public virtual DateTime? LastUpdateDate { get; set; }

        /// <summary>
        /// Last Update Date  -  On date field 'LastUpdateDate' (sn_lupdate)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LastUpdateDate' instead.", true)]
        public virtual DateTime? _sn_lupdate { get; set; }

        /// <summary>
        /// Sending ANA Ref.  -  On character field 'SendingAnaReference' (sn_sana)
        /// </summary>
        [Display(Name = "Sending ANA Ref.")]
        [Column("sn_sana")]
        public virtual string SendingAnaReference { get; set; }

        /// <summary>
        /// Sending ANA Ref.  -  On character field 'SendingAnaReference' (sn_sana)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SendingAnaReference' instead.", true)]
        public virtual string _sn_sana { get; set; }

        /// <summary>
        /// Receipt ANA Ref.  -  On character field 'ReceiptAnaReference' (sn_rana)
        /// </summary>
        [Display(Name = "Receipt ANA Ref.")]
        [Column("sn_rana")]
        public virtual string ReceiptAnaReference { get; set; }

        /// <summary>
        /// Receipt ANA Ref.  -  On character field 'ReceiptAnaReference' (sn_rana)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ReceiptAnaReference' instead.", true)]
        public virtual string _sn_rana { get; set; }

        /// <summary>
        /// Vendors Reference  -  On character field 'VendorsReference' (sn_vendor)
        /// </summary>
        [Display(Name = "Vendors Reference")]
        [Column("sn_vendor")]
        public virtual string VendorsReference { get; set; }

        /// <summary>
        /// Vendors Reference  -  On character field 'VendorsReference' (sn_vendor)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'VendorsReference' instead.", true)]
        public virtual string _sn_vendor { get; set; }

        /// <summary>
        /// Customer Location Cd  -  On character field 'CustomerLocationCd' (sn_custloc)
        /// </summary>
        [Display(Name = "Customer Location Cd")]
        [Column("sn_custloc")]
        public virtual string CustomerLocationCd { get; set; }

        /// <summary>
        /// Customer Location Cd  -  On character field 'CustomerLocationCd' (sn_custloc)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CustomerLocationCd' instead.", true)]
        public virtual string _sn_custloc { get; set; }

        /// <summary>
        /// Location ANA Ref.  -  On character field 'LocationAnaReference' (sn_bana)
        /// </summary>
        [Display(Name = "Location ANA Ref.")]
        [Column("sn_bana")]
        public virtual string LocationAnaReference { get; set; }

        /// <summary>
        /// Location ANA Ref.  -  On character field 'LocationAnaReference' (sn_bana)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LocationAnaReference' instead.", true)]
        public virtual string _sn_bana { get; set; }

        /// <summary>
        /// Key 1 Field  -  On character field 'Key1Field' (sn_key1)
        /// </summary>
        [Display(Name = "Key 1 Field")]
        [Column("sn_key1")]
        public virtual string Key1Field { get; set; }

        /// <summary>
        /// Key 1 Field  -  On character field 'Key1Field' (sn_key1)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key1Field' instead.", true)]
        public virtual string _sn_key1 { get; set; }

        /// <summary>
        /// Key 2 Field  -  On character field 'Key2Field' (sn_key2)
        /// </summary>
        [Display(Name = "Key 2 Field")]
        [Column("sn_key2")]
        public virtual string Key2Field { get; set; }

        /// <summary>
        /// Key 2 Field  -  On character field 'Key2Field' (sn_key2)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key2Field' instead.", true)]
        public virtual string _sn_key2 { get; set; }

        /// <summary>
        /// Key 3 Field  -  On character field 'Key3Field' (sn_key3)
        /// </summary>
        [Display(Name = "Key 3 Field")]
        [Column("sn_key3")]
        public virtual string Key3Field { get; set; }

        /// <summary>
        /// Key 3 Field  -  On character field 'Key3Field' (sn_key3)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key3Field' instead.", true)]
        public virtual string _sn_key3 { get; set; }

        /// <summary>
        /// Key 4 Field  -  On character field 'Key4Field' (sn_key4)
        /// </summary>
        [Display(Name = "Key 4 Field")]
        [Column("sn_key4")]
        public virtual string Key4Field { get; set; }

        /// <summary>
        /// Key 4 Field  -  On character field 'Key4Field' (sn_key4)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Key4Field' instead.", true)]
        public virtual string _sn_key4 { get; set; }

        /// <summary>
        /// Bank Account No.  -  On character field 'BankAccountNumber' (sn_bankac)
        /// </summary>
        [Display(Name = "Bank Account No.")]
        [Column("sn_bankac")]
        public virtual string BankAccountNumber { get; set; }

        /// <summary>
        /// Bank Account No.  -  On character field 'BankAccountNumber' (sn_bankac)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankAccountNumber' instead.", true)]
        public virtual string _sn_bankac { get; set; }

        /// <summary>
        /// Bank Sort Code  -  On character field 'BankSortCode' (sn_banksor)
        /// </summary>
        [Display(Name = "Bank Sort Code")]
        [Column("sn_banksor")]
        public virtual string BankSortCode { get; set; }

        /// <summary>
        /// Bank Sort Code  -  On character field 'BankSortCode' (sn_banksor)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankSortCode' instead.", true)]
        public virtual string _sn_banksor { get; set; }

        /// <summary>
        /// Customers E-Mail  -  On character field 'CustomersEmail' (sn_email)
        /// </summary>
        [Display(Name = "Customers E-Mail")]
        [Column("sn_email")]
        public virtual string CustomersEmail { get; set; }

        /// <summary>
        /// Customers E-Mail  -  On character field 'CustomersEmail' (sn_email)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CustomersEmail' instead.", true)]
        public virtual string _sn_email { get; set; }

        /// <summary>
        /// Customers web page  -  On character field 'CustomersWebPage' (sn_wwwpage)
        /// </summary>
        [Display(Name = "Customers web page")]
        [Column("sn_wwwpage")]
        public virtual string CustomersWebPage { get; set; }

        /// <summary>
        /// Customers web page  -  On character field 'CustomersWebPage' (sn_wwwpage)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CustomersWebPage' instead.", true)]
        public virtual string _sn_wwwpage { get; set; }

        /// <summary>
        /// Creation Date  -  On date field 'CreationDate' (sn_fcreate)
        /// </summary>
        [Display(Name = "Creation Date")]
        [Column("sn_fcreate")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// Creation Date  -  On date field 'CreationDate' (sn_fcreate)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sn_fcreate { get; set; }

        /// <summary>
        /// Gateway password  -  On character field 'GatewayPassword' (sn_epasswd)
        /// </summary>
        [Display(Name = "Gateway password")]
        [Column("sn_epasswd")]
        public virtual string GatewayPassword { get; set; }

        /// <summary>
        /// Gateway password  -  On character field 'GatewayPassword' (sn_epasswd)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GatewayPassword' instead.", true)]
        public virtual string _sn_epasswd { get; set; }

        /// <summary>
        /// Gateway flag  -  On character field 'GatewayFlag' (sn_estore)
        /// </summary>
        [Display(Name = "Gateway flag")]
        [Column("sn_estore")]
        public virtual string GatewayFlag { get; set; }

        /// <summary>
        /// Gateway flag  -  On character field 'GatewayFlag' (sn_estore)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GatewayFlag' instead.", true)]
        public virtual string _sn_estore { get; set; }

        /// <summary>
        /// Transaction Time  -  On character field 'TransactionTime' (sn_luptime)
        /// </summary>
        [Display(Name = "Transaction Time")]
        [Column("sn_luptime")]
        public virtual string TransactionTime { get; set; }

        /// <summary>
        /// Transaction Time  -  On character field 'TransactionTime' (sn_luptime)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TransactionTime' instead.", true)]
        public virtual string _sn_luptime { get; set; }

        /// <summary>
        /// Transaction Date  -  On date field 'TransactionDate' (sn_trndate)
        /// </summary>
        [Display(Name = "Transaction Date")]
        [Column("sn_trndate")]
        public virtual DateTime? TransactionDate { get; set; }

        /// <summary>
        /// Transaction Date  -  On date field 'TransactionDate' (sn_trndate)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TransactionDate' instead.", true)]
        public virtual DateTime? _sn_trndate { get; set; }

        /// <summary>
        /// Sales order E-Mail  -  On character field 'SalesOrderEmail' (sn_ordmail)
        /// </summary>
        [Display(Name = "Sales order E-Mail")]
        [Column("sn_ordmail")]
        public virtual string SalesOrderEmail { get; set; }

        /// <summary>
        /// Sales order E-Mail  -  On character field 'SalesOrderEmail' (sn_ordmail)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SalesOrderEmail' instead.", true)]
        public virtual string _sn_ordmail { get; set; }

        /// <summary>
        /// E-Mail statements  -  On logical field 'EmailStatements' (sn_emailst)
        /// </summary>
        [Display(Name = "E-Mail statements")]
        [Column("sn_emailst")]
        public virtual bool EmailStatements { get; set; }

        /// <summary>
        /// E-Mail statements  -  On logical field 'EmailStatements' (sn_emailst)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmailStatements' instead.", true)]
        public virtual bool _sn_emailst { get; set; }

        /// <summary>
        /// E-Mail order acknowledgments  -  On logical field 'EmailOrderAcknowledgments' (sn_emailoa)
        /// </summary>
        [Display(Name = "E-Mail order acknowledgments")]
        [Column("sn_emailoa")]
        public virtual bool EmailOrderAcknowledgments { get; set; }

        /// <summary>
        /// E-Mail order acknowledgments  -  On logical field 'EmailOrderAcknowledgments' (sn_emailoa)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmailOrderAcknowledgments' instead.", true)]
        public virtual bool _sn_emailoa { get; set; }

        /// <summary>
        /// Nominal Project  -  On character field 'NominalProjectCode' (sn_project)
        /// </summary>
        [Display(Name = "Nominal Project")]
        [Column("sn_project")]
        public virtual string NominalProjectCode { get; set; }

        /// <summary>
        /// Nominal Project  -  On character field 'NominalProjectCode' (sn_project)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalProjectCode' instead.", true)]
        public virtual string _sn_project { get; set; }

        /// <summary>
        /// Nominal Department  -  On character field 'NominalDepartmentCode' (sn_job)
        /// </summary>
        [Display(Name = "Nominal Department")]
        [Column("sn_job")]
        public virtual string NominalDepartmentCode { get; set; }

        /// <summary>
        /// Nominal Department  -  On character field 'NominalDepartmentCode' (sn_job)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalDepartmentCode' instead.", true)]
        public virtual string _sn_job { get; set; }

        /// <summary>
        /// Bank Ref  -  On character field 'BankReference' (sn_atpycd)
        /// </summary>
        [Display(Name = "Bank Ref")]
        [Column("sn_atpycd")]
        public virtual string BankReference { get; set; }

        /// <summary>
        /// Bank Ref  -  On character field 'BankReference' (sn_atpycd)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BankReference' instead.", true)]
        public virtual string _sn_atpycd { get; set; }

        /// <summary>
        /// Dormant  -  On logical field 'Dormant' (sn_dormant)
        /// </summary>
        [Display(Name = "Dormant")]
        [Column("sn_dormant")]
        public virtual bool Dormant { get; set; }

        /// <summary>
        /// Dormant  -  On logical field 'Dormant' (sn_dormant)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Dormant' instead.", true)]
        public virtual bool _sn_dormant { get; set; }

        /// <summary>
        /// Email Documents  -  On numeric field 'EmailDocuments' (sn_docmail)
        /// </summary>
        [Display(Name = "Email Documents")]
        [Column("sn_docmail")]
        public virtual int EmailDocuments { get; set; }

        /// <summary>
        /// Email Documents  -  On numeric field 'EmailDocuments' (sn_docmail)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmailDocuments' instead.", true)]
        public virtual int _sn_docmail { get; set; }

        /// <summary>
        /// CM Group  -  On character field 'CreditManagementGroupCode' (sn_cmgroup)
        /// </summary>
        [Display(Name = "CM Group")]
        [Column("sn_cmgroup")]
        public virtual string CreditManagementGroupCode { get; set; }

        /// <summary>
        /// CM Group  -  On character field 'CreditManagementGroupCode' (sn_cmgroup)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CreditManagementGroupCode' instead.", true)]
        public virtual string _sn_cmgroup { get; set; }

        /// <summary>
        /// Cr.Lim. Rev.  -  On date field 'CrLimRev' (sn_cldate)
        /// </summary>
        [Display(Name = "Cr.Lim. Rev.")]
        [Column("sn_cldate")]
        public virtual DateTime? CrLimRev { get; set; }

        /// <summary>
        /// Cr.Lim. Rev.  -  On date field 'CrLimRev' (sn_cldate)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CrLimRev' instead.", true)]
        public virtual DateTime? _sn_cldate { get; set; }

        /// <summary>
        /// Comp. Reg. No.  -  On character field 'CompRegNumber' (sn_crdcrno)
        /// </summary>
        [Display(Name = "Comp. Reg. No.")]
        [Column("sn_crdcrno")]
        public virtual string CompRegNumber { get; set; }

        /// <summary>
        /// Comp. Reg. No.  -  On character field 'CompRegNumber' (sn_crdcrno)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CompRegNumber' instead.", true)]
        public virtual string _sn_crdcrno { get; set; }

        /// <summary>
        /// Rating  -  On decimal field 'Rating' (sn_crdrate)
        /// </summary>
        [Display(Name = "Rating")]
        [Column("sn_crdrate")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal Rating { get; set; }

        /// <summary>
        /// Rating  -  On decimal field 'Rating' (sn_crdrate)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Rating' instead.", true)]
        public virtual decimal _sn_crdrate { get; set; }

        /// <summary>
        /// Score  -  On character field 'Score' (sn_crdscor)
        /// </summary>
        [Display(Name = "Score")]
        [Column("sn_crdscor")]
        public virtual string Score { get; set; }

        /// <summary>
        /// Score  -  On character field 'Score' (sn_crdscor)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Score' instead.", true)]
        public virtual string _sn_crdscor { get; set; }

        /// <summary>
        /// Cr. Checked  -  On date field 'CrChecked' (sn_crdchck)
        /// </summary>
        [Display(Name = "Cr. Checked")]
        [Column("sn_crdchck")]
        public virtual DateTime? CrChecked { get; set; }

        /// <summary>
        /// Cr. Checked  -  On date field 'CrChecked' (sn_crdchck)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CrChecked' instead.", true)]
        public virtual DateTime? _sn_crdchck { get; set; }

        /// <summary>
        /// Cr. Rating Notes  -  On character field 'CrRatingNotes' (sn_crdnotes)
        /// </summary>
        [Display(Name = "Cr. Rating Notes")]
        [Column("sn_crdnotes")]
        public virtual string CrRatingNotes { get; set; }

        /// <summary>
        /// Cr. Rating Notes  -  On character field 'CrRatingNotes' (sn_crdnotes)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CrRatingNotes' instead.", true)]
        public virtual string _sn_crdnotes { get; set; }

        /// <summary>
        /// BIC  -  On character field 'Bic' (sn_bic)
        /// </summary>
        [Display(Name = "BIC")]
        [Column("sn_bic")]
        [OperaRegularExpression("^[A-Z]{6,6}[A-Z2-9][A-NP-Z0-9]([A-Z0-9]{3,3}){0,1} *$", ErrorMessage = "Value of BIC (Bic) does not match the required text pattern")]
        public virtual string Bic { get; set; }

        /// <summary>
        /// BIC  -  On character field 'Bic' (sn_bic)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Bic' instead.", true)]
        public virtual string _sn_bic { get; set; }

        /// <summary>
        /// IBAN  -  On character field 'Iban' (sn_iban)
        /// </summary>
        [Display(Name = "IBAN")]
        [Column("sn_iban")]
        [OperaRegularExpression("^[A-Z]{2,2}[0-9]{2,2}[a-zA-Z0-9]{1,30} *$", ErrorMessage = "Value of IBAN (Iban) does not match the required text pattern")]
        public virtual string Iban { get; set; }

        /// <summary>
        /// IBAN  -  On character field 'Iban' (sn_iban)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Iban' instead.", true)]
        public virtual string _sn_iban { get; set; }

        /// <summary>
        /// SEPA Payee Name  -  On character field 'SepaPayeeName' (sn_sepayee)
        /// </summary>
        [Display(Name = "SEPA Payee Name")]
        [Column("sn_sepayee")]
        public virtual string SepaPayeeName { get; set; }

        /// <summary>
        /// SEPA Payee Name  -  On character field 'SepaPayeeName' (sn_sepayee)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SepaPayeeName' instead.", true)]
        public virtual string _sn_sepayee { get; set; }

        /// <summary>
        /// E-mail Correspondence  -  On logical field 'EmailCorrespondence' (sn_dltmail)
        /// </summary>
        [Display(Name = "E-mail Correspondence")]
        [Column("sn_dltmail")]
        public virtual bool EmailCorrespondence { get; set; }

        /// <summary>
        /// E-mail Correspondence  -  On logical field 'EmailCorrespondence' (sn_dltmail)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmailCorrespondence' instead.", true)]
        public virtual bool _sn_dltmail { get; set; }

        /// <summary>
        /// Link to zpubhist table  -  On decimal field 'LinkToSalesCorrespHistory' (sn_dl_pubid)
        /// </summary>
        [Display(Name = "Link to zpubhist table")]
        [Column("sn_dl_pubid")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal LinkToSalesCorrespHistory { get; set; }

        /// <summary>
        /// Link to zpubhist table  -  On decimal field 'LinkToSalesCorrespHistory' (sn_dl_pubid)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'LinkToSalesCorrespHistory' instead.", true)]
        public virtual decimal _sn_dl_pubid { get; set; }

        /// <summary>
        /// SD Adj. VAT Code  -  On character field 'SdAdjustmentVatCode' (sn_adjsvcd)
        /// </summary>
        [Display(Name = "SD Adj. VAT Code")]
        [Column("sn_adjsvcd")]
        public virtual string SdAdjustmentVatCode { get; set; }

        /// <summary>
        /// SD Adj. VAT Code  -  On character field 'SdAdjustmentVatCode' (sn_adjsvcd)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SdAdjustmentVatCode' instead.", true)]
        public virtual string _sn_adjsvcd { get; set; }

        /// <summary>
        /// SD Ovr. Adj. Method  -  On decimal field 'SdOvrAdjustmentMethod' (sn_ovravmt)
        /// </summary>
        [Display(Name = "SD Ovr. Adj. Method")]
        [Column("sn_ovravmt")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal SdOvrAdjustmentMethod { get; set; }

        /// <summary>
        /// SD Ovr. Adj. Method  -  On decimal field 'SdOvrAdjustmentMethod' (sn_ovravmt)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SdOvrAdjustmentMethod' instead.", true)]
        public virtual decimal _sn_ovravmt { get; set; }

        /// <summary>
        /// PWX sales group  -  On character field 'PwxSalesGroupCode' (sn_sgrp)
        /// </summary>
        [Display(Name = "PWX sales group")]
        [Column("sn_sgrp")]
        public virtual string PwxSalesGroupCode { get; set; }

        /// <summary>
        /// PWX sales group  -  On character field 'PwxSalesGroupCode' (sn_sgrp)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PwxSalesGroupCode' instead.", true)]
        public virtual string _sn_sgrp { get; set; }

        /// <summary>
        /// Econom. Op. Reg. Id.  -  On character field 'EconomOpRegId' (sn_eori)
        /// </summary>
        [Display(Name = "Econom. Op. Reg. Id.")]
        [Column("sn_eori")]
        public virtual string EconomOpRegId { get; set; }

        /// <summary>
        /// Econom. Op. Reg. Id.  -  On character field 'EconomOpRegId' (sn_eori)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EconomOpRegId' instead.", true)]
        public virtual string _sn_eori { get; set; }

        /// <summary>
        /// Extra field 1  -  On character field 'ExtraField1' (sn_extra1)
        /// </summary>
        [Display(Name = "Extra field 1")]
        [Column("sn_extra1")]
        public virtual string ExtraField1 { get; set; }

        /// <summary>
        /// Extra field 1  -  On character field 'ExtraField1' (sn_extra1)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExtraField1' instead.", true)]
        public virtual string _sn_extra1 { get; set; }

        /// <summary>
        /// Extra field 2  -  On character field 'ExtraField2' (sn_extra2)
        /// </summary>
        [Display(Name = "Extra field 2")]
        [Column("sn_extra2")]
        public virtual string ExtraField2 { get; set; }

        /// <summary>
        /// Extra field 2  -  On character field 'ExtraField2' (sn_extra2)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExtraField2' instead.", true)]
        public virtual string _sn_extra2 { get; set; }

        /// <summary>
        /// Treat as foreign VAT  -  On logical field 'TreatAsForeignVat' (sn_frnvat)
        /// </summary>
        [Display(Name = "Treat as foreign VAT")]
        [Column("sn_frnvat")]
        public virtual bool TreatAsForeignVat { get; set; }

        /// <summary>
        /// Treat as foreign VAT  -  On logical field 'TreatAsForeignVat' (sn_frnvat)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TreatAsForeignVat' instead.", true)]
        public virtual bool _sn_frnvat { get; set; }

        /// <summary>
        /// Street Name  -  On character field 'StreetName' (sn_sepstnm)
        /// </summary>
        [Display(Name = "Street Name")]
        [Column("sn_sepstnm")]
        public virtual string StreetName { get; set; }

        /// <summary>
        /// Street Name  -  On character field 'StreetName' (sn_sepstnm)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StreetName' instead.", true)]
        public virtual string _sn_sepstnm { get; set; }

        /// <summary>
        /// City/Town  -  On character field 'CityTown' (sn_septown)
        /// </summary>
        [Display(Name = "City/Town")]
        [Column("sn_septown")]
        public virtual string CityTown { get; set; }

        /// <summary>
        /// City/Town  -  On character field 'CityTown' (sn_septown)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CityTown' instead.", true)]
        public virtual string _sn_septown { get; set; }

        /// <summary>
        /// SEPA Post Code  -  On character field 'SepaPostCode' (sn_seppstc)
        /// </summary>
        [Display(Name = "SEPA Post Code")]
        [Column("sn_seppstc")]
        public virtual string SepaPostCode { get; set; }

        /// <summary>
        /// SEPA Post Code  -  On character field 'SepaPostCode' (sn_seppstc)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SepaPostCode' instead.", true)]
        public virtual string _sn_seppstc { get; set; }

        /// <summary>
        /// SEPA Country Code  -  On character field 'SepaCountryCode' (sn_sepctry)
        /// </summary>
        [Display(Name = "SEPA Country Code")]
        [Column("sn_sepctry")]
        public virtual string SepaCountryCode { get; set; }

        /// <summary>
        /// SEPA Country Code  -  On character field 'SepaCountryCode' (sn_sepctry)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SepaCountryCode' instead.", true)]
        public virtual string _sn_sepctry { get; set; }

        /// <summary>
        /// Date created  -  On date time field 'RecordCreationDate' (datecreated)
        /// </summary>
        [Display(Name = "Date created")]
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Date created  -  On date time field 'RecordCreationDate' (datecreated)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date modified  -  On date time field 'RecordLastModifiedDate' (datemodified)
        /// </summary>
        [Display(Name = "Date modified")]
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Date modified  -  On date time field 'RecordLastModifiedDate' (datemodified)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// State  -  On 16 bit integer field 'RecordStatus' (state) (see Delete/Active/Transaction)
        /// </summary>
        [Display(Name = "State")]
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// State  -  On 16 bit integer field 'RecordStatus' (state) (see Delete/Active/Transaction)
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        #endregion

        #region Lazy Loading Collection Properties

        /// <summary>
        /// Collection Property for Histories
        /// </summary>
        [Display(Name = "Collection of Histories")]
        public virtual ICollection<SalesHistory> SalesHistories { get; set; }

        /// <summary>
        /// Collection Property for Allocations
        /// </summary>
        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<SalesAllocation> SalesAllocations { get; set; }

        /// <summary>
        /// Collection Property for AnalysisSet
        /// </summary>
        [Display(Name = "Collection of AnalysisSet")]
        public virtual ICollection<SalesAnalysis> SalesAnalysisSet { get; set; }

        /// <summary>
        /// Collection Property for Rectfd Allocations
        /// </summary>
        [Display(Name = "Collection of Rectfd Allocations")]
        public virtual ICollection<SalesRectfdAllocation> RectSalesfdAllocations { get; set; }

        /// <summary>
        /// Collection Property for Debtors Histories
        /// </summary>
        [Display(Name = "Collection of Debtors Histories")]
        public virtual ICollection<SalesDebtorsHistory> SalesDebtorsHistories { get; set; }

        /// <summary>
        /// Collection Property for Corresp. Contents
        /// </summary>
        [Display(Name = "Collection of Corresp. Contents")]
        public virtual ICollection<SalesCorrespContent> SalesCorrespContents { get; set; }

        /// <summary>
        /// Collection Property for CM Diary Actions
        /// </summary>
        [Display(Name = "Collection of CM Diary Actions")]
        public virtual ICollection<SalesCreditManagementDiaryAction> SalesCMDiaryActions { get; set; }

        /// <summary>
        /// Collection Property for Transactions
        /// </summary>
        [Display(Name = "Collection of Transactions")]
        public virtual ICollection<SalesTransaction> SalesTransactions { get; set; }

        /// <summary>
        /// Collection Property for Corresp. Histories
        /// </summary>
        [Display(Name = "Collection of Corresp. Histories")]
        public virtual ICollection<SalesCorrespHistory> CustomerCorrespondenceHistories { get; set; }

        /// <summary>
        /// Customer Notes
        /// </summary>
        [Display(Name = "Customer Notes")]
        public virtual ICollection<SystemNote> CustomerNotes { get; set; }

        #endregion

        #region Lazy Loading Many To One  Properties

        /// <summary>
        /// VirtualForeignKey property for field sname_sprfls_customerprofilebyaccountcode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is SalesAccountCode with SalesAccountsSls and  with SalesCustomerProfile
        /// </summary>
        [Display(Name = "Foreign key field for sname to sprfls - SalesAccountsSl to SalesCustomerProfiles")]
        [Column("_fk_company_sname_sprfls_customerprofilebyaccountcode_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyaccountcodeid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field sname_sprfls_customerprofilebyaccountcode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is SalesAccountCode with SalesAccountsSls and  with SalesCustomerProfile
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyaccountcodeid' instead.", true)]
        public virtual int? __fk_company_sname_sprfls_customerprofilebyaccountcode_id { get; set; }

        /// <summary>
        /// Get the SalesCustomerProfile record that is related to
        /// </summary>
        [Display(Name = "Customer Profile")]
        public virtual SalesCustomerProfile CustomerProfileByAccountCode
        {
            // The query runs at most once, and only when the link was neither fetched nor assigned
            // and no virtual foreign key value is present. A populated virtual key means the value
            // came from elsewhere, so null is returned without a query.
            get
            {
                if (!__FetchedCustomerProfileByAccountCode && !_VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyaccountcodeid.HasValue && __CustomerProfileByAccountCode == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        // The lookup needs a CompanyDatabase context. An entity built with the
                        // parameterless constructor throws here on first access unless the link
                        // was assigned first.
                        throw new Exception("Unable to obtain parent context");
                    }
                    // This matches profiles owned by this account: the same account code with a
                    // blank profile code. If several rows match, the first is taken.
                    __CustomerProfileByAccountCode = parent.SalesCustomerProfiles.FirstOrDefault(p => p.SalesAccountCode == this.SalesAccountCode && p.Code == "");
                    __FetchedCustomerProfileByAccountCode = true;
                }

                return this.__CustomerProfileByAccountCode;
            }
            // Assigning, even assigning null, marks the link as fetched. That stops the getter
            // from querying and makes PreSave sync from the assigned value.
            set
            {
                __FetchedCustomerProfileByAccountCode = true;
                this.__CustomerProfileByAccountCode = value;
            }
        }

        /// <summary>
        /// VirtualForeignKey property for field sname_sterms_customertermsbyaccountcode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is SalesAccountCode with SalesAccountsSls and  with SalesTermsProfilesSl
        /// </summary>
        [Display(Name = "Foreign key field for sname to sterms - SalesAccountsSl to SalesTermsProfilesSls")]
        [Column("_fk_company_sname_sterms_customertermsbyaccountcode_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnamestermscustomertermsbyaccountcodeid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field sname_sterms_customertermsbyaccountcode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is SalesAccountCode with SalesAccountsSls and  with SalesTermsProfilesSl
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnamestermscustomertermsbyaccountcodeid' instead.", true)]
        public virtual int? __fk_company_sname_sterms_customertermsbyaccountcode_id { get; set; }

        /// <summary>
        /// Get the SalesTermsProfile record that is related to
        /// </summary>
        [Display(Name = "Customer Terms")]
        public virtual SalesTermsProfile CustomerTermsByAccountCode
        {
            get
            {
                if (!__FetchedCustomerTermsByAccountCode && !_VirtualForeignKeyForfkcompanysnamestermscustomertermsbyaccountcodeid.HasValue && __CustomerTermsByAccountCode == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // This matches terms owned by this account: the same account code with a blank
                    // terms profile code.
                    __CustomerTermsByAccountCode = parent.SalesTermsProfiles.FirstOrDefault(p => p.SalesAccountCode == this.SalesAccountCode && p.TermsProfileCode == "");
                    __FetchedCustomerTermsByAccountCode = true;
                }

                return this.__CustomerTermsByAccountCode;
            }
            set
            {
                __FetchedCustomerTermsByAccountCode = true;
                this.__CustomerTermsByAccountCode = value;
            }
        }

        #endregion

        #region Lazy Loading One To Many Properties

        /// <summary>
        /// Collection Property for Sales Contacts
        /// </summary>
        [Display(Name = "Collection of Sales Contacts")]
        public virtual ICollection<SystemContact> CustomerContacts { get; set; }

        /// <summary>
        /// Collection Property for Sales VAT Data Collections
        /// </summary>
        [Display(Name = "Collection of Sales VAT Data Collections")]
        public virtual ICollection<SystemVatTransaction> SalesVatDataCollections { get; set; }

        /// <summary>
        /// Collection Property for Allocations
        /// </summary>
        [Display(Name = "Collection of Allocations")]
        public virtual ICollection<SOPAllocation> SOPAllocations { get; set; }

        /// <summary>
        /// Collection Property for Job Headers
        /// </summary>
        [Display(Name = "Collection of Job Headers")]
        public virtual ICollection<CostingJobHeader> CostingJobHeaders { get; set; }

        /// <summary>
        /// Collection Property for Contracts
        /// </summary>
        [Display(Name = "Collection of Contracts")]
        public virtual ICollection<CostingContract> CostingContracts { get; set; }

        /// <summary>
        /// Collection Property for Estimate Headers
        /// </summary>
        [Display(Name = "Collection of Estimate Headers")]
        public virtual ICollection<CostingEstimateHeader> CostingEstimateHeaders { get; set; }

        /// <summary>
        /// Collection Property for Headers
        /// </summary>
        [Display(Name = "Collection of Headers")]
        public virtual ICollection<SOPHeader> SOPHeaders { get; set; }

        #endregion

        #region Lazy Loading Single Entity Properties

        /// <summary>
        /// Record of ECVATCountry
        /// </summary>
        [Display(Name = "Country")]
        public virtual ECVATCountry ECVATCountry { get; set; }

        #endregion

        #region Lazy Loading Many To One  Properties

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_creditmanagementgroup
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and CreditManagementGroupCode with SalesAccountsSls
        /// </summary>
        [Display(Name = "Foreign key field for slook to sname - SalesLookup to SalesAccountsSls")]
        [Column("_fk_company_sname_slook_creditmanagementgroup_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnameslookcreditmanagementgroupid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_creditmanagementgroup
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and CreditManagementGroupCode with SalesAccountsSls
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnameslookcreditmanagementgroupid' instead.", true)]
        public virtual int? __fk_company_sname_slook_creditmanagementgroup_id { get; set; }

        /// <summary>
        /// Get the SalesLookup record that is related to
        /// </summary>
        [Display(Name = "Credit Management Group")]
        public virtual SalesLookup CreditManagementGroup
        {
            get
            {
                if (!__FetchedCreditManagementGroup && !_VirtualForeignKeyForfkcompanysnameslookcreditmanagementgroupid.HasValue && __CreditManagementGroup == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // SalesLookups holds several kinds of lookup, told apart by TypeCode. Credit
                    // management groups use "C" and are matched on CreditManagementGroupCode.
                    __CreditManagementGroup = parent.SalesLookups.FirstOrDefault(p => p.TypeCode == "C" && p.Code == this.CreditManagementGroupCode);
                    __FetchedCreditManagementGroup = true;
                }

                return this.__CreditManagementGroup;
            }
            set
            {
                __FetchedCreditManagementGroup = true;
                this.__CreditManagementGroup = value;
            }
        }

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_customerregion
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and RegionCode with SalesAccountsSls
        /// </summary>
        [Display(Name = "Foreign key field for slook to sname - SalesLookup to SalesAccountsSls 1")]
        [Column("_fk_company_sname_slook_customerregion_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnameslookcustomerregionid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_customerregion
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and RegionCode with SalesAccountsSls
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnameslookcustomerregionid' instead.", true)]
        public virtual int? __fk_company_sname_slook_customerregion_id { get; set; }

        /// <summary>
        /// Get the SalesLookup record that is related to
        /// </summary>
        [Display(Name = "Customer Region")]
        public virtual SalesLookup CustomerRegion
        {
            get
            {
                if (!__FetchedCustomerRegion && !_VirtualForeignKeyForfkcompanysnameslookcustomerregionid.HasValue && __CustomerRegion == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Regions are the SalesLookups rows with TypeCode "G", matched on RegionCode.
                    __CustomerRegion = parent.SalesLookups.FirstOrDefault(p => p.TypeCode == "G" && p.Code == this.RegionCode);
                    __FetchedCustomerRegion = true;
                }

                return this.__CustomerRegion;
            }
            set
            {
                __FetchedCustomerRegion = true;
                this.__CustomerRegion = value;
            }
        }

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_customerterritory
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and TerritoryCode with SalesAccountsSls
        /// </summary>
        [Display(Name = "Foreign key field for slook to sname - SalesLookup to SalesAccountsSls 2")]
        [Column("_fk_company_sname_slook_customerterritory_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnameslookcustomerterritoryid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_customerterritory
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and TerritoryCode with SalesAccountsSls
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnameslookcustomerterritoryid' instead.", true)]
        public virtual int? __fk_company_sname_slook_customerterritory_id { get; set; }

        /// <summary>
        /// Get the SalesLookup record that is related to
        /// </summary>
        [Display(Name = "Customer Territory")]
        public virtual SalesLookup CustomerTerritory
        {
            get
            {
                if (!__FetchedCustomerTerritory && !_VirtualForeignKeyForfkcompanysnameslookcustomerterritoryid.HasValue && __CustomerTerritory == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Territories are the SalesLookups rows with TypeCode "T", matched on
                    // TerritoryCode.
                    __CustomerTerritory = parent.SalesLookups.FirstOrDefault(p => p.TypeCode == "T" && p.Code == this.TerritoryCode);
                    __FetchedCustomerTerritory = true;
                }

                return this.__CustomerTerritory;
            }
            set
            {
                __FetchedCustomerTerritory = true;
                this.__CustomerTerritory = value;
            }
        }

        /// <summary>
        /// VirtualForeignKey property for field sprfls_sname_customerprofilebyprofilecode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesCustomerProfile and SalesProfileCode with SalesAccountsSls
        /// </summary>
        [Display(Name = "Foreign key field for sprfls to sname - SalesCustomerProfile to SalesAccountsSls")]
        [Column("_fk_company_sname_sprfls_customerprofilebyprofilecode_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyprofilecodeid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field sprfls_sname_customerprofilebyprofilecode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesCustomerProfile and SalesProfileCode with SalesAccountsSls
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyprofilecodeid' instead.", true)]
        public virtual int? __fk_company_sname_sprfls_customerprofilebyprofilecode_id { get; set; }

        /// <summary>
        /// Get the SalesCustomerProfile record that is related to
        /// </summary>
        [Display(Name = "Customer Profile")]
        public virtual SalesCustomerProfile CustomerProfileByProfileCode
        {
            get
            {
                if (!__FetchedCustomerProfileByProfileCode && !_VirtualForeignKeyForfkcompanysnamesprflscustomerprofilebyprofilecodeid.HasValue && __CustomerProfileByProfileCode == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // These are shared profiles not owned by an account: a blank account code,
                    // matched by SalesProfileCode. This is the opposite pairing to
                    // CustomerProfileByAccountCode.
                    __CustomerProfileByProfileCode = parent.SalesCustomerProfiles.FirstOrDefault(p => p.SalesAccountCode == "" && p.Code == this.SalesProfileCode);
                    __FetchedCustomerProfileByProfileCode = true;
                }

                return this.__CustomerProfileByProfileCode;
            }
            set
            {
                __FetchedCustomerProfileByProfileCode = true;
                this.__CustomerProfileByProfileCode = value;
            }
        }

        /// <summary>
        /// VirtualForeignKey property for field sterms_sname_customertermsbytermscode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is TermsProfileCode with SalesTermsProfilesSl and TermsProfileCode with SalesAccountsSls
        /// </summary>
        [Display(Name = "Foreign key field for sterms to sname - SalesTermsProfilesSl to SalesAccountsSls")]
        [Column("_fk_company_sname_sterms_customertermsbytermscode_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnamestermscustomertermsbytermscodeid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field sterms_sname_customertermsbytermscode
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is TermsProfileCode with SalesTermsProfilesSl and TermsProfileCode with SalesAccountsSls
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnamestermscustomertermsbytermscodeid' instead.", true)]
        public virtual int? __fk_company_sname_sterms_customertermsbytermscode_id { get; set; }

        /// <summary>
        /// Get the SalesTermsProfile record that is related to
        /// </summary>
        [Display(Name = "CustomerTerms")]
        public virtual SalesTermsProfile CustomerTermsByTermsCode
        {
            get
            {
                if (!__FetchedCustomerTermsByTermsCode && !_VirtualForeignKeyForfkcompanysnamestermscustomertermsbytermscodeid.HasValue && __CustomerTermsByTermsCode == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // These are shared terms with a blank account code, matched by
                    // TermsProfileCode.
                    __CustomerTermsByTermsCode = parent.SalesTermsProfiles.FirstOrDefault(p => p.SalesAccountCode == "" && p.TermsProfileCode == this.TermsProfileCode);
                    __FetchedCustomerTermsByTermsCode = true;
                }

                return this.__CustomerTermsByTermsCode;
            }
            set
            {
                __FetchedCustomerTermsByTermsCode = true;
                this.__CustomerTermsByTermsCode = value;
            }
        }

        /// <summary>
        /// Get the NominalDepartment record that is related to
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Department")]
        public virtual NominalDepartment NominalDepartment
        {
            get
            {
                // Unlike the other links, this returns null quietly when there is no context or no
                // SalesToNominalCompany, and it leaves the fetched flag false, so a later access
                // can still load it. The null check on the parent inside the block therefore
                // cannot fire.
                if (!__FetchedNominalDepartment && ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalDepartment == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // Departments are read from the linked nominal company's context, not from
                    // this company database.
                    __NominalDepartment = parent.SalesToNominalCompany.NominalDepartments.FirstOrDefault(p => p.NominalDepartmentCode == this.NominalDepartmentCode);
                    __FetchedNominalDepartment = true;
                }

                return this.__NominalDepartment;
            }
            // The property is not mapped, so Entity Framework sees no change when it is set.
            // Marking an unchanged entity as Modified makes the save run PreSave, which copies the
            // department code into the mapped column.
            set
            {
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }
                __FetchedNominalDepartment = true;
                this.__NominalDepartment = value;
            }
        }

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_customertype
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and SalesTypeCode with SalesAccountsSls
        /// </summary>
        [Display(Name = "Foreign key field for slook to sname - SalesLookup to SalesAccountsSls 3")]
        [Column("_fk_company_sname_slook_customertype_id")]
        public virtual int? _VirtualForeignKeyForfkcompanysnameslookcustomertypeid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field slook_sname_customertype
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is Code with SalesLookup and SalesTypeCode with SalesAccountsSls
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnameslookcustomertypeid' instead.", true)]
        public virtual int? __fk_company_sname_slook_customertype_id { get; set; }

        /// <summary>
        /// Get the SalesLookup record that is related to
        /// </summary>
        [Display(Name = "Customer Type")]
        public virtual SalesLookup CustomerType
        {
            get
            {
                // Customer types are the SalesLookups rows with TypeCode "Y", matched on
                // SalesTypeCode.
                if (!__FetchedCustomerType && !_VirtualForeignKeyForfkcompanysnameslookcustomertypeid.HasValue && __CustomerType == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    __CustomerType = parent.SalesLookups.FirstOrDefault(p => p.TypeCode == "Y" && p.Code == this.SalesTypeCode);
                    __FetchedCustomerType = true;
                }

                return this.__CustomerType;
            }
            set
            {
                __FetchedCustomerType = true;
                this.__CustomerType = value;
            }
        }

        /// <summary>
        /// Navigation 'Warehouse'
        /// </summary>
        [Display(Name = "Warehouse")]
        public virtual StockWarehouse DateWarehouse { get; set; }

        /// <summary>
        /// Get the NominalProject record that is related to
        /// </summary>
        [NotMapped]
        [Display(Name = "Nominal Project")]
        public virtual NominalProject NominalProject
        {
            get
            {
                // This follows the same rules as NominalDepartment: it is read from the nominal
                // company, quietly returns null when that company or the context is absent, and
                // does not set the fetched flag in that case.
                if (!__FetchedNominalProject && ParentContext != null && ((CompanyDatabase)ParentContext).SalesToNominalCompany != null && __NominalProject == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    __NominalProject = parent.SalesToNominalCompany.NominalProjects.FirstOrDefault(p => p.NominalProjectCode == this.NominalProjectCode);
                    __FetchedNominalProject = true;
                }

                return this.__NominalProject;
            }
            // This marks the entity as Modified for the same reason as the NominalDepartment
            // setter, because the unmapped link would otherwise not trigger a save.
            set
            {
                if (ParentContext != null && ParentContext.Entry(this).State == EntityState.Unchanged)
                {
                    ParentContext.Entry(this).State = EntityState.Modified;
                }
                __FetchedNominalProject = true;
                this.__NominalProject = value;
            }
        }


        /// <summary>
        /// VirtualForeignKey property for field dmcomp_sname_crmcompany_compid
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is SalesAccountCode with SalesAccountsSls and SalesAccountReference with CRMCompany
        /// </summary>
        [Display(Name = "Foreign key field for dmcomp to sname - CRMCompany to SalesAccounts")]
        [Column("_fk_company_sname_dmcomp_crmcompany_compid")]
        public virtual int? _VirtualForeignKeyForfkcompanysnamedmcompcrmcompanycompid { get; set; }

        /// <summary>
        /// VirtualForeignKey property for field dmcomp_sname_crmcompany_compid
        /// You might want to map this to your entity - this could be the case where you are doing virtual paging in your
        /// entity and mapping the results to an entity rather than this table structure entity
        /// The key for this relationship is SalesAccountCode with SalesAccountsSls and SalesAccountReference with CRMCompany
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '_VirtualForeignKeyForfkcompanysnamedmcompcrmcompanycompid' instead.", true)]
        public virtual int? __fk_company_sname_dmcomp_crmcompany_compid { get; set; }

        /// <summary>
        /// Get the CRMCompany record that is related to
        /// </summary>
        [Display(Name = "Company Detail")]
        public virtual CRMCompany CRMCompany
        {
            get
            {
                if (!__FetchedCRMCompany && !_VirtualForeignKeyForfkcompanysnamedmcompcrmcompanycompid.HasValue && __CRMCompany == null)
                {
                    var parent = (CompanyDatabase)this.ParentContext;
                    if (parent == null)
                    {
                        throw new Exception("Unable to obtain parent context");
                    }
                    // This is matched from the CRM side: the company whose SalesAccountReference
                    // equals this account code. PreSave writes that reference back into
                    // SalesAccountCode.
                    __CRMCompany = parent.CRMCompanies.FirstOrDefault(p => p.SalesAccountReference == this.SalesAccountCode);
                    __FetchedCRMCompany = true;
                }

                return this.__CRMCompany;
            }
            set
            {
                __FetchedCRMCompany = true;
                this.__CRMCompany = value;
            }
        }

        #endregion

        #region Computed Properties


        /// <summary>
        /// Computed Record Status
        /// </summary>
        [NotMapped]
        [Computed]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // The states are 1 = Active, 2 = Deleted and 3 = Transaction. Any other stored value
            // reads as UnknownType.
            get
            {
                short activeValue = 1;
                short deleteValue = 2;
                short transactionValue = 3;
                if (RecordStatus == activeValue) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active;
                else if (RecordStatus == deleteValue) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted;
                else if (RecordStatus == transactionValue) return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Transaction;
                else return Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted are written. Assigning Transaction or UnknownType leaves
            // RecordStatus unchanged.
            set
            {
                switch (value)
                {
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
        
        #region gatewayflag

        /// <summary>
        /// Gateway flag
        /// Enum of GatewayFlag.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Gateway flag")]
        public SalesAccountsSlGatewayFlagEnums GatewayFlagEnum 
        { 
            // The stored flag is compared after trimming, so padded values such as "Y " still
            // match. GatewayFlag must not be null.
            get
            {
                if (GatewayFlag.Trim() == "") return SalesAccountsSlGatewayFlagEnums.NeverActive;
                if (GatewayFlag.Trim() == "Y") return SalesAccountsSlGatewayFlagEnums.CurrentlyActive;
                if (GatewayFlag.Trim() == "N") return SalesAccountsSlGatewayFlagEnums.FormerlyActive;
                return SalesAccountsSlGatewayFlagEnums.Unknown;
            } 
            // Unknown has no stored value, so assigning it leaves GatewayFlag unchanged.
            set
             {
                switch (value)
                {
                    case SalesAccountsSlGatewayFlagEnums.NeverActive: GatewayFlag = ""; break;
                    case SalesAccountsSlGatewayFlagEnums.CurrentlyActive: GatewayFlag = "Y"; break;
                    case SalesAccountsSlGatewayFlagEnums.FormerlyActive: GatewayFlag = "N"; break;
                }
            } 
        }

        /// <summary>
        /// Gateway flag
        /// Enum Display Text of GatewayFlagEnum.
        /// </summary>
        [Computed]
        [Display(Name = "Gateway flag")]
        public virtual string GatewayFlagDisplayText          
        {
            // This uses the same trimmed comparison as GatewayFlagEnum. An unrecognised flag gives
            // "" rather than a label.
            get
            {
                if (GatewayFlag.Trim() == "") return "Never active";
                if (GatewayFlag.Trim() == "Y") return "Currently active";
                if (GatewayFlag.Trim() == "N") return "Formerly active";
                return "";
            }
        }

        #endregion
        #region sdovradjustmentmethod

        /// <summary>
        /// SD Ovr. Adj. Method
        /// Enum of SdOvrAdjustmentMethod.
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "SD Ovr. Adj. Method")]
        public SalesAccountsSlSdOvrAdjustmentMethodEnums SdOvrAdjustmentMethodEnum 
        { 
            // The stored values are 0, 1 and 2. Anything else within the column's 0 to 9 range
            // reads as Unknown.
            get
            {
                if (SdOvrAdjustmentMethod == 0) return SalesAccountsSlSdOvrAdjustmentMethodEnums.NoAdjustment;
                if (SdOvrAdjustmentMethod == 1) return SalesAccountsSlSdOvrAdjustmentMethodEnums.SettDiscVATAdjustment;
                if (SdOvrAdjustmentMethod == 2) return SalesAccountsSlSdOvrAdjustmentMethodEnums.GeneralVATAdjustment;
                return SalesAccountsSlSdOvrAdjustmentMethodEnums.Unknown;
            } 
            // Assigning Unknown leaves SdOvrAdjustmentMethod unchanged.
            set
             {
                switch (value)
                {
                    case SalesAccountsSlSdOvrAdjustmentMethodEnums.NoAdjustment: SdOvrAdjustmentMethod = 0; break;
                    case SalesAccountsSlSdOvrAdjustmentMethodEnums.SettDiscVATAdjustment: SdOvrAdjustmentMethod = 1; break;
                    case SalesAccountsSlSdOvrAdjustmentMethodEnums.GeneralVATAdjustment: SdOvrAdjustmentMethod = 2; break;
                }
            } 
        }

        /// <summary>
        /// SD Ovr. Adj. Method
        /// Enum Display Text of SdOvrAdjustmentMethodEnum.
        /// </summary>
        [Computed]
        [Display(Name = "SD Ovr. Adj. Method")]
        public virtual string SdOvrAdjustmentMethodDisplayText          
        {
            // This text follows the same 0, 1, 2 mapping as SdOvrAdjustmentMethodEnum, and any
            // other value gives "".
            get
            {
                if (SdOvrAdjustmentMethod == 0) return "No Adjustment";
                if (SdOvrAdjustmentMethod == 1) return "Settlement DiscountountVAT Adjustment";
                if (SdOvrAdjustmentMethod == 2) return "General VAT Adjustment";
                return "";
            }
        }

        #endregion
        #endregion
    }
}
