using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using DelegateDecompiler;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Database Table Model: PayrollCompanyCarBenefit (Read Only: False, Table Name: wcrbnft, Primary Keys: RecordId)
    /// </summary>
    [Table("wcrbnft")]
    public class PayrollCompanyCarBenefit : CoreModelClass
    {
        /// <summary>
        /// Get the PayrollCompanyCarBenefit Database Table Name
        /// </summary>
        public override string GetTableName()
        {
            // This delegates to the static method so the instance and static names cannot drift
            // apart.
            return PayrollCompanyCarBenefit.GetDatabaseTableName();
        }

        /// <summary>
        /// Get the PayrollCompanyCarBenefit Database Table Name
        /// </summary>
        public static string GetDatabaseTableName()
        {
            // This must match the Table attribute on the class.
            return "wcrbnft";
        }

        /// <summary>
        /// Create a new PayrollCompanyCarBenefit entity without a parent CompanyDatabase context
        /// </summary>
        public PayrollCompanyCarBenefit()
        {
        }

        /// <summary>
        /// Create a new PayrollCompanyCarBenefit entity with the specified parent CompanyDatabase
        /// </summary>
        /// <param name="parentContext">The parent context object to load this entity into</param>
        /// <param name="setDefaultValues">Should the entity be initialized with its inbuilt default values</param>
        /// <param name="setRecordNewId">Should the entity be initialized with a new Record Id guid</param>
        public PayrollCompanyCarBenefit(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is stored before the defaults and the id are set, in case either step
            // relies on it.
            ParentContext = parentContext;
            
            // When setDefaultValues is false, the string fields stay null and RecordStatus stays
            // 0, which reads as UnknownType.
            if(setDefaultValues) { SetDefaultValues(); }
            // When setRecordNewId is false, RecordId keeps its default and the caller must assign
            // one before saving a new row.
            if(setRecordNewId) { SetNewRecordId(); }
        }
        
        /// <summary>
        /// Sets the inbuilt default value(s) for this record
        /// </summary>
        public void SetDefaultValues()
        {

            #region Initialise predefined fields
            // Text fields default to empty strings rather than null. Note that the fuel type codes
            // therefore read as Unknown until they are set.
            EmployeeReference = "";
            PayrollGroupCode = "";
            MakeAndModelLastperiod = "";
            FuelTypeLastperiod = "";
            CarIdentifierLastperiod = "";
            MakeAndModelThisPeriod = "";
            FuelTypeThisPeriod = "";
            CarIdentifierThisPeriod = "";
            CreationTime = "";
            CreationUser = "";
            AmendmentTime = "";
            AmendmentUser = "";
            // Both dates are taken from separate Now calls, so the two may differ slightly.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A value of 1 maps to RecordStatusTypes.Active in RecordStatusType.
            RecordStatus = 1;
            #endregion
        }
        
        /// <summary>
        /// Sets the inbuilt record identifier field(s) with a new record id
        /// </summary>
        public void SetNewRecordId()
        {
            // This replaces any existing RecordId on the entity. Calling it on a loaded record
            // changes its key.
            RecordId = NewId();
        }
        
        /// <summary>
        /// Initialise an update/copy request using the specified record fields as the source data for new records created using this request
        /// </summary>
        /// <returns>A 'fluent' style Copy Record object, allowing explicit field exceptions/includes and a call to Into(template), specifying the destination record, to set the field values</returns>
        public PayrollCompanyCarBenefitCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this entity, not a snapshot. Changes made to this
            // entity before Into runs are the ones copied.
            return new PayrollCompanyCarBenefitCopyRecordRequest(this);
        }
        
        /// <summary>
        /// The list of Employee Ref. associated with this PayrollCompanyCarBenefit (Field Name: wcr_ref) (DB Type: text, DB Length: 10, Required: True)
        /// </summary>
        [Column("wcr_ref")]
        [OperaRequired(ErrorMessage = "Employee Ref. must be specified", DataType = OperaRequiredAttributeDataTypes.TextType)]
        [Display(Name = "Employee Ref.")]
        public virtual String EmployeeReference { get; set; }
        /// <summary>
        /// Error-level Obsolete makes any use of the raw column name a compile error. NotMapped
        /// keeps the alias out of the model.
        /// </summary>
        [Obsolete("Use property 'EmployeeReference' instead.",true)]
        [NotMapped]
        public virtual String _wcr_ref { get; set; }

        /// <summary>
        /// The list of Employee Group associated with this PayrollCompanyCarBenefit (Field Name: wcr_group) (DB Type: text, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_group")]
        [Display(Name = "Employee Group")]
        public virtual String PayrollGroupCode { get; set; }
        [Obsolete("Use property 'PayrollGroupCode' instead.",true)]
        [NotMapped]
        public virtual String _wcr_group { get; set; }

        /// <summary>
        /// The list of Make & Model LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lmake) (DB Type: text, DB Length: 40, Required: False)
        /// </summary>
        [Column("wcr_lmake")]
        [Display(Name = "Make & Model LP")]
        public virtual String MakeAndModelLastperiod { get; set; }
        [Obsolete("Use property 'MakeAndModelLastperiod' instead.",true)]
        [NotMapped]
        public virtual String _wcr_lmake { get; set; }

        /// <summary>
        /// The list of CO2 Emissions LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lco2) (DB Type: numeric, DB Length: 3, Required: True)
        /// </summary>
        [Column("wcr_lco2")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "CO2 Emissions LP")]
        public virtual Decimal Co2EmissionsLastperiod { get; set; }
        /// <summary>
        /// The Range attribute allows -99 to 999. This fits a numeric column of length 3, where a
        /// minus sign takes one of the three places.
        /// </summary>
        [Obsolete("Use property 'Co2EmissionsLastperiod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_lco2 { get; set; }

        /// <summary>
        /// The list of Fuel Type LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lfuelt) (DB Type: text, DB Length: 1, Required: False)
        /// </summary>
        [Column("wcr_lfuelt")]
        [Display(Name = "Fuel Type LP")]
        public virtual String FuelTypeLastperiod { get; set; }
        [Obsolete("Use property 'FuelTypeLastperiod' instead.",true)]
        [NotMapped]
        public virtual String _wcr_lfuelt { get; set; }

        /// <summary>
        /// The list of Car Identifier LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lcarid) (DB Type: text, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_lcarid")]
        [Display(Name = "Car Identifier LP")]
        public virtual String CarIdentifierLastperiod { get; set; }
        [Obsolete("Use property 'CarIdentifierLastperiod' instead.",true)]
        [NotMapped]
        public virtual String _wcr_lcarid { get; set; }

        /// <summary>
        /// The list of Calculated Price LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lprice) (DB Type: numeric, DB Length: 12, Required: False)
        /// </summary>
        [Column("wcr_lprice")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Calculated Price LP")]
        public virtual Decimal CalculatedPriceLastperiod { get; set; }
        /// <summary>
        /// The Range attribute allows -999999999 to 9999999999.
        /// </summary>
        [Obsolete("Use property 'CalculatedPriceLastperiod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_lprice { get; set; }

        /// <summary>
        /// The list of Available From LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lavlfr) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_lavlfr")]
        [Display(Name = "Available From LP")]
        public virtual DateTime? AvailableFromLastperiod { get; set; }
        [Obsolete("Use property 'AvailableFromLastperiod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_lavlfr { get; set; }

        /// <summary>
        /// The list of Cash Equivalent LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lcashe) (DB Type: numeric, DB Length: 12, Required: False)
        /// </summary>
        [Column("wcr_lcashe")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Cash Equivalent LP")]
        public virtual Decimal CashEquivalentLastperiod { get; set; }
        /// <summary>
        /// The Range attribute allows -99999999999 to 999999999999, one digit wider on each side
        /// than the calculated price.
        /// </summary>
        [Obsolete("Use property 'CashEquivalentLastperiod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_lcashe { get; set; }

        /// <summary>
        /// The list of Available To LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lavlto) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_lavlto")]
        [Display(Name = "Available To LP")]
        public virtual DateTime? AvailableToLastperiod { get; set; }
        [Obsolete("Use property 'AvailableToLastperiod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_lavlto { get; set; }

        /// <summary>
        /// The list of Free Fuel LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lffl) (DB Type: logical, DB Length: 1, Required: True)
        /// </summary>
        [Column("wcr_lffl")]
        [Display(Name = "Free Fuel LP")]
        public virtual Boolean FreeFuelLastperiod { get; set; }
        [Obsolete("Use property 'FreeFuelLastperiod' instead.",true)]
        [NotMapped]
        public virtual Boolean _wcr_lffl { get; set; }

        /// <summary>
        /// The list of Free Fuel Provided LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lfflpr) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_lfflpr")]
        [Display(Name = "Free Fuel Provided LP")]
        public virtual DateTime? FreeFuelProvidedLastperiod { get; set; }
        [Obsolete("Use property 'FreeFuelProvidedLastperiod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_lfflpr { get; set; }

        /// <summary>
        /// The list of Cash Equivalent Fuel LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lcshef) (DB Type: numeric, DB Length: 12, Required: False)
        /// </summary>
        [Column("wcr_lcshef")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Cash Equivalent Fuel LP")]
        public virtual Decimal CashEquivalentFuelLastperiod { get; set; }
        [Obsolete("Use property 'CashEquivalentFuelLastperiod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_lcshef { get; set; }

        /// <summary>
        /// The list of Free Fuel Withdrawn LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lwthdr) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_lwthdr")]
        [Display(Name = "Free Fuel Withdrawn LP")]
        public virtual DateTime? FreeFuelWithdrawnLastperiod { get; set; }
        [Obsolete("Use property 'FreeFuelWithdrawnLastperiod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_lwthdr { get; set; }

        /// <summary>
        /// The list of No Approved CO2 LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lnoco2) (DB Type: logical, DB Length: 1, Required: True)
        /// </summary>
        [Column("wcr_lnoco2")]
        [Display(Name = "No Approved CO2 LP")]
        public virtual Boolean NoApprovedCo2Lastperiod { get; set; }
        [Obsolete("Use property 'NoApprovedCo2Lastperiod' instead.",true)]
        [NotMapped]
        public virtual Boolean _wcr_lnoco2 { get; set; }

        /// <summary>
        /// The list of Make & Model TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cmake) (DB Type: text, DB Length: 40, Required: False)
        /// </summary>
        [Column("wcr_cmake")]
        [Display(Name = "Make & Model TP")]
        public virtual String MakeAndModelThisPeriod { get; set; }
        [Obsolete("Use property 'MakeAndModelThisPeriod' instead.",true)]
        [NotMapped]
        public virtual String _wcr_cmake { get; set; }

        /// <summary>
        /// The list of CO2 Emissions TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cco2) (DB Type: numeric, DB Length: 3, Required: True)
        /// </summary>
        [Column("wcr_cco2")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "CO2 Emissions TP")]
        public virtual Decimal Co2EmissionsThisPeriod { get; set; }
        [Obsolete("Use property 'Co2EmissionsThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_cco2 { get; set; }

        /// <summary>
        /// The list of Fuel Type TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cfuelt) (DB Type: text, DB Length: 1, Required: False)
        /// </summary>
        [Column("wcr_cfuelt")]
        [Display(Name = "Fuel Type TP")]
        public virtual String FuelTypeThisPeriod { get; set; }
        [Obsolete("Use property 'FuelTypeThisPeriod' instead.",true)]
        [NotMapped]
        public virtual String _wcr_cfuelt { get; set; }

        /// <summary>
        /// The list of Car Identifier TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_ccarid) (DB Type: text, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_ccarid")]
        [Display(Name = "Car Identifier TP")]
        public virtual String CarIdentifierThisPeriod { get; set; }
        [Obsolete("Use property 'CarIdentifierThisPeriod' instead.",true)]
        [NotMapped]
        public virtual String _wcr_ccarid { get; set; }

        /// <summary>
        /// The list of Calculated Price TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cprice) (DB Type: numeric, DB Length: 12, Required: False)
        /// </summary>
        [Column("wcr_cprice")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Calculated Price TP")]
        public virtual Decimal CalculatedPriceThisPeriod { get; set; }
        [Obsolete("Use property 'CalculatedPriceThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_cprice { get; set; }

        /// <summary>
        /// The list of Available From TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cavlfr) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_cavlfr")]
        [Display(Name = "Available From TP")]
        public virtual DateTime? AvailableFromThisPeriod { get; set; }
        [Obsolete("Use property 'AvailableFromThisPeriod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_cavlfr { get; set; }

        /// <summary>
        /// The list of Cash Equivalent TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_ccashe) (DB Type: numeric, DB Length: 12, Required: False)
        /// </summary>
        [Column("wcr_ccashe")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Cash Equivalent TP")]
        public virtual Decimal CashEquivalentThisPeriod { get; set; }
        [Obsolete("Use property 'CashEquivalentThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_ccashe { get; set; }

        /// <summary>
        /// The list of Available To TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cavlto) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_cavlto")]
        [Display(Name = "Available To TP")]
        public virtual DateTime? AvailableToThisPeriod { get; set; }
        [Obsolete("Use property 'AvailableToThisPeriod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_cavlto { get; set; }

        /// <summary>
        /// The list of Free Fuel TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cffl) (DB Type: logical, DB Length: 1, Required: True)
        /// </summary>
        [Column("wcr_cffl")]
        [Display(Name = "Free Fuel TP")]
        public virtual Boolean FreeFuelThisPeriod { get; set; }
        [Obsolete("Use property 'FreeFuelThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Boolean _wcr_cffl { get; set; }

        /// <summary>
        /// The list of Free Fuel Provided TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cfflpr) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_cfflpr")]
        [Display(Name = "Free Fuel Provided TP")]
        public virtual DateTime? FreeFuelProvidedThisPeriod { get; set; }
        [Obsolete("Use property 'FreeFuelProvidedThisPeriod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_cfflpr { get; set; }

        /// <summary>
        /// The list of Cash Equivalent Fuel TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_ccshef) (DB Type: numeric, DB Length: 12, Required: False)
        /// </summary>
        [Column("wcr_ccshef")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Cash Equivalent Fuel TP")]
        public virtual Decimal CashEquivalentFuelThisPeriod { get; set; }
        [Obsolete("Use property 'CashEquivalentFuelThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_ccshef { get; set; }

        /// <summary>
        /// The list of Free Fuel Withdrawn TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cwthdr) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_cwthdr")]
        [Display(Name = "Free Fuel Withdrawn TP")]
        public virtual DateTime? FreeFuelWithdrawnThisPeriod { get; set; }
        [Obsolete("Use property 'FreeFuelWithdrawnThisPeriod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_cwthdr { get; set; }

        /// <summary>
        /// The list of No Approved CO2 TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cnoco2) (DB Type: logical, DB Length: 1, Required: True)
        /// </summary>
        [Column("wcr_cnoco2")]
        [Display(Name = "No Approved CO2 TP")]
        public virtual Boolean NoApprovedCo2ThisPeriod { get; set; }
        [Obsolete("Use property 'NoApprovedCo2ThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Boolean _wcr_cnoco2 { get; set; }

        /// <summary>
        /// The list of Creation Date associated with this PayrollCompanyCarBenefit (Field Name: sq_crdate) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "Creation Date")]
        public virtual DateTime? CreationDate { get; set; }
        [Obsolete("Use property 'CreationDate' instead.",true)]
        [NotMapped]
        public virtual DateTime? _sq_crdate { get; set; }

        /// <summary>
        /// The list of Creation Time associated with this PayrollCompanyCarBenefit (Field Name: sq_crtime) (DB Type: text, DB Length: 8, Required: False)
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "Creation Time")]
        public virtual String CreationTime { get; set; }
        [Obsolete("Use property 'CreationTime' instead.",true)]
        [NotMapped]
        public virtual String _sq_crtime { get; set; }

        /// <summary>
        /// The list of Creation User associated with this PayrollCompanyCarBenefit (Field Name: sq_cruser) (DB Type: text, DB Length: 10, Required: False)
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "Creation User")]
        public virtual String CreationUser { get; set; }
        [Obsolete("Use property 'CreationUser' instead.",true)]
        [NotMapped]
        public virtual String _sq_cruser { get; set; }

        /// <summary>
        /// The list of Amendment Date associated with this PayrollCompanyCarBenefit (Field Name: sq_amdate) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }
        [Obsolete("Use property 'AmendmentDate' instead.",true)]
        [NotMapped]
        public virtual DateTime? _sq_amdate { get; set; }

        /// <summary>
        /// The list of Amendment Time associated with this PayrollCompanyCarBenefit (Field Name: sq_amtime) (DB Type: text, DB Length: 8, Required: False)
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "Amendment Time")]
        public virtual String AmendmentTime { get; set; }
        [Obsolete("Use property 'AmendmentTime' instead.",true)]
        [NotMapped]
        public virtual String _sq_amtime { get; set; }

        /// <summary>
        /// The list of Amendment User associated with this PayrollCompanyCarBenefit (Field Name: sq_amuser) (DB Type: text, DB Length: 10, Required: False)
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "Amendment User")]
        public virtual String AmendmentUser { get; set; }
        [Obsolete("Use property 'AmendmentUser' instead.",true)]
        [NotMapped]
        public virtual String _sq_amuser { get; set; }

        /// <summary>
        /// The list of Date first regd. LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lfrsrg) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_lfrsrg")]
        [Display(Name = "Date first regd. LP")]
        public virtual DateTime? DateFirstRegdLastperiod { get; set; }
        [Obsolete("Use property 'DateFirstRegdLastperiod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_lfrsrg { get; set; }

        /// <summary>
        /// The list of Date first regd. TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_cfrsrg) (DB Type: date, DB Length: 10, Required: False)
        /// </summary>
        [Column("wcr_cfrsrg")]
        [Display(Name = "Date first regd. TP")]
        public virtual DateTime? DateFirstRegdThisPeriod { get; set; }
        [Obsolete("Use property 'DateFirstRegdThisPeriod' instead.",true)]
        [NotMapped]
        public virtual DateTime? _wcr_cfrsrg { get; set; }

        /// <summary>
        /// The list of Zero emiss. vehc. LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lzerov) (DB Type: logical, DB Length: 1, Required: True)
        /// </summary>
        [Column("wcr_lzerov")]
        [Display(Name = "Zero emiss. vehc. LP")]
        public virtual Boolean ZeroEmissVehcLastperiod { get; set; }
        [Obsolete("Use property 'ZeroEmissVehcLastperiod' instead.",true)]
        [NotMapped]
        public virtual Boolean _wcr_lzerov { get; set; }

        /// <summary>
        /// The list of Zero emiss. vehc. TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_czerov) (DB Type: logical, DB Length: 1, Required: True)
        /// </summary>
        [Column("wcr_czerov")]
        [Display(Name = "Zero emiss. vehc. TP")]
        public virtual Boolean ZeroEmissVehcThisPeriod { get; set; }
        [Obsolete("Use property 'ZeroEmissVehcThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Boolean _wcr_czerov { get; set; }

        /// <summary>
        /// The list of Zero emiss. mile. LP associated with this PayrollCompanyCarBenefit (Field Name: wcr_lzerom) (DB Type: numeric, DB Length: 4, Required: True)
        /// </summary>
        [Column("wcr_lzerom")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Zero emiss. mile. LP")]
        public virtual Decimal ZeroEmissMileLastperiod { get; set; }
        /// <summary>
        /// The Range attribute allows -999 to 9999, which fits a numeric column of length 4.
        /// </summary>
        [Obsolete("Use property 'ZeroEmissMileLastperiod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_lzerom { get; set; }

        /// <summary>
        /// The list of Zero emiss. mile. TP associated with this PayrollCompanyCarBenefit (Field Name: wcr_czerom) (DB Type: numeric, DB Length: 4, Required: True)
        /// </summary>
        [Column("wcr_czerom")]
        [Range(typeof(decimal), "-999", "9999", ErrorMessage = "Value is outside the range allowed for this field")]
        [Display(Name = "Zero emiss. mile. TP")]
        public virtual Decimal ZeroEmissMileThisPeriod { get; set; }
        [Obsolete("Use property 'ZeroEmissMileThisPeriod' instead.",true)]
        [NotMapped]
        public virtual Decimal _wcr_czerom { get; set; }

        /// <summary>
        /// The list of Date created associated with this PayrollCompanyCarBenefit (Field Name: datecreated) (DB Type: date, DB Length: 10, Required: True)
        /// </summary>
        [Column("datecreated")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date created")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Obsolete("Use property 'RecordCreationDate' instead.",true)]
        [NotMapped]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// The list of Date modified associated with this PayrollCompanyCarBenefit (Field Name: datemodified) (DB Type: date, DB Length: 10, Required: True)
        /// </summary>
        [Column("datemodified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        [Display(Name = "Date modified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Obsolete("Use property 'RecordLastModifiedDate' instead.",true)]
        [NotMapped]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// The list of State associated with this PayrollCompanyCarBenefit (Field Name: state) (DB Type: numeric, DB Length: 1, Required: True)
        /// </summary>
        [Column("state")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        [Display(Name = "State")]
        public virtual Int16 RecordStatus { get; set; }
        /// <summary>
        /// RecordStatus is Int16 although the column is numeric of length 1, so values outside 0 to
        /// 9 pass the type but may not fit the column.
        /// </summary>
        [Obsolete("Use property 'RecordStatus' instead.",true)]
        [NotMapped]
        public virtual Int16 _state { get; set; }

        /// <summary>
        /// Virtual Employee Property - Entity which holds data related to Employee (by EmployeeReference)
        /// </summary>
        [Display(Name = "Employee")]
        public virtual PayrollEmployee Employee { get; set; }

        /// <summary>
        /// Virtual PayrollOption Property - Entity which holds data related to PayrollOption (by Constant)
        /// </summary>
        [Display(Name = "Option")]
        public virtual PayrollOption PayrollOption { get; set; }
        
        #region Custom Properties
        #region enum RecordStatusTypes:Int16 { Active:1, Deleted:2, Transaction:3 }


    /// <summary>
    /// RecordStatus Type Property (NOT MAPPED, does not exist in the database) -  (Based on field 'state', type:numeric, length:1)
    /// </summary>
    [NotMapped]
    [Computed]
    public RecordStatusTypes RecordStatusType
    {
        get
        {
            // These literals must stay equal to the values used in the setter below and in
            // SetDefaultValues, where 1 is the Active status.
            var recordStatusTypeActiveId = (Int16)1;
            var recordStatusTypeDeletedId = (Int16)2;
            var recordStatusTypeTransactionId = (Int16)3;

            // Any stored value other than 1, 2 or 3, including the default 0 on an entity built
            // without SetDefaultValues, reads as UnknownType.
            if (RecordStatus == recordStatusTypeActiveId) { return RecordStatusTypes.Active; }
            else if (RecordStatus == recordStatusTypeDeletedId) { return RecordStatusTypes.Deleted; }
            else if (RecordStatus == recordStatusTypeTransactionId) { return RecordStatusTypes.Transaction; }
            else { return RecordStatusTypes.UnknownType; }
        }
        // Only Active and Deleted write a value. Setting Transaction or UnknownType leaves
        // RecordStatus as it was, so assigning Transaction here and then reading it back may
        // return a different type.
        set
        {
            switch (value)
            {
                case RecordStatusTypes.Active: RecordStatus = (Int16)1; break; 
                case RecordStatusTypes.Deleted: RecordStatus = (Int16)2; break; 
            }
        }
    }
    #endregion

    [NotMapped]
    [Computed]
    [Display(Name = "Fuel Type LP")]
    public PayrollCompanyCarBenefitFuelTypeLastperiodEnums FuelTypeLastperiodEnum
    {
        get
        {
                // The comparison is case sensitive and exact, so "a", " A" or null all map to
                // Unknown. SetDefaultValues stores an empty string, which also reads as Unknown.
                if (FuelTypeLastperiod == "A") { return PayrollCompanyCarBenefitFuelTypeLastperiodEnums.OtherAll; }
            else if (FuelTypeLastperiod == "D") { return PayrollCompanyCarBenefitFuelTypeLastperiodEnums.Diesel; }
            else if (FuelTypeLastperiod == "E") { return PayrollCompanyCarBenefitFuelTypeLastperiodEnums.Electric; }
            else if (FuelTypeLastperiod == "H") { return PayrollCompanyCarBenefitFuelTypeLastperiodEnums.Hybrid; }
            else { return PayrollCompanyCarBenefitFuelTypeLastperiodEnums.Unknown; }
        } 
        set
        {
            // Unknown, or any other value not listed, writes nothing and leaves FuelTypeLastperiod
            // unchanged. It does not clear the stored code.
            switch(value) 
            {
                case PayrollCompanyCarBenefitFuelTypeLastperiodEnums.OtherAll: FuelTypeLastperiod = "A"; break;
                case PayrollCompanyCarBenefitFuelTypeLastperiodEnums.Diesel: FuelTypeLastperiod = "D"; break;
                case PayrollCompanyCarBenefitFuelTypeLastperiodEnums.Electric: FuelTypeLastperiod = "E"; break;
                case PayrollCompanyCarBenefitFuelTypeLastperiodEnums.Hybrid: FuelTypeLastperiod = "H"; break;
            }
        }
    }

    [DelegateDecompiler.Computed]
    [Display(Name = "Fuel Type LP")]
    public virtual String FuelTypeLastperiodDisplayText
    {
        get
        {
                // These codes and texts must match the getter of FuelTypeLastperiodEnum so that
                // the enum and the display text agree for the same stored code.
                if (FuelTypeLastperiod == "A") { return "Other (All)"; }
            else if (FuelTypeLastperiod == "D") { return "Diesel"; }
            else if (FuelTypeLastperiod == "E") { return "Electric"; }
            else if (FuelTypeLastperiod == "H") { return "Hybrid"; }
            // The empty text is returned for any unmatched code, including null and the empty
            // default.
            return "";
        }
    }

    /// <summary>
    /// This property is not mapped to a column and only translates the one character stored in
    /// wcr_cfuelt.
    /// </summary>
    [NotMapped]
    [Computed]
    [Display(Name = "Fuel Type TP")]
    public PayrollCompanyCarBenefitFuelTypeThisPeriodEnums FuelTypeThisPeriodEnum
    {
        get
        {
                // The comparison is case sensitive and exact, so "d", null or an empty string map
                // to Unknown.
                if (FuelTypeThisPeriod == "A") { return PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.OtherAll; }
            else if (FuelTypeThisPeriod == "D") { return PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.Diesel; }
            else if (FuelTypeThisPeriod == "E") { return PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.Electric; }
            else if (FuelTypeThisPeriod == "H") { return PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.Hybrid; }
            else { return PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.Unknown; }
        } 
        set
        {
            // Unknown, or any other value not listed, writes nothing and leaves FuelTypeThisPeriod
            // unchanged.
            switch(value) 
            {
                case PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.OtherAll: FuelTypeThisPeriod = "A"; break;
                case PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.Diesel: FuelTypeThisPeriod = "D"; break;
                case PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.Electric: FuelTypeThisPeriod = "E"; break;
                case PayrollCompanyCarBenefitFuelTypeThisPeriodEnums.Hybrid: FuelTypeThisPeriod = "H"; break;
            }
        }
    }

    [DelegateDecompiler.Computed]
    [Display(Name = "Fuel Type TP")]
    public virtual String FuelTypeThisPeriodDisplayText
    {
        get
        {
                // These codes and texts must match the getter of FuelTypeThisPeriodEnum so that
                // the two stay consistent.
                if (FuelTypeThisPeriod == "A") { return "Other (All)"; }
            else if (FuelTypeThisPeriod == "D") { return "Diesel"; }
            else if (FuelTypeThisPeriod == "E") { return "Electric"; }
            else if (FuelTypeThisPeriod == "H") { return "Hybrid"; }
            // The empty text is returned for any unmatched code, including null and the empty
            // default.
            return "";
        }
    }
    #endregion

        #region Helper Request Classes (if required for more complex processing (i.e. the data and logic behind UI actions))
        /// <summary>
        /// Self-referencing helper class to provide 'CopyRecord' functionality, via the fluent style Copy Record object, allowing explicit field exceptions/includes and a call to Into(template), specifying the destination record, to set the field values
        /// </summary>
        public class PayrollCompanyCarBenefitCopyRecordRequest
        {
            /// <summary>
            /// This is the source entity whose values Into copies.
            /// </summary>
            private PayrollCompanyCarBenefit ParentEntity { get; set; }
            private PayrollCompanyCarBenefit TemplateSalesAccount { get; set; }
            /// <summary>
            /// An empty include list means "all fields", so both lists start empty for a full copy.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            
            /// <summary>
            /// The entity is not null-checked here. A null value fails later, when Into or
            /// AsPayrollCompanyCarBenefit reads from it.
            /// </summary>
            public PayrollCompanyCarBenefitCopyRecordRequest(PayrollCompanyCarBenefit entity)
            {
                ParentEntity = entity;
            }
            
            /// <summary>
            /// Only explicit Fields included
            /// </summary>
            public PayrollCompanyCarBenefitCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces, rather than extends, any list from an earlier WithFields call, so
                // only the last call counts. The required first argument means the list can never
                // be left empty by this call, which keeps "include only these" from falling back
                // to "copy everything".
                IncludedFields = fields.ToList();
                IncludedFields.Add(field);
                
                // Returning the same request lets WithFields, ExceptFields and Into or
                // AsPayrollCompanyCarBenefit be chained in one expression.
                return this;
            }
            
            /// <summary>
            /// All but these Fields
            /// </summary>
            public PayrollCompanyCarBenefitCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This replaces, rather than extends, any list from an earlier ExceptFields call.
                // The list holds at least the one required field after this call.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);
                return this;
            }
            
            /// <summary>
            /// Apply the field values from the parent entity (the entity on which this method is called) to the template/new entity
            /// </summary>
            public void Into(PayrollCompanyCarBenefit template)
            {
                // Each field is copied only if it is not in the excluded list and either no
                // include list was given or the field is in it. Exclusion therefore wins when a
                // field is in both lists. For example, WithFields(EmployeeReference,
                // RecordStatus).ExceptFields(RecordStatus) copies only EmployeeReference. With
                // neither list set, every field below is copied.
                if(!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) { template.AmendmentDate = ParentEntity.AmendmentDate; }
                if(!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) { template.AmendmentTime = ParentEntity.AmendmentTime; }
                if(!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) { template.AmendmentUser = ParentEntity.AmendmentUser; }
                if(!ExcludedFields.Contains(Fields.AvailableFromLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AvailableFromLastperiod))) { template.AvailableFromLastperiod = ParentEntity.AvailableFromLastperiod; }
                if(!ExcludedFields.Contains(Fields.AvailableFromThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AvailableFromThisPeriod))) { template.AvailableFromThisPeriod = ParentEntity.AvailableFromThisPeriod; }
                if(!ExcludedFields.Contains(Fields.AvailableToLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AvailableToLastperiod))) { template.AvailableToLastperiod = ParentEntity.AvailableToLastperiod; }
                if(!ExcludedFields.Contains(Fields.AvailableToThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AvailableToThisPeriod))) { template.AvailableToThisPeriod = ParentEntity.AvailableToThisPeriod; }
                if(!ExcludedFields.Contains(Fields.CalculatedPriceLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalculatedPriceLastperiod))) { template.CalculatedPriceLastperiod = ParentEntity.CalculatedPriceLastperiod; }
                if(!ExcludedFields.Contains(Fields.CalculatedPriceThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CalculatedPriceThisPeriod))) { template.CalculatedPriceThisPeriod = ParentEntity.CalculatedPriceThisPeriod; }
                if(!ExcludedFields.Contains(Fields.CarIdentifierLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarIdentifierLastperiod))) { template.CarIdentifierLastperiod = ParentEntity.CarIdentifierLastperiod; }
                if(!ExcludedFields.Contains(Fields.CarIdentifierThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CarIdentifierThisPeriod))) { template.CarIdentifierThisPeriod = ParentEntity.CarIdentifierThisPeriod; }
                if(!ExcludedFields.Contains(Fields.CashEquivalentFuelLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashEquivalentFuelLastperiod))) { template.CashEquivalentFuelLastperiod = ParentEntity.CashEquivalentFuelLastperiod; }
                if(!ExcludedFields.Contains(Fields.CashEquivalentFuelThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashEquivalentFuelThisPeriod))) { template.CashEquivalentFuelThisPeriod = ParentEntity.CashEquivalentFuelThisPeriod; }
                if(!ExcludedFields.Contains(Fields.CashEquivalentLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashEquivalentLastperiod))) { template.CashEquivalentLastperiod = ParentEntity.CashEquivalentLastperiod; }
                if(!ExcludedFields.Contains(Fields.CashEquivalentThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CashEquivalentThisPeriod))) { template.CashEquivalentThisPeriod = ParentEntity.CashEquivalentThisPeriod; }
                if(!ExcludedFields.Contains(Fields.Co2EmissionsLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Co2EmissionsLastperiod))) { template.Co2EmissionsLastperiod = ParentEntity.Co2EmissionsLastperiod; }
                if(!ExcludedFields.Contains(Fields.Co2EmissionsThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Co2EmissionsThisPeriod))) { template.Co2EmissionsThisPeriod = ParentEntity.Co2EmissionsThisPeriod; }
                if(!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) { template.CreationDate = ParentEntity.CreationDate; }
                if(!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) { template.CreationTime = ParentEntity.CreationTime; }
                if(!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) { template.CreationUser = ParentEntity.CreationUser; }
                if(!ExcludedFields.Contains(Fields.DateFirstRegdLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateFirstRegdLastperiod))) { template.DateFirstRegdLastperiod = ParentEntity.DateFirstRegdLastperiod; }
                if(!ExcludedFields.Contains(Fields.DateFirstRegdThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateFirstRegdThisPeriod))) { template.DateFirstRegdThisPeriod = ParentEntity.DateFirstRegdThisPeriod; }
                if(!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference))) { template.EmployeeReference = ParentEntity.EmployeeReference; }
                if(!ExcludedFields.Contains(Fields.FreeFuelLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeFuelLastperiod))) { template.FreeFuelLastperiod = ParentEntity.FreeFuelLastperiod; }
                if(!ExcludedFields.Contains(Fields.FreeFuelProvidedLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeFuelProvidedLastperiod))) { template.FreeFuelProvidedLastperiod = ParentEntity.FreeFuelProvidedLastperiod; }
                if(!ExcludedFields.Contains(Fields.FreeFuelProvidedThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeFuelProvidedThisPeriod))) { template.FreeFuelProvidedThisPeriod = ParentEntity.FreeFuelProvidedThisPeriod; }
                if(!ExcludedFields.Contains(Fields.FreeFuelThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeFuelThisPeriod))) { template.FreeFuelThisPeriod = ParentEntity.FreeFuelThisPeriod; }
                if(!ExcludedFields.Contains(Fields.FreeFuelWithdrawnLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeFuelWithdrawnLastperiod))) { template.FreeFuelWithdrawnLastperiod = ParentEntity.FreeFuelWithdrawnLastperiod; }
                if(!ExcludedFields.Contains(Fields.FreeFuelWithdrawnThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeFuelWithdrawnThisPeriod))) { template.FreeFuelWithdrawnThisPeriod = ParentEntity.FreeFuelWithdrawnThisPeriod; }
                if(!ExcludedFields.Contains(Fields.FuelTypeLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FuelTypeLastperiod))) { template.FuelTypeLastperiod = ParentEntity.FuelTypeLastperiod; }
                if(!ExcludedFields.Contains(Fields.FuelTypeThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FuelTypeThisPeriod))) { template.FuelTypeThisPeriod = ParentEntity.FuelTypeThisPeriod; }
                if(!ExcludedFields.Contains(Fields.MakeAndModelLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MakeAndModelLastperiod))) { template.MakeAndModelLastperiod = ParentEntity.MakeAndModelLastperiod; }
                if(!ExcludedFields.Contains(Fields.MakeAndModelThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MakeAndModelThisPeriod))) { template.MakeAndModelThisPeriod = ParentEntity.MakeAndModelThisPeriod; }
                if(!ExcludedFields.Contains(Fields.NoApprovedCo2Lastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoApprovedCo2Lastperiod))) { template.NoApprovedCo2Lastperiod = ParentEntity.NoApprovedCo2Lastperiod; }
                if(!ExcludedFields.Contains(Fields.NoApprovedCo2ThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoApprovedCo2ThisPeriod))) { template.NoApprovedCo2ThisPeriod = ParentEntity.NoApprovedCo2ThisPeriod; }
                if(!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode))) { template.PayrollGroupCode = ParentEntity.PayrollGroupCode; }
                // RecordStatus is copied like any other field, so a copy of a record with
                // RecordStatus 2 also carries 2. Exclude this field, or set it afterwards, when
                // the copy should keep its own status.
                if(!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) { template.RecordStatus = ParentEntity.RecordStatus; }
                if(!ExcludedFields.Contains(Fields.ZeroEmissMileLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ZeroEmissMileLastperiod))) { template.ZeroEmissMileLastperiod = ParentEntity.ZeroEmissMileLastperiod; }
                if(!ExcludedFields.Contains(Fields.ZeroEmissMileThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ZeroEmissMileThisPeriod))) { template.ZeroEmissMileThisPeriod = ParentEntity.ZeroEmissMileThisPeriod; }
                if(!ExcludedFields.Contains(Fields.ZeroEmissVehcLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ZeroEmissVehcLastperiod))) { template.ZeroEmissVehcLastperiod = ParentEntity.ZeroEmissVehcLastperiod; }
                if(!ExcludedFields.Contains(Fields.ZeroEmissVehcThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ZeroEmissVehcThisPeriod))) { template.ZeroEmissVehcThisPeriod = ParentEntity.ZeroEmissVehcThisPeriod; }
            }
            
            /// <summary>
            /// This builds a new entity and copies the selected fields from the source into it.
            /// </summary>
            public PayrollCompanyCarBenefit AsPayrollCompanyCarBenefit()
            {
                // With a parent context, the new entity comes from the context with
                // setDefaultValues false and setRecordNewId true, so it gets a new RecordId.
                // Without a context, the parameterless constructor runs, so neither defaults nor a
                // new id are set. Into then overwrites the selected fields in either case.
                var newEntity = ParentEntity.ParentContext != null?((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollCompanyCarBenefit(false, true) : new PayrollCompanyCarBenefit();
                // RecordId, RecordCreationDate and RecordLastModifiedDate are not members of
                // Fields and are never written by Into. The new entity keeps whatever it had for
                // these, which is the new id from the context path and the type defaults on the
                // other path.
                Into(newEntity);
                return newEntity;
            }
        }
        
        /// <summary>
        /// Strongly-typed/IntelliSense Helper Enum indicating all entity fields associated with this table
        /// </summary>
        public enum Fields
        {
            /// <summary>
            /// Each entry names a property copied by Into. Adding a mapped column needs a matching
            /// entry here and a matching line in Into, or the copy silently skips it.
            /// </summary>
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            AvailableFromLastperiod,
            AvailableFromThisPeriod,
            AvailableToLastperiod,
            AvailableToThisPeriod,
            CalculatedPriceLastperiod,
            CalculatedPriceThisPeriod,
            CarIdentifierLastperiod,
            CarIdentifierThisPeriod,
            CashEquivalentFuelLastperiod,
            CashEquivalentFuelThisPeriod,
            CashEquivalentLastperiod,
            CashEquivalentThisPeriod,
            Co2EmissionsLastperiod,
            Co2EmissionsThisPeriod,
            CreationDate,
            CreationTime,
            CreationUser,
            DateFirstRegdLastperiod,
            DateFirstRegdThisPeriod,
            EmployeeReference,
            FreeFuelLastperiod,
            FreeFuelProvidedLastperiod,
            FreeFuelProvidedThisPeriod,
            FreeFuelThisPeriod,
            FreeFuelWithdrawnLastperiod,
            FreeFuelWithdrawnThisPeriod,
            FuelTypeLastperiod,
            FuelTypeThisPeriod,
            MakeAndModelLastperiod,
            MakeAndModelThisPeriod,
            NoApprovedCo2Lastperiod,
            NoApprovedCo2ThisPeriod,
            PayrollGroupCode,
            RecordStatus,
            ZeroEmissMileLastperiod,
            ZeroEmissMileThisPeriod,
            ZeroEmissVehcLastperiod,
            ZeroEmissVehcThisPeriod,
        }
        #endregion
    }
}
