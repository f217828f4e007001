/*
 * Maps the accode table, where each row converts a code from CodeToConvertFrom to CodeToConvertTo
 * for one banking-software code, function code, parameter and component. The class is a plain
 * column map with no computed members. RecordId is the only declared key, so a lookup has to
 * supply all four identifying values itself.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ZalreZa.Helpers;

using Microsoft.EntityFrameworkCore;

using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    [Table("accode")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbCodeConversion
    {
        [Column("id"), Key, Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("av_bksoft"), Display(Name = "BankingSoftwareCode")]
        public virtual string BankingSoftwareCode { get; set; }

        [Column("av_func"), Display(Name = "FunctionCode")]
        public virtual string FunctionCode { get; set; }

        /// <summary>
        /// The parameter and component identifiers are nullable decimals that line up with the
        /// same-named columns of CashbookEcbDataMapping and CashbookEcbFunctionParam, though no
        /// navigation links those tables here.
        /// </summary>
        [Column("av_parm"), Display(Name = "ParameterId")]
        public virtual decimal? ParameterId { get; set; }

        [Column("av_part"), Display(Name = "ComponentId")]
        public virtual decimal? ComponentId { get; set; }

        [Column("av_from"), Display(Name = "CodeToConvertFrom")]
        public virtual string CodeToConvertFrom { get; set; }

        [Column("av_to"), Display(Name = "CodeToConvertTo")]
        public virtual string CodeToConvertTo { get; set; }
    }
}
