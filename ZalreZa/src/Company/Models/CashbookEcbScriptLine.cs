/*
 * Maps rows of the ascrln table to an Entity Framework Core entity with plain column properties
 * and RecordId as key. Nothing in the class links a line to a CashbookEcbScript, so any grouping
 * by Hook and Software, or ordering by ScriptLineNumber, has to be written into the queries.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
#nullable disable
    [Table("ascrln")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbScriptLine
    {
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("al_hook")]
        [Display(Name="Hook")]
        public virtual string Hook { get; set; }
        [Column("al_bksoft")]
        [Display(Name="Software")]
        public virtual string Software { get; set; }
        /// <summary>
        /// The line number and the jump target are nullable decimals, so queries that sort or match
        /// on them must handle rows where the column is null.
        /// </summary>
        [Column("al_line")]
        [Display(Name="ScriptLineNumber")]
        public virtual decimal? ScriptLineNumber { get; set; }
        [Column("al_func")]
        [Display(Name="FunctionCode")]
        public virtual string FunctionCode { get; set; }
        [Column("al_jumpcd")]
        [Display(Name="JumpCodeList")]
        public virtual string JumpCodeList { get; set; }
        [Column("al_jumpto")]
        [Display(Name="LineNumberToJumpTo")]
        public virtual decimal? LineNumberToJumpTo { get; set; }
        [Column("al_exitcd")]
        [Display(Name="ExitCodeList")]
        public virtual string ExitCodeList { get; set; }
        /// <summary>
        /// OperaCommands maps to al_memo. Under #nullable disable this string, like the others, can
        /// come back null without any compiler warning.
        /// </summary>
        [Column("al_memo")]
        [Display(Name="OperaCommands")]
        public virtual string OperaCommands { get; set; }
    }
#nullable restore
}
