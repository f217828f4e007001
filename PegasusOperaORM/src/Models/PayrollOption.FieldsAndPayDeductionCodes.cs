/*
 * Builds a new PayrollOption from a PayrollOptionCopyRecordRequest, and declares the field
 * identifiers and fixed numeric code sets used with payroll options. AsPayrollOption gets a fresh
 * record from the CompanyDatabase behind the request's parent entity, or constructs one directly
 * when that context is null, then passes it to Into before returning it. The Fields enum names
 * each payroll option field. The two static classes hold decimal codes for deduction attachment
 * order types and for salary sacrifice types.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  public partial class PayrollOption : CoreModelClass
  {
    public partial class PayrollOptionCopyRecordRequest
    {
      /// <summary>
      /// Each call creates and returns a distinct PayrollOption, so repeated calls never hand back
      /// a shared instance.
      /// </summary>
      public PayrollOption AsPayrollOption()
      {
        // ParentEntity must not be null, or the property access throws NullReferenceException.
        // ParentEntity.ParentContext must be a CompanyDatabase or null, because the explicit cast
        // throws InvalidCastException for any other context type. A null context falls back to the
        // parameterless constructor. The cast is evaluated twice: once for the test and once for
        // the call.
        PayrollOption newPayrollOption = ((CompanyDatabase)ParentEntity.ParentContext) != null ?
          ((CompanyDatabase)ParentEntity.ParentContext).GetNewPayrollOption(false, true) : new PayrollOption();
        // Into runs only after the record exists, so any defaults set by GetNewPayrollOption or
        // the constructor are already in place and Into can overwrite them.
        Into(newPayrollOption);
        return newPayrollOption;
      }
    }

    #region Field Declares

    /// <summary>
    /// Member values are implicit and numbered from 0 in declaration order. Inserting, removing or
    /// reordering a member shifts the number of every member after it. Code that keeps or compares
    /// the integer value rather than the name would then refer to a different field.
    /// </summary>
    public enum Fields
    {
      AccountsOfficeReference,
      AePrpDefinition,
      AllowOffPayWorkers,
      ApplyNewDeoProcess,
      ApprLevyAllw,
      ApprLevyRate,
      BacsAutIdIrish,
      BacsBulkListTemplateReference,
      BacsFlag,
      BacsVolIdIrish,
      BaseRatePayeTable,
      BlankCtrlAccountCctre,
      BobsAppNumber,
      BobsCustomerNum,
      BobsPaymentReference,
      BobsStatmntNarr,
      ChequeType,
      Class1aPercentage,
      CmecReference,
      CmpyBankAccName,
      CmpyBankAccountNumber,
      CompanyBankSortCode,
      CompanyHolsWeeks,
      CompEmployersPaysEmployees,
      CompFlag,
      CompNiLelAndUel,
      ContraCostCentreCode,
      ContraNominalLedgerMaskFlag,
      CurrentPeriod,
      CurrentYear,
      CWeekHolPay,
      DateOfNewNiTable,
      DateOfOldNiTable,
      DaysCompanyHoliday,
      DedAttOrdAdmFee,
      DefaultCostCentreCode,
      DefaultP14Form,
      DefaultScon,
      Departments,
      DpsRetainMonths,
      DssEoyCode,
      DssEoyPermitNo,
      EconNumber,
      EditHolPayHistory,
      EmpAllwLimit,
      EmployeeCompNominalLedgerMaskFlag,
      EmployeeNiNominalLedgerMaskFlag,
      EmployerCompNominalLedgerMaskFlag,
      EmployerNiCostCentreCode,
      EmployerNiNominalLedgerMaskFlag,
      EmployersAndEmployeesCompCc,
      EmployersAndEmployeesNiCc,
      EmployersCompCostCentre,
      EmployersPensCreCostCentreCode,
      EmployersPensNominalLedgerCreAccountCode,
      EmployersPensNominalLedgerMaskFlg,
      EoyArchiveRetainYears,
      FreeportEmployer,
      GroupOnTradeDispute,
      HistoryPeriods,
      HolAccrNominalLedgerMaskFlg,
      HolAverageDays,
      HolidayNominalLedgerCreAccountCode,
      HolidayPayList,
      HolidayPayPaymentNumber,
      HolidayPayWeeks,
      HolNominalLedgerCreCostCentreCode,
      HoursAndMinutes,
      IncludeEmployeeAddressInRti,
      IndividualHolDays,
      IzenrEmployer,
      KeepHistoryTransactions,
      LelForPensionCalculation,
      LowGrossValue,
      LowNetValue,
      MaxCharity,
      MaxTaxRefund,
      MinimumCoinageNote,
      MinimumNumberOfNotes,
      MonthNumberNewNi,
      MonthNumberOldNi,
      NewEaOverridden,
      NewEaOverValue,
      NewEmergTaxCode,
      NewErsNicLimit,
      NewFreeportsDuration,
      NewFust,
      NewIzenrDuration,
      NewIzust,
      NewLel,
      NewLevyOverridden,
      NewLevyOvrValue,
      NewPostGradPercentage,
      NewPostGradThr,
      NewScotEtCode,
      NewStudentLoan2Percentage,
      NewStudentLoan4Percentage,
      NewStudentLoan4Threshold,
      NewStudentLoan5Percentage,
      NewStudentLoan5Threshold,
      NewStudentLoanPercentage,
      NewStudentLoanThresh,
      NewStudLoan2Thr,
      NewUel,
      NewVeteransDuration,
      NextBobsBDCNumber,
      NiPtLevel,
      NiStLevel,
      NominalAccountCodeContra,
      NominalAccountCodeEmployeesNi,
      NominalAccountCodeEmployersNi,
      NominalAccountCodeSuspense,
      NominalAccountEmployeesComp,
      NominalAccountEmployersComp,
      NominalAccountPaye,
      NominalLedgerCompanyCode,
      NominalLedgerCostCentreAnalysisCategory,
      NominalLedgerExportPath,
      NominalLedgerJournalSource,
      NominalLedgerJournalType,
      NominalLedgerMaskCodes,
      NominalLedgerMaskFlag,
      NominalLedgerProjectAnalysisCategory,
      NominalLedgerProjectDeptCategory,
      OldApprLevyAllw,
      OldApprLevyRate,
      OldClass1aPercentage,
      OldEaOverridden,
      OldEaOverValue,
      OldEmergTaxCode,
      OldEmpAllwLimit,
      OldErsNicLimit,
      OldFreeportsDuration,
      OldFust,
      OldIzenrDuration,
      OldIzust,
      OldLel,
      OldLevyOverridden,
      OldLevyOverValue,
      OldNiPtLevel,
      OldNiStLevel,
      OldPlannedNlmwIndicator,
      OldPostGradPercentage,
      OldPostGradThr,
      OldScotEtCode,
      OldSspRate1,
      OldStudentLoan2Percentage,
      OldStudentLoan4Percentage,
      OldStudentLoan4Threshold,
      OldStudentLoan5Percentage,
      OldStudentLoan5Threshold,
      OldStudentLoanPercentage,
      OldStudentLoanThresh,
      OldStudLoan2Thr,
      OldTermThresh,
      OldTestThresh,
      OldUapLevel,
      OldUel,
      OldVeteransDuration,
      P32ByIncomeTaxMonth,
      P32ConsolidationCompanyCode,
      P32PayFrequency,
      P35Type,
      P45Type,
      PayeCostCentreCode,
      PayeNominalLedgerMaskFlag,
      PayeReference,
      PayPeriods,
      PayrollGroupCode,
      PayslipDate,
      PayslipHistPers,
      PaySmpSppSapEndOfPeriod,
      PaySspToEndOfPeriod,
      PensionGroupCode,
      PensionPayCode,
      PensionPaymentSrc,
      PensionProviderLink,
      PermittedPayMethds,
      PlannedNlmwIndicator,
      PrePrintedP45s,
      PreviousLelValue,
      PreviousPeriod,
      PssP60HistoryYears,
      PssPayslipHistoryPeriods,
      PssRetainPeriods,
      RecordStatus,
      RoundingCostCentreCode,
      RoundingNominalLedgerAccountCode,
      RoundingNominalLedgerMaskFlg,
      RoundingValue,
      ScotBrPointer1,
      ScotBrPointer2,
      ScottAoAdminFee,
      ScotTaxRegulatoryPercentageLimit1,
      ScotTaxRegulatoryPercentageLimit2,
      SendersEmailAddress,
      SendersEmailName,
      SmallEmployerRelief,
      SplitWeekPaymentsOfSmpSap,
      SspQualifyingDayIndicatorFri,
      SspQualifyingDayIndicatorMon,
      SspQualifyingDayIndicatorSat,
      SspQualifyingDayIndicatorSun,
      SspQualifyingDayIndicatorThu,
      SspQualifyingDayIndicatorTue,
      SspQualifyingDayIndicatorWed,
      SspQualifyingDays,
      SspSmpRetainYrs,
      StndAoAdminFee,
      SuspenseCostCentreCode,
      SuspenseNominalLedgerMaskFlg,
      TaxDistrict,
      TaxRegulatoryPercentageLimit,
      TaxRegulatoryPercentageLimit2,
      TermThresh,
      TestThresh,
      TextOnlyPSlImage,
      UapLevel,
      UelForPensionCalculation,
      UkBrPointer2,
      UpperChequeLimit,
      UseAdvancedPensions,
      UseAeProcessing,
      UseFullAsppProcessing,
      UseFullSapProcessing,
      UseFullSmp,
      UseFullSppAdoptProcessing,
      UseFullSppBirthProcessing,
      UseFullSsp,
      UseGroupsFlag,
      UseQuasalixDps,
      WeekNumberNewNi,
      WeekNumberOldNi,
      YearNumberNewNi,
      YearNumberOldNi
    }

    #endregion
  }

  /// <summary>
  /// Codes are decimal constants numbered 0 to 11 with no gaps, so comparisons need a decimal or
  /// implicitly convertible operand. Const values are copied into each assembly that compiles
  /// against them, so a changed value reaches other assemblies only after they are rebuilt.
  /// </summary>
  public static class PayrollPaymentsDeductnAttachOrderTypeCodes
  {
    /// <summary>
    /// nonAO equals default(decimal), so a decimal field that was never assigned compares equal to
    /// it.
    /// </summary>
    public const decimal nonAO = 0;
    public const decimal PriorityAEO = 1;
    public const decimal NonPriorityAEO = 2;
    public const decimal DEO = 3;
    public const decimal CCAEO = 4;
    public const decimal CTAEO = 5;
    public const decimal EA = 6;
    public const decimal CMA = 7;
    public const decimal AdminFee = 8;
    public const decimal MCF = 9;
    public const decimal DEATable = 10;
    public const decimal DEAFixed = 11;
  }

  /// <summary>
  /// Salary sacrifice codes run 0 to 2. Like the attachment order codes they are const decimals, so
  /// changing one takes effect in other assemblies only on recompilation.
  /// </summary>
  public static class PayrollPaymentsDeductnSalSacTypeCodes
  {
    /// <summary>
    /// NotSalSac equals default(decimal), so an unassigned decimal value matches it.
    /// </summary>
    public const decimal NotSalSac = 0;
    public const decimal Pension = 1;
    public const decimal Other = 2;
  }
}
