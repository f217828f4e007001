/*
 * Copies payroll option settings from the request's ParentEntity onto a PayrollOption that the
 * caller passes in, one property at a time. Into runs a fixed sequence of independent guarded
 * assignments, one for each property it handles. Every guard applies the same rule using the
 * request's ExcludedFields and IncludedFields lists: an excluded field is never copied; otherwise
 * a field is copied when IncludedFields is empty or names it. ParentEntity and both lists are read
 * during the call, so they must hold their final values before Into runs. The method writes to
 * template only, never reads from it, and returns nothing.
 */
using Pegasus.Opera3SE.Data.OperaORM.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public partial class PayrollOption : CoreModelClass
    {
        public partial class PayrollOptionCopyRecordRequest
        {
            /// <summary>
            /// Writes into the caller's template instead of building a new PayrollOption, so
            /// results are seen in place on that object. A null template throws a
            /// NullReferenceException at the first block whose filter passes. If no block passes,
            /// template is never dereferenced and the call returns quietly. If template is the same
            /// object as ParentEntity, each selected block assigns a property back onto itself.
            /// </summary>
            public void Into(PayrollOption template)
            {
                // Every block uses this guard. ExcludedFields is tested first and short-circuits,
                // so exclusion beats an explicit inclusion. Example: IncludedFields =
                // {AccountsOfficeReference} and ExcludedFields = {AccountsOfficeReference} give
                // false && ..., and nothing is copied. When IncludedFields.Count is 0, the ||
                // stops before IncludedFields.Contains, so an empty include list means every field
                // that is not excluded.
                if (!ExcludedFields.Contains(Fields.AccountsOfficeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AccountsOfficeReference)))
                    template.AccountsOfficeReference = this.ParentEntity.AccountsOfficeReference;
                // Example over the whole list: with both lists empty, this guard and every other
                // one evaluate to !false && (true || ...), so every property in the method is
                // copied, AePrpDefinition included. With ExcludedFields = {AePrpDefinition} alone,
                // the same call copies everything except this property.
                if (!ExcludedFields.Contains(Fields.AePrpDefinition) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AePrpDefinition)))
                    template.AePrpDefinition = this.ParentEntity.AePrpDefinition;
                if (!ExcludedFields.Contains(Fields.AllowOffPayWorkers) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AllowOffPayWorkers)))
                    template.AllowOffPayWorkers = this.ParentEntity.AllowOffPayWorkers;
                // A field that is skipped gets no assignment at all. For example, with
                // IncludedFields = {AllowOffPayWorkers}, ApplyNewDeoProcess receives nothing here,
                // so template keeps whatever value it had before the call. It is not reset to a
                // default.
                if (!ExcludedFields.Contains(Fields.ApplyNewDeoProcess) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApplyNewDeoProcess)))
                    template.ApplyNewDeoProcess = this.ParentEntity.ApplyNewDeoProcess;
                // ApprLevyAllw and ApprLevyRate are filtered separately, as are all neighbouring
                // fields. Including only ApprLevyRate copies the rate and leaves the allowance on
                // template unchanged. A caller who wants related values moved together must list
                // each one.
                if (!ExcludedFields.Contains(Fields.ApprLevyAllw) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApprLevyAllw)))
                    template.ApprLevyAllw = this.ParentEntity.ApprLevyAllw;
                if (!ExcludedFields.Contains(Fields.ApprLevyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ApprLevyRate)))
                    template.ApprLevyRate = this.ParentEntity.ApprLevyRate;
                // Duplicate entries do not change the outcome. IncludedFields = {BacsAutIdIrish,
                // BacsAutIdIrish} copies this property once, because Contains only answers whether
                // a value is present and each block runs exactly once per call.
                if (!ExcludedFields.Contains(Fields.BacsAutIdIrish) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsAutIdIrish)))
                    template.BacsAutIdIrish = this.ParentEntity.BacsAutIdIrish;
                if (!ExcludedFields.Contains(Fields.BacsBulkListTemplateReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsBulkListTemplateReference)))
                    template.BacsBulkListTemplateReference = this.ParentEntity.BacsBulkListTemplateReference;
                // Each Fields member appears twice in its guard, and the matching property name
                // appears on both sides of the assignment. When a block is added or edited, all
                // four places must name the same field. Otherwise a property would be copied under
                // another field's filter, or one setting would be written into a different
                // property.
                if (!ExcludedFields.Contains(Fields.BacsFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsFlag)))
                    template.BacsFlag = this.ParentEntity.BacsFlag;
                if (!ExcludedFields.Contains(Fields.BacsVolIdIrish) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BacsVolIdIrish)))
                    template.BacsVolIdIrish = this.ParentEntity.BacsVolIdIrish;
                // Values are read from ParentEntity at the moment each block runs. This method
                // does no conversion, rounding or validation, so BaseRatePayeTable is handed to
                // template's setter exactly as ParentEntity's getter returns it.
                if (!ExcludedFields.Contains(Fields.BaseRatePayeTable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BaseRatePayeTable)))
                    template.BaseRatePayeTable = this.ParentEntity.BaseRatePayeTable;
                if (!ExcludedFields.Contains(Fields.BlankCtrlAccountCctre) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BlankCtrlAccountCctre)))
                    template.BlankCtrlAccountCctre = this.ParentEntity.BlankCtrlAccountCctre;
                // A null ParentEntity throws a NullReferenceException at the first block whose
                // filter passes, at the read of the source property. No earlier block passed in
                // that case, so template has received nothing yet when the exception leaves the
                // method.
                if (!ExcludedFields.Contains(Fields.BobsAppNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BobsAppNumber)))
                    template.BobsAppNumber = this.ParentEntity.BobsAppNumber;
                if (!ExcludedFields.Contains(Fields.BobsCustomerNum) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BobsCustomerNum)))
                    template.BobsCustomerNum = this.ParentEntity.BobsCustomerNum;
                if (!ExcludedFields.Contains(Fields.BobsPaymentReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BobsPaymentReference)))
                    template.BobsPaymentReference = this.ParentEntity.BobsPaymentReference;
                if (!ExcludedFields.Contains(Fields.BobsStatmntNarr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BobsStatmntNarr)))
                    template.BobsStatmntNarr = this.ParentEntity.BobsStatmntNarr;
                // Blocks run one after another and nothing is undone on failure. If a getter or
                // setter throws part-way through, say at ChequeType, every earlier selected
                // property has already been written to template and every later one is left
                // untouched.
                if (!ExcludedFields.Contains(Fields.ChequeType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChequeType)))
                    template.ChequeType = this.ParentEntity.ChequeType;
                // Example: ExcludedFields = {Class1aPercentage, OldClass1aPercentage} with an
                // empty IncludedFields copies every property except these two.
                // OldClass1aPercentage, further down, is a separate block with its own field
                // constant, so excluding one of the two does not exclude the other.
                if (!ExcludedFields.Contains(Fields.Class1aPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aPercentage)))
                    template.Class1aPercentage = this.ParentEntity.Class1aPercentage;
                if (!ExcludedFields.Contains(Fields.CmecReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CmecReference)))
                    template.CmecReference = this.ParentEntity.CmecReference;
                // CmpyBankAccName, CmpyBankAccountNumber and CompanyBankSortCode go through the
                // same filter as any other field. Nothing here groups them, so ExcludedFields must
                // name each of the three to keep all of them off template.
                if (!ExcludedFields.Contains(Fields.CmpyBankAccName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CmpyBankAccName)))
                    template.CmpyBankAccName = this.ParentEntity.CmpyBankAccName;
                if (!ExcludedFields.Contains(Fields.CmpyBankAccountNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CmpyBankAccountNumber)))
                    template.CmpyBankAccountNumber = this.ParentEntity.CmpyBankAccountNumber;
                if (!ExcludedFields.Contains(Fields.CompanyBankSortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyBankSortCode)))
                    template.CompanyBankSortCode = this.ParentEntity.CompanyBankSortCode;
                // When IncludedFields is non-empty, only the listed fields pass. With
                // IncludedFields = {CompanyHolsWeeks, DaysCompanyHoliday}, this block and the
                // DaysCompanyHoliday block further down copy their values, and every other guard
                // fails on its second operand.
                if (!ExcludedFields.Contains(Fields.CompanyHolsWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompanyHolsWeeks)))
                    template.CompanyHolsWeeks = this.ParentEntity.CompanyHolsWeeks;
                if (!ExcludedFields.Contains(Fields.CompEmployersPaysEmployees) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompEmployersPaysEmployees)))
                    template.CompEmployersPaysEmployees = this.ParentEntity.CompEmployersPaysEmployees;
                // The if has no braces, so only the single assignment after it is conditional. A
                // second statement added beneath it without braces would run on every call,
                // whatever the filter says.
                if (!ExcludedFields.Contains(Fields.CompFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompFlag)))
                    template.CompFlag = this.ParentEntity.CompFlag;
                if (!ExcludedFields.Contains(Fields.CompNiLelAndUel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CompNiLelAndUel)))
                    template.CompNiLelAndUel = this.ParentEntity.CompNiLelAndUel;
                if (!ExcludedFields.Contains(Fields.ContraCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContraCostCentreCode)))
                    template.ContraCostCentreCode = this.ParentEntity.ContraCostCentreCode;
                if (!ExcludedFields.Contains(Fields.ContraNominalLedgerMaskFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ContraNominalLedgerMaskFlag)))
                    template.ContraNominalLedgerMaskFlag = this.ParentEntity.ContraNominalLedgerMaskFlag;
                // CurrentPeriod and CurrentYear are two separate blocks, so a request can move one
                // without the other. For example, IncludedFields = {CurrentYear} updates the year
                // on template and leaves CurrentPeriod as it was.
                if (!ExcludedFields.Contains(Fields.CurrentPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentPeriod)))
                    template.CurrentPeriod = this.ParentEntity.CurrentPeriod;
                if (!ExcludedFields.Contains(Fields.CurrentYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentYear)))
                    template.CurrentYear = this.ParentEntity.CurrentYear;
                if (!ExcludedFields.Contains(Fields.CWeekHolPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CWeekHolPay)))
                    template.CWeekHolPay = this.ParentEntity.CWeekHolPay;
                // DateOfNewNiTable and DateOfOldNiTable are separate fields, as are the later
                // MonthNumber, WeekNumber and YearNumber New/Old pairs. Copying the new value does
                // not shift or replace the old one in this method.
                if (!ExcludedFields.Contains(Fields.DateOfNewNiTable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateOfNewNiTable)))
                    template.DateOfNewNiTable = this.ParentEntity.DateOfNewNiTable;
                if (!ExcludedFields.Contains(Fields.DateOfOldNiTable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DateOfOldNiTable)))
                    template.DateOfOldNiTable = this.ParentEntity.DateOfOldNiTable;
                if (!ExcludedFields.Contains(Fields.DaysCompanyHoliday) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DaysCompanyHoliday)))
                    template.DaysCompanyHoliday = this.ParentEntity.DaysCompanyHoliday;
                if (!ExcludedFields.Contains(Fields.DedAttOrdAdmFee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DedAttOrdAdmFee)))
                    template.DedAttOrdAdmFee = this.ParentEntity.DedAttOrdAdmFee;
                if (!ExcludedFields.Contains(Fields.DefaultCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultCostCentreCode)))
                    template.DefaultCostCentreCode = this.ParentEntity.DefaultCostCentreCode;
                // Blocks are listed in case-insensitive alphabetical order of property name, for
                // example CWeekHolPay comes after CurrentYear. No guard depends on an earlier
                // assignment, so a new block can go at its sorted place without changing which
                // other fields are copied.
                if (!ExcludedFields.Contains(Fields.DefaultP14Form) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultP14Form)))
                    template.DefaultP14Form = this.ParentEntity.DefaultP14Form;
                if (!ExcludedFields.Contains(Fields.DefaultScon) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultScon)))
                    template.DefaultScon = this.ParentEntity.DefaultScon;
                // Departments is copied under its own field constant only. Nothing in this method
                // relates it to DefaultCostCentreCode or to any other cost-centre field around it.
                if (!ExcludedFields.Contains(Fields.Departments) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Departments)))
                    template.Departments = this.ParentEntity.Departments;
                if (!ExcludedFields.Contains(Fields.DpsRetainMonths) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsRetainMonths)))
                    template.DpsRetainMonths = this.ParentEntity.DpsRetainMonths;
                if (!ExcludedFields.Contains(Fields.DssEoyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DssEoyCode)))
                    template.DssEoyCode = this.ParentEntity.DssEoyCode;
                if (!ExcludedFields.Contains(Fields.DssEoyPermitNo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DssEoyPermitNo)))
                    template.DssEoyPermitNo = this.ParentEntity.DssEoyPermitNo;
                // No reflection or mapping table is involved. Each property is named explicitly,
                // so the compiler checks that template.EconNumber and ParentEntity.EconNumber
                // exist and that the value can be assigned. Renaming a property means editing its
                // block by hand.
                if (!ExcludedFields.Contains(Fields.EconNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EconNumber)))
                    template.EconNumber = this.ParentEntity.EconNumber;
                if (!ExcludedFields.Contains(Fields.EditHolPayHistory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EditHolPayHistory)))
                    template.EditHolPayHistory = this.ParentEntity.EditHolPayHistory;
                if (!ExcludedFields.Contains(Fields.EmpAllwLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmpAllwLimit)))
                    template.EmpAllwLimit = this.ParentEntity.EmpAllwLimit;
                // The nominal ledger mask flags each pass or fail on their own. This covers the
                // EmployeeComp, EmployeeNi and EmployerComp flags here and the Paye, Suspense,
                // Rounding and other flags later. For example, ExcludedFields =
                // {EmployeeNiNominalLedgerMaskFlag} still copies
                // EmployeeCompNominalLedgerMaskFlag.
                if (!ExcludedFields.Contains(Fields.EmployeeCompNominalLedgerMaskFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeCompNominalLedgerMaskFlag)))
                    template.EmployeeCompNominalLedgerMaskFlag = this.ParentEntity.EmployeeCompNominalLedgerMaskFlag;
                if (!ExcludedFields.Contains(Fields.EmployeeNiNominalLedgerMaskFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeNiNominalLedgerMaskFlag)))
                    template.EmployeeNiNominalLedgerMaskFlag = this.ParentEntity.EmployeeNiNominalLedgerMaskFlag;
                if (!ExcludedFields.Contains(Fields.EmployerCompNominalLedgerMaskFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerCompNominalLedgerMaskFlag)))
                    template.EmployerCompNominalLedgerMaskFlag = this.ParentEntity.EmployerCompNominalLedgerMaskFlag;
                if (!ExcludedFields.Contains(Fields.EmployerNiCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerNiCostCentreCode)))
                    template.EmployerNiCostCentreCode = this.ParentEntity.EmployerNiCostCentreCode;
                // Guard cost for a field that passes: with an empty IncludedFields it is one
                // ExcludedFields.Contains plus one Count read. A non-empty IncludedFields adds an
                // IncludedFields.Contains. That work is repeated for every block in the method on
                // each call.
                if (!ExcludedFields.Contains(Fields.EmployerNiNominalLedgerMaskFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployerNiNominalLedgerMaskFlag)))
                    template.EmployerNiNominalLedgerMaskFlag = this.ParentEntity.EmployerNiNominalLedgerMaskFlag;
                if (!ExcludedFields.Contains(Fields.EmployersAndEmployeesCompCc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersAndEmployeesCompCc)))
                    template.EmployersAndEmployeesCompCc = this.ParentEntity.EmployersAndEmployeesCompCc;
                if (!ExcludedFields.Contains(Fields.EmployersAndEmployeesNiCc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersAndEmployeesNiCc)))
                    template.EmployersAndEmployeesNiCc = this.ParentEntity.EmployersAndEmployeesNiCc;
                if (!ExcludedFields.Contains(Fields.EmployersCompCostCentre) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersCompCostCentre)))
                    template.EmployersCompCostCentre = this.ParentEntity.EmployersCompCostCentre;
                if (!ExcludedFields.Contains(Fields.EmployersPensCreCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersPensCreCostCentreCode)))
                    template.EmployersPensCreCostCentreCode = this.ParentEntity.EmployersPensCreCostCentreCode;
                // EmployersPensNominalLedgerCreAccountCode, EmployersPensCreCostCentreCode and
                // EmployersPensNominalLedgerMaskFlg sit in adjacent blocks but share no state.
                // IncludedFields = {EmployersPensCreCostCentreCode} copies the cost centre and
                // neither of the other two.
                if (!ExcludedFields.Contains(Fields.EmployersPensNominalLedgerCreAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersPensNominalLedgerCreAccountCode)))
                    template.EmployersPensNominalLedgerCreAccountCode = this.ParentEntity.EmployersPensNominalLedgerCreAccountCode;
                if (!ExcludedFields.Contains(Fields.EmployersPensNominalLedgerMaskFlg) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersPensNominalLedgerMaskFlg)))
                    template.EmployersPensNominalLedgerMaskFlg = this.ParentEntity.EmployersPensNominalLedgerMaskFlg;
                if (!ExcludedFields.Contains(Fields.EoyArchiveRetainYears) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EoyArchiveRetainYears)))
                    template.EoyArchiveRetainYears = this.ParentEntity.EoyArchiveRetainYears;
                if (!ExcludedFields.Contains(Fields.FreeportEmployer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeportEmployer)))
                    template.FreeportEmployer = this.ParentEntity.FreeportEmployer;
                if (!ExcludedFields.Contains(Fields.GroupOnTradeDispute) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GroupOnTradeDispute)))
                    template.GroupOnTradeDispute = this.ParentEntity.GroupOnTradeDispute;
                // HistoryPeriods is a different field from PayslipHistPers,
                // PssPayslipHistoryPeriods and KeepHistoryTransactions further down. Each of these
                // needs its own entry in IncludedFields or ExcludedFields to be selected or kept
                // back.
                if (!ExcludedFields.Contains(Fields.HistoryPeriods) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HistoryPeriods)))
                    template.HistoryPeriods = this.ParentEntity.HistoryPeriods;
                if (!ExcludedFields.Contains(Fields.HolAccrNominalLedgerMaskFlg) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolAccrNominalLedgerMaskFlg)))
                    template.HolAccrNominalLedgerMaskFlg = this.ParentEntity.HolAccrNominalLedgerMaskFlg;
                if (!ExcludedFields.Contains(Fields.HolAverageDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolAverageDays)))
                    template.HolAverageDays = this.ParentEntity.HolAverageDays;
                if (!ExcludedFields.Contains(Fields.HolidayNominalLedgerCreAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolidayNominalLedgerCreAccountCode)))
                    template.HolidayNominalLedgerCreAccountCode = this.ParentEntity.HolidayNominalLedgerCreAccountCode;
                // Example trace with IncludedFields = {HolidayPayList, HolidayPayWeeks} and
                // ExcludedFields = {HolidayPayWeeks}. HolidayPayList passes both tests and is
                // copied. HolidayPayPaymentNumber fails the include test. HolidayPayWeeks is
                // stopped by the exclude test before IncludedFields is even read.
                if (!ExcludedFields.Contains(Fields.HolidayPayList) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolidayPayList)))
                    template.HolidayPayList = this.ParentEntity.HolidayPayList;
                if (!ExcludedFields.Contains(Fields.HolidayPayPaymentNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolidayPayPaymentNumber)))
                    template.HolidayPayPaymentNumber = this.ParentEntity.HolidayPayPaymentNumber;
                if (!ExcludedFields.Contains(Fields.HolidayPayWeeks) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolidayPayWeeks)))
                    template.HolidayPayWeeks = this.ParentEntity.HolidayPayWeeks;
                if (!ExcludedFields.Contains(Fields.HolNominalLedgerCreCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolNominalLedgerCreCostCentreCode)))
                    template.HolNominalLedgerCreCostCentreCode = this.ParentEntity.HolNominalLedgerCreCostCentreCode;
                // HoursAndMinutes is copied without reference to any other field. This method does
                // not reconcile it with hour or day values already on template.
                if (!ExcludedFields.Contains(Fields.HoursAndMinutes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoursAndMinutes)))
                    template.HoursAndMinutes = this.ParentEntity.HoursAndMinutes;
                if (!ExcludedFields.Contains(Fields.IncludeEmployeeAddressInRti) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IncludeEmployeeAddressInRti)))
                    template.IncludeEmployeeAddressInRti = this.ParentEntity.IncludeEmployeeAddressInRti;
                if (!ExcludedFields.Contains(Fields.IndividualHolDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IndividualHolDays)))
                    template.IndividualHolDays = this.ParentEntity.IndividualHolDays;
                // IzenrEmployer and FreeportEmployer, above, are separate settings, and so are
                // their New/Old duration fields further down. Including the employer flag alone
                // does not bring over NewIzenrDuration or OldIzenrDuration.
                if (!ExcludedFields.Contains(Fields.IzenrEmployer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IzenrEmployer)))
                    template.IzenrEmployer = this.ParentEntity.IzenrEmployer;
                if (!ExcludedFields.Contains(Fields.KeepHistoryTransactions) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.KeepHistoryTransactions)))
                    template.KeepHistoryTransactions = this.ParentEntity.KeepHistoryTransactions;
                // LelForPensionCalculation here and UelForPensionCalculation near the end are
                // unrelated blocks. Copying one does not copy its counterpart, so a caller who
                // filters with IncludedFields should list both to keep template consistent.
                if (!ExcludedFields.Contains(Fields.LelForPensionCalculation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LelForPensionCalculation)))
                    template.LelForPensionCalculation = this.ParentEntity.LelForPensionCalculation;
                // LowGrossValue and LowNetValue are two blocks, and UpperChequeLimit further down
                // is another. Selecting one of these values leaves the others on template as they
                // were.
                if (!ExcludedFields.Contains(Fields.LowGrossValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowGrossValue)))
                    template.LowGrossValue = this.ParentEntity.LowGrossValue;
                if (!ExcludedFields.Contains(Fields.LowNetValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowNetValue)))
                    template.LowNetValue = this.ParentEntity.LowNetValue;
                if (!ExcludedFields.Contains(Fields.MaxCharity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxCharity)))
                    template.MaxCharity = this.ParentEntity.MaxCharity;
                if (!ExcludedFields.Contains(Fields.MaxTaxRefund) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MaxTaxRefund)))
                    template.MaxTaxRefund = this.ParentEntity.MaxTaxRefund;
                // MinimumCoinageNote and MinimumNumberOfNotes are filtered independently. For
                // example, ExcludedFields = {MinimumNumberOfNotes} with an empty include list
                // still copies MinimumCoinageNote.
                if (!ExcludedFields.Contains(Fields.MinimumCoinageNote) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumCoinageNote)))
                    template.MinimumCoinageNote = this.ParentEntity.MinimumCoinageNote;
                if (!ExcludedFields.Contains(Fields.MinimumNumberOfNotes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MinimumNumberOfNotes)))
                    template.MinimumNumberOfNotes = this.ParentEntity.MinimumNumberOfNotes;
                // MonthNumberNewNi and MonthNumberOldNi, like the Week and Year counterparts near
                // the end, are plain value copies. This method does not compute one from another
                // or from the NI table dates above.
                if (!ExcludedFields.Contains(Fields.MonthNumberNewNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MonthNumberNewNi)))
                    template.MonthNumberNewNi = this.ParentEntity.MonthNumberNewNi;
                if (!ExcludedFields.Contains(Fields.MonthNumberOldNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.MonthNumberOldNi)))
                    template.MonthNumberOldNi = this.ParentEntity.MonthNumberOldNi;
                // From here the New-prefixed blocks form one run, and the Old-prefixed blocks form
                // another starting further down. Each New field and its Old namesake are distinct
                // constants, so IncludedFields = {NewEaOverridden} copies that flag and not
                // OldEaOverridden.
                if (!ExcludedFields.Contains(Fields.NewEaOverridden) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewEaOverridden)))
                    template.NewEaOverridden = this.ParentEntity.NewEaOverridden;
                if (!ExcludedFields.Contains(Fields.NewEaOverValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewEaOverValue)))
                    template.NewEaOverValue = this.ParentEntity.NewEaOverValue;
                if (!ExcludedFields.Contains(Fields.NewEmergTaxCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewEmergTaxCode)))
                    template.NewEmergTaxCode = this.ParentEntity.NewEmergTaxCode;
                // NewErsNicLimit is filtered alone. Its Old counterpart and
                // EmpAllwLimit/OldEmpAllwLimit are not brought along by selecting it.
                if (!ExcludedFields.Contains(Fields.NewErsNicLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewErsNicLimit)))
                    template.NewErsNicLimit = this.ParentEntity.NewErsNicLimit;
                if (!ExcludedFields.Contains(Fields.NewFreeportsDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewFreeportsDuration)))
                    template.NewFreeportsDuration = this.ParentEntity.NewFreeportsDuration;
                if (!ExcludedFields.Contains(Fields.NewFust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewFust)))
                    template.NewFust = this.ParentEntity.NewFust;
                if (!ExcludedFields.Contains(Fields.NewIzenrDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewIzenrDuration)))
                    template.NewIzenrDuration = this.ParentEntity.NewIzenrDuration;
                if (!ExcludedFields.Contains(Fields.NewIzust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewIzust)))
                    template.NewIzust = this.ParentEntity.NewIzust;
                // NewLel and NewUel are separate blocks some way apart. IncludedFields = {NewLel}
                // moves the lower limit only. The upper limit, and both Old values, keep whatever
                // template already held.
                if (!ExcludedFields.Contains(Fields.NewLel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewLel)))
                    template.NewLel = this.ParentEntity.NewLel;
                if (!ExcludedFields.Contains(Fields.NewLevyOverridden) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewLevyOverridden)))
                    template.NewLevyOverridden = this.ParentEntity.NewLevyOverridden;
                if (!ExcludedFields.Contains(Fields.NewLevyOvrValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewLevyOvrValue)))
                    template.NewLevyOvrValue = this.ParentEntity.NewLevyOvrValue;
                // NewPostGradPercentage and NewPostGradThr are two fields. A request that includes
                // only the percentage leaves the threshold unchanged on template.
                if (!ExcludedFields.Contains(Fields.NewPostGradPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewPostGradPercentage)))
                    template.NewPostGradPercentage = this.ParentEntity.NewPostGradPercentage;
                if (!ExcludedFields.Contains(Fields.NewPostGradThr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewPostGradThr)))
                    template.NewPostGradThr = this.ParentEntity.NewPostGradThr;
                if (!ExcludedFields.Contains(Fields.NewScotEtCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewScotEtCode)))
                    template.NewScotEtCode = this.ParentEntity.NewScotEtCode;
                // Each student loan percentage and threshold is filtered alone. Listing
                // NewStudentLoan4Percentage without NewStudentLoan4Threshold copies the percentage
                // and leaves the threshold on template as it was. The same holds for plans 2 and 5
                // and for the unnumbered pair.
                if (!ExcludedFields.Contains(Fields.NewStudentLoan2Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudentLoan2Percentage)))
                    template.NewStudentLoan2Percentage = this.ParentEntity.NewStudentLoan2Percentage;
                if (!ExcludedFields.Contains(Fields.NewStudentLoan4Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudentLoan4Percentage)))
                    template.NewStudentLoan4Percentage = this.ParentEntity.NewStudentLoan4Percentage;
                if (!ExcludedFields.Contains(Fields.NewStudentLoan4Threshold) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudentLoan4Threshold)))
                    template.NewStudentLoan4Threshold = this.ParentEntity.NewStudentLoan4Threshold;
                if (!ExcludedFields.Contains(Fields.NewStudentLoan5Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudentLoan5Percentage)))
                    template.NewStudentLoan5Percentage = this.ParentEntity.NewStudentLoan5Percentage;
                if (!ExcludedFields.Contains(Fields.NewStudentLoan5Threshold) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudentLoan5Threshold)))
                    template.NewStudentLoan5Threshold = this.ParentEntity.NewStudentLoan5Threshold;
                if (!ExcludedFields.Contains(Fields.NewStudentLoanPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudentLoanPercentage)))
                    template.NewStudentLoanPercentage = this.ParentEntity.NewStudentLoanPercentage;
                if (!ExcludedFields.Contains(Fields.NewStudentLoanThresh) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudentLoanThresh)))
                    template.NewStudentLoanThresh = this.ParentEntity.NewStudentLoanThresh;
                // NewStudLoan2Thr is spelled differently from NewStudentLoan2Percentage. Callers
                // must use this exact Fields constant to include or exclude it; a similarly named
                // constant for another field will not match.
                if (!ExcludedFields.Contains(Fields.NewStudLoan2Thr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewStudLoan2Thr)))
                    template.NewStudLoan2Thr = this.ParentEntity.NewStudLoan2Thr;
                if (!ExcludedFields.Contains(Fields.NewUel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewUel)))
                    template.NewUel = this.ParentEntity.NewUel;
                if (!ExcludedFields.Contains(Fields.NewVeteransDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewVeteransDuration)))
                    template.NewVeteransDuration = this.ParentEntity.NewVeteransDuration;
                // NextBobsBDCNumber is copied as a plain value. This method does not increment or
                // otherwise change it on the way.
                if (!ExcludedFields.Contains(Fields.NextBobsBDCNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NextBobsBDCNumber)))
                    template.NextBobsBDCNumber = this.ParentEntity.NextBobsBDCNumber;
                // NiPtLevel and NiStLevel are copied independently of OldNiPtLevel and
                // OldNiStLevel further down. A request can carry the current levels across without
                // touching the Old ones.
                if (!ExcludedFields.Contains(Fields.NiPtLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiPtLevel)))
                    template.NiPtLevel = this.ParentEntity.NiPtLevel;
                if (!ExcludedFields.Contains(Fields.NiStLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiStLevel)))
                    template.NiStLevel = this.ParentEntity.NiStLevel;
                // The nominal account codes for contra, employees' NI, employers' NI, suspense,
                // comp and PAYE are each gated separately. None of them brings along its matching
                // cost-centre code or mask flag.
                if (!ExcludedFields.Contains(Fields.NominalAccountCodeContra) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCodeContra)))
                    template.NominalAccountCodeContra = this.ParentEntity.NominalAccountCodeContra;
                if (!ExcludedFields.Contains(Fields.NominalAccountCodeEmployeesNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCodeEmployeesNi)))
                    template.NominalAccountCodeEmployeesNi = this.ParentEntity.NominalAccountCodeEmployeesNi;
                if (!ExcludedFields.Contains(Fields.NominalAccountCodeEmployersNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCodeEmployersNi)))
                    template.NominalAccountCodeEmployersNi = this.ParentEntity.NominalAccountCodeEmployersNi;
                if (!ExcludedFields.Contains(Fields.NominalAccountCodeSuspense) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountCodeSuspense)))
                    template.NominalAccountCodeSuspense = this.ParentEntity.NominalAccountCodeSuspense;
                if (!ExcludedFields.Contains(Fields.NominalAccountEmployeesComp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountEmployeesComp)))
                    template.NominalAccountEmployeesComp = this.ParentEntity.NominalAccountEmployeesComp;
                if (!ExcludedFields.Contains(Fields.NominalAccountEmployersComp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountEmployersComp)))
                    template.NominalAccountEmployersComp = this.ParentEntity.NominalAccountEmployersComp;
                if (!ExcludedFields.Contains(Fields.NominalAccountPaye) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalAccountPaye)))
                    template.NominalAccountPaye = this.ParentEntity.NominalAccountPaye;
                // NominalLedgerCompanyCode and the analysis-category fields after it are copied
                // like any other setting. A caller who copies into a template meant for another
                // company can exclude them individually.
                if (!ExcludedFields.Contains(Fields.NominalLedgerCompanyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerCompanyCode)))
                    template.NominalLedgerCompanyCode = this.ParentEntity.NominalLedgerCompanyCode;
                if (!ExcludedFields.Contains(Fields.NominalLedgerCostCentreAnalysisCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerCostCentreAnalysisCategory)))
                    template.NominalLedgerCostCentreAnalysisCategory = this.ParentEntity.NominalLedgerCostCentreAnalysisCategory;
                // NominalLedgerExportPath is assigned as stored on ParentEntity. This method
                // performs no path handling or checks.
                if (!ExcludedFields.Contains(Fields.NominalLedgerExportPath) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerExportPath)))
                    template.NominalLedgerExportPath = this.ParentEntity.NominalLedgerExportPath;
                if (!ExcludedFields.Contains(Fields.NominalLedgerJournalSource) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerJournalSource)))
                    template.NominalLedgerJournalSource = this.ParentEntity.NominalLedgerJournalSource;
                if (!ExcludedFields.Contains(Fields.NominalLedgerJournalType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerJournalType)))
                    template.NominalLedgerJournalType = this.ParentEntity.NominalLedgerJournalType;
                // NominalLedgerMaskCodes and NominalLedgerMaskFlag are distinct blocks, so one can
                // be copied while the other is kept back.
                if (!ExcludedFields.Contains(Fields.NominalLedgerMaskCodes) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerMaskCodes)))
                    template.NominalLedgerMaskCodes = this.ParentEntity.NominalLedgerMaskCodes;
                if (!ExcludedFields.Contains(Fields.NominalLedgerMaskFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerMaskFlag)))
                    template.NominalLedgerMaskFlag = this.ParentEntity.NominalLedgerMaskFlag;
                if (!ExcludedFields.Contains(Fields.NominalLedgerProjectAnalysisCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerProjectAnalysisCategory)))
                    template.NominalLedgerProjectAnalysisCategory = this.ParentEntity.NominalLedgerProjectAnalysisCategory;
                if (!ExcludedFields.Contains(Fields.NominalLedgerProjectDeptCategory) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NominalLedgerProjectDeptCategory)))
                    template.NominalLedgerProjectDeptCategory = this.ParentEntity.NominalLedgerProjectDeptCategory;
                // Start of the Old-prefixed run. These blocks obey the same filter as their New
                // counterparts above but use their own constants. For example, ExcludedFields =
                // {OldApprLevyAllw} does not stop ApprLevyAllw.
                if (!ExcludedFields.Contains(Fields.OldApprLevyAllw) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldApprLevyAllw)))
                    template.OldApprLevyAllw = this.ParentEntity.OldApprLevyAllw;
                if (!ExcludedFields.Contains(Fields.OldApprLevyRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldApprLevyRate)))
                    template.OldApprLevyRate = this.ParentEntity.OldApprLevyRate;
                if (!ExcludedFields.Contains(Fields.OldClass1aPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldClass1aPercentage)))
                    template.OldClass1aPercentage = this.ParentEntity.OldClass1aPercentage;
                if (!ExcludedFields.Contains(Fields.OldEaOverridden) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldEaOverridden)))
                    template.OldEaOverridden = this.ParentEntity.OldEaOverridden;
                if (!ExcludedFields.Contains(Fields.OldEaOverValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldEaOverValue)))
                    template.OldEaOverValue = this.ParentEntity.OldEaOverValue;
                if (!ExcludedFields.Contains(Fields.OldEmergTaxCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldEmergTaxCode)))
                    template.OldEmergTaxCode = this.ParentEntity.OldEmergTaxCode;
                // OldEmpAllwLimit is the Old counterpart of EmpAllwLimit, which is much further
                // up. The two are only copied together if both pass their guards.
                if (!ExcludedFields.Contains(Fields.OldEmpAllwLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldEmpAllwLimit)))
                    template.OldEmpAllwLimit = this.ParentEntity.OldEmpAllwLimit;
                if (!ExcludedFields.Contains(Fields.OldErsNicLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldErsNicLimit)))
                    template.OldErsNicLimit = this.ParentEntity.OldErsNicLimit;
                if (!ExcludedFields.Contains(Fields.OldFreeportsDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldFreeportsDuration)))
                    template.OldFreeportsDuration = this.ParentEntity.OldFreeportsDuration;
                if (!ExcludedFields.Contains(Fields.OldFust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldFust)))
                    template.OldFust = this.ParentEntity.OldFust;
                if (!ExcludedFields.Contains(Fields.OldIzenrDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldIzenrDuration)))
                    template.OldIzenrDuration = this.ParentEntity.OldIzenrDuration;
                if (!ExcludedFields.Contains(Fields.OldIzust) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldIzust)))
                    template.OldIzust = this.ParentEntity.OldIzust;
                // OldLel is filtered apart from OldUel, which comes later in this run. With
                // IncludedFields = {OldLel, OldUel}, both pass. With only OldLel listed, OldUel on
                // template is untouched.
                if (!ExcludedFields.Contains(Fields.OldLel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldLel)))
                    template.OldLel = this.ParentEntity.OldLel;
                if (!ExcludedFields.Contains(Fields.OldLevyOverridden) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldLevyOverridden)))
                    template.OldLevyOverridden = this.ParentEntity.OldLevyOverridden;
                if (!ExcludedFields.Contains(Fields.OldLevyOverValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldLevyOverValue)))
                    template.OldLevyOverValue = this.ParentEntity.OldLevyOverValue;
                // OldNiPtLevel and OldNiStLevel are separate fields from NiPtLevel and NiStLevel.
                // Each pair member passes or fails on its own constant.
                if (!ExcludedFields.Contains(Fields.OldNiPtLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldNiPtLevel)))
                    template.OldNiPtLevel = this.ParentEntity.OldNiPtLevel;
                if (!ExcludedFields.Contains(Fields.OldNiStLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldNiStLevel)))
                    template.OldNiStLevel = this.ParentEntity.OldNiStLevel;
                // OldPlannedNlmwIndicator is independent of PlannedNlmwIndicator, which is further
                // down. Excluding one has no effect on the other.
                if (!ExcludedFields.Contains(Fields.OldPlannedNlmwIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldPlannedNlmwIndicator)))
                    template.OldPlannedNlmwIndicator = this.ParentEntity.OldPlannedNlmwIndicator;
                if (!ExcludedFields.Contains(Fields.OldPostGradPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldPostGradPercentage)))
                    template.OldPostGradPercentage = this.ParentEntity.OldPostGradPercentage;
                if (!ExcludedFields.Contains(Fields.OldPostGradThr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldPostGradThr)))
                    template.OldPostGradThr = this.ParentEntity.OldPostGradThr;
                if (!ExcludedFields.Contains(Fields.OldScotEtCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldScotEtCode)))
                    template.OldScotEtCode = this.ParentEntity.OldScotEtCode;
                // OldSspRate1 is filtered and copied like the other Old-prefixed values. None of
                // the SSP qualifying-day blocks further down depends on it here.
                if (!ExcludedFields.Contains(Fields.OldSspRate1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldSspRate1)))
                    template.OldSspRate1 = this.ParentEntity.OldSspRate1;
                if (!ExcludedFields.Contains(Fields.OldStudentLoan2Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudentLoan2Percentage)))
                    template.OldStudentLoan2Percentage = this.ParentEntity.OldStudentLoan2Percentage;
                if (!ExcludedFields.Contains(Fields.OldStudentLoan4Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudentLoan4Percentage)))
                    template.OldStudentLoan4Percentage = this.ParentEntity.OldStudentLoan4Percentage;
                if (!ExcludedFields.Contains(Fields.OldStudentLoan4Threshold) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudentLoan4Threshold)))
                    template.OldStudentLoan4Threshold = this.ParentEntity.OldStudentLoan4Threshold;
                if (!ExcludedFields.Contains(Fields.OldStudentLoan5Percentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudentLoan5Percentage)))
                    template.OldStudentLoan5Percentage = this.ParentEntity.OldStudentLoan5Percentage;
                if (!ExcludedFields.Contains(Fields.OldStudentLoan5Threshold) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudentLoan5Threshold)))
                    template.OldStudentLoan5Threshold = this.ParentEntity.OldStudentLoan5Threshold;
                // OldStudentLoanPercentage and OldStudentLoanThresh are two blocks. As with the
                // New set, a request listing one of them moves only that value.
                if (!ExcludedFields.Contains(Fields.OldStudentLoanPercentage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudentLoanPercentage)))
                    template.OldStudentLoanPercentage = this.ParentEntity.OldStudentLoanPercentage;
                if (!ExcludedFields.Contains(Fields.OldStudentLoanThresh) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudentLoanThresh)))
                    template.OldStudentLoanThresh = this.ParentEntity.OldStudentLoanThresh;
                if (!ExcludedFields.Contains(Fields.OldStudLoan2Thr) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldStudLoan2Thr)))
                    template.OldStudLoan2Thr = this.ParentEntity.OldStudLoan2Thr;
                // OldTermThresh and OldTestThresh are separate from TermThresh and TestThresh near
                // the end. Including the current thresholds does not also copy the Old ones.
                if (!ExcludedFields.Contains(Fields.OldTermThresh) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldTermThresh)))
                    template.OldTermThresh = this.ParentEntity.OldTermThresh;
                if (!ExcludedFields.Contains(Fields.OldTestThresh) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldTestThresh)))
                    template.OldTestThresh = this.ParentEntity.OldTestThresh;
                // OldUapLevel and UapLevel are separate blocks. Each needs its own constant in
                // IncludedFields when the include list is non-empty.
                if (!ExcludedFields.Contains(Fields.OldUapLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldUapLevel)))
                    template.OldUapLevel = this.ParentEntity.OldUapLevel;
                if (!ExcludedFields.Contains(Fields.OldUel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldUel)))
                    template.OldUel = this.ParentEntity.OldUel;
                if (!ExcludedFields.Contains(Fields.OldVeteransDuration) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OldVeteransDuration)))
                    template.OldVeteransDuration = this.ParentEntity.OldVeteransDuration;
                // P32ByIncomeTaxMonth, P32ConsolidationCompanyCode and P32PayFrequency are each
                // gated alone, as are P35Type and P45Type after them.
                if (!ExcludedFields.Contains(Fields.P32ByIncomeTaxMonth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P32ByIncomeTaxMonth)))
                    template.P32ByIncomeTaxMonth = this.ParentEntity.P32ByIncomeTaxMonth;
                if (!ExcludedFields.Contains(Fields.P32ConsolidationCompanyCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P32ConsolidationCompanyCode)))
                    template.P32ConsolidationCompanyCode = this.ParentEntity.P32ConsolidationCompanyCode;
                if (!ExcludedFields.Contains(Fields.P32PayFrequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P32PayFrequency)))
                    template.P32PayFrequency = this.ParentEntity.P32PayFrequency;
                if (!ExcludedFields.Contains(Fields.P35Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P35Type)))
                    template.P35Type = this.ParentEntity.P35Type;
                if (!ExcludedFields.Contains(Fields.P45Type) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P45Type)))
                    template.P45Type = this.ParentEntity.P45Type;
                if (!ExcludedFields.Contains(Fields.PayeCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayeCostCentreCode)))
                    template.PayeCostCentreCode = this.ParentEntity.PayeCostCentreCode;
                if (!ExcludedFields.Contains(Fields.PayeNominalLedgerMaskFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayeNominalLedgerMaskFlag)))
                    template.PayeNominalLedgerMaskFlag = this.ParentEntity.PayeNominalLedgerMaskFlag;
                // PayeReference and AccountsOfficeReference, at the top, are separate fields.
                // ExcludedFields = {PayeReference} still copies AccountsOfficeReference when
                // IncludedFields is empty.
                if (!ExcludedFields.Contains(Fields.PayeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayeReference)))
                    template.PayeReference = this.ParentEntity.PayeReference;
                // PayPeriods is copied as a value. This method does not check it against
                // CurrentPeriod or PreviousPeriod.
                if (!ExcludedFields.Contains(Fields.PayPeriods) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayPeriods)))
                    template.PayPeriods = this.ParentEntity.PayPeriods;
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode)))
                    template.PayrollGroupCode = this.ParentEntity.PayrollGroupCode;
                // PayslipDate is copied as stored. No date arithmetic or adjustment happens in
                // this method.
                if (!ExcludedFields.Contains(Fields.PayslipDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayslipDate)))
                    template.PayslipDate = this.ParentEntity.PayslipDate;
                if (!ExcludedFields.Contains(Fields.PayslipHistPers) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayslipHistPers)))
                    template.PayslipHistPers = this.ParentEntity.PayslipHistPers;
                if (!ExcludedFields.Contains(Fields.PaySmpSppSapEndOfPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaySmpSppSapEndOfPeriod)))
                    template.PaySmpSppSapEndOfPeriod = this.ParentEntity.PaySmpSppSapEndOfPeriod;
                if (!ExcludedFields.Contains(Fields.PaySspToEndOfPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PaySspToEndOfPeriod)))
                    template.PaySspToEndOfPeriod = this.ParentEntity.PaySspToEndOfPeriod;
                // PensionGroupCode, PensionPayCode, PensionPaymentSrc and PensionProviderLink each
                // pass or fail on their own constant. Selecting the provider link does not bring
                // the group or pay codes along.
                if (!ExcludedFields.Contains(Fields.PensionGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionGroupCode)))
                    template.PensionGroupCode = this.ParentEntity.PensionGroupCode;
                if (!ExcludedFields.Contains(Fields.PensionPayCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPayCode)))
                    template.PensionPayCode = this.ParentEntity.PensionPayCode;
                if (!ExcludedFields.Contains(Fields.PensionPaymentSrc) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPaymentSrc)))
                    template.PensionPaymentSrc = this.ParentEntity.PensionPaymentSrc;
                if (!ExcludedFields.Contains(Fields.PensionProviderLink) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionProviderLink)))
                    template.PensionProviderLink = this.ParentEntity.PensionProviderLink;
                if (!ExcludedFields.Contains(Fields.PermittedPayMethds) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PermittedPayMethds)))
                    template.PermittedPayMethds = this.ParentEntity.PermittedPayMethds;
                // PlannedNlmwIndicator is gated separately from its Old counterpart earlier in the
                // method.
                if (!ExcludedFields.Contains(Fields.PlannedNlmwIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlannedNlmwIndicator)))
                    template.PlannedNlmwIndicator = this.ParentEntity.PlannedNlmwIndicator;
                if (!ExcludedFields.Contains(Fields.PrePrintedP45s) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PrePrintedP45s)))
                    template.PrePrintedP45s = this.ParentEntity.PrePrintedP45s;
                // PreviousLelValue is not derived from NewLel, OldLel or LelForPensionCalculation.
                // PreviousPeriod is likewise not derived from CurrentPeriod. Both are copied as
                // stored on ParentEntity.
                if (!ExcludedFields.Contains(Fields.PreviousLelValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousLelValue)))
                    template.PreviousLelValue = this.ParentEntity.PreviousLelValue;
                if (!ExcludedFields.Contains(Fields.PreviousPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousPeriod)))
                    template.PreviousPeriod = this.ParentEntity.PreviousPeriod;
                if (!ExcludedFields.Contains(Fields.PssP60HistoryYears) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssP60HistoryYears)))
                    template.PssP60HistoryYears = this.ParentEntity.PssP60HistoryYears;
                if (!ExcludedFields.Contains(Fields.PssPayslipHistoryPeriods) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssPayslipHistoryPeriods)))
                    template.PssPayslipHistoryPeriods = this.ParentEntity.PssPayslipHistoryPeriods;
                if (!ExcludedFields.Contains(Fields.PssRetainPeriods) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssRetainPeriods)))
                    template.PssRetainPeriods = this.ParentEntity.PssRetainPeriods;
                // RecordStatus goes through the same filter as the payroll settings. Template
                // takes ParentEntity's status unless ExcludedFields names it, or unless
                // IncludedFields is non-empty and leaves it out.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus)))
                    template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!ExcludedFields.Contains(Fields.RoundingCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RoundingCostCentreCode)))
                    template.RoundingCostCentreCode = this.ParentEntity.RoundingCostCentreCode;
                if (!ExcludedFields.Contains(Fields.RoundingNominalLedgerAccountCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RoundingNominalLedgerAccountCode)))
                    template.RoundingNominalLedgerAccountCode = this.ParentEntity.RoundingNominalLedgerAccountCode;
                if (!ExcludedFields.Contains(Fields.RoundingNominalLedgerMaskFlg) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RoundingNominalLedgerMaskFlg)))
                    template.RoundingNominalLedgerMaskFlg = this.ParentEntity.RoundingNominalLedgerMaskFlg;
                // RoundingValue, RoundingCostCentreCode, RoundingNominalLedgerAccountCode and
                // RoundingNominalLedgerMaskFlg are four independent blocks. A caller who wants the
                // rounding setup copied as a whole must let all four through.
                if (!ExcludedFields.Contains(Fields.RoundingValue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RoundingValue)))
                    template.RoundingValue = this.ParentEntity.RoundingValue;
                // ScotBrPointer1 and ScotBrPointer2 are separate fields. IncludedFields =
                // {ScotBrPointer2} copies the second and not the first.
                if (!ExcludedFields.Contains(Fields.ScotBrPointer1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScotBrPointer1)))
                    template.ScotBrPointer1 = this.ParentEntity.ScotBrPointer1;
                if (!ExcludedFields.Contains(Fields.ScotBrPointer2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScotBrPointer2)))
                    template.ScotBrPointer2 = this.ParentEntity.ScotBrPointer2;
                if (!ExcludedFields.Contains(Fields.ScottAoAdminFee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScottAoAdminFee)))
                    template.ScottAoAdminFee = this.ParentEntity.ScottAoAdminFee;
                // ScotTaxRegulatoryPercentageLimit1 and ScotTaxRegulatoryPercentageLimit2 differ
                // from TaxRegulatoryPercentageLimit and TaxRegulatoryPercentageLimit2 further
                // down. All four constants are distinct and are filtered one by one.
                if (!ExcludedFields.Contains(Fields.ScotTaxRegulatoryPercentageLimit1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScotTaxRegulatoryPercentageLimit1)))
                    template.ScotTaxRegulatoryPercentageLimit1 = this.ParentEntity.ScotTaxRegulatoryPercentageLimit1;
                if (!ExcludedFields.Contains(Fields.ScotTaxRegulatoryPercentageLimit2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ScotTaxRegulatoryPercentageLimit2)))
                    template.ScotTaxRegulatoryPercentageLimit2 = this.ParentEntity.ScotTaxRegulatoryPercentageLimit2;
                // SendersEmailAddress and SendersEmailName are copied as plain values. This method
                // does no formatting or checking of them.
                if (!ExcludedFields.Contains(Fields.SendersEmailAddress) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendersEmailAddress)))
                    template.SendersEmailAddress = this.ParentEntity.SendersEmailAddress;
                if (!ExcludedFields.Contains(Fields.SendersEmailName) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SendersEmailName)))
                    template.SendersEmailName = this.ParentEntity.SendersEmailName;
                // SmallEmployerRelief and SplitWeekPaymentsOfSmpSap are each single blocks.
                // Neither affects any other field on template within this method.
                if (!ExcludedFields.Contains(Fields.SmallEmployerRelief) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SmallEmployerRelief)))
                    template.SmallEmployerRelief = this.ParentEntity.SmallEmployerRelief;
                if (!ExcludedFields.Contains(Fields.SplitWeekPaymentsOfSmpSap) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SplitWeekPaymentsOfSmpSap)))
                    template.SplitWeekPaymentsOfSmpSap = this.ParentEntity.SplitWeekPaymentsOfSmpSap;
                // Each weekday's SSP qualifying indicator is a separate block, in alphabetical
                // order Fri, Mon, Sat, Sun, Thu, Tue, Wed. Including only
                // SspQualifyingDayIndicatorMon copies Monday's flag and leaves the other six days
                // unchanged on template.
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorFri) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorFri)))
                    template.SspQualifyingDayIndicatorFri = this.ParentEntity.SspQualifyingDayIndicatorFri;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorMon) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorMon)))
                    template.SspQualifyingDayIndicatorMon = this.ParentEntity.SspQualifyingDayIndicatorMon;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorSat) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorSat)))
                    template.SspQualifyingDayIndicatorSat = this.ParentEntity.SspQualifyingDayIndicatorSat;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorSun) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorSun)))
                    template.SspQualifyingDayIndicatorSun = this.ParentEntity.SspQualifyingDayIndicatorSun;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorThu) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorThu)))
                    template.SspQualifyingDayIndicatorThu = this.ParentEntity.SspQualifyingDayIndicatorThu;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorTue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorTue)))
                    template.SspQualifyingDayIndicatorTue = this.ParentEntity.SspQualifyingDayIndicatorTue;
                if (!ExcludedFields.Contains(Fields.SspQualifyingDayIndicatorWed) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDayIndicatorWed)))
                    template.SspQualifyingDayIndicatorWed = this.ParentEntity.SspQualifyingDayIndicatorWed;
                // SspQualifyingDays is copied independently of the seven weekday indicators above.
                // This method does not recompute it from them, so a partial include list can leave
                // the two out of step on template.
                if (!ExcludedFields.Contains(Fields.SspQualifyingDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspQualifyingDays)))
                    template.SspQualifyingDays = this.ParentEntity.SspQualifyingDays;
                if (!ExcludedFields.Contains(Fields.SspSmpRetainYrs) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspSmpRetainYrs)))
                    template.SspSmpRetainYrs = this.ParentEntity.SspSmpRetainYrs;
                // StndAoAdminFee, ScottAoAdminFee and DedAttOrdAdmFee are three separate blocks.
                // Copying one fee copies none of the others.
                if (!ExcludedFields.Contains(Fields.StndAoAdminFee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StndAoAdminFee)))
                    template.StndAoAdminFee = this.ParentEntity.StndAoAdminFee;
                if (!ExcludedFields.Contains(Fields.SuspenseCostCentreCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuspenseCostCentreCode)))
                    template.SuspenseCostCentreCode = this.ParentEntity.SuspenseCostCentreCode;
                if (!ExcludedFields.Contains(Fields.SuspenseNominalLedgerMaskFlg) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SuspenseNominalLedgerMaskFlg)))
                    template.SuspenseNominalLedgerMaskFlg = this.ParentEntity.SuspenseNominalLedgerMaskFlg;
                // TaxDistrict is gated alone. It is not tied to PayeReference or
                // AccountsOfficeReference here.
                if (!ExcludedFields.Contains(Fields.TaxDistrict) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxDistrict)))
                    template.TaxDistrict = this.ParentEntity.TaxDistrict;
                if (!ExcludedFields.Contains(Fields.TaxRegulatoryPercentageLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxRegulatoryPercentageLimit)))
                    template.TaxRegulatoryPercentageLimit = this.ParentEntity.TaxRegulatoryPercentageLimit;
                if (!ExcludedFields.Contains(Fields.TaxRegulatoryPercentageLimit2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxRegulatoryPercentageLimit2)))
                    template.TaxRegulatoryPercentageLimit2 = this.ParentEntity.TaxRegulatoryPercentageLimit2;
                // TermThresh and TestThresh are separate blocks. IncludedFields = {TestThresh}
                // copies the test threshold and leaves TermThresh as it was.
                if (!ExcludedFields.Contains(Fields.TermThresh) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TermThresh)))
                    template.TermThresh = this.ParentEntity.TermThresh;
                if (!ExcludedFields.Contains(Fields.TestThresh) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TestThresh)))
                    template.TestThresh = this.ParentEntity.TestThresh;
                // TextOnlyPSlImage is copied as a plain value. This method does nothing else with
                // it.
                if (!ExcludedFields.Contains(Fields.TextOnlyPSlImage) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TextOnlyPSlImage)))
                    template.TextOnlyPSlImage = this.ParentEntity.TextOnlyPSlImage;
                if (!ExcludedFields.Contains(Fields.UapLevel) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UapLevel)))
                    template.UapLevel = this.ParentEntity.UapLevel;
                // UelForPensionCalculation pairs by name with LelForPensionCalculation, near the
                // middle of the method. Only listing both guarantees that both are copied when the
                // include list is non-empty.
                if (!ExcludedFields.Contains(Fields.UelForPensionCalculation) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UelForPensionCalculation)))
                    template.UelForPensionCalculation = this.ParentEntity.UelForPensionCalculation;
                if (!ExcludedFields.Contains(Fields.UkBrPointer2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UkBrPointer2)))
                    template.UkBrPointer2 = this.ParentEntity.UkBrPointer2;
                // UpperChequeLimit is independent of LowGrossValue and LowNetValue. This method
                // does not compare or order the limits it copies.
                if (!ExcludedFields.Contains(Fields.UpperChequeLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UpperChequeLimit)))
                    template.UpperChequeLimit = this.ParentEntity.UpperChequeLimit;
                // The Use-prefixed switches from here down are each copied alone. For example,
                // ExcludedFields = {UseAeProcessing} still copies UseAdvancedPensions and
                // AePrpDefinition.
                if (!ExcludedFields.Contains(Fields.UseAdvancedPensions) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseAdvancedPensions)))
                    template.UseAdvancedPensions = this.ParentEntity.UseAdvancedPensions;
                if (!ExcludedFields.Contains(Fields.UseAeProcessing) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseAeProcessing)))
                    template.UseAeProcessing = this.ParentEntity.UseAeProcessing;
                if (!ExcludedFields.Contains(Fields.UseFullAsppProcessing) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseFullAsppProcessing)))
                    template.UseFullAsppProcessing = this.ParentEntity.UseFullAsppProcessing;
                if (!ExcludedFields.Contains(Fields.UseFullSapProcessing) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseFullSapProcessing)))
                    template.UseFullSapProcessing = this.ParentEntity.UseFullSapProcessing;
                // UseFullSmp, UseFullSsp and the UseFullSap, UseFullAspp and UseFullSpp variants
                // are separate flags. A request naming one turns up only that flag's value on
                // template.
                if (!ExcludedFields.Contains(Fields.UseFullSmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseFullSmp)))
                    template.UseFullSmp = this.ParentEntity.UseFullSmp;
                if (!ExcludedFields.Contains(Fields.UseFullSppAdoptProcessing) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseFullSppAdoptProcessing)))
                    template.UseFullSppAdoptProcessing = this.ParentEntity.UseFullSppAdoptProcessing;
                if (!ExcludedFields.Contains(Fields.UseFullSppBirthProcessing) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseFullSppBirthProcessing)))
                    template.UseFullSppBirthProcessing = this.ParentEntity.UseFullSppBirthProcessing;
                if (!ExcludedFields.Contains(Fields.UseFullSsp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseFullSsp)))
                    template.UseFullSsp = this.ParentEntity.UseFullSsp;
                // UseGroupsFlag is filtered apart from PayrollGroupCode and PensionGroupCode.
                // Copying the flag does not bring a group code with it.
                if (!ExcludedFields.Contains(Fields.UseGroupsFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseGroupsFlag)))
                    template.UseGroupsFlag = this.ParentEntity.UseGroupsFlag;
                if (!ExcludedFields.Contains(Fields.UseQuasalixDps) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UseQuasalixDps)))
                    template.UseQuasalixDps = this.ParentEntity.UseQuasalixDps;
                // WeekNumberNewNi, WeekNumberOldNi and the YearNumber pair after them are four
                // independent blocks. Copying a New value leaves the matching Old value on
                // template as it was.
                if (!ExcludedFields.Contains(Fields.WeekNumberNewNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeekNumberNewNi)))
                    template.WeekNumberNewNi = this.ParentEntity.WeekNumberNewNi;
                if (!ExcludedFields.Contains(Fields.WeekNumberOldNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WeekNumberOldNi)))
                    template.WeekNumberOldNi = this.ParentEntity.WeekNumberOldNi;
                if (!ExcludedFields.Contains(Fields.YearNumberNewNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.YearNumberNewNi)))
                    template.YearNumberNewNi = this.ParentEntity.YearNumberNewNi;
                // This is the last block. The method then returns without a result, so a caller
                // who needs to know which fields were copied must work it out from the
                // ExcludedFields and IncludedFields it supplied.
                if (!ExcludedFields.Contains(Fields.YearNumberOldNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.YearNumberOldNi)))
                    template.YearNumberOldNi = this.ParentEntity.YearNumberOldNi;
            }
        }
    }
}
