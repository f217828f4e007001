/*
 * Maps the dmservitem table to an EF Core entity for an item row that is linked to a contract by
 * the integer servid and, optionally, to equipment by eregid. It keeps a manual value and a last
 * value, each with a foreign-currency counterpart, along with the currency code, rate and
 * decimals. It also holds the date and id of the last price change, start and end dates, and
 * billing text. All links are plain nullable integers without navigation properties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmservitem")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
    public class ZaltatoServiceContractItem
    {
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual Int32 RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// LastValue, DateChanged and PriceChangedBy map lvalue, ldate and lpriceid. Nothing in
        /// this class keeps them in step, so code that changes LastValue has to set the other two
        /// itself.
        /// </summary>
        [Column("lvalue")]
        [Display(Name="LastValue")]
        public virtual Decimal? LastValue { get; set; }

        [Column("ldate")]
        [Display(Name="DateChanged")]
        public virtual DateTime? DateChanged { get; set; }

        [Column("lpriceid")]
        [Display(Name="PriceChangedBy")]
        public virtual Int32? PriceChangedBy { get; set; }

        [Column("invdesc")]
        [Display(Name="BillingDescription")]
        public virtual String BillingDescription { get; set; }

        /// <summary>
        /// No precision is set on the Decimal? properties, so when EF Core builds schema it uses
        /// the provider's default decimal mapping.
        /// </summary>
        [Column("value")]
        [Display(Name="ManualValue")]
        public virtual Decimal? ManualValue { get; set; }

        [Column("prodtype")]
        [Display(Name="dmservitemProductType")]
        public virtual String dmservitemProductType { get; set; }

        [Column("comments")]
        [Display(Name="dmservitemComments")]
        public virtual String dmservitemComments { get; set; }

        [Column("sanalysis")]
        [Display(Name="dmservitemSalesAnalysisCode")]
        public virtual String dmservitemSalesAnalysisCode { get; set; }

        [Column("servitemid")]
        [Display(Name="dmservitemItem")]
        public virtual Int32? dmservitemItem { get; set; }

        /// <summary>
        /// Nullable with no navigation property, so an item can exist without a contract id, and
        /// fetching its contract takes a separate query on this value.
        /// </summary>
        [Column("servid")]
        [Display(Name="dmservitemContractId")]
        public virtual Int32? dmservitemContractId { get; set; }

        [Column("startdate")]
        [Display(Name="dmservitemStartDate")]
        public virtual DateTime? dmservitemStartDate { get; set; }

        [Column("enddate")]
        [Display(Name="dmservitemEndDate")]
        public virtual DateTime? dmservitemEndDate { get; set; }

        /// <summary>
        /// Yes/No field
        /// </summary>
        [Column("calcvalue")]
        [Display(Name="CalculateValueFromEquipment")]
        public virtual Boolean? CalculateValueFromEquipment { get; set; }

        [Column("eregid")]
        [Display(Name="dmservitemEquipmentId")]
        public virtual Int32? dmservitemEquipmentId { get; set; }

        [Column("fcurr")]
        [Display(Name="dmservitemForeignCurrencyCode")]
        public virtual String dmservitemForeignCurrencyCode { get; set; }

        [Column("fcrate")]
        [Display(Name="dmservitemForeignCurrencyRate")]
        public virtual Decimal? dmservitemForeignCurrencyRate { get; set; }

        [Column("fcdec")]
        [Display(Name="dmservitemForeignCurrencyDecimals")]
        public virtual Decimal? dmservitemForeignCurrencyDecimals { get; set; }

        [Column("fcvalue")]
        [Display(Name="ForeignCurrencyManualValue")]
        public virtual Decimal? ForeignCurrencyManualValue { get; set; }

        [Column("fclvalue")]
        [Display(Name="ForeignCurrencyLastValue")]
        public virtual Decimal? ForeignCurrencyLastValue { get; set; }

        /// <summary>
        /// Nullable Boolean, so it has three states. Code that reads it must decide how to treat
        /// null rather than assume false.
        /// </summary>
        [Column("qtytosop")]
        [Display(Name="QuantityAndUnitPriceToSop")]
        public virtual Boolean? QuantityAndUnitPriceToSop { get; set; }
    }
}
