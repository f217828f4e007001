/*
 * Maps each row of the wcrbnft table to an EF Core entity describing an employee's company-car
 * benefit, keyed by the integer id column. Most business columns come in pairs, an l-prefixed
 * column for the last period and a c-prefixed one for this period, so one row holds both snapshots
 * side by side. The nullable business columns read back as null when the stored column is empty.
 * The two navigation properties let queries reach the related employee and payroll option.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level [PrimaryKey] and the [Key] on RecordId name the same property. If the key
    /// ever changes, change both so EF Core is not given two different keys.
    /// </summary>
    [PrimaryKey("RecordId")]
    [Table("wcrbnft")]
    public class PayrollCompanyCarBenefit 
    {
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// These two dates are non-nullable, unlike the sq_ audit dates further down. A new entity
        /// that never sets them carries default(DateTime).
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// EmployeeReference and PayrollGroupCode are the plain columns that say whose benefit this
        /// is. Neither is marked as a foreign key in this class.
        /// </summary>
        [Column("wcr_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        [Column("wcr_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        [Column("wcr_lmake")]
        [Display(Name = "MakeAndModelLastperiod")]
        public virtual string MakeAndModelLastperiod { get; set; }
        /// <summary>
        /// Decimal rather than int, so fractional figures survive the round trip. Null when the
        /// column is empty, so check for it before doing arithmetic.
        /// </summary>
        [Column("wcr_lco2")]
        [Display(Name = "Co2EmissionsLastperiod")]
        public virtual decimal? Co2EmissionsLastperiod { get; set; }
        [Column("wcr_lfuelt")]
        [Display(Name = "FuelTypeLastperiod")]
        public virtual string FuelTypeLastperiod { get; set; }
        /// <summary>
        /// Read from its own column rather than derived from FuelTypeLastperiod in code. Setting
        /// the fuel type here does not refresh this text, so the two can disagree until the store
        /// recalculates it.
        /// </summary>
        [Column("_Calculation_enumdisplay_wcrbnft_FuelTypeLastperiodDisplayText")]
        [Display(Name = "FuelTypeLastperiodDisplayText")]
        public virtual string FuelTypeLastperiodDisplayText { get; set; }
        [Column("wcr_lcarid")]
        [Display(Name = "CarIdentifierLastperiod")]
        public virtual string CarIdentifierLastperiod { get; set; }
        [Column("wcr_lprice")]
        [Display(Name = "CalculatedPriceLastperiod")]
        public virtual decimal? CalculatedPriceLastperiod { get; set; }
        /// <summary>
        /// Both availability bounds are nullable, so a missing bound shows up as null. Nothing in
        /// the class checks that the From date precedes the To date.
        /// </summary>
        [Column("wcr_lavlfr")]
        [Display(Name = "AvailableFromLastperiod")]
        public virtual DateTime? AvailableFromLastperiod { get; set; }
        [Column("wcr_lcashe")]
        [Display(Name = "CashEquivalentLastperiod")]
        public virtual decimal? CashEquivalentLastperiod { get; set; }
        [Column("wcr_lavlto")]
        [Display(Name = "AvailableToLastperiod")]
        public virtual DateTime? AvailableToLastperiod { get; set; }
        /// <summary>
        /// Nullable bool, so null, false and true are three distinct stored states. Compare with ==
        /// true rather than casting.
        /// </summary>
        [Column("wcr_lffl")]
        [Display(Name = "FreeFuelLastperiod")]
        public virtual bool? FreeFuelLastperiod { get; set; }
        [Column("wcr_lfflpr")]
        [Display(Name = "FreeFuelProvidedLastperiod")]
        public virtual DateTime? FreeFuelProvidedLastperiod { get; set; }
        [Column("wcr_lcshef")]
        [Display(Name = "CashEquivalentFuelLastperiod")]
        public virtual decimal? CashEquivalentFuelLastperiod { get; set; }
        [Column("wcr_lwthdr")]
        [Display(Name = "FreeFuelWithdrawnLastperiod")]
        public virtual DateTime? FreeFuelWithdrawnLastperiod { get; set; }
        [Column("wcr_lnoco2")]
        [Display(Name = "NoApprovedCo2Lastperiod")]
        public virtual bool? NoApprovedCo2Lastperiod { get; set; }
        /// <summary>
        /// Start of the this-period block, which mirrors the last-period block column for column
        /// with a c prefix instead of l. Add any new field to both halves to keep them aligned.
        /// </summary>
        [Column("wcr_cmake")]
        [Display(Name = "MakeAndModelThisPeriod")]
        public virtual string MakeAndModelThisPeriod { get; set; }
        [Column("wcr_cco2")]
        [Display(Name = "Co2EmissionsThisPeriod")]
        public virtual decimal? Co2EmissionsThisPeriod { get; set; }
        [Column("wcr_cfuelt")]
        [Display(Name = "FuelTypeThisPeriod")]
        public virtual string FuelTypeThisPeriod { get; set; }
        /// <summary>
        /// Same arrangement as the last-period display text: a stored column independent of
        /// FuelTypeThisPeriod.
        /// </summary>
        [Column("_Calculation_enumdisplay_wcrbnft_FuelTypeThisPeriodDisplayText")]
        [Display(Name = "FuelTypeThisPeriodDisplayText")]
        public virtual string FuelTypeThisPeriodDisplayText { get; set; }
        [Column("wcr_ccarid")]
        [Display(Name = "CarIdentifierThisPeriod")]
        public virtual string CarIdentifierThisPeriod { get; set; }
        [Column("wcr_cprice")]
        [Display(Name = "CalculatedPriceThisPeriod")]
        public virtual decimal? CalculatedPriceThisPeriod { get; set; }
        [Column("wcr_cavlfr")]
        [Display(Name = "AvailableFromThisPeriod")]
        public virtual DateTime? AvailableFromThisPeriod { get; set; }
        [Column("wcr_ccashe")]
        [Display(Name = "CashEquivalentThisPeriod")]
        public virtual decimal? CashEquivalentThisPeriod { get; set; }
        [Column("wcr_cavlto")]
        [Display(Name = "AvailableToThisPeriod")]
        public virtual DateTime? AvailableToThisPeriod { get; set; }
        [Column("wcr_cffl")]
        [Display(Name = "FreeFuelThisPeriod")]
        public virtual bool? FreeFuelThisPeriod { get; set; }
        [Column("wcr_cfflpr")]
        [Display(Name = "FreeFuelProvidedThisPeriod")]
        public virtual DateTime? FreeFuelProvidedThisPeriod { get; set; }
        [Column("wcr_ccshef")]
        [Display(Name = "CashEquivalentFuelThisPeriod")]
        public virtual decimal? CashEquivalentFuelThisPeriod { get; set; }
        [Column("wcr_cwthdr")]
        [Display(Name = "FreeFuelWithdrawnThisPeriod")]
        public virtual DateTime? FreeFuelWithdrawnThisPeriod { get; set; }
        [Column("wcr_cnoco2")]
        [Display(Name = "NoApprovedCo2ThisPeriod")]
        public virtual bool? NoApprovedCo2ThisPeriod { get; set; }
        /// <summary>
        /// The sq_ audit fields store the date as a nullable DateTime and the time as a string in a
        /// separate column. Building a full timestamp therefore means parsing CreationTime and
        /// combining it with CreationDate.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; }
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; }
        [Column("wcr_lfrsrg")]
        [Display(Name = "DateFirstRegdLastperiod")]
        public virtual DateTime? DateFirstRegdLastperiod { get; set; }
        [Column("wcr_cfrsrg")]
        [Display(Name = "DateFirstRegdThisPeriod")]
        public virtual DateTime? DateFirstRegdThisPeriod { get; set; }
        [Column("wcr_lzerov")]
        [Display(Name = "ZeroEmissVehcLastperiod")]
        public virtual bool? ZeroEmissVehcLastperiod { get; set; }
        [Column("wcr_czerov")]
        [Display(Name = "ZeroEmissVehcThisPeriod")]
        public virtual bool? ZeroEmissVehcThisPeriod { get; set; }
        [Column("wcr_lzerom")]
        [Display(Name = "ZeroEmissMileLastperiod")]
        public virtual decimal? ZeroEmissMileLastperiod { get; set; }
        [Column("wcr_czerom")]
        [Display(Name = "ZeroEmissMileThisPeriod")]
        public virtual decimal? ZeroEmissMileThisPeriod { get; set; }

        /// <summary>
        /// No [ForeignKey] attribute ties this navigation to EmployeeReference. Which column joins
        /// to the employee therefore comes from model configuration or EF Core conventions, not
        /// from this class.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }
        public virtual PayrollOption PayrollOption { get; set; }   
    }
}
