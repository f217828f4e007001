/*
 * Maps each cmatch row to an entity that pairs one GRN delivery line with an order line and the
 * quantity matched between them. The stored whole-number quantity becomes display text through a
 * computed property that takes its formatting settings from the StockGRNLineMinimal navigation.
 * ConversionSource and ConversionTarget expose the GRN reference and that same navigation.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using EntityFrameworkCore.Projectables;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData.Edm;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The key is the pair of GRN reference and delivery line number, declared here and again by
    /// the Key attributes on those two properties, so RecordId is an ordinary column and not the
    /// key.
    /// </summary>
    [Table("cmatch")]
    [PrimaryKey("GrnReference", "DeliveryLineNumber")]
    public class StockGRNLinesMatched : IUserStockGRNLineMinimal
    {
        // Simple fields
        [Column("id"),      Display(Name = "RecordId")] public virtual int RecordId { get; set; }
				[Column("datecreated")]     [Display(Name = "RecordCreationDate")]    public virtual DateTime RecordCreationDate { get; set; }
				[Column("datemodified")]    [Display(Name = "RecordLastModifiedDate")]       public virtual DateTime RecordLastModifiedDate { get; set; }
				[Column("state")]           [Display(Name = "RecordStatus")]  public virtual short RecordStatus { get; set; }
        [Column("cm_chref"),    Display(Name = "GrnReference"),    Key] public virtual string GrnReference { get; set; }
        [Column("cm_ciline"),   Display(Name = "DeliveryLineNumber"),  Key] public virtual decimal? DeliveryLineNumber { get; set; }
        [Column("cm_dcref"), Display(Name = "OrderReference")] public virtual string OrderReference { get; set; }
        [Column("cm_dcline"),   Display(Name = "OrderLineNumber")]  public virtual decimal? OrderLineNumber { get; set; }
        /// <summary>
        /// Precision 12 with scale 0 configures the column for whole numbers only; callers wanting
        /// formatted text read MatchedQuantity instead.
        /// </summary>
        [Column("cm_qty"),       Display(Name = "MatchedQuantity"), Precision(12, 0)]       public virtual decimal MatchedQuantity_INNER { get; set; }

        /// <summary>
        /// The Rewrite option turns each ?. into explicit null checks so the expression can be
        /// translated inside a query. If any link from StockGRNLineMinimal down to
        /// StockProfileMinimal is null, the formatter gets "D", factor 1 and 2 decimal places.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual string MatchedQuantity => OperaServiceHelper.PgfnFormatQty(MatchedQuantity_INNER, StockGRNLineMinimal?.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D", StockGRNLineMinimal?.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1, StockGRNLineMinimal?.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2);
        [Column("sq_crdate"), Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }
        [Column("sq_crtime"), Display(Name = "TimeCreated")]
        public virtual string TimeCreated { get; set; }
        [Column("sq_cruser"), Display(Name = "UserCreated")]
        public virtual string UserCreated { get; set; }
        // Navigation properties
        public virtual StockGRNLine StockGRNLine { get; set; }
        public virtual POPOrderLine POPOrderLine { get; set; }
        [NotMapped] public string ConversionSource => GrnReference;
        /// <summary>
        /// Both accessors go straight to StockGRNLineMinimal, so setting ConversionTarget replaces
        /// the mapped navigation itself.
        /// </summary>
        [NotMapped] public StockGRNLineMinimal ConversionTarget { get { return StockGRNLineMinimal; } set { StockGRNLineMinimal = value; } }
        public virtual StockGRNLineMinimal StockGRNLineMinimal { get; set; }
    }
}
