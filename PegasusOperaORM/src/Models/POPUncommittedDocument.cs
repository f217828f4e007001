/*
 * Maps rows of the dodoc table to an Entity Framework entity whose readable property names are
 * tied to the short column names through Column attributes, with DataAnnotations ranges and
 * OperaRequired markers for validation. A new entity is built either bare, by the parameterless
 * constructor, or through the constructor that stores a CompanyDatabase and can then call
 * SetDefaultValues and SetNewRecordId. Computed properties turn the stored OnOrder, PrintStatus
 * and RecordStatus codes into enums and display text, and the enum setters write the matching code
 * back for the values they handle. CopyRecord starts a nested fluent request that picks fields
 * with WithFields and ExceptFields. That request then writes the chosen values into an existing
 * entity with Into, or into a new one with AsPOPUncommittedDocument, which goes through the
 * source's ParentContext when it has one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Data.Entity;
using System.Diagnostics;

using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    #region ********************** [CLASS ATTRIBUTES] **********************
    // The table name here must match the string returned by GetTableName and GetDatabaseTableName
    // below; nothing ties the three together, so renaming the table means changing all of them.
    // DebuggerDisplay shows the document reference and supplier account in debugger windows
    // instead of the bare type name.
    [Table("dodoc")]
    [DebuggerDisplay("POPUncommittedDocument [DocumentReference={DocumentReference}, PurchaseAccountCode={PurchaseAccountCode}]")]
    #endregion

    public class POPUncommittedDocument : CoreModelClass
    {
        #region *************** [ABSTRACT METHODS] ********************
        /// <summary>
        /// Get the name of the linked database table
        /// </summary>
        public override string GetTableName()
        {
            // Override of the base class member, returning the same literal as the Table
            // attribute; callers holding only a CoreModelClass reference reach it through the
            // virtual call.
            return "dodoc";
        }

        /// <summary>
        /// Returns the name of the database table linked with this model
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // Static twin of GetTableName for callers that have no instance; it must return the
            // same value as the instance method and the Table attribute.
            return "dodoc";
        }
        #endregion
        #region *************** [CONSTRUCTORS] ********************
        /// <summary>
        /// Model entity constructor - SQL To Local
        /// </summary>
        public POPUncommittedDocument()
        {
        }

        /// <summary>
        /// Model entity constructor - Cloud to Local
        /// </summary>
        public POPUncommittedDocument(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // Stored before the optional steps run. AsPOPUncommittedDocument later reads it to
            // decide how copies are built, and with null copies fall back to the parameterless
            // constructor.
            ParentContext = parentContext;

            // With false, string columns stay null, RecordCreationDate and RecordLastModifiedDate
            // stay at DateTime.MinValue and RecordStatus stays 0, which RecordStatusType reads as
            // UnknownType.
            if (setDefaultValues)
                SetDefaultValues();

            // SetDefaultValues never touches RecordId, so the two flags are independent and either
            // can be used alone.
            if (setRecordNewId)
                SetNewRecordId();
        }
        #endregion
        #region *************** [SET DEFAULT PROPERTY VALUES] ********************
        /// <summary>
        /// Gives every mapped string column an empty string instead of null, stamps both required
        /// record dates and marks the record active. Decimal, boolean and nullable date columns are
        /// not touched and keep what they already hold, which on a new object is 0, false or null.
        /// </summary>
        public void SetDefaultValues()
        {
            // Every string-typed column is cleared in this list, from DocumentReference down to
            // ErrorDetails; a string column added to the class needs a line here or it starts as
            // null.
            DocumentReference = "";
            PurchaseAccountCode = "";
            IntendedWarehouseReference = "";
            DeliveryName = "";
            DeliveryAddress1 = "";
            DeliveryAddress2 = "";
            DeliveryAddress3 = "";
            DeliveryAddress4 = "";
            DeliveryPostCode = "";
            DeliveryPhoneNumber = "";
            DeliveryFaxNumber = "";
            Contact = "";
            NarrativeLine1 = "";
            NarrativeLine2 = "";
            CurrencyCode = "";
            // The time columns are strings, so they start empty rather than holding the current
            // time; only the two record dates below receive a timestamp.
            TimeCreated = "";
            UserCreated = "";
            TimeLastAmended = "";
            UserLastAmended = "";
            Comments = "";
            Reference = "";
            OriginatorEmail = "";
            // PrintStatus must be non-null before it is read, because PrintStatusEnum and
            // PrintStatusDisplayText call Trim on it; the empty string maps to NotPrinted and to
            // "Not Printed".
            PrintStatus = "";
            DenialReason = "";
            RecalledBy = "";
            ClonedBy = "";
            CloneOf = "";
            ClonedUser = "";
            ApaOrderReference = "";
            ErrorDetails = "";

            // RecordCreationDate and RecordLastModifiedDate are non-nullable and marked required,
            // so both take a value from the base class's Now(). The nullable DateCreated and
            // DateLastAmendment columns are left alone.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // 1 is the code RecordStatusType reads as Active, so a defaulted record reports
            // Active.
            RecordStatus = 1;
        }

        /// <summary>
        /// Kept apart from SetDefaultValues; each can be called without the other.
        /// </summary>
        public void SetNewRecordId()
        {
            // NewId comes from the base class, and the id it returns is never overwritten by
            // CopyRecord's Into, because Fields has no member for RecordId.
            RecordId = NewId();
        }
        #endregion
        #region *************** [CLONE ENTITY] ********************
        /// <summary>
        /// Allows you to copy all values/properties of the current entity to another enitity
        /// </summary>
        public POPUncommittedDocumentCopyRecordRequest CopyRecord()
        {
            // Returns a fresh request on each call, bound to this entity as the source. Nothing is
            // copied until Into or AsPOPUncommittedDocument runs, so changes made to this entity
            // in between are picked up.
            return new POPUncommittedDocumentCopyRecordRequest(this);
        }
        #endregion 
        #region *************** [POPUncommittedDocument ENTITY VARIABLES] ********************

        #region **************** [POPUncommittedDocument TABLE COLUMNS VARIABLES] ********************

        #region **************** [dc_ref] ********************
        /// <summary>
        /// Curr:dc_ref
        /// New:DocumentReference
        /// </summary>
        [Column("dc_ref")]
        [Display(Name = "Document Reference")]
        [OperaRequired(ErrorMessage = "Document Reference must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string DocumentReference { get; set; }
        #endregion   
        #region **************** [_dc_ref] ********************
        /// <summary>
        /// Obsolete with its error flag set to true makes any use of _dc_ref a compile error, and
        /// NotMapped keeps Entity Framework from treating it as a second column. The column-style
        /// name therefore survives only as a pointer to DocumentReference, and the same pair of
        /// attributes repeats for every column below.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DocumentReference' instead.", true)]
        public virtual string _dc_ref { get; set; }
        #endregion    end: [_dc_ref]
        #region **************** [dc_account] ********************
        /// <summary>
        /// Curr:dc_account
        /// New:PurchaseAccountCode
        /// </summary>
        [Column("dc_account")]
        [Display(Name = "Supplier")]
        [OperaRequired(ErrorMessage = "Supplier must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        public virtual string PurchaseAccountCode { get; set; }
        #endregion   
        #region **************** [_dc_account] ********************
        /// <summary>
        /// Shadow for dc_account. The live property is PurchaseAccountCode, labelled Supplier for
        /// display and marked required through OperaRequired.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PurchaseAccountCode' instead.", true)]
        public virtual string _dc_account { get; set; }
        #endregion    end: [_dc_account]
        #region **************** [dc_odisc] ********************
        /// <summary>
        /// Curr:dc_odisc
        /// New:OverallDiscount
        /// </summary>
        [Column("dc_odisc")]
        [Display(Name = "Overall Discount")]
        [Range(typeof (decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OverallDiscount { get; set; }
        #endregion   
        #region **************** [_dc_odisc] ********************
        /// <summary>
        /// Points callers to OverallDiscount, whose Range attribute accepts -9999 to 99999 when
        /// validated; SetDefaultValues leaves it at 0.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OverallDiscount' instead.", true)]
        public virtual decimal _dc_odisc { get; set; }
        #endregion    end: [_dc_odisc]
        #region **************** [dc_onorder] ********************
        /// <summary>
        /// Curr:dc_onorder
        /// New:OnOrder
        /// </summary>
        [Column("dc_onorder")]
        [Display(Name = "On Order")]
        [Range(typeof (decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal OnOrder { get; set; }
        #endregion   
        #region **************** [_dc_onorder] ********************
        /// <summary>
        /// Points callers to OnOrder, a decimal validated to 0 through 9, though OnOrderEnum and
        /// OnOrderDisplayText give meaning only to the whole values 0 to 4.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OnOrder' instead.", true)]
        public virtual decimal _dc_onorder { get; set; }
        #endregion    end: [_dc_onorder]
        #region **************** [dc_printed] ********************
        /// <summary>
        /// Curr:dc_printed
        /// New:Printed
        /// </summary>
        [Column("dc_printed")]
        [Display(Name = "Printed")]
        public virtual bool Printed { get; set; }
        #endregion   
        #region **************** [_dc_printed] ********************
        /// <summary>
        /// Points callers to Printed, a boolean kept separately from the PrintStatus code; nothing
        /// in this class keeps the two in agreement.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Printed' instead.", true)]
        public virtual bool _dc_printed { get; set; }
        #endregion    end: [_dc_printed]
        #region **************** [dc_cwcode] ********************
        /// <summary>
        /// Curr:dc_cwcode
        /// New:IntendedWarehouseReference
        /// </summary>
        [Column("dc_cwcode")]
        [Display(Name = "Intended Warehouse")]
        public virtual string IntendedWarehouseReference { get; set; }
        #endregion   
        #region **************** [_dc_cwcode] ********************
        /// <summary>
        /// Points callers to IntendedWarehouseReference, which SetDefaultValues starts as an empty
        /// string.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'IntendedWarehouseReference' instead.", true)]
        public virtual string _dc_cwcode { get; set; }
        #endregion    end: [_dc_cwcode]
        #region **************** [dc_delnam] ********************
        /// <summary>
        /// Curr:dc_delnam
        /// New:DeliveryName
        /// </summary>
        [Column("dc_delnam")]
        [Display(Name = "Delivery Name")]
        public virtual string DeliveryName { get; set; }
        #endregion   
        #region **************** [_dc_delnam] ********************
        /// <summary>
        /// Shadow of DeliveryName. The delivery block continues with four address lines, post code,
        /// phone and fax, all strings that start empty after SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryName' instead.", true)]
        public virtual string _dc_delnam { get; set; }
        #endregion    end: [_dc_delnam]
        #region **************** [dc_delad1] ********************
        /// <summary>
        /// Curr:dc_delad1
        /// New:DeliveryAddress1
        /// </summary>
        [Column("dc_delad1")]
        [Display(Name = "Delivery Address 1")]
        public virtual string DeliveryAddress1 { get; set; }
        #endregion   
        #region **************** [_dc_delad1] ********************
        /// <summary>
        /// Shadow of DeliveryAddress1. The four address lines are independent columns, and
        /// CopyRecord can select each one separately through its own Fields member.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddress1' instead.", true)]
        public virtual string _dc_delad1 { get; set; }
        #endregion    end: [_dc_delad1]
        #region **************** [dc_delad2] ********************
        /// <summary>
        /// Curr:dc_delad2
        /// New:DeliveryAddress2
        /// </summary>
        [Column("dc_delad2")]
        [Display(Name = "Delivery Address 2")]
        public virtual string DeliveryAddress2 { get; set; }
        #endregion   
        #region **************** [_dc_delad2] ********************
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddress2' instead.", true)]
        public virtual string _dc_delad2 { get; set; }
        #endregion    end: [_dc_delad2]
        #region **************** [dc_delad3] ********************
        /// <summary>
        /// Curr:dc_delad3
        /// New:DeliveryAddress3
        /// </summary>
        [Column("dc_delad3")]
        [Display(Name = "Delivery Address 3")]
        public virtual string DeliveryAddress3 { get; set; }
        #endregion   
        #region **************** [_dc_delad3] ********************
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddress3' instead.", true)]
        public virtual string _dc_delad3 { get; set; }
        #endregion    end: [_dc_delad3]
        #region **************** [dc_delad4] ********************
        /// <summary>
        /// Curr:dc_delad4
        /// New:DeliveryAddress4
        /// </summary>
        [Column("dc_delad4")]
        [Display(Name = "Delivery Address 4")]
        public virtual string DeliveryAddress4 { get; set; }
        #endregion   
        #region **************** [_dc_delad4] ********************
        [NotMapped]
        [Obsolete("Use property 'DeliveryAddress4' instead.", true)]
        public virtual string _dc_delad4 { get; set; }
        #endregion    end: [_dc_delad4]
        #region **************** [dc_deladpc] ********************
        /// <summary>
        /// Curr:dc_deladpc
        /// New:DeliveryPostCode
        /// </summary>
        [Column("dc_deladpc")]
        [Display(Name = "Delivery Post Code")]
        public virtual string DeliveryPostCode { get; set; }
        #endregion   
        #region **************** [_dc_deladpc] ********************
        [NotMapped]
        [Obsolete("Use property 'DeliveryPostCode' instead.", true)]
        public virtual string _dc_deladpc { get; set; }
        #endregion    end: [_dc_deladpc]
        #region **************** [dc_deltele] ********************
        /// <summary>
        /// Curr:dc_deltele
        /// New:DeliveryPhoneNumber
        /// </summary>
        [Column("dc_deltele")]
        [Display(Name = "Delivery Phone No.")]
        public virtual string DeliveryPhoneNumber { get; set; }
        #endregion   
        #region **************** [_dc_deltele] ********************
        /// <summary>
        /// Points callers to DeliveryPhoneNumber, a free-text string with no format or range check
        /// in this class.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DeliveryPhoneNumber' instead.", true)]
        public virtual string _dc_deltele { get; set; }
        #endregion    end: [_dc_deltele]
        #region **************** [dc_delfax] ********************
        /// <summary>
        /// Curr:dc_delfax
        /// New:DeliveryFaxNumber
        /// </summary>
        [Column("dc_delfax")]
        [Display(Name = "Delivery Fax Number")]
        public virtual string DeliveryFaxNumber { get; set; }
        #endregion   
        #region **************** [_dc_delfax] ********************
        [NotMapped]
        [Obsolete("Use property 'DeliveryFaxNumber' instead.", true)]
        public virtual string _dc_delfax { get; set; }
        #endregion    end: [_dc_delfax]
        #region **************** [dc_contact] ********************
        /// <summary>
        /// Curr:dc_contact
        /// New:Contact
        /// </summary>
        [Column("dc_contact")]
        [Display(Name = "Contact")]
        public virtual string Contact { get; set; }
        #endregion   
        #region **************** [_dc_contact] ********************
        /// <summary>
        /// Points callers to Contact, a free-text string with neither a Range nor an OperaRequired
        /// check.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Contact' instead.", true)]
        public virtual string _dc_contact { get; set; }
        #endregion    end: [_dc_contact]
        #region **************** [dc_narr1] ********************
        /// <summary>
        /// Curr:dc_narr1
        /// New:NarrativeLine1
        /// </summary>
        [Column("dc_narr1")]
        [Display(Name = "Narrative Line 1")]
        public virtual string NarrativeLine1 { get; set; }
        #endregion   
        #region **************** [_dc_narr1] ********************
        /// <summary>
        /// Points callers to NarrativeLine1. The two narrative lines are separate columns and
        /// separate Fields members.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NarrativeLine1' instead.", true)]
        public virtual string _dc_narr1 { get; set; }
        #endregion    end: [_dc_narr1]
        #region **************** [dc_narr2] ********************
        /// <summary>
        /// Curr:dc_narr2
        /// New:NarrativeLine2
        /// </summary>
        [Column("dc_narr2")]
        [Display(Name = "Narrative Line 2")]
        public virtual string NarrativeLine2 { get; set; }
        #endregion   
        #region **************** [_dc_narr2] ********************
        [NotMapped]
        [Obsolete("Use property 'NarrativeLine2' instead.", true)]
        public virtual string _dc_narr2 { get; set; }
        #endregion    end: [_dc_narr2]
        #region **************** [dc_currcy] ********************
        /// <summary>
        /// Curr:dc_currcy
        /// New:CurrencyCode
        /// </summary>
        [Column("dc_currcy")]
        [Display(Name = "Currency")]
        public virtual string CurrencyCode { get; set; }
        #endregion   
        #region **************** [_dc_currcy] ********************
        /// <summary>
        /// Points callers to CurrencyCode. The currency values that follow, ExchangeRate,
        /// MuliplyIndicator and DecimalPlaces, are numeric or boolean and so are not set by
        /// SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrencyCode' instead.", true)]
        public virtual string _dc_currcy { get; set; }
        #endregion    end: [_dc_currcy]
        #region **************** [dc_exrate] ********************
        /// <summary>
        /// Curr:dc_exrate
        /// New:ExchangeRate
        /// </summary>
        [Column("dc_exrate")]
        [Display(Name = "Exchange Rate")]
        [Range(typeof (decimal), "-9999999999", "99999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ExchangeRate { get; set; }
        #endregion   
        #region **************** [_dc_exrate] ********************
        /// <summary>
        /// Points callers to ExchangeRate, validated between -9999999999 and 99999999999.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ExchangeRate' instead.", true)]
        public virtual decimal _dc_exrate { get; set; }
        #endregion    end: [_dc_exrate]
        #region **************** [dc_exmult] ********************
        /// <summary>
        /// Curr:dc_exmult
        /// New:MuliplyIndicator
        /// </summary>
        [Column("dc_exmult")]
        [Display(Name = "Muliply Indicator")]
        public virtual bool MuliplyIndicator { get; set; }
        #endregion   
        #region **************** [_dc_exmult] ********************
        /// <summary>
        /// Points callers to MuliplyIndicator. The property and its Fields member share this
        /// spelling, so a rename has to change both plus the copy block in Into.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'MuliplyIndicator' instead.", true)]
        public virtual bool _dc_exmult { get; set; }
        #endregion    end: [_dc_exmult]
        #region **************** [dc_dplace] ********************
        /// <summary>
        /// Curr:dc_dplace
        /// New:DecimalPlaces
        /// </summary>
        [Column("dc_dplace")]
        [Display(Name = "Decimal Places")]
        [Range(typeof (decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DecimalPlaces { get; set; }
        #endregion   
        #region **************** [_dc_dplace] ********************
        /// <summary>
        /// Points callers to DecimalPlaces, validated to 0 through 9.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DecimalPlaces' instead.", true)]
        public virtual decimal _dc_dplace { get; set; }
        #endregion    end: [_dc_dplace]
        #region **************** [dc_totval] ********************
        /// <summary>
        /// Curr:dc_totval
        /// New:TotalValue
        /// </summary>
        [Column("dc_totval")]
        [Display(Name = "Total Value")]
        [Range(typeof (decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TotalValue { get; set; }
        #endregion   
        #region **************** [_dc_totval] ********************
        /// <summary>
        /// Points callers to TotalValue, validated between -99999999999 and 999999999999; nothing
        /// in this class derives it from the order line collections.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TotalValue' instead.", true)]
        public virtual decimal _dc_totval { get; set; }
        #endregion    end: [_dc_totval]
        #region **************** [sq_crdate] ********************
        /// <summary>
        /// Curr:sq_crdate
        /// New:DateCreated
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Date Created")]
        public virtual DateTime? DateCreated { get; set; }
        #endregion   
        #region **************** [_sq_crdate] ********************
        /// <summary>
        /// Points callers to DateCreated, a nullable date distinct from the required
        /// RecordCreationDate; SetDefaultValues leaves it null.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateCreated' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }
        #endregion    end: [_sq_crdate]
        #region **************** [sq_crtime] ********************
        /// <summary>
        /// Curr:sq_crtime
        /// New:TimeCreated
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Time Created")]
        public virtual string TimeCreated { get; set; }
        #endregion   
        #region **************** [_sq_crtime] ********************
        /// <summary>
        /// Points callers to TimeCreated, held as text in its own column rather than combined with
        /// DateCreated.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TimeCreated' instead.", true)]
        public virtual string _sq_crtime { get; set; }
        #endregion    end: [_sq_crtime]
        #region **************** [sq_cruser] ********************
        /// <summary>
        /// Curr:sq_cruser
        /// New:UserCreated
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "User Created")]
        public virtual string UserCreated { get; set; }
        #endregion   
        #region **************** [_sq_cruser] ********************
        [NotMapped]
        [Obsolete("Use property 'UserCreated' instead.", true)]
        public virtual string _sq_cruser { get; set; }
        #endregion    end: [_sq_cruser]
        #region **************** [sq_amdate] ********************
        /// <summary>
        /// Curr:sq_amdate
        /// New:DateLastAmendment
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Date Last Amendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        #endregion   
        #region **************** [_sq_amdate] ********************
        /// <summary>
        /// Points callers to DateLastAmendment, which is also nullable and also untouched by
        /// SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateLastAmendment' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }
        #endregion    end: [_sq_amdate]
        #region **************** [sq_amtime] ********************
        /// <summary>
        /// Curr:sq_amtime
        /// New:TimeLastAmended
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Time Last Amended")]
        public virtual string TimeLastAmended { get; set; }
        #endregion   
        #region **************** [_sq_amtime] ********************
        [NotMapped]
        [Obsolete("Use property 'TimeLastAmended' instead.", true)]
        public virtual string _sq_amtime { get; set; }
        #endregion    end: [_sq_amtime]
        #region **************** [sq_amuser] ********************
        /// <summary>
        /// Curr:sq_amuser
        /// New:UserLastAmended
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "User Last Amended")]
        public virtual string UserLastAmended { get; set; }
        #endregion   
        #region **************** [_sq_amuser] ********************
        /// <summary>
        /// Points callers to UserLastAmended. The amended date, time and user are plain properties,
        /// and nothing in this class updates them when other values change.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UserLastAmended' instead.", true)]
        public virtual string _sq_amuser { get; set; }
        #endregion    end: [_sq_amuser]
        #region **************** [sq_memo] ********************
        /// <summary>
        /// Curr:sq_memo
        /// New:Comments
        /// </summary>
        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }
        #endregion   
        #region **************** [_sq_memo] ********************
        /// <summary>
        /// Points callers to Comments, the property behind the sq_memo column.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Comments' instead.", true)]
        public virtual string _sq_memo { get; set; }
        #endregion    end: [_sq_memo]
        #region **************** [dc_ref2] ********************
        /// <summary>
        /// Curr:dc_ref2
        /// New:Reference
        /// </summary>
        [Column("dc_ref2")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        #endregion   
        #region **************** [_dc_ref2] ********************
        /// <summary>
        /// Points callers to Reference, a second reference column distinct from DocumentReference,
        /// which is the one marked required.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'Reference' instead.", true)]
        public virtual string _dc_ref2 { get; set; }
        #endregion    end: [_dc_ref2]
        #region **************** [dc_apemail] ********************
        /// <summary>
        /// Curr:dc_apemail
        /// New:OriginatorEmail
        /// </summary>
        [Column("dc_apemail")]
        [Display(Name = "Originator Email")]
        public virtual string OriginatorEmail { get; set; }
        #endregion   
        #region **************** [_dc_apemail] ********************
        [NotMapped]
        [Obsolete("Use property 'OriginatorEmail' instead.", true)]
        public virtual string _dc_apemail { get; set; }
        #endregion    end: [_dc_apemail]
        #region **************** [dc_prnstat] ********************
        /// <summary>
        /// Curr:dc_prnstat
        /// New:PrintStatus
        /// </summary>
        [Column("dc_prnstat")]
        [Display(Name = "Print Status")]
        public virtual string PrintStatus { get; set; }
        #endregion   
        #region **************** [_dc_prnstat] ********************
        /// <summary>
        /// Points callers to PrintStatus, the one-letter code read by PrintStatusEnum and
        /// PrintStatusDisplayText.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PrintStatus' instead.", true)]
        public virtual string _dc_prnstat { get; set; }
        #endregion    end: [_dc_prnstat]
        #region **************** [dc_apstat] ********************
        /// <summary>
        /// Curr:dc_apstat
        /// New:ApOrderStatus
        /// </summary>
        [Column("dc_apstat")]
        [Display(Name = "AP Order Status")]
        [Range(typeof (decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ApOrderStatus { get; set; }
        #endregion   
        #region **************** [_dc_apstat] ********************
        /// <summary>
        /// Points callers to ApOrderStatus, validated to 0 through 9; unlike OnOrder it has no enum
        /// or display text in this class.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ApOrderStatus' instead.", true)]
        public virtual decimal _dc_apstat { get; set; }
        #endregion    end: [_dc_apstat]
        #region **************** [dc_reqdat] ********************
        /// <summary>
        /// Curr:dc_reqdat
        /// New:DateRequired
        /// </summary>
        [Column("dc_reqdat")]
        [Display(Name = "Date Required")]
        public virtual DateTime? DateRequired { get; set; }
        #endregion   
        #region **************** [_dc_reqdat] ********************
        /// <summary>
        /// Points callers to DateRequired, which is nullable and left null by SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DateRequired' instead.", true)]
        public virtual DateTime? _dc_reqdat { get; set; }
        #endregion    end: [_dc_reqdat]
        #region **************** [dc_apsmod] ********************
        /// <summary>
        /// Curr:dc_apsmod
        /// New:ApaStatusModified
        /// </summary>
        [Column("dc_apsmod")]
        [Display(Name = "APA Status Modified")]
        public virtual DateTime? ApaStatusModified { get; set; }
        #endregion   
        #region **************** [_dc_apsmod] ********************
        /// <summary>
        /// Points callers to ApaStatusModified, a nullable date untouched by SetDefaultValues.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ApaStatusModified' instead.", true)]
        public virtual DateTime? _dc_apsmod { get; set; }
        #endregion    end: [_dc_apsmod]
        #region **************** [dc_denial] ********************
        /// <summary>
        /// Curr:dc_denial
        /// New:DenialReason
        /// </summary>
        [Column("dc_denial")]
        [Display(Name = "Denial Reason")]
        public virtual string DenialReason { get; set; }
        #endregion   
        #region **************** [_dc_denial] ********************
        /// <summary>
        /// Points callers to DenialReason, a string that SetDefaultValues clears to empty.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DenialReason' instead.", true)]
        public virtual string _dc_denial { get; set; }
        #endregion    end: [_dc_denial]
        #region **************** [dc_apreca] ********************
        /// <summary>
        /// Curr:dc_apreca
        /// New:RecalledBy
        /// </summary>
        [Column("dc_apreca")]
        [Display(Name = "Recalled By")]
        public virtual string RecalledBy { get; set; }
        #endregion   
        #region **************** [_dc_apreca] ********************
        [NotMapped]
        [Obsolete("Use property 'RecalledBy' instead.", true)]
        public virtual string _dc_apreca { get; set; }
        #endregion    end: [_dc_apreca]
        #region **************** [dc_aprecdt] ********************
        /// <summary>
        /// Curr:dc_aprecdt
        /// New:RecalledDate
        /// </summary>
        [Column("dc_aprecdt")]
        [Display(Name = "Recalled Date")]
        public virtual DateTime? RecalledDate { get; set; }
        #endregion   
        #region **************** [_dc_aprecdt] ********************
        /// <summary>
        /// Points callers to RecalledDate. RecalledBy and this date are separate columns, and Into
        /// copies each under its own Fields member.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecalledDate' instead.", true)]
        public virtual DateTime? _dc_aprecdt { get; set; }
        #endregion    end: [_dc_aprecdt]
        #region **************** [dc_apcln1] ********************
        /// <summary>
        /// Curr:dc_apcln1
        /// New:ClonedBy
        /// </summary>
        [Column("dc_apcln1")]
        [Display(Name = "Cloned By")]
        public virtual string ClonedBy { get; set; }
        #endregion   
        #region **************** [_dc_apcln1] ********************
        /// <summary>
        /// Points callers to ClonedBy. ClonedBy, CloneOf and ClonedUser map to dc_apcln1, dc_apcln2
        /// and dc_apclnr respectively.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ClonedBy' instead.", true)]
        public virtual string _dc_apcln1 { get; set; }
        #endregion    end: [_dc_apcln1]
        #region **************** [dc_apcln2] ********************
        /// <summary>
        /// Curr:dc_apcln2
        /// New:CloneOf
        /// </summary>
        [Column("dc_apcln2")]
        [Display(Name = "Clone Of")]
        public virtual string CloneOf { get; set; }
        #endregion   
        #region **************** [_dc_apcln2] ********************
        [NotMapped]
        [Obsolete("Use property 'CloneOf' instead.", true)]
        public virtual string _dc_apcln2 { get; set; }
        #endregion    end: [_dc_apcln2]
        #region **************** [dc_apclnr] ********************
        /// <summary>
        /// Curr:dc_apclnr
        /// New:ClonedUser
        /// </summary>
        [Column("dc_apclnr")]
        [Display(Name = "Cloned User")]
        public virtual string ClonedUser { get; set; }
        #endregion   
        #region **************** [_dc_apclnr] ********************
        [NotMapped]
        [Obsolete("Use property 'ClonedUser' instead.", true)]
        public virtual string _dc_apclnr { get; set; }
        #endregion    end: [_dc_apclnr]
        #region **************** [dc_apordr] ********************
        /// <summary>
        /// Curr:dc_apordr
        /// New:ApaOrderReference
        /// </summary>
        [Column("dc_apordr")]
        [Display(Name = "APA Order Reference")]
        public virtual string ApaOrderReference { get; set; }
        #endregion   
        #region **************** [_dc_apordr] ********************
        /// <summary>
        /// Points callers to ApaOrderReference, the first field that Into tests.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ApaOrderReference' instead.", true)]
        public virtual string _dc_apordr { get; set; }
        #endregion    end: [_dc_apordr]
        #region **************** [dc_aperror] ********************
        /// <summary>
        /// Curr:dc_aperror
        /// New:ErrorDetails
        /// </summary>
        [Column("dc_aperror")]
        [Display(Name = "Error Details")]
        public virtual string ErrorDetails { get; set; }
        #endregion   
        #region **************** [_dc_aperror] ********************
        /// <summary>
        /// Points callers to ErrorDetails, the last string column that SetDefaultValues clears.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ErrorDetails' instead.", true)]
        public virtual string _dc_aperror { get; set; }
        #endregion    end: [_dc_aperror]
        #region **************** [datecreated] ********************
        /// <summary>
        /// Curr:datecreated
        /// New:RecordCreationDate
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        #endregion   
        #region **************** [_datecreated] ********************
        /// <summary>
        /// Points callers to RecordCreationDate, a required non-nullable date that SetDefaultValues
        /// stamps. Fields has no member for it, so CopyRecord never copies it.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }
        #endregion    end: [_datecreated]
        #region **************** [datemodified] ********************
        /// <summary>
        /// Curr:datemodified
        /// New:RecordLastModifiedDate
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        #endregion   
        #region **************** [_datemodified] ********************
        /// <summary>
        /// Points callers to RecordLastModifiedDate. Like the creation date, it is stamped only by
        /// SetDefaultValues in this class and is never copied by Into.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }
        #endregion    end: [_datemodified]
        #region **************** [state] ********************
        /// <summary>
        /// Curr:state
        /// New:RecordStatus
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        #endregion   
        #region **************** [_state] ********************
        /// <summary>
        /// Points callers to RecordStatus, the Int16 code that RecordStatusType reads; unlike the
        /// two record dates it has a Fields member and is copied.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }
        #endregion    end: [_state]
        #endregion   

        #region **************** [OBJECT MODELS] ********************

        #region **************** [POPOrderLinesRequisition] ********************

        /// <summary>
        /// Zero or more POPOrderLines entities that are related to this entity by foreign key reference(s) dc_ref
        /// </summary>
        [Display(Name = "Collection of Requisition Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLinesRequisition { get; set; }
        #endregion   

        #region **************** [POPOrderLinesUncommitted] ********************

        /// <summary>
        /// Zero or more POPOrderLines entities that are related to this entity by foreign key reference(s) dc_ref
        /// </summary>
        [Display(Name = "Collection of Uncommitted Order Lines")]
        public virtual ICollection<POPOrderLine> POPOrderLinesUncommitted { get; set; }
        #endregion   

        #endregion   

        #region **************** [CUSTOM OBJECTS/VARIABLES/PROPERTIES] ********************

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The Enum record status.</value>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The local constants give the codes names; they must match the literals in the
                // setter below and the 1 written by SetDefaultValues.
                const Int16 active = 1;
                const Int16 deleted = 2;
                const Int16 rtTran = 3;

                // Worked cases: RecordStatus 1 gives Active, 2 gives Deleted and 3 gives
                // Transaction, while 0 (a record built without defaults) or any other value gives
                // UnknownType.
                if (RecordStatus == active)
                    return (RecordStatusTypes.Active);

                if (RecordStatus == deleted)
                    return (RecordStatusTypes.Deleted);

                if (RecordStatus == rtTran)
                    return (RecordStatusTypes.Transaction);

                return (RecordStatusTypes.UnknownType);
            }

            // Only Active and Deleted are written. Assigning Transaction or UnknownType falls
            // through the switch and leaves RecordStatus unchanged, so reading back may not return
            // the value just assigned.
            set
            {
                switch (value)
                {
                    // Active and Deleted write the same codes that the getter reads back as those
                    // states.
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
        /// Computed version of OnOrder
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "On Order")]
        public POPUncommittedDocumentOnOrderEnums OnOrderEnum
        {
            // Maps the decimal OnOrder to an enum by exact equality, so a stored value such as 1.5
            // or 7, both inside the 0 to 9 Range, returns Unknown.
            get
            {
                if (OnOrder == 0)
                    return POPUncommittedDocumentOnOrderEnums.NotOrdered;

                if (OnOrder == 1)
                    return POPUncommittedDocumentOnOrderEnums.Progress;

                if (OnOrder == 2)
                    return POPUncommittedDocumentOnOrderEnums.Ordered;

                // Codes 3 and 4 map to PProgressed and PurchaseOrdered; the text property shows
                // code 3 as "P/Progressed".
                if (OnOrder == 3)
                    return POPUncommittedDocumentOnOrderEnums.PProgressed;

                if (OnOrder == 4)
                    return POPUncommittedDocumentOnOrderEnums.PurchaseOrdered;
         
                return POPUncommittedDocumentOnOrderEnums.Unknown;
            }

            // Writes 0 to 4 back for the five named members. Unknown matches no case and leaves
            // OnOrder unchanged, so setting Unknown and then reading returns whatever code was
            // already there.
            set
            {
                switch (value)
                {
                    // NotOrdered writes 0, the same value a new entity already holds, because
                    // SetDefaultValues does not set OnOrder.
                    case POPUncommittedDocumentOnOrderEnums.NotOrdered:
                        OnOrder = 0;
                        break;
                    case POPUncommittedDocumentOnOrderEnums.Progress:
                        OnOrder = 1;
                        break;
                    case POPUncommittedDocumentOnOrderEnums.Ordered:
                        OnOrder = 2;
                        break;
                    case POPUncommittedDocumentOnOrderEnums.PProgressed:
                        OnOrder = 3;
                        break;
                    case POPUncommittedDocumentOnOrderEnums.PurchaseOrdered:
                        OnOrder = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// Computed version of OnOrder Text
        /// </summary>
        [Computed]
        [Display(Name = "On Order")]
        public virtual string OnOrderDisplayText
        {
            // Gives text for the same 0 to 4 codes as OnOrderEnum, using separate literals, so a
            // new code needs a branch in both places; any other value gives an empty string. It
            // has only a getter, so it cannot be assigned.
            get
            {
                // Code 0 reads as "Not on Order" here but as NotOrdered in the enum.
                if (OnOrder == 0)
                    return "Not on Order";

                if (OnOrder == 1)
                    return "Progress";

                if (OnOrder == 2)
                    return "Ordered";

                if (OnOrder == 3)
                    return "P/Progressed";

                if (OnOrder == 4)
                    return "Purchase Ordered";

                return "";
            }

        }


        /// <summary>
        /// Computed version of PrintStatus
        /// </summary>
        [Computed]
        [NotMapped]
        [Display(Name = "Print Status")]
        public POPUncommittedDocumentPrintStatusEnums PrintStatusEnum
        {
            // Each test trims PrintStatus, so surrounding blanks are ignored: " P" gives Printed
            // and a blank-only value gives NotPrinted. PrintStatus must be non-null for Trim,
            // which SetDefaultValues ensures and the parameterless constructor does not.
            get
            {
                // Empty after trimming is the not-printed state, matching the empty string that
                // SetDefaultValues and the NotPrinted setter case write.
                if (PrintStatus.Trim() == (""))
                    return POPUncommittedDocumentPrintStatusEnums.NotPrinted;

                if (PrintStatus.Trim() == ("E"))
                    return POPUncommittedDocumentPrintStatusEnums.Emailed;

                if (PrintStatus.Trim() == ("F"))
                    return POPUncommittedDocumentPrintStatusEnums.File;

                if (PrintStatus.Trim() == ("P"))
                    return POPUncommittedDocumentPrintStatusEnums.Printed;

                if (PrintStatus.Trim() == ("R"))
                    return POPUncommittedDocumentPrintStatusEnums.Reprinted;

                // S is the code for Viewed. The string comparison is case-sensitive, so a
                // lower-case s falls through to Unknown.
                if (PrintStatus.Trim() == ("S"))
                    return POPUncommittedDocumentPrintStatusEnums.Viewed;

                // Anything else, including codes longer than one letter, gives Unknown.
                return POPUncommittedDocumentPrintStatusEnums.Unknown;
            }

            // Writes the single letter without padding; Unknown has no case here and leaves
            // PrintStatus as it was.
            set
            {
                switch (value)
                {
                    case POPUncommittedDocumentPrintStatusEnums.NotPrinted:
                        // Writing the empty string rather than null lets later reads of
                        // PrintStatusEnum call Trim without a NullReferenceException.
                        PrintStatus = ("");
                        break;
                    case POPUncommittedDocumentPrintStatusEnums.Emailed:
                        PrintStatus = ("E");
                        break;
                    case POPUncommittedDocumentPrintStatusEnums.File:
                        PrintStatus = ("F");
                        break;
                    case POPUncommittedDocumentPrintStatusEnums.Printed:
                        PrintStatus = ("P");
                        break;
                    case POPUncommittedDocumentPrintStatusEnums.Reprinted:
                        PrintStatus = ("R");
                        break;
                    case POPUncommittedDocumentPrintStatusEnums.Viewed:
                        PrintStatus = ("S");
                        break;
                }
            }
        }

        /// <summary>
        /// Computed version of PrintStatus Text
        /// </summary>
        [Computed]
        [Display(Name = "Print Status")]
        public virtual string PrintStatusDisplayText
        {
            // Uses the same codes and trimming as PrintStatusEnum but returns text; the two lists
            // are separate, so a new code needs a branch in each.
            get
            {
                if (PrintStatus.Trim() == (""))
                    return "Not Printed";

                if (PrintStatus.Trim() == ("E"))
                    return "Emailed";

                if (PrintStatus.Trim() == ("F"))
                    return "File";

                if (PrintStatus.Trim() == ("P"))
                    return "Printed";

                if (PrintStatus.Trim() == ("R"))
                    return "RePrinted";

                if (PrintStatus.Trim() == ("S"))
                    return "Viewed";

                // An unrecognised code shows as empty text, whereas an empty code shows as "Not
                // Printed".
                return "";
            }

        }
        #endregion    
        #endregion
        #region *********************************** [CLASS METHODS/HANDLERS] ***********************************
        /// <summary>
        /// Builder returned by CopyRecord. It holds the source entity and two field lists, and Into
        /// copies a field when it is not excluded and either no fields were included or it was
        /// included. The list setters return the request so calls chain, for example
        /// doc.CopyRecord().ExceptFields(Fields.DocumentReference).AsPOPUncommittedDocument().
        /// </summary>
        public class POPUncommittedDocumentCopyRecordRequest
        {
            /// <summary>
            /// The entity record to copy details from
            /// </summary>
            private POPUncommittedDocument ParentEntity { get; set; }

            private POPUncommittedDocument TemplateSalesAccount { get; set; }

            /// <summary>
            /// Fields to include
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Fields to exclude
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// Keeps a reference to the entity, not a snapshot, so Into copies the values it holds
            /// at the moment Into runs.
            /// </summary>
            public POPUncommittedDocumentCopyRecordRequest(POPUncommittedDocument entity)
            {
                ParentEntity = entity;
            }

            /// <summary>
            /// Replaces the include list rather than extending it, so a second WithFields call
            /// discards the first. The required first argument means at least one field is always
            /// given, so any call switches the request from copying all fields to copying only
            /// these.
            /// </summary>
            public POPUncommittedDocumentCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // The params array becomes the list and the first field is appended after it.
                // Order does not matter because Into tests only membership, and a field given
                // twice is harmless.
                this.IncludedFields = fields.ToList();
                this.IncludedFields.Add(field);
                // Returning this lets ExceptFields, Into or AsPOPUncommittedDocument follow in the
                // same chain.
                return this;
            }

            /// <summary>
            /// Replaces the exclude list the same way. Exclusion wins over inclusion, so
            /// WithFields(Fields.Contact, Fields.Comments).ExceptFields(Fields.Comments) copies
            /// only Contact.
            /// </summary>
            public POPUncommittedDocumentCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // As with WithFields, the first argument is required, so each call excludes at
                // least one field.
                this.ExcludedFields = fields.ToList();
                this.ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Copies each selected field from the source onto the given entity, one block per
            /// Fields member, in the enum's alphabetical order. RecordId, RecordCreationDate,
            /// RecordLastModifiedDate, ParentContext and both order line collections have no Fields
            /// member and are never copied, so the target keeps its own. The target must be
            /// non-null whenever at least one field is selected.
            /// </summary>
            public void Into(POPUncommittedDocument template)
            {
                // Every block follows this pattern. With an empty include list and an exclude list
                // holding only DocumentReference, this test passes here and fails only in the
                // DocumentReference block. A new Fields member needs its own block or it is never
                // copied.
                if (!this.ExcludedFields.Contains(Fields.ApaOrderReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApaOrderReference)))
                    template.ApaOrderReference = ParentEntity.ApaOrderReference;

                if (!this.ExcludedFields.Contains(Fields.ApaStatusModified) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApaStatusModified)))
                    template.ApaStatusModified = ParentEntity.ApaStatusModified;

                if (!this.ExcludedFields.Contains(Fields.ApOrderStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApOrderStatus)))
                    template.ApOrderStatus = ParentEntity.ApOrderStatus;

                if (!this.ExcludedFields.Contains(Fields.ClonedBy) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ClonedBy)))
                    template.ClonedBy = ParentEntity.ClonedBy;

                if (!this.ExcludedFields.Contains(Fields.ClonedUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ClonedUser)))
                    template.ClonedUser = ParentEntity.ClonedUser;

                if (!this.ExcludedFields.Contains(Fields.CloneOf) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CloneOf)))
                    template.CloneOf = ParentEntity.CloneOf;

                if (!this.ExcludedFields.Contains(Fields.Comments) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Comments)))
                    template.Comments = ParentEntity.Comments;

                if (!this.ExcludedFields.Contains(Fields.Contact) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Contact)))
                    template.Contact = ParentEntity.Contact;

                if (!this.ExcludedFields.Contains(Fields.CurrencyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CurrencyCode)))
                    template.CurrencyCode = ParentEntity.CurrencyCode;

                // Only the nullable DateCreated column is copied here; the required
                // RecordCreationDate is not part of the copy.
                if (!this.ExcludedFields.Contains(Fields.DateCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateCreated)))
                    template.DateCreated = ParentEntity.DateCreated;

                if (!this.ExcludedFields.Contains(Fields.DateLastAmendment) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateLastAmendment)))
                    template.DateLastAmendment = ParentEntity.DateLastAmendment;

                if (!this.ExcludedFields.Contains(Fields.DateRequired) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DateRequired)))
                    template.DateRequired = ParentEntity.DateRequired;

                if (!this.ExcludedFields.Contains(Fields.DecimalPlaces) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DecimalPlaces)))
                    template.DecimalPlaces = ParentEntity.DecimalPlaces;

                if (!this.ExcludedFields.Contains(Fields.DeliveryAddress1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddress1)))
                    template.DeliveryAddress1 = ParentEntity.DeliveryAddress1;

                if (!this.ExcludedFields.Contains(Fields.DeliveryAddress2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddress2)))
                    template.DeliveryAddress2 = ParentEntity.DeliveryAddress2;

                if (!this.ExcludedFields.Contains(Fields.DeliveryAddress3) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddress3)))
                    template.DeliveryAddress3 = ParentEntity.DeliveryAddress3;

                if (!this.ExcludedFields.Contains(Fields.DeliveryAddress4) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryAddress4)))
                    template.DeliveryAddress4 = ParentEntity.DeliveryAddress4;

                if (!this.ExcludedFields.Contains(Fields.DeliveryFaxNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryFaxNumber)))
                    template.DeliveryFaxNumber = ParentEntity.DeliveryFaxNumber;

                if (!this.ExcludedFields.Contains(Fields.DeliveryName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryName)))
                    template.DeliveryName = ParentEntity.DeliveryName;

                if (!this.ExcludedFields.Contains(Fields.DeliveryPhoneNumber) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryPhoneNumber)))
                    template.DeliveryPhoneNumber = ParentEntity.DeliveryPhoneNumber;

                if (!this.ExcludedFields.Contains(Fields.DeliveryPostCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeliveryPostCode)))
                    template.DeliveryPostCode = ParentEntity.DeliveryPostCode;

                if (!this.ExcludedFields.Contains(Fields.DenialReason) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DenialReason)))
                    template.DenialReason = ParentEntity.DenialReason;

                // DocumentReference is copied by default like any other field, so a plain copy
                // gives the target the same reference as the source unless that field is excluded.
                if (!this.ExcludedFields.Contains(Fields.DocumentReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DocumentReference)))
                    template.DocumentReference = ParentEntity.DocumentReference;

                if (!this.ExcludedFields.Contains(Fields.ErrorDetails) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ErrorDetails)))
                    template.ErrorDetails = ParentEntity.ErrorDetails;

                // ExchangeRate, MuliplyIndicator and DecimalPlaces are separate blocks; copying
                // CurrencyCode without them leaves the target's own rate values in place.
                if (!this.ExcludedFields.Contains(Fields.ExchangeRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ExchangeRate)))
                    template.ExchangeRate = ParentEntity.ExchangeRate;

                if (!this.ExcludedFields.Contains(Fields.IntendedWarehouseReference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IntendedWarehouseReference)))
                    template.IntendedWarehouseReference = ParentEntity.IntendedWarehouseReference;

                if (!this.ExcludedFields.Contains(Fields.MuliplyIndicator) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.MuliplyIndicator)))
                    template.MuliplyIndicator = ParentEntity.MuliplyIndicator;

                if (!this.ExcludedFields.Contains(Fields.NarrativeLine1) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NarrativeLine1)))
                    template.NarrativeLine1 = ParentEntity.NarrativeLine1;

                if (!this.ExcludedFields.Contains(Fields.NarrativeLine2) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NarrativeLine2)))
                    template.NarrativeLine2 = ParentEntity.NarrativeLine2;

                // OnOrder is copied as its raw decimal, so the target reports the same OnOrderEnum
                // and OnOrderDisplayText as the source.
                if (!this.ExcludedFields.Contains(Fields.OnOrder) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OnOrder)))
                    template.OnOrder = ParentEntity.OnOrder;

                if (!this.ExcludedFields.Contains(Fields.OriginatorEmail) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OriginatorEmail)))
                    template.OriginatorEmail = ParentEntity.OriginatorEmail;

                if (!this.ExcludedFields.Contains(Fields.OverallDiscount) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OverallDiscount)))
                    template.OverallDiscount = ParentEntity.OverallDiscount;

                // Printed and PrintStatus are separate blocks, so one can be copied without the
                // other.
                if (!this.ExcludedFields.Contains(Fields.Printed) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Printed)))
                    template.Printed = ParentEntity.Printed;

                if (!this.ExcludedFields.Contains(Fields.PrintStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PrintStatus)))
                    template.PrintStatus = ParentEntity.PrintStatus;

                if (!this.ExcludedFields.Contains(Fields.PurchaseAccountCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PurchaseAccountCode)))
                    template.PurchaseAccountCode = ParentEntity.PurchaseAccountCode;

                if (!this.ExcludedFields.Contains(Fields.RecalledBy) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecalledBy)))
                    template.RecalledBy = ParentEntity.RecalledBy;

                if (!this.ExcludedFields.Contains(Fields.RecalledDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecalledDate)))
                    template.RecalledDate = ParentEntity.RecalledDate;

                // RecordStatus is copied as its raw Int16 code, so a source marked Deleted yields
                // a Deleted target unless the field is excluded.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;

                if (!this.ExcludedFields.Contains(Fields.Reference) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Reference)))
                    template.Reference = ParentEntity.Reference;

                // TimeCreated and UserCreated are copied like ordinary fields, so a full copy
                // carries the source's creation time and user onto the target.
                if (!this.ExcludedFields.Contains(Fields.TimeCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeCreated)))
                    template.TimeCreated = ParentEntity.TimeCreated;

                if (!this.ExcludedFields.Contains(Fields.TimeLastAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TimeLastAmended)))
                    template.TimeLastAmended = ParentEntity.TimeLastAmended;

                // TotalValue is copied as stored and is not recalculated from anything on the
                // target.
                if (!this.ExcludedFields.Contains(Fields.TotalValue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TotalValue)))
                    template.TotalValue = ParentEntity.TotalValue;

                if (!this.ExcludedFields.Contains(Fields.UserCreated) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserCreated)))
                    template.UserCreated = ParentEntity.UserCreated;

                if (!this.ExcludedFields.Contains(Fields.UserLastAmended) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.UserLastAmended)))
                    template.UserLastAmended = ParentEntity.UserLastAmended;
            }

            /// <summary>
            /// Builds a new entity and fills it through Into. With a context on the source, the
            /// entity comes from the context's GetNewPOPUncommittedDocument; without one it is a
            /// bare entity, and any field not copied keeps its CLR default (null strings, 0,
            /// false), so copying only Contact leaves PrintStatus null.
            /// </summary>
            public POPUncommittedDocument AsPOPUncommittedDocument()
            {
                POPUncommittedDocument template;
                // ParentContext is typed on the base class, hence the cast to CompanyDatabase
                // before calling its factory.
                if (this.ParentEntity.ParentContext != null)
                    template = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPOPUncommittedDocument(false, true);
                else
                    template = new POPUncommittedDocument();

                // Into runs after construction, so copied values overwrite whatever the factory or
                // constructor put in those fields, and uncopied ones keep it.
                this.Into(template);

                // Nothing in this method saves the entity.
                return template;
            }
        }

        /// <summary>
        /// One member for each column that Into can copy, with each summary naming its column; the
        /// two record dates and RecordId have no member. Renaming a member means changing its block
        /// in Into and every WithFields or ExceptFields call that names it.
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// dc_apordr
            /// </summary>
            ApaOrderReference,
            /// <summary>
            /// dc_apsmod
            /// </summary>
            ApaStatusModified,
            /// <summary>
            /// dc_apstat
            /// </summary>
            ApOrderStatus,
            /// <summary>
            /// dc_apcln1
            /// </summary>
            ClonedBy,
            /// <summary>
            /// dc_apclnr
            /// </summary>
            ClonedUser,
            /// <summary>
            /// dc_apcln2
            /// </summary>
            CloneOf,
            /// <summary>
            /// sq_memo
            /// </summary>
            Comments,
            /// <summary>
            /// dc_contact
            /// </summary>
            Contact,
            /// <summary>
            /// dc_currcy
            /// </summary>
            CurrencyCode,
            /// <summary>
            /// sq_crdate
            /// </summary>
            DateCreated,
            /// <summary>
            /// sq_amdate
            /// </summary>
            DateLastAmendment,
            /// <summary>
            /// dc_reqdat
            /// </summary>
            DateRequired,
            /// <summary>
            /// dc_dplace
            /// </summary>
            DecimalPlaces,
            /// <summary>
            /// dc_delad1
            /// </summary>
            DeliveryAddress1,
            /// <summary>
            /// dc_delad2
            /// </summary>
            DeliveryAddress2,
            /// <summary>
            /// dc_delad3
            /// </summary>
            DeliveryAddress3,
            /// <summary>
            /// dc_delad4
            /// </summary>
            DeliveryAddress4,
            /// <summary>
            /// dc_delfax
            /// </summary>
            DeliveryFaxNumber,
            /// <summary>
            /// dc_delnam
            /// </summary>
            DeliveryName,
            /// <summary>
            /// dc_deltele
            /// </summary>
            DeliveryPhoneNumber,
            /// <summary>
            /// dc_deladpc
            /// </summary>
            DeliveryPostCode,
            /// <summary>
            /// dc_denial
            /// </summary>
            DenialReason,
            /// <summary>
            /// dc_ref
            /// </summary>
            DocumentReference,
            /// <summary>
            /// dc_aperror
            /// </summary>
            ErrorDetails,
            /// <summary>
            /// dc_exrate
            /// </summary>
            ExchangeRate,
            /// <summary>
            /// dc_cwcode
            /// </summary>
            IntendedWarehouseReference,
            /// <summary>
            /// dc_exmult
            /// </summary>
            MuliplyIndicator,
            /// <summary>
            /// dc_narr1
            /// </summary>
            NarrativeLine1,
            /// <summary>
            /// dc_narr2
            /// </summary>
            NarrativeLine2,
            /// <summary>
            /// dc_onorder
            /// </summary>
            OnOrder,
            /// <summary>
            /// dc_apemail
            /// </summary>
            OriginatorEmail,
            /// <summary>
            /// dc_odisc
            /// </summary>
            OverallDiscount,
            /// <summary>
            /// dc_printed
            /// </summary>
            Printed,
            /// <summary>
            /// dc_prnstat
            /// </summary>
            PrintStatus,
            /// <summary>
            /// dc_account
            /// </summary>
            PurchaseAccountCode,
            /// <summary>
            /// dc_apreca
            /// </summary>
            RecalledBy,
            /// <summary>
            /// dc_aprecdt
            /// </summary>
            RecalledDate,
            /// <summary>
            /// state
            /// </summary>
            RecordStatus,
            /// <summary>
            /// dc_ref2
            /// </summary>
            Reference,
            /// <summary>
            /// sq_crtime
            /// </summary>
            TimeCreated,
            /// <summary>
            /// sq_amtime
            /// </summary>
            TimeLastAmended,
            /// <summary>
            /// dc_totval
            /// </summary>
            TotalValue,
            /// <summary>
            /// sq_cruser
            /// </summary>
            UserCreated,
            /// <summary>
            /// sq_amuser
            /// </summary>
            UserLastAmended
        }
        #endregion
    }
}
