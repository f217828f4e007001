/*
 * Maps one row of the dmaddr table onto an entity. Each stored property is bound to its column by
 * a Column attribute and paired with a NotMapped alias under the raw column name, marked Obsolete
 * as an error, so using an alias fails to compile. Instances are created either bare or through
 * the context constructor, which can fill defaults and assign a new RecordId. CopyRecord starts a
 * fluent request: WithFields and ExceptFields choose members of Fields, then Into copies onto an
 * existing instance or AsCRMContactAddress builds a new one. RecordStatusType converts the short
 * RecordStatus code to and from an enum.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
    
    /// <summary>
    /// The Table attribute binds the entity to dmaddr, and the two name methods below return the
    /// same literal, so a change of table name has to be made in all three places together.
    /// </summary>
    [Table("dmaddr")]
    public class CRMContactAddress : CoreModelClass
    {
        /// <summary>
        /// Instance override of the base class table-name hook, so code that holds only a
        /// CoreModelClass reference can still get this entity's table.
        /// </summary>
        public override string GetTableName() { return "dmaddr"; }
    
        /// <summary>
        /// Static counterpart of GetTableName for callers that need the table name without an
        /// instance.
        /// </summary>
        public static string GetDatabaseTableName() { return "dmaddr"; }
    
        #region Constructors and Destructors
    
        /// <summary>
        /// Leaves every property at its CLR default (null strings, zero numbers, DateTime.MinValue
        /// dates) and ParentContext unset; AsCRMContactAddress uses this constructor when the
        /// source entity has no context.
        /// </summary>
        public CRMContactAddress() { }
        
        /// <summary>
        /// Attaches the entity to a CompanyDatabase and then runs the two optional initialisers.
        /// The flags are independent, so passing false for both gives an entity that knows its
        /// context and nothing else.
        /// </summary>
        public CRMContactAddress(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before either initialiser runs, so it is already in place when
            // they call the base class ID and clock helpers.
            this.ParentContext = parentContext;
    
            // When false, text columns stay null and the date stamps stay at DateTime.MinValue.
            if (setDefaultValues)
                SetDefaultValues();
    
            // When false, RecordId keeps its default for a new instance.
            if (setRecordNewId)
                SetNewRecordId();
        }
    
        /// <summary>
        /// Gives a new record its starting values: a fresh AddressID, empty strings for every text
        /// column, both date stamps from the clock helper, and status 1. CompanyID and
        /// IsSalesLedgerDeliveryAccount are not assigned, so on a fresh instance they stay 0 and
        /// false.
        /// </summary>
        public void SetDefaultValues()
        {
            // AddressID is drawn from JxNewId, separately from the RecordId that SetNewRecordId
            // assigns from NewId.
            AddressID = JxNewId();
            // Text columns start as empty strings rather than null, including AddressLine1 and
            // CompanyName, which carry OperaRequired.
            AddressLine1 = "";
            AddressLine2 = "";
            AddressLine3 = "";
            AddressLine4 = "";
            PostCode = "";
            RegionCode = "";
            TerritoryCode = "";
            CompanyName = "";
            CompanyReference = "";
            SiteName = "";
            ServiceAreaCode = "";
            BillingPriority = "";
            // Now() is called once per stamp, so the creation and modification values come from
            // two separate calls.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the code the RecordStatusType getter reads as Active.
            RecordStatus = (short)1;
        }
    
        /// <summary>
        /// Assigns RecordId from the base NewId helper. It can also be called on its own after
        /// construction, for example on a copy that needs its own identity.
        /// </summary>
        public void SetNewRecordId()
        {
            RecordId = NewId();
        }
    
        #endregion Constructors and Destructors
    
        #region Copy record functionality
    
        /// <summary>
        /// Starts a copy with this instance as the source. Nothing is copied until Into or
        /// AsCRMContactAddress is called on the returned request.
        /// </summary>
        public CRMContactAddressCopyRecordRequest CopyRecord() { return new CRMContactAddressCopyRecordRequest(this); }
    
        /// <summary>Identifies which fields to copy from this entity instance when copying a record.</summary>
        public enum Fields
        {
            /// <summary>
            /// The sixteen members name the only properties Into can copy. RecordCreationDate,
            /// RecordLastModifiedDate and RecordId have no member, so a copy never carries them and
            /// the target keeps its own stamps and ID.
            /// </summary>
            AddressID = 0,
            AddressLine1 = 1,
            AddressLine2 = 2,
            AddressLine3 = 3,
            AddressLine4 = 4,
            BillingPriority = 5,
            CompanyID = 6,
            CompanyName = 7,
            CompanyReference = 8,
            IsSalesLedgerDeliveryAccount = 9,
            PostCode = 10,
            RecordStatus = 11,
            RegionCode = 12,
            ServiceAreaCode = 13,
            SiteName = 14,
            TerritoryCode = 15,
        }
    
        /// <summary>Workflow for copying a record to create new or update an existing CRMContactAddress instance.</summary>
        public class CRMContactAddressCopyRecordRequest
        {
            /// <summary>
            /// Source instance whose values Into reads.
            /// </summary>
            private CRMContactAddress ParentEntity { get; set; }
            private CRMContactAddress TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means every field is eligible; WithFields replaces it with a
            /// non-empty list.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// A field listed here is skipped even when it also appears in IncludedFields.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
    
            /// <summary>
            /// Both lists start empty, so a request used without WithFields or ExceptFields copies
            /// all sixteen fields.
            /// </summary>
            public CRMContactAddressCopyRecordRequest(CRMContactAddress entity) { ParentEntity = entity; }
    
    
            /// <summary>Option to specify only the entity fields that are to be copied from the current CRMContactAddress instance.</summary>
            public CRMContactAddressCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Each call replaces the list instead of adding to it:
                // WithFields(PostCode).WithFields(SiteName) ends with only SiteName included.
                IncludedFields = fields.ToList();
                // The required first parameter guarantees the list is non-empty after this call.
                // Duplicates do no harm because Into only tests membership.
                IncludedFields.Add(field);
                return this;
            }
    
            /// <summary>Option to specify the fields to be excluded when copying the current CRMContactAddress instance.</summary>
            public CRMContactAddressCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Also replaces rather than accumulates, so only the last ExceptFields call has
                // effect.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
    
            /// <summary>Specify the target CRMContactAddress instance to copy the record to, and initiates the copy.</summary>
            public void Into(CRMContactAddress template)
            {
                // Every line applies the same rule to one field: copy when the field is not
                // excluded and either no include list was given or the field is in it. Example:
                // WithFields(PostCode, SiteName).ExceptFields(SiteName) copies only PostCode, and
                // ExceptFields(AddressID) alone copies the other fifteen. Fields that are not
                // copied keep the target's existing values.
                if (!ExcludedFields.Contains(Fields.AddressID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressID))) template.AddressID = ParentEntity.AddressID;
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1 = ParentEntity.AddressLine1;
                if (!ExcludedFields.Contains(Fields.AddressLine2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2 = ParentEntity.AddressLine2;
                if (!ExcludedFields.Contains(Fields.AddressLine3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3 = ParentEntity.AddressLine3;
                if (!ExcludedFields.Contains(Fields.AddressLine4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4 = ParentEntity.AddressLine4;
                if (!ExcludedFields.Contains(Fields.BillingPriority) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.BillingPriority))) template.BillingPriority = ParentEntity.BillingPriority;
                // CompanyID is copied like any other field, so the copy points at the same company
                // unless CompanyID is excluded.
                if (!ExcludedFields.Contains(Fields.CompanyID) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyID))) template.CompanyID = ParentEntity.CompanyID;
                if (!ExcludedFields.Contains(Fields.CompanyName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyName))) template.CompanyName = ParentEntity.CompanyName;
                if (!ExcludedFields.Contains(Fields.CompanyReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyReference))) template.CompanyReference = ParentEntity.CompanyReference;
                if (!ExcludedFields.Contains(Fields.IsSalesLedgerDeliveryAccount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IsSalesLedgerDeliveryAccount))) template.IsSalesLedgerDeliveryAccount = ParentEntity.IsSalesLedgerDeliveryAccount;
                if (!ExcludedFields.Contains(Fields.PostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostCode))) template.PostCode = ParentEntity.PostCode;
                // RecordStatus is copied as its raw short, so a source holding 2 (Deleted) yields
                // a target holding 2 unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RegionCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RegionCode))) template.RegionCode = ParentEntity.RegionCode;
                if (!ExcludedFields.Contains(Fields.ServiceAreaCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ServiceAreaCode))) template.ServiceAreaCode = ParentEntity.ServiceAreaCode;
                if (!ExcludedFields.Contains(Fields.SiteName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SiteName))) template.SiteName = ParentEntity.SiteName;
                if (!ExcludedFields.Contains(Fields.TerritoryCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TerritoryCode))) template.TerritoryCode = ParentEntity.TerritoryCode;
            }
    
            /// <summary>Specify to target new CRMContactAddress as the destination of the record copied.</summary>
            public CRMContactAddress AsCRMContactAddress()
            {
                // With a context, the new target comes from the context's GetNewCRMContactAddress
                // with initialiseValues false and initialiseRecordId true. Without one, the bare
                // constructor supplies a target with no context, no defaults and no new RecordId.
                var template = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext)
                                                                             .GetNewCRMContactAddress(initialiseValues: false, initialiseRecordId: true)
                                                                  : new CRMContactAddress();
                // Fields that are not selected keep whatever the target held when it was created
                // above.
                this.Into(template);
                return template;
            }
        }
    
        #endregion
    
        #region Database mapping fields
    
        /// <summary>Stamp of database table.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Address ID")]
        [Column("addrid")]
        [OperaRequired(ErrorMessage = "Address ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int AddressID { get; set; }
    
        /// <summary>Stamp of database table.</summary>
        [NotMapped]
        [System.Obsolete("Use property 'AddressID' instead.", true)]
        public virtual int _addrid { get; set; }
    
        /// <summary>Company ID. Link Field.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Company ID")]
        [Column("compid")]
        [OperaRequired(ErrorMessage = "Company ID must be specified", DataType = OperaRequiredAttributeDataTypes.IntegerType)]
        public virtual int CompanyID { get; set; }
    
        /// <summary>Company ID. Link Field.</summary>
        [NotMapped]
        [System.Obsolete("Use property 'CompanyID' instead.", true)]
        public virtual int _compid { get; set; }
    
        /// <summary>Address Line 1. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 1")]
        [Column("address1")]
        [OperaRequired(ErrorMessage = "Address Line 1 must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string AddressLine1 { get; set; }
    
        /// <summary>Address Line 1. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'AddressLine1' instead.", true)]
        public virtual string _address1 { get; set; }
    
        /// <summary>Address Line 2. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 2")]
        [Column("address2")]
        public virtual string AddressLine2 { get; set; }
    
        /// <summary>Address Line 2. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'AddressLine2' instead.", true)]
        public virtual string _address2 { get; set; }
    
        /// <summary>Address Line 3. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 3")]
        [Column("address3")]
        public virtual string AddressLine3 { get; set; }
    
        /// <summary>Address Line 3. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'AddressLine3' instead.", true)]
        public virtual string _address3 { get; set; }
    
        /// <summary>Address Line 4. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Address Line 4")]
        [Column("address4")]
        public virtual string AddressLine4 { get; set; }
    
        /// <summary>Address Line 4. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'AddressLine4' instead.", true)]
        public virtual string _address4 { get; set; }
    
        /// <summary>Post Code. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Post Code")]
        [Column("postcode")]
        public virtual string PostCode { get; set; }
    
        /// <summary>Post Code. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'PostCode' instead.", true)]
        public virtual string _postcode { get; set; }
    
        /// <summary>Delivery Address. Default: No</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Sales Ledger Delivery Account")]
        [Column("ldelivery")]
        public virtual bool IsSalesLedgerDeliveryAccount { get; set; }
    
        /// <summary>Delivery Address. Default: No</summary>
        [NotMapped]
        [System.Obsolete("Use property 'IsSalesLedgerDeliveryAccount' instead.", true)]
        public virtual bool _ldelivery { get; set; }
    
        /// <summary>Region. Link Field. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Region")]
        [Column("dm_region")]
        public virtual string RegionCode { get; set; }
    
        /// <summary>Region. Link Field. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'RegionCode' instead.", true)]
        public virtual string _dm_region { get; set; }
    
        /// <summary>Territory. Link Field. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Territory")]
        [Column("dm_terrtry")]
        public virtual string TerritoryCode { get; set; }
    
        /// <summary>Territory. Link Field. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'TerritoryCode' instead.", true)]
        public virtual string _dm_terrtry { get; set; }
    
        /// <summary>Company Name. Link Field. Default: Blank</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Company Name")]
        [Column("comp_name")]
        [OperaRequired(ErrorMessage = "Company Name must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string CompanyName { get; set; }
    
        /// <summary>Company Name. Link Field. Default: Blank</summary>
        [NotMapped]
        [System.Obsolete("Use property 'CompanyName' instead.", true)]
        public virtual string _comp_name { get; set; }
    
        /// <summary>Company Reference. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Company Reference")]
        [Column("comp_no")]
        public virtual string CompanyReference { get; set; }
    
        /// <summary>Company Reference. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'CompanyReference' instead.", true)]
        public virtual string _comp_no { get; set; }
    
        /// <summary>Site Name. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Site Name")]
        [Column("site_name")]
        public virtual string SiteName { get; set; }
    
        /// <summary>Site Name. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'SiteName' instead.", true)]
        public virtual string _site_name { get; set; }
    
        /// <summary>Service Area. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Service Area")]
        [Column("servarea")]
        public virtual string ServiceAreaCode { get; set; }
    
        /// <summary>Service Area. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'ServiceAreaCode' instead.", true)]
        public virtual string _servarea { get; set; }
    
        /// <summary>Billing Priority. Default: None</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Billing Priority")]
        [Column("priorty")]
        public virtual string BillingPriority { get; set; }
    
        /// <summary>Billing Priority. Default: None</summary>
        [NotMapped]
        [System.Obsolete("Use property 'BillingPriority' instead.", true)]
        public virtual string _priorty { get; set; }
    
        /// <summary>The date that the record was created. Default: Now</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Date created")]
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordCreationDate { get; set; }
    
        /// <summary>The date that the record was created. Default: Now</summary>
        [NotMapped]
        [System.Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual System.DateTime _datecreated { get; set; }
    
        /// <summary>The date that the record was last modified. Default: Now</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Date modified")]
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
    
        /// <summary>The date that the record was last modified. Default: Now</summary>
        [NotMapped]
        [System.Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual System.DateTime _datemodified { get; set; }
    
        /// <summary>Option state. Default: 1</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "State")]
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }
    
        /// <summary>Option state. Default: 1</summary>
        [NotMapped]
        [System.Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }
    
        #endregion Database mapping fields
    
        #region Data relations
    
        /// <summary>Collection of Contact Details.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Collection of Contact Details")]
        public virtual ICollection<CRMContact> CRMContacts { get; set; }
    
        /// <summary>Company Detail.</summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "Company Detail")]
        public virtual CRMCompany CRMCompany { get; set; }
    
        #endregion Data relations
    
        #region Computed properties and functions
    
        /// <summary>This wrapper property should be used instead of the RecordStatus property.</summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // Reads the stored short through local constants: 1 is Active, 2 is Deleted and 3 is
            // Transaction. Any other value, such as 0 on an instance built without defaults, reads
            // as UnknownType.
            get
            {
                const short active = 1, deleted = 2, transaction = 3;
    
                if      (RecordStatus == active)      return RecordStatusTypes.Active;
                else if (RecordStatus == deleted)     return RecordStatusTypes.Deleted;
                else if (RecordStatus == transaction) return RecordStatusTypes.Transaction;
                else                                  return RecordStatusTypes.UnknownType;
            }
            // Only Active and Deleted write a code, 1 and 2. Assigning Transaction or UnknownType
            // matches no case and leaves RecordStatus as it was.
            set
            {
                switch (value) {
                    case RecordStatusTypes.Active:
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }
    
        #endregion Computed properties and functions
    
        #region Other entity methods
        #endregion Other entity methods
    }
    
}
