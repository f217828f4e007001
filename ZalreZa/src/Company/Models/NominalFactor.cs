/*
 * Maps the nfact table to an EF Core entity keyed on the string StockProfileCode from column
 * nf_fact, not on the integer id column that the other models here use as their key. Each row
 * carries a description and twenty-four nullable decimal factors, nf_per01 through nf_per24, held
 * as separate properties rather than as an array. A navigation property reaches a collection of
 * NominalBudget entities. The Display names repeat the property names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;


namespace ZalreZa.OData.Company.Models
{
    [Table("nfact")]
    [PrimaryKey("StockProfileCode")]
    public class NominalFactor
    {
        /// <summary>
        /// Maps column id but carries no Key attribute in this class, so EF identifies and tracks
        /// rows by StockProfileCode and not by this value.
        /// </summary>
        [Column("id")]
        [Display( Name = "RecordId" )]
        public virtual System.Int32 RecordId { get; set; }
        [Column("datecreated")]
        [Display( Name = "RecordCreationDate" )]
        public virtual System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display( Name = "RecordLastModifiedDate" )]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display( Name = "RecordStatus" )]
        public virtual System.Int16 RecordStatus { get; set; }
        /// <summary>
        /// Key and PrimaryKey both name this property, so each nf_fact value identifies one row;
        /// unlike the other strings here, its type is declared non-nullable.
        /// </summary>
        [Column("nf_fact")]
        [Display( Name = "StockProfileCode" )]
        [Key]
        public virtual System.String StockProfileCode { get; set; }
        [Column("nf_desc")]
        [Display( Name = "Description" )]
        public virtual System.String? Description { get; set; }
        /// <summary>
        /// This is the first of twenty-four period factor columns: each PerNNFactor maps nf_perNN
        /// with the same two-digit number, for example Per07Factor to nf_per07, and any of them may
        /// be null on its own.
        /// </summary>
        [Column("nf_per01")]
        [Display( Name = "Per01Factor" )]
        public virtual System.Decimal? Per01Factor { get; set; }
        [Column("nf_per02")]
        [Display( Name = "Per02Factor" )]
        public virtual System.Decimal? Per02Factor { get; set; }
        [Column("nf_per03")]
        [Display( Name = "Per03Factor" )]
        public virtual System.Decimal? Per03Factor { get; set; }
        [Column("nf_per04")]
        [Display( Name = "Per04Factor" )]
        public virtual System.Decimal? Per04Factor { get; set; }
        [Column("nf_per05")]
        [Display( Name = "Per05Factor" )]
        public virtual System.Decimal? Per05Factor { get; set; }
        [Column("nf_per06")]
        [Display( Name = "Per06Factor" )]
        public virtual System.Decimal? Per06Factor { get; set; }
        [Column("nf_per07")]
        [Display( Name = "Per07Factor" )]
        public virtual System.Decimal? Per07Factor { get; set; }
        [Column("nf_per08")]
        [Display( Name = "Per08Factor" )]
        public virtual System.Decimal? Per08Factor { get; set; }
        [Column("nf_per09")]
        [Display( Name = "Per09Factor" )]
        public virtual System.Decimal? Per09Factor { get; set; }
        [Column("nf_per10")]
        [Display( Name = "Per10Factor" )]
        public virtual System.Decimal? Per10Factor { get; set; }
        [Column("nf_per11")]
        [Display( Name = "Per11Factor" )]
        public virtual System.Decimal? Per11Factor { get; set; }
        /// <summary>
        /// Factors past twelve keep the same pattern up to nf_per24; because no collection holds
        /// them, adding a period means adding another property and column pair.
        /// </summary>
        [Column("nf_per12")]
        [Display( Name = "Per12Factor" )]
        public virtual System.Decimal? Per12Factor { get; set; }
        [Column("nf_per13")]
        [Display( Name = "Per13Factor" )]
        public virtual System.Decimal? Per13Factor { get; set; }
        [Column("nf_per14")]
        [Display( Name = "Per14Factor" )]
        public virtual System.Decimal? Per14Factor { get; set; }
        [Column("nf_per15")]
        [Display( Name = "Per15Factor" )]
        public virtual System.Decimal? Per15Factor { get; set; }
        [Column("nf_per16")]
        [Display( Name = "Per16Factor" )]
        public virtual System.Decimal? Per16Factor { get; set; }
        [Column("nf_per17")]
        [Display( Name = "Per17Factor" )]
        public virtual System.Decimal? Per17Factor { get; set; }
        [Column("nf_per18")]
        [Display( Name = "Per18Factor" )]
        public virtual System.Decimal? Per18Factor { get; set; }
        [Column("nf_per19")]
        [Display( Name = "Per19Factor" )]
        public virtual System.Decimal? Per19Factor { get; set; }
        [Column("nf_per20")]
        [Display( Name = "Per20Factor" )]
        public virtual System.Decimal? Per20Factor { get; set; }
        [Column("nf_per21")]
        [Display( Name = "Per21Factor" )]
        public virtual System.Decimal? Per21Factor { get; set; }
        [Column("nf_per22")]
        [Display( Name = "Per22Factor" )]
        public virtual System.Decimal? Per22Factor { get; set; }
        [Column("nf_per23")]
        [Display( Name = "Per23Factor" )]
        public virtual System.Decimal? Per23Factor { get; set; }
        [Column("nf_per24")]
        [Display( Name = "Per24Factor" )]
        public virtual System.Decimal? Per24Factor { get; set; }
        /// <summary>
        /// Navigation to the budget entities related to this factor; it has no initializer, so it
        /// is null on a new instance until EF loads it or code assigns a collection.
        /// </summary>
        public virtual ICollection<NominalBudget> NominalBudgets { get;set; }

    }

}
