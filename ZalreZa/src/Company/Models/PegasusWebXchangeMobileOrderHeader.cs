using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models;

/// <summary>
/// Entity for the mobile order header table. Property names differ from the legacy column names, so
/// every column is mapped explicitly with Column attributes. Renaming a property changes the OData
/// and Entity Framework name but not the stored column, while changing a Column value points the
/// property at a different column. PrimaryKey and Key both name RecordId, so the two declarations
/// agree on the same key.
/// </summary>
[Table("iwxhead")]
[PrimaryKey("RecordId")]
public class PegasusWebXchangeMobileOrderHeader
{
    /// <summary>
    /// Surrogate key held in the "id" column. The detail table's ParentId holds this value to link
    /// order lines to their header, so changing it on an existing header detaches its lines.
    /// </summary>
    [Display(Name = "RecordId")]
    [Key]
    [Column("id")]
    public virtual int RecordId { get; set; }
    /// <summary>
    /// Row creation timestamp, distinct from CreationDate, which holds the date the order was
    /// placed on the device. This property is a non-nullable DateTime, so a database null cannot be
    /// read into it.
    /// </summary>
    [Display(Name = "RecordCreationDate")]
    [Column("datecreated")]
    public virtual DateTime RecordCreationDate { get; set; }
    /// <summary>
    /// Row modification timestamp, distinct from AmendmentDate, which holds the date the order was
    /// last edited on the device. Like RecordCreationDate, it is non-nullable.
    /// </summary>
    [Display(Name = "RecordLastModifiedDate")]
    [Column("datemodified")]
    public virtual DateTime RecordLastModifiedDate { get; set; }
    /// <summary>
    /// Row-level state held in the "state" column. It is a short and separate from
    /// MobileOrderStatus, which holds the order workflow status as a decimal.
    /// </summary>
    [Display(Name = "RecordStatus")]
    [Column("state")]
    public virtual short RecordStatus { get; set; }
    /// <summary>
    /// The Document Number is the reference for the Mobile Order.  Once exported to the Sales Order Entry
    /// program this document number will change into the Sales Document number.
    /// </summary>
    [Display(Name = "DocumentNumber")]
    [Column("ii_doc")]
    public virtual string? DocumentNumber { get; set; }
    /// <summary>
    /// The Sales Account Code is the account code used to determine the customer that the mobile order is
    /// for.  It does not have to be an actually sales account in Evolution, but if the account code entered
    /// _does_ refer to an existing, activated sales account the rest of the name and address fields do not
    /// have to be entered as they will default from the Sales Account's details. The account code is validated
    /// when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "SalesAccountCode")]
    [Column("ii_account")]
    public virtual string? SalesAccountCode { get; set; }
    /// <summary>
    /// The Customer (Account) name.  If left blank, the account details will default from any existing account
    /// referred to by the SalesAccountCode field.  The name is validated when exporting from Pegasus Mobile
    /// Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "CustomerName")]
    [Column("ii_name")]
    public virtual string? CustomerName { get; set; }
    /// <summary>
    /// The Customer (Account) address line.  If left blank, the account details will default from any existing
    /// account referred to by the SalesAccountCode field.
    ///
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "AddressLine1")]
    [Column("ii_addr1")]
    public virtual string? AddressLine1 { get; set; }
    /// <summary>
    /// The Customer (Account) address line.  If left blank, the account details will default from any existing
    /// account referred to by the SalesAccountCode field.
    /// </summary>
    [Display(Name = "AddressLine2")]
    [Column("ii_addr2")]
    public virtual string? AddressLine2 { get; set; }
    /// <summary>
    /// The Customer (Account) address line.  If left blank, the account details will default from any existing
    /// account referred to by the SalesAccountCode field.
    /// </summary>
    [Display(Name = "AddressLine3")]
    [Column("ii_addr3")]
    public virtual string? AddressLine3 { get; set; }
    /// <summary>
    /// The Customer (Account) address line.  If left blank, the account details will default from any existing
    /// account referred to by the SalesAccountCode field.
    /// </summary>
    [Display(Name = "AddressLine4")]
    [Column("ii_addr4")]
    public virtual string? AddressLine4 { get; set; }
    /// <summary>
    /// The Customer (Account) address postcode.  If left blank, the account details will default from any existing
    /// account referred to by the SalesAccountCode field.
    ///
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "PostCode")]
    [Column("ii_addpc")]
    public virtual string? PostCode { get; set; }
    /// <summary>
    ///  The Date of the order.
    /// </summary>
    [Display(Name = "Date")]
    [Column("ii_date")]
    public virtual DateTime? Date { get; set; }
    /// <summary>
    /// The Customer's (Account's) reference.  If left blank, this account details will default from any existing
    /// account referred to by the SalesAccountCode field.
    /// </summary>
    [Display(Name = "CustomerReference")]
    [Column("ii_custref")]
    public virtual string? CustomerReference { get; set; }
    /// <summary>
    /// If different from the name in the MobileOrderName field, this field may contain a delivery address line.
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "DeliveryAddrLine1")]
    [Column("ii_delad1")]
    public virtual string? DeliveryAddrLine1 { get; set; }
    /// <summary>
    /// If different from the name in the MobileOrderName field, this field may contain a delivery address line.
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "DeliveryAddrLine2")]
    [Column("ii_delad2")]
    public virtual string? DeliveryAddrLine2 { get; set; }
    /// <summary>
    /// If different from the name in the MobileOrderName field, this field may contain a delivery address line.
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "DeliveryAddrLine3")]
    [Column("ii_delad3")]
    public virtual string? DeliveryAddrLine3 { get; set; }
    /// <summary>
    /// If different from the name in the MobileOrderName field, this field may contain a delivery address line.
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "DeliveryAddrLine4")]
    [Column("ii_delad4")]
    public virtual string? DeliveryAddrLine4 { get; set; }
    /// <summary>
    /// If different from the name in the MobileOrderName field, this field may contain a delivery address line.
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "DeliveryAddrLine5")]
    [Column("ii_delad5")]
    public virtual string? DeliveryAddrLine5 { get; set; }
    /// <summary>
    /// If different from the name in the MobileOrderName field, this field may contain a delivery address postcode.
    /// Used for validation when exporting from Pegasus Mobile Order to the Sales Order Entry system.
    /// </summary>
    [Display(Name = "DelAddrPostCode")]
    [Column("ii_deladpc")]
    public virtual string? DelAddrPostCode { get; set; }
    /// <summary>
    /// If no settlement discount rate has been entered in the account's detail, this field may contain
    /// a percentage rate of discount the customer will receive for paying this order's invoice within a
    /// certain number of days.  This default will be superceded by a default rate setup on the account.
    /// Please note that the actual rate used for a Mobile Order will be dependent on what access rights
    /// the Pegasus Mobile Order user has.
    /// </summary>
    [Display(Name = "Sett1Discount")]
    [Column("ii_sdis1")]
    public virtual decimal? Sett1Discount { get; set; }
    /// <summary>
    /// If no number of settlement discount days has been entered in either the account's detail or the rate
    /// field above, this field may contain the number of days the customer must pay the order's invoice within
    /// in order to receive the settlement discount rate.  This default will be superceded by a default number
    /// of days setup on the account.
    /// </summary>
    [Display(Name = "Sett1DiscountDays")]
    [Column("ii_sdays1")]
    public virtual decimal? Sett1DiscountDays { get; set; }
    /// <summary>
    /// If no second settlement discount rate has been entered in the account's detail, this field may contain
    /// a second percentage rate of discount the customer will receive for paying this order's invoice within a
    /// certain number of days.  This default will be superceded by a default rate setup on the account.
    /// Please note that the actual rate used for a Mobile Order will be dependent on what access rights
    /// the Pegasus Mobile Order user has.
    /// </summary>
    [Display(Name = "Sett2Discount")]
    [Column("ii_sdis2")]
    public virtual decimal? Sett2Discount { get; set; }
    /// <summary>
    /// If no second number of settlement discount days has been entered in either the account's detail or the rate
    /// field above, this field may contain the second number of days the customer must pay the order's invoice
    /// within in order to receive the second settlement discount rate.  This default will be superceded by a
    /// default number of days setup on the account.
    /// </summary>
    [Display(Name = "Sett2DiscountDays")]
    [Column("ii_sdays2")]
    public virtual decimal? Sett2DiscountDays { get; set; }
    /// <summary>
    /// This field contains overall discount percentage.
    /// Please note that the actual rate used for a Mobile Order will be dependent on what access rights
    /// the Pegasus Mobile Order user has.
    /// </summary>
    [Display(Name = "OverallDiscount")]
    [Column("ii_odisc")]
    public virtual decimal? OverallDiscount { get; set; }
    /// <summary>
    /// First of possible up to four lines of narrative information, such as terms of business etc.
    /// </summary>
    [Display(Name = "NarrativeLine1")]
    [Column("ii_narr1")]
    public virtual string? NarrativeLine1 { get; set; }
    /// <summary>
    /// Second of possible four lines of narrative information, such as terms of business etc.
    /// </summary>
    [Display(Name = "NarrativeLine2")]
    [Column("ii_narr2")]
    public virtual string? NarrativeLine2 { get; set; }
    /// <summary>
    /// The calculated total of the order, excluding VAT.
    /// </summary>
    [Display(Name = "TotalExcVat")]
    [Column("ii_exvat")]
    public virtual decimal? TotalExcVat { get; set; }
    /// <summary>
    /// An internal memo field
    /// </summary>
    [Display(Name = "Memo")]
    [Column("ii_memo")]
    public virtual string? Memo { get; set; }
    /// <summary>
    /// The Due Date is initially set equal to the Date.
    /// </summary>
    [Display(Name = "DueDate")]
    [Column("ii_due")]
    public virtual DateTime? DueDate { get; set; }
    /// <summary>
    /// The Mobile Order will have a "RaisedBy" field which will be defaulted on the device to the current user. It does not
    /// need to be changed or entered unless the new order is being raised for another user.
    ///
    /// In the Evolution validation program, if the order has a sales account attached then the RaisedBy field will be
    /// changed so that it can only be the same as the sales account's current salesperson.  If the sales account has no
    /// salsesperson attached then the field will be returned as null.  The RaisedBy field will simply pick up the first
    /// active salesperson that it can find during export to Sales Order Entry.
    /// </summary>
    [Display(Name = "RaisedBy")]
    [Column("ii_raised")]
    public virtual string? RaisedBy { get; set; }
    /// <summary>
    /// A flag set to indicate whether or not the order's Overall Discount has been overridden by the mobile device user.
    /// </summary>
    [Display(Name = "OverallDiscountOvr")]
    [Column("ii_odovr")]
    public virtual bool? OverallDiscountOvr { get; set; }
    /// <summary>
    /// A flag set to indicate whether or not the order's 1st Settlement Discount has been overridden by the mobile device user.
    /// </summary>
    [Display(Name = "Sett1DiscountOvr")]
    [Column("ii_s1ovr")]
    public virtual bool? Sett1DiscountOvr { get; set; }
    /// <summary>
    /// A flag set to indicate whether or not the order's 1st Settlement Discount Days have been overridden by the mobile device user.
    /// </summary>
    [Display(Name = "Sett1DaysOvr")]
    [Column("ii_sd1ovr")]
    public virtual bool? Sett1DaysOvr { get; set; }
    /// <summary>
    /// A flag set to indicate whether or not the order's 2nd Settlement Discount has been overridden by the mobile device user.
    /// </summary>
    [Display(Name = "Sett2DiscountOvr")]
    [Column("ii_s2ovr")]
    public virtual bool? Sett2DiscountOvr { get; set; }
    /// <summary>
    /// A flag set to indicate whether or not the order's 2nd Settlement Discount Days have been overridden by the mobile device user.
    /// </summary>
    [Display(Name = "Sett2DaysOvr")]
    [Column("ii_sd2ovr")]
    public virtual bool? Sett2DaysOvr { get; set; }
    /// <summary>
    /// A flag set to indicate whether or not the order's Line Prices have been overridden by the mobile device user.
    /// </summary>
    [Display(Name = "LinePriceOvr")]
    [Column("ii_lpovr")]
    public virtual bool? LinePriceOvr { get; set; }
    /// <summary>
    /// A flag set to indicate whether or not the order's Line Discounts have been overridden by the mobile device user.
    ///
    /// If this flag has been set then the DiscountOvr flag for detail records of this order will be ignored.
    /// </summary>
    [Display(Name = "LineDiscountOvr")]
    [Column("ii_ldovr")]
    public virtual bool? LineDiscountOvr { get; set; }
    /// <summary>
    /// This field indicates the current status of the Mobile Order.  At the start of a new placed order session this field
    /// will hold a default value of 0 (New/Current) which, on the mobile device, will make the mobile order 'current'.
    /// Whilst new lines are added to the order their quantities are included in a combined GrossQuantity field which can be
    /// displayed by the text editor in a cumulative way.  This allows the user to view still-to-be-confirmed quantities in
    /// the same way they can view free stock quantities.  Once the order is saved and confirmed the status is updated to 1
    /// meaning the order is now closed off and available to be emailed and imported to Evolution.  When the sales data for
    /// the order has been imported successfully the status is then updated to 10.
    /// </summary>
    [Display(Name = "MobileOrderStatus")]
    [Column("ii_status")]
    public virtual decimal? MobileOrderStatus { get; set; }
    /// <summary>
    /// This calculated field displays the MobileOrderStatus in full text.
    /// </summary>
    [Display(Name = "MobileOrderStatusDisplayText")]
    [Column("_Calculation_enumdisplay_iwxhead_MobileOrderStatusDisplayText")]
    public virtual string? MobileOrderStatusDisplayText { get; set; }
    /// <summary>
    /// The comment field will be used to store the Pegasus Mobile Printform description; if no such description can be determined
    /// for an order then the named printform's name will be left in the comment field.
    /// In the latter case the value will be displayed on the Status screen to avoid an input layout processing lag.
    /// </summary>
    [Display(Name = "Comment")]
    [Column("ii_cmt")]
    public virtual string? Comment { get; set; }
    /// <summary>
    /// Flag to indicate that this mobile order has been hidden on the mobile device, for example by a course of action being chosen.
    /// </summary>
    [Display(Name = "HiddenOnDevice")]
    [Column("ii_hidden")]
    public virtual bool? HiddenOnDevice { get; set; }
    /// <summary>
    /// This is the id value of the Pegasus Mobile Sales Application that this order was input from.
    /// </summary>
    [Display(Name = "SalesAppId")]
    [Column("ii_said")]
    public virtual decimal? SalesAppId { get; set; }
    /// <summary>
    /// The Date on which this mobile order was placed on the mobile device.
    /// </summary>
    [Display(Name = "CreationDate")]
    [Column("sq_crdate")]
    public virtual DateTime? CreationDate { get; set; }
    /// <summary>
    /// The Date on which this mobile order was last edited on the mobile device.
    /// </summary>
    [Display(Name = "AmendmentDate")]
    [Column("sq_amdate")]
    public virtual DateTime? AmendmentDate { get; set; }
    /// <summary>
    /// The Mobile Order's overall discount value.
    /// </summary>
    [Display(Name = "OverallDiscountValue")]
    [Column("ii_overval")]
    public virtual decimal? OverallDiscountValue { get; set; }
    /// <summary>
    /// The Sales Account's Original 1st Settlement Discount, as at the date the order was created or the Sales Account changed
    /// </summary>
    [Display(Name = "OriginalSett1Discount")]
    [Column("ii_osdis1")]
    public virtual decimal? OriginalSett1Discount { get; set; }
    /// <summary>
    /// The Sales Account's Original 1st Settlement Days, as at the date the order was created or the Sales Account changed
    /// </summary>
    [Display(Name = "OriginalSett1Days")]
    [Column("ii_osdays1")]
    public virtual decimal? OriginalSett1Days { get; set; }
    /// <summary>
    /// The Sales Account's Original 2nd Settlement Discount, as at the date the order was created or the Sales Account changed
    /// </summary>
    [Display(Name = "OriginalSett2Discount")]
    [Column("ii_osdis2")]
    public virtual decimal? OriginalSett2Discount { get; set; }
    /// <summary>
    /// The Sales Account's Original 2nd Settlement Days, as at the date the order was created or the Sales Account changed
    /// </summary>
    [Display(Name = "OriginalSett2Days")]
    [Column("ii_osdays2")]
    public virtual decimal? OriginalSett2Days { get; set; }
    /// <summary>
    /// The Sales Account's Original Overall Discount, as at the date the order was created or the Sales Account changed
    /// </summary>
    [Display(Name = "OrigOverallDiscount")]
    [Column("ii_oodisc")]
    public virtual decimal? OrigOverallDiscount { get; set; }

    /// <summary>
    /// Navigation to the order lines. It is initialised with the null-forgiving operator only to
    /// satisfy nullable analysis, so it stays null unless Entity Framework loads or fixes it up, or
    /// the caller assigns a collection. Code that adds lines to a new header must create the
    /// collection first. The relationship is not configured in this class, so how lines are matched
    /// to a header, for example through ParentId, depends on the model configuration.
    /// </summary>
    public virtual ICollection<PegasusWebXchangeMobileOrderDetail> PegasusWebXchangeMobileOrderDetails { get; set; } = null!;
}
