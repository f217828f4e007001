/*
 * Maps the ndetl table to an EF Core entity keyed on RecordId. Each row holds an account code,
 * debit and credit amounts, VAT fields, foreign and to-currency values with their rates and
 * decimal counts, and project and department codes. The stored foreign value is kept raw in
 * ForeignValue_INNER and is exposed through the computed ForeignValue, which passes it to
 * PgfnFormatVal together with the row's currency decimal count. Navigation properties link the row
 * to department, project, header and account entities. Two unmapped join fields sit alongside
 * them: ConversionSource reads the first, and ConversionTarget aliases the NominalAccountMinimal
 * navigation.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using EntityFrameworkCore.Projectables;
using ZalreZa.OData.Company.Context;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    [Table("ndetl")]
    [PrimaryKey("RecordId")]
    public class NominalPreJournal : IUserNominalAccountMinimal
    {
        [Column("id")]
        [Display( Name = "RecordId" )]
        [Key]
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
        [Column("nd_ref")]
        [Display( Name = "ReferenceCode" )]
        public virtual System.String? ReferenceCode { get; set; }
        [Column("nd_account")]
        [Display( Name = "AccountCode" )]
        public virtual System.String? AccountCode { get; set; }
        [Column("nd_dramnt")]
        [Display( Name = "DebitAmount" )]
        public virtual System.Decimal? DebitAmount { get; set; }
        [Column("nd_cramnt")]
        [Display( Name = "CreditAmount" )]
        public virtual System.Decimal? CreditAmount { get; set; }
        [Column("nd_comm")]
        [Display( Name = "Comment" )]
        public virtual System.String? Comment { get; set; }
        [Column("nd_recno")]
        [Display( Name = "RecordNumber" )]
        public virtual System.Decimal? RecordNumber { get; set; }
        [Column("nd_vattyp")]
        [Display( Name = "VatType" )]
        public virtual System.String? VatType { get; set; }
        [Column("nd_vatcde")]
        [Display( Name = "VatCode" )]
        public virtual System.String? VatCode { get; set; }
        [Column("nd_vatval")]
        [Display( Name = "VatValue" )]
        public virtual System.Decimal? VatValue { get; set; }
        [Column("nd_taxdate")]
        [Display( Name = "TaxPointDate" )]
        public virtual System.DateTime? TaxPointDate { get; set; }
        [Column("nd_fcurr")]
        [Display( Name = "CurrencyCode" )]
        public virtual System.String? CurrencyCode { get; set; }
        /// <summary>
        /// Raw value of nd_fvalue. Precision(12, 0) gives the column a scale of zero, so it holds
        /// whole numbers of up to twelve digits.
        /// </summary>
        [Column("nd_fvalue")]
        [Display( Name = "ForeignValue" )]
        [Precision(12, 0)]
        public virtual System.Decimal ForeignValue_INNER { get; set; }

        /// <summary>
        /// Computed from ForeignValue_INNER and has no backing column; the Projectable attribute
        /// lets queries that use it have this body expanded inline. A null ForeignCurrencyDecimals
        /// is passed as 0, so for example a row with no decimal count sends (value, "y", 0, 2) to
        /// PgfnFormatVal.
        /// </summary>
        [Projectable(NullConditionalRewriteSupport = NullConditionalRewriteSupport.Rewrite)]
        public virtual System.Decimal ForeignValue => OperaServiceHelper.PgfnFormatVal( ForeignValue_INNER, "y", ForeignCurrencyDecimals ?? 0, 2 );

        [Column("nd_fcrate")]
        [Display( Name = "ExchangeRate" )]
        public virtual System.Decimal? ExchangeRate { get; set; }
        [Column("nd_fcmult")]
        [Display( Name = "ForeignCurrencyMultiply" )]
        public virtual System.Boolean? ForeignCurrencyMultiply { get; set; }
        /// <summary>
        /// Read by ForeignValue as the third argument to PgfnFormatVal, where a null is replaced by
        /// 0.
        /// </summary>
        [Column("nd_fcdec")]
        [Display( Name = "ForeignCurrencyDecimals" )]
        public virtual System.Decimal? ForeignCurrencyDecimals { get; set; }
        [Column("nd_tfvalue")]
        [Display( Name = "ToForeignValue" )]
        public virtual System.Decimal? ToForeignValue { get; set; }
        [Column("nd_tfcrate")]
        [Display( Name = "ToExchangeRate" )]
        public virtual System.Decimal? ToExchangeRate { get; set; }
        [Column("nd_tfcdec")]
        [Display( Name = "TfcDecimals" )]
        public virtual System.Decimal? TfcDecimals { get; set; }
        [Column("nd_tfcmult")]
        [Display( Name = "TfcMultiply" )]
        public virtual System.Boolean? TfcMultiply { get; set; }
        [Column("nd_tfcurr")]
        [Display( Name = "ToCurrencyCode" )]
        public virtual System.String? ToCurrencyCode { get; set; }
        [Column("nd_project")]
        [Display( Name = "NominalProjectCode" )]
        public virtual System.String? NominalProjectCode { get; set; }
        [Column("nd_job")]
        [Display( Name = "NominalDepartmentCode" )]
        public virtual System.String? NominalDepartmentCode { get; set; }
        /// <summary>
        /// The navigation properties are null until EF loads them or code assigns them.
        /// </summary>
        public virtual NominalDepartment? NominalDepartment { get; set; }

        public virtual NominalProject? NominalProject { get; set; }

        public virtual NominalPreJrlHeader? NominalPreJrlHeader { get; set; }

        public virtual NominalAccount? NominalAccount { get; set; }
        /// <summary>
        /// NotMapped makes EF ignore the Column attribute, so this value is neither read from nor
        /// written to the table and holds only what code assigns; ConversionSource returns it.
        /// </summary>
        [Column("_Calculation_joinfield_ndetl_NominalAccount_797370e3d18649f5b20cf2ae0c66b265")]
        [Display( Name = "_Calculation_joinfield_ndetl_NominalAccount_797370e3d18649f5b20cf2ae0c66b265" )]
        [NotMapped]
        public virtual System.String? _Calculation_joinfield_ndetl_NominalAccount_797370e3d18649f5b20cf2ae0c66b265 { get; set; }
        /// <summary>
        /// This field is also unmapped, so it holds only what code assigns to it.
        /// </summary>
        [Column("_Calculation_joinfield_ndetl_NominalAccount_521d35ab771d4846a330b5dc62df31ee")]
        [Display( Name = "_Calculation_joinfield_ndetl_NominalAccount_521d35ab771d4846a330b5dc62df31ee" )]
        [NotMapped]
        public virtual System.String? _Calculation_joinfield_ndetl_NominalAccount_521d35ab771d4846a330b5dc62df31ee { get; set; }
        /// <summary>
        /// Read-only alias of the first join field above, so changing that field changes what this
        /// property returns.
        /// </summary>
        [NotMapped]
        public string? ConversionSource => _Calculation_joinfield_ndetl_NominalAccount_797370e3d18649f5b20cf2ae0c66b265;
        /// <summary>
        /// Reads and writes the NominalAccountMinimal navigation directly, so a value set through
        /// either property is seen through both.
        /// </summary>
        [NotMapped]
        public NominalAccountMinimal? ConversionTarget { get => NominalAccountMinimal; set => NominalAccountMinimal = value; }

        public virtual NominalAccountMinimal? NominalAccountMinimal { get; set; }

    
    }

}
