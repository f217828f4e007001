/*
 * Carries one payroll options record for the payroll update. It covers the current and previous
 * period and year, pay method settings, statutory pay and holiday settings, NI and tax regulatory
 * limits including the Scottish pair, and retention settings for history, transactions, payslips,
 * statutory pay and DPS data. It also holds switches for groups, pensions, auto enrolment,
 * departments and DPS. It holds values only, with no logic. Numeric settings are decimals, even
 * where they are counts, and on/off settings are bools.
 */
using System;

namespace OperaDips.DipCore.Payroll.Update.Models
{
    public class PayrollOptionsModel
    {
        public int RecordId { get; set; }

        /// <summary>
        /// The current period, previous period and current year are decimals, so callers comparing
        /// them with whole numbers may need to convert.
        /// </summary>
        public decimal CurrentPeriod { get; set; }

        public decimal PreviousPeriod { get; set; }

        public decimal CurrentYear { get; set; }

        /// <summary>
        /// The BACS flag and the permitted pay methods are kept as raw strings, not as bools or
        /// enums.
        /// </summary>
        public string BACsFlag { get; set; }

        public string PermittedPayMethods { get; set; }

        public string PayrollGroupCode { get; set; }

        public bool StatutoryPayEndOfPeriod { get; set; }  //statendper

        public decimal DaysCompanyHoliday { get; set; }  //comphoday

        public decimal CompanyHolidayWeeks { get; set; }  //compholwks

        /// <summary>
        /// Nullable, so a record with no new NI table date holds null instead of a default date.
        /// </summary>
        public DateTime? DateOfNewNiTable { get; set; }  //dtenewnitab

        public decimal TaxRegulatoryPercLimit { get; set; }  //taxregper1

        public decimal TaxRegulatoryPercLimit2 { get; set; }  //taxregper2

        public decimal ScotTaxRegulatoryPercLimit1 { get; set; }  //scotregper1

        public decimal ScotTaxRegulatoryPercLimit2 { get; set; }   //scotregper2

        /// <summary>
        /// Held as a string, although the matching month and week numbers are decimals.
        /// </summary>
        public string YearNumberNewNI { get; set; }   //NYearNumber

        public decimal MonthNumberNewNI { get; set; }   //NMnthNumber

        public decimal WeekNumberNewNI { get; set; }  //NWkNumber

        public string PayPeriods { get; set; }   //PayPeriods

        public bool UseGroupsFlag { get; set; }  //grpflag 

        public decimal PssRetainPeriods { get; set; }  //PssRetainPeriod 

        public bool UseFullSsp { get; set; }  //UsePssFull

        public bool UseFullSppBirthProcessing { get; set; }  //UsePssFullPartBP

        public bool UseFullSppAdoptProcessing { get; set; }  //UsePssFullPartAP

        public bool UseFullSmp { get; set; }  //UsePssFullMat

        public bool UseFullSapProcessing { get; set; }  //UsePssFullAdopt

        public bool UseFullAsppProcessing { get; set; }  //UsePssFullAdoptPartner

        public decimal HistoryPeriods { get; set; }  //histperiod
        
        public decimal HolidayPayWeeks { get; set; } //HolPayWks

        public bool UseAdvancedPensions { get; set; } //UseAdvPens

        public decimal SspSmpRetainYrs { get; set; } //PssNotRetainYear

        public decimal KeepHistoryTransactions { get; set; } //KeepHistTrans

        public bool UseAeProcessing { get; set; } //UseAeProcessing

        public decimal PayslipHistPers { get; set; }  //PayslipHistPers

        public decimal PssPayslipHistoryPeriods { get; set; }  //PssSsoPayslipRetainPeriod

        public bool Departments { get; set; }   //Departments

        public string NominalLedgerCompanyCode { get; set; }  //ledcode

        public bool UseQuasalixDps {get; set; } //hmrcdps

        public decimal DpsRetainMonths { get; set; } // RetainmonthDPS
    }
}
