using System;
using ZalreZa;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("whist")]
    [PrimaryKey("RecordId")]
    public class PayrollHistory
    {
        /// <summary>
        /// The row identifier and primary key. The [Column], [Key] and [Display] attributes here,
        /// and the [PrimaryKey] string on the class, all have to agree on this one property.
        /// </summary>
        [Column("id")]
        [Key]
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }
        /// <summary>
        /// RecordCreationDate
        /// </summary>
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        /// <summary>
        /// RecordLastModifiedDate
        /// </summary>
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        /// <summary>
        /// RecordStatus
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// Historical Employee Id
        /// </summary>
        [Column("wh_ref")]
        [Display(Name="EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        /// <summary>
        /// Tax Year
        /// </summary>
        [Column("wh_year")]
        [Display(Name="TaxYear")]
        public virtual string TaxYear { get; set; }
        /// <summary>
        /// Period
        /// </summary>
        [Column("wh_period")]
        [Display(Name="Period")]
        public virtual string Period { get; set; }
        /// <summary>
        /// SSP
        /// </summary>
        [Column("wh_sspr")]
        [Display(Name="Ssp")]
        public virtual decimal? Ssp { get; set; }
        /// <summary>
        /// SMP
        /// </summary>
        [Column("wh_smp")]
        [Display(Name="Smp")]
        public virtual decimal? Smp { get; set; }
        /// <summary>
        /// Pay
        /// </summary>
        [Column("wh_totpay")]
        [Display(Name="TotalPay")]
        public virtual decimal? TotalPay { get; set; }
        /// <summary>
        /// Holiday
        /// </summary>
        [Column("wh_tothol")]
        [Display(Name="AccrHolPay")]
        public virtual decimal? AccrHolPay { get; set; }
        /// <summary>
        /// Taxable Pay
        /// </summary>
        [Column("wh_txb")]
        [Display(Name="TaxablePay")]
        public virtual decimal? TaxablePay { get; set; }
        /// <summary>
        /// Tax
        /// </summary>
        [Column("wh_tax")]
        [Display(Name="Tax")]
        public virtual decimal? Tax { get; set; }
        /// <summary>
        /// Net Pay
        /// </summary>
        [Column("wh_net")]
        [Display(Name="NetPay")]
        public virtual decimal? NetPay { get; set; }
        /// <summary>
        /// Employers NI
        /// </summary>
        [Column("wh_erni")]
        [Display(Name="EmployersNi")]
        public virtual decimal? EmployersNi { get; set; }
        /// <summary>
        /// Employees NI
        /// </summary>
        [Column("wh_eeni")]
        [Display(Name="EmployeesNi")]
        public virtual decimal? EmployeesNi { get; set; }
        /// <summary>
        /// Cont Out NI
        /// </summary>
        [Column("wh_cnoni")]
        [Display(Name="ContractedOutNi")]
        public virtual decimal? ContractedOutNi { get; set; }
        /// <summary>
        /// NI Ear
        /// </summary>
        [Column("wh_nien")]
        [Display(Name="EarningsNi")]
        public virtual decimal? EarningsNi { get; set; }
        /// <summary>
        /// Cont Out NI Ear
        /// </summary>
        [Column("wh_nieco")]
        [Display(Name="EarningsContractedOutNi")]
        public virtual decimal? EarningsContractedOutNi { get; set; }
        /// <summary>
        /// Comp - Emp
        /// </summary>
        [Column("wh_compee")]
        [Display(Name="EmployeesComp")]
        public virtual decimal? EmployeesComp { get; set; }
        /// <summary>
        /// Comp - Emr
        /// </summary>
        [Column("wh_comper")]
        [Display(Name="EmployersComp")]
        public virtual decimal? EmployersComp { get; set; }
        /// <summary>
        /// Pension
        /// </summary>
        [Column("wh_pen")]
        [Display(Name="Pension")]
        public virtual decimal? Pension { get; set; }
        /// <summary>
        /// Pension Earnings
        /// </summary>
        [Column("wh_penbl")]
        [Display(Name="Pensionable")]
        public virtual decimal? Pensionable { get; set; }
        /// <summary>
        /// Tax Code
        /// </summary>
        [Column("wh_amdtxcd")]
        [Display(Name="TaxCode")]
        public virtual string TaxCode { get; set; }
        /// <summary>
        /// Memo
        /// </summary>
        [Column("wh_memo")]
        [Display(Name="Memo")]
        public virtual string Memo { get; set; }
        /// <summary>
        /// Text Report Memo
        /// </summary>
        [Column("wh_txtrep")]
        [Display(Name="TextMemo")]
        public virtual string TextMemo { get; set; }
        /// <summary>
        /// Binary Report
        /// </summary>
        [Column("wh_binrep")]
        [Display(Name="BinaryReportFlag")]
        public virtual bool? BinaryReportFlag { get; set; }
        /// <summary>
        /// NI Code
        /// </summary>
        [Column("wh_nicde")]
        [Display(Name="NiCode")]
        public virtual string NiCode { get; set; }
        /// <summary>
        /// Tax not Dedu
        /// </summary>
        [Column("wh_ktax")]
        [Display(Name="TaxNotDeducted")]
        public virtual decimal? TaxNotDeducted { get; set; }
        /// <summary>
        /// Group Code
        /// </summary>
        [Column("wh_group")]
        [Display(Name="PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        /// <summary>
        /// ER NI Rebate
        /// </summary>
        [Column("wh_nirb")]
        [Display(Name="EmployersNiRebate")]
        public virtual decimal? EmployersNiRebate { get; set; }
        /// <summary>
        /// EE NI Rebate
        /// </summary>
        [Column("wh_nirbe")]
        [Display(Name="EmployeesNiRebate")]
        public virtual decimal? EmployeesNiRebate { get; set; }
        /// <summary>
        /// Work Tax Credit
        /// </summary>
        [Column("wh_wftc")]
        [Display(Name="TaxCredit")]
        public virtual decimal? TaxCredit { get; set; }
        /// <summary>
        /// Student Loan
        /// </summary>
        [Column("wh_sloan")]
        [Display(Name="StudentLoan")]
        public virtual decimal? StudentLoan { get; set; }
        /// <summary>
        /// NI Refund EE
        /// </summary>
        [Column("wh_nirber")]
        [Display(Name="EmployeesNiRefund")]
        public virtual decimal? EmployeesNiRefund { get; set; }
        /// <summary>
        /// Average Pay
        /// </summary>
        [Column("wh_holpaya")]
        [Display(Name="PayForHolPayAv")]
        public virtual decimal? PayForHolPayAv { get; set; }
        /// <summary>
        /// Average Hours
        /// </summary>
        [Column("wh_holpayh")]
        [Display(Name="HrsForHolPayAv")]
        public virtual decimal? HrsForHolPayAv { get; set; }
        /// <summary>
        /// Periods to point
        /// </summary>
        [Column("wh_prpdf")]
        [Display(Name="NumberPeriodsPaidFor")]
        public virtual decimal? NumberPeriodsPaidFor { get; set; }
        /// <summary>
        /// Pay Date for per
        /// </summary>
        [Column("wh_paydt")]
        [Display(Name="PayDateForPeriod")]
        public virtual DateTime? PayDateForPeriod { get; set; }
        /// <summary>
        /// SSP Earnings
        /// </summary>
        [Column("wh_sspearn")]
        [Display(Name="SspableEarnings")]
        public virtual decimal? SspableEarnings { get; set; }
        /// <summary>
        /// SMPable Earnings
        /// </summary>
        [Column("wh_smpearn")]
        [Display(Name="SmpableEarnings")]
        public virtual decimal? SmpableEarnings { get; set; }
        /// <summary>
        /// Pay Frequency
        /// </summary>
        [Column("wh_payfreq")]
        [Display(Name="PayFrequency")]
        public virtual string PayFrequency { get; set; }
        /// <summary>
        /// Pay frequency display text Calculated By: PayFrequencyDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_whist_PayFrequencyDisplayText")]
        [Display(Name="PayFrequencyDisplayText")]
        public virtual string PayFrequencyDisplayText { get; set; }
        /// <summary>
        /// Actual Pay Date
        /// </summary>
        [Column("wh_actpydt")]
        [Display(Name="ActualPayDate")]
        public virtual DateTime? ActualPayDate { get; set; }
        /// <summary>
        /// SPP Birth this PD
        /// </summary>
        [Column("wh_sppbrth")]
        [Display(Name="SppBirthThisPeriod")]
        public virtual decimal? SppBirthThisPeriod { get; set; }
        /// <summary>
        /// SPP Adoption PD
        /// </summary>
        [Column("wh_sppadop")]
        [Display(Name="SppAdoptionThisPeriod")]
        public virtual decimal? SppAdoptionThisPeriod { get; set; }
        /// <summary>
        /// SAP this PD
        /// </summary>
        [Column("wh_sap")]
        [Display(Name="SapThisPeriod")]
        public virtual decimal? SapThisPeriod { get; set; }
        /// <summary>
        /// 32 Week Require.
        /// </summary>
        [Column("wh_p32week")]
        [Display(Name="P32Week")]
        public virtual decimal? P32Week { get; set; }
        /// <summary>
        /// ER NI to Date
        /// </summary>
        [Column("wh_nier")]
        [Display(Name="EmployersNiToDate")]
        public virtual decimal? EmployersNiToDate { get; set; }
        /// <summary>
        /// EE NI to Date
        /// </summary>
        [Column("wh_niee")]
        [Display(Name="EmployeesNiToDate")]
        public virtual decimal? EmployeesNiToDate { get; set; }
        /// <summary>
        /// EE Cont Out NI to Date
        /// </summary>
        [Column("wh_nicout")]
        [Display(Name="EmployeesContractedOutNiToDate")]
        public virtual decimal? EmployeesContractedOutNiToDate { get; set; }
        /// <summary>
        /// NIable Earns to Date
        /// </summary>
        [Column("wh_niern")]
        [Display(Name="NiableEarningsToDate")]
        public virtual decimal? NiableEarningsToDate { get; set; }
        /// <summary>
        /// NI Cont Out Ear to Date
        /// </summary>
        [Column("wh_nicoe")]
        [Display(Name="NiableContractedOutEarningsToDate")]
        public virtual decimal? NiableContractedOutEarningsToDate { get; set; }
        /// <summary>
        /// Director Flag
        /// </summary>
        [Column("wh_dirflg")]
        [Display(Name="DirectorFlag")]
        public virtual bool? DirectorFlag { get; set; }
        /// <summary>
        /// Earnings This PD to LEL
        /// </summary>
        [Column("wh_tolel")]
        [Display(Name="EarningsThisPeriodToLel")]
        public virtual decimal? EarningsThisPeriodToLel { get; set; }
        /// <summary>
        /// Earnings This PD to ET
        /// </summary>
        [Column("wh_toet")]
        [Display(Name="EarningsThisPeriodToThr")]
        public virtual decimal? EarningsThisPeriodToThr { get; set; }
        /// <summary>
        /// Earnings This PD to U
        /// </summary>
        [Column("wh_touel")]
        [Display(Name="EarningsThisPeriodToUel")]
        public virtual decimal? EarningsThisPeriodToUel { get; set; }
        /// <summary>
        /// Total Pay to Date
        /// </summary>
        [Column("wh_paytd")]
        [Display(Name="TotalPayToDate")]
        public virtual decimal? TotalPayToDate { get; set; }
        /// <summary>
        /// Total Free Pay TD
        /// </summary>
        [Column("wh_frpaytd")]
        [Display(Name="TotalFreePayToDate")]
        public virtual decimal? TotalFreePayToDate { get; set; }
        /// <summary>
        /// Total Ad Pay TD
        /// </summary>
        [Column("wh_adpaytd")]
        [Display(Name="TotalAdditionalPayToDate")]
        public virtual decimal? TotalAdditionalPayToDate { get; set; }
        /// <summary>
        /// Total Tax Due TD
        /// </summary>
        [Column("wh_taxtd")]
        [Display(Name="TotalTaxDueToDate")]
        public virtual decimal? TotalTaxDueToDate { get; set; }
        /// <summary>
        /// Tax Due this PD
        /// </summary>
        [Column("wh_ktaxdue")]
        [Display(Name="TaxDueThisPeriod")]
        public virtual decimal? TaxDueThisPeriod { get; set; }
        /// <summary>
        /// Tax reg limit this PD
        /// </summary>
        [Column("wh_klimit")]
        [Display(Name="TaxRegulatoryLimitThisPeriod")]
        public virtual decimal? TaxRegulatoryLimitThisPeriod { get; set; }
        /// <summary>
        /// Tax Code this PD
        /// </summary>
        [Column("wh_taxchg")]
        [Display(Name="TaxCodeChangedThisPeriod")]
        public virtual bool? TaxCodeChangedThisPeriod { get; set; }
        /// <summary>
        /// SCON ApplicablePD
        /// </summary>
        [Column("wh_scon")]
        [Display(Name="SconApplicableForPayPeriod")]
        public virtual string SconApplicableForPayPeriod { get; set; }
        /// <summary>
        /// NIC Adjusted PP
        /// </summary>
        [Column("wh_niadj")]
        [Display(Name="NiAdjustedThisPayPeriod")]
        public virtual bool? NiAdjustedThisPayPeriod { get; set; }
        /// <summary>
        /// Adjusted NIC Used
        /// </summary>
        [Column("wh_ajnicde")]
        [Display(Name="NiAdjNiCode")]
        public virtual string NiAdjNiCode { get; set; }
        /// <summary>
        /// Adjusted Earn to LEL
        /// </summary>
        [Column("wh_ajtolel")]
        [Display(Name="NiAdjEarnsToLelThisPeriod")]
        public virtual decimal? NiAdjEarnsToLelThisPeriod { get; set; }
        /// <summary>
        /// Adjusted Earn to ET
        /// </summary>
        [Column("wh_ajtoet")]
        [Display(Name="NiAdjEarnsToThrThisPeriod")]
        public virtual decimal? NiAdjEarnsToThrThisPeriod { get; set; }
        /// <summary>
        /// Adjusted Earn To UEL
        /// </summary>
        [Column("wh_ajtouel")]
        [Display(Name="NiAdjEarnsToUelThisPeriod")]
        public virtual decimal? NiAdjEarnsToUelThisPeriod { get; set; }
        /// <summary>
        /// Adjusted EE NIC PW
        /// </summary>
        [Column("wh_ajeeni")]
        [Display(Name="NiAdjEesNiThisPeriod")]
        public virtual decimal? NiAdjEesNiThisPeriod { get; set; }
        /// <summary>
        /// Adjusted ER NIC PP
        /// </summary>
        [Column("wh_ajerni")]
        [Display(Name="NiAdjErsNiThisPeriod")]
        public virtual decimal? NiAdjErsNiThisPeriod { get; set; }
        /// <summary>
        /// EE Adj Cont out NIC
        /// </summary>
        [Column("wh_ajcnoni")]
        [Display(Name="NiAdjEesContractedOutNiThisPeriod")]
        public virtual decimal? NiAdjEesContractedOutNiThisPeriod { get; set; }
        /// <summary>
        /// SCON Restr adj PP
        /// </summary>
        [Column("wh_ajscon")]
        [Display(Name="NiAdjScon")]
        public virtual string NiAdjScon { get; set; }
        /// <summary>
        /// Adjust EEC Value PP
        /// </summary>
        [Column("wh_ajeeadj")]
        [Display(Name="AdjustmentForEesNiThisPeriod")]
        public virtual decimal? AdjustmentForEesNiThisPeriod { get; set; }
        /// <summary>
        /// Adjst EER Value PP
        /// </summary>
        [Column("wh_ajeradj")]
        [Display(Name="AdjustmentForErsNiThisPeriod")]
        public virtual decimal? AdjustmentForErsNiThisPeriod { get; set; }
        /// <summary>
        /// Week 1 /Month 1
        /// </summary>
        [Column("wh_wk1flg")]
        [Display(Name="WeekMonth1Flag")]
        public virtual string WeekMonth1Flag { get; set; }
        /// <summary>
        /// Week 1 /Month 1 flag display text Calculated By: WeekMonth1FlagDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_whist_WeekMonth1FlagDisplayText")]
        [Display(Name="WeekMonth1FlagDisplayText")]
        public virtual string WeekMonth1FlagDisplayText { get; set; }
        /// <summary>
        /// Earnings This PD to UAP
        /// </summary>
        [Column("wh_touap")]
        [Display(Name="EarningsThisPeriodToUap")]
        public virtual decimal? EarningsThisPeriodToUap { get; set; }
        /// <summary>
        /// NI Adj Earns TO UAP PP
        /// </summary>
        [Column("wh_ajtouap")]
        [Display(Name="NiAdjEarnsToUapThisPeriod")]
        public virtual decimal? NiAdjEarnsToUapThisPeriod { get; set; }
        /// <summary>
        /// Prev Group Indicator
        /// </summary>
        [Column("wh_oldgrp")]
        [Display(Name="PrevGroupIndicator")]
        public virtual bool? PrevGroupIndicator { get; set; }
        /// <summary>
        /// ASPP SPP Birth PP
        /// </summary>
        [Column("wh_asppbrt")]
        [Display(Name="AsppShppBirthThisPeriod")]
        public virtual decimal? AsppShppBirthThisPeriod { get; set; }
        /// <summary>
        /// ASPP SPP Adopt PP
        /// </summary>
        [Column("wh_asppado")]
        [Display(Name="AsppShppAdoptThisPeriod")]
        public virtual decimal? AsppShppAdoptThisPeriod { get; set; }
        /// <summary>
        /// A E Cat This PD
        /// </summary>
        [Column("wh_aecat")]
        [Display(Name="AeCategoryThisPeriod")]
        public virtual decimal? AeCategoryThisPeriod { get; set; }
        /// <summary>
        /// A E Cat PD display text Calculated By: AeCategoryThisPeriodDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_whist_AeCategoryThisPeriodDisplayText")]
        [Display(Name="AeCategoryThisPeriodDisplayText")]
        public virtual string AeCategoryThisPeriodDisplayText { get; set; }
        /// <summary>
        /// A E Status This PD
        /// </summary>
        [Column("wh_aestat")]
        [Display(Name="AeStatusThisPeriod")]
        public virtual decimal? AeStatusThisPeriod { get; set; }
        /// <summary>
        /// A E Status PD display text Calculated By: AeStatusThisPeriodDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_whist_AeStatusThisPeriodDisplayText")]
        [Display(Name="AeStatusThisPeriodDisplayText")]
        public virtual string AeStatusThisPeriodDisplayText { get; set; }
        /// <summary>
        /// A E  Postpone Type
        /// </summary>
        [Column("wh_aepptyp")]
        [Display(Name="AePostponeType")]
        public virtual decimal? AePostponeType { get; set; }
        /// <summary>
        /// AE Postpone Type display text Calculated By: AePostponeTypeDisplayText
        /// </summary>
        [Column("_Calculation_enumdisplay_whist_AePostponeTypeDisplayText")]
        [Display(Name="AePostponeTypeDisplayText")]
        public virtual string AePostponeTypeDisplayText { get; set; }
        /// <summary>
        /// AE Earnings This PD
        /// </summary>
        [Column("wh_aern")]
        [Display(Name="AeEarningsThisPeriod")]
        public virtual decimal? AeEarningsThisPeriod { get; set; }
        /// <summary>
        /// No Tax or NIC PD
        /// </summary>
        [Column("wh_pyntxni")]
        [Display(Name="PayNoTaxOrNi")]
        public virtual decimal? PayNoTaxOrNi { get; set; }
        /// <summary>
        /// Non StatDed Taxed
        /// </summary>
        [Column("wh_nonstnt")]
        [Display(Name="NonStatDed")]
        public virtual decimal? NonStatDed { get; set; }
        /// <summary>
        /// Pay After StatDed
        /// </summary>
        [Column("wh_pyaftst")]
        [Display(Name="PayAfterStatDed")]
        public virtual decimal? PayAfterStatDed { get; set; }
        /// <summary>
        /// BenfTaxed
        /// </summary>
        [Column("wh_bft")]
        [Display(Name="BenfTaxed")]
        public virtual decimal? BenfTaxed { get; set; }
        /// <summary>
        /// Not Net Pay Pension
        /// </summary>
        [Column("wh_nnpn")]
        [Display(Name="NotNetPayPen")]
        public virtual decimal? NotNetPayPen { get; set; }
        /// <summary>
        /// NI Only Items
        /// </summary>
        [Column("wh_nintx")]
        [Display(Name="NiOnlyItems")]
        public virtual decimal? NiOnlyItems { get; set; }
        /// <summary>
        /// Pay After Leave
        /// </summary>
        [Column("wh_pyaftlv")]
        [Display(Name="PayAfterLeave")]
        public virtual bool? PayAfterLeave { get; set; }
        /// <summary>
        /// PSS Payslip Imge
        /// </summary>
        [Column("wh_pssimg")]
        [Display(Name="PssPayslipImageFileName")]
        public virtual string PssPayslipImageFileName { get; set; }
        /// <summary>
        /// PSS Image Date
        /// </summary>
        [Column("wh_pssdate")]
        [Display(Name="PssImageDate")]
        public virtual DateTime? PssImageDate { get; set; }
        /// <summary>
        /// PSS Img Time
        /// </summary>
        [Column("wh_psstime")]
        [Display(Name="PssImageTime")]
        public virtual string PssImageTime { get; set; }
        /// <summary>
        /// Pwx ID
        /// </summary>
        [Column("pwxid")]
        [Display(Name="PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }
        /// <summary>
        /// Sal Sac Pension
        /// </summary>
        [Column("wh_salspen")]
        [Display(Name="SalSacPension")]
        public virtual decimal? SalSacPension { get; set; }
        /// <summary>
        /// Sal Sac Other
        /// </summary>
        [Column("wh_salsoth")]
        [Display(Name="SalSacOther")]
        public virtual decimal? SalSacOther { get; set; }
        /// <summary>
        /// Email History
        /// </summary>
        [Column("wh_ep_pubid")]
        [Display(Name="LinkToSalesCorrespHistory")]
        public virtual int? LinkToSalesCorrespHistory { get; set; }
        /// <summary>
        /// Email Payslip Date
        /// </summary>
        [Column("wh_ep_date")]
        [Display(Name="EmailPayslipDate")]
        public virtual DateTime? EmailPayslipDate { get; set; }
        /// <summary>
        /// Post Grad Loan
        /// </summary>
        [Column("wh_ploan")]
        [Display(Name="PostGradLoan")]
        public virtual decimal? PostGradLoan { get; set; }
        /// <summary>
        /// SPBP this PD
        /// </summary>
        [Column("wh_spbp")]
        [Display(Name="SpbpThisPeriod")]
        public virtual decimal? SpbpThisPeriod { get; set; }
        /// <summary>
        /// Cl1a NIC this PD
        /// </summary>
        [Column("wh_class1a")]
        [Display(Name="Class1aNicThisPeriod")]
        public virtual decimal? Class1aNicThisPeriod { get; set; }
        /// <summary>
        /// Gross Pay TD
        /// </summary>
        [Column("wh_grosstd")]
        [Display(Name="GrossPayToDateThisPeriod")]
        public virtual decimal? GrossPayToDateThisPeriod { get; set; }
        /// <summary>
        /// Total Charity PD
        /// </summary>
        [Column("wh_totchrt")]
        [Display(Name="CharityPaidToDateThisPeriod")]
        public virtual decimal? CharityPaidToDateThisPeriod { get; set; }
        /// <summary>
        /// Total SSP to Date
        /// </summary>
        [Column("wh_totsspr")]
        [Display(Name="SspToDateThisPeriod")]
        public virtual decimal? SspToDateThisPeriod { get; set; }
        /// <summary>
        /// Total SMP to Date
        /// </summary>
        [Column("wh_totsmp")]
        [Display(Name="SmpToDateThisPeriod")]
        public virtual decimal? SmpToDateThisPeriod { get; set; }
        /// <summary>
        /// Total SPP Birth PD
        /// </summary>
        [Column("wh_totsppb")]
        [Display(Name="SppBirthToDateThisPeriod")]
        public virtual decimal? SppBirthToDateThisPeriod { get; set; }
        /// <summary>
        /// Total SPP Adopt PD
        /// </summary>
        [Column("wh_totsppa")]
        [Display(Name="SppAdoptToDateThisPeriod")]
        public virtual decimal? SppAdoptToDateThisPeriod { get; set; }
        /// <summary>
        /// Total SAP to Date
        /// </summary>
        [Column("wh_totsap")]
        [Display(Name="SapToDateThisPeriod")]
        public virtual decimal? SapToDateThisPeriod { get; set; }
        /// <summary>
        /// Total ASPP Birth PD
        /// </summary>
        [Column("wh_totaspb")]
        [Display(Name="ShppBirthToDateThisPeriod")]
        public virtual decimal? ShppBirthToDateThisPeriod { get; set; }
        /// <summary>
        /// Total ASPP Adopt PD
        /// </summary>
        [Column("wh_totaspa")]
        [Display(Name="ShppAdoptToDateThisPeriod")]
        public virtual decimal? ShppAdoptToDateThisPeriod { get; set; }
        /// <summary>
        /// Total SPBP PD
        /// </summary>
        [Column("wh_totspbp")]
        [Display(Name="SpbpToDateThisPeriod")]
        public virtual decimal? SpbpToDateThisPeriod { get; set; }
        /// <summary>
        /// Total Pen otherwise
        /// </summary>
        [Column("wh_totpenl")]
        [Display(Name="PensionablePayToDateThisPeriod")]
        public virtual decimal? PensionablePayToDateThisPeriod { get; set; }
        /// <summary>
        /// Tot Net Pay Pension
        /// </summary>
        [Column("wh_totpens")]
        [Display(Name="NetPayPenToDateThisPeriod")]
        public virtual decimal? NetPayPenToDateThisPeriod { get; set; }
        /// <summary>
        /// Total Net Not Pen
        /// </summary>
        [Column("wh_totnnpn")]
        [Display(Name="NotNetPayPenToDateThisPeriod")]
        public virtual decimal? NotNetPayPenToDateThisPeriod { get; set; }
        /// <summary>
        /// Benefits Taxed TD
        /// </summary>
        [Column("wh_totbft")]
        [Display(Name="BenfTaxedToDateThisPeriod")]
        public virtual decimal? BenfTaxedToDateThisPeriod { get; set; }
        /// <summary>
        /// Student Loan TD
        /// </summary>
        [Column("wh_slcfwd")]
        [Display(Name="StudentLoanToDateThisPeriod")]
        public virtual decimal? StudentLoanToDateThisPeriod { get; set; }
        /// <summary>
        /// PStGrad Loan TD
        /// </summary>
        [Column("wh_plcfwd")]
        [Display(Name="PostgradLoanToDateThisPeriod")]
        public virtual decimal? PostgradLoanToDateThisPeriod { get; set; }
        /// <summary>
        /// Cl1a NIC TD
        /// </summary>
        [Column("wh_totcl1a")]
        [Display(Name="Class1aToDateThisPeriod")]
        public virtual decimal? Class1aToDateThisPeriod { get; set; }
        /// <summary>
        /// Tot Earns up to LEL
        /// </summary>
        [Column("wh_totlee")]
        [Display(Name="EarningsUpToLelToDateThisPeriod")]
        public virtual decimal? EarningsUpToLelToDateThisPeriod { get; set; }
        /// <summary>
        /// Tot Earns up to ET
        /// </summary>
        [Column("wh_toteee")]
        [Display(Name="EarningsUpToThrToDateThisPeriod")]
        public virtual decimal? EarningsUpToThrToDateThisPeriod { get; set; }
        /// <summary>
        /// Tot Earns up to UEL
        /// </summary>
        [Column("wh_totuee")]
        [Display(Name="EarningsUpToUelToDateThisPeriod")]
        public virtual decimal? EarningsUpToUelToDateThisPeriod { get; set; }
        /// <summary>
        /// SNCP this PD
        /// </summary>
        [Column("wh_snlp")]
        [Display(Name="SncpThisPeriod")]
        public virtual decimal? SncpThisPeriod { get; set; }
        /// <summary>
        /// Total SNCP PD
        /// </summary>
        [Column("wh_totsnlp")]
        [Display(Name="SncpToDateThisPeriod")]
        public virtual decimal? SncpToDateThisPeriod { get; set; }
        /// <summary>
        /// SPBP NI PD
        /// </summary>
        [Column("wh_spbpni")]
        [Display(Name="SpbpNiPd")]
        public virtual decimal? SpbpNiPd { get; set; }
        /// <summary>
        /// SPBP NI to Date TP
        /// </summary>
        [Column("wh_totspni")]
        [Display(Name="SpbpNiToDateThisPeriod")]
        public virtual decimal? SpbpNiToDateThisPeriod { get; set; }
        /// <summary>
        /// Navigation to the payroll options this history row belongs to. No foreign-key attribute
        /// on this class ties it to a particular column, so it stays null unless it is loaded,
        /// either through an explicit include in the query or through lazy-loading proxies. Code
        /// that reads it straight after a plain query must allow for null.
        /// </summary>
        public virtual PayrollOption PayrollOption { get; set; }
        /// <summary>
        /// Navigation to the employee this period's figures belong to. Like the other navigations,
        /// it is only filled when loaded. EmployeeReference is the stored column naming the
        /// employee, so filtering on that column needs no join, whereas reading through this
        /// property does.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }
        /// <summary>
        /// Navigation to the correspondence record for the emailed payslip.
        /// LinkToSalesCorrespHistory holds that record's id and is nullable, so periods with no
        /// emailed payslip are expected to leave this navigation null even when it is included.
        /// EmailPayslipDate is stored separately on this row and can be read without loading this
        /// record.
        /// </summary>
        public virtual SalesCorrespHistory SalesCorrespHistory { get; set; }
        /// <summary>
        /// Calculated joinfield SalesCorrespHistory.f0efcfef41dd4ae48e25d7ae6c510803
        /// Calculated By: _Calculation_joinfield_whist_SalesCorrespHistory_f0efcfef41dd4ae48e25d7ae6c510803
        /// </summary>
        [Column("_Calculation_joinfield_whist_SalesCorrespHistory_f0efcfef41dd4ae48e25d7ae6c510803")]
        [Display(Name="_Calculation_joinfield_whist_SalesCorrespHistory_f0efcfef41dd4ae48e25d7ae6c510803")]
        [NotMapped]
        public virtual string _Calculation_joinfield_whist_SalesCorrespHistory_f0efcfef41dd4ae48e25d7ae6c510803  {get;set;} 

        /// <summary>
        /// Calculated joinfield SalesCorrespHistory.c8ba7521076445bcb6c5a527132ae20b
        /// Calculated By: _Calculation_joinfield_whist_SalesCorrespHistory_c8ba7521076445bcb6c5a527132ae20b
        /// </summary>
        [Column("_Calculation_joinfield_whist_SalesCorrespHistory_c8ba7521076445bcb6c5a527132ae20b")]
        [Display(Name="_Calculation_joinfield_whist_SalesCorrespHistory_c8ba7521076445bcb6c5a527132ae20b")]
        [NotMapped]
        public virtual decimal _Calculation_joinfield_whist_SalesCorrespHistory_c8ba7521076445bcb6c5a527132ae20b  {get;set;} 

    }
}
