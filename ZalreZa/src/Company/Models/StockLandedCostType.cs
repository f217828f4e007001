/*
 * Maps each clndct row to a landed cost type keyed by RecordId, holding its code, description,
 * memo, calculation method and value, and three account codes. Each type links to one
 * StockLandedCostGroup and to collections of StockNameExtra and StockTransactionExtra rows. The
 * two join-field properties beside those collections are excluded from the model, so they are
 * never read from or written to the database.
 */
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using Microsoft.OData.Edm;
using Microsoft.AspNetCore.OData.Formatter;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// RecordId is the only key, declared both here and by the Key attribute; nothing in this class
    /// makes Code unique.
    /// </summary>
    [Table("clndct")]
    [PrimaryKey("RecordId")]
    public class StockLandedCostType
    {
        // Simple fields
        [Column("id")]      [Display(Name = "RecordId")]             [Key]                 public virtual int RecordId { get; set; }
        [Column("datecreated")]            [Display(Name = "RecordCreationDate")]    public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]           [Display(Name = "RecordLastModifiedDate")]       public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]          [Display(Name = "RecordStatus")]      public virtual short RecordStatus { get; set; }
        [Column("clc_code")]          [Display(Name = "Code")]      public virtual string Code { get; set; }
        [Column("clc_grpcde")]          [Display(Name = "PayrollGroupCode")]      public virtual string PayrollGroupCode { get; set; }
        [Column("clc_desc")]          [Display(Name = "Description")]      public virtual string Description { get; set; }
        [Column("clc_memo")]          [Display(Name = "Memo")]      public virtual string Memo { get; set; }
        /// <summary>
        /// CalcMethod and CalcMethodDisplayText are independent auto-properties read from separate
        /// columns, so changing one on an instance does not update the other.
        /// </summary>
        [Column("clc_method")]          [Display(Name = "CalcMethod")]      public virtual decimal? CalcMethod { get; set; }
        [Column("_Calculation_enumdisplay_clndct_CalcMethodDisplayText")]              [Display(Name = "CalcMethodDisplayText")] public virtual string CalcMethodDisplayText { get; set; }
        [Column("clc_mthval")]          [Display(Name = "LandedCostMethodValue")]      public virtual decimal? LandedCostMethodValue { get; set; }
        /// <summary>
        /// This account code and the two that follow are plain string columns with no navigation to
        /// an account entity in this class.
        /// </summary>
        [Column("clc_lcin")]          [Display(Name = "LandedCostInAccountCode")]      public virtual string LandedCostInAccountCode { get; set; }
        [Column("clc_lcout")]          [Display(Name = "LandedCostOutAccountCode")]      public virtual string LandedCostOutAccountCode { get; set; }
        [Column("clc_lcst")]          [Display(Name = "StockLandedCostAccountCode")]      public virtual string StockLandedCostAccountCode { get; set; }
        // Navigation properties
        public virtual StockLandedCostGroup StockLandedCostGroup { get; set; }
        /// <summary>
        /// The virtual modifier lets EF Core proxies override this collection when lazy loading is
        /// enabled; otherwise it is filled only when the query includes it.
        /// </summary>
        public virtual ICollection<StockNameExtra> StockNameExtras { get; set; }
        /// <summary>
        /// NotMapped excludes this property from the EF Core model, so the Column name is never
        /// used in queries and the value is only what code sets on the instance, 0 by default.
        /// </summary>
        [Column("_Calculation_joinfield_clndct_StockNameExtras_77f224e2329945608ce079f1b7959fcc")]              [Display(Name = "_Calculation_joinfield_clndct_StockNameExtras_77f224e2329945608ce079f1b7959fcc")] [NotMapped]public virtual decimal  _Calculation_joinfield_clndct_StockNameExtras_77f224e2329945608ce079f1b7959fcc { get; set; }
        public virtual ICollection<StockTransactionExtra> StockTransactionExtras { get; set; }
        /// <summary>
        /// Follows the same pattern as the StockNameExtras join field: it is left out of the model
        /// and never loaded from the database.
        /// </summary>
        [Column("_Calculation_joinfield_clndct_StockTransactionExtras_be48c1fc04a0434aa56a173662c8bfae")]              [Display(Name = "_Calculation_joinfield_clndct_StockTransactionExtras_be48c1fc04a0434aa56a173662c8bfae")] [NotMapped]public virtual decimal  _Calculation_joinfield_clndct_StockTransactionExtras_be48c1fc04a0434aa56a173662c8bfae { get; set; }
    }
}
