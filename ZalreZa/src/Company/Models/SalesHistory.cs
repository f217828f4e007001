using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Provides access to 'hsanal' table
    /// </summary>
    [Table("hsanal")]
    [PrimaryKey("RecordId")]
    public class SalesHistory
    {
        #region Column Mappings

        /// <summary>
        /// Unique record id (range: 100,000 thru 2,147,483,647)
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; } // id (Primary key)

        /// <summary>
        /// The date and time at which the current record was created (format dd/mm/yyyy hh:mm:ss)
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; } // datecreated

        /// <summary>
        /// The date and time at which the current record was last modified (format dd/mm/yyyy hh:mm:ss)
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; } // datemodified

        /// <summary>
        /// This field indicates the current status of the record, thus enabling it to be effectively managed. A value of '0' represents an 'active' record with no kind of restrictions, while values '1' thru '16' indicate a number of progressively more restricted states, ending with '16', in which access to the record is totally forbidden (range: 0 thru 32,767)
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; } // state

        /// <summary>
        /// Code of Sales Account. If no record shall be produced in this field, enter '!' -- search mask: sl
        /// </summary>
        [Column("sa_account")]
        [Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; } // sa_account

        /// <summary>
        /// Code of Delivery Account (Only applies up to version 7.xx of MMS --- DO NOT USE)
        /// </summary>
        [Column("sa_daccnt")]
        [Display(Name = "DeliveryAccountCode")]
        public virtual string DeliveryAccountCode { get; set; } // sa_daccnt

        /// <summary>
        /// Date of sales transaction (format ddmmyyyy)
        /// </summary>
        [Column("sa_trdate")]
        [Display(Name = "Date")]
        public virtual DateTime? Date { get; set; } // sa_trdate

        /// <summary>
        /// Reference of sales transaction
        /// </summary>
        [Column("sa_trref")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; } // sa_trref

        /// <summary>
        /// Type of sales transaction, either S, Q, O or V --> V = Sale, O = Sales Order, Q = Quote, S = Return -Enumerated field: see DisplayStrategy.DisplayText for persisted value - Enumerated field: see DisplayStrategy.DisplayValue for displayed value
        /// </summary>
        [Column("sa_trtype")]
        [Display(Name = "Type")]
        public virtual string Type { get; set; } // sa_trtype

        /// <summary>
        /// This value is displayed when the field &quot;Type&quot; is enabled for display with Enumerated field: see DisplayStrategy.DisplayText for persisted value - Enumerated field: see DisplayStrategy.DisplayValue for displayed value
        /// </summary>
        [Column("_Calculation_enumdisplay_hsanal_TypeDisplayText")]
        [Display(Name = "TypeDisplayText")]
        public virtual string TypeDisplayText { get; set; } // _Calculation_enumdisplay_hsanal_TypeDisplayText

        /// <summary>
        /// Customer Analysis Code -- search mask: an
        /// </summary>
        [Column("sa_ancode")]
        [Display(Name = "AnalysisCode")]
        public virtual string AnalysisCode { get; set; } // sa_ancode

        /// <summary>
        /// Region; this field is optional -- search mask: sr
        /// </summary>
        [Column("sa_region")]
        [Display(Name = "RegionCode")]
        public virtual string RegionCode { get; set; } // sa_region

        /// <summary>
        /// Area, Part of Customer Analysis - is optional -- search mask: sr
        /// </summary>
        [Column("sa_terr")]
        [Display(Name = "TerritoryCode")]
        public virtual string TerritoryCode { get; set; } // sa_terr

        /// <summary>
        /// Second Part of Customer Analysis Code - is optional -- search mask: sc
        /// </summary>
        [Column("sa_custype")]
        [Display(Name = "CustomerTypeCode")]
        public virtual string CustomerTypeCode { get; set; } // sa_custype

        /// <summary>
        /// This field provides a customer identification possibility which is independent of the customer code -- search mask: ca
        /// </summary>
        [Column("sa_cusanal")]
        [Display(Name = "CustomerAnalCode")]
        public virtual string CustomerAnalCode { get; set; } // sa_cusanal

        /// <summary>
        /// Value of sold amount of goods
        /// </summary>
        [Column("sa_trvalue")]
        [Display(Name = "Value")]
        public virtual decimal? Value { get; set; } // sa_trvalue

        /// <summary>
        /// Number of units sold
        /// </summary>
        [Column("sa_qty")]
        [Display(Name = "Quantity")]
        public virtual decimal? Quantity { get; set; } // sa_qty

        /// <summary>
        /// Cost price for all units sold
        /// </summary>
        [Column("sa_cost")]
        [Display(Name = "CostPrice")]
        public virtual decimal? CostPrice { get; set; } // sa_cost

        /// <summary>
        /// Product sold --- see &quot;search&quot; (sortcode) -- search mask: p
        /// </summary>
        [Column("sa_product")]
        [Display(Name = "ProductCode")]
        public virtual string ProductCode { get; set; } // sa_product

        /// <summary>
        /// Advanced settlement discount status, either G-Green, B-Black or Blank -Enumerated field: see DisplayStrategy.DisplayText for persisted value - Enumerated field: see DisplayStrategy.DisplayValue for displayed value
        /// </summary>
        [Column("sa_advance")]
        [Display(Name = "Advanced")]
        public virtual string Advanced { get; set; } // sa_advance

        /// <summary>
        /// This value is displayed when the field &quot;Advanced&quot; is enabled for display with Enumerated field: see DisplayStrategy.DisplayText for persisted value - Enumerated field: see DisplayStrategy.DisplayValue for displayed value
        /// </summary>
        [Column("_Calculation_enumdisplay_hsanal_AdvancedDisplayText")]
        [Display(Name = "AdvancedDisplayText")]
        public virtual string AdvancedDisplayText { get; set; } // _Calculation_enumdisplay_hsanal_AdvancedDisplayText

        /// <summary>
        /// Brief description about origin of this transaction -- helps with identificatión
        /// </summary>
        [Column("sa_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; } // sa_desc

        /// <summary>
        /// Extended Description about origin of this transaction -- also helps with identification
        /// </summary>
        [Column("sa_exten")]
        [Display(Name = "ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; } // sa_exten

        /// <summary>
        /// Job Number (if any) -- search mask: pj
        /// </summary>
        [Column("sa_jcstdoc")]
        [Display(Name = "JobNumber")]
        public virtual string JobNumber { get; set; } // sa_jcstdoc

        /// <summary>
        /// Phase associated with the above, dependant on Job Number being specified -- search mask: pp
        /// </summary>
        [Column("sa_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; } // sa_jphase

        /// <summary>
        /// Cost Code associated with the above, dependant on both Job Number and Phase being specified -- search mask: pc
        /// </summary>
        [Column("sa_jccode")]
        [Display(Name = "CostCode")]
        public virtual string CostCode { get; set; } // sa_jccode

        /// <summary>
        /// Line Number from the Job
        /// </summary>
        [Column("sa_jline")]
        [Display(Name = "JobLineNumber")]
        public virtual string JobLineNumber { get; set; } // sa_jline

        /// <summary>
        /// Nominal Project Code which this transaction relates to, dependant on the existence of the Nominal Project Feature
        /// </summary>
        [Column("sa_project")]
        [Display(Name = "NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; } // sa_project

        /// <summary>
        /// Nominal Department Code which this transaction relates to, dependant on the existence of the Nominal Department Feature
        /// </summary>
        [Column("sa_job")]
        [Display(Name = "NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; } // sa_job

        /// <summary>
        /// VAT Services status for reverse charge (will be set to &quot;1&quot; for services sold in ROI when selling into EU, see UKEC or other VAT statuses --- Please note that this flag only makes sense for Sales Invoices of type &quot;Sale&quot; and is not intended to be used for Sales Orders (&quot;Order&quot; or &quot;Quote&quot;)
        /// </summary>
        [Column("sa_serv")]
        [Display(Name = "ReverseChargeSevicesVatCode")]
        public virtual bool? ReverseChargeSevicesVatCode { get; set; } // sa_serv

        /// <summary>
        /// Discarded packaging costs
        /// </summary>
        [Column("sa_discost")]
        [Display(Name = "DiscardedCosts")]
        public virtual decimal? DiscardedCosts { get; set; } // sa_discost

        /// <summary>
        /// VAT adjustment in case of settlement discount applied -Enumerated field: see DisplayStrategy.DisplayText for persisted value - Enumerated field: see DisplayStrategy.DisplayValue for displayed value
        /// </summary>
        [Column("sa_adjsv")]
        [Display(Name = "SettlementDiscountVatAdjustment")]
        public virtual decimal? SettlementDiscountVatAdjustment { get; set; } // sa_adjsv

        /// <summary>
        /// This value is displayed when the field &quot;SettlementDiscountVatAdjustment&quot; is enabled for display with Enumerated field: see DisplayStrategy.DisplayText for persisted value - Enumerated field: see DisplayStrategy.DisplayValue for displayed value
        /// </summary>
        [Column("_Calculation_enumdisplay_hsanal_SettlementDiscountVatAdjustmentDisplayText")]
        [Display(Name = "SettlementDiscountVatAdjustmentDisplayText")]
        public virtual string SettlementDiscountVatAdjustmentDisplayText { get; set; } // _Calculation_enumdisplay_hsanal_SettlementDiscountVatAdjustmentDisplayText

        /// <summary>
        /// Free-text memo for the sales history line, stored in column sa_memo. The column name
        /// comes from the Column attribute, so renaming the property changes only the name the data
        /// service exposes, not the database mapping. The Display name is kept the same as the
        /// property name. There is no length or Required attribute, so the column width is set by
        /// the database, and the value may be null when nothing was entered. The field takes no
        /// part in the primary key (RecordId) or in the joins behind SalesAccountsSl, SalesCode and
        /// Product, so changing it does not affect navigation.
        /// </summary>
        [Column("sa_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; } // sa_memo

        #endregion

        #region Navigation Properties

        /// <summary>
        /// Parent InnerJoin_hsanal_slmas pointed by [hsanal].([sa_account]) (Partially navigates to SlmaField.Account)
        /// </summary>
        public virtual SalesAccount SalesAccountsSl { get; set; }

        /// <summary>
        /// Parent InnerJoin_hsanal_sltype pointed by [hsanal].([sa_custype]) (Partially navigates to SltypeField.TypeCode)
        /// </summary>
        public virtual SalesCode SalesCode { get; set; }

        /// <summary>
        /// Parent InnerJoin_hsanal_strMas pointed by [hsanal].([sa_product]) (Partially navigates to StrmasField.StockCode)
        /// </summary>
        public virtual StockItem Product { get; set; }

        #endregion
    }
}
