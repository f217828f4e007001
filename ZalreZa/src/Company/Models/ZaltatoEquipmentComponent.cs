/*
 * Maps four database tables (dmestruc, dmfaults, dmgroup and dmhead) to Entity Framework Core
 * entity classes. Attributes on each class and property set the table, column and key names, so no
 * fluent mapping code is needed for these classes. Two stored amounts are kept raw in an _INNER
 * property and exposed through a read-only Projectable property, which passes the raw value and
 * formatting settings to OperaServiceHelper. The component quantity takes its settings from the
 * linked stock item's stock profile, and the order total takes them from the header's own
 * DecimalPlaces column. Navigation properties link components to stock items, groups to contact
 * links, and order headers to purchase accounts, exchange rates and order lines.
 */
using System;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Authorization;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using EntityFrameworkCore.Projectables;
using ZalreZa.OData.Company.Models;
using b = ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Rows of dmestruc are identified by the id column. Both the class-level PrimaryKey attribute
    /// and the Key attribute name RecordId, so EF tracks and updates each instance by that value.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("dmestruc")]
    [PrimaryKey("RecordId")]
    public class ZaltatoEquipmentComponent
    {
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordId")]
        [System.ComponentModel.DataAnnotations.Key]
        public virtual int RecordId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// The state column is a non-nullable short, so every row must carry a status value. A NULL
        /// in the database would fail materialisation rather than read as zero.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// The nullable link columns here (estrucid, and eregid below) read as null when the row
        /// holds no value. Code comparing them to an int must handle null rather than assume zero.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("estrucid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dmestrucItem")]
        public virtual int? dmestrucItem { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("eregid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dmestrucEquipmentId")]
        public virtual int? dmestrucEquipmentId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("partcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentPartCode")]
        public virtual string ComponentPartCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("serialno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentTraceableId")]
        public virtual string ComponentTraceableId { get; set; }
        /// <summary>
        /// This holds the quantity exactly as stored, and it is the property to read and write when
        /// saving. Precision(12, 0) gives EF a column precision of 12 digits and a scale of 0 for
        /// this decimal. ComponentQuantity below is only a formatted view of this value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("quantity")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentQuantity")]
        [Microsoft.EntityFrameworkCore.Precision(12, 0)]
        public virtual decimal ComponentQuantity_INNER { get; set; }
        /// <summary>
        /// Projectables rewrites this getter's body into an expression tree so the property can be
        /// used inside LINQ queries against the entity. The Rewrite option turns each ?. in the
        /// body into an explicit null check, because expression trees cannot contain the
        /// null-propagating operator.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string ComponentQuantity
        {
            // The result depends on the loaded stock profile. When StockItemMinimal or its
            // StockProfileMinimal is null, each ?? supplies a default: "D" for the foreign
            // decimal/factor setting, 1 for the factor and 2 for the decimal places. For example,
            // a raw quantity with no profile becomes PgfnFormatQty(raw, "D", 1, 2). With a profile
            // present, its three values are passed instead. Without the navigation, the same row
            // can therefore format differently.
            get => b.OperaServiceHelper.PgfnFormatQty(this.ComponentQuantity_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
        }
        [System.ComponentModel.DataAnnotations.Schema.Column("reference")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentReference")]
        public virtual string ComponentReference { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("partdesc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentPartDescription")]
        public virtual string ComponentPartDescription { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("comments")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentComments")]
        public virtual string ComponentComments { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("createdon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentCreatedOn")]
        public virtual DateTime? ComponentCreatedOn { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("createdid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentCreatedBy")]
        public virtual int? ComponentCreatedBy { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("changedon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentChangedOn")]
        public virtual DateTime? ComponentChangedOn { get; set; }
        /// <summary>
        /// This flag is nullable, so a component can be active, inactive, or have no value at all.
        /// Filters on true or on false both leave out rows where the column is NULL.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("lactive")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentActive")]
        public virtual bool? ComponentActive { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("softrev")]
        [System.ComponentModel.DataAnnotations.Display(Name = "SoftwareRevisionNumber")]
        public virtual string SoftwareRevisionNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("helpid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dmestrucHelpdeskId")]
        public virtual int? dmestrucHelpdeskId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("docketno")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DocketReference")]
        public virtual string DocketReference { get; set; }
        /// <summary>
        /// The effective date and the warranty expiry date below are nullable, so rows without them
        /// read as null rather than a default date. Date comparisons in queries skip those rows.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("effdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ComponentEffectiveDate")]
        public virtual DateTime? ComponentEffectiveDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("servcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ServiceLevelCodes")]
        public virtual string ServiceLevelCodes { get; set; }
        /// <summary>
        /// This is free-text change history stored in one column. Nothing in this class parses or
        /// appends to it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("histtext")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ChangeHistoryText")]
        public virtual string ChangeHistoryText { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("warrexp")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dmestrucWarrantyExpiryDate")]
        public virtual DateTime? dmestrucWarrantyExpiryDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("stockref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dmestrucStockReference")]
        public virtual string dmestrucStockReference { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("loperanet")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OperanetComponent")]
        public virtual bool? OperanetComponent { get; set; }


        /// <summary>
        /// ComponentQuantity's getter reads this navigation. When it is null for any reason, the
        /// quantity is formatted with the fallback settings instead of the stock profile's.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
    }

    /// <summary>
    /// Rows of dmfaults are keyed on the id column through both PrimaryKey and Key. The class has
    /// only plain mapped columns and no navigation or computed properties.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("dmfaults")]
    [PrimaryKey("RecordId")]
    public class ZaltatoHelpdeskFaultCode
    {
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordId")]
        [System.ComponentModel.DataAnnotations.Key]
        public virtual int RecordId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// As in the other tables here, state is a non-nullable short. datecreated and datemodified
        /// are also non-nullable, so each row must supply all three.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("code")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dmfaultsCode")]
        public virtual string dmfaultsCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("descript")]
        [System.ComponentModel.DataAnnotations.Display(Name = "dmfaultsDescription")]
        public virtual string dmfaultsDescription { get; set; }
        /// <summary>
        /// The scheduling limit is split across two nullable decimal columns, hours and minutes.
        /// Either can be null independently, so a reader may get hours with no minutes, or neither.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("schdhours")]
        [System.ComponentModel.DataAnnotations.Display(Name = "MaxHoursToSchedule")]
        public virtual decimal? MaxHoursToSchedule { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("schdmins")]
        [System.ComponentModel.DataAnnotations.Display(Name = "MaxMinutesToSchedule")]
        public virtual decimal? MaxMinutesToSchedule { get; set; }
        /// <summary>
        /// This nullable flag yields null, not false, when the column is empty. Filters on true or
        /// on false both leave out such rows.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("workhours")]
        [System.ComponentModel.DataAnnotations.Display(Name = "WorkingHours")]
        public virtual bool? WorkingHours { get; set; }


    }

    /// <summary>
    /// Groups are keyed on groupid, not id. PrimaryKey and the Key attribute both name GroupID, so
    /// RecordId is an ordinary mapped column here and EF identifies and tracks each group by
    /// GroupID.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("dmgroup")]
    [PrimaryKey("GroupID")]
    public class CRMGroup
    {
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("groupid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "GroupID")]
        [System.ComponentModel.DataAnnotations.Key]
        public virtual int GroupID { get; set; }
        /// <summary>
        /// The creator and owner columns are non-nullable ints, so every group row must hold a
        /// value in both.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("createdid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "CreatedID")]
        public virtual int CreatedID { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("ownerid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OwnerID")]
        public virtual int OwnerID { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("groupname")]
        [System.ComponentModel.DataAnnotations.Display(Name = "GroupName")]
        public virtual string GroupName { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("createdon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "CreatedOn")]
        public virtual DateTime? CreatedOn { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("changedon")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ChangedOn")]
        public virtual DateTime? ChangedOn { get; set; }
        /// <summary>
        /// This is null when the row holds no parent value. Nothing in this class follows the link,
        /// so walking a group hierarchy takes separate lookups by this value.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("parentid")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ParentGroupID")]
        public virtual int? ParentGroupID { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("groupdesc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "GroupDescription")]
        public virtual string GroupDescription { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("histtext")]
        [System.ComponentModel.DataAnnotations.Display(Name = "HistoryText")]
        public virtual string HistoryText { get; set; }


        /// <summary>
        /// This collection navigation lists the contact-group link rows for the group. It is only
        /// filled when EF loads the related rows.
        /// </summary>
        public virtual ICollection<CRMContactGroupLink> CRMContactGroupLinks { get; set; }
    }

    /// <summary>
    /// Order headers are keyed on the string dc_ref column. Both PrimaryKey and Key name
    /// ModelReference, so RecordId is an ordinary column and two headers with the same reference
    /// would clash in EF's change tracker.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.Table("dmhead")]
    [PrimaryKey("ModelReference")]
    public class POPModelOrderHeader
    {
        [System.ComponentModel.DataAnnotations.Schema.Column("id")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datecreated")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("datemodified")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("state")]
        [System.ComponentModel.DataAnnotations.Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_ref")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ModelReference")]
        [System.ComponentModel.DataAnnotations.Key]
        public virtual string ModelReference { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_account")]
        [System.ComponentModel.DataAnnotations.Display(Name = "PurchaseAccountCode")]
        public virtual string PurchaseAccountCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_odisc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "OverallDiscount")]
        public virtual decimal? OverallDiscount { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_cwcode")]
        [System.ComponentModel.DataAnnotations.Display(Name = "IntendedWarehouseReference")]
        public virtual string IntendedWarehouseReference { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delnam")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryName")]
        public virtual string DeliveryName { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryAddress1")]
        public virtual string DeliveryAddress1 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryAddress2")]
        public virtual string DeliveryAddress2 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryAddress3")]
        public virtual string DeliveryAddress3 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delad4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryAddress4")]
        public virtual string DeliveryAddress4 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_deladpc")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryPostCode")]
        public virtual string DeliveryPostCode { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_deltele")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryPhoneNumber")]
        public virtual string DeliveryPhoneNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_delfax")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DeliveryFaxNumber")]
        public virtual string DeliveryFaxNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_contact")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Contact")]
        public virtual string Contact { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_narr1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "NarrativeLine1")]
        public virtual string NarrativeLine1 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_narr2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "NarrativeLine2")]
        public virtual string NarrativeLine2 { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_currcy")]
        [System.ComponentModel.DataAnnotations.Display(Name = "CurrencyCode")]
        public virtual string CurrencyCode { get; set; }
        /// <summary>
        /// The exchange rate and the multiply indicator below are both nullable. Any conversion
        /// that uses them must decide what a missing rate or flag means, because this class does
        /// not supply a default.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_exrate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "ExchangeRate")]
        public virtual decimal? ExchangeRate { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_exmult")]
        [System.ComponentModel.DataAnnotations.Display(Name = "MultiplyIndicator")]
        public virtual bool? MultiplyIndicator { get; set; }
        /// <summary>
        /// This nullable decimal is stored per header, and TotalValue's getter reads it to format
        /// the total.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_dplace")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DecimalPlaces")]
        public virtual decimal? DecimalPlaces { get; set; }
        /// <summary>
        /// This holds the order total as stored in dc_totval, and it is the value to read and write
        /// when saving. Precision(12, 0) gives EF a precision of 12 and a scale of 0 for the
        /// column.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_totval")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TotalValue")]
        [Microsoft.EntityFrameworkCore.Precision(12, 0)]
        public virtual decimal TotalValue_INNER { get; set; }
        /// <summary>
        /// Unlike ComponentQuantity, this projectable returns a decimal, so callers get a number
        /// back from the helper rather than a string. The Rewrite option is set to match the other
        /// projectable, even though this body contains no ?. operator.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal TotalValue
        {
            // DecimalPlaces.GetValueOrDefault() turns a NULL dc_dplace into 0, so a header without
            // a value is formatted with 0 places. The "y" and 2 arguments are fixed. For example,
            // a header with DecimalPlaces 3 calls PgfnFormatVal(raw, "y", 3, 2), and one with NULL
            // calls PgfnFormatVal(raw, "y", 0, 2).
            get => b.OperaServiceHelper.PgfnFormatVal(this.TotalValue_INNER, "y", this.DecimalPlaces.GetValueOrDefault(), 2);
        }
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }
        /// <summary>
        /// Creation time is kept as a string column apart from the nullable DateCreated date, and
        /// the amendment date and time below follow the same split. Building a full timestamp means
        /// combining the two in code.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_crtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_cruser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amdate")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amtime")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TimeLastAmendment")]
        public virtual string TimeLastAmendment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_amuser")]
        [System.ComponentModel.DataAnnotations.Display(Name = "UserLastAmended")]
        public virtual string UserLastAmended { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("sq_memo")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Comments")]
        public virtual string Comments { get; set; }
        /// <summary>
        /// The text image here and the binary image flag below are separate columns. This class
        /// does not keep the two in step.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_txtrep")]
        [System.ComponentModel.DataAnnotations.Display(Name = "TextImage")]
        public virtual string TextImage { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_binrep")]
        [System.ComponentModel.DataAnnotations.Display(Name = "BinaryImage")]
        public virtual bool? BinaryImage { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_ref2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Reference")]
        public virtual string Reference { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("dc_reqdat")]
        [System.ComponentModel.DataAnnotations.Display(Name = "DateRequired")]
        public virtual DateTime? DateRequired { get; set; }


        /// <summary>
        /// These navigations link the header to its purchase account, its exchange-rate record and
        /// its model order lines. Each is null, or the collection is unfilled, unless EF loads the
        /// related rows.
        /// </summary>
        public virtual PurchaseAccount PurchaseAccount { get; set; }
        public virtual SystemExchangeRate Currency { get; set; }
        public virtual ICollection<POPModelOrderLine> POPModelOrderLines { get; set; }
    }
}
