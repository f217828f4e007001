/*
 * Maps the abfunc table, where each row names one function of a banking-software code together
 * with a file number and a return-value type, all held as strings. Rows here share
 * BankingSoftwareCode and FunctionCode with the parameter, mapping and code-conversion tables.
 * Those shared values are the only link between these models, since no navigations are declared.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ZalreZa.Helpers;

using Microsoft.EntityFrameworkCore;

using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    [Table("abfunc")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbFunction
    {
        [Column("id"), Key, Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("af_bksoft"), Display(Name = "BankingSoftwareCode")]
        public virtual string BankingSoftwareCode { get; set; }

        [Column("af_func"), Display(Name = "FunctionCode")]
        public virtual string FunctionCode { get; set; }

        [Column("af_name"), Display(Name = "FunctionName")]
        public virtual string FunctionName { get; set; }

        /// <summary>
        /// SoftwareFileNumber is a string column despite its name, so ordering and comparison
        /// follow text rules, not numeric ones.
        /// </summary>
        [Column("af_fileno"), Display(Name = "SoftwareFileNumber")]
        public virtual string SoftwareFileNumber { get; set; }

        [Column("af_type"), Display(Name = "ReturnValueType")]
        public virtual string ReturnValueType { get; set; }
    }
}
