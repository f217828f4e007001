using System;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Defines the database table that this .NET class is mapped to.
    /// </summary>
    [Table("wconf")]
    public class PayrollCompanyOnlineFiling : CoreModelClass
    {
        /// <summary>
        /// Returns the name of the database table that this .NET class is mapped to.
        /// </summary>
        /// <returns></returns>
        public override string GetTableName()
        {
            // This must return the same name as the Table attribute and GetDatabaseTableName.
            return "wconf";
        }

        /// <summary>
        /// Returns the name of the database table that this .NET class is mapped to.
        /// </summary>
        /// <returns></returns>
        public static string GetDatabaseTableName()
        {
            // This is the static form of GetTableName, for use without an instance, and must
            // return the same name.
            return "wconf";
        }

        /// <summary>
        /// Parameterless constructor used for object initialisation.
        /// </summary>
        public PayrollCompanyOnlineFiling()
        {
        }

        /// <summary>
        /// Normal constructor
        /// </summary>
        /// <param name="parentContext">The parent context</param>
        /// <param name="setDefaultValues">True - set default values</param>
        /// <param name="setRecordNewId">True - set/create a new record id for this object</param>
        public PayrollCompanyOnlineFiling(CompanyDatabase parentContext, bool setDefaultValues, bool setRecordNewId)
        {
            // The context is set before defaults and the id are applied, because NewId and Now
            // come from the base class and may depend on it. Either flag may be false; with both
            // false, only the context is set.
            ParentContext = parentContext;
            // With setDefaultValues false, the string properties stay null instead of "". Callers
            // that compare with "" must handle null.
            if (setDefaultValues) SetDefaultValues();
            // The id is set independently of the defaults. Passing true twice through
            // SetNewRecordId replaces the id each time.
            if (setRecordNewId) SetNewRecordId();
        }

        /// <summary>
        /// This method sets the default values for this object's properties.
        /// </summary>
        public void SetDefaultValues()
        {
            // NumberOfEasParts starts at 1 rather than 0, which lies inside its range of -99 to
            // 999. Every other decimal field keeps the default of 0.
            NumberOfEasParts = 1M;
            // Strings are set to "" rather than left null, so a new record writes empty text to
            // these columns. Nullable dates are not touched and stay null.
            EasUniqueId = "";
            EpsTime = "";
            EpsTaxYear = "";
            AccountHoldName = "";
            AccountNumber = "";
            AccountSortCode = "";
            AccountBuildSocReference = "";
            PreviousEaYear = "";
            CurrEaYear = "";
            DpsTaxCodeTime = "";
            DpsTaxCodeUser = "";
            DpsTaxCodeGovUser = "";
            DpsP6Timestamp = "";
            DpsP9Timestamp = "";
            // Creation and modified dates take two separate Now() calls, so they may differ by the
            // time between the calls. Both are required fields.
            RecordCreationDate = Now();
            RecordLastModifiedDate = Now();
            // A status of 1 reads as RecordStatusTypes.Active through RecordStatusType.
            RecordStatus = 1;
        }

        /// <summary>
        /// This method creates a new record id that is used to uniquely identify this record.
        /// </summary>
        public void SetNewRecordId()
        {
            // Each call makes a fresh id, so calling this on a loaded record changes its identity.
            RecordId = NewId();
        }

        /// <summary>
        /// This method copies this object in to another instance.
        /// Call WithFields(), ExceptFields() before Into() to customise the copy.
        /// </summary>
        /// <returns>PayrollCompanyOnlineFilingCopyRecordRequest request object</returns>
        public PayrollCompanyOnlineFilingCopyRecordRequest CopyRecord()
        {
            // The request keeps a reference to this object, not a snapshot. Values are read when
            // Into runs, so changes made in between are copied.
            return new PayrollCompanyOnlineFilingCopyRecordRequest(this);
        }
        /// <summary>
        /// Specifies whether RTI ins use
        /// </summary>
        [Column("wco_userti")]
        [Display(Name = "RTI in use")]
        public virtual bool RtiInUse { get; set; }

        /// <summary>
        /// Specifies whether RTI ins use - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RtiInUse' instead.", true)]
        public virtual bool _wco_userti { get; set; }

        /// <summary>
        /// Compress submission file
        /// </summary>
        [Column("wco_cmprs")]
        [Display(Name = "Compress submission")]
        public virtual bool CompressSubmission { get; set; }

        /// <summary>
        /// Compress submission file - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CompressSubmission' instead.", true)]
        public virtual bool _wco_cmprs { get; set; }

        /// <summary>
        /// Number of parts of EAS
        /// </summary>
        [Column("wco_easpts")]
        [Display(Name = "No. of EAS Parts")]
        [Range(typeof(decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NumberOfEasParts { get; set; }

        /// <summary>
        /// Number of parts of EAS - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NumberOfEasParts' instead.", true)]
        public virtual decimal _wco_easpts { get; set; }

        /// <summary>
        /// EAS unqiue ID
        /// </summary>
        [Column("wco_easunq")]
        [Display(Name = "EAS Unique ID")]
        public virtual string EasUniqueId { get; set; }

        /// <summary>
        /// EAS unqiue ID - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EasUniqueId' instead.", true)]
        public virtual string _wco_easunq { get; set; }

        /// <summary>
        /// EPS return date
        /// </summary>
        [Column("wco_epsd")]
        [Display(Name = "EPS Date")]
        public virtual DateTime? EpsDate { get; set; }

        /// <summary>
        /// EPS return date - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsDate' instead.", true)]
        public virtual DateTime? _wco_epsd { get; set; }

        /// <summary>
        /// EPS return time
        /// </summary>
        [Column("wco_epst")]
        [Display(Name = "EPS Time")]
        public virtual string EpsTime { get; set; }

        /// <summary>
        /// EPS return time - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsTime' instead.", true)]
        public virtual string _wco_epst { get; set; }

        /// <summary>
        /// EPS return status
        /// </summary>
        [Column("wco_epsst")]
        [Display(Name = "EPS Status")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsStatus { get; set; }

        /// <summary>
        /// EPS return status - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsStatus' instead.", true)]
        public virtual decimal _wco_epsst { get; set; }

        /// <summary>
        /// EPS tax year
        /// </summary>
        [Column("wco_epsyr")]
        [Display(Name = "EPS Tax Year")]
        public virtual string EpsTaxYear { get; set; }

        /// <summary>
        /// EPS tax year - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsTaxYear' instead.", true)]
        public virtual string _wco_epsyr { get; set; }

        /// <summary>
        /// EPS recovery amount 01
        /// </summary>
        [Column("wco_rec01")]
        [Display(Name = "EPS Recov. 01")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov01 { get; set; }

        /// <summary>
        /// EPS recovery amount 01 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov01' instead.", true)]
        public virtual decimal _wco_rec01 { get; set; }

        /// <summary>
        /// EPS recovery amount 02
        /// </summary>
        [Column("wco_rec02")]
        [Display(Name = "EPS Recov. 02")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov02 { get; set; }

        /// <summary>
        /// EPS recovery amount 02 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov02' instead.", true)]
        public virtual decimal _wco_rec02 { get; set; }

        /// <summary>
        /// EPS recovery amount 03
        /// </summary>
        [Column("wco_rec03")]
        [Display(Name = "EPS Recov. 03")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov03 { get; set; }

        /// <summary>
        /// EPS recovery amount 03 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov03' instead.", true)]
        public virtual decimal _wco_rec03 { get; set; }

        /// <summary>
        /// EPS recovery amount 04
        /// </summary>
        [Column("wco_rec04")]
        [Display(Name = "EPS Recov. 04")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov04 { get; set; }

        /// <summary>
        /// EPS recovery amount 04 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov04' instead.", true)]
        public virtual decimal _wco_rec04 { get; set; }

        /// <summary>
        /// EPS recovery amount 05
        /// </summary>
        [Column("wco_rec05")]
        [Display(Name = "EPS Recov. 05")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov05 { get; set; }

        /// <summary>
        /// EPS recovery amount 05 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov05' instead.", true)]
        public virtual decimal _wco_rec05 { get; set; }

        /// <summary>
        /// EPS recovery amount 06
        /// </summary>
        [Column("wco_rec06")]
        [Display(Name = "EPS Recov. 06")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov06 { get; set; }

        /// <summary>
        /// EPS recovery amount 06 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov06' instead.", true)]
        public virtual decimal _wco_rec06 { get; set; }

        /// <summary>
        /// EPS recovery amount 07
        /// </summary>
        [Column("wco_rec07")]
        [Display(Name = "EPS Recov. 07")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov07 { get; set; }

        /// <summary>
        /// EPS recovery amount 07 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov07' instead.", true)]
        public virtual decimal _wco_rec07 { get; set; }

        /// <summary>
        /// EPS recovery amount 08
        /// </summary>
        [Column("wco_rec08")]
        [Display(Name = "EPS Recov. 08")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov08 { get; set; }

        /// <summary>
        /// EPS recovery amount 08 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov08' instead.", true)]
        public virtual decimal _wco_rec08 { get; set; }

        /// <summary>
        /// EPS recovery amount 09
        /// </summary>
        [Column("wco_rec09")]
        [Display(Name = "EPS Recov. 09")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov09 { get; set; }

        /// <summary>
        /// EPS recovery amount 09 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov09' instead.", true)]
        public virtual decimal _wco_rec09 { get; set; }

        /// <summary>
        /// EPS recovery amount 10
        /// </summary>
        [Column("wco_rec10")]
        [Display(Name = "EPS Recov. 10")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov10 { get; set; }

        /// <summary>
        /// EPS recovery amount 10 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov10' instead.", true)]
        public virtual decimal _wco_rec10 { get; set; }

        /// <summary>
        /// EPS recovery amount 11
        /// </summary>
        [Column("wco_rec11")]
        [Display(Name = "EPS Recov. 11")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov11 { get; set; }

        /// <summary>
        /// EPS recovery amount 11 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov11' instead.", true)]
        public virtual decimal _wco_rec11 { get; set; }

        /// <summary>
        /// EPS no payment due
        /// </summary>
        [Column("wco_nopaym")]
        [Display(Name = "EPS No Paym Due")]
        public virtual bool EpsNoPaymDue { get; set; }

        /// <summary>
        /// EPS no payment due - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsNoPaymDue' instead.", true)]
        public virtual bool _wco_nopaym { get; set; }

        /// <summary>
        /// EPS cessation date
        /// </summary>
        [Column("wco_cease")]
        [Display(Name = "EPS Cess. Date")]
        public virtual DateTime? EpsCessDate { get; set; }

        /// <summary>
        /// EPS cessation date - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsCessDate' instead.", true)]
        public virtual DateTime? _wco_cease { get; set; }

        /// <summary>
        /// EPS final question 01
        /// </summary>
        [Column("wco_q01")]
        [Display(Name = "EPS Final Quest 01")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsFinalQuest01 { get; set; }

        /// <summary>
        /// EPS final question 01 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsFinalQuest01' instead.", true)]
        public virtual decimal _wco_q01 { get; set; }

        /// <summary>
        /// EPS final question 02
        /// </summary>
        [Column("wco_q02")]
        [Display(Name = "EPS Final Quest 02")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsFinalQuest02 { get; set; }

        /// <summary>
        /// EPS final question 02 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsFinalQuest02' instead.", true)]
        public virtual decimal _wco_q02 { get; set; }

        /// <summary>
        /// EPS final question 03
        /// </summary>
        [Column("wco_q03")]
        [Display(Name = "EPS Final Quest 03")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsFinalQuest03 { get; set; }

        /// <summary>
        /// EPS final question 03 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsFinalQuest03' instead.", true)]
        public virtual decimal _wco_q03 { get; set; }

        /// <summary>
        /// EPS final question 04
        /// </summary>
        [Column("wco_q04")]
        [Display(Name = "EPS Final Quest 04")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsFinalQuest04 { get; set; }

        /// <summary>
        /// EPS final question 04 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsFinalQuest04' instead.", true)]
        public virtual decimal _wco_q04 { get; set; }

        /// <summary>
        /// EPS final question 05
        /// </summary>
        [Column("wco_q05")]
        [Display(Name = "EPS Final Quest 05")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsFinalQuest05 { get; set; }

        /// <summary>
        /// EPS final question 05 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsFinalQuest05' instead.", true)]
        public virtual decimal _wco_q05 { get; set; }

        /// <summary>
        /// EPS final question 06
        /// </summary>
        [Column("wco_q06")]
        [Display(Name = "EPS Final Quest 06")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsFinalQuest06 { get; set; }

        /// <summary>
        /// EPS final question 06 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsFinalQuest06' instead.", true)]
        public virtual decimal _wco_q06 { get; set; }

        /// <summary>
        /// Next RTI random string
        /// </summary>
        [Column("wco_nxtrst")]
        [Display(Name = "Next RTI Random Str")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal NextRtiRandomStr { get; set; }

        /// <summary>
        /// Next RTI random string - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NextRtiRandomStr' instead.", true)]
        public virtual decimal _wco_nxtrst { get; set; }

        /// <summary>
        /// Tax reference type
        /// </summary>
        [Column("wco_utrtyp")]
        [Display(Name = "Tax Ref. Type")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxReferenceType { get; set; }

        /// <summary>
        /// Tax reference type - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TaxReferenceType' instead.", true)]
        public virtual decimal _wco_utrtyp { get; set; }

        /// <summary>
        /// Tax reference
        /// </summary>
        [Column("wco_utr")]
        [Display(Name = "Tax Ref.")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal TaxReference { get; set; }

        /// <summary>
        /// Tax reference - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'TaxReference' instead.", true)]
        public virtual decimal _wco_utr { get; set; }

        /// <summary>
        /// Previous EPS status
        /// </summary>
        [Column("wco_pepsst")]
        [Display(Name = "Prev. EPS Status")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousEpsStatus { get; set; }

        /// <summary>
        /// Previous EPS status - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEpsStatus' instead.", true)]
        public virtual decimal _wco_pepsst { get; set; }

        /// <summary>
        /// EPS no payment due from
        /// </summary>
        [Column("wco_nopfrd")]
        [Display(Name = "No Paym Due From")]
        public virtual DateTime? NoPaymDueFrom { get; set; }

        /// <summary>
        /// EPS no payment due from - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NoPaymDueFrom' instead.", true)]
        public virtual DateTime? _wco_nopfrd { get; set; }

        /// <summary>
        /// EPS no payment due to
        /// </summary>
        [Column("wco_noptod")]
        [Display(Name = "No Paym Due To")]
        public virtual DateTime? NoPaymDueTo { get; set; }

        /// <summary>
        /// EPS no payment due to - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NoPaymDueTo' instead.", true)]
        public virtual DateTime? _wco_noptod { get; set; }

        /// <summary>
        /// EPS period inactive from
        /// </summary>
        [Column("wco_pinfrd")]
        [Display(Name = "Per. Inact. From")]
        public virtual DateTime? PeriodInactFrom { get; set; }

        /// <summary>
        /// EPS period inactive from - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PeriodInactFrom' instead.", true)]
        public virtual DateTime? _wco_pinfrd { get; set; }

        /// <summary>
        /// EPS period inactive to
        /// </summary>
        [Column("wco_pintod")]
        [Display(Name = "Per. Inact. To")]
        public virtual DateTime? PeriodInactTo { get; set; }

        /// <summary>
        /// EPS period inactive to - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PeriodInactTo' instead.", true)]
        public virtual DateTime? _wco_pintod { get; set; }

        /// <summary>
        /// Employment allowance indicator
        /// </summary>
        [Column("wco_empal")]
        [Display(Name = "Employment Allow. Ind.")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EmploymentAllowanceIndicator { get; set; }

        /// <summary>
        /// Employment allowance indicator - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EmploymentAllowanceIndicator' instead.", true)]
        public virtual decimal _wco_empal { get; set; }

        /// <summary>
        /// Account holder name
        /// </summary>
        [Column("wco_achold")]
        [Display(Name = "A/C Hold. Name")]
        public virtual string AccountHoldName { get; set; }

        /// <summary>
        /// Account holder name - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AccountHoldName' instead.", true)]
        public virtual string _wco_achold { get; set; }

        /// <summary>
        /// Account number
        /// </summary>
        [Column("wco_acno")]
        [Display(Name = "A/C No.")]
        [OperaRegularExpression(@"[0-9]{8}", ErrorMessage = "Value of A/C No. (AccountNumber) does not match the required text pattern")]
        public virtual string AccountNumber { get; set; }

        /// <summary>
        /// Account number - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AccountNumber' instead.", true)]
        public virtual string _wco_acno { get; set; }

        /// <summary>
        /// Account sort code
        /// </summary>
        [Column("wco_acsor")]
        [Display(Name = "A/C Sort Code")]
        [OperaRegularExpression(@"[0-9]{6}", ErrorMessage = "Value of A/C Sort Code (AccountSortCode) does not match the required text pattern")]
        public virtual string AccountSortCode { get; set; }

        /// <summary>
        /// Account sort code - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AccountSortCode' instead.", true)]
        public virtual string _wco_acsor { get; set; }

        /// <summary>
        /// Account building societ reference
        /// </summary>
        [Column("wco_acbuld")]
        [Display(Name = "A/C Build Soc. Ref.")]
        public virtual string AccountBuildSocReference { get; set; }

        /// <summary>
        /// Account building societ reference - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AccountBuildSocReference' instead.", true)]
        public virtual string _wco_acbuld { get; set; }

        /// <summary>
        /// EPS tax month
        /// </summary>
        [Column("wco_taxmth")]
        [Display(Name = "EPS tax month")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsTaxMonth { get; set; }

        /// <summary>
        /// EPS tax month - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsTaxMonth' instead.", true)]
        public virtual decimal _wco_taxmth { get; set; }

        /// <summary>
        /// EPS tax month number
        /// </summary>
        [Column("wco_epstxm")]
        [Display(Name = "EPS Tax Month")]
        [Range(typeof(decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsTaxMonthNumber { get; set; }

        /// <summary>
        /// EPS tax month number - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsTaxMonthNumber' instead.", true)]
        public virtual decimal _wco_epstxm { get; set; }

        /// <summary>
        /// Apprentice levy due year to date
        /// </summary>
        [Column("wco_lvduey")]
        [Display(Name = "Appr. Levy Due YTD")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ApprLevyDueYearToDate { get; set; }

        /// <summary>
        /// Apprentice levy due year to date - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ApprLevyDueYearToDate' instead.", true)]
        public virtual decimal _wco_lvduey { get; set; }

        /// <summary>
        /// Apprentice levy allewance
        /// </summary>
        [Column("wco_lvalwy")]
        [Display(Name = "Appr. Levy Allw. YTD")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal ApprLevyAllwYearToDate { get; set; }

        /// <summary>
        /// Apprentice levy allewance - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ApprLevyAllwYearToDate' instead.", true)]
        public virtual decimal _wco_lvalwy { get; set; }

        /// <summary>
        /// EPS recovery amount 12
        /// </summary>
        [Column("wco_rec12")]
        [Display(Name = "EPS Recov. 12")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov12 { get; set; }

        /// <summary>
        /// EPS recovery amount 12 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov12' instead.", true)]
        public virtual decimal _wco_rec12 { get; set; }

        /// <summary>
        /// Previous EA claimed
        /// </summary>
        [Column("wco_pepsec")]
        [Display(Name = "Prev. EA claimed")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal PreviousEaClaimed { get; set; }

        /// <summary>
        /// Previous EA claimed - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEaClaimed' instead.", true)]
        public virtual decimal _wco_pepsec { get; set; }

        /// <summary>
        /// Previous EA year
        /// </summary>
        [Column("wco_pepsey")]
        [Display(Name = "Prev. EA year")]
        public virtual string PreviousEaYear { get; set; }

        /// <summary>
        /// Previous EA year - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEaYear' instead.", true)]
        public virtual string _wco_pepsey { get; set; }

        /// <summary>
        /// Previous EA date stopped
        /// </summary>
        [Column("wco_pepsed")]
        [Display(Name = "Prev. Date EA stop")]
        public virtual DateTime? PreviousDateEaStop { get; set; }

        /// <summary>
        /// Previous EA date stopped - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousDateEaStop' instead.", true)]
        public virtual DateTime? _wco_pepsed { get; set; }

        /// <summary>
        /// Previous EA in agricultural sector
        /// </summary>
        [Column("wco_pepsas")]
        [Display(Name = "Prev. EA agr. sect.")]
        public virtual bool PreviousEaAgrSect { get; set; }

        /// <summary>
        /// Previous EA in agricultural sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEaAgrSect' instead.", true)]
        public virtual bool _wco_pepsas { get; set; }

        /// <summary>
        /// Previous EA in fish/agriculture sector
        /// </summary>
        [Column("wco_pepsfs")]
        [Display(Name = "Prev. EA fs/aq. sect.")]
        public virtual bool PreviousEaFsAqSect { get; set; }

        /// <summary>
        /// Previous EA in fish/agriculture sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEaFsAqSect' instead.", true)]
        public virtual bool _wco_pepsfs { get; set; }

        /// <summary>
        /// Previous EA in road transport sector
        /// </summary>
        [Column("wco_pepsrs")]
        [Display(Name = "Prev. EA Rt. sect.")]
        public virtual bool PreviousEaRtSect { get; set; }

        /// <summary>
        /// Previous EA in road transport sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEaRtSect' instead.", true)]
        public virtual bool _wco_pepsrs { get; set; }

        /// <summary>
        /// Previous EA in other sector
        /// </summary>
        [Column("wco_pepsis")]
        [Display(Name = "Prev. EA Ind. sect.")]
        public virtual bool PreviousEaIndicatorSect { get; set; }

        /// <summary>
        /// Previous EA in other sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEaIndicatorSect' instead.", true)]
        public virtual bool _wco_pepsis { get; set; }

        /// <summary>
        /// Previous EA in no aid sector
        /// </summary>
        [Column("wco_pepsns")]
        [Display(Name = "Prev. EA Aid N/A")]
        public virtual bool PreviousEaAidNA { get; set; }

        /// <summary>
        /// Previous EA in no aid sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousEaAidNA' instead.", true)]
        public virtual bool _wco_pepsns { get; set; }

        /// <summary>
        /// Curr. EA claimed
        /// </summary>
        [Column("wco_cepsec")]
        [Display(Name = "Curr. EA claimed")]
        [Range(typeof(decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal CurrEaClaimed { get; set; }

        /// <summary>
        /// Curr. EA claimed - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrEaClaimed' instead.", true)]
        public virtual decimal _wco_cepsec { get; set; }

        /// <summary>
        /// Curr. EA year
        /// </summary>
        [Column("wco_cepsey")]
        [Display(Name = "Curr. EA year")]
        public virtual string CurrEaYear { get; set; }

        /// <summary>
        /// Curr. EA year - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrEaYear' instead.", true)]
        public virtual string _wco_cepsey { get; set; }

        /// <summary>
        /// Curr. EA stopped
        /// </summary>
        [Column("wco_cepsed")]
        [Display(Name = "Curr. Date EA stop")]
        public virtual DateTime? CurrDateEaStop { get; set; }

        /// <summary>
        /// Curr. EA stopped - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrDateEaStop' instead.", true)]
        public virtual DateTime? _wco_cepsed { get; set; }

        /// <summary>
        /// Curr. EA agricultural sector
        /// </summary>
        [Column("wco_cepsas")]
        [Display(Name = "Curr. EA agr. sect.")]
        public virtual bool CurrEaAgrSect { get; set; }

        /// <summary>
        /// Curr. EA agricultural sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrEaAgrSect' instead.", true)]
        public virtual bool _wco_cepsas { get; set; }

        /// <summary>
        /// Curr. EA fish/agriculture sector
        /// </summary>
        [Column("wco_cepsfs")]
        [Display(Name = "Curr. EA fs/aq. sect.")]
        public virtual bool CurrEaFsAqSect { get; set; }

        /// <summary>
        /// Curr. EA fish/agriculture sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrEaFsAqSect' instead.", true)]
        public virtual bool _wco_cepsfs { get; set; }

        /// <summary>
        /// Curr. EA road transport sector
        /// </summary>
        [Column("wco_cepsrs")]
        [Display(Name = "Curr. EA Rt. sect.")]
        public virtual bool CurrEaRtSect { get; set; }

        /// <summary>
        /// Curr. EA road transport sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrEaRtSect' instead.", true)]
        public virtual bool _wco_cepsrs { get; set; }

        /// <summary>
        /// Curr. EA in other sector
        /// </summary>
        [Column("wco_cepsis")]
        [Display(Name = "Curr. EA Ind. sect.")]
        public virtual bool CurrEaIndicatorSect { get; set; }

        /// <summary>
        /// Curr. EA in other sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrEaIndicatorSect' instead.", true)]
        public virtual bool _wco_cepsis { get; set; }

        /// <summary>
        /// Curr. EA in no aid sector
        /// </summary>
        [Column("wco_cepsns")]
        [Display(Name = "Curr. EA Aid N/A")]
        public virtual bool CurrEaAidNA { get; set; }

        /// <summary>
        /// Curr. EA in no aid sector - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CurrEaAidNA' instead.", true)]
        public virtual bool _wco_cepsns { get; set; }

        /// <summary>
        /// DPS tax code date
        /// </summary>
        [Column("wco_dtcdt")]
        [Display(Name = "DPS Tax Code Date")]
        public virtual DateTime? DpsTaxCodeDate { get; set; }

        /// <summary>
        /// DPS tax code date - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsTaxCodeDate' instead.", true)]
        public virtual DateTime? _wco_dtcdt { get; set; }

        /// <summary>
        /// DPS tax code time
        /// </summary>
        [Column("wco_dtctm")]
        [Display(Name = "DPS Tax Code Time")]
        public virtual string DpsTaxCodeTime { get; set; }

        /// <summary>
        /// DPS tax code time - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsTaxCodeTime' instead.", true)]
        public virtual string _wco_dtctm { get; set; }

        /// <summary>
        /// DPS tax code user
        /// </summary>
        [Column("wco_dtcou")]
        [Display(Name = "DPS Tax Code User")]
        public virtual string DpsTaxCodeUser { get; set; }

        /// <summary>
        /// DPS tax code user - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsTaxCodeUser' instead.", true)]
        public virtual string _wco_dtcou { get; set; }

        /// <summary>
        /// DPS tax code gov user
        /// </summary>
        [Column("wco_dtcgu")]
        [Display(Name = "DPS Tax Code Gov. User")]
        public virtual string DpsTaxCodeGovUser { get; set; }

        /// <summary>
        /// DPS tax code gov user - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsTaxCodeGovUser' instead.", true)]
        public virtual string _wco_dtcgu { get; set; }

        /// <summary>
        /// DPS P6 high water mark
        /// </summary>
        [Column("wco_dp6hw")]
        [Display(Name = "DPS P6 High Water Mark")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DpsP6HighWaterMark { get; set; }

        /// <summary>
        /// DPS P6 high water mark - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsP6HighWaterMark' instead.", true)]
        public virtual decimal _wco_dp6hw { get; set; }

        /// <summary>
        /// DPS P9 high water mark
        /// </summary>
        [Column("wco_dp9hw")]
        [Display(Name = "DPS P9 High Water Mark")]
        [Range(typeof(decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal DpsP9HighWaterMark { get; set; }

        /// <summary>
        /// DPS P9 high water mark - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsP9HighWaterMark' instead.", true)]
        public virtual decimal _wco_dp9hw { get; set; }

        /// <summary>
        /// DPS P6 timestamp
        /// </summary>
        [Column("wco_dp6ts")]
        [Display(Name = "DPS P6 Timestamp")]
        public virtual string DpsP6Timestamp { get; set; }

        /// <summary>
        /// DPS P6 timestamp - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsP6Timestamp' instead.", true)]
        public virtual string _wco_dp6ts { get; set; }

        /// <summary>
        /// DPS P9 timestamp
        /// </summary>
        [Column("wco_dp9ts")]
        [Display(Name = "DPS P9 Timestamp")]
        public virtual string DpsP9Timestamp { get; set; }

        /// <summary>
        /// DPS P9 timestamp - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsP9Timestamp' instead.", true)]
        public virtual string _wco_dp9ts { get; set; }

        /// <summary>
        /// DPS tax code from date
        /// </summary>
        [Column("wco_dtcfd")]
        [Display(Name = "DPS Tax Code From Date")]
        public virtual DateTime? DpsTaxCodeFromDate { get; set; }

        /// <summary>
        /// DPS tax code from date - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DpsTaxCodeFromDate' instead.", true)]
        public virtual DateTime? _wco_dtcfd { get; set; }

        /// <summary>
        /// EPS recovery amount 13
        /// </summary>
        [Column("wco_rec13")]
        [Display(Name = "EPS Recov 13")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov13 { get; set; }

        /// <summary>
        /// EPS recovery amount 13 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov13' instead.", true)]
        public virtual decimal _wco_rec13 { get; set; }

        /// <summary>
        /// EPS recovery amount 14
        /// </summary>
        [Column("wco_rec14")]
        [Display(Name = "EPS Recov 14")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov14 { get; set; }

        /// <summary>
        /// EPS recovery amount 14 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov14' instead.", true)]
        public virtual decimal _wco_rec14 { get; set; }

        /// <summary>
        /// EPS recovery amount 15
        /// </summary>
        [Column("wco_rec15")]
        [Display(Name = "EPS Recov. 15")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsRecov15 { get; set; }

        /// <summary>
        /// EPS recovery amount 15 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsRecov15' instead.", true)]
        public virtual decimal _wco_rec15 { get; set; }

        /// <summary>
        /// EPS recovery amount 16
        /// </summary>
        [Column("wco_rec16")]
        [Display(Name = "EPS Comp. 16")]
        [Range(typeof(decimal), "-99999999999", "999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual decimal EpsComp16 { get; set; }

        /// <summary>
        /// EPS recovery amount 16 - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EpsComp16' instead.", true)]
        public virtual decimal _wco_rec16 { get; set; }

        /// <summary>
        /// Date record was created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Date record was created - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }

        /// <summary>
        /// Date record was last modified
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Date record was last modified - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }

        /// <summary>
        /// Status of the record
        /// </summary>
        [Column("state")]
        [Display(Name = "State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Status of the record - This is for supporting Advantage SQL parameter queries 
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual short _state { get; set; }

		/// <summary>
        /// Status of the record
        /// </summary>
        [NotMapped]
        [Computed]
        public RecordStatusTypes RecordStatusType
        {
            // The numbers are mapped to the enum here. Any stored value other than 1, 2 or 3,
            // including 0, reads as UnknownType.
            get
            {
				// These constants must stay in step with the value 1 that SetDefaultValues writes
				// and with the values the setter below writes.
				const short active = 1;
				const short deleted = 2;
				const short transaction = 3;
				
                if (RecordStatus == active)
                    return RecordStatusTypes.Active;
                if (RecordStatus == deleted)
                    return RecordStatusTypes.Deleted;
                if (RecordStatus == transaction)
                    return RecordStatusTypes.Transaction;

                return RecordStatusTypes.UnknownType;
            }
            // Only Active (1) and Deleted (2) can be written. Assigning Transaction or UnknownType
            // leaves RecordStatus unchanged, so reading back after such a set can return a
            // different value from the one assigned.
            set
            {
                if (value == RecordStatusTypes.Active)
                    RecordStatus = 1;
                else if (value == RecordStatusTypes.Deleted)
                    RecordStatus = 2;
            }
        }

        /// <summary>
        /// EPS final question 01
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "EPS Final Quest 01")]
        public PayrollCoOnlineFilingEpsFinalQuest01Enums EpsFinalQuest01Enum  
        {
            // The column admits 0 to 9 by its range check, but only 0 and 1 have a meaning here.
            // Every other value, including fractions such as 0.5, reads as Unknown.
            get
            {
                // The decimal comparison is by value, so 0.00M and 0M are equal and both read as
                // No.
                if (EpsFinalQuest01 == 0M)
                    return PayrollCoOnlineFilingEpsFinalQuest01Enums.No;
                if (EpsFinalQuest01 == 1M)
                    return PayrollCoOnlineFilingEpsFinalQuest01Enums.Yes;

                return PayrollCoOnlineFilingEpsFinalQuest01Enums.Unknown;
            }
            // Only No (0) and Yes (1) are written. Assigning Unknown leaves EpsFinalQuest01 as it
            // was, so a stored value such as 5, which the 0..9 range allows, survives the set.
            set
            {
                switch (value)
                {
                    case PayrollCoOnlineFilingEpsFinalQuest01Enums.No:
                        EpsFinalQuest01 = 0M;
                        break;
                    case PayrollCoOnlineFilingEpsFinalQuest01Enums.Yes:
                        EpsFinalQuest01 = 1M;
                        break;
                }
            }
        }   
        
        /// <summary>
        /// This has no NotMapped attribute. It is read-only and Computed, unlike the enum property
        /// above.
        /// </summary>
        [Computed]
        [Display(Name = "EPS Final Quest 01")]
        public virtual string EpsFinalQuest01DisplayText  
        {
            // The text mirrors EpsFinalQuest01Enum. A value outside 0 and 1 gives an empty string
            // rather than "Unknown", so blank means unrecognised here.
            get
            {
                if (EpsFinalQuest01 == 0M)
                    return "No";
                if (EpsFinalQuest01 == 1M)
                    return "Yes";
                                
                return "";
            }
        }   
        
        /// <summary>
        /// Employment allowance indicator
        /// </summary>
        [NotMapped]
        [Computed]
        [Display(Name = "Employment Allow. Ind.")]
        public PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums EmploymentAllowanceIndicatorEnum  
        {
            // Only 0, 1 and 2 are meaningful. Values 3 to 9 pass the column range check but read
            // as Unknown.
            get
            {
                if (EmploymentAllowanceIndicator == 0M)
                    return PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums.DontInformQUASALIX;
                if (EmploymentAllowanceIndicator == 1M)
                    return PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums.EmployerHasStartedClaimingEmploymentAllowance;
                if (EmploymentAllowanceIndicator == 2M)
                    return PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums.EmployerIsNotOrIsNoLongerClaimingEmploymentAllowance;

                return PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums.Unknown;
            }
            set
            {
                // Assigning Unknown matches no case and leaves EmploymentAllowanceIndicator
                // unchanged. The cases are listed in descending order, but order has no effect in
                // a switch.
                switch (value)
                {
                    case PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums.EmployerIsNotOrIsNoLongerClaimingEmploymentAllowance:
                        EmploymentAllowanceIndicator = 2M;
                        break;
                    case PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums.EmployerHasStartedClaimingEmploymentAllowance:
                        EmploymentAllowanceIndicator = 1M;
                        break;
                    case PayrollCoOnlineFilingEmploymentAllowanceIndicatorEnums.DontInformQUASALIX:
                        EmploymentAllowanceIndicator = 0M;
                        break;
                }
            }
        }   
        
        /// <summary>
        /// This is a read-only text form of EmploymentAllowanceIndicator and has no NotMapped
        /// attribute, unlike the enum property above.
        /// </summary>
        [Computed]
        [Display(Name = "Employment Allow. Ind.")]
        public virtual string EmploymentAllowanceIndicatorDisplayText  
        {
            get
            {
                // The strings follow the same 0, 1, 2 mapping as EmploymentAllowanceIndicatorEnum.
                // Any other stored value gives an empty string, so keep both in step if a new code
                // is added.
                if (EmploymentAllowanceIndicator == 0M)
                    return "Dont inform QUASALIX";
                if (EmploymentAllowanceIndicator == 1M)
                    return "Employer has started claiming employment allowance.";
                if (EmploymentAllowanceIndicator == 2M)
                    return "Employer is not (or is no longer) claiming employment allowance.";
                                
                return "";
            }
        }   

        /// <summary>
        /// This class is used to copy this object into another instance.
        /// </summary>
        public class PayrollCompanyOnlineFilingCopyRecordRequest
        {
            /// <summary>
            /// This is the source entity whose values are read by Into and
            /// AsPayrollCompanyOnlineFiling.
            /// </summary>
            private PayrollCompanyOnlineFiling ParentEntity { get; set; }
            private PayrollCompanyOnlineFiling TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, so a request with neither WithFields nor ExceptFields copies
            /// every handled field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// This constructor is called when constructing this class.
            /// </summary>
            /// <param name="entity"></param>
            public PayrollCompanyOnlineFilingCopyRecordRequest(PayrollCompanyOnlineFiling entity)
            {
                // The entity is stored as given; a null entity makes Into and
                // AsPayrollCompanyOnlineFiling throw when they read it.
                ParentEntity = entity;
            }

            /// <summary>
            /// This method is used for explicitly including the list of fields to copy.
            /// Only the fields in this list will be copied into the target object.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public PayrollCompanyOnlineFilingCopyRecordRequest WithFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier inclusion list rather than adding to it.
                // WithFields(A).WithFields(B) copies only B, so pass all wanted fields in one
                // call. The first parameter makes at least one field mandatory, so calling this
                // can never leave an empty list, which would mean "copy everything".
                IncludedFields = fields.ToList();
                // The single field is added after the params array, so list order is not
                // significant. Only Contains is ever used on it.
                IncludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// This method is used for explicitly excluding the list of fields to copy.
            /// The fields in this list will be excluded from the target object.
            /// </summary>
            /// <param name="field"></param>
            /// <param name="fields"></param>
            /// <returns></returns>
            public PayrollCompanyOnlineFilingCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
            {
                // This replaces any earlier exclusion list rather than adding to it.
                // ExceptFields(A).ExceptFields(B) excludes only B, so pass all exclusions in one
                // call.
                ExcludedFields = fields.ToList();
                ExcludedFields.Add(field);

                return this;
            }

            /// <summary>
            /// This method copies the values in this object into the target object.
            /// </summary>
            /// <param name="template"></param>
            public void Into(PayrollCompanyOnlineFiling template)
            {
                // A field is copied only when it is not in ExcludedFields and either
                // IncludedFields is empty or lists it. Exclusion always wins:
                // WithFields(A).ExceptFields(A) copies nothing for A. With neither list set, every
                // field handled below is copied.
                if (!ExcludedFields.Contains(Fields.AccountBuildSocReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountBuildSocReference)))
                    template.AccountBuildSocReference = ParentEntity.AccountBuildSocReference;
                if (!ExcludedFields.Contains(Fields.AccountHoldName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountHoldName)))
                    template.AccountHoldName = ParentEntity.AccountHoldName;
                if (!ExcludedFields.Contains(Fields.AccountNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountNumber)))
                    template.AccountNumber = ParentEntity.AccountNumber;
                if (!ExcludedFields.Contains(Fields.AccountSortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountSortCode)))
                    template.AccountSortCode = ParentEntity.AccountSortCode;
                if (!ExcludedFields.Contains(Fields.ApprLevyAllwYearToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApprLevyAllwYearToDate)))
                    template.ApprLevyAllwYearToDate = ParentEntity.ApprLevyAllwYearToDate;
                if (!ExcludedFields.Contains(Fields.ApprLevyDueYearToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApprLevyDueYearToDate)))
                    template.ApprLevyDueYearToDate = ParentEntity.ApprLevyDueYearToDate;
                if (!ExcludedFields.Contains(Fields.CompressSubmission) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompressSubmission)))
                    template.CompressSubmission = ParentEntity.CompressSubmission;
                if (!ExcludedFields.Contains(Fields.CurrDateEaStop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrDateEaStop)))
                    template.CurrDateEaStop = ParentEntity.CurrDateEaStop;
                if (!ExcludedFields.Contains(Fields.CurrEaAgrSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrEaAgrSect)))
                    template.CurrEaAgrSect = ParentEntity.CurrEaAgrSect;
                if (!ExcludedFields.Contains(Fields.CurrEaAidNA) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrEaAidNA)))
                    template.CurrEaAidNA = ParentEntity.CurrEaAidNA;
                if (!ExcludedFields.Contains(Fields.CurrEaClaimed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrEaClaimed)))
                    template.CurrEaClaimed = ParentEntity.CurrEaClaimed;
                if (!ExcludedFields.Contains(Fields.CurrEaFsAqSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrEaFsAqSect)))
                    template.CurrEaFsAqSect = ParentEntity.CurrEaFsAqSect;
                if (!ExcludedFields.Contains(Fields.CurrEaIndicatorSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrEaIndicatorSect)))
                    template.CurrEaIndicatorSect = ParentEntity.CurrEaIndicatorSect;
                if (!ExcludedFields.Contains(Fields.CurrEaRtSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrEaRtSect)))
                    template.CurrEaRtSect = ParentEntity.CurrEaRtSect;
                if (!ExcludedFields.Contains(Fields.CurrEaYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrEaYear)))
                    template.CurrEaYear = ParentEntity.CurrEaYear;
                if (!ExcludedFields.Contains(Fields.DpsP6HighWaterMark) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsP6HighWaterMark)))
                    template.DpsP6HighWaterMark = ParentEntity.DpsP6HighWaterMark;
                if (!ExcludedFields.Contains(Fields.DpsP6Timestamp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsP6Timestamp)))
                    template.DpsP6Timestamp = ParentEntity.DpsP6Timestamp;
                if (!ExcludedFields.Contains(Fields.DpsP9HighWaterMark) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsP9HighWaterMark)))
                    template.DpsP9HighWaterMark = ParentEntity.DpsP9HighWaterMark;
                if (!ExcludedFields.Contains(Fields.DpsP9Timestamp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsP9Timestamp)))
                    template.DpsP9Timestamp = ParentEntity.DpsP9Timestamp;
                if (!ExcludedFields.Contains(Fields.DpsTaxCodeDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsTaxCodeDate)))
                    template.DpsTaxCodeDate = ParentEntity.DpsTaxCodeDate;
                if (!ExcludedFields.Contains(Fields.DpsTaxCodeFromDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsTaxCodeFromDate)))
                    template.DpsTaxCodeFromDate = ParentEntity.DpsTaxCodeFromDate;
                if (!ExcludedFields.Contains(Fields.DpsTaxCodeGovUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsTaxCodeGovUser)))
                    template.DpsTaxCodeGovUser = ParentEntity.DpsTaxCodeGovUser;
                if (!ExcludedFields.Contains(Fields.DpsTaxCodeTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsTaxCodeTime)))
                    template.DpsTaxCodeTime = ParentEntity.DpsTaxCodeTime;
                if (!ExcludedFields.Contains(Fields.DpsTaxCodeUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsTaxCodeUser)))
                    template.DpsTaxCodeUser = ParentEntity.DpsTaxCodeUser;
                if (!ExcludedFields.Contains(Fields.EasUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EasUniqueId)))
                    template.EasUniqueId = ParentEntity.EasUniqueId;
                if (!ExcludedFields.Contains(Fields.EmploymentAllowanceIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmploymentAllowanceIndicator)))
                    template.EmploymentAllowanceIndicator = ParentEntity.EmploymentAllowanceIndicator;
                if (!ExcludedFields.Contains(Fields.EpsCessDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsCessDate)))
                    template.EpsCessDate = ParentEntity.EpsCessDate;
                if (!ExcludedFields.Contains(Fields.EpsComp16) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsComp16)))
                    template.EpsComp16 = ParentEntity.EpsComp16;
                if (!ExcludedFields.Contains(Fields.EpsDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsDate)))
                    template.EpsDate = ParentEntity.EpsDate;
                if (!ExcludedFields.Contains(Fields.EpsFinalQuest01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsFinalQuest01)))
                    template.EpsFinalQuest01 = ParentEntity.EpsFinalQuest01;
                if (!ExcludedFields.Contains(Fields.EpsFinalQuest02) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsFinalQuest02)))
                    template.EpsFinalQuest02 = ParentEntity.EpsFinalQuest02;
                if (!ExcludedFields.Contains(Fields.EpsFinalQuest03) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsFinalQuest03)))
                    template.EpsFinalQuest03 = ParentEntity.EpsFinalQuest03;
                if (!ExcludedFields.Contains(Fields.EpsFinalQuest04) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsFinalQuest04)))
                    template.EpsFinalQuest04 = ParentEntity.EpsFinalQuest04;
                if (!ExcludedFields.Contains(Fields.EpsFinalQuest05) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsFinalQuest05)))
                    template.EpsFinalQuest05 = ParentEntity.EpsFinalQuest05;
                if (!ExcludedFields.Contains(Fields.EpsFinalQuest06) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsFinalQuest06)))
                    template.EpsFinalQuest06 = ParentEntity.EpsFinalQuest06;
                if (!ExcludedFields.Contains(Fields.EpsNoPaymDue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsNoPaymDue)))
                    template.EpsNoPaymDue = ParentEntity.EpsNoPaymDue;
                if (!ExcludedFields.Contains(Fields.EpsRecov01) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov01)))
                    template.EpsRecov01 = ParentEntity.EpsRecov01;
                if (!ExcludedFields.Contains(Fields.EpsRecov02) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov02)))
                    template.EpsRecov02 = ParentEntity.EpsRecov02;
                if (!ExcludedFields.Contains(Fields.EpsRecov03) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov03)))
                    template.EpsRecov03 = ParentEntity.EpsRecov03;
                if (!ExcludedFields.Contains(Fields.EpsRecov04) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov04)))
                    template.EpsRecov04 = ParentEntity.EpsRecov04;
                if (!ExcludedFields.Contains(Fields.EpsRecov05) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov05)))
                    template.EpsRecov05 = ParentEntity.EpsRecov05;
                if (!ExcludedFields.Contains(Fields.EpsRecov06) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov06)))
                    template.EpsRecov06 = ParentEntity.EpsRecov06;
                if (!ExcludedFields.Contains(Fields.EpsRecov07) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov07)))
                    template.EpsRecov07 = ParentEntity.EpsRecov07;
                if (!ExcludedFields.Contains(Fields.EpsRecov08) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov08)))
                    template.EpsRecov08 = ParentEntity.EpsRecov08;
                if (!ExcludedFields.Contains(Fields.EpsRecov09) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov09)))
                    template.EpsRecov09 = ParentEntity.EpsRecov09;
                if (!ExcludedFields.Contains(Fields.EpsRecov10) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov10)))
                    template.EpsRecov10 = ParentEntity.EpsRecov10;
                if (!ExcludedFields.Contains(Fields.EpsRecov11) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov11)))
                    template.EpsRecov11 = ParentEntity.EpsRecov11;
                if (!ExcludedFields.Contains(Fields.EpsRecov12) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov12)))
                    template.EpsRecov12 = ParentEntity.EpsRecov12;
                if (!ExcludedFields.Contains(Fields.EpsRecov13) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov13)))
                    template.EpsRecov13 = ParentEntity.EpsRecov13;
                if (!ExcludedFields.Contains(Fields.EpsRecov14) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov14)))
                    template.EpsRecov14 = ParentEntity.EpsRecov14;
                if (!ExcludedFields.Contains(Fields.EpsRecov15) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsRecov15)))
                    template.EpsRecov15 = ParentEntity.EpsRecov15;
                if (!ExcludedFields.Contains(Fields.EpsStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsStatus)))
                    template.EpsStatus = ParentEntity.EpsStatus;
                if (!ExcludedFields.Contains(Fields.EpsTaxMonth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsTaxMonth)))
                    template.EpsTaxMonth = ParentEntity.EpsTaxMonth;
                if (!ExcludedFields.Contains(Fields.EpsTaxMonthNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsTaxMonthNumber)))
                    template.EpsTaxMonthNumber = ParentEntity.EpsTaxMonthNumber;
                if (!ExcludedFields.Contains(Fields.EpsTaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsTaxYear)))
                    template.EpsTaxYear = ParentEntity.EpsTaxYear;
                if (!ExcludedFields.Contains(Fields.EpsTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EpsTime)))
                    template.EpsTime = ParentEntity.EpsTime;
                if (!ExcludedFields.Contains(Fields.NextRtiRandomStr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextRtiRandomStr)))
                    template.NextRtiRandomStr = ParentEntity.NextRtiRandomStr;
                if (!ExcludedFields.Contains(Fields.NoPaymDueFrom) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoPaymDueFrom)))
                    template.NoPaymDueFrom = ParentEntity.NoPaymDueFrom;
                if (!ExcludedFields.Contains(Fields.NoPaymDueTo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NoPaymDueTo)))
                    template.NoPaymDueTo = ParentEntity.NoPaymDueTo;
                if (!ExcludedFields.Contains(Fields.NumberOfEasParts) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberOfEasParts)))
                    template.NumberOfEasParts = ParentEntity.NumberOfEasParts;
                if (!ExcludedFields.Contains(Fields.PeriodInactFrom) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodInactFrom)))
                    template.PeriodInactFrom = ParentEntity.PeriodInactFrom;
                if (!ExcludedFields.Contains(Fields.PeriodInactTo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PeriodInactTo)))
                    template.PeriodInactTo = ParentEntity.PeriodInactTo;
                if (!ExcludedFields.Contains(Fields.PreviousDateEaStop) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousDateEaStop)))
                    template.PreviousDateEaStop = ParentEntity.PreviousDateEaStop;
                if (!ExcludedFields.Contains(Fields.PreviousEaAgrSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEaAgrSect)))
                    template.PreviousEaAgrSect = ParentEntity.PreviousEaAgrSect;
                if (!ExcludedFields.Contains(Fields.PreviousEaAidNA) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEaAidNA)))
                    template.PreviousEaAidNA = ParentEntity.PreviousEaAidNA;
                if (!ExcludedFields.Contains(Fields.PreviousEaClaimed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEaClaimed)))
                    template.PreviousEaClaimed = ParentEntity.PreviousEaClaimed;
                if (!ExcludedFields.Contains(Fields.PreviousEaFsAqSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEaFsAqSect)))
                    template.PreviousEaFsAqSect = ParentEntity.PreviousEaFsAqSect;
                if (!ExcludedFields.Contains(Fields.PreviousEaIndicatorSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEaIndicatorSect)))
                    template.PreviousEaIndicatorSect = ParentEntity.PreviousEaIndicatorSect;
                if (!ExcludedFields.Contains(Fields.PreviousEaRtSect) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEaRtSect)))
                    template.PreviousEaRtSect = ParentEntity.PreviousEaRtSect;
                if (!ExcludedFields.Contains(Fields.PreviousEaYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEaYear)))
                    template.PreviousEaYear = ParentEntity.PreviousEaYear;
                if (!ExcludedFields.Contains(Fields.PreviousEpsStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousEpsStatus)))
                    template.PreviousEpsStatus = ParentEntity.PreviousEpsStatus;
                // RecordStatus is copied as the raw short. A deleted or transaction source
                // therefore yields a target with the same status unless RecordStatus is excluded.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RtiInUse) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RtiInUse)))
                    template.RtiInUse = ParentEntity.RtiInUse;
                if (!ExcludedFields.Contains(Fields.TaxReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxReference)))
                    template.TaxReference = ParentEntity.TaxReference;
                if (!ExcludedFields.Contains(Fields.TaxReferenceType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxReferenceType)))
                    template.TaxReferenceType = ParentEntity.TaxReferenceType;
            }

            /// <summary>
            /// Creates a new instance of this object with the same values.
            /// </summary>
            /// <returns>PayrollCompanyOnlineFiling new object</returns>
            public PayrollCompanyOnlineFiling AsPayrollCompanyOnlineFiling()
            {
                // When the source has a context, the copy is made through that context with
                // defaults off and a new record id on. Default values are skipped because Into
                // overwrites the fields anyway. Without a context, the parameterless constructor
                // leaves the strings null and the record id unset for every field Into does not
                // copy.
                PayrollCompanyOnlineFiling costCentre;
                // ParentContext is cast with "as". A context of another type gives null, and the
                // following call then throws NullReferenceException rather than falling back to
                // the plain constructor.
                if (ParentEntity.ParentContext != null)
                    costCentre = (ParentEntity.ParentContext as CompanyDatabase).GetNewPayrollCompanyOnlineFiling(false, true);
                else
                    costCentre = new PayrollCompanyOnlineFiling();

                // Into never copies RecordId, RecordCreationDate or RecordLastModifiedDate, so the
                // new object keeps its own identity and audit dates. RecordStatus is copied unless
                // it is excluded.
                Into(costCentre);
                return costCentre;
            }
        }
        /// <summary>
        /// These names are used by WithFields, ExceptFields and Into. A member added here does
        /// nothing in a copy unless a matching check is also added to Into.
        /// </summary>
        public enum Fields
        {
            AccountBuildSocReference,
            AccountHoldName,
            AccountNumber,
            AccountSortCode,
            ApprLevyAllwYearToDate,
            ApprLevyDueYearToDate,
            CompressSubmission,
            CurrDateEaStop,
            CurrEaAgrSect,
            CurrEaAidNA,
            CurrEaClaimed,
            CurrEaFsAqSect,
            CurrEaIndicatorSect,
            CurrEaRtSect,
            CurrEaYear,
            DpsP6HighWaterMark,
            DpsP6Timestamp,
            DpsP9HighWaterMark,
            DpsP9Timestamp,
            DpsTaxCodeDate,
            DpsTaxCodeFromDate,
            DpsTaxCodeGovUser,
            DpsTaxCodeTime,
            DpsTaxCodeUser,
            EasUniqueId,
            EmploymentAllowanceIndicator,
            EpsCessDate,
            /// <summary>
            /// This covers the EpsComp16 property, which maps to the wco_rec16 column.
            /// </summary>
            EpsComp16,
            EpsDate,
            EpsFinalQuest01,
            EpsFinalQuest02,
            EpsFinalQuest03,
            EpsFinalQuest04,
            EpsFinalQuest05,
            EpsFinalQuest06,
            EpsNoPaymDue,
            EpsRecov01,
            EpsRecov02,
            EpsRecov03,
            EpsRecov04,
            EpsRecov05,
            EpsRecov06,
            EpsRecov07,
            EpsRecov08,
            EpsRecov09,
            EpsRecov10,
            EpsRecov11,
            EpsRecov12,
            EpsRecov13,
            EpsRecov14,
            EpsRecov15,
            EpsStatus,
            EpsTaxMonth,
            EpsTaxMonthNumber,
            EpsTaxYear,
            EpsTime,
            NextRtiRandomStr,
            NoPaymDueFrom,
            NoPaymDueTo,
            NumberOfEasParts,
            PeriodInactFrom,
            PeriodInactTo,
            PreviousDateEaStop,
            PreviousEaAgrSect,
            PreviousEaAidNA,
            PreviousEaClaimed,
            PreviousEaFsAqSect,
            PreviousEaIndicatorSect,
            PreviousEaRtSect,
            PreviousEaYear,
            PreviousEpsStatus,
            /// <summary>
            /// Choosing RecordStatus controls whether the source's active, deleted or transaction
            /// state is carried over in a copy.
            /// </summary>
            RecordStatus,
            RtiInUse,
            TaxReference,
            TaxReferenceType,
        }
    }
}
