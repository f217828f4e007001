using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Represents a payroll option in the Opera database system.
    /// </summary>
    /// <remarks>This class corresponds to the "wparm" table in the database and contains various settings and
    /// configurations related to payroll processing. Each property is mapped to a specific column in the database, and
    /// some properties are marked as obsolete, indicating that they should no longer be used.</remarks>
    public partial class PayrollOption : CoreModelClass
    {
        /// <summary>
        /// History Payroll Editable
        /// </summary>
        [Column("wp_holpaye")]
        [Display(Name = "Edit Hol Pay History")]
        public virtual Boolean EditHolPayHistory { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'EditHolPayHistory' instead.", true)]
        public virtual Boolean _wp_holpaye { get; set; }

        /// <summary>
        /// HM P45 MANUAL TYPE (0–9)
        /// </summary>
        [Column("wp_p45type")]
        [Display(Name = "P45 Type")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal P45Type { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'P45Type' instead.", true)]
        public virtual Decimal _wp_p45type { get; set; }

        /// <summary>
        /// HM P35 MANUAL TYPE (0–9)
        /// </summary>
        [Column("wp_p35type")]
        [Display(Name = "P35 Type")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal P35Type { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'P35Type' instead.", true)]
        public virtual Decimal _wp_p35type { get; set; }

        /// <summary>
        /// CHEQUE PRINT TYPE (0–9)
        /// </summary>
        [Column("wp_chqtype")]
        [Display(Name = "Cheque Type")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ChequeType { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ChequeType' instead.", true)]
        public virtual Decimal _wp_chqtype { get; set; }

        /// <summary>
        /// CALCULATE FULL AMOUNT OF SSP ENTITLEMENT?
        /// </summary>
        [Column("wp_fullssp")]
        [Display(Name = "Use Full SSP")]
        public virtual Boolean UseFullSsp { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseFullSsp' instead.", true)]
        public virtual Boolean _wp_fullssp { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAY INDICATOR (SUN)
        /// </summary>
        [Column("wp_sspqdsu")]
        [Display(Name = "SSP QD Ind Sun")]
        public virtual Boolean SspQualifyingDayIndicatorSun { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayIndicatorSun' instead.", true)]
        public virtual Boolean _wp_sspqdsu { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAY INDICATOR (MON)
        /// </summary>
        [Column("wp_sspqdmo")]
        [Display(Name = "SSP QD Ind Mon")]
        public virtual Boolean SspQualifyingDayIndicatorMon { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayIndicatorMon' instead.", true)]
        public virtual Boolean _wp_sspqdmo { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAY INDICATOR (TUE)
        /// </summary>
        [Column("wp_sspqdtu")]
        [Display(Name = "SSP QD Ind Tue")]
        public virtual Boolean SspQualifyingDayIndicatorTue { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayIndicatorTue' instead.", true)]
        public virtual Boolean _wp_sspqdtu { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAY INDICATOR (WED)
        /// </summary>
        [Column("wp_sspqdwe")]
        [Display(Name = "SSP QD Ind Wed")]
        public virtual Boolean SspQualifyingDayIndicatorWed { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayIndicatorWed' instead.", true)]
        public virtual Boolean _wp_sspqdwe { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAY INDICATOR (THU)
        /// </summary>
        [Column("wp_sspqdth")]
        [Display(Name = "SSP QD Ind Thu")]
        public virtual Boolean SspQualifyingDayIndicatorThu { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayIndicatorThu' instead.", true)]
        public virtual Boolean _wp_sspqdth { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAY INDICATOR (FRI)
        /// </summary>
        [Column("wp_sspqdfr")]
        [Display(Name = "SSP QD Ind Fri")]
        public virtual Boolean SspQualifyingDayIndicatorFri { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayIndicatorFri' instead.", true)]
        public virtual Boolean _wp_sspqdfr { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAY INDICATOR (SAT)
        /// </summary>
        [Column("wp_sspqdsa")]
        [Display(Name = "SSP QD Ind Sat")]
        public virtual Boolean SspQualifyingDayIndicatorSat { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDayIndicatorSat' instead.", true)]
        public virtual Boolean _wp_sspqdsa { get; set; }

        /// <summary>
        /// SSP QUALIFYING DAYS (0–9)
        /// </summary>
        [Column("wp_qdays")]
        [Display(Name = "SSP Qualifying Days")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SspQualifyingDays { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspQualifyingDays' instead.", true)]
        public virtual Decimal _wp_qdays { get; set; }

        /// <summary>
        /// CALCULATE FULL AMOUNT OF SMP ENTITLEMENT?
        /// </summary>
        [Column("wp_fullsmp")]
        [Display(Name = "Use Full SMP")]
        public virtual Boolean UseFullSmp { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseFullSmp' instead.", true)]
        public virtual Boolean _wp_fullsmp { get; set; }

        /// <summary>
        /// CALCULATE SMALL EMPLOYER RELIEF?
        /// </summary>
        [Column("wp_ser")]
        [Display(Name = "Small ER Relief")]
        public virtual Boolean SmallEmployerRelief { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SmallEmployerRelief' instead.", true)]
        public virtual Boolean _wp_ser { get; set; }

        /// <summary>
        /// SSP/SMP SICK/MAT PAY HIST RET. YEARS (–9–99)
        /// </summary>
        [Column("wp_retssmp")]
        [Display(Name = "SSP/SMP Retain Yrs")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SspSmpRetainYrs { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SspSmpRetainYrs' instead.", true)]
        public virtual Decimal _wp_retssmp { get; set; }

        /// <summary>
        /// PREVIOUS LEL VALUE (–999,999,999–9,999,999,999)
        /// </summary>
        [Column("wp_prevlel")]
        [Display(Name = "Previous LEL Value")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PreviousLelValue { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PreviousLelValue' instead.", true)]
        public virtual Decimal _wp_prevlel { get; set; }

        /// <summary>
        /// PAYROLL NOMINAL SUPER JOURNAL TYPE
        /// </summary>
        [Column("wp_supjt")]
        [Display(Name = "NL Journal Type")]
        public virtual String NominalLedgerJournalType { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerJournalType' instead.", true)]
        public virtual String _wp_supjt { get; set; }

        /// <summary>
        /// PAYROLL NOMINAL SUPER JOURNAL SOURCE
        /// </summary>
        [Column("wp_supjs")]
        [Display(Name = "NL Journal Source")]
        public virtual String NominalLedgerJournalSource { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerJournalSource' instead.", true)]
        public virtual String _wp_supjs { get; set; }

        /// <summary>
        /// PAYROLL NOMINAL SUPER C/CENTRE ANAL. CATEGORY (0–9)
        /// </summary>
        [Column("wp_supca")]
        [Display(Name = "NL C/Centre Analysis Category")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal NominalLedgerCostCentreAnalysisCategory { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerCostCentreAnalysisCategory' instead.", true)]
        public virtual Decimal _wp_supca { get; set; }

        /// <summary>
        /// PAYROLL NOMINAL SUPER EXPORT PATH
        /// </summary>
        [Column("wp_supep")]
        [Display(Name = "NL Export Path")]
        public virtual String NominalLedgerExportPath { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerExportPath' instead.", true)]
        public virtual String _wp_supep { get; set; }

        /// <summary>
        /// P32 CTL COMPANY CODE
        /// </summary>
        [Column("wp_p32comp")]
        [Display(Name = "P32 Consolidation Company Code")]
        public virtual String P32ConsolidationCompanyCode { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'P32ConsolidationCompanyCode' instead.", true)]
        public virtual String _wp_p32comp { get; set; }

        /// <summary>
        /// P32 PAY FREQUENCY FILTER (0–9)
        /// </summary>
        [Column("wp_p32freq")]
        [Display(Name = "P32 Pay Frequency")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal P32PayFrequency { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'P32PayFrequency' instead.", true)]
        public virtual Decimal _wp_p32freq { get; set; }


        /// <summary>
        /// HM AEO REF NO (E.G. Z9731 FOR QNS OFFICE)
        /// </summary>
        [Column("wp_accoref")]
        [Display(Name = "Accounts Office Ref")]
        public virtual String AccountsOfficeReference { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'AccountsOfficeReference' instead.", true)]
        public virtual String _wp_accoref { get; set; }

        /// <summary>
        /// DO YOU HAVE ADVANCED PENSION SETTINGS?
        /// </summary>
        [Column("wp_advpen")]
        [Display(Name = "Use Advanced Pensions")]
        public virtual Boolean UseAdvancedPensions { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseAdvancedPensions' instead.", true)]
        public virtual Boolean _wp_advpen { get; set; }

        /// <summary>
        /// IF IN TRADE DISPUTE: GROUP PENSION ON GROSS OR NET PAY?
        /// </summary>
        [Column("wp_trdisp")]
        [Display(Name = "Group on trade dispute")]
        public virtual Boolean GroupOnTradeDispute { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'GroupOnTradeDispute' instead.", true)]
        public virtual Boolean _wp_trdisp { get; set; }

        /// <summary>
        /// PROJECT ANALYSIS CATEGORY (–9–99)
        /// </summary>
        [Column("wp_suppa")]
        [Display(Name = "NL Project Analysis Category")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal NominalLedgerProjectAnalysisCategory { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerProjectAnalysisCategory' instead.", true)]
        public virtual Decimal _wp_suppa { get; set; }

        /// <summary>
        /// PROJECT DEPARTMENT CATEGORY (–9–99)
        /// </summary>
        [Column("wp_supja")]
        [Display(Name = "NL Project Dept Category")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal NominalLedgerProjectDeptCategory { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NominalLedgerProjectDeptCategory' instead.", true)]
        public virtual Decimal _wp_supja { get; set; }

        /// <summary>
        /// DEDUCT ATTACHMENT OF EARNINGS ADMIN FEE FROM PAY?
        /// </summary>
        [Column("wp_aoadm")]
        [Display(Name = "Ded. Att Ord Adm Fee")]
        public virtual Boolean DedAttOrdAdmFee { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'DedAttOrdAdmFee' instead.", true)]
        public virtual Boolean _wp_aoadm { get; set; }

        /// <summary>
        /// STANDARD AO ADMIN FEE (–9999–99999)
        /// </summary>
        [Column("wp_aostdf")]
        [Display(Name = "Stnd AO Admin Fee")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal StndAoAdminFee { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'StndAoAdminFee' instead.", true)]
        public virtual Decimal _wp_aostdf { get; set; }

        /// <summary>
        /// SCOTTISH AO ADMIN FEE (–9999–99999)
        /// </summary>
        [Column("wp_aoscof")]
        [Display(Name = "Scott AO Admin Fee")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ScottAoAdminFee { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ScottAoAdminFee' instead.", true)]
        public virtual Decimal _wp_aoscof { get; set; }

        /// <summary>
        /// USE FULL SPP BIRTH PROCESSING?
        /// </summary>
        [Column("wp_fullspp")]
        [Display(Name = "Use Full SPP Birth Processing")]
        public virtual Boolean UseFullSppBirthProcessing { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseFullSppBirthProcessing' instead.", true)]
        public virtual Boolean _wp_fullspp { get; set; }

        /// <summary>
        /// FULL SSP PAID TO END OF PERIOD?
        /// </summary>
        [Column("wp_sspeopd")]
        [Display(Name = "Pay SSP to End of Period")]
        public virtual Boolean PaySspToEndOfPeriod { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PaySspToEndOfPeriod' instead.", true)]
        public virtual Boolean _wp_sspeopd { get; set; }

        /// <summary>
        /// SMP/SPP/SAP PAID TO END OF PERIOD?
        /// </summary>
        [Column("wp_smpeopd")]
        [Display(Name = "Pay SMP/SPP/SAP End of Period")]
        public virtual Boolean PaySmpSppSapEndOfPeriod { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PaySmpSppSapEndOfPeriod' instead.", true)]
        public virtual Boolean _wp_smpeopd { get; set; }

        /// <summary>
        /// BACS VOLUME ID (IRISH)
        /// </summary>
        [Column("wp_bcvolid")]
        [Display(Name = "BACS Vol. ID (Irish)")]
        public virtual String BacsVolIdIrish { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BacsVolIdIrish' instead.", true)]
        public virtual String _wp_bcvolid { get; set; }

        /// <summary>
        /// BACS USER AUTH-ID (IRISH)
        /// </summary>
        [Column("wp_bcautid")]
        [Display(Name = "BACS Aut. ID (Irish)")]
        public virtual String BacsAutIdIrish { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BacsAutIdIrish' instead.", true)]
        public virtual String _wp_bcautid { get; set; }

        /// <summary>
        /// KEEP OLD HISTORY TRANSACTIONS (–99–999)
        /// </summary>
        [Column("wp_rethtrn")]
        [Display(Name = "Keep History Transactions")]
        [Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal KeepHistoryTransactions { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'KeepHistoryTransactions' instead.", true)]
        public virtual Decimal _wp_rethtrn { get; set; }

        /// <summary>
        /// BASIC OLD SSP RATE (P7) (–999,999,999–9,999,999,999)
        /// </summary>
        [Column("wp_ossprte")]
        [Display(Name = "Old SSP Rate 1")]
        [Range(typeof(Decimal), "-999999999", "9999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OldSspRate1 { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OldSspRate1' instead.", true)]
        public virtual Decimal _wp_ossprte { get; set; }


        /// <summary>
        /// SPLIT-WEEK PAYMENTS OF SMP/SAP?
        /// </summary>
        [Column("wp_splitpy")]
        [Display(Name = "Split-Week Payments of SMP/SAP")]
        public virtual Boolean SplitWeekPaymentsOfSmpSap { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'SplitWeekPaymentsOfSmpSap' instead.", true)]
        public virtual Boolean _wp_splitpy { get; set; }

        /// <summary>
        /// BACS BULK LIST TEMPLATE REFERENCE
        /// </summary>
        [Column("wp_bcbtref")]
        [Display(Name = "BACS Bulk List Template Ref.")]
        public virtual String BacsBulkListTemplateReference { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'BacsBulkListTemplateReference' instead.", true)]
        public virtual String _wp_bcbtref { get; set; }

        /// <summary>
        /// USE FULL SPP ADOPT PROCESSING?
        /// </summary>
        [Column("wp_fullspa")]
        [Display(Name = "Use Full SPP Adopt Processing")]
        public virtual Boolean UseFullSppAdoptProcessing { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseFullSppAdoptProcessing' instead.", true)]
        public virtual Boolean _wp_fullspa { get; set; }

        /// <summary>
        /// USE FULL SAP PROCESSING?
        /// </summary>
        [Column("wp_fullsap")]
        [Display(Name = "Use Full SAP Processing")]
        public virtual Boolean UseFullSapProcessing { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseFullSapProcessing' instead.", true)]
        public virtual Boolean _wp_fullsap { get; set; }

        /// <summary>
        /// P32 BREAKDOWN BY INCOME TAX MONTH?
        /// </summary>
        [Column("wp_p32view")]
        [Display(Name = "P32 by income tax month")]
        public virtual Boolean P32ByIncomeTaxMonth { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'P32ByIncomeTaxMonth' instead.", true)]
        public virtual Boolean _wp_p32view { get; set; }

        /// <summary>
        /// USE FULL ASPP PROCESSING?
        /// </summary>
        [Column("wp_fullasp")]
        [Display(Name = "Use Full ASPP Processing")]
        public virtual Boolean UseFullAsppProcessing { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseFullAsppProcessing' instead.", true)]
        public virtual Boolean _wp_fullasp { get; set; }

        /// <summary>
        /// NI ST LEVEL (–9–99)
        /// </summary>
        [Column("wp_newst")]
        [Display(Name = "NI ST Level")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal NiStLevel { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'NiStLevel' instead.", true)]
        public virtual Decimal _wp_newst { get; set; }

        /// <summary>
        /// OLD NI ST LEVEL (–9–99)
        /// </summary>
        [Column("wp_oldst")]
        [Display(Name = "Old NI ST Level")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OldNiStLevel { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OldNiStLevel' instead.", true)]
        public virtual Decimal _wp_oldst { get; set; }

        /// <summary>
        /// CMEC REF NO
        /// </summary>
        [Column("wp_cmecref")]
        [Display(Name = "CMEC Ref.")]
        public virtual String CmecReference { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'CmecReference' instead.", true)]
        public virtual String _wp_cmecref { get; set; }

        /// <summary>
        /// OLD STUDENT LOAN THRESHOLD (–9999–99999)
        /// </summary>
        [Column("wp_oslthr")]
        [Display(Name = "Old student loan thresh.")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OldStudentLoanThresh { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OldStudentLoanThresh' instead.", true)]
        public virtual Decimal _wp_oslthr { get; set; }

        /// <summary>
        /// OLD STUDENT LOAN % (–9999–99999)
        /// </summary>
        [Column("wp_oslperc")]
        [Display(Name = "Old student loan %")]
        [Range(typeof(Decimal), "-9999", "99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OldStudentLoanPercentage { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OldStudentLoanPercentage' instead.", true)]
        public virtual Decimal _wp_oslperc { get; set; }

        /// <summary>
        /// OLD EMERGENCY TAX CODE
        /// </summary>
        [Column("wp_oetcode")]
        [Display(Name = "Old emerg. tax code")]
        public virtual String OldEmergTaxCode { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'OldEmergTaxCode' instead.", true)]
        public virtual String _wp_oetcode { get; set; }

        /// <summary>
        /// APPLY NEW DEO PROCESS? (0–9)
        /// </summary>
        [Column("wp_newdeo")]
        [Display(Name = "Apply new DEO process")]
        [Range(typeof(Decimal), "0", "9", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ApplyNewDeoProcess { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'ApplyNewDeoProcess' instead.", true)]
        public virtual Decimal _wp_newdeo { get; set; }

        /// <summary>
        /// USE AE PROCESSING?
        /// </summary>
        [Column("wp_useae")]
        [Display(Name = "Use AE Processing")]
        public virtual Boolean UseAeProcessing { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'UseAeProcessing' instead.", true)]
        public virtual Boolean _wp_useae { get; set; }

        /// <summary>
        /// HISTORY PSS PAYSLIPS FOR UP TO (–99–999) PERIODS
        /// </summary>
        [Column("wp_pssslip")]
        [Display(Name = "PSS Payslip History Periods")]
        [Range(typeof(Decimal), "-99", "999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PssPayslipHistoryPeriods { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PssPayslipHistoryPeriods' instead.", true)]
        public virtual Decimal _wp_pssslip { get; set; }

        /// <summary>
        /// PENSION GROUP CODE
        /// </summary>
        [Column("wp_npengp")]
        [Display(Name = "Pen. Group")]
        public virtual String PensionGroupCode { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PensionGroupCode' instead.", true)]
        public virtual String _wp_npengp { get; set; }

        /// <summary>
        /// PENSION PAYMENT SOURCE
        /// </summary>
        [Column("wp_npenps")]
        [Display(Name = "Pen. Pay. Src.")]
        public virtual String PensionPaymentSrc { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PensionPaymentSrc' instead.", true)]
        public virtual String _wp_npenps { get; set; }

        /// <summary>
        /// HISTORY PSS P60 FOR UP TO (–9–99) YEARS
        /// </summary>
        [Column("wp_pssp60")]
        [Display(Name = "PSS P60 History Years")]
        [Range(typeof(Decimal), "-9", "99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PssP60HistoryYears { get; set; }
        /// <summary>
        /// Obsolete Property
        /// </summary>
        [NotMapped]
        [Obsolete("Use property 'PssP60HistoryYears' instead.", true)]
        public virtual Decimal _wp_pssp60 { get; set; }
    }
}
