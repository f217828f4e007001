/*
 * Copies a chosen subset of property values from ParentEntity onto another PayrollEmployee that
 * the caller passes in as the target. The request holds two field lists that pick the subset.
 * ExcludedFields always wins. IncludedFields either names the only fields to copy or, when it is
 * empty, lets every listed field through. Into has one statement per property: it tests that
 * property's Fields entry against both lists and assigns the source value to the target if the
 * test passes. Nothing is returned, so the caller sees the result through its own reference to the
 * target, and every property that fails the test keeps the value the target already had.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Linq.Expressions;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
    public partial class PayrollEmployee:CoreModelClass {
        public partial class PayrollEmployeeCopyRecordRequest {
            /// <summary>
            /// Overwrites selected properties of template in place with the values ParentEntity
            /// holds, using the same test on every line: copy when the entry is not in
            /// ExcludedFields and IncludedFields is either empty or contains it. With
            /// IncludedFields = {Surname, Forenames} and ExcludedFields = {Forenames}, only Surname
            /// is assigned. With both lists empty, every property below is assigned. Because
            /// &amp;&amp; and || short-circuit, IncludedFields is never searched for an excluded
            /// entry, and it is never searched when its Count is 0. No statement reads from
            /// template, so each result depends only on the two lists and ParentEntity.
            /// </summary>
            public void Into(PayrollEmployee template) {
                // Neither template nor ParentEntity is checked for null up front. The first
                // property that passes the test dereferences both and throws
                // NullReferenceException. A call in which every property is filtered out touches
                // neither and returns quietly. The five address lines are independent statements.
                // Putting only AddressLine1 in IncludedFields replaces that line and leaves
                // AddressLine2 to AddressLine5 as they were on template, so the target can end up
                // with a mix of its own and the source's lines.
                if (!ExcludedFields.Contains(Fields.AddressLine1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine1))) template.AddressLine1=ParentEntity.AddressLine1; 
                if (!ExcludedFields.Contains(Fields.AddressLine2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine2))) template.AddressLine2=ParentEntity.AddressLine2; 
                if (!ExcludedFields.Contains(Fields.AddressLine3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine3))) template.AddressLine3=ParentEntity.AddressLine3; 
                if (!ExcludedFields.Contains(Fields.AddressLine4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine4))) template.AddressLine4=ParentEntity.AddressLine4; 
                if (!ExcludedFields.Contains(Fields.AddressLine5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AddressLine5))) template.AddressLine5=ParentEntity.AddressLine5; 
                // The LastPeriod and ThisPeriod members of each pair are separate entries, and
                // nothing keeps the two in step. IncludedFields = {AeEarningsThisPeriod} copies
                // that one value and leaves AeEarningsLastperiod on template unchanged. The same
                // holds for the AeTrig pair below and for the QualAe pair further down.
                if (!ExcludedFields.Contains(Fields.AeEarningsLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AeEarningsLastperiod))) template.AeEarningsLastperiod=ParentEntity.AeEarningsLastperiod; 
                if (!ExcludedFields.Contains(Fields.AeEarningsThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AeEarningsThisPeriod))) template.AeEarningsThisPeriod=ParentEntity.AeEarningsThisPeriod; 
                if (!ExcludedFields.Contains(Fields.AeTrigEarningsLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AeTrigEarningsLastperiod))) template.AeTrigEarningsLastperiod=ParentEntity.AeTrigEarningsLastperiod; 
                if (!ExcludedFields.Contains(Fields.AeTrigEarningsThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AeTrigEarningsThisPeriod))) template.AeTrigEarningsThisPeriod=ParentEntity.AeTrigEarningsThisPeriod; 
                // The three amendment properties get no special treatment. With both lists empty,
                // the target takes on the source's amendment date, time and user exactly as
                // stored. To keep the target's own stamp, all three entries must be in
                // ExcludedFields, because each is tested on its own.
                if (!ExcludedFields.Contains(Fields.AmendmentDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate=ParentEntity.AmendmentDate; 
                if (!ExcludedFields.Contains(Fields.AmendmentTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime=ParentEntity.AmendmentTime; 
                if (!ExcludedFields.Contains(Fields.AmendmentUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser=ParentEntity.AmendmentUser; 
                if (!ExcludedFields.Contains(Fields.AnnualPension) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AnnualPension))) template.AnnualPension=ParentEntity.AnnualPension; 
                if (!ExcludedFields.Contains(Fields.Apprentice) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Apprentice))) template.Apprentice=ParentEntity.Apprentice; 
                if (!ExcludedFields.Contains(Fields.AppropriatePersonalPension) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AppropriatePersonalPension))) template.AppropriatePersonalPension=ParentEntity.AppropriatePersonalPension; 
                if (!ExcludedFields.Contains(Fields.AutopayCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.AutopayCode))) template.AutopayCode=ParentEntity.AutopayCode; 
                // Example of exclusion with an empty IncludedFields: ExcludedFields =
                // {BankAccountNumber, BankSortCode} copies every other listed property and leaves
                // the target's two bank values untouched. BuildingSocietyRollNumber and
                // AutopayCode are separate entries, so excluding the first two does not protect
                // them.
                if (!ExcludedFields.Contains(Fields.BankAccountNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankAccountNumber))) template.BankAccountNumber=ParentEntity.BankAccountNumber; 
                if (!ExcludedFields.Contains(Fields.BankSortCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BankSortCode))) template.BankSortCode=ParentEntity.BankSortCode; 
                if (!ExcludedFields.Contains(Fields.BenfTaxedToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BenfTaxedToDate))) template.BenfTaxedToDate=ParentEntity.BenfTaxedToDate; 
                if (!ExcludedFields.Contains(Fields.BenfTaxedToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BenfTaxedToDateThisPeriod))) template.BenfTaxedToDateThisPeriod=ParentEntity.BenfTaxedToDateThisPeriod; 
                // Values are assigned exactly as read, with no "copy only if set" rule and no
                // validation or conversion. A blank or default BirthDate on ParentEntity therefore
                // overwrites a filled one on template whenever the entry passes the test.
                if (!ExcludedFields.Contains(Fields.BirthDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BirthDate))) template.BirthDate=ParentEntity.BirthDate; 
                if (!ExcludedFields.Contains(Fields.BuildingSocietyRollNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.BuildingSocietyRollNumber))) template.BuildingSocietyRollNumber=ParentEntity.BuildingSocietyRollNumber; 
                if (!ExcludedFields.Contains(Fields.ChequeNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ChequeNumber))) template.ChequeNumber=ParentEntity.ChequeNumber; 
                if (!ExcludedFields.Contains(Fields.Class1aNicToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aNicToDate))) template.Class1aNicToDate=ParentEntity.Class1aNicToDate; 
                if (!ExcludedFields.Contains(Fields.Class1aNicToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Class1aNicToDateThisPeriod))) template.Class1aNicToDateThisPeriod=ParentEntity.Class1aNicToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.CountryOfAddress) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CountryOfAddress))) template.CountryOfAddress=ParentEntity.CountryOfAddress; 
                // Like the amendment stamp above, the creation date, time and user are copied
                // whenever they pass the test. A caller who wants the target to keep its own
                // creation stamp must exclude all three entries.
                if (!ExcludedFields.Contains(Fields.CreationDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationDate))) template.CreationDate=ParentEntity.CreationDate; 
                if (!ExcludedFields.Contains(Fields.CreationTime) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationTime))) template.CreationTime=ParentEntity.CreationTime; 
                if (!ExcludedFields.Contains(Fields.CreationUser) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CreationUser))) template.CreationUser=ParentEntity.CreationUser; 
                // CurrentScon is independent of the PreviousScon1 to PreviousScon3 slots further
                // down. Copying one does not shift or fill the others, and each slot receives only
                // the value from the same-named property on ParentEntity.
                if (!ExcludedFields.Contains(Fields.CurrentScon) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.CurrentScon))) template.CurrentScon=ParentEntity.CurrentScon; 
                if (!ExcludedFields.Contains(Fields.Deceased) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Deceased))) template.Deceased=ParentEntity.Deceased; 
                if (!ExcludedFields.Contains(Fields.DefaultNominalDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultNominalDepartmentCode))) template.DefaultNominalDepartmentCode=ParentEntity.DefaultNominalDepartmentCode; 
                if (!ExcludedFields.Contains(Fields.DefaultNominalProjectCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DefaultNominalProjectCode))) template.DefaultNominalProjectCode=ParentEntity.DefaultNominalProjectCode; 
                if (!ExcludedFields.Contains(Fields.DeptCostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DeptCostCode))) template.DeptCostCode=ParentEntity.DeptCostCode; 
                // DirectorsDateOfAppointment, DirFlag and DirStartPeriod are three unrelated
                // entries as far as this method goes. Including DirFlag alone changes that flag on
                // template and leaves the other two as they were.
                if (!ExcludedFields.Contains(Fields.DirectorsDateOfAppointment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirectorsDateOfAppointment))) template.DirectorsDateOfAppointment=ParentEntity.DirectorsDateOfAppointment; 
                if (!ExcludedFields.Contains(Fields.DirFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirFlag))) template.DirFlag=ParentEntity.DirFlag; 
                if (!ExcludedFields.Contains(Fields.DirStartPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DirStartPeriod))) template.DirStartPeriod=ParentEntity.DirStartPeriod; 
                if (!ExcludedFields.Contains(Fields.DpsChangeThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.DpsChangeThisPeriod))) template.DpsChangeThisPeriod=ParentEntity.DpsChangeThisPeriod; 
                if (!ExcludedFields.Contains(Fields.EarningsUpToLelThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToLelThisPeriod))) template.EarningsUpToLelThisPeriod=ParentEntity.EarningsUpToLelThisPeriod; 
                if (!ExcludedFields.Contains(Fields.EarningsUpToThrThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToThrThisPeriod))) template.EarningsUpToThrThisPeriod=ParentEntity.EarningsUpToThrThisPeriod; 
                if (!ExcludedFields.Contains(Fields.EarningsUpToUapThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToUapThisPeriod))) template.EarningsUpToUapThisPeriod=ParentEntity.EarningsUpToUapThisPeriod; 
                if (!ExcludedFields.Contains(Fields.EarningsUpToUelThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EarningsUpToUelThisPeriod))) template.EarningsUpToUelThisPeriod=ParentEntity.EarningsUpToUelThisPeriod; 
                // The ordering roughly follows the property names alphabetically. The order has no
                // effect on the outcome, because no statement reads a value another statement
                // wrote. A new line can be placed anywhere without changing behaviour.
                if (!ExcludedFields.Contains(Fields.EeaOrCommonIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EeaOrCommonIndicator))) template.EeaOrCommonIndicator=ParentEntity.EeaOrCommonIndicator; 
                if (!ExcludedFields.Contains(Fields.EesNiAdjustmentThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EesNiAdjustmentThisPeriod))) template.EesNiAdjustmentThisPeriod=ParentEntity.EesNiAdjustmentThisPeriod; 
                if (!ExcludedFields.Contains(Fields.EmployeeNiRefundThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeNiRefundThisPeriod))) template.EmployeeNiRefundThisPeriod=ParentEntity.EmployeeNiRefundThisPeriod; 
                if (!ExcludedFields.Contains(Fields.EmployeeOnTradeDispue) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeOnTradeDispue))) template.EmployeeOnTradeDispue=ParentEntity.EmployeeOnTradeDispue; 
                // EmployeeReference is copied like any other field, so with both lists empty the
                // target ends up with the same EmployeeReference as the source. Exclude it when
                // the target must keep its own. PreviousPrdEmployeeReference has its own entry
                // further down and is not covered by excluding this one.
                if (!ExcludedFields.Contains(Fields.EmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeReference))) template.EmployeeReference=ParentEntity.EmployeeReference; 
                // This assigns the filename value only. Into neither reads nor writes any file, so
                // whatever that name refers to is shared by both records after the copy.
                if (!ExcludedFields.Contains(Fields.EmployeeSnapshotFilename) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeeSnapshotFilename))) template.EmployeeSnapshotFilename=ParentEntity.EmployeeSnapshotFilename; 
                if (!ExcludedFields.Contains(Fields.EmployeesNiToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesNiToDate))) template.EmployeesNiToDate=ParentEntity.EmployeesNiToDate; 
                if (!ExcludedFields.Contains(Fields.EmployeesNiToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployeesNiToDateThisPeriod))) template.EmployeesNiToDateThisPeriod=ParentEntity.EmployeesNiToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.EmployersNiToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersNiToDate))) template.EmployersNiToDate=ParentEntity.EmployersNiToDate; 
                if (!ExcludedFields.Contains(Fields.EmployersNiToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.EmployersNiToDateThisPeriod))) template.EmployersNiToDateThisPeriod=ParentEntity.EmployersNiToDateThisPeriod; 
                // An entry that appears twice in either list behaves the same as one appearance,
                // because Contains only tests membership. Each property is assigned at most once
                // per call, since its statement runs once.
                if (!ExcludedFields.Contains(Fields.Epm6Indicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Epm6Indicator))) template.Epm6Indicator=ParentEntity.Epm6Indicator; 
                if (!ExcludedFields.Contains(Fields.ErsNiAdjustmentThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ErsNiAdjustmentThisPeriod))) template.ErsNiAdjustmentThisPeriod=ParentEntity.ErsNiAdjustmentThisPeriod; 
                if (!ExcludedFields.Contains(Fields.FinalTaxCodePreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FinalTaxCodePreviousEmp))) template.FinalTaxCodePreviousEmp=ParentEntity.FinalTaxCodePreviousEmp; 
                if (!ExcludedFields.Contains(Fields.FirstFpsSubmitted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FirstFpsSubmitted))) template.FirstFpsSubmitted=ParentEntity.FirstFpsSubmitted; 
                if (!ExcludedFields.Contains(Fields.FlagForCsvFile) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FlagForCsvFile))) template.FlagForCsvFile=ParentEntity.FlagForCsvFile; 
                if (!ExcludedFields.Contains(Fields.FlexPensionAccess) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FlexPensionAccess))) template.FlexPensionAccess=ParentEntity.FlexPensionAccess; 
                // Forenames, Surname and Title are separate entries spread through the list.
                // IncludedFields = {Surname} renames only the surname part on template, and
                // Forenames and Title keep the target's existing values.
                if (!ExcludedFields.Contains(Fields.Forenames) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Forenames))) template.Forenames=ParentEntity.Forenames; 
                if (!ExcludedFields.Contains(Fields.FreeportRelief) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.FreeportRelief))) template.FreeportRelief=ParentEntity.FreeportRelief; 
                if (!ExcludedFields.Contains(Fields.GrossPayPreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.GrossPayPreviousEmp))) template.GrossPayPreviousEmp=ParentEntity.GrossPayPreviousEmp; 
                // The holiday fields (HolAverageDays, HolidayDaysFlag, HolidayEntitlement,
                // HolIndicator, HolLastPeriod) are each tested alone. Copying HolidayEntitlement
                // does not bring along ToDateHolidayDays or ThisPeriodHolidays, which have their
                // own entries lower down.
                if (!ExcludedFields.Contains(Fields.HolAverageDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolAverageDays))) template.HolAverageDays=ParentEntity.HolAverageDays; 
                if (!ExcludedFields.Contains(Fields.HolidayDaysFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolidayDaysFlag))) template.HolidayDaysFlag=ParentEntity.HolidayDaysFlag; 
                if (!ExcludedFields.Contains(Fields.HolidayEntitlement) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolidayEntitlement))) template.HolidayEntitlement=ParentEntity.HolidayEntitlement; 
                if (!ExcludedFields.Contains(Fields.HolIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolIndicator))) template.HolIndicator=ParentEntity.HolIndicator; 
                if (!ExcludedFields.Contains(Fields.HolLastPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HolLastPeriod))) template.HolLastPeriod=ParentEntity.HolLastPeriod; 
                if (!ExcludedFields.Contains(Fields.HoursWorked) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.HoursWorked))) template.HoursWorked=ParentEntity.HoursWorked; 
                if (!ExcludedFields.Contains(Fields.IrregularPayment) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IrregularPayment))) template.IrregularPayment=ParentEntity.IrregularPayment; 
                if (!ExcludedFields.Contains(Fields.IzenrRelief) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.IzenrRelief))) template.IzenrRelief=ParentEntity.IzenrRelief; 
                // Key1Field to Key4Field get no special treatment here. An unfiltered copy gives
                // template the same four values ParentEntity holds. A caller who needs the
                // target's own values in these properties must list all four in ExcludedFields.
                if (!ExcludedFields.Contains(Fields.Key1Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key1Field))) template.Key1Field=ParentEntity.Key1Field; 
                if (!ExcludedFields.Contains(Fields.Key2Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key2Field))) template.Key2Field=ParentEntity.Key2Field; 
                if (!ExcludedFields.Contains(Fields.Key3Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key3Field))) template.Key3Field=ParentEntity.Key3Field; 
                if (!ExcludedFields.Contains(Fields.Key4Field) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Key4Field))) template.Key4Field=ParentEntity.Key4Field; 
                if (!ExcludedFields.Contains(Fields.LastLumpSumType) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastLumpSumType))) template.LastLumpSumType=ParentEntity.LastLumpSumType; 
                if (!ExcludedFields.Contains(Fields.LastperiodLastSspDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LastperiodLastSspDate))) template.LastperiodLastSspDate=ParentEntity.LastperiodLastSspDate; 
                if (!ExcludedFields.Contains(Fields.LatePayeReason) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LatePayeReason))) template.LatePayeReason=ParentEntity.LatePayeReason; 
                // When IncludedFields is not empty but none of its entries matches a line in this
                // method, every condition is false and the call changes nothing on template. No
                // error is raised for entries that are not acted on.
                if (!ExcludedFields.Contains(Fields.LeaveDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaveDate))) template.LeaveDate=ParentEntity.LeaveDate; 
                if (!ExcludedFields.Contains(Fields.LeaveDatePreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LeaveDatePreviousEmp))) template.LeaveDatePreviousEmp=ParentEntity.LeaveDatePreviousEmp; 
                if (!ExcludedFields.Contains(Fields.LowerEarningsLimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LowerEarningsLimit))) template.LowerEarningsLimit=ParentEntity.LowerEarningsLimit; 
                if (!ExcludedFields.Contains(Fields.LumpSumTypesThisYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LumpSumTypesThisYear))) template.LumpSumTypesThisYear=ParentEntity.LumpSumTypesThisYear; 
                if (!ExcludedFields.Contains(Fields.LvrPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LvrPeriod))) template.LvrPeriod=ParentEntity.LvrPeriod; 
                if (!ExcludedFields.Contains(Fields.LvrSetCurrPrd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LvrSetCurrPrd))) template.LvrSetCurrPrd=ParentEntity.LvrSetCurrPrd; 
                if (!ExcludedFields.Contains(Fields.LvrStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.LvrStatus))) template.LvrStatus=ParentEntity.LvrStatus; 
                // Memo is assigned whole, so a partial merge of text from both records is not
                // possible through Into. Either the target's memo is replaced or it is left
                // exactly as it was.
                if (!ExcludedFields.Contains(Fields.Memo) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Memo))) template.Memo=ParentEntity.Memo; 
                // NatInsNumber is copied whenever it passes the test, the same as PassportNumber
                // further down. An empty-list copy duplicates both identifiers onto template, so
                // they must be excluded explicitly when the target should keep its own.
                if (!ExcludedFields.Contains(Fields.NatInsNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NatInsNumber))) template.NatInsNumber=ParentEntity.NatInsNumber; 
                // An entry found in both lists is not copied: ExcludedFields is tested first and
                // its false result ends the condition before IncludedFields is consulted. With
                // IncludedFields = {NewEmployeeFlag} and ExcludedFields = {NewEmployeeFlag}, this
                // line does nothing.
                if (!ExcludedFields.Contains(Fields.NewEmployeeFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NewEmployeeFlag))) template.NewEmployeeFlag=ParentEntity.NewEmployeeFlag; 
                if (!ExcludedFields.Contains(Fields.NiableEarningsToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiableEarningsToDate))) template.NiableEarningsToDate=ParentEntity.NiableEarningsToDate; 
                if (!ExcludedFields.Contains(Fields.NiableEarningsToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiableEarningsToDateThisPeriod))) template.NiableEarningsToDateThisPeriod=ParentEntity.NiableEarningsToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.NiAdjustedThisTaxYear) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiAdjustedThisTaxYear))) template.NiAdjustedThisTaxYear=ParentEntity.NiAdjustedThisTaxYear; 
                if (!ExcludedFields.Contains(Fields.NiCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiCode))) template.NiCode=ParentEntity.NiCode; 
                if (!ExcludedFields.Contains(Fields.NiOnlyItems) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NiOnlyItems))) template.NiOnlyItems=ParentEntity.NiOnlyItems; 
                if (!ExcludedFields.Contains(Fields.NonStatDedThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NonStatDedThisPeriod))) template.NonStatDedThisPeriod=ParentEntity.NonStatDedThisPeriod; 
                if (!ExcludedFields.Contains(Fields.NorthernIrelandEmployee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NorthernIrelandEmployee))) template.NorthernIrelandEmployee=ParentEntity.NorthernIrelandEmployee; 
                if (!ExcludedFields.Contains(Fields.NotNetPayPenThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotNetPayPenThisPeriod))) template.NotNetPayPenThisPeriod=ParentEntity.NotNetPayPenThisPeriod; 
                if (!ExcludedFields.Contains(Fields.NotNetPayPenToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotNetPayPenToDate))) template.NotNetPayPenToDate=ParentEntity.NotNetPayPenToDate; 
                if (!ExcludedFields.Contains(Fields.NotNetPayPenToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NotNetPayPenToDateThisPeriod))) template.NotNetPayPenToDateThisPeriod=ParentEntity.NotNetPayPenToDateThisPeriod; 
                // The NumberWaitDays and NumberWeeksSsp pairs follow the same ToDate and
                // ToDateThisPeriod split used throughout. Each member of a pair is its own entry,
                // so a caller copying running totals usually has to name both members to keep them
                // matching on template.
                if (!ExcludedFields.Contains(Fields.NumberWaitDaysToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberWaitDaysToDate))) template.NumberWaitDaysToDate=ParentEntity.NumberWaitDaysToDate; 
                if (!ExcludedFields.Contains(Fields.NumberWaitDaysToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberWaitDaysToDateThisPeriod))) template.NumberWaitDaysToDateThisPeriod=ParentEntity.NumberWaitDaysToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.NumberWeeksSspToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberWeeksSspToDate))) template.NumberWeeksSspToDate=ParentEntity.NumberWeeksSspToDate; 
                if (!ExcludedFields.Contains(Fields.NumberWeeksSspToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.NumberWeeksSspToDateThisPeriod))) template.NumberWeeksSspToDateThisPeriod=ParentEntity.NumberWeeksSspToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.OccPenOrAnnuity) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OccPenOrAnnuity))) template.OccPenOrAnnuity=ParentEntity.OccPenOrAnnuity; 
                if (!ExcludedFields.Contains(Fields.OfficeNumberPrevEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OfficeNumberPrevEmp))) template.OfficeNumberPrevEmp=ParentEntity.OfficeNumberPrevEmp; 
                if (!ExcludedFields.Contains(Fields.OfficeReferencePreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OfficeReferencePreviousEmp))) template.OfficeReferencePreviousEmp=ParentEntity.OfficeReferencePreviousEmp; 
                if (!ExcludedFields.Contains(Fields.OffPayrollWorker) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OffPayrollWorker))) template.OffPayrollWorker=ParentEntity.OffPayrollWorker; 
                if (!ExcludedFields.Contains(Fields.OnlyPersonnelFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OnlyPersonnelFlag))) template.OnlyPersonnelFlag=ParentEntity.OnlyPersonnelFlag; 
                if (!ExcludedFields.Contains(Fields.OvrFlag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.OvrFlag))) template.OvrFlag=ParentEntity.OvrFlag; 
                // The P11d, P45, P453 and P46 entries are independent flags and values. Copying
                // P45Done, for example, does not carry P45StatusPreviousEmp or PayAsShownOnP45
                // with it, and each must be named if IncludedFields is used.
                if (!ExcludedFields.Contains(Fields.P11dRequired) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P11dRequired))) template.P11dRequired=ParentEntity.P11dRequired; 
                if (!ExcludedFields.Contains(Fields.P453Produced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P453Produced))) template.P453Produced=ParentEntity.P453Produced; 
                if (!ExcludedFields.Contains(Fields.P45Done) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P45Done))) template.P45Done=ParentEntity.P45Done; 
                if (!ExcludedFields.Contains(Fields.P45StatusPreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P45StatusPreviousEmp))) template.P45StatusPreviousEmp=ParentEntity.P45StatusPreviousEmp; 
                if (!ExcludedFields.Contains(Fields.P46PenExpatProduced) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P46PenExpatProduced))) template.P46PenExpatProduced=ParentEntity.P46PenExpatProduced; 
                if (!ExcludedFields.Contains(Fields.P46StatementClassPreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.P46StatementClassPreviousEmp))) template.P46StatementClassPreviousEmp=ParentEntity.P46StatementClassPreviousEmp; 
                if (!ExcludedFields.Contains(Fields.PassportNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PassportNumber))) template.PassportNumber=ParentEntity.PassportNumber; 
                if (!ExcludedFields.Contains(Fields.PayAfterLeave) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayAfterLeave))) template.PayAfterLeave=ParentEntity.PayAfterLeave; 
                if (!ExcludedFields.Contains(Fields.PayAfterStatDedThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayAfterStatDedThisPeriod))) template.PayAfterStatDedThisPeriod=ParentEntity.PayAfterStatDedThisPeriod; 
                if (!ExcludedFields.Contains(Fields.PayAsShownOnP45) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayAsShownOnP45))) template.PayAsShownOnP45=ParentEntity.PayAsShownOnP45; 
                // Calling Into again with the same request and an unchanged ParentEntity assigns
                // the same values again, so repeating the call leaves template as it was after the
                // first call. Changing the lists between calls only adds or skips assignments; it
                // never undoes an earlier copy.
                if (!ExcludedFields.Contains(Fields.Payee) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Payee))) template.Payee=ParentEntity.Payee; 
                // PayFrequency and PayrollGroupCode are copied independently of the pay totals. A
                // caller can move a record's grouping onto the target without touching any of the
                // period or to-date amounts by naming just these two entries.
                if (!ExcludedFields.Contains(Fields.PayFrequency) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayFrequency))) template.PayFrequency=ParentEntity.PayFrequency; 
                if (!ExcludedFields.Contains(Fields.PayNoTaxOrNiThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayNoTaxOrNiThisPeriod))) template.PayNoTaxOrNiThisPeriod=ParentEntity.PayNoTaxOrNiThisPeriod; 
                if (!ExcludedFields.Contains(Fields.PayrollGroupCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PayrollGroupCode))) template.PayrollGroupCode=ParentEntity.PayrollGroupCode; 
                if (!ExcludedFields.Contains(Fields.PenCommExcess) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PenCommExcess))) template.PenCommExcess=ParentEntity.PenCommExcess; 
                if (!ExcludedFields.Contains(Fields.PensionDeathBenefit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionDeathBenefit))) template.PensionDeathBenefit=ParentEntity.PensionDeathBenefit; 
                if (!ExcludedFields.Contains(Fields.PensionPayToNonIndv) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionPayToNonIndv))) template.PensionPayToNonIndv=ParentEntity.PensionPayToNonIndv; 
                if (!ExcludedFields.Contains(Fields.PensionSeriousIllHealth) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PensionSeriousIllHealth))) template.PensionSeriousIllHealth=ParentEntity.PensionSeriousIllHealth; 
                if (!ExcludedFields.Contains(Fields.PiwEndDateToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PiwEndDateToDate))) template.PiwEndDateToDate=ParentEntity.PiwEndDateToDate; 
                if (!ExcludedFields.Contains(Fields.PiwEndDateToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PiwEndDateToDateThisPeriod))) template.PiwEndDateToDateThisPeriod=ParentEntity.PiwEndDateToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.PiwStartDateToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PiwStartDateToDate))) template.PiwStartDateToDate=ParentEntity.PiwStartDateToDate; 
                if (!ExcludedFields.Contains(Fields.PiwStartDateToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PiwStartDateToDateThisPeriod))) template.PiwStartDateToDateThisPeriod=ParentEntity.PiwStartDateToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.PlaceOfWork) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PlaceOfWork))) template.PlaceOfWork=ParentEntity.PlaceOfWork; 
                // PostCode and CountryOfAddress are separate from the five address lines. A full
                // address copy through IncludedFields must name all seven entries. With an empty
                // IncludedFields, excluding any one of them leaves that part of the target's
                // address in place.
                if (!ExcludedFields.Contains(Fields.PostCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostCode))) template.PostCode=ParentEntity.PostCode; 
                if (!ExcludedFields.Contains(Fields.PostGradBroughtForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostGradBroughtForward))) template.PostGradBroughtForward=ParentEntity.PostGradBroughtForward; 
                if (!ExcludedFields.Contains(Fields.PostGradCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostGradCarryForward))) template.PostGradCarryForward=ParentEntity.PostGradCarryForward; 
                if (!ExcludedFields.Contains(Fields.PostGradLoan) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostGradLoan))) template.PostGradLoan=ParentEntity.PostGradLoan; 
                if (!ExcludedFields.Contains(Fields.PostGradThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PostGradThisPeriod))) template.PostGradThisPeriod=ParentEntity.PostGradThisPeriod; 
                if (!ExcludedFields.Contains(Fields.PreviousPrdEmployeeReference) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousPrdEmployeeReference))) template.PreviousPrdEmployeeReference=ParentEntity.PreviousPrdEmployeeReference; 
                // The three PreviousScon slots are copied slot for slot, with no reordering. The
                // slot numbers on template always match the slot numbers read from ParentEntity
                // for whichever slots pass the test.
                if (!ExcludedFields.Contains(Fields.PreviousScon1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousScon1))) template.PreviousScon1=ParentEntity.PreviousScon1; 
                if (!ExcludedFields.Contains(Fields.PreviousScon2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousScon2))) template.PreviousScon2=ParentEntity.PreviousScon2; 
                if (!ExcludedFields.Contains(Fields.PreviousScon3) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PreviousScon3))) template.PreviousScon3=ParentEntity.PreviousScon3; 
                if (!ExcludedFields.Contains(Fields.ProfileNumber) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ProfileNumber))) template.ProfileNumber=ParentEntity.ProfileNumber; 
                if (!ExcludedFields.Contains(Fields.PssPayslipOnly) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssPayslipOnly))) template.PssPayslipOnly=ParentEntity.PssPayslipOnly; 
                if (!ExcludedFields.Contains(Fields.PssRetainIndicator) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PssRetainIndicator))) template.PssRetainIndicator=ParentEntity.PssRetainIndicator; 
                if (!ExcludedFields.Contains(Fields.PwxDepartmentCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxDepartmentCode))) template.PwxDepartmentCode=ParentEntity.PwxDepartmentCode; 
                if (!ExcludedFields.Contains(Fields.PwxUniqueId) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.PwxUniqueId))) template.PwxUniqueId=ParentEntity.PwxUniqueId; 
                if (!ExcludedFields.Contains(Fields.QualAeEarningsLastperiod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualAeEarningsLastperiod))) template.QualAeEarningsLastperiod=ParentEntity.QualAeEarningsLastperiod; 
                if (!ExcludedFields.Contains(Fields.QualAeEarningsThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.QualAeEarningsThisPeriod))) template.QualAeEarningsThisPeriod=ParentEntity.QualAeEarningsThisPeriod; 
                if (!ExcludedFields.Contains(Fields.RecentlyBereaved) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecentlyBereaved))) template.RecentlyBereaved=ParentEntity.RecentlyBereaved; 
                // RecordStatus is copied like any other property unless excluded. An empty-list
                // copy therefore gives template the source's status value along with everything
                // else.
                if (!ExcludedFields.Contains(Fields.RecordStatus) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus=ParentEntity.RecordStatus; 
                if (!ExcludedFields.Contains(Fields.RoundingBroughtForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RoundingBroughtForward))) template.RoundingBroughtForward=ParentEntity.RoundingBroughtForward; 
                if (!ExcludedFields.Contains(Fields.RoundingCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.RoundingCarryForward))) template.RoundingCarryForward=ParentEntity.RoundingCarryForward; 
                if (!ExcludedFields.Contains(Fields.SapToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SapToDate))) template.SapToDate=ParentEntity.SapToDate; 
                if (!ExcludedFields.Contains(Fields.SapToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SapToDateThisPeriod))) template.SapToDateThisPeriod=ParentEntity.SapToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.Sex) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Sex))) template.Sex=ParentEntity.Sex; 
                if (!ExcludedFields.Contains(Fields.ShppAdoptToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppAdoptToDate))) template.ShppAdoptToDate=ParentEntity.ShppAdoptToDate; 
                if (!ExcludedFields.Contains(Fields.ShppAdoptToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppAdoptToDateThisPeriod))) template.ShppAdoptToDateThisPeriod=ParentEntity.ShppAdoptToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.ShppBirthToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppBirthToDate))) template.ShppBirthToDate=ParentEntity.ShppBirthToDate; 
                if (!ExcludedFields.Contains(Fields.ShppBirthToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ShppBirthToDateThisPeriod))) template.ShppBirthToDateThisPeriod=ParentEntity.ShppBirthToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.SncpToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SncpToDate))) template.SncpToDate=ParentEntity.SncpToDate; 
                if (!ExcludedFields.Contains(Fields.SncpToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SncpToDateThisPeriod))) template.SncpToDateThisPeriod=ParentEntity.SncpToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.SpbpToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpToDate))) template.SpbpToDate=ParentEntity.SpbpToDate; 
                if (!ExcludedFields.Contains(Fields.SpbpToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SpbpToDateThisPeriod))) template.SpbpToDateThisPeriod=ParentEntity.SpbpToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.SppAdoptionToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppAdoptionToDate))) template.SppAdoptionToDate=ParentEntity.SppAdoptionToDate; 
                if (!ExcludedFields.Contains(Fields.SppAdoptionToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppAdoptionToDateThisPeriod))) template.SppAdoptionToDateThisPeriod=ParentEntity.SppAdoptionToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.SppBirthToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppBirthToDate))) template.SppBirthToDate=ParentEntity.SppBirthToDate; 
                if (!ExcludedFields.Contains(Fields.SppBirthToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SppBirthToDateThisPeriod))) template.SppBirthToDateThisPeriod=ParentEntity.SppBirthToDateThisPeriod; 
                // Ssp1CalculationGrossPay to Ssp8CalculationGrossPay are eight separate entries.
                // IncludedFields = {Ssp3CalculationGrossPay} copies only the third. Copying the
                // whole set through IncludedFields needs all eight named, while an empty
                // IncludedFields copies all eight unless some are excluded.
                if (!ExcludedFields.Contains(Fields.Ssp1CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp1CalculationGrossPay))) template.Ssp1CalculationGrossPay=ParentEntity.Ssp1CalculationGrossPay; 
                if (!ExcludedFields.Contains(Fields.Ssp2CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp2CalculationGrossPay))) template.Ssp2CalculationGrossPay=ParentEntity.Ssp2CalculationGrossPay; 
                if (!ExcludedFields.Contains(Fields.Ssp3CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp3CalculationGrossPay))) template.Ssp3CalculationGrossPay=ParentEntity.Ssp3CalculationGrossPay; 
                if (!ExcludedFields.Contains(Fields.Ssp4CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp4CalculationGrossPay))) template.Ssp4CalculationGrossPay=ParentEntity.Ssp4CalculationGrossPay; 
                if (!ExcludedFields.Contains(Fields.Ssp5CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp5CalculationGrossPay))) template.Ssp5CalculationGrossPay=ParentEntity.Ssp5CalculationGrossPay; 
                if (!ExcludedFields.Contains(Fields.Ssp6CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp6CalculationGrossPay))) template.Ssp6CalculationGrossPay=ParentEntity.Ssp6CalculationGrossPay; 
                if (!ExcludedFields.Contains(Fields.Ssp7CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp7CalculationGrossPay))) template.Ssp7CalculationGrossPay=ParentEntity.Ssp7CalculationGrossPay; 
                if (!ExcludedFields.Contains(Fields.Ssp8CalculationGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Ssp8CalculationGrossPay))) template.Ssp8CalculationGrossPay=ParentEntity.Ssp8CalculationGrossPay; 
                // The remaining Ssp entries (SspablePay, the average-earnings pair,
                // SspLinkLettStart, the Piw pair and SspRate) are unrelated to each other here.
                // Each follows only its own entry in the two lists.
                if (!ExcludedFields.Contains(Fields.SspablePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspablePay))) template.SspablePay=ParentEntity.SspablePay; 
                if (!ExcludedFields.Contains(Fields.SspAverageEarningsToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspAverageEarningsToDate))) template.SspAverageEarningsToDate=ParentEntity.SspAverageEarningsToDate; 
                if (!ExcludedFields.Contains(Fields.SspAverageEarningsToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspAverageEarningsToDateThisPeriod))) template.SspAverageEarningsToDateThisPeriod=ParentEntity.SspAverageEarningsToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.SspLinkLettStart) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspLinkLettStart))) template.SspLinkLettStart=ParentEntity.SspLinkLettStart; 
                if (!ExcludedFields.Contains(Fields.SspPayblPiwToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspPayblPiwToDate))) template.SspPayblPiwToDate=ParentEntity.SspPayblPiwToDate; 
                if (!ExcludedFields.Contains(Fields.SspPayblPiwToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspPayblPiwToDateThisPeriod))) template.SspPayblPiwToDateThisPeriod=ParentEntity.SspPayblPiwToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.SspRate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.SspRate))) template.SspRate=ParentEntity.SspRate; 
                if (!ExcludedFields.Contains(Fields.StandAloneLumpSum) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StandAloneLumpSum))) template.StandAloneLumpSum=ParentEntity.StandAloneLumpSum; 
                // StartDate is copied independently of LeaveDate, so copying one without the other
                // can leave template holding a start date from the source and a leave date of its
                // own.
                if (!ExcludedFields.Contains(Fields.StartDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StartDate))) template.StartDate=ParentEntity.StartDate; 
                if (!ExcludedFields.Contains(Fields.StudentLoanBroughtForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanBroughtForward))) template.StudentLoanBroughtForward=ParentEntity.StudentLoanBroughtForward; 
                if (!ExcludedFields.Contains(Fields.StudentLoanCarryForward) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanCarryForward))) template.StudentLoanCarryForward=ParentEntity.StudentLoanCarryForward; 
                // Only the student loan plan properties named in these four lines are copied by
                // Into. StudentLoanBroughtForward, StudentLoanCarryForward and
                // StudentLoanThisPeriod sit beside them as separate entries and are not implied by
                // including a plan.
                if (!ExcludedFields.Contains(Fields.StudentLoanPlan1) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan1))) template.StudentLoanPlan1=ParentEntity.StudentLoanPlan1; 
                if (!ExcludedFields.Contains(Fields.StudentLoanPlan2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan2))) template.StudentLoanPlan2=ParentEntity.StudentLoanPlan2; 
                if (!ExcludedFields.Contains(Fields.StudentLoanPlan4) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan4))) template.StudentLoanPlan4=ParentEntity.StudentLoanPlan4; 
                if (!ExcludedFields.Contains(Fields.StudentLoanPlan5) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanPlan5))) template.StudentLoanPlan5=ParentEntity.StudentLoanPlan5; 
                if (!ExcludedFields.Contains(Fields.StudentLoanThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.StudentLoanThisPeriod))) template.StudentLoanThisPeriod=ParentEntity.StudentLoanThisPeriod; 
                if (!ExcludedFields.Contains(Fields.Surname) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Surname))) template.Surname=ParentEntity.Surname; 
                if (!ExcludedFields.Contains(Fields.TaxAsShownOnP45) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxAsShownOnP45))) template.TaxAsShownOnP45=ParentEntity.TaxAsShownOnP45; 
                // TaxCode and TaxCodeAtPrevPeriod are separate entries, as are Week1AtPrevPeriod
                // and Wk1Mth1Flag below. Copying the current code alone leaves the target's
                // previous-period code as it was.
                if (!ExcludedFields.Contains(Fields.TaxCode) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCode))) template.TaxCode=ParentEntity.TaxCode; 
                if (!ExcludedFields.Contains(Fields.TaxCodeAtPrevPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxCodeAtPrevPeriod))) template.TaxCodeAtPrevPeriod=ParentEntity.TaxCodeAtPrevPeriod; 
                if (!ExcludedFields.Contains(Fields.TaxNotDeducted) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxNotDeducted))) template.TaxNotDeducted=ParentEntity.TaxNotDeducted; 
                if (!ExcludedFields.Contains(Fields.TaxPaidPreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxPaidPreviousEmp))) template.TaxPaidPreviousEmp=ParentEntity.TaxPaidPreviousEmp; 
                if (!ExcludedFields.Contains(Fields.Taxpayer) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Taxpayer))) template.Taxpayer=ParentEntity.Taxpayer; 
                if (!ExcludedFields.Contains(Fields.TaxRefundWithheldToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxRefundWithheldToDate))) template.TaxRefundWithheldToDate=ParentEntity.TaxRefundWithheldToDate; 
                if (!ExcludedFields.Contains(Fields.TaxRefundWithheldToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TaxRefundWithheldToDateThisPeriod))) template.TaxRefundWithheldToDateThisPeriod=ParentEntity.TaxRefundWithheldToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.ThirteenWeekAveragePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThirteenWeekAveragePay))) template.ThirteenWeekAveragePay=ParentEntity.ThirteenWeekAveragePay; 
                // The ThisPeriod block runs through ThisPeriodTaxablePay, and each amount is an
                // independent entry. IncludedFields = {ThisPeriodGrossPay, TotalGrossPayToDate}
                // copies exactly those two and leaves every other period and to-date figure on
                // template unchanged.
                if (!ExcludedFields.Contains(Fields.ThisPeriodAbsDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodAbsDays))) template.ThisPeriodAbsDays=ParentEntity.ThisPeriodAbsDays; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodContractedOutNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodContractedOutNi))) template.ThisPeriodContractedOutNi=ParentEntity.ThisPeriodContractedOutNi; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodContractedOutNiablePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodContractedOutNiablePay))) template.ThisPeriodContractedOutNiablePay=ParentEntity.ThisPeriodContractedOutNiablePay; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodEmployeesComp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodEmployeesComp))) template.ThisPeriodEmployeesComp=ParentEntity.ThisPeriodEmployeesComp; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodEmployeesNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodEmployeesNi))) template.ThisPeriodEmployeesNi=ParentEntity.ThisPeriodEmployeesNi; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodEmployersComp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodEmployersComp))) template.ThisPeriodEmployersComp=ParentEntity.ThisPeriodEmployersComp; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodEmployersNi) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodEmployersNi))) template.ThisPeriodEmployersNi=ParentEntity.ThisPeriodEmployersNi; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodGrossPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodGrossPay))) template.ThisPeriodGrossPay=ParentEntity.ThisPeriodGrossPay; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodHolidays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodHolidays))) template.ThisPeriodHolidays=ParentEntity.ThisPeriodHolidays; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodLastSspDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodLastSspDate))) template.ThisPeriodLastSspDate=ParentEntity.ThisPeriodLastSspDate; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodNetPay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodNetPay))) template.ThisPeriodNetPay=ParentEntity.ThisPeriodNetPay; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodNiablePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodNiablePay))) template.ThisPeriodNiablePay=ParentEntity.ThisPeriodNiablePay; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodPension) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodPension))) template.ThisPeriodPension=ParentEntity.ThisPeriodPension; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodPensionable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodPensionable))) template.ThisPeriodPensionable=ParentEntity.ThisPeriodPensionable; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodTax) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodTax))) template.ThisPeriodTax=ParentEntity.ThisPeriodTax; 
                if (!ExcludedFields.Contains(Fields.ThisPeriodTaxablePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ThisPeriodTaxablePay))) template.ThisPeriodTaxablePay=ParentEntity.ThisPeriodTaxablePay; 
                if (!ExcludedFields.Contains(Fields.Title) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Title))) template.Title=ParentEntity.Title; 
                // The ToDate entries are followed further down by ToDateThisPeriod counterparts.
                // Each pair is two separate entries, and including ToDateTaxPaid does not copy
                // ToDateThisPeriodTaxPaid.
                if (!ExcludedFields.Contains(Fields.ToDateAbsDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateAbsDays))) template.ToDateAbsDays=ParentEntity.ToDateAbsDays; 
                if (!ExcludedFields.Contains(Fields.ToDateCharityPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateCharityPaid))) template.ToDateCharityPaid=ParentEntity.ToDateCharityPaid; 
                if (!ExcludedFields.Contains(Fields.ToDateHolidayDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateHolidayDays))) template.ToDateHolidayDays=ParentEntity.ToDateHolidayDays; 
                if (!ExcludedFields.Contains(Fields.ToDatePensionable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDatePensionable))) template.ToDatePensionable=ParentEntity.ToDatePensionable; 
                if (!ExcludedFields.Contains(Fields.ToDatePensionPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDatePensionPaid))) template.ToDatePensionPaid=ParentEntity.ToDatePensionPaid; 
                if (!ExcludedFields.Contains(Fields.ToDateSmpReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateSmpReceived))) template.ToDateSmpReceived=ParentEntity.ToDateSmpReceived; 
                if (!ExcludedFields.Contains(Fields.ToDateSspDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateSspDays))) template.ToDateSspDays=ParentEntity.ToDateSspDays; 
                if (!ExcludedFields.Contains(Fields.ToDateSspReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateSspReceived))) template.ToDateSspReceived=ParentEntity.ToDateSspReceived; 
                if (!ExcludedFields.Contains(Fields.ToDateTaxablePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateTaxablePay))) template.ToDateTaxablePay=ParentEntity.ToDateTaxablePay; 
                if (!ExcludedFields.Contains(Fields.ToDateTaxPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateTaxPaid))) template.ToDateTaxPaid=ParentEntity.ToDateTaxPaid; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodAbsDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodAbsDays))) template.ToDateThisPeriodAbsDays=ParentEntity.ToDateThisPeriodAbsDays; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodCharityPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodCharityPaid))) template.ToDateThisPeriodCharityPaid=ParentEntity.ToDateThisPeriodCharityPaid; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodHoliday) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodHoliday))) template.ToDateThisPeriodHoliday=ParentEntity.ToDateThisPeriodHoliday; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodPensionable) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodPensionable))) template.ToDateThisPeriodPensionable=ParentEntity.ToDateThisPeriodPensionable; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodPensionPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodPensionPaid))) template.ToDateThisPeriodPensionPaid=ParentEntity.ToDateThisPeriodPensionPaid; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodSmpReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodSmpReceived))) template.ToDateThisPeriodSmpReceived=ParentEntity.ToDateThisPeriodSmpReceived; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodSspDays) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodSspDays))) template.ToDateThisPeriodSspDays=ParentEntity.ToDateThisPeriodSspDays; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodSspReceived) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodSspReceived))) template.ToDateThisPeriodSspReceived=ParentEntity.ToDateThisPeriodSspReceived; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodTaxablePay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodTaxablePay))) template.ToDateThisPeriodTaxablePay=ParentEntity.ToDateThisPeriodTaxablePay; 
                if (!ExcludedFields.Contains(Fields.ToDateThisPeriodTaxPaid) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.ToDateThisPeriodTaxPaid))) template.ToDateThisPeriodTaxPaid=ParentEntity.ToDateThisPeriodTaxPaid; 
                // The Total entries follow the same independent pattern. TotalGrossPayToDate and
                // TotalGrossPayTptd are separate properties with separate entries, so one can be
                // copied without the other.
                if (!ExcludedFields.Contains(Fields.TotalAdditionalPayToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalAdditionalPayToDate))) template.TotalAdditionalPayToDate=ParentEntity.TotalAdditionalPayToDate; 
                if (!ExcludedFields.Contains(Fields.TotalAdditionalPayToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalAdditionalPayToDateThisPeriod))) template.TotalAdditionalPayToDateThisPeriod=ParentEntity.TotalAdditionalPayToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.TotalFreePayToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalFreePayToDate))) template.TotalFreePayToDate=ParentEntity.TotalFreePayToDate; 
                if (!ExcludedFields.Contains(Fields.TotalFreePayToDateThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalFreePayToDateThisPeriod))) template.TotalFreePayToDateThisPeriod=ParentEntity.TotalFreePayToDateThisPeriod; 
                if (!ExcludedFields.Contains(Fields.TotalGrossPayToDate) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalGrossPayToDate))) template.TotalGrossPayToDate=ParentEntity.TotalGrossPayToDate; 
                if (!ExcludedFields.Contains(Fields.TotalGrossPayTptd) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalGrossPayTptd))) template.TotalGrossPayTptd=ParentEntity.TotalGrossPayTptd; 
                if (!ExcludedFields.Contains(Fields.TotalTrivCommPayThisPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TotalTrivCommPayThisPeriod))) template.TotalTrivCommPayThisPeriod=ParentEntity.TotalTrivCommPayThisPeriod; 
                // TPGrossPay2 and UELimit are copied only on their own entries. Nothing here
                // derives or recalculates one value from another; every property on template takes
                // the value read from the same-named property on ParentEntity.
                if (!ExcludedFields.Contains(Fields.TPGrossPay2) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.TPGrossPay2))) template.TPGrossPay2=ParentEntity.TPGrossPay2; 
                if (!ExcludedFields.Contains(Fields.UELimit) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UELimit))) template.UELimit=ParentEntity.UELimit; 
                if (!ExcludedFields.Contains(Fields.UnpaidAbsence) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.UnpaidAbsence))) template.UnpaidAbsence=ParentEntity.UnpaidAbsence; 
                if (!ExcludedFields.Contains(Fields.VeteranFirstDay) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.VeteranFirstDay))) template.VeteranFirstDay=ParentEntity.VeteranFirstDay; 
                // Week1AtPrevPeriod and Wk1Mth1Flag are tested alone, as are the Wk1Mth1
                // previous-employment entries that follow. Copying the current flag does not bring
                // the previous-employment values along.
                if (!ExcludedFields.Contains(Fields.Week1AtPrevPeriod) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Week1AtPrevPeriod))) template.Week1AtPrevPeriod=ParentEntity.Week1AtPrevPeriod; 
                if (!ExcludedFields.Contains(Fields.Wk1Mth1Flag) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Wk1Mth1Flag))) template.Wk1Mth1Flag=ParentEntity.Wk1Mth1Flag; 
                if (!ExcludedFields.Contains(Fields.Wk1Mth1PreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Wk1Mth1PreviousEmp))) template.Wk1Mth1PreviousEmp=ParentEntity.Wk1Mth1PreviousEmp; 
                if (!ExcludedFields.Contains(Fields.Wk1Mth1TypePreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.Wk1Mth1TypePreviousEmp))) template.Wk1Mth1TypePreviousEmp=ParentEntity.Wk1Mth1TypePreviousEmp; 
                // This is the last statement. A PayrollEmployee property without a statement in
                // this method is never copied by Into, whatever the lists hold. Adding a property
                // to the model therefore means adding a line here with the same two-list test and
                // a matching Fields entry.
                if (!ExcludedFields.Contains(Fields.WkMthNoPreviousEmp) && (IncludedFields.Count == 0 || IncludedFields.Contains(Fields.WkMthNoPreviousEmp))) template.WkMthNoPreviousEmp=ParentEntity.WkMthNoPreviousEmp; 
            }
        }
    }
}
