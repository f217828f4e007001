using System;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
		/// <summary>
		/// Customer Product Product Setup
		/// </summary>
		[Table("lcprod")]
		[PrimaryKey("RecordId")]

		    public class EditionCustomerProduct
			{
                /// <summary>
                /// Record Id
                /// </summary>

                [Display(Name="RecordId")]

                [Key]
                [Column("id")]
                public virtual int RecordId { get; set; }

                /// <summary>
                /// Date Created
                /// </summary>

                [Display(Name="RecordCreationDate")]

                [Column("datecreated")]
                public virtual System.DateTime RecordCreationDate { get; set; }

                /// <summary>
                /// Date Last Modified
                /// </summary>

                [Display(Name="RecordLastModifiedDate")]

                [Column("datemodified")]
                public virtual System.DateTime RecordLastModifiedDate { get; set; }

                /// <summary>
                /// Record Status (Obsolete)
                /// </summary>

                [Display(Name="RecordStatus")]

                [Column("state")]
                public virtual short RecordStatus { get; set; }

                /// <summary>
                /// Stock Code
                /// </summary>

                [Display(Name="StockReference")]

                [Column("lc_cnref")]
                public virtual string StockReference { get; set; }

                /// <summary>
                /// Sales Account Code
                /// </summary>

                [Display(Name="SalesAccountCode")]

                [Column("lc_snacct")]
                public virtual string SalesAccountCode { get; set; }

                /// <summary>
                /// Product Reference (Use only for Edition Integration with other \nsystems)
                /// </summary>

                [Display(Name="ProductReference")]

                [Column("lc_prodref")]
                public virtual string ProductReference { get; set; }

                /// <summary>
                /// Customer Product Description
                /// </summary>

                [Display(Name="CustomerProductDesc")]

                [Column("lc_desc")]
                public virtual string CustomerProductDesc { get; set; }

                /// <summary>
                /// Customer Bar Code
                /// </summary>

                [Display(Name="CustomerBarCode")]

                [Column("lc_barcode")]
                public virtual string CustomerBarCode { get; set; }

                /// <summary>
                /// Customer Product Reference
                /// </summary>

                [Display(Name="CustomerProductReference")]

                [Column("lc_cusref")]
                public virtual string CustomerProductReference { get; set; }

                /// <summary>
                /// Stock Warehouse Reference
                /// </summary>

                [Display(Name="DefaultStockWarehouseReference")]

                [Column("lc_cswhar")]
                public virtual string DefaultStockWarehouseReference { get; set; }

                /// <summary>
                /// Customer Pack Size
                /// </summary>

                [Display(Name="CustomerPackSize")]

                [Column("lc_pacsize")]
                public virtual decimal? CustomerPackSize { get; set; }

                /// <summary>
                /// Date Created
                /// </summary>

                [Display(Name="DateCreated")]

                [Column("sq_crdate")]
                public virtual Nullable<System.DateTime> DateCreated { get; set; }

                /// <summary>
                /// Time Created
                /// </summary>

                [Display(Name="TimeCreated")]

                [Column("sq_crtime")]
                public virtual string TimeCreated { get; set; }

                /// <summary>
                /// User Created
                /// </summary>

                [Display(Name="UserCreated")]

                [Column("sq_cruser")]
                public virtual string UserCreated { get; set; }

                /// <summary>
                /// Date Amended
                /// </summary>

                [Display(Name="DateAmended")]

                [Column("sq_amdate")]
                public virtual Nullable<System.DateTime> DateAmended { get; set; }

                /// <summary>
                /// Time Amended
                /// </summary>

                [Display(Name="TimeAmended")]

                [Column("sq_amtime")]
                public virtual string TimeAmended { get; set; }

                /// <summary>
                /// User Amended
                /// </summary>

                [Display(Name="UserAmended")]

                [Column("sq_amuser")]
                public virtual string UserAmended { get; set; }

                /// <summary>
                /// Comments
                /// </summary>

                [Display(Name="Comments")]

                [Column("sq_memo")]
                public virtual string Comments { get; set; }

            }
}
