/*
 * Maps one header row of the iwxhead table to an entity with a typed property for each column, and
 * supports defaulting, id assignment and field-selective copying. A caller usually builds an
 * instance through the three-argument constructor. It attaches the company context and can
 * optionally fill defaults and a new record id. Numeric codes for record state and mobile order
 * status are read and written through enum-typed and text properties that translate fixed values.
 * Copying goes through a nested request object: CopyRecord captures the source, WithFields and
 * ExceptFields filter by the Fields enum, and Into or AsPegasusWebXchangeMobileOrderHeader do the
 * property-by-property transfer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// The table name here must match the literal returned by GetTableName and
    /// GetDatabaseTableName. The three are separate strings, so renaming only one leaves the
    /// attribute mapping and the name-returning methods disagreeing.
    /// </summary>
    [Table("iwxhead")]
    [DebuggerDisplay("PegasusWebXchangeMobileOrderHeader [DocumentNumber={DocumentNumber}, SalesAccountCode={SalesAccountCode}, CustomerName={CustomerName}]")]
    public class PegasusWebXchangeMobileOrderHeader : CoreModelClass
    {
        /// <summary>
        /// Returns the name of the current database table.
        /// </summary>
        /// <returns>Name of table</returns>
        public override string GetTableName()
        {
            // Returns the same literal as the static GetDatabaseTableName, so code with an
            // instance and code with only the type get one name.
            return "iwxhead";
        }

        /// <summary>
        /// Returns the name of the current database table.
        /// </summary>
        /// <returns>Name of table</returns>
        public static string GetDatabaseTableName()
        {
            // Static counterpart for code that has the type but no instance, for example when
            // building queries before any record exists.
            return "iwxhead";
        }

        /// <summary>
        /// PegasusWebXchangeMobileOrderHeader default constructor.
        /// </summary>
        public PegasusWebXchangeMobileOrderHeader()
        {
        }

        /// <summary>
        /// PegasusWebXchangeMobileOrderHeader constructor.
        /// </summary>
        /// <param name="parentContext">Company database parent context class instance</param>
        /// <param name="setDefaultValues">Set property values to their default values</param>
        /// <param name="setRecordNewId">Set a new record Id</param>
        public PegasusWebXchangeMobileOrderHeader(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            {
                // The context is stored before either optional step runs. With both flags false,
                // the result differs from the parameterless constructor only by having
                // ParentContext set: strings stay null, dates keep their defaults and RecordStatus
                // is 0.
                ParentContext = parentContext;
                if (setDefaultValues)
                    SetDefaultValues();

                // The id is independent of the defaults, so one can be requested without the
                // other; for example (context, false, true) gives a fresh RecordId on an otherwise
                // blank object.
                if (setRecordNewId)
                    SetNewRecordId();
            };
        }

        /// <summary>
        /// Set any default values for the class properties.
        /// </summary>
        public void SetDefaultValues()
        {
            {
                // All twenty String columns get an empty string rather than null. The nullable
                // dates Date, DueDate, CreationDate and AmendmentDate are not touched, and neither
                // are decimals or booleans, so on a new object those stay null, 0 and false.
                DocumentNumber = "";
                SalesAccountCode = "";
                CustomerName = "";
                AddressLine1 = "";
                AddressLine2 = "";
                AddressLine3 = "";
                AddressLine4 = "";
                PostCode = "";
                CustomerReference = "";
                DeliveryAddrLine1 = "";
                DeliveryAddrLine2 = "";
                DeliveryAddrLine3 = "";
                DeliveryAddrLine4 = "";
                DeliveryAddrLine5 = "";
                DelAddrPostCode = "";
                NarrativeLine1 = "";
                NarrativeLine2 = "";
                Memo = "";
                RaisedBy = "";
                Comment = "";
                // Both audit dates are filled from the base class Now helper, so the two
                // OperaRequired date properties hold a real value instead of default(DateTime).
                RecordCreationDate = Now();
                RecordLastModifiedDate = Now();
                // Code 1 is what RecordStatusType reads as Active. MobileOrderStatus is not set
                // here, so a defaulted header reports MobileOrderStatusEnum as Unknown and an
                // empty MobileOrderStatusDisplayText until it is assigned 2, 3 or 4.
                RecordStatus = (Int16)1;
            }
        }

        /// <summary>
        /// Creates a new record id value.
        /// </summary>
        public void SetNewRecordId()
        {
            // Overwrites any existing RecordId, so calling this on a loaded record gives it a new
            // identity; NewId comes from the base class.
            RecordId = NewId();
        }

        /// <summary>
        /// Initialises a request to duplicate the details of a PegasusWebXchangeMobileOrderHeader object instance.
        /// <para>Call <see cref="PegasusWebXchangeMobileOrderHeaderCopyRecordRequest.Into(PegasusWebXchangeMobileOrderHeader)"/> to complete the request.</para>
        /// </summary>
        /// <returns>PegasusWebXchangeMobileOrderHeaderCopyRecordRequest class instance</returns>
        public PegasusWebXchangeMobileOrderHeaderCopyRecordRequest CopyRecord()
        {
            // Only captures this instance as the source; no values move until Into or
            // AsPegasusWebXchangeMobileOrderHeader is called on the returned request. Changes made
            // to this object in between are therefore included in the copy.
            return new PegasusWebXchangeMobileOrderHeaderCopyRecordRequest(this);
        }

        /// <summary>
        /// Column binds the property to its table column and Display supplies its label; every
        /// mapped property below follows this pattern.
        /// </summary>
        [Column("ii_doc")]
        [Display(Name = "Document number")]
        public virtual String DocumentNumber { get; set; }
        /// <summary>
        /// Obsolete with its error flag set to true makes any use of this column-named property a
        /// compile error that names the replacement. NotMapped keeps it out of the table mapping,
        /// so only DocumentNumber binds to the column; each underscore-prefixed twin below works
        /// the same way.
        /// </summary>
        [NotMapped]
        [Obsolete("Use property '" + nameof(DocumentNumber) + "' instead.", true)]
        public virtual String _ii_doc { get; set; }

        [Column("ii_account")]
        [Display(Name = "Account")]
        public virtual String SalesAccountCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(SalesAccountCode) + "' instead.", true)]
        public virtual String _ii_account { get; set; }

        [Column("ii_name")]
        [Display(Name = "Customer name")]
        public virtual String CustomerName { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(CustomerName) + "' instead.", true)]
        public virtual String _ii_name { get; set; }

        [Column("ii_addr1")]
        [Display(Name = "Address line 1")]
        public virtual String AddressLine1 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(AddressLine1) + "' instead.", true)]
        public virtual String _ii_addr1 { get; set; }

        [Column("ii_addr2")]
        [Display(Name = "Address line 2")]
        public virtual String AddressLine2 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(AddressLine2) + "' instead.", true)]
        public virtual String _ii_addr2 { get; set; }

        [Column("ii_addr3")]
        [Display(Name = "Address line 3")]
        public virtual String AddressLine3 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(AddressLine3) + "' instead.", true)]
        public virtual String _ii_addr3 { get; set; }

        [Column("ii_addr4")]
        [Display(Name = "Address line 4")]
        public virtual String AddressLine4 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(AddressLine4) + "' instead.", true)]
        public virtual String _ii_addr4 { get; set; }

        [Column("ii_addpc")]
        [Display(Name = "Post code")]
        public virtual String PostCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(PostCode) + "' instead.", true)]
        public virtual String _ii_addpc { get; set; }

        /// <summary>
        /// Nullable, so a header can have no date; SetDefaultValues leaves it null and Into copies
        /// a null as it is.
        /// </summary>
        [Column("ii_date")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Date) + "' instead.", true)]
        public virtual DateTime? _ii_date { get; set; }

        [Column("ii_custref")]
        [Display(Name = "Customer reference")]
        public virtual String CustomerReference { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(CustomerReference) + "' instead.", true)]
        public virtual String _ii_custref { get; set; }

        /// <summary>
        /// There are five delivery lines against four main address lines. Each has its own Fields
        /// member, so delivery and main address lines can be copied or excluded separately.
        /// </summary>
        [Column("ii_delad1")]
        [Display(Name = "Delivery addr. line 1")]
        public virtual String DeliveryAddrLine1 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DeliveryAddrLine1) + "' instead.", true)]
        public virtual String _ii_delad1 { get; set; }

        [Column("ii_delad2")]
        [Display(Name = "Delivery addr. line 2")]
        public virtual String DeliveryAddrLine2 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DeliveryAddrLine2) + "' instead.", true)]
        public virtual String _ii_delad2 { get; set; }

        [Column("ii_delad3")]
        [Display(Name = "Delivery addr. line 3")]
        public virtual String DeliveryAddrLine3 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DeliveryAddrLine3) + "' instead.", true)]
        public virtual String _ii_delad3 { get; set; }

        [Column("ii_delad4")]
        [Display(Name = "Delivery addr. line 4")]
        public virtual String DeliveryAddrLine4 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DeliveryAddrLine4) + "' instead.", true)]
        public virtual String _ii_delad4 { get; set; }

        [Column("ii_delad5")]
        [Display(Name = "Delivery addr. line 5")]
        public virtual String DeliveryAddrLine5 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DeliveryAddrLine5) + "' instead.", true)]
        public virtual String _ii_delad5 { get; set; }

        [Column("ii_deladpc")]
        [Display(Name = "Del. addr. post code")]
        public virtual String DelAddrPostCode { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DelAddrPostCode) + "' instead.", true)]
        public virtual String _ii_deladpc { get; set; }

        /// <summary>
        /// Range is enforced only when DataAnnotations validation runs, not on assignment. The
        /// bounds are parsed as Decimal from the strings, so -9999 and 99999 both pass and 100000
        /// fails.
        /// </summary>
        [Column("ii_sdis1")]
        [Display(Name = "Sett1 disc.")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Sett1Discount { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett1Discount) + "' instead.", true)]
        public virtual Decimal _ii_sdis1 { get; set; }

        /// <summary>
        /// Day counts are validated within -9 to 99; for example 30 passes and 120 does not.
        /// </summary>
        [Column("ii_sdays1")]
        [Display(Name = "Sett1 disc. Days")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Sett1DiscountDays { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett1DiscountDays) + "' instead.", true)]
        public virtual Decimal _ii_sdays1 { get; set; }

        [Column("ii_sdis2")]
        [Display(Name = "Sett2 disc.")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Sett2Discount { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett2Discount) + "' instead.", true)]
        public virtual Decimal _ii_sdis2 { get; set; }

        [Column("ii_sdays2")]
        [Display(Name = "Sett2 disc. Days")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Sett2DiscountDays { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett2DiscountDays) + "' instead.", true)]
        public virtual Decimal _ii_sdays2 { get; set; }

        [Column("ii_odisc")]
        [Display(Name = "Overall disc.")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OverallDiscount { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OverallDiscount) + "' instead.", true)]
        public virtual Decimal _ii_odisc { get; set; }

        [Column("ii_narr1")]
        [Display(Name = "Narrative line 1")]
        public virtual String NarrativeLine1 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(NarrativeLine1) + "' instead.", true)]
        public virtual String _ii_narr1 { get; set; }

        [Column("ii_narr2")]
        [Display(Name = "Narrative line 2")]
        public virtual String NarrativeLine2 { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(NarrativeLine2) + "' instead.", true)]
        public virtual String _ii_narr2 { get; set; }

        /// <summary>
        /// Wider bounds than the discount fields: up to twelve nines above zero and eleven below,
        /// so order totals are not limited to the five-digit discount range.
        /// </summary>
        [Column("ii_exvat")]
        [Display(Name = "Total exc. VAT")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal TotalExcVat { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(TotalExcVat) + "' instead.", true)]
        public virtual Decimal _ii_exvat { get; set; }

        [Column("ii_memo")]
        [Display(Name = "Memo")]
        public virtual String Memo { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Memo) + "' instead.", true)]
        public virtual String _ii_memo { get; set; }

        [Column("ii_due")]
        [Display(Name = "Due date")]
        public virtual DateTime? DueDate { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(DueDate) + "' instead.", true)]
        public virtual DateTime? _ii_due { get; set; }

        [Column("ii_raised")]
        [Display(Name = "Raised By")]
        public virtual String RaisedBy { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(RaisedBy) + "' instead.", true)]
        public virtual String _ii_raised { get; set; }

        [Column("ii_odovr")]
        [Display(Name = "Overall disc. ovr.")]
        public virtual Boolean OverallDiscountOvr { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OverallDiscountOvr) + "' instead.", true)]
        public virtual Boolean _ii_odovr { get; set; }

        [Column("ii_s1ovr")]
        [Display(Name = "Sett1. disc. ovr.")]
        public virtual Boolean Sett1DiscountOvr { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett1DiscountOvr) + "' instead.", true)]
        public virtual Boolean _ii_s1ovr { get; set; }

        [Column("ii_sd1ovr")]
        [Display(Name = "Sett1. Days ovr.")]
        public virtual Boolean Sett1DaysOvr { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett1DaysOvr) + "' instead.", true)]
        public virtual Boolean _ii_sd1ovr { get; set; }

        [Column("ii_s2ovr")]
        [Display(Name = "Sett2. disc. ovr.")]
        public virtual Boolean Sett2DiscountOvr { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett2DiscountOvr) + "' instead.", true)]
        public virtual Boolean _ii_s2ovr { get; set; }

        [Column("ii_sd2ovr")]
        [Display(Name = "Sett2. Days ovr.")]
        public virtual Boolean Sett2DaysOvr { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Sett2DaysOvr) + "' instead.", true)]
        public virtual Boolean _ii_sd2ovr { get; set; }

        [Column("ii_lpovr")]
        [Display(Name = "Line price ovr.")]
        public virtual Boolean LinePriceOvr { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(LinePriceOvr) + "' instead.", true)]
        public virtual Boolean _ii_lpovr { get; set; }

        [Column("ii_ldovr")]
        [Display(Name = "Line disc. ovr.")]
        public virtual Boolean LineDiscountOvr { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(LineDiscountOvr) + "' instead.", true)]
        public virtual Boolean _ii_ldovr { get; set; }

        /// <summary>
        /// Stored as Decimal and validated within 0 to 9, but the enum and text properties below
        /// recognise only 2, 3 and 4. Any other value, including a fractional one such as 2.5,
        /// reads as Unknown and as empty text.
        /// </summary>
        [Column("ii_status")]
        [Display(Name = "Mobile order status")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal MobileOrderStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(MobileOrderStatus) + "' instead.", true)]
        public virtual Decimal _ii_status { get; set; }

        [Column("ii_cmt")]
        [Display(Name = "Comment")]
        public virtual String Comment { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(Comment) + "' instead.", true)]
        public virtual String _ii_cmt { get; set; }

        [Column("ii_hidden")]
        [Display(Name = "Hidden on device")]
        public virtual Boolean HiddenOnDevice { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(HiddenOnDevice) + "' instead.", true)]
        public virtual Boolean _ii_hidden { get; set; }

        [Column("ii_said")]
        [Display(Name = "Sales App ID")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SalesAppId { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(SalesAppId) + "' instead.", true)]
        public virtual Decimal _ii_said { get; set; }

        /// <summary>
        /// These nullable creation and amendment columns are distinct from RecordCreationDate and
        /// RecordLastModifiedDate, which SetDefaultValues fills and the copy request never
        /// transfers.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation date")]
        public virtual DateTime? CreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(CreationDate) + "' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "Amendment date")]
        public virtual DateTime? AmendmentDate { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(AmendmentDate) + "' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// Uses the same wide bounds as TotalExcVat, unlike OverallDiscount, whose bounds are -9999
        /// to 99999.
        /// </summary>
        [Column("ii_overval")]
        [Display(Name = "Overall Disc. Value")]
        [Range(typeof(Decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OverallDiscountValue { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OverallDiscountValue) + "' instead.", true)]
        public virtual Decimal _ii_overval { get; set; }

        /// <summary>
        /// The Original columns are separate from the current settlement values and each has its
        /// own check in Into, so excluding Sett1Discount does not also exclude
        /// OriginalSett1Discount.
        /// </summary>
        [Column("ii_osdis1")]
        [Display(Name = "Original sett1 disc.")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OriginalSett1Discount { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OriginalSett1Discount) + "' instead.", true)]
        public virtual Decimal _ii_osdis1 { get; set; }

        [Column("ii_osdays1")]
        [Display(Name = "Original sett1 days")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OriginalSett1Days { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OriginalSett1Days) + "' instead.", true)]
        public virtual Decimal _ii_osdays1 { get; set; }

        [Column("ii_osdis2")]
        [Display(Name = "Original sett2 disc.")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OriginalSett2Discount { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OriginalSett2Discount) + "' instead.", true)]
        public virtual Decimal _ii_osdis2 { get; set; }

        [Column("ii_osdays2")]
        [Display(Name = "Original sett2 days")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OriginalSett2Days { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OriginalSett2Days) + "' instead.", true)]
        public virtual Decimal _ii_osdays2 { get; set; }

        [Column("ii_oodisc")]
        [Display(Name = "Orig. overall disc.")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OrigOverallDiscount { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(OrigOverallDiscount) + "' instead.", true)]
        public virtual Decimal _ii_oodisc { get; set; }

        /// <summary>
        /// Non-nullable and marked OperaRequired with a date type. It has no Fields member, so a
        /// copy never carries it and the target keeps its own creation date.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(RecordCreationDate) + "' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Like RecordCreationDate, it has no Fields member and is never copied; SetDefaultValues
        /// sets it together with the creation date.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(RecordLastModifiedDate) + "' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Short code interpreted by RecordStatusType: 1 is active, 2 deleted and 3 transaction,
        /// and anything else is unknown.
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }
        [NotMapped]
        [Obsolete("Use property '" + nameof(RecordStatus) + "' instead.", true)]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Collection of foreign key related records.
        /// </summary>
        [Display(Name ="Collection of Mobile Order Details")]
        public virtual ICollection<PegasusWebXchangeMobileOrderDetail> PegasusWebXchangeMobileOrderDetails { get; set; }

        /// <summary>
        /// Returns or sets the RecordStatus(State) property value in its RecordStatusTypes form.
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            get
            {
                // The codes are compared against Int16 locals. Any value other than 1, 2 or 3,
                // including the 0 left by the parameterless constructor, maps to UnknownType.
                Int16 activeVal = 1;
                Int16 deletedVal = 2;
                Int16 unpostedVal = 3;

                // Example: RecordStatus 3 fails the first two tests and returns Transaction.
                return (RecordStatus == activeVal) ? RecordStatusTypes.Active :
                    (RecordStatus == deletedVal) ? RecordStatusTypes.Deleted :
                    (RecordStatus == unpostedVal) ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType;
            }
            set
            {
                // Only Active and Deleted are written. Assigning Transaction or UnknownType
                // matches no case and leaves RecordStatus unchanged, so reading back can return a
                // different value from the one assigned.
                switch (value)
                {
                    case RecordStatusTypes.Active:
                        // Writes the same codes the getter maps, so Active and Deleted round-trip
                        // through this property.
                        RecordStatus = 1;
                        break;
                    case RecordStatusTypes.Deleted:
                        RecordStatus = 2;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns or sets the MobileOrderStatus property value using its underlying enum values.
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Mobile order status")]
        public MobileOrderHeaderMobileOrderStatusEnums MobileOrderStatusEnum
        {
            get
            {
                // The checks run in the order 2, 3, 4; for example, a stored 4 skips the first two
                // tests and yields HasBeenRejectedIeNotImported.
                return (MobileOrderStatus == 2) ? MobileOrderHeaderMobileOrderStatusEnums.AwaitingImportRejection :
                    (MobileOrderStatus == 3) ? MobileOrderHeaderMobileOrderStatusEnums.HasBeenImportedIntoOpera3IeProgressedToADocument :
                    (MobileOrderStatus == 4) ? MobileOrderHeaderMobileOrderStatusEnums.HasBeenRejectedIeNotImported : MobileOrderHeaderMobileOrderStatusEnums.Unknown;
            }
            set
            {
                // Unknown has no case, so assigning it keeps the stored number; the values 0, 1
                // and 5 to 9 cannot be set through this property.
                switch (value)
                {
                    case MobileOrderHeaderMobileOrderStatusEnums.HasBeenImportedIntoOpera3IeProgressedToADocument:
                        // The codes 3, 2 and 4 here are the ones the getter tests, so the three
                        // named states round-trip.
                        MobileOrderStatus = 3;
                        break;
                    case MobileOrderHeaderMobileOrderStatusEnums.AwaitingImportRejection:
                        MobileOrderStatus = 2;
                        break;
                    case MobileOrderHeaderMobileOrderStatusEnums.HasBeenRejectedIeNotImported:
                        MobileOrderStatus = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the text which represents the enumerated value of the MobileOrderStatus property
        /// </summary>
        [Computed]
        [Display(Name = "Mobile order status")]
        public virtual String MobileOrderStatusDisplayText
        {
            get
            {
                // Each non-empty text starts with a space, so callers that compare or concatenate
                // must allow for it. Any other status yields an empty string, never null.
                return (MobileOrderStatus == 2) ? " Awaiting import/rejection" :
                    (MobileOrderStatus == 3) ? " Has been imported (into Opera 3) ie progressed to a document." :
                    (MobileOrderStatus == 4) ? " Has been rejected (ie not imported)" : "";
            }
        }

        /// <summary>
        /// Provides a way of initialising a request to duplicate the details of a PegasusWebXchangeMobileOrderHeader object instance.
        /// <para>Call Into(PegasusWebXchangeMobileOrderHeader) to complete the request.</para>
        /// </summary>
        public class PegasusWebXchangeMobileOrderHeaderCopyRecordRequest
        {
            /// <summary>
            /// Current PegasusWebXchangeMobileOrderHeader class instance.
            /// </summary>
            private PegasusWebXchangeMobileOrderHeader ParentEntity { get; set; }
            /// <summary>
            /// Template PegasusWebXchangeMobileOrderHeader object which the current PegasusWebXchangeMobileOrderHeader will be copied to.
            /// </summary>
            private PegasusWebXchangeMobileOrderHeader TemplateSalesAccount { get; set; }
            /// <summary>
            /// Fields to include in the copy operation.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Fields to Exclude in the copy operation.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// PegasusWebXchangeMobileOrderHeaderCopyRecordRequest constructor.
            /// </summary>
            /// <param name="entity">Current PegasusWebXchangeMobileOrderHeader class instance</param>
            public PegasusWebXchangeMobileOrderHeaderCopyRecordRequest(PegasusWebXchangeMobileOrderHeader entity)
            {
                // Holds a reference to the source; its values are read when Into runs, not here.
                ParentEntity = entity;
            }

            /// <summary>
            /// Fields to include in the request process.
            /// </summary>
            /// <param name="field">1st field</param>
            /// <param name="fields">Additional fields</param>
            public PegasusWebXchangeMobileOrderHeaderCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // Replaces any earlier inclusion list instead of adding to it, so
                // WithFields(Memo).WithFields(Comment) copies only Comment. The required first
                // argument is appended after the extras, and duplicates are harmless because Into
                // only tests membership.
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Fields to explicitly exclude in the request process.
            /// </summary>
            /// <param name="field">1st field</param>
            /// <param name="fields">Additional fields</param>
            public PegasusWebXchangeMobileOrderHeaderCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // Follows the same replacement rule as WithFields. Exclusions are tested first in
                // Into, so a field present in both lists is not copied.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }

            /// <summary>
            /// Sets the template PegasusWebXchangeMobileOrderHeader class instance which the ParentEntity will be copied to.
            /// <para>Calling this method completes the request.</para>
            /// </summary>
            /// <param name="template">Template PegasusWebXchangeMobileOrderHeader class instance</param>
            public void Into(PegasusWebXchangeMobileOrderHeader template)
            {
                // A field is copied only if it is absent from ExcludedFields and either no
                // inclusion list was given or the field is in it. For example, WithFields(Memo,
                // Comment).ExceptFields(Comment) copies Memo alone, and ExceptFields(Memo) alone
                // copies every listed field except Memo.
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1)))
                    template.AddressLine1 = ParentEntity.AddressLine1;
                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2)))
                    template.AddressLine2 = ParentEntity.AddressLine2;
                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3)))
                    template.AddressLine3 = ParentEntity.AddressLine3;
                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4)))
                    template.AddressLine4 = ParentEntity.AddressLine4;
                // Each check is independent of the others, so their order does not change the
                // result; they follow the alphabetical order of the Fields enum.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate)))
                    template.AmendmentDate = ParentEntity.AmendmentDate;
                if (!ExcludedFields.Contains(Fields.Comment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Comment)))
                    template.Comment = ParentEntity.Comment;
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate)))
                    template.CreationDate = ParentEntity.CreationDate;
                if (!ExcludedFields.Contains(Fields.CustomerName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerName)))
                    template.CustomerName = ParentEntity.CustomerName;
                if (!ExcludedFields.Contains(Fields.CustomerReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CustomerReference)))
                    template.CustomerReference = ParentEntity.CustomerReference;
                if (!ExcludedFields.Contains(Fields.Date) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Date)))
                    template.Date = ParentEntity.Date;
                if (!ExcludedFields.Contains(Fields.DelAddrPostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DelAddrPostCode)))
                    template.DelAddrPostCode = ParentEntity.DelAddrPostCode;
                if (!ExcludedFields.Contains(Fields.DeliveryAddrLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddrLine1)))
                    template.DeliveryAddrLine1 = ParentEntity.DeliveryAddrLine1;
                if (!ExcludedFields.Contains(Fields.DeliveryAddrLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddrLine2)))
                    template.DeliveryAddrLine2 = ParentEntity.DeliveryAddrLine2;
                if (!ExcludedFields.Contains(Fields.DeliveryAddrLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddrLine3)))
                    template.DeliveryAddrLine3 = ParentEntity.DeliveryAddrLine3;
                if (!ExcludedFields.Contains(Fields.DeliveryAddrLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddrLine4)))
                    template.DeliveryAddrLine4 = ParentEntity.DeliveryAddrLine4;
                if (!ExcludedFields.Contains(Fields.DeliveryAddrLine5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeliveryAddrLine5)))
                    template.DeliveryAddrLine5 = ParentEntity.DeliveryAddrLine5;
                // DocumentNumber goes through the same rule as every other field, so a full copy
                // gives the target the source's document number unless it is excluded.
                if (!ExcludedFields.Contains(Fields.DocumentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DocumentNumber)))
                    template.DocumentNumber = ParentEntity.DocumentNumber;
                if (!ExcludedFields.Contains(Fields.DueDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DueDate)))
                    template.DueDate = ParentEntity.DueDate;
                if (!ExcludedFields.Contains(Fields.HiddenOnDevice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HiddenOnDevice)))
                    template.HiddenOnDevice = ParentEntity.HiddenOnDevice;
                if (!ExcludedFields.Contains(Fields.LineDiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LineDiscountOvr)))
                    template.LineDiscountOvr = ParentEntity.LineDiscountOvr;
                if (!ExcludedFields.Contains(Fields.LinePriceOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LinePriceOvr)))
                    template.LinePriceOvr = ParentEntity.LinePriceOvr;
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo)))
                    template.Memo = ParentEntity.Memo;
                // Copies the raw Decimal status, so the target's MobileOrderStatusEnum and display
                // text follow from it with no further step.
                if (!ExcludedFields.Contains(Fields.MobileOrderStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MobileOrderStatus)))
                    template.MobileOrderStatus = ParentEntity.MobileOrderStatus;
                if (!ExcludedFields.Contains(Fields.NarrativeLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine1)))
                    template.NarrativeLine1 = ParentEntity.NarrativeLine1;
                if (!ExcludedFields.Contains(Fields.NarrativeLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NarrativeLine2)))
                    template.NarrativeLine2 = ParentEntity.NarrativeLine2;
                if (!ExcludedFields.Contains(Fields.OriginalSett1Days) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalSett1Days)))
                    template.OriginalSett1Days = ParentEntity.OriginalSett1Days;
                if (!ExcludedFields.Contains(Fields.OriginalSett1Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalSett1Discount)))
                    template.OriginalSett1Discount = ParentEntity.OriginalSett1Discount;
                if (!ExcludedFields.Contains(Fields.OriginalSett2Days) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalSett2Days)))
                    template.OriginalSett2Days = ParentEntity.OriginalSett2Days;
                if (!ExcludedFields.Contains(Fields.OriginalSett2Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OriginalSett2Discount)))
                    template.OriginalSett2Discount = ParentEntity.OriginalSett2Discount;
                if (!ExcludedFields.Contains(Fields.OrigOverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OrigOverallDiscount)))
                    template.OrigOverallDiscount = ParentEntity.OrigOverallDiscount;
                if (!ExcludedFields.Contains(Fields.OverallDiscount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscount)))
                    template.OverallDiscount = ParentEntity.OverallDiscount;
                if (!ExcludedFields.Contains(Fields.OverallDiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscountOvr)))
                    template.OverallDiscountOvr = ParentEntity.OverallDiscountOvr;
                if (!ExcludedFields.Contains(Fields.OverallDiscountValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OverallDiscountValue)))
                    template.OverallDiscountValue = ParentEntity.OverallDiscountValue;
                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode)))
                    template.PostCode = ParentEntity.PostCode;
                if (!ExcludedFields.Contains(Fields.RaisedBy) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RaisedBy)))
                    template.RaisedBy = ParentEntity.RaisedBy;
                // RecordStatus is copied as its raw code. RecordId, RecordCreationDate,
                // RecordLastModifiedDate, ParentContext and the detail collection have no check
                // here and never move to the template.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.SalesAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAccountCode)))
                    template.SalesAccountCode = ParentEntity.SalesAccountCode;
                if (!ExcludedFields.Contains(Fields.SalesAppId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SalesAppId)))
                    template.SalesAppId = ParentEntity.SalesAppId;
                if (!ExcludedFields.Contains(Fields.Sett1DaysOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett1DaysOvr)))
                    template.Sett1DaysOvr = ParentEntity.Sett1DaysOvr;
                if (!ExcludedFields.Contains(Fields.Sett1Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett1Discount)))
                    template.Sett1Discount = ParentEntity.Sett1Discount;
                if (!ExcludedFields.Contains(Fields.Sett1DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett1DiscountDays)))
                    template.Sett1DiscountDays = ParentEntity.Sett1DiscountDays;
                if (!ExcludedFields.Contains(Fields.Sett1DiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett1DiscountOvr)))
                    template.Sett1DiscountOvr = ParentEntity.Sett1DiscountOvr;
                if (!ExcludedFields.Contains(Fields.Sett2DaysOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett2DaysOvr)))
                    template.Sett2DaysOvr = ParentEntity.Sett2DaysOvr;
                if (!ExcludedFields.Contains(Fields.Sett2Discount) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett2Discount)))
                    template.Sett2Discount = ParentEntity.Sett2Discount;
                if (!ExcludedFields.Contains(Fields.Sett2DiscountDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett2DiscountDays)))
                    template.Sett2DiscountDays = ParentEntity.Sett2DiscountDays;
                if (!ExcludedFields.Contains(Fields.Sett2DiscountOvr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sett2DiscountOvr)))
                    template.Sett2DiscountOvr = ParentEntity.Sett2DiscountOvr;
                // Last check. If template is null, the first field that passes the filter throws a
                // NullReferenceException; if every field is excluded, template is never touched.
                if (!ExcludedFields.Contains(Fields.TotalExcVat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalExcVat)))
                    template.TotalExcVat = ParentEntity.TotalExcVat;
            }

            /// <summary>
            /// Creates and returns a PegasusWebXchangeMobileOrderHeader with the copied property values.
            /// </summary>
            public PegasusWebXchangeMobileOrderHeader AsPegasusWebXchangeMobileOrderHeader()
            {
                // With a context, the new instance comes from
                // CompanyDatabase.GetNewPegasusWebXchangeMobileOrderHeader(false, true). Without
                // one, the parameterless constructor is used, which sets no defaults, id or
                // context, so any field filtered out of the copy stays null, 0 or false.
                PegasusWebXchangeMobileOrderHeader template = (ParentEntity.ParentContext != null) ? ((CompanyDatabase)ParentEntity.ParentContext).GetNewPegasusWebXchangeMobileOrderHeader(false, true) :
                    new PegasusWebXchangeMobileOrderHeader();

                // Goes through the same filtering as a direct Into call, so WithFields and
                // ExceptFields set earlier on this request apply here too.
                Into(template);
                return template;
            }
        }

        /// <summary>
        /// Attribute field mappings
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Members take implicit values from 0 in declaration order, so inserting one shifts
            /// the number of every member after it. Each member has a matching check in Into, and a
            /// new member copies nothing until a check is added there.
            /// </summary>
            AddressLine1,
            AddressLine2,
            AddressLine3,
            AddressLine4,
            AmendmentDate,
            Comment,
            CreationDate,
            CustomerName,
            CustomerReference,
            Date,
            DelAddrPostCode,
            DeliveryAddrLine1,
            DeliveryAddrLine2,
            DeliveryAddrLine3,
            DeliveryAddrLine4,
            DeliveryAddrLine5,
            DocumentNumber,
            DueDate,
            HiddenOnDevice,
            LineDiscountOvr,
            LinePriceOvr,
            Memo,
            MobileOrderStatus,
            NarrativeLine1,
            NarrativeLine2,
            OriginalSett1Days,
            OriginalSett1Discount,
            OriginalSett2Days,
            OriginalSett2Discount,
            OrigOverallDiscount,
            OverallDiscount,
            OverallDiscountOvr,
            OverallDiscountValue,
            PostCode,
            RaisedBy,
            RecordStatus,
            SalesAccountCode,
            SalesAppId,
            Sett1DaysOvr,
            Sett1Discount,
            Sett1DiscountDays,
            Sett1DiscountOvr,
            Sett2DaysOvr,
            Sett2Discount,
            Sett2DiscountDays,
            Sett2DiscountOvr,
            /// <summary>
            /// RecordCreationDate and RecordLastModifiedDate are the only mapped columns without a
            /// member here, giving 47 members for 49 columns.
            /// </summary>
            TotalExcVat
        }
    }
}
