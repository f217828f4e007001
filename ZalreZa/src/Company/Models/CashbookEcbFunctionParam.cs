/*
 * Maps the abprms table, describing each parameter of a function for a banking-software code: its
 * identifier, name, type and two flags. ParameterId here matches the ParameterId of
 * CashbookEcbDataMapping and CashbookEcbCodeConversion rows for the same software and function
 * code. No navigation expresses that link.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ZalreZa.Helpers;

using Microsoft.EntityFrameworkCore;

using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    [Table("abprms")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbFunctionParam
    {
        [Column("id"), Key, Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("am_bksoft"), Display(Name = "BankingSoftwareCode")]
        public virtual string BankingSoftwareCode { get; set; }

        [Column("am_func"), Display(Name = "FunctionCode")]
        public virtual string FunctionCode { get; set; }

        [Column("am_parm"), Display(Name = "ParameterId")]
        public virtual decimal? ParameterId { get; set; }

        [Column("am_name"), Display(Name = "ParameterName")]
        public virtual string ParameterName { get; set; }

        [Column("am_type"), Display(Name = "ParameterType")]
        public virtual string ParameterType { get; set; }

        /// <summary>
        /// Both flags are nullable bools, so a row can hold true, false or null. Code testing them
        /// must treat null separately, for example by comparing with == true.
        /// </summary>
        [Column("am_ptr"), Display(Name = "PointerFlag")]
        public virtual bool? PointerFlag { get; set; }

        [Column("am_retstru"), Display(Name = "ReturnStructFlag")]
        public virtual bool? ReturnStructFlag { get; set; }
    }
}
