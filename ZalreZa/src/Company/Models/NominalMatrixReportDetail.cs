/*
 * Maps each row of the nmrdet table to an EF Core entity keyed by RecordId. Each row describes one
 * cell of a matrix report: the report code, the row and column identifiers, and the cell's content
 * formula, alignment, format, print format and comment. All of these are stored as strings.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("nmrdet")]
    [PrimaryKey(nameof(RecordId))]
    public class NominalMatrixReportDetail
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
        /// <summary>
        /// Nothing in this class makes the combination of report, row and column unique; only
        /// RecordId is declared as a key.
        /// </summary>
        [Column("nmd_report")]
        [Display(Name = "ReportCode")] public virtual string ReportCode { get; set; }
        [Column("nmd_row")]
        [Display(Name = "Row")] public virtual string Row { get; set; }
        /// <summary>
        /// A property named Column beside [Column] attributes does not clash, because attribute
        /// names resolve to types, not to members.
        /// </summary>
        [Column("nmd_col")]
        [Display(Name = "Column")] public virtual string Column { get; set; }
        [Column("nmd_con")]
        [Display(Name = "CellContentFormu")] public virtual string CellContentFormu { get; set; }
        [Column("nmd_al")]
        [Display(Name = "CellAlignment")] public virtual string CellAlignment { get; set; }
        [Column("nmd_fmt")]
        [Display(Name = "CellFormat")] public virtual string CellFormat { get; set; }
        [Column("nmd_print")]
        [Display(Name = "PrintFormat")] public virtual string PrintFormat { get; set; }
        [Column("nmd_commnt")]
        [Display(Name = "FieldComment")] public virtual string FieldComment { get; set; }
    }
}
