/*
 * Maps stock category rows from the ccatg table to an EF Core entity keyed by CategoryCode. Each
 * category holds a description and account code strings for goods in, goods out and stock. It also
 * holds codes for BOM work-in-progress moves and for transfers in and out, and it lists the
 * StockItems related to it.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("ccatg")]
    [PrimaryKey(nameof(CategoryCode))]    
    public class StockCategory
    {
        [Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// Key: categories are found and joined by this string, while RecordId is an ordinary
        /// column.
        /// </summary>
        [Column("cg_code"), Display(Name = "CategoryCode"), Key]
        public virtual string CategoryCode { get; set; }

        [Column("cg_desc"), Display(Name = "CategoryDescription")]
        public virtual string CategoryDescription { get; set; }

        /// <summary>
        /// Held as a string, not a bool, so callers must compare its text value.
        /// </summary>
        [Column("cg_estore"), Display(Name = "AllowGateway")]
        public virtual string AllowGateway { get; set; }

        [Column("cg_stgdia"), Display(Name = "GoodsInAccountCode")]
        public virtual string GoodsInAccountCode { get; set; }

        [Column("cg_stgdoa"), Display(Name = "GoodsOutAccountCode")]
        public virtual string GoodsOutAccountCode { get; set; }

        [Column("cg_stocka"), Display(Name = "StockAccountCode")]
        public virtual string StockAccountCode { get; set; }

        [Column("cg_bomwima"), Display(Name = "BomWipMoveAccountCode")]
        public virtual string BomWipMoveAccountCode { get; set; }

        [Column("cg_bomwia"), Display(Name = "BomWipAccountCode")]
        public virtual string BomWipAccountCode { get; set; }

        [Column("cg_sttrin"), Display(Name = "TransfersIn")]
        public virtual string TransfersIn { get; set; }

        [Column("cg_sttrout"), Display(Name = "TransfersOut")]
        public virtual string TransfersOut { get; set; }

        /// <summary>
        /// Populated only when EF Core loads the related items.
        /// </summary>
        public virtual ICollection<StockItem> StockItems { get; set; }
    }
}
