/*
 * Adds to PayrollEmployee a way to turn a copy request into a new PayrollEmployee, plus an enum of
 * field identifiers. AsPayrollEmployee chooses how to build the new entity from the type of
 * ParentEntity's context. It then hands that entity to Into and returns the same object, so what
 * the caller gets depends on Into having run on it. Fields is a plain enum with no explicit
 * values, so its members are numbered by their position.
 */
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
	public partial class PayrollEmployee: CoreModelClass
	{
		public partial class PayrollEmployeeCopyRecordRequest
		{
			/// <summary>
			/// Returns the very object that was passed to Into, not a copy of it. Whatever Into
			/// sets on the entity is what the caller sees.
			/// </summary>
			public PayrollEmployee AsPayrollEmployee()
			{
				// Left unassigned here. Both branches of the following if assign it, which
				// satisfies the compiler's definite-assignment rule before Into uses it.
				PayrollEmployee NewEntity;

				// The is check guards the as cast on the next line. The cast is only reached when
				// the context really is a CompanyDatabase, so GetNewPayrollEmployee is never
				// called through a null reference. Any other context, including a null one (is
				// yields false for null), takes the else branch and uses the parameterless
				// constructor instead.
				if (ParentEntity.ParentContext is CompanyDatabase)
					NewEntity = (ParentEntity.ParentContext as CompanyDatabase).GetNewPayrollEmployee(false, true);
				else
					NewEntity = new PayrollEmployee();

				// Runs after either branch has created the entity, so both construction paths go
				// through the same Into step before the entity is returned.
				Into(NewEntity);

				return NewEntity;
			}
		}

		/// <summary>
		/// Members get implicit int values starting at 0 in declared order, so AddressLine1 is 0
		/// and AddressLine2 is 1. Inserting, removing or reordering a member shifts the number of
		/// every member after it. That matters wherever a Fields value is stored, compared or cast
		/// as an int.
		/// </summary>
		public enum Fields
		{
			AddressLine1, AddressLine2, AddressLine3, AddressLine4, AddressLine5, AeEarningsLastperiod, AeEarningsThisPeriod, AeTrigEarningsLastperiod,
			AeTrigEarningsThisPeriod, AmendmentDate, AmendmentTime, AmendmentUser, AnnualPension, Apprentice, AppropriatePersonalPension, AutopayCode,
			BankAccountNumber, BankSortCode, BenfTaxedToDate, BenfTaxedToDateThisPeriod, BirthDate, BuildingSocietyRollNumber, ChequeNumber, Class1aNicToDate,
			Class1aNicToDateThisPeriod, CountryOfAddress, CreationDate, CreationTime, CreationUser, CurrentScon, Deceased, DefaultNominalDepartmentCode,
			DefaultNominalProjectCode, DeptCostCode, DirectorsDateOfAppointment, DirFlag, DirStartPeriod, DpsChangeThisPeriod, EarningsUpToLelThisPeriod,
			EarningsUpToThrThisPeriod, EarningsUpToUapThisPeriod, EarningsUpToUelThisPeriod, EeaOrCommonIndicator, EesNiAdjustmentThisPeriod, EmployeeNiRefundThisPeriod,
			EmployeeOnTradeDispue, EmployeeReference, EmployeeSnapshotFilename, EmployeesNiToDate, EmployeesNiToDateThisPeriod, EmployersNiToDate, EmployersNiToDateThisPeriod,
			Epm6Indicator, ErsNiAdjustmentThisPeriod, FinalTaxCodePreviousEmp, FirstFpsSubmitted, FlagForCsvFile, FlexPensionAccess, Forenames, FreeportRelief,
			GrossPayPreviousEmp, HolAverageDays, HolidayDaysFlag, HolidayEntitlement, HolIndicator, HolLastPeriod, HoursWorked, IrregularPayment, IzenrRelief,
			Key1Field, Key2Field, Key3Field, Key4Field, LastLumpSumType, LastperiodLastSspDate, LatePayeReason, LeaveDate, LeaveDatePreviousEmp, LowerEarningsLimit,
			LumpSumTypesThisYear, LvrPeriod, LvrSetCurrPrd, LvrStatus, Memo, NatInsNumber, NewEmployeeFlag, NiableEarningsToDate, NiableEarningsToDateThisPeriod,
			NiAdjustedThisTaxYear, NiCode, NiOnlyItems, NonStatDedThisPeriod, NorthernIrelandEmployee, NotNetPayPenThisPeriod, NotNetPayPenToDate, NotNetPayPenToDateThisPeriod,
			NumberWaitDaysToDate, NumberWaitDaysToDateThisPeriod, NumberWeeksSspToDate, NumberWeeksSspToDateThisPeriod, OccPenOrAnnuity, OfficeNumberPrevEmp,
			OfficeReferencePreviousEmp, OffPayrollWorker, OnlyPersonnelFlag, OvrFlag, P11dRequired, P453Produced, P45Done, P45StatusPreviousEmp, P46PenExpatProduced,
			P46StatementClassPreviousEmp, PassportNumber, PayAfterLeave, PayAfterStatDedThisPeriod, PayAsShownOnP45, Payee, PayFrequency, PayNoTaxOrNiThisPeriod,
			PayrollGroupCode, PenCommExcess, PensionDeathBenefit, PensionPayToNonIndv, PensionSeriousIllHealth, PiwEndDateToDate, PiwEndDateToDateThisPeriod,
			PiwStartDateToDate, PiwStartDateToDateThisPeriod, PlaceOfWork, PostCode, PostGradBroughtForward, PostGradCarryForward, PostGradLoan, PostGradThisPeriod,
			PreviousPrdEmployeeReference, PreviousScon1, PreviousScon2, PreviousScon3, ProfileNumber, PssPayslipOnly, PssRetainIndicator, PwxDepartmentCode, PwxUniqueId,
			QualAeEarningsLastperiod, QualAeEarningsThisPeriod, RecentlyBereaved, RecordStatus, RoundingBroughtForward, RoundingCarryForward, SapToDate, SapToDateThisPeriod,
			Sex, ShppAdoptToDate, ShppAdoptToDateThisPeriod, ShppBirthToDate, ShppBirthToDateThisPeriod, SncpToDate, SncpToDateThisPeriod, SpbpToDate, SpbpToDateThisPeriod,
			SppAdoptionToDate, SppAdoptionToDateThisPeriod, SppBirthToDate, SppBirthToDateThisPeriod, Ssp1CalculationGrossPay, Ssp2CalculationGrossPay, Ssp3CalculationGrossPay,
			Ssp4CalculationGrossPay, Ssp5CalculationGrossPay, Ssp6CalculationGrossPay, Ssp7CalculationGrossPay, Ssp8CalculationGrossPay, SspablePay, SspAverageEarningsToDate,
			SspAverageEarningsToDateThisPeriod, SspLinkLettStart, SspPayblPiwToDate, SspPayblPiwToDateThisPeriod, SspRate, StandAloneLumpSum, StartDate, StudentLoanBroughtForward,
			StudentLoanCarryForward, StudentLoanPlan1, StudentLoanPlan2, StudentLoanPlan4, StudentLoanPlan5, StudentLoanThisPeriod, Surname, TaxAsShownOnP45, TaxCode, TaxCodeAtPrevPeriod,
			TaxNotDeducted, TaxPaidPreviousEmp, Taxpayer, TaxRefundWithheldToDate, TaxRefundWithheldToDateThisPeriod, ThirteenWeekAveragePay, ThisPeriodAbsDays,
			ThisPeriodContractedOutNi, ThisPeriodContractedOutNiablePay, ThisPeriodEmployeesComp, ThisPeriodEmployeesNi, ThisPeriodEmployersComp, ThisPeriodEmployersNi, ThisPeriodGrossPay,
			ThisPeriodHolidays, ThisPeriodLastSspDate, ThisPeriodNetPay, ThisPeriodNiablePay, ThisPeriodPension, ThisPeriodPensionable, ThisPeriodTax, ThisPeriodTaxablePay,
			Title, ToDateAbsDays, ToDateCharityPaid, ToDateHolidayDays, ToDatePensionable, ToDatePensionPaid, ToDateSmpReceived, ToDateSspDays, ToDateSspReceived, ToDateTaxablePay,
			ToDateTaxPaid, ToDateThisPeriodAbsDays, ToDateThisPeriodCharityPaid, ToDateThisPeriodHoliday, ToDateThisPeriodPensionable, ToDateThisPeriodPensionPaid, ToDateThisPeriodSmpReceived,
			ToDateThisPeriodSspDays, ToDateThisPeriodSspReceived, ToDateThisPeriodTaxablePay, ToDateThisPeriodTaxPaid, TotalAdditionalPayToDate, TotalAdditionalPayToDateThisPeriod,
			TotalFreePayToDate, TotalFreePayToDateThisPeriod, TotalGrossPayToDate, TotalGrossPayTptd, TotalTrivCommPayThisPeriod, TPGrossPay2, UELimit, UnpaidAbsence, VeteranFirstDay,
			/// <summary>
			/// WkMthNoPreviousEmp, as the last member, holds the highest value. A member added
			/// after it leaves all existing values unchanged, unlike an insertion earlier in the
			/// list.
			/// </summary>
			Week1AtPrevPeriod, Wk1Mth1Flag, Wk1Mth1PreviousEmp, Wk1Mth1TypePreviousEmp, WkMthNoPreviousEmp
		}
	}
}
