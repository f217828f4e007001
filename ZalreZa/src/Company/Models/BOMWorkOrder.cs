/*
 * Maps one row of the chead table to an Entity Framework Core entity keyed by its works order
 * reference. It holds header fields, raw stored quantities and costs, and navigations to the
 * assembly stock item, its order lines and warehouse records. Each raw numeric column lives in an
 * _INNER property. A matching projectable property passes that value to an OperaServiceHelper
 * formatter, together with settings read through StockItemMinimal and its StockProfileMinimal.
 * Those settings are only available when StockItemMinimal is loaded or projected in the same
 * query; otherwise every formatter argument falls back to a fixed default. Through
 * IUserStockItemMinimal, AssemblyReference is the conversion source and StockItemMinimal the
 * conversion target.
 */
using ZalreZa.Helpers;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EntityFrameworkCore.Projectables;
using static ZalreZa.Helpers.OperaServiceHelper;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key is WorksOrderReference, named both here and by the Key attribute on that property,
    /// so the change tracker identifies each instance by that string and RecordId is only an
    /// ordinary column.
    /// </summary>
    [Table("chead")]
    [PrimaryKey(nameof(WorksOrderReference))]
    public class BOMWorkOrder : Context.IUserStockItemMinimal
    {
        /// <summary>
        /// Mapped as a plain column here, unlike StockHistoricalStock, where this same id column is
        /// the key.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Both the PrimaryKey attribute on the class and this Key attribute name this property, so
        /// they must stay in agreement if the key is ever moved.
        /// </summary>
        [Column("cx_ref")]
        [Display(Name = "WorksOrderReference")]
        [Key]
        public virtual string WorksOrderReference { get; set; }

        /// <summary>
        /// ConversionSource returns this value, so code working through IUserStockItemMinimal reads
        /// the assembly's stock reference from here.
        /// </summary>
        [Column("cx_assembl")]
        [Display(Name = "AssemblyReference")]
        public virtual string AssemblyReference { get; set; }

        [Column("cx_cancel")]
        [Display(Name = "CancelledWorksOrder")]
        public virtual bool? CancelledWorksOrder { get; set; }

        [Column("cx_cwcode")]
        [Display(Name = "IntendedWarehouseReference")]
        public virtual string IntendedWarehouseReference { get; set; }

        [Column("cx_cusnam")]
        [Display(Name = "CustomerName")]
        public virtual string CustomerName { get; set; }

        [Column("cx_cusad1")]
        [Display(Name = "CustomerAddress1")]
        public virtual string CustomerAddress1 { get; set; }

        [Column("cx_cusad2")]
        [Display(Name = "CustomerAddress2")]
        public virtual string CustomerAddress2 { get; set; }

        [Column("cx_cusad3")]
        [Display(Name = "CustomerAddress3")]
        public virtual string CustomerAddress3 { get; set; }

        [Column("cx_cusad4")]
        [Display(Name = "CustomerAddress4")]
        public virtual string CustomerAddress4 { get; set; }

        [Column("cx_cusadpc")]
        [Display(Name = "CustomerPostCode")]
        public virtual string CustomerPostCode { get; set; }

        [Column("cx_custele")]
        [Display(Name = "CustomerPhoneNumber")]
        public virtual string CustomerPhoneNumber { get; set; }

        [Column("cx_cusfax")]
        [Display(Name = "CustomerFaxNumber")]
        public virtual string CustomerFaxNumber { get; set; }

        [Column("cx_narr1")]
        [Display(Name = "NarrativeLine1")]
        public virtual string NarrativeLine1 { get; set; }

        [Column("cx_narr2")]
        [Display(Name = "NarrativeLine2")]
        public virtual string NarrativeLine2 { get; set; }

        [Column("cx_cmpdate")]
        [Display(Name = "WorksOrderCompletionDate")]
        public virtual DateTime? WorksOrderCompletionDate { get; set; }

        [Column("cx_totval")]
        [Display(Name = "TotalValue")]
        public virtual decimal? TotalValue { get; set; }

        [Column("cx_matval")]
        [Display(Name = "MaterialValue")]
        public virtual decimal? MaterialValue { get; set; }

        [Column("cx_labval")]
        [Display(Name = "LabourValue")]
        public virtual decimal? LabourValue { get; set; }

        [Column("cx_ref2")]
        [Display(Name = "Reference")]
        public virtual string Reference { get; set; }

        /// <summary>
        /// Raw stored quantity, configured with precision 12 and scale 0. Read or write this
        /// property, not QuantityOrdered, when the stored number is needed, because only this one
        /// is mapped to cx_ordqty.
        /// </summary>
        [Column("cx_ordqty")]
        [Display(Name = "QuantityOrdered")]
        [Precision(12, 0)]
        public virtual decimal QuantityOrdered_INNER { get; set; }
        /// <summary>
        /// Has no column of its own. The raw quantity goes to PgfnFormatQty with the profile's
        /// ForeignDecimalOrFactor, Factor and QDecimalPlaces, and each argument falls back on its
        /// own to "D", 1 and 2. For example, with StockItemMinimal null the call becomes
        /// PgfnFormatQty(QuantityOrdered_INNER, "D", 1, 2). The Projectable attribute with Rewrite
        /// turns the null-conditional chain into explicit null checks, so the expression can be
        /// used inside a LINQ query.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityOrdered => PgfnFormatQty(QuantityOrdered_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cx_madeqty")]
        [Display(Name = "QuantityMade")]
        [Precision(12, 0)]
        public virtual decimal QuantityMade_INNER { get; set; }
        /// <summary>
        /// Applies the same formatting as QuantityOrdered to cx_madeqty. All five formatted
        /// quantity properties in this class repeat this argument list, so a change to the defaults
        /// has to be made in each of them.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityMade => PgfnFormatQty(QuantityMade_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cx_orddate")]
        [Display(Name = "DateOrdered")]
        public virtual DateTime? DateOrdered { get; set; }

        [Column("cx_duedate")]
        [Display(Name = "DateDue")]
        public virtual DateTime? DateDue { get; set; }

        [Column("cx_wostat")]
        [Display(Name = "Status")]
        public virtual string Status { get; set; }

        /// <summary>
        /// Read directly from the column named here. It sits beside Status but is not derived from
        /// it in this class.
        /// </summary>
        [Column("_Calculation_enumdisplay_chead_StatusDisplayText")]
        [Display(Name = "StatusDisplayText")]
        public virtual string StatusDisplayText { get; set; }

        [Column("cx_saleacc")]
        [Display(Name = "SalesAccountCode")]
        public virtual string SalesAccountCode { get; set; }

        [Column("cx_soref")]
        [Display(Name = "SalesOrderReference")]
        public virtual string SalesOrderReference { get; set; }

        [Column("cx_kitting")]
        [Display(Name = "KittingFlag")]
        public virtual bool? KittingFlag { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "DateLastAmendment")]
        public virtual DateTime? DateLastAmendment { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmendment")]
        public virtual string TimeLastAmendment { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "UserLastAmended")]
        public virtual string UserLastAmended { get; set; }

        [Column("sq_memo")]
        [Display(Name = "Comments")]
        public virtual string Comments { get; set; }

        [Column("cx_wipqty")]
        [Display(Name = "QuantityWip")]
        [Precision(12, 0)]
        public virtual decimal QuantityWip_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityWip => PgfnFormatQty(QuantityWip_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cx_alloqty")]
        [Display(Name = "QuantityAllocated")]
        [Precision(12, 0)]
        public virtual decimal QuantityAllocated_INNER { get; set; }
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityAllocated => PgfnFormatQty(QuantityAllocated_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cx_price")]
        [Display(Name = "CostPrice")]
        [Precision(12, 0)]
        public virtual decimal CostPrice_INNER { get; set; }
        /// <summary>
        /// Cost values use PgfnFormatVal instead and return a decimal rather than a string. The
        /// arguments are the profile's StockProfileCode and PDecimalPlaces plus a constant 2,
        /// falling back to an empty code and 1. With no profile loaded the call is
        /// PgfnFormatVal(CostPrice_INNER, "", 1, 2).
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal CostPrice => PgfnFormatVal(CostPrice_INNER, this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2);

        [Column("cx_matcost")]
        [Display(Name = "MaterialCost")]
        [Precision(12, 0)]
        public virtual decimal MaterialCost_INNER { get; set; }
        /// <summary>
        /// Follows the same pattern as CostPrice for cx_matcost. By contrast, MaterialValue above
        /// is a nullable column mapped directly with no formatter.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal MaterialCost => PgfnFormatVal(MaterialCost_INNER, this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2);

        [Column("cx_jcstdoc")]
        [Display(Name = "JobNumber")]
        public virtual string JobNumber { get; set; }

        [Column("cx_jphase")]
        [Display(Name = "Phase")]
        public virtual string Phase { get; set; }

        [Column("cx_jccode")]
        [Display(Name = "CostCode")]
        public virtual string CostCode { get; set; }

        [Column("cx_jline")]
        [Display(Name = "JobLineNumber")]
        public virtual string JobLineNumber { get; set; }

        [Column("cx_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [Column("cx_extend")]
        [Display(Name = "ExtendedDescription")]
        public virtual string ExtendedDescription { get; set; }

        [Column("cx_labcost")]
        [Display(Name = "LabourCost")]
        [Precision(12, 0)]
        public virtual decimal LabourCost_INNER { get; set; }
        /// <summary>
        /// Follows the same pattern as CostPrice for cx_labcost. LabourValue earlier is a separate,
        /// unformatted nullable column.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual decimal LabourCost => PgfnFormatVal(LabourCost_INNER, this.StockItemMinimal?.StockProfileMinimal?.StockProfileCode ?? "", this.StockItemMinimal?.StockProfileMinimal?.PDecimalPlaces ?? 1, 2);

        [Column("cx_qcwcode")]
        [Display(Name = "QuarantineWarehouseReference")]
        public virtual string QuarantineWarehouseReference { get; set; }

        [Column("cx_revis")]
        [Display(Name = "WorksOrderRevision")]
        public virtual string WorksOrderRevision { get; set; }

        [Column("cx_discqty")]
        [Display(Name = "QuantityDiscarded")]
        [Precision(12, 0)]
        public virtual decimal QuantityDiscarded_INNER { get; set; }
        /// <summary>
        /// The fifth formatted quantity, with the same argument defaults as QuantityOrdered.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string QuantityDiscarded => PgfnFormatQty(QuantityDiscarded_INNER, this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);

        [Column("cx_sodoc")]
        [Display(Name = "SalesOrderDocumentNumber")]
        public virtual string SalesOrderDocumentNumber { get; set; }


        /// <summary>
        /// Navigation to the full stock item for the assembly. It is separate from
        /// StockItemMinimal, which is the only source the formatted properties and the interface
        /// read from.
        /// </summary>
        public virtual StockItem Assembly { get; set; }

        public virtual ICollection<BOMWOrderLine> BOMWOrderLines { get; set; }

        public virtual StockPerWarehouse StockPerWarehouse { get; set; }

        public virtual StockWarehouse StockWarehouse { get; set; }

        #region StockItemMinimal
        /// <summary>
        /// NotMapped keeps this out of the table. It returns AssemblyReference, so interface-based
        /// code takes the related item's reference from here.
        /// </summary>
        [NotMapped]
        public string ConversionSource => AssemblyReference;
        /// <summary>
        /// NotMapped alias for StockItemMinimal: assigning ConversionTarget fills the same
        /// navigation that the formatted quantities and costs read from.
        /// </summary>
        [NotMapped]
        public StockItemMinimal ConversionTarget { get => StockItemMinimal; set => this.StockItemMinimal = value; }

        /// <summary>
        /// Supplies the stock profile settings for every formatted property above. When it is
        /// absent, their fixed fallbacks apply.
        /// </summary>
        public virtual StockItemMinimal StockItemMinimal { get; set; }
        #endregion

    }
}
