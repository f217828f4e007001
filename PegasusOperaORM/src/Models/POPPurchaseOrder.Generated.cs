/*
 * Maps one purchase order header row of the "dohead" table to a class with typed properties, and
 * keeps a read-only `_`-prefixed twin for each column name that fails the build if used. A new
 * record is built either by the parameterless constructor, which sets nothing, or by the context
 * constructor, which can fill defaults and then assign a record id. Copying goes through the
 * nested request type: `CopyRecord` captures the source, `WithFields` or `ExceptFields` narrow the
 * field set, and `Into` or `AsPOPPurchaseOrder` ends the chain by writing values onto a target.
 * Computed properties turn the numeric `RecordStatus` and the one-letter `PrintStatus` codes into
 * enum values and display text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    using System = global::System;
    using DelegateDecompiler;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

    /// <summary>
    /// POPPurchaseOrder represents data contained within the ORDER HEADER table of Opera (POP - Purchase Orders). This contains total value, Time Created, Time of Last Amendment, Over-all Discount, Supplier Account Code etc.
    /// </summary>
    [Table("dohead")]
    [System.Diagnostics.DebuggerDisplay("POPPurchaseOrder [PurchaseOrderReference={PurchaseOrderReference}, PurchaseAccountCode={PurchaseAccountCode}]")]
    public class POPPurchaseOrder:
                                    CoreModelClass
    {
        /// <summary>
        /// Returns the same literal as the `Table` attribute and `GetDatabaseTableName`. If the
        /// table name changes, all three must change together or instance and static lookups will
        /// name different tables.
        /// </summary>
        public override string GetTableName()
        {
         return "dohead";
        }

        /// <summary>
        /// Static twin of `GetTableName`, so callers can get the table name without building an
        /// entity.
        /// </summary>
        public static string GetDatabaseTableName()
        {
            return "dohead";
        }
      
        
        /// <summary>
        /// Leaves every property at its CLR default: strings and `POPOrderLines` are null,
        /// `RecordStatus` is 0, which `RecordStatusType` reads as UnknownType, and `PrintStatus` is
        /// null, so reading `PrintStatusEnum` or `PrintStatusDisplayText` throws until it is set.
        /// </summary>
        public POPPurchaseOrder()
        {
            
        }

        /// <summary>
        /// Names each copyable column for the copy request. The numbers follow alphabetical order
        /// of the property names, not column order. `Into` only checks these values for list
        /// membership, so the numbers carry no meaning there. `RecordCreationDate`,
        /// `RecordLastModifiedDate` and `POPOrderLines` have no entry, so a copy can never carry
        /// them.
        /// </summary>
        public enum Fields : int
        {
            ApaOrderReference = 0,
            ApOrderStatus = 1,
            ApStatusModified = 2,
            BackToBackOrder = 3,
            BinaryImage = 4,
            CancelledOrder = 5,
            ClonedBy = 6,
            ClonedUser = 7,
            CloneOf = 8,
            Comments = 9,
            Contact = 10,
            CurrencyCode = 11,
            DateCreated = 12,
            DateLastAmendment = 13,
            DateRequired = 14,
            DecimalPlaces = 15,
            DeliveryAddress1 = 16,
            DeliveryAddress2 = 17,
            DeliveryAddress3 = 18,
            DeliveryAddress4 = 19,
            DeliveryFaxNumber = 20,
            DeliveryName = 21,
            DeliveryPhoneNumber = 22,
            DeliveryPostCode = 23,
            DenialReason = 24,
            ErrorDetails = 25,
            ExchangeRate = 26,
            IntendedWarehouseReference = 27,
            MultiplyIndicator = 28,
            NarrativeLine1 = 29,
            NarrativeLine2 = 30,
            OriginatorEmail = 31,
            OverallDiscount = 32,
            PrintedFlag = 33,
            PrintStatus = 34,
            PurchaseAccountCode = 35,
            PurchaseOrderImage = 36,
            PurchaseOrderReference = 37,
            RecalledBy = 38,
            RecalledDate = 39,
            RecordStatus = 40,
            Reference = 41,
            TextImage = 42,
            TimeCreated = 43,
            TimeLastAmendment = 44,
            TotalValue = 45,
            UserCreated = 46,
            UserLastAmended = 47,
        }

        /// <summary>
        /// The context is stored first so that `AsPOPPurchaseOrder` on a later copy can call back
        /// into it. Defaults are applied before the id is assigned, and each step runs only when
        /// its flag is true. With both flags false, the result differs from the parameterless
        /// constructor only in having `ParentContext` set.
        /// </summary>
        public POPPurchaseOrder(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            this.ParentContext = parentContext;
            
            if (setDefaultValues) SetDefaultValues();
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// Sets every string column to an empty string rather than null. This matters for the
        /// print-status properties further down, which call `Trim` on `PrintStatus` and would throw
        /// on null. Decimal, bool and nullable date columns stay at their defaults: 0, false and
        /// null.
        /// </summary>
        public void SetDefaultValues()
        {
                this.PurchaseOrderReference = "";
                this.PurchaseAccountCode = "";
                this.IntendedWarehouseReference = "";
                this.DeliveryName = "";
                this.DeliveryAddress1 = "";
                this.DeliveryAddress2 = "";
                this.DeliveryAddress3 = "";
                this.DeliveryAddress4 = "";
                this.DeliveryPostCode = "";
                this.DeliveryPhoneNumber = "";
                this.DeliveryFaxNumber = "";
                this.Contact = "";
                this.NarrativeLine1 = "";
                this.NarrativeLine2 = "";
                this.PurchaseOrderImage = "";
                this.CurrencyCode = "";
                this.TimeCreated = "";
                this.UserCreated = "";
                this.TimeLastAmendment = "";
                this.UserLastAmended = "";
                this.Comments = "";
                this.TextImage = "";
                this.Reference = "";
                this.PrintStatus = "";
                this.OriginatorEmail = "";
                this.DenialReason = "";
                this.RecalledBy = "";
                this.ClonedBy = "";
                this.CloneOf = "";
                this.ClonedUser = "";
                this.ApaOrderReference = "";
                this.ErrorDetails = "";
                // Both audit dates take the same `Now()` source, so a freshly defaulted record
                // reports equal creation and modification times only if that call returns the same
                // value twice; they are separate calls.
                this.RecordCreationDate = Now();
                this.RecordLastModifiedDate = Now();
                // Value 1 is the one `RecordStatusType` reads back as Active, so a defaulted
                // record starts out active.
                this.RecordStatus = 1;
        }

        /// <summary>
        /// Replaces any existing `RecordId` with the value from the inherited `NewId`, so calling
        /// it on a loaded record gives that object a different id.
        /// </summary>
        public void SetNewRecordId()
        {
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Starts a fluent copy with this entity as the source. Nothing is copied until `Into` or
        /// `AsPOPPurchaseOrder` is called on the returned request.
        /// </summary>
        public POPPurchaseOrderCopyRecordRequest CopyRecord() => new POPPurchaseOrderCopyRecordRequest(this);

        /// <summary>
        /// Holds the source entity plus optional include and exclude lists. A field is copied when
        /// it is not excluded and either the include list is empty or the field is in it. Exclusion
        /// wins over inclusion.
        /// </summary>
        public class POPPurchaseOrderCopyRecordRequest
        {
            /// <summary>
            /// Source of every value `Into` reads; set once by the constructor.
            /// </summary>
            private POPPurchaseOrder ParentEntity { get; set; }
            private POPPurchaseOrder TemplateSalesAccount { get; set; }
            /// <summary>
            /// Starts empty, and an empty include list means "copy every field", so a request with
            /// no `WithFields` call copies all 48 fields except any that are excluded.
            /// </summary>
            private List<POPPurchaseOrder.Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Starts empty, so by default nothing is excluded.
            /// </summary>
            private List<POPPurchaseOrder.Fields> ExcludedFields { get; set; } = new List<Fields>();

            public POPPurchaseOrderCopyRecordRequest(POPPurchaseOrder entity)
            {
                this.ParentEntity = entity;
            }

            /// <summary>
            /// Replaces any earlier include list rather than adding to it. The first argument is
            /// required, so the list is never empty after this call and the "copy all" default no
            /// longer applies. Example: `WithFields(Fields.Contact, Fields.CurrencyCode)` builds
            /// `[CurrencyCode, Contact]`; order does not matter because `Into` only tests
            /// membership.
            /// </summary>
            public POPPurchaseOrderCopyRecordRequest WithFields(POPPurchaseOrder.Fields field, params POPPurchaseOrder.Fields[] fields)
            {
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Like `WithFields`, this replaces any earlier exclude list, so only the last call's
            /// fields are excluded. Example: `CopyRecord().WithFields(Fields.Contact,
            /// Fields.CurrencyCode).ExceptFields(Fields.Contact)` copies only `CurrencyCode`.
            /// </summary>
            public POPPurchaseOrderCopyRecordRequest ExceptFields(POPPurchaseOrder.Fields field, params POPPurchaseOrder.Fields[] fields)
            {
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Writes the selected source values onto `template`. The target keeps its own
            /// `RecordId`, audit dates, `ParentContext` and order lines. Every line applies the
            /// same test, exclusion first and then the empty-or-contains check on the include list,
            /// so a new column needs a `Fields` member and a matching line here. Reference-type
            /// values such as strings are assigned, not cloned.
            /// </summary>
            public void Into(POPPurchaseOrder template)
            {
                    // Example of the test with default lists: the exclude list is empty and the
                    // include list count is 0, so the value is copied. After
                    // `WithFields(Fields.Contact)` this line is skipped because the include list
                    // is non-empty and lacks `ApaOrderReference`.
                    if (!ExcludedFields.Contains(Fields.ApaOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApaOrderReference))) template.ApaOrderReference = ParentEntity.ApaOrderReference;
                    if (!ExcludedFields.Contains(Fields.ApOrderStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApOrderStatus))) template.ApOrderStatus = ParentEntity.ApOrderStatus;
                    if (!ExcludedFields.Contains(Fields.ApStatusModified) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApStatusModified))) template.ApStatusModified = ParentEntity.ApStatusModified;
                    if (!ExcludedFields.Contains(Fields.BackToBackOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BackToBackOrder))) template.BackToBackOrder = ParentEntity.BackToBackOrder;
                    if (!ExcludedFields.Contains(Fields.BinaryImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BinaryImage))) template.BinaryImage = ParentEntity.BinaryImage;
                    if (!ExcludedFields.Contains(Fields.CancelledOrder) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CancelledOrder))) template.CancelledOrder = ParentEntity.CancelledOrder;
                    if (!ExcludedFields.Contains(Fields.ClonedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ClonedBy))) template.ClonedBy = ParentEntity.ClonedBy;
                    if (!ExcludedFields.Contains(Fields.ClonedUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ClonedUser))) template.ClonedUser = ParentEntity.ClonedUser;
                    if (!ExcludedFields.Contains(Fields.CloneOf) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CloneOf))) template.CloneOf = ParentEntity.CloneOf;
                    if (!ExcludedFields.Contains(Fields.Comments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comments))) template.Comments = ParentEntity.Comments;
                    if (!ExcludedFields.Contains(Fields.Contact) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Contact))) template.Contact = ParentEntity.Contact;
                    if (!ExcludedFields.Contains(Fields.CurrencyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrencyCode))) template.CurrencyCode = ParentEntity.CurrencyCode;
                    if (!ExcludedFields.Contains(Fields.DateCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateCreated))) template.DateCreated = ParentEntity.DateCreated;
                    if (!ExcludedFields.Contains(Fields.DateLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateLastAmendment))) template.DateLastAmendment = ParentEntity.DateLastAmendment;
                    if (!ExcludedFields.Contains(Fields.DateRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateRequired))) template.DateRequired = ParentEntity.DateRequired;
                    if (!ExcludedFields.Contains(Fields.DecimalPlaces) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DecimalPlaces))) template.DecimalPlaces = ParentEntity.DecimalPlaces;
                    if (!ExcludedFields.Contains(Fields.DeliveryAddress1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress1))) template.DeliveryAddress1 = ParentEntity.DeliveryAddress1;
                    if (!ExcludedFields.Contains(Fields.DeliveryAddress2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress2))) template.DeliveryAddress2 = ParentEntity.DeliveryAddress2;
                    if (!ExcludedFields.Contains(Fields.DeliveryAddress3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress3))) template.DeliveryAddress3 = ParentEntity.DeliveryAddress3;
                    if (!ExcludedFields.Contains(Fields.DeliveryAddress4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddress4))) template.DeliveryAddress4 = ParentEntity.DeliveryAddress4;
                    if (!ExcludedFields.Contains(Fields.DeliveryFaxNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryFaxNumber))) template.DeliveryFaxNumber = ParentEntity.DeliveryFaxNumber;
                    if (!ExcludedFields.Contains(Fields.DeliveryName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryName))) template.DeliveryName = ParentEntity.DeliveryName;
                    if (!ExcludedFields.Contains(Fields.DeliveryPhoneNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryPhoneNumber))) template.DeliveryPhoneNumber = ParentEntity.DeliveryPhoneNumber;
                    if (!ExcludedFields.Contains(Fields.DeliveryPostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryPostCode))) template.DeliveryPostCode = ParentEntity.DeliveryPostCode;
                    if (!ExcludedFields.Contains(Fields.DenialReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DenialReason))) template.DenialReason = ParentEntity.DenialReason;
                    if (!ExcludedFields.Contains(Fields.ErrorDetails) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ErrorDetails))) template.ErrorDetails = ParentEntity.ErrorDetails;
                    if (!ExcludedFields.Contains(Fields.ExchangeRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ExchangeRate))) template.ExchangeRate = ParentEntity.ExchangeRate;
                    if (!ExcludedFields.Contains(Fields.IntendedWarehouseReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IntendedWarehouseReference))) template.IntendedWarehouseReference = ParentEntity.IntendedWarehouseReference;
                    if (!ExcludedFields.Contains(Fields.MultiplyIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MultiplyIndicator))) template.MultiplyIndicator = ParentEntity.MultiplyIndicator;
                    if (!ExcludedFields.Contains(Fields.NarrativeLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine1))) template.NarrativeLine1 = ParentEntity.NarrativeLine1;
                    if (!ExcludedFields.Contains(Fields.NarrativeLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine2))) template.NarrativeLine2 = ParentEntity.NarrativeLine2;
                    if (!ExcludedFields.Contains(Fields.OriginatorEmail) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginatorEmail))) template.OriginatorEmail = ParentEntity.OriginatorEmail;
                    if (!ExcludedFields.Contains(Fields.OverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount))) template.OverallDiscount = ParentEntity.OverallDiscount;
                    if (!ExcludedFields.Contains(Fields.PrintedFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintedFlag))) template.PrintedFlag = ParentEntity.PrintedFlag;
                    if (!ExcludedFields.Contains(Fields.PrintStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrintStatus))) template.PrintStatus = ParentEntity.PrintStatus;
                    if (!ExcludedFields.Contains(Fields.PurchaseAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseAccountCode))) template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;
                    if (!ExcludedFields.Contains(Fields.PurchaseOrderImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderImage))) template.PurchaseOrderImage = ParentEntity.PurchaseOrderImage;
                    // `PurchaseOrderReference` is copied like any other field, so a target made by
                    // a full copy carries the source's order reference. Exclude it when the copy
                    // must take a new reference.
                    if (!ExcludedFields.Contains(Fields.PurchaseOrderReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PurchaseOrderReference))) template.PurchaseOrderReference = ParentEntity.PurchaseOrderReference;
                    if (!ExcludedFields.Contains(Fields.RecalledBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecalledBy))) template.RecalledBy = ParentEntity.RecalledBy;
                    if (!ExcludedFields.Contains(Fields.RecalledDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecalledDate))) template.RecalledDate = ParentEntity.RecalledDate;
                    // `RecordStatus` is copied unless excluded, so copying a deleted record
                    // (status 2) yields a target that `RecordStatusType` also reports as Deleted.
                    if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = ParentEntity.RecordStatus;
                    if (!ExcludedFields.Contains(Fields.Reference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Reference))) template.Reference = ParentEntity.Reference;
                    if (!ExcludedFields.Contains(Fields.TextImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TextImage))) template.TextImage = ParentEntity.TextImage;
                    if (!ExcludedFields.Contains(Fields.TimeCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeCreated))) template.TimeCreated = ParentEntity.TimeCreated;
                    if (!ExcludedFields.Contains(Fields.TimeLastAmendment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TimeLastAmendment))) template.TimeLastAmendment = ParentEntity.TimeLastAmendment;
                    if (!ExcludedFields.Contains(Fields.TotalValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalValue))) template.TotalValue = ParentEntity.TotalValue;
                    if (!ExcludedFields.Contains(Fields.UserCreated) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserCreated))) template.UserCreated = ParentEntity.UserCreated;
                    if (!ExcludedFields.Contains(Fields.UserLastAmended) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UserLastAmended))) template.UserLastAmended = ParentEntity.UserLastAmended;
            }
            
            /// <summary>
            /// Builds a new target and fills it through `Into`. With a parent context, the
            /// context's `GetNewPOPPurchaseOrder` supplies the instance (called with false, true).
            /// Without one, the parameterless constructor is used, so any field left out of the
            /// copy stays null or zero on the result.
            /// </summary>
            public POPPurchaseOrder AsPOPPurchaseOrder()
            {
                var entity = ParentEntity.ParentContext != null ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPOPPurchaseOrder(false, true) : new POPPurchaseOrder();
                // `Into` runs after construction, so copied values overwrite whatever the factory
                // or constructor put in those fields, while fields left out of the copy keep the
                // factory's values.
                this.Into(entity);
                return entity;
            }
            
        }
        /// <summary>
        /// The only required business field besides `PurchaseAccountCode`. `SetDefaultValues` sets
        /// it to an empty string, which still needs a real value before the required-field check
        /// can pass, as far as that check treats blank text as missing.
        /// </summary>
        [Display(Name = "P/Order Reference")]
        [OperaRequired(ErrorMessage = "P/Order Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [Column("dc_ref")]
        public virtual string PurchaseOrderReference { get; set; }

        /// <summary>
        /// Marked obsolete with error set to true, so any use fails to compile, and `NotMapped`
        /// keeps it out of persistence. It names the raw column `dc_ref` and points callers to the
        /// mapped property. Every `_`-prefixed property below follows the same pattern.
        /// </summary>
        [NotMapped, Obsolete("Use property 'PurchaseOrderReference' instead.", true)]
        public virtual string _dc_ref { get; set; }

        [Display(Name = "Supplier")]
        [OperaRequired(ErrorMessage = "Supplier must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [Column("dc_account")]
        public virtual string PurchaseAccountCode { get; set; }

        [NotMapped, Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _dc_account { get; set; }

        /// <summary>
        /// The validator parses the string bounds as decimals, so -9999 to 99999 inclusive passes;
        /// for example, 100000 fails with the shared range message.
        /// </summary>
        [Display(Name = "Overall Discount")]
        [Range(typeof(decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("dc_odisc")]
        public virtual decimal OverallDiscount { get; set; }

        [NotMapped, Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual decimal _dc_odisc { get; set; }

        [Display(Name = "Cancelled Order")]
        [Column("dc_cancel")]
        public virtual bool CancelledOrder { get; set; }

        [NotMapped, Obsolete("Use property 'CancelledOrder' instead.", true)]
        public virtual bool _dc_cancel { get; set; }

        [Display(Name = "Intended Warehouse")]
        [Column("dc_cwcode")]
        public virtual string IntendedWarehouseReference { get; set; }

        [NotMapped, Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
        public virtual string _dc_cwcode { get; set; }

        [Display(Name = "Delivery Name")]
        [Column("dc_delnam")]
        public virtual string DeliveryName { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryName' instead.", true)]
        public virtual string _dc_delnam { get; set; }

        [Display(Name = "Delivery Address 1")]
        [Column("dc_delad1")]
        public virtual string DeliveryAddress1 { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryAddress1' instead.", true)]
        public virtual string _dc_delad1 { get; set; }

        [Display(Name = "Delivery Address 2")]
        [Column("dc_delad2")]
        public virtual string DeliveryAddress2 { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryAddress2' instead.", true)]
        public virtual string _dc_delad2 { get; set; }

        [Display(Name = "Delivery Address 3")]
        [Column("dc_delad3")]
        public virtual string DeliveryAddress3 { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryAddress3' instead.", true)]
        public virtual string _dc_delad3 { get; set; }

        [Display(Name = "Delivery Address 4")]
        [Column("dc_delad4")]
        public virtual string DeliveryAddress4 { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryAddress4' instead.", true)]
        public virtual string _dc_delad4 { get; set; }

        [Display(Name = "Delivery Post Code")]
        [Column("dc_deladpc")]
        public virtual string DeliveryPostCode { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryPostCode' instead.", true)]
        public virtual string _dc_deladpc { get; set; }

        [Display(Name = "Delivery Phone No.")]
        [Column("dc_deltele")]
        public virtual string DeliveryPhoneNumber { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryPhoneNumber' instead.", true)]
        public virtual string _dc_deltele { get; set; }

        [Display(Name = "Delivery Fax Number")]
        [Column("dc_delfax")]
        public virtual string DeliveryFaxNumber { get; set; }

        [NotMapped, Obsolete("Use property 'DeliveryFaxNumber' instead.", true)]
        public virtual string _dc_delfax { get; set; }

        [Display(Name = "Contact")]
        [Column("dc_contact")]
        public virtual string Contact { get; set; }

        [NotMapped, Obsolete("Use property 'Contact' instead.", true)]
        public virtual string _dc_contact { get; set; }

        [Display(Name = "Narrative Line 1")]
        [Column("dc_narr1")]
        public virtual string NarrativeLine1 { get; set; }

        [NotMapped, Obsolete("Use property 'NarrativeLine1' instead.", true)]
        public virtual string _dc_narr1 { get; set; }

        [Display(Name = "Narrative Line 2")]
        [Column("dc_narr2")]
        public virtual string NarrativeLine2 { get; set; }

        [NotMapped, Obsolete("Use property 'NarrativeLine2' instead.", true)]
        public virtual string _dc_narr2 { get; set; }

        [Display(Name = "Purchase Order Image")]
        [Column("dc_porder")]
        public virtual string PurchaseOrderImage { get; set; }

        [NotMapped, Obsolete("Use property 'PurchaseOrderImage' instead.", true)]
        public virtual string _dc_porder { get; set; }

        [Display(Name = "Currency")]
        [Column("dc_currcy")]
        public virtual string CurrencyCode { get; set; }

        [NotMapped, Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _dc_currcy { get; set; }

        /// <summary>
        /// Widest non-total range in the class. Validation only checks the bound, not how
        /// `MultiplyIndicator` is applied to the rate.
        /// </summary>
        [Display(Name = "Exchange Rate")]
        [Range(typeof(decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("dc_exrate")]
        public virtual decimal ExchangeRate { get; set; }

        [NotMapped, Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _dc_exrate { get; set; }

        [Display(Name = "Multiply Indicator")]
        [Column("dc_exmult")]
        public virtual bool MultiplyIndicator { get; set; }

        [NotMapped, Obsolete("Use property 'MultiplyIndicator' instead.", true)]
        public virtual bool _dc_exmult { get; set; }

        /// <summary>
        /// Range 0 to 9 is checked as a decimal, so a fractional value such as 2.5 also passes
        /// validation.
        /// </summary>
        [Display(Name = "Decimal Places")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("dc_dplace")]
        public virtual decimal DecimalPlaces { get; set; }

        [NotMapped, Obsolete("Use property 'DecimalPlaces' instead.", true)]
        public virtual decimal _dc_dplace { get; set; }

        /// <summary>
        /// Bounds run from -99999999999 to 999999999999, allowing one more digit on the positive
        /// side than on the negative side.
        /// </summary>
        [Display(Name = "Total Value")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("dc_totval")]
        public virtual decimal TotalValue { get; set; }

        [NotMapped, Obsolete("Use property 'TotalValue' instead.", true)]
        public virtual decimal _dc_totval { get; set; }

        /// <summary>
        /// Nullable, so `SetDefaultValues` leaves it null. The creation time is kept separately as
        /// a string in `TimeCreated`, and the record-level `RecordCreationDate` is a different,
        /// non-nullable column.
        /// </summary>
        [Display(Name = "Date Created")]
        [Column("sq_crdate")]
        public virtual DateTime? DateCreated { get; set; }

        [NotMapped, Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Display(Name = "Time Created")]
        [Column("sq_crtime")]
        public virtual string TimeCreated { get; set; }

        [NotMapped, Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }

        [Display(Name = "User Created")]
        [Column("sq_cruser")]
        public virtual string UserCreated { get; set; }

        [NotMapped, Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }

        [Display(Name = "Date Last Amendment")]
        [Column("sq_amdate")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [NotMapped, Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        [Display(Name = "Time Last Amendment")]
        [Column("sq_amtime")]
        public virtual string TimeLastAmendment { get; set; }

        [NotMapped, Obsolete("Use property 'TimeLastAmendment' instead.", true)]
        public virtual string _sq_amtime { get; set; }

        [Display(Name = "User Last Amended")]
        [Column("sq_amuser")]
        public virtual string UserLastAmended { get; set; }

        [NotMapped, Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }

        [Display(Name = "Comments")]
        [Column("sq_memo")]
        public virtual string Comments { get; set; }

        [NotMapped, Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }

        [Display(Name = "Text Image")]
        [Column("dc_txtrep")]
        public virtual string TextImage { get; set; }

        [NotMapped, Obsolete("Use property 'TextImage' instead.", true)]
        public virtual string _dc_txtrep { get; set; }

        /// <summary>
        /// Despite the name, this column maps to a bool, while `TextImage` is a string column.
        /// </summary>
        [Display(Name = "Binary Image")]
        [Column("dc_binrep")]
        public virtual bool BinaryImage { get; set; }

        [NotMapped, Obsolete("Use property 'BinaryImage' instead.", true)]
        public virtual bool _dc_binrep { get; set; }

        [Display(Name = "Reference")]
        [Column("dc_ref2")]
        public virtual string Reference { get; set; }

        [NotMapped, Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _dc_ref2 { get; set; }

        [Display(Name = "Printed flag")]
        [Column("dc_printed")]
        public virtual bool PrintedFlag { get; set; }

        [NotMapped, Obsolete("Use property 'PrintedFlag' instead.", true)]
        public virtual bool _dc_printed { get; set; }

        [Display(Name = "Back to Back Order")]
        [Column("dc_b2bord")]
        public virtual bool BackToBackOrder { get; set; }

        [NotMapped, Obsolete("Use property 'BackToBackOrder' instead.", true)]
        public virtual bool _dc_b2bord { get; set; }

        /// <summary>
        /// Raw code read by `PrintStatusEnum` and `PrintStatusDisplayText`. Those readers trim it
        /// first, so padded values such as "P " still match.
        /// </summary>
        [Display(Name = "Print Status")]
        [Column("dc_prnstat")]
        public virtual string PrintStatus { get; set; }

        [NotMapped, Obsolete("Use property 'PrintStatus' instead.", true)]
        public virtual string _dc_prnstat { get; set; }

        [Display(Name = "Date Required")]
        [Column("dc_reqdat")]
        public virtual DateTime? DateRequired { get; set; }

        [NotMapped, Obsolete("Use property 'DateRequired' instead.", true)]
        public virtual DateTime? _dc_reqdat { get; set; }

        [Display(Name = "Originator Email")]
        [Column("dc_apemail")]
        public virtual string OriginatorEmail { get; set; }

        [NotMapped, Obsolete("Use property 'OriginatorEmail' instead.", true)]
        public virtual string _dc_apemail { get; set; }

        /// <summary>
        /// Stored as a decimal but checked against 0 to 9; no enum mapping for it is shown here.
        /// </summary>
        [Display(Name = "AP Order Status")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        [Column("dc_apstat")]
        public virtual decimal ApOrderStatus { get; set; }

        [NotMapped, Obsolete("Use property 'ApOrderStatus' instead.", true)]
        public virtual decimal _dc_apstat { get; set; }

        [Display(Name = "AP Status Modified")]
        [Column("dc_apsmod")]
        public virtual DateTime? ApStatusModified { get; set; }

        [NotMapped, Obsolete("Use property 'ApStatusModified' instead.", true)]
        public virtual DateTime? _dc_apsmod { get; set; }

        [Display(Name = "Denial Reason")]
        [Column("dc_denial")]
        public virtual string DenialReason { get; set; }

        [NotMapped, Obsolete("Use property 'DenialReason' instead.", true)]
        public virtual string _dc_denial { get; set; }

        [Display(Name = "Recalled by")]
        [Column("dc_apreca")]
        public virtual string RecalledBy { get; set; }

        [NotMapped, Obsolete("Use property 'RecalledBy' instead.", true)]
        public virtual string _dc_apreca { get; set; }

        [Display(Name = "Recalled Date")]
        [Column("dc_aprecdt")]
        public virtual DateTime? RecalledDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecalledDate' instead.", true)]
        public virtual DateTime? _dc_aprecdt { get; set; }

        [Display(Name = "Cloned By")]
        [Column("dc_apcln1")]
        public virtual string ClonedBy { get; set; }

        [NotMapped, Obsolete("Use property 'ClonedBy' instead.", true)]
        public virtual string _dc_apcln1 { get; set; }

        [Display(Name = "Clone Of")]
        [Column("dc_apcln2")]
        public virtual string CloneOf { get; set; }

        [NotMapped, Obsolete("Use property 'CloneOf' instead.", true)]
        public virtual string _dc_apcln2 { get; set; }

        [Display(Name = "Cloned User")]
        [Column("dc_apclnr")]
        public virtual string ClonedUser { get; set; }

        [NotMapped, Obsolete("Use property 'ClonedUser' instead.", true)]
        public virtual string _dc_apclnr { get; set; }

        [Display(Name = "APA Order Reference")]
        [Column("dc_apordr")]
        public virtual string ApaOrderReference { get; set; }

        [NotMapped, Obsolete("Use property 'ApaOrderReference' instead.", true)]
        public virtual string _dc_apordr { get; set; }

        [Display(Name = "Error Details")]
        [Column("dc_aperror")]
        public virtual string ErrorDetails { get; set; }

        [NotMapped, Obsolete("Use property 'ErrorDetails' instead.", true)]
        public virtual string _dc_aperror { get; set; }

        /// <summary>
        /// Non-nullable and required. A record made with the parameterless constructor holds
        /// `DateTime.MinValue` here until set, and `Into` never copies it.
        /// </summary>
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [NotMapped, Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Not mapped to a column; it reads and writes the stored `RecordStatus`.
        /// </summary>
        [NotMapped]
        [ComputedAttribute]
        public Pegasus.Opera3SE.Data.OperaORM.Core.RecordStatusTypes RecordStatusType
        {
            // Maps 1 to Active, 2 to Deleted and 3 to Transaction; any other value, including the
            // 0 of an unset record, reads as UnknownType.
            get
            {
                // The comparisons use short locals, so `RecordStatus` is compared as a short with
                // no widening to int.
                short i1 = 1;
                short i2 = 2;
                short i3 = 3;

                if (this.RecordStatus == i1) return RecordStatusTypes.Active;
                else if (this.RecordStatus == i2) return RecordStatusTypes.Deleted;
                else if (this.RecordStatus == i3) return RecordStatusTypes.Transaction;
                else return RecordStatusTypes.UnknownType;

            }
            // Only Active and Deleted write a value, 1 and 2. Any other enum value leaves
            // `RecordStatus` as it was, so setting Transaction on an active record still reads
            // back as Active.
            set 
            {
                switch (value)
                {
                
                    case RecordStatusTypes.Active :
                        this.RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted :
                        this.RecordStatus = 2;
                        break;
                    


                }
            }
        }
        /// <summary>
        /// The stored numeric state behind `RecordStatusType`; see that property for the value
        /// mapping.
        /// </summary>
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Column("state")]
        public virtual short RecordStatus { get; set; }

        [NotMapped, Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

        /// <summary>
        /// Neither constructor creates this collection, so it is null on new instances until
        /// something assigns or loads it.
        /// </summary>
        [Display(Name = "Collection of Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLines { get; set; }

        /// <summary>
        /// Two-way view over `PrintStatus`, not persisted itself.
        /// </summary>
        [NotMapped]
        [ComputedAttribute]
        [Display(Name = "Print Status")]
        public POPPurchaseOrderPrintStatusEnums PrintStatusEnum
        {
            // Trims before each comparison, so "" and all-space codes both read as NotPrinted. An
            // unmatched code such as "X" reads as Unknown, and a null `PrintStatus` throws.
            get
            {

                if (this.PrintStatus.Trim() == "") return POPPurchaseOrderPrintStatusEnums.NotPrinted;
                else if (this.PrintStatus.Trim() == "E") return POPPurchaseOrderPrintStatusEnums.Emailed;
                else if (this.PrintStatus.Trim() == "F") return POPPurchaseOrderPrintStatusEnums.File;
                else if (this.PrintStatus.Trim() == "P") return POPPurchaseOrderPrintStatusEnums.Printed;
                else if (this.PrintStatus.Trim() == "R") return POPPurchaseOrderPrintStatusEnums.Reprinted;
                else if (this.PrintStatus.Trim() == "S") return POPPurchaseOrderPrintStatusEnums.Viewed;
                else return POPPurchaseOrderPrintStatusEnums.Unknown;
                
            }
            // Writes the one-letter code for each named status. Unknown matches no case, so it
            // leaves the stored code unchanged. Example: setting Viewed stores "S", and reading
            // back gives Viewed.
            set
            {
                switch (value)
                {
                    case POPPurchaseOrderPrintStatusEnums.NotPrinted:
                        this.PrintStatus = "";
                        break;
                    case POPPurchaseOrderPrintStatusEnums.Emailed:
                        this.PrintStatus = "E";
                        break;
                    case POPPurchaseOrderPrintStatusEnums.File:
                        this.PrintStatus = "F";
                        break;
                    case POPPurchaseOrderPrintStatusEnums.Printed:
                        this.PrintStatus = "P";
                        break;
                    case POPPurchaseOrderPrintStatusEnums.Reprinted:
                        this.PrintStatus = "R";
                        break;
                    case POPPurchaseOrderPrintStatusEnums.Viewed:
                        this.PrintStatus = "S";
                        break;
                }
            }
        }

        /// <summary>
        /// Read-only label for the same codes `PrintStatusEnum` handles. Unknown codes give an
        /// empty string rather than a label, and a null `PrintStatus` throws because of the `Trim`
        /// call.
        /// </summary>
        [ComputedAttribute]
        [Display(Name = "Print Status")]
        public virtual string PrintStatusDisplayText
        {
            get
            {
                // Example: a stored code of " R" trims to "R" and returns "RePrinted".
                if (this.PrintStatus.Trim() == "") return "Not Printed";
                else if (this.PrintStatus.Trim() == "E") return "Emailed";
                else if (this.PrintStatus.Trim() == "F") return "File";
                else if (this.PrintStatus.Trim() == "P") return "Printed";
                else if (this.PrintStatus.Trim() == "R") return "RePrinted";
                else if (this.PrintStatus.Trim() == "S") return "Viewed";
                else return "";
            }
        }

    }
}
