/*
 * Maps one row of the cstruc table, which links an assembly item code to a component code with its
 * quantity, sequence, reference, flags and warehouse reference, for Entity Framework Core. The
 * stored quantity is kept as a raw decimal. A projectable string property formats that decimal
 * using values from the attached StockItemMinimal's stock profile. StockItemMinimal can be reached
 * directly or through ConversionTarget, and ComponentCode is offered as ConversionSource, so
 * whatever fills ConversionTarget also supplies the formatting settings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using static ZalreZa.Enums;

namespace ZalreZa.OData.Company.Models
{
    [Table("cstruc")]
    [PrimaryKey( nameof(RecordId) )]
    public class BOMAssemblyComponent : IUserStockItemMinimal
    {
        [Column( "id" )]
        [Display(Name = "RecordId")]
        [Key]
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

        [Column( "cv_assembl" )]
        [Display( Name = "AssemblyItemCode" )]
        public virtual string AssemblyItemCode { get; set; }

        [Column( "cv_compone" )]
        [Display( Name = "ComponentCode" )]
        public virtual string ComponentCode { get; set; }

        /// <summary>
        /// Raw stored quantity, held in a column with precision 12 and scale 0; ComponentQuantity
        /// builds its text from this value.
        /// </summary>
        [Column( "cv_coquant" )]
        [Display( Name = "ComponentQuantity" )]
        [Precision(12,0)]
        public virtual decimal ComponentQuantity_INNER { get; set; }

        /// <summary>
        /// Marked projectable so the expression body can become part of a query, with each ?.
        /// rewritten into an explicit null check. When StockItemMinimal or its StockProfileMinimal
        /// is absent, the helper receives "D", factor 1 and 2 decimal places in their place. For
        /// example, a row whose profile is not loaded has its raw value formatted with those three
        /// defaults.
        /// </summary>
        [Projectable( NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite )]
        public virtual string ComponentQuantity => OperaServiceHelper.PgfnFormatQty(
                ComponentQuantity_INNER,
                this.StockItemMinimal?.StockProfileMinimal?.ForeignDecimalOrFactor ?? "D",
                this.StockItemMinimal?.StockProfileMinimal?.Factor ?? 1,
                this.StockItemMinimal?.StockProfileMinimal?.QDecimalPlaces ?? 2
            );

        [Column( "cv_seqno" )]
        [Display( Name = "Sequence" )]
        public virtual string Sequence { get; set; }

        [Column( "cv_subseq" )]
        [Display( Name = "SubSequence" )]
        public virtual string SubSequence { get; set; }

        [Column( "cv_coref" )]
        [Display( Name = "Reference" )]
        public virtual string Reference { get; set; }

        [Column( "cv_subassm" )]
        [Display( Name = "SubAssembly" )]
        public virtual bool? SubAssembly { get; set; }

        [Column( "cv_phassm" )]
        [Display( Name = "Phantom" )]
        public virtual bool? Phantom { get; set; }

        [Column( "cv_codesc" )]
        [Display( Name = "Description" )]
        public virtual string Description { get; set; }

        [Column( "cv_notes" )]
        [Display( Name = "Notes" )]
        public virtual string Notes { get; set; }

        [Column( "cv_loc" )]
        [Display( Name = "ComponentWarehouseReference" )]
        public virtual string ComponentWarehouseReference { get; set; }


        public virtual StockItem Component { get; set; }

        public virtual StockItem Assembly { get; set; }

        public virtual StockWarehouse StockWarehouse { get; set; }

        [NotMapped]
        public string? ConversionSource => this.ComponentCode;

        /// <summary>
        /// Reads and writes the same StockItemMinimal navigation, so setting this property changes
        /// the profile values that ComponentQuantity uses.
        /// </summary>
        [NotMapped]
        public StockItemMinimal? ConversionTarget { get => this.StockItemMinimal; set => this.StockItemMinimal = value; }

        public virtual StockItemMinimal? StockItemMinimal { get; set; }
    }
}
