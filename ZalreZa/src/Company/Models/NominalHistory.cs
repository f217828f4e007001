/*
 * Maps each row of the nhist table to an EF Core entity keyed by RecordId. A row holds one
 * year-and-period figure set for a nominal account code, together with its cost-centre,
 * department, sub-type and project codes. Balance, budget, revised budget, debit, credit and
 * foreign balance are nullable decimals, so absent figures stay null rather than becoming zero.
 * The two [NotMapped] members that implement IUserNominalAccountMinimal pair the account code with
 * the NominalAccountMinimal reference, which sits alongside the reference navigations to account,
 * department, sub-type and project.
 */
using ZalreZa.Helpers;
using ZalreZa.OData.Company.Context;
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("nhist")]
    [PrimaryKey(nameof(RecordId))]
    public class NominalHistory : IUserNominalAccountMinimal
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")] public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")] public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")] public virtual short RecordStatus { get; set; }
        [Column("nh_rectype")]
        [Display(Name = "RecordType")] public virtual decimal RecordType { get; set; }
        [Column("nh_ntype")]
        [Display(Name = "TypeCode")] public virtual string TypeCode { get; set; }
        [Column("nh_nsubt")]
        [Display(Name = "SubTypeCode")] public virtual string SubTypeCode { get; set; }
        [Column("nh_nacnt")]
        [Display(Name = "NominalAccountCode")] public virtual string NominalAccountCode { get; set; }
        [Column("nh_ncntr")]
        [Display(Name = "CostCentreCode")] public virtual string CostCentreCode { get; set; }
        [Column("nh_job")]
        [Display(Name = "NominalDepartmentCode")] public virtual string NominalDepartmentCode { get; set; }
        [Column("nh_project")]
        [Display(Name = "NominalProjectCode")] public virtual string NominalProjectCode { get; set; }
        /// <summary>
        /// Year and Period together place the figures in time. Both are non-nullable decimals, so
        /// every row carries a value for each.
        /// </summary>
        [Column("nh_year")]
        [Display(Name = "Year")] public virtual decimal Year { get; set; }
        [Column("nh_period")]
        [Display(Name = "Period")] public virtual decimal Period { get; set; }
        [Column("nh_bal")]
        [Display(Name = "Balance")] public virtual decimal? Balance { get; set; }
        [Column("nh_budg")]
        [Display(Name = "Budget")] public virtual decimal? Budget { get; set; }
        [Column("nh_rbudg")]
        [Display(Name = "Revised")] public virtual decimal? Revised { get; set; }
        [Column("nh_ptddr")]
        [Display(Name = "Debit")] public virtual decimal? Debit { get; set; }
        [Column("nh_ptdcr")]
        [Display(Name = "Credit")] public virtual decimal? Credit { get; set; }
        [Column("nh_fbal")]
        [Display(Name = "ForeignCurrencyBalance")] public virtual decimal? ForeignCurrencyBalance { get; set; }

        /// <summary>
        /// These are the reference navigations to account, department, sub-type and project. The
        /// class declares no foreign-key attributes, so how they bind to the code columns depends
        /// on EF Core conventions or context configuration.
        /// </summary>
        public virtual ZalreZa.OData.Company.Models.NominalAccount NominalAccountsNl { get; set; }
        public virtual ZalreZa.OData.Company.Models.NominalDepartment NominalDepartment { get; set; }
        public virtual ZalreZa.OData.Company.Models.NominalSubType NominalSubType { get; set; }
        public virtual ZalreZa.OData.Company.Models.NominalProject NominalProject { get; set; }

        /// <summary>
        /// [NotMapped] keeps this computed value out of the table. It simply returns
        /// NominalAccountCode.
        /// </summary>
        [NotMapped]
        public string ConversionSource => NominalAccountCode;
        [NotMapped]
        public NominalAccountMinimal ConversionTarget
        {
            get { return NominalAccountMinimal; }
            // Setting the target writes straight through to NominalAccountMinimal, so
            // ConversionTarget and NominalAccountMinimal always hold the same reference.
            set 
            {              
                this.NominalAccountMinimal = value;
            }
        }
        public virtual NominalAccountMinimal NominalAccountMinimal { get; set; }
    }
}
