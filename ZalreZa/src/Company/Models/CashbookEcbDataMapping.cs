/*
 * Maps the admap table. Each row describes one component of a function's data for a given
 * banking-software code: its name, type, size, decimals, padding, and the data to send, store and
 * process. It carries the same software, function, parameter and component fields as
 * CashbookEcbCodeConversion, and the software, function and parameter fields of
 * CashbookEcbFunctionParam. It declares no relations to them, so rows are matched by comparing
 * those values in queries.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ZalreZa.Helpers;

using Microsoft.EntityFrameworkCore;

using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    [Table("admap")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbDataMapping
    {
        [Column("id"), Key, Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("ad_bksoft"), Display(Name = "BankingSoftwareCode")]
        public virtual string BankingSoftwareCode { get; set; }

        [Column("ad_func"), Display(Name = "FunctionCode")]
        public virtual string FunctionCode { get; set; }

        [Column("ad_parm"), Display(Name = "ParameterId")]
        public virtual decimal? ParameterId { get; set; }

        [Column("ad_part"), Display(Name = "ComponentId")]
        public virtual decimal? ComponentId { get; set; }

        [Column("ad_name"), Display(Name = "ComponentName")]
        public virtual string ComponentName { get; set; }

        [Column("ad_type"), Display(Name = "ComponentType")]
        public virtual string ComponentType { get; set; }

        /// <summary>
        /// Size, decimals and padding are nullable decimals rather than integers. Callers that use
        /// them as lengths must handle null and convert explicitly.
        /// </summary>
        [Column("ad_size"), Display(Name = "ComponentSize")]
        public virtual decimal? ComponentSize { get; set; }

        [Column("ad_dps"), Display(Name = "ComponentDecimals")]
        public virtual decimal? ComponentDecimals { get; set; }

        [Column("ad_padding"), Display(Name = "NumberOfPaddingChars")]
        public virtual decimal? NumberOfPaddingChars { get; set; }

        /// <summary>
        /// The four data columns are plain strings mapped as stored, and nothing in this class
        /// interprets or validates their contents.
        /// </summary>
        [Column("ad_dsend"), Display(Name = "OperaDataToSend")]
        public virtual string OperaDataToSend { get; set; }

        [Column("ad_dstore"), Display(Name = "ElectronicCashbookDataToStore")]
        public virtual string ElectronicCashbookDataToStore { get; set; }

        [Column("ad_csend"), Display(Name = "ProcessSourceData")]
        public virtual string ProcessSourceData { get; set; }

        [Column("ad_cstore"), Display(Name = "ProcessTargetData")]
        public virtual string ProcessTargetData { get; set; }

        [Column("ad_version"), Display(Name = "FunctionVersionNumber")]
        public virtual decimal? FunctionVersionNumber { get; set; }
    }
}
